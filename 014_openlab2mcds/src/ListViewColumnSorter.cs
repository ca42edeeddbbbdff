/*
 * Orders ListView items by the text of one subitem column under the IComparer contract. The text
 * is parsed as float when that column's header Tag reads "Numeric" and is compared
 * case-insensitively otherwise. Column and Order are shared state: Setup picks a column and resets
 * the order, and Switch then toggles it, so Setup(2) followed by two Switch(2) calls gives
 * ascending, then descending.
 */
using System.Collections;
using System.Windows.Forms;

namespace openlab2mcds {
    public class ListViewColumnSorter : IComparer {
        // Private readonly
        private readonly CaseInsensitiveComparer ObjectComparer;

        // Properties
        internal int Column { get; set; }

        internal SortOrder Order { get; set; }

        // Constructor
        public ListViewColumnSorter() {
            // set default parameter values
            Clear();

            this.ObjectComparer = new CaseInsensitiveComparer();
        }

        // Compare two objects
        public int Compare(object x, object y) {
            ListViewItem lviX = (ListViewItem)x;
            ListViewItem lviY = (ListViewItem)y;

            // A header with no Tag is stamped "Text", so this and later comparisons take the text
            // branch without a null check.
            if (lviX.ListView.Columns[Column].Tag == null)
                lviX.ListView.Columns[Column].Tag = "Text";

            if (lviX.ListView.Columns[Column].Tag.ToString() == "Numeric") {
                // Text that float.Parse cannot read throws out of the comparison instead of
                // yielding a result.
                float fx = float.Parse(lviX.SubItems[Column].Text);
                float fy = float.Parse(lviY.SubItems[Column].Text);
                if (Order == SortOrder.Ascending)
                    return fx.CompareTo(fy);
                else
                    return fy.CompareTo(fx);
            } else {
                int compareResult = ObjectComparer.Compare(lviX.SubItems[Column].Text, lviY.SubItems[Column].Text);

                // With Order None every pair counts as equal in the text branch.
                if (Order == SortOrder.Ascending)
                    return compareResult;
                else if (Order == SortOrder.Descending)
                    return -compareResult;
                else
                    return 0;
            }
        }

        internal void Clear() {
            // Index 1 is the second column, and None means no text ordering until Switch is
            // called.
            Column = 1;
            Order = SortOrder.None;
        }

        internal void Setup(int aColumn) {
            if (Column == aColumn) return;

            Column = aColumn;
            Order = SortOrder.None;
        }

        internal void Switch(int aColumn) {
            // Only toggles the column already chosen by Setup, and None, like Descending, becomes
            // Ascending.
            if (Column != aColumn) return;

            if (Order == SortOrder.Ascending)
                Order = SortOrder.Descending;
            else
                Order = SortOrder.Ascending;
        }
    }
}
