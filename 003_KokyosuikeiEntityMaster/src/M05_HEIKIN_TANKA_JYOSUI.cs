/*
 * Holds one wide row per operator and survey year, made of decimal columns grouped under
 * DOSUIKAN_, SOSUIKAN_ and HAISUIKAN_ prefixes, each group ending in a _KEI column. Fill clears
 * the data set and has the EntityService select that row into the typed table. Insert copies the
 * row of one survey year into another with one INSERT ... SELECT generated from the table's column
 * list. Both first check for an EntityService given through the constructor or the Entity
 * property. The key has no code column, so the copy for a target year either inserts the whole row
 * or nothing.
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
    ///M05_HEIKIN_TANKA_JYOSUI（上水道 管径別平均単価）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class M05_HEIKIN_TANKA_JYOSUI : global::System.Data.DataSet {

        public M05_HEIKIN_TANKA_JYOSUI() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            // GetLogger runs after the table is built and on both constructor paths, because the
            // EntityService constructor chains here.
            GetLogger();
        }

        public M05_HEIKIN_TANKA_JYOSUIDataTable _M05_HEIKIN_TANKA_JYOSUI {
            // The name matches the TableName set in the table constructor; if they differ, this is
            // null and both Fill and Insert fail on it.
            get { return (M05_HEIKIN_TANKA_JYOSUIDataTable)base.Tables["M05_HEIKIN_TANKA_JYOSUI"]; }
        }

        private void InitClass() {
            this.DataSetName = "M05_HEIKIN_TANKA_JYOSUI";
            base.Tables.Add(new M05_HEIKIN_TANKA_JYOSUIDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class M05_HEIKIN_TANKA_JYOSUIDataTable : global::System.Data.TypedTableBase<M05_HEIKIN_TANKA_JYOSUIRow> {

            public M05_HEIKIN_TANKA_JYOSUIDataTable() {
                this.TableName = "M05_HEIKIN_TANKA_JYOSUI";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public M05_HEIKIN_TANKA_JYOSUIRow this[int index] {
                get { return (M05_HEIKIN_TANKA_JYOSUIRow)this.Rows[index]; }
            }

            public M05_HEIKIN_TANKA_JYOSUIRow NewM05_HEIKIN_TANKA_JYOSUIRow() {
                // The cast holds because NewRowFromBuilder below creates
                // M05_HEIKIN_TANKA_JYOSUIRow objects.
                return (M05_HEIKIN_TANKA_JYOSUIRow)this.NewRow();
            }

            public void AddM05_HEIKIN_TANKA_JYOSUIRow(M05_HEIKIN_TANKA_JYOSUIRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID");
                // Each of these decimal columns, the _KEI ones included, falls to Insert's default
                // branch and is copied as stored. Nothing in this class computes a _KEI value from
                // the other columns. A new column added here is copied by Insert automatically and
                // must also exist in the database table.
                AddColumns(typeof(decimal), "CHOSA_NENDO", "DOSUIKAN_300", "DOSUIKAN_500", "DOSUIKAN_1000", "DOSUIKAN_1500",
                    "DOSUIKAN_2000", "DOSUIKAN_2000IJYO", "DOSUIKAN_KEI", "SOSUIKAN_300", "SOSUIKAN_500", "SOSUIKAN_1000",
                    "SOSUIKAN_1500", "SOSUIKAN_2000", "SOSUIKAN_2000IJYO", "SOSUIKAN_KEI", "HAISUIKAN_50", "HAISUIKAN_75",
                    "HAISUIKAN_100", "HAISUIKAN_125", "HAISUIKAN_150", "HAISUIKAN_200", "HAISUIKAN_250", "HAISUIKAN_300",
                    "HAISUIKAN_350", "HAISUIKAN_400", "HAISUIKAN_450", "HAISUIKAN_500", "HAISUIKAN_550", "HAISUIKAN_600",
                    "HAISUIKAN_700", "HAISUIKAN_800", "HAISUIKAN_900", "HAISUIKAN_1000", "HAISUIKAN_1100", "HAISUIKAN_1200",
                    "HAISUIKAN_1350", "HAISUIKAN_1500", "HAISUIKAN_1650", "HAISUIKAN_1800", "HAISUIKAN_2000", "HAISUIKAN_KEI");
                // The audit columns come last; Insert replaces their values with @SYSDATE and
                // @KOSIN_ID.
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // The final true makes JIGYOSYA_ID and CHOSA_NENDO alone the primary key, so the
                // table holds at most one row per operator and year.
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
                return new M05_HEIKIN_TANKA_JYOSUIRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(M05_HEIKIN_TANKA_JYOSUIRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class M05_HEIKIN_TANKA_JYOSUIRow : global::System.Data.DataRow {

            internal M05_HEIKIN_TANKA_JYOSUIRow(DataRowBuilder rb) : base(rb) {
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
        public M05_HEIKIN_TANKA_JYOSUI(EntityService entity)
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
            // Throws InvalidOperationException before any SQL when no EntityService is set.
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM M05_HEIKIN_TANKA_JYOSUI ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            // With the two-column key fully matched, this selects one row or none.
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

            // Clear removes rows from an earlier Fill first. The Select result is returned
            // unchanged.
            this.Clear();
            return _entity.Select(_M05_HEIKIN_TANKA_JYOSUI, sql.ToString(), parameters);
        }

        /// <summary>複写元調査年度（9999：単価の雛形）の行を、複写先の調査年度へ複写する。</summary>
        public int Insert(string jigyosyaID, decimal fromChosaNendo, decimal toChosaNendo, string kosinID, DateTime sysDate) {
            // Same entity check as Fill; nothing is sent to the database without a service.
            CheckEntity();

            #region SQL
            // 複写先のキー、登録・更新項目（処理日時・更新者）以外の列は複写元の値のまま
            StringBuilder columns = new StringBuilder("JIGYOSYA_ID, CHOSA_NENDO");
            // For this table columns runs JIGYOSYA_ID, CHOSA_NENDO, DOSUIKAN_300, ...,
            // HAISUIKAN_KEI, TOROKU_DAY, TOROKU_ID, KOSIN_DAY, KOSIN_ID. The values run
            // JIGYOSYA_ID, @TO_CHOSA_NENDO, DOSUIKAN_300, ..., HAISUIKAN_KEI, @SYSDATE, @KOSIN_ID,
            // @SYSDATE, @KOSIN_ID, so both lists keep the same positions.
            StringBuilder values = new StringBuilder("JIGYOSYA_ID, @TO_CHOSA_NENDO");
            foreach (DataColumn column in _M05_HEIKIN_TANKA_JYOSUI.Columns) {
                switch (column.ColumnName) {
                    case "JIGYOSYA_ID": case "CHOSA_NENDO":
                        // continue also skips the columns.Append below; the two key columns were
                        // seeded already, and a break would list them twice.
                        continue;
                    case "TOROKU_DAY": case "KOSIN_DAY":
                        // Registration and update columns both get the copy's time and user, so no
                        // audit value is carried over from the source row.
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
            // Only schema column names are written into the text; caller values are bound as
            // parameters.
            sql.AppendFormat("INSERT INTO M05_HEIKIN_TANKA_JYOSUI ( {0} ) ", columns);
            sql.AppendFormat("SELECT {0} ", values);
            sql.Append("FROM M05_HEIKIN_TANKA_JYOSUI ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            // The NOT EXISTS test matches only operator and target year. If the target year
            // already has the operator's row, nothing is inserted and its values stay as they are.
            // Equal from and to years insert nothing as well.
            sql.Append("AND   CHOSA_NENDO = @FROM_CHOSA_NENDO ");
            // 複写先の調査年度に既にある行は複写しない
            sql.Append("AND   NOT EXISTS ( SELECT * FROM M05_HEIKIN_TANKA_JYOSUI TO_ROW WHERE TO_ROW.JIGYOSYA_ID = M05_HEIKIN_TANKA_JYOSUI.JIGYOSYA_ID AND TO_ROW.CHOSA_NENDO = @TO_CHOSA_NENDO ) ");
            #endregion SQL

            #region パラメータ
            // @SYSDATE and @KOSIN_ID each appear twice in the values list but are bound once here.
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

            // JIGYOSYA_ID is taken from the source row, which the WHERE clause fixes to the given
            // operator. The SqlInsert result is returned unchanged.
            return _entity.SqlInsert(sql.ToString(), parameters);
        }
    }
}
