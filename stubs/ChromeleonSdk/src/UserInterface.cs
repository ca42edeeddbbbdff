// Stand-in for the data system SDK (Thermo.Chromeleon.Sdk.Interfaces.UserInterface): the object
// picker, a tree of every data vault of the data root with check boxes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Thermo.Chromeleon.Sdk.Common;
using Thermo.Chromeleon.Sdk.Interfaces.Data;

namespace Thermo.Chromeleon.Sdk.Interfaces.UserInterface
{
    public interface IUserInterfaceFactory
    {
        IObjectPickerDialog CreateObjectPickerDialog();
    }

    public interface IObjectPickerDialog
    {
        /// <summary>Adds a selectable item type; the first one added is shown first.</summary>
        void AddFilter( Type itemType );
        DialogResult ShowDialog();
        IEnumerable<Uri> SelectedUrls { get; }
    }

    internal class UserInterfaceFactory : IUserInterfaceFactory
    {
        public IObjectPickerDialog CreateObjectPickerDialog()
        {
            return new ObjectPickerDialog();
        }
    }

    /// <summary>
    /// Only items of the type chosen in the filter box can be checked; OK returns their URLs.
    /// </summary>
    internal class ObjectPickerDialog : Form, IObjectPickerDialog
    {
        private readonly List<Type> filters = [];
        private readonly ComboBox filterBox = new() { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TreeView tree = new() { Dock = DockStyle.Fill, CheckBoxes = true };

        public IEnumerable<Uri> SelectedUrls { get; private set; } = [];

        internal ObjectPickerDialog()
        {
            Text = "Select data";
            ClientSize = new Size( 400, 420 );
            StartPosition = FormStartPosition.CenterScreen;
            Button ok = new() { Text = "OK", Dock = DockStyle.Right, DialogResult = DialogResult.OK };
            Button cancel = new() { Text = "Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            Panel buttons = new() { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.AddRange( [ ok, cancel ] );
            Controls.AddRange( [ tree, filterBox, buttons ] );
            AcceptButton = ok;
            CancelButton = cancel;

            filterBox.SelectedIndexChanged += ( s, e ) => UncheckAll( tree.Nodes );
            tree.AfterCheck += ( s, e ) =>
            {
                if ( e.Node.Checked && !CurrentFilter.IsInstanceOfType( e.Node.Tag ) ) { e.Node.Checked = false; }
            };
            ok.Click += ( s, e ) => SelectedUrls = CheckedNodes( tree.Nodes ).Select( n => ( ( IDataItem )n.Tag ).Url ).ToList();

            foreach ( string vault in Directory.GetDirectories( CmSdk.DataRoot ).OrderBy( d => d, StringComparer.Ordinal ) )
            {
                tree.Nodes.Add( CreateNode( DataItem.Create( Path.GetFileName( vault ), [] ) ) );
            }
            tree.ExpandAll();
        }

        private Type CurrentFilter => filterBox.SelectedIndex < 0 ? typeof( IDataItem ) : filters[ filterBox.SelectedIndex ];

        public void AddFilter( Type itemType )
        {
            filters.Add( itemType );
            filterBox.Items.Add( itemType.Name.Substring( 1 ) );
            if ( filterBox.SelectedIndex < 0 ) { filterBox.SelectedIndex = 0; }
        }

        DialogResult IObjectPickerDialog.ShowDialog()
        {
            return ShowDialog();
        }

        private static TreeNode CreateNode( IDataItem item )
        {
            TreeNode node = new( item.Name ) { Tag = item };
            IEnumerable<IDataItem> children = item switch
            {
                IFolder f => f.Children,
                ISequence s => s.Injections,
                _ => []
            };
            node.Nodes.AddRange( children.Select( CreateNode ).ToArray() );
            return node;
        }

        private static IEnumerable<TreeNode> CheckedNodes( TreeNodeCollection nodes )
        {
            foreach ( TreeNode node in nodes )
            {
                if ( node.Checked ) { yield return node; }
                foreach ( TreeNode child in CheckedNodes( node.Nodes ) ) { yield return child; }
            }
        }

        private static void UncheckAll( TreeNodeCollection nodes )
        {
            foreach ( TreeNode node in CheckedNodes( nodes ).ToList() ) { node.Checked = false; }
        }
    }
}
