/*
 * Holds rows of the M91_HANYO table in memory and loads them from the database through an injected
 * EntityService. The nested table class builds a fixed schema whose five key columns form the
 * primary key, and the nested row class gives typed access to DATA_CD and DATA_SUCHI. Each Fill
 * variant first checks that a service is present, then builds the SELECT text and its named
 * parameters. It then clears the rows already held and hands the typed table to the service's
 * Select, returning whatever that call returns. Because of the clear, after any load the set holds
 * just that load's rows.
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
    ///M91_HANYO（汎用）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class M91_HANYO : global::System.Data.DataSet {

        /// <summary>
        /// Builds the schema between BeginInit and EndInit, then creates the logger; the
        /// constructor taking a service chains here, so _log4net is set before CheckEntity can use
        /// it.
        /// </summary>
        public M91_HANYO() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public M91_HANYODataTable _M91_HANYO {
            get { return (M91_HANYODataTable)base.Tables["M91_HANYO"]; }
        }

        private void InitClass() {
            this.DataSetName = "M91_HANYO";
            base.Tables.Add(new M91_HANYODataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class M91_HANYODataTable : global::System.Data.TypedTableBase<M91_HANYORow> {

            public M91_HANYODataTable() {
                this.TableName = "M91_HANYO";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Casts the row at a zero-based position; an index outside 0 to Count-1 throws from
            /// the Rows collection.
            /// </summary>
            public M91_HANYORow this[int index] {
                get { return (M91_HANYORow)this.Rows[index]; }
            }

            /// <summary>
            /// Returns a detached row made through NewRowFromBuilder; it is not part of the table
            /// until passed to AddM91_HANYORow, and its columns read DBNull until set.
            /// </summary>
            public M91_HANYORow NewM91_HANYORow() {
                return (M91_HANYORow)this.NewRow();
            }

            /// <summary>
            /// Adding a row whose five key values match a row already held throws
            /// ConstraintException, and a null in any key column is refused as well.
            /// </summary>
            public void AddM91_HANYORow(M91_HANYORow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                // Columns are appended in call order, so this sequence fixes each column's
                // position in the table.
                AddColumns(typeof(string), "JIGYOSYA_ID", "KANRI_SYUBETSU_CD");
                AddColumns(typeof(decimal), "CHOSA_NENDO");
                AddColumns(typeof(string), "DATA_KUBUN", "DATA_CD", "DATA_MOJI");
                AddColumns(typeof(decimal), "DATA_SUCHI");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // The final true makes these five columns the table's primary key, so a row is
                // identified only by the whole combination, and Rows.Find takes key values in this
                // column order.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["KANRI_SYUBETSU_CD"], base.Columns["CHOSA_NENDO"], base.Columns["DATA_KUBUN"], base.Columns["DATA_CD"] }, true));
                // Only the key columns reject null; DATA_MOJI, DATA_SUCHI and the date and id
                // columns may hold DBNull.
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["KANRI_SYUBETSU_CD"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
                base.Columns["DATA_KUBUN"].AllowDBNull = false;
                base.Columns["DATA_CD"].AllowDBNull = false;
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            /// <summary>
            /// DataTable calls this whenever it creates a row, which is why NewRow and loaded rows
            /// come back as M91_HANYORow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new M91_HANYORow(builder);
            }

            protected override Type GetRowType() {
                return typeof(M91_HANYORow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class M91_HANYORow : global::System.Data.DataRow {

            internal M91_HANYORow(DataRowBuilder rb) : base(rb) {
            }

            public string DATA_CD {
                // A new row reads DBNull here until the value is set, and the cast then throws
                // InvalidCastException; rows in the table always have a value because the column
                // rejects null.
                get { return (string)this["DATA_CD"]; }
                set { this["DATA_CD"] = value; }
            }

            public decimal DATA_SUCHI {
                // DATA_SUCHI allows null, so reading a row whose value is DBNull throws
                // InvalidCastException; check IsNull("DATA_SUCHI") first.
                get { return (decimal)this["DATA_SUCHI"]; }
                set { this["DATA_SUCHI"] = value; }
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
        /// The service can be given here or later through Entity; every Fill throws until it is
        /// non-null.
        /// </summary>
        public M91_HANYO(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            // The logger is named after the runtime type's full name, and each construction writes
            // the short type name at Debug level.
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // Every Fill calls this before CreateParameter touches _entity, so a missing service
            // fails with an InvalidOperationException carrying the class name, logged at Debug
            // first.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // The service makes the provider-specific parameter; the name must match a placeholder
            // in the SQL text, such as @JIGYOSYA_ID.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>全件を取得する。</summary>
        public int Fill() {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM M91_HANYO ");
            // The ORDER BY lists the primary key columns in key order, so rows arrive sorted by
            // the full key.
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, DATA_KUBUN, DATA_CD");
            #endregion SQL

            // Clear empties every table in the set, so a load replaces earlier contents instead of
            // merging, and re-read rows cannot clash with the primary key of rows already held.
            this.Clear();
            return _entity.Select(_M91_HANYO, sql.ToString(), null);
        }

        /// <summary>事業者の全データを取得する。</summary>
        public int Fill(string jigyosyaID) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM M91_HANYO ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, DATA_KUBUN, DATA_CD");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            #endregion パラメータ

            this.Clear();
            return _entity.Select(_M91_HANYO, sql.ToString(), parameters);
        }

        /// <summary>事業者のデータを、呼出元の条件（"AND …" で始まる条件文）で絞り込んで取得する。</summary>
        public int Fill(string jigyosyaID, string whereClause) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM M91_HANYO ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            // The caller's text goes in verbatim between the JIGYOSYA_ID condition and ORDER BY,
            // with a space on each side, so it has to begin with AND; an empty string returns the
            // same rows as Fill(jigyosyaID). Only @JIGYOSYA_ID is supplied as a parameter.
            sql.Append(whereClause);
            sql.Append(" ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, DATA_KUBUN, DATA_CD");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            #endregion パラメータ

            this.Clear();
            return _entity.Select(_M91_HANYO, sql.ToString(), parameters);
        }

        /// <summary>事業者・管理種別・調査年度・データ区分のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, string dataKubun) {
            CheckEntity();

            #region SQL
            // Four of the five key columns are fixed, so the result holds at most one row per
            // DATA_CD, sorted by it.
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM M91_HANYO ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append("AND   DATA_KUBUN = @DATA_KUBUN ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, DATA_KUBUN, DATA_CD");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            // データ区分
            parameters.Add(CreateParameter("@DATA_KUBUN", dataKubun));
            #endregion パラメータ

            this.Clear();
            return _entity.Select(_M91_HANYO, sql.ToString(), parameters);
        }

        /// <summary>大分類（データ区分002）のうち、公共施設単価（M03_TANKA の単価雛形）が登録されているものを取得する。</summary>
        public int FillByTankaMaster(string jigyosyaID) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT H.* FROM M91_HANYO H ");
            sql.Append("WHERE H.JIGYOSYA_ID = @JIGYOSYA_ID ");
            // The KANRI_SYUBETSU_CD, CHOSA_NENDO and DATA_KUBUN filters are literals rather than
            // parameters; only JIGYOSYA_ID varies per call.
            sql.Append("AND   H.KANRI_SYUBETSU_CD = '999' ");
            sql.Append("AND   H.CHOSA_NENDO = 9999 ");
            sql.Append("AND   H.DATA_KUBUN = '002' ");
            // EXISTS keeps a row when at least one M03_TANKA row has the same JIGYOSYA_ID, year
            // 9999 and a DAIBUNRUI_CD equal to DATA_CD; several matches still yield the row once,
            // and none drops it.
            sql.Append("AND   EXISTS (SELECT 1 FROM M03_TANKA T ");
            sql.Append("              WHERE T.JIGYOSYA_ID = H.JIGYOSYA_ID ");
            sql.Append("              AND   T.CHOSA_NENDO = 9999 ");
            sql.Append("              AND   T.DAIBUNRUI_CD = H.DATA_CD) ");
            // Sorting by DATA_KUBUN then DATA_CD matches full key order, because the other key
            // columns are fixed by the WHERE clause.
            sql.Append("ORDER BY H.DATA_KUBUN, H.DATA_CD");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            #endregion パラメータ

            this.Clear();
            return _entity.Select(_M91_HANYO, sql.ToString(), parameters);
        }

        /// <summary>大分類（データ区分002）のうち、築年度別グラフの系列となる公共施設（コードが1で始まるもの）を取得する。</summary>
        public int FillByKokyoChikunenbetsu(string jigyosyaID) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM M91_HANYO ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = '999' ");
            sql.Append("AND   CHOSA_NENDO = 9999 ");
            sql.Append("AND   DATA_KUBUN = '002' ");
            // SUBSTRING counts from one, so this keeps codes whose first character is '1': '101'
            // passes, '201' does not.
            sql.Append("AND   SUBSTRING(DATA_CD, 1, 1) = '1' ");
            sql.Append("ORDER BY DATA_KUBUN, DATA_CD");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            #endregion パラメータ

            this.Clear();
            return _entity.Select(_M91_HANYO, sql.ToString(), parameters);
        }
    }
}
