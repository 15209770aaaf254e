/*
 * Defines an in-memory typed table for T101_SAINYU rows, keyed by JIGYOSYA_ID and CHOSA_NENDO,
 * with seven further decimal columns and date and id columns. Alongside it sit an EntityService
 * supplied at construction or through Entity, a logger, a service check and a parameter factory
 * that builds named parameters from that service. The row class adds no typed accessors, so values
 * are read and written through the DataRow indexer.
 */
namespace Kokyosuikei.Entity.Table {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///T101_SAINYU（歳入）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class T101_SAINYU : global::System.Data.DataSet {

        /// <summary>
        /// Builds the schema between BeginInit and EndInit, then creates the logger; the service
        /// constructor chains here.
        /// </summary>
        public T101_SAINYU() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public T101_SAINYUDataTable _T101_SAINYU {
            get { return (T101_SAINYUDataTable)base.Tables["T101_SAINYU"]; }
        }

        private void InitClass() {
            this.DataSetName = "T101_SAINYU";
            base.Tables.Add(new T101_SAINYUDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class T101_SAINYUDataTable : global::System.Data.TypedTableBase<T101_SAINYURow> {

            public T101_SAINYUDataTable() {
                this.TableName = "T101_SAINYU";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Casts the row at a zero-based position; an index outside 0 to Count-1 throws.
            /// </summary>
            public T101_SAINYURow this[int index] {
                get { return (T101_SAINYURow)this.Rows[index]; }
            }

            /// <summary>
            /// The new row is detached, and every column reads DBNull until set; it joins the table
            /// only through AddT101_SAINYURow.
            /// </summary>
            public T101_SAINYURow NewT101_SAINYURow() {
                return (T101_SAINYURow)this.NewRow();
            }

            /// <summary>
            /// A row with a null JIGYOSYA_ID or CHOSA_NENDO, or a pair already held, throws on add.
            /// </summary>
            public void AddT101_SAINYURow(T101_SAINYURow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID");
                // CHOSA_NENDO is decimal like the seven columns after it, and only it and
                // JIGYOSYA_ID are non-null, so any of those seven may hold DBNull.
                AddColumns(typeof(decimal), "CHOSA_NENDO", "CHIHOZEI", "KOFUZEI", "SONOTA_IPPAN", "CHIHOSAI", "KOKKO", "TODOFUKEN",
                    "SONOTA_TOKUTEI");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // The two-column primary key allows one row per JIGYOSYA_ID per CHOSA_NENDO: ("A",
                // 2020) and ("A", 2021) coexist, but a second ("A", 2020) throws
                // ConstraintException.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["CHOSA_NENDO"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new T101_SAINYURow(builder);
            }

            protected override Type GetRowType() {
                return typeof(T101_SAINYURow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class T101_SAINYURow : global::System.Data.DataRow {

            /// <summary>
            /// With no typed properties, a value is read as (decimal)row["KOKKO"], which throws
            /// InvalidCastException when it holds DBNull.
            /// </summary>
            internal T101_SAINYURow(DataRowBuilder rb) : base(rb) {
            }
        }

        // log4net
        private ILog _log4net;

        /// <summary>サービスを取得または設定します。</summary>
        private EntityService _entity;
        /// <summary>サービスを取得または設定します。</summary>
        public EntityService Entity {
            get { return _entity; }
            set { _entity = value; }
        }
        public T101_SAINYU(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // Fails with InvalidOperationException carrying the class name, logged at Debug first,
            // when no service has been set.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // Dereferences _entity, so CheckEntity has to run first or a missing service surfaces
            // as NullReferenceException.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

    }
}
