/*
 * Holds era names and their start dates, both stored as text, in a single table with no key.
 * Callers append rows through AddWarekiRow and read them by position through the indexer and the
 * typed row properties.
 */
namespace Torlafen.Framework2010.Utility {
    using System;
    using System.Data;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WarekiDS : global::System.Data.DataSet {

        public WarekiDS() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        /// <summary>Wareki テーブル</summary>
        public WarekiDataTable Wareki {
            get { return (WarekiDataTable)base.Tables["Wareki"]; }
        }

        private void InitClass() {
            this.DataSetName = "WarekiDS";
            base.Tables.Add(new WarekiDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class WarekiDataTable : global::System.Data.TypedTableBase<WarekiRow> {

            public WarekiDataTable() {
                this.TableName = "Wareki";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public WarekiRow this[int index] {
                get { return (WarekiRow)this.Rows[index]; }
            }

            /// <summary>
            /// With no key or constraint, duplicate era names are kept and rows stay in the order
            /// they were added; ItemArray order is Nengo then StartDate.
            /// </summary>
            public WarekiRow AddWarekiRow(string Nengo, string StartDate) {
                WarekiRow row = (WarekiRow)this.NewRow();
                row.ItemArray = new object[] { Nengo, StartDate };
                this.Rows.Add(row);
                return row;
            }

            private void InitClass() {
                base.Columns.Add(new DataColumn("Nengo", typeof(string), null, MappingType.Element));
                // StartDate is a string column, so any sorting or comparison done on it in the
                // table is textual rather than by date.
                base.Columns.Add(new DataColumn("StartDate", typeof(string), null, MappingType.Element));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new WarekiRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(WarekiRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WarekiRow : global::System.Data.DataRow {

            internal WarekiRow(DataRowBuilder rb) : base(rb) {
            }

            /// <summary>
            /// The Nengo and StartDate getters cast the cell to string, so reading a DBNull cell,
            /// such as one added with a null argument, throws InvalidCastException.
            /// </summary>
            public string Nengo {
                get { return (string)this["Nengo"]; }
                set { this["Nengo"] = value; }
            }

            public string StartDate {
                get { return (string)this["StartDate"]; }
                set { this["StartDate"] = value; }
            }
        }
    }
}
