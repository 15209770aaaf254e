/*
 * Wraps the M07_HEIKIN_TANKA_GESUI_KANKEI table in a typed DataSet whose numeric columns are the
 * KAKEI_ values, and reads and copies its rows through an EntityService. Fill replaces the
 * DataSet's contents with the rows for one JIGYOSYA_ID and CHOSA_NENDO. Insert copies rows from
 * one CHOSA_NENDO to another with a single INSERT … SELECT, whose column list comes from the typed
 * table. An EntityService must be supplied through the constructor or the Entity property before
 * either method runs; otherwise CheckEntity throws.
 */
namespace Kokyosuikei.Entity.Master {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///M07_HEIKIN_TANKA_GESUI_KANKEI（下水道 管径別平均単価）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class M07_HEIKIN_TANKA_GESUI_KANKEI : global::System.Data.DataSet {

        /// <summary>
        /// The typed table is built inside BeginInit/EndInit. The logger is created afterwards; the
        /// constructor taking an EntityService also goes through here, so no instance lacks
        /// _log4net.
        /// </summary>
        public M07_HEIKIN_TANKA_GESUI_KANKEI() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        /// <summary>
        /// Returns the table that InitClass registered, found by the name the table constructor
        /// sets.
        /// </summary>
        public M07_HEIKIN_TANKA_GESUI_KANKEIDataTable _M07_HEIKIN_TANKA_GESUI_KANKEI {
            get { return (M07_HEIKIN_TANKA_GESUI_KANKEIDataTable)base.Tables["M07_HEIKIN_TANKA_GESUI_KANKEI"]; }
        }

        private void InitClass() {
            this.DataSetName = "M07_HEIKIN_TANKA_GESUI_KANKEI";
            base.Tables.Add(new M07_HEIKIN_TANKA_GESUI_KANKEIDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class M07_HEIKIN_TANKA_GESUI_KANKEIDataTable : global::System.Data.TypedTableBase<M07_HEIKIN_TANKA_GESUI_KANKEIRow> {

            public M07_HEIKIN_TANKA_GESUI_KANKEIDataTable() {
                this.TableName = "M07_HEIKIN_TANKA_GESUI_KANKEI";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public M07_HEIKIN_TANKA_GESUI_KANKEIRow this[int index] {
                get { return (M07_HEIKIN_TANKA_GESUI_KANKEIRow)this.Rows[index]; }
            }

            public M07_HEIKIN_TANKA_GESUI_KANKEIRow NewM07_HEIKIN_TANKA_GESUI_KANKEIRow() {
                return (M07_HEIKIN_TANKA_GESUI_KANKEIRow)this.NewRow();
            }

            public void AddM07_HEIKIN_TANKA_GESUI_KANKEIRow(M07_HEIKIN_TANKA_GESUI_KANKEIRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// These columns define both the in-memory schema and, through Insert's loop, the
            /// column list of the copy SQL, in this order. KAKEI_3000IJYO is added last among the
            /// decimal columns, after KAKEI_3000.
            /// </summary>
            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID");
                AddColumns(typeof(decimal), "CHOSA_NENDO", "KAKEI_250", "KAKEI_500", "KAKEI_1000", "KAKEI_2000", "KAKEI_3000",
                    "KAKEI_3000IJYO");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // Passing true makes (JIGYOSYA_ID, CHOSA_NENDO) the primary key. A second row with
                // the same pair raises a ConstraintException, and the two following lines forbid
                // nulls in those columns.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["CHOSA_NENDO"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            /// <summary>
            /// With this override, rows made by NewRow are M07_HEIKIN_TANKA_GESUI_KANKEIRow, so the
            /// casts in the indexer and the row factory succeed.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new M07_HEIKIN_TANKA_GESUI_KANKEIRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(M07_HEIKIN_TANKA_GESUI_KANKEIRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class M07_HEIKIN_TANKA_GESUI_KANKEIRow : global::System.Data.DataRow {

            internal M07_HEIKIN_TANKA_GESUI_KANKEIRow(DataRowBuilder rb) : base(rb) {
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
        /// <summary>
        /// The service may be null here; the check happens only when Fill or Insert runs. The
        /// Entity property can also replace it later.
        /// </summary>
        public M07_HEIKIN_TANKA_GESUI_KANKEI(EntityService entity)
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
            // With no service, the exception carries the type name as its message. It is logged at
            // debug level and thrown before any SQL is built.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // The provider-specific parameter comes from the service. This is reached only after
            // CheckEntity has passed.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>事業者・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM M07_HEIKIN_TANKA_GESUI_KANKEI ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append("ORDER BY JIGYOSYA_ID, CHOSA_NENDO");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            #endregion パラメータ

            // Existing rows are cleared so the table reflects only this query. At most one row is
            // expected under the primary key. Select's return value is handed back unchanged.
            this.Clear();
            return _entity.Select(_M07_HEIKIN_TANKA_GESUI_KANKEI, sql.ToString(), parameters);
        }

        /// <summary>複写元調査年度（9999：単価の雛形）の行を、複写先の調査年度へ複写する。</summary>
        public int Insert(string jigyosyaID, decimal fromChosaNendo, decimal toChosaNendo, string kosinID, DateTime sysDate) {
            CheckEntity();

            #region SQL
            // 複写先のキー、登録・更新項目（処理日時・更新者）以外の列は複写元の値のまま
            StringBuilder columns = new StringBuilder("JIGYOSYA_ID, CHOSA_NENDO");
            // values mirrors columns position by position. The source row's JIGYOSYA_ID is reused,
            // while CHOSA_NENDO is replaced by @TO_CHOSA_NENDO. For example, KAKEI_250 adds ",
            // KAKEI_250" to both lists, so the source value is copied. KOSIN_ID adds ", KOSIN_ID"
            // and ", @KOSIN_ID".
            StringBuilder values = new StringBuilder("JIGYOSYA_ID, @TO_CHOSA_NENDO");
            foreach (DataColumn column in _M07_HEIKIN_TANKA_GESUI_KANKEI.Columns) {
                switch (column.ColumnName) {
                    // Key columns are already placed in both starting strings. continue jumps past
                    // the columns.Append below as well, so neither list gets them twice.
                    case "JIGYOSYA_ID": case "CHOSA_NENDO":
                        continue;
                    // Both date columns take sysDate and both id columns take kosinID. On a copied
                    // row TOROKU_DAY equals KOSIN_DAY and TOROKU_ID equals KOSIN_ID.
                    case "TOROKU_DAY": case "KOSIN_DAY":
                        values.Append(", @SYSDATE");
                        break;
                    case "TOROKU_ID": case "KOSIN_ID":
                        values.Append(", @KOSIN_ID");
                        break;
                    default:
                        values.Append(", " + column.ColumnName);
                        break;
                }
                columns.Append(", " + column.ColumnName);
            }
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("INSERT INTO M07_HEIKIN_TANKA_GESUI_KANKEI ( {0} ) ", columns);
            sql.AppendFormat("SELECT {0} ", values);
            sql.Append("FROM M07_HEIKIN_TANKA_GESUI_KANKEI ");
            // The NOT EXISTS check looks at the whole JIGYOSYA_ID and year: one existing row at
            // toChosaNendo stops the copy entirely. Passing the same year as source and target
            // inserts nothing, since the source row matches its own check.
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   CHOSA_NENDO = @FROM_CHOSA_NENDO ");
            // 複写先の調査年度に既にある行は複写しない
            sql.Append("AND   NOT EXISTS ( SELECT * FROM M07_HEIKIN_TANKA_GESUI_KANKEI TO_ROW WHERE TO_ROW.JIGYOSYA_ID = M07_HEIKIN_TANKA_GESUI_KANKEI.JIGYOSYA_ID AND TO_ROW.CHOSA_NENDO = @TO_CHOSA_NENDO ) ");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 複写元調査年度
            parameters.Add(CreateParameter("@FROM_CHOSA_NENDO", fromChosaNendo));
            // 複写先調査年度
            parameters.Add(CreateParameter("@TO_CHOSA_NENDO", toChosaNendo));
            // 更新者ID
            parameters.Add(CreateParameter("@KOSIN_ID", kosinID));
            // 登録・更新日時
            parameters.Add(CreateParameter("@SYSDATE", sysDate));
            #endregion パラメータ

            // Only table column names are concatenated into the SQL; all values are bound as
            // parameters. The SqlInsert result is returned as is.
            return _entity.SqlInsert(sql.ToString(), parameters);
        }
    }
}
