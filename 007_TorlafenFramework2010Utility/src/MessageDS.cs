/*
 * Keeps message texts in memory in a single table keyed by Id. Callers add rows with AddMessageRow
 * and read them back by key with FindById, which depends on Id being the table's primary key.
 */
namespace Torlafen.Framework2010.Utility {
    using System;
    using System.Data;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MessageDS : global::System.Data.DataSet {

        public MessageDS() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        /// <summary>Message テーブル</summary>
        public MessageDataTable Message {
            get { return (MessageDataTable)base.Tables["Message"]; }
        }

        private void InitClass() {
            this.DataSetName = "MessageDS";
            base.Tables.Add(new MessageDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class MessageDataTable : global::System.Data.TypedTableBase<MessageRow> {

            public MessageDataTable() {
                this.TableName = "Message";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public MessageRow this[int index] {
                get { return (MessageRow)this.Rows[index]; }
            }

            /// <summary>
            /// ItemArray follows column order, Id then Value; a duplicate or null Id throws when
            /// the row is added, so a row is returned only after Rows.Add succeeds.
            /// </summary>
            public MessageRow AddMessageRow(string Id, string Value) {
                MessageRow row = (MessageRow)this.NewRow();
                row.ItemArray = new object[] { Id, Value };
                this.Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Rows.Find needs the primary key set in InitClass and gives null when no row has this
            /// Id, so the method returns null in that case.
            /// </summary>
            public MessageRow FindById(string Id) {
                return (MessageRow)this.Rows.Find(new object[] { Id });
            }

            private void InitClass() {
                base.Columns.Add(new DataColumn("Id", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("Value", typeof(string), null, MappingType.Element));
                // Marking Id as the primary key makes FindById possible and rejects duplicate Ids.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["Id"] }, true));
                base.Columns["Id"].AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new MessageRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(MessageRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class MessageRow : global::System.Data.DataRow {

            internal MessageRow(DataRowBuilder rb) : base(rb) {
            }

            /// <summary>
            /// The string cast throws InvalidCastException when the cell is DBNull, for example on
            /// a row added with a null Value.
            /// </summary>
            public string Value {
                get { return (string)this["Value"]; }
                set { this["Value"] = value; }
            }
        }
    }
}
