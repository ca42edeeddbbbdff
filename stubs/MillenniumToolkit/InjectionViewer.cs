// Stand-in for the MillenniumToolkit COM server: the injection search of the logged-in project
// (see Project.cs for the database folder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace MillenniumToolkit {
    public enum mtkCriteria { mtkSearch }

    public enum mtkOperator { mtkEQ, mtkGT, mtkGTE }

    public enum mtkFieldType { mtkInjection }

    [Guid("FFF5F583-FD3F-11D0-8736-0020AFEE2C2A")]
    public class SearchField {
        public mtkOperator Operator { get; set; }
        public string Condition { get; set; }
        public string Name { get; set; }
        public mtkFieldType Type { get; set; }

        /// <summary>
        /// Compares the row's value with Condition, as numbers for numeric fields.
        /// </summary>
        internal bool Matches(Dictionary<string, object> aRow) {
            object wValue;
            if (!aRow.TryGetValue(Name, out wValue)) {
                throw Session.Error(0x210, "Unknown field '" + Name + "'");
            }
            int wCompare;
            if (wValue is string) {
                wCompare = string.CompareOrdinal((string)wValue, Condition);
            }
            else {
                wCompare = Convert.ToDouble(wValue).CompareTo(double.Parse(Condition, CultureInfo.InvariantCulture));
            }
            switch (Operator) {
                case mtkOperator.mtkEQ: return wCompare == 0;
                case mtkOperator.mtkGT: return wCompare > 0;
                default: return wCompare >= 0;
            }
        }
    }

    public class SearchFields : IEnumerable {
        private readonly List<SearchField> Fields = new List<SearchField>();

        public void Add(SearchField aField) {
            Fields.Add(aField);
        }

        public IEnumerator GetEnumerator() {
            return Fields.GetEnumerator();
        }
    }

    [Guid("E504B928-FF94-4294-B4F3-D4807D3BC0FA")]
    public class InjectionViewer {
        public mtkCriteria Criteria { get; set; }
        public SearchFields SearchFields { get; } = new SearchFields();

        /// <summary>
        /// The injections of the logged-in project whose row meets every search field.
        /// injections.txt: a header of field names (":int" or ":double" marks a numeric field), then
        /// one row per injection, fields separated by ';'.
        /// </summary>
        public Injections Fetch() {
            if (Session.ProjectDir == null) {
                throw Session.Error(0x206, "No project logged in");
            }
            var wResult = new List<Injection>();
            string wTable = Path.Combine(Session.ProjectDir, "injections.txt");
            if (File.Exists(wTable)) {
                string[] wHeader = null;
                foreach (string[] wCells in Session.ReadTable(wTable)) {
                    if (wHeader == null) {
                        wHeader = wCells;
                        continue;
                    }
                    var wRow = new Dictionary<string, object>();
                    for (int i = 0; i < wHeader.Length; i++) {
                        string[] wName = wHeader[i].Split(':');
                        string wCell = i < wCells.Length ? wCells[i] : "";
                        string wType = wName.Length > 1 ? wName[1] : "";
                        wRow[wName[0]] = wType == "int" ? int.Parse(wCell, CultureInfo.InvariantCulture)
                            : wType == "double" ? double.Parse(wCell, CultureInfo.InvariantCulture)
                            : (object)wCell;
                    }
                    if (SearchFields.Cast<SearchField>().All(x => x.Matches(wRow))) {
                        wResult.Add(new Injection(wRow, Session.ProjectDir));
                    }
                }
            }
            return new Injections(wResult);
        }
    }
}
