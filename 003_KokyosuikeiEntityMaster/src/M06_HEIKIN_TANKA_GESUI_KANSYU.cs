/*
 * Holds rows of the M06_HEIKIN_TANKA_GESUI_KANSYU table in a typed DataSet and runs SQL against it
 * through an EntityService. Fill clears the DataSet and loads the rows for one JIGYOSYA_ID and
 * CHOSA_NENDO into the single typed table. Insert copies a JIGYOSYA_ID's rows from one CHOSA_NENDO
 * to another inside the database, and takes its column list from the typed table's columns. Both
 * methods need an EntityService, passed to the constructor or set through Entity before the call,
 * or they throw InvalidOperationException.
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
    ///M06_HEIKIN_TANKA_GESUI_KANSYU（下水道 管種別平均単価）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class M06_HEIKIN_TANKA_GESUI_KANSYU : global::System.Data.DataSet {

        /// <summary>
        /// InitClass runs between BeginInit and EndInit. GetLogger comes last, and the
        /// EntityService constructor chains here, so _log4net is set on every instance before
        /// CheckEntity can log.
        /// </summary>
        public M06_HEIKIN_TANKA_GESUI_KANSYU() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        /// <summary>
        /// Looks up the one table that InitClass adds, by the name the table's constructor sets,
        /// and casts it to the typed table.
        /// </summary>
        public M06_HEIKIN_TANKA_GESUI_KANSYUDataTable _M06_HEIKIN_TANKA_GESUI_KANSYU {
            get { return (M06_HEIKIN_TANKA_GESUI_KANSYUDataTable)base.Tables["M06_HEIKIN_TANKA_GESUI_KANSYU"]; }
        }

        private void InitClass() {
            this.DataSetName = "M06_HEIKIN_TANKA_GESUI_KANSYU";
            base.Tables.Add(new M06_HEIKIN_TANKA_GESUI_KANSYUDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class M06_HEIKIN_TANKA_GESUI_KANSYUDataTable : global::System.Data.TypedTableBase<M06_HEIKIN_TANKA_GESUI_KANSYURow> {

            public M06_HEIKIN_TANKA_GESUI_KANSYUDataTable() {
                this.TableName = "M06_HEIKIN_TANKA_GESUI_KANSYU";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public M06_HEIKIN_TANKA_GESUI_KANSYURow this[int index] {
                get { return (M06_HEIKIN_TANKA_GESUI_KANSYURow)this.Rows[index]; }
            }

            public M06_HEIKIN_TANKA_GESUI_KANSYURow NewM06_HEIKIN_TANKA_GESUI_KANSYURow() {
                return (M06_HEIKIN_TANKA_GESUI_KANSYURow)this.NewRow();
            }

            public void AddM06_HEIKIN_TANKA_GESUI_KANSYURow(M06_HEIKIN_TANKA_GESUI_KANSYURow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Insert walks the columns in the order they are added here. A column added here
            /// therefore joins the copy SQL and must also exist in the database table.
            /// </summary>
            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID");
                AddColumns(typeof(decimal), "CHOSA_NENDO", "CONCRETE", "TOKAN", "ENBI", "KOSEI", "SONOTA", "NENSU_CONCRETE",
                    "NENSU_TOKAN", "NENSU_ENBI", "NENSU_KOSEI", "NENSU_SONOTA");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // The last argument makes (JIGYOSYA_ID, CHOSA_NENDO) the primary key. Two rows
                // with the same pair in this table raise a ConstraintException.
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
            /// This override makes NewRow create M06_HEIKIN_TANKA_GESUI_KANSYURow instances, which
            /// the casts in the indexer and in NewM06_HEIKIN_TANKA_GESUI_KANSYURow rely on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new M06_HEIKIN_TANKA_GESUI_KANSYURow(builder);
            }

            protected override Type GetRowType() {
                return typeof(M06_HEIKIN_TANKA_GESUI_KANSYURow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class M06_HEIKIN_TANKA_GESUI_KANSYURow : global::System.Data.DataRow {

            internal M06_HEIKIN_TANKA_GESUI_KANSYURow(DataRowBuilder rb) : base(rb) {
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
        /// Runs the parameterless constructor first, so the table and the logger exist before the
        /// service is stored. A null entity is accepted here and only rejected when Fill or Insert
        /// calls CheckEntity.
        /// </summary>
        public M06_HEIKIN_TANKA_GESUI_KANSYU(EntityService entity)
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
            // Fill and Insert call this before building any SQL. It logs the exception at debug
            // level and then throws it.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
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
            sql.Append("SELECT * FROM M06_HEIKIN_TANKA_GESUI_KANSYU ");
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

            // Clear empties the DataSet first. After Fill, the table holds only the rows for the
            // given pair, at most one under the primary key. The value from EntityService.Select
            // is returned unchanged.
            this.Clear();
            return _entity.Select(_M06_HEIKIN_TANKA_GESUI_KANSYU, sql.ToString(), parameters);
        }

        /// <summary>複写元調査年度（9999：単価の雛形）の行を、複写先の調査年度へ複写する。</summary>
        public int Insert(string jigyosyaID, decimal fromChosaNendo, decimal toChosaNendo, string kosinID, DateTime sysDate) {
            CheckEntity();

            #region SQL
            // 複写先のキー、登録・更新項目（処理日時・更新者）以外の列は複写元の値のまま
            StringBuilder columns = new StringBuilder("JIGYOSYA_ID, CHOSA_NENDO");
            // columns and values grow in step: each non-key column adds its name to columns and
            // one expression to values at the same position. For example, CONCRETE adds ",
            // CONCRETE" to both lists, so the source value is copied. TOROKU_DAY adds ",
            // TOROKU_DAY" and ", @SYSDATE".
            StringBuilder values = new StringBuilder("JIGYOSYA_ID, @TO_CHOSA_NENDO");
            foreach (DataColumn column in _M06_HEIKIN_TANKA_GESUI_KANSYU.Columns) {
                switch (column.ColumnName) {
                    // The key columns are already in both starting strings. continue skips them
                    // and also skips the columns.Append below, which keeps the two lists aligned.
                    case "JIGYOSYA_ID": case "CHOSA_NENDO":
                        continue;
                    // TOROKU_DAY and KOSIN_DAY both get sysDate, and TOROKU_ID and KOSIN_ID both
                    // get kosinID. A copied row therefore has equal registration and update
                    // values.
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
            sql.AppendFormat("INSERT INTO M06_HEIKIN_TANKA_GESUI_KANSYU ( {0} ) ", columns);
            sql.AppendFormat("SELECT {0} ", values);
            sql.Append("FROM M06_HEIKIN_TANKA_GESUI_KANSYU ");
            // The plain JIGYOSYA_ID in values reads the source row, so copies keep jigyosyaID. The
            // NOT EXISTS check is made per JIGYOSYA_ID and year. If any row for jigyosyaID already
            // exists at toChosaNendo, nothing is inserted. When fromChosaNendo equals
            // toChosaNendo, the source row matches itself, so the insert adds nothing.
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   CHOSA_NENDO = @FROM_CHOSA_NENDO ");
            // 複写先の調査年度に既にある行は複写しない
            sql.Append("AND   NOT EXISTS ( SELECT * FROM M06_HEIKIN_TANKA_GESUI_KANSYU TO_ROW WHERE TO_ROW.JIGYOSYA_ID = M06_HEIKIN_TANKA_GESUI_KANSYU.JIGYOSYA_ID AND TO_ROW.CHOSA_NENDO = @TO_CHOSA_NENDO ) ");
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

            // Values are bound as parameters; only column names taken from the typed table enter
            // the SQL text. The result of SqlInsert is returned as is.
            return _entity.SqlInsert(sql.ToString(), parameters);
        }
    }
}
