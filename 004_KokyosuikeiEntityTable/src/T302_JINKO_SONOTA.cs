/*
 * Holds the T302_JINKO_SONOTA table in a typed DataSet and moves its rows between the database and
 * memory through an EntityService. The typed table has a three-column key (JIGYOSYA_ID,
 * KANRI_SYUBETSU_CD, CHOSA_NENDO) plus SYUTTEN, BIKO and registration and update stamps. Fill
 * reads either all rows or the rows of one key, after checking for a service and clearing the
 * DataSet. Insert copies one key's rows to a new KANRI_SYUBETSU_CD and CHOSA_NENDO in the
 * database, building its column list from the typed table.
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
    ///T302_JINKO_SONOTA（人口その他）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class T302_JINKO_SONOTA : global::System.Data.DataSet {

        /// <summary>
        /// The logger set here is used by CheckEntity. Without a service, Fill and Insert throw
        /// InvalidOperationException.
        /// </summary>
        public T302_JINKO_SONOTA() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        /// <summary>
        /// Returns null if this name differs from the one used in InitClass.
        /// </summary>
        public T302_JINKO_SONOTADataTable _T302_JINKO_SONOTA {
            get { return (T302_JINKO_SONOTADataTable)base.Tables["T302_JINKO_SONOTA"]; }
        }

        private void InitClass() {
            this.DataSetName = "T302_JINKO_SONOTA";
            // The only table, so Clear in Fill empties just this one.
            base.Tables.Add(new T302_JINKO_SONOTADataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class T302_JINKO_SONOTADataTable : global::System.Data.TypedTableBase<T302_JINKO_SONOTARow> {

            /// <summary>
            /// Names the table and adds the columns and the key between BeginInit and EndInit.
            /// </summary>
            public T302_JINKO_SONOTADataTable() {
                this.TableName = "T302_JINKO_SONOTA";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// This is 0 after Clear, or after a Fill that matches nothing.
            /// </summary>
            public int Count {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Throws outside 0 to Count - 1, as Rows[index] does.
            /// </summary>
            public T302_JINKO_SONOTARow this[int index] {
                get { return (T302_JINKO_SONOTARow)this.Rows[index]; }
            }

            /// <summary>
            /// Returns a detached row with null columns. It is added only through
            /// AddT302_JINKO_SONOTARow.
            /// </summary>
            public T302_JINKO_SONOTARow NewT302_JINKO_SONOTARow() {
                return (T302_JINKO_SONOTARow)this.NewRow();
            }

            public void AddT302_JINKO_SONOTARow(T302_JINKO_SONOTARow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                // Column order, which Insert walks, is JIGYOSYA_ID, KANRI_SYUBETSU_CD,
                // CHOSA_NENDO, SYUTTEN, BIKO, TOROKU_DAY, TOROKU_ID, KOSIN_DAY, KOSIN_ID. Any
                // column added here is copied by Insert too.
                AddColumns(typeof(string), "JIGYOSYA_ID", "KANRI_SYUBETSU_CD");
                AddColumns(typeof(decimal), "CHOSA_NENDO");
                AddColumns(typeof(string), "SYUTTEN", "BIKO");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // With true, the three columns become the primary key, allowing at most one row
                // per JIGYOSYA_ID, KANRI_SYUBETSU_CD and CHOSA_NENDO.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["KANRI_SYUBETSU_CD"], base.Columns["CHOSA_NENDO"] }, true));
                // The key columns reject null.
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["KANRI_SYUBETSU_CD"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
            }

            /// <summary>
            /// Adds each name, in argument order, as an element-mapped column of the given type.
            /// </summary>
            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            /// <summary>
            /// Makes the table create T302_JINKO_SONOTARow objects, which the casts in the indexer
            /// and in NewT302_JINKO_SONOTARow rely on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new T302_JINKO_SONOTARow(builder);
            }

            protected override Type GetRowType() {
                return typeof(T302_JINKO_SONOTARow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class T302_JINKO_SONOTARow : global::System.Data.DataRow {

            /// <summary>
            /// Created only by the typed table through NewRowFromBuilder.
            /// </summary>
            internal T302_JINKO_SONOTARow(DataRowBuilder rb) : base(rb) {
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
        /// Chains to the parameterless constructor, so the table and the logger exist before the
        /// service is stored.
        /// </summary>
        public T302_JINKO_SONOTA(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            // The logger is named after the runtime type's full name, and it logs the short name
            // once at Debug level.
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // Logs the exception at Debug, then throws it with only the type name as its message.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // The service supplies the parameter object. The value is stored as given.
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
            sql.Append("SELECT * FROM T302_JINKO_SONOTA ");
            // Reads every row, sorted by the three key columns.
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO");
            #endregion SQL

            // Clearing first means a repeated Fill replaces rows, so old rows cannot collide with
            // new ones on the primary key. The method returns whatever Select returns.
            this.Clear();
            return _entity.Select(_T302_JINKO_SONOTA, sql.ToString(), null);
        }

        /// <summary>事業者・管理種別・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            // Filters on the whole key, so at most one row is held afterward. For example,
            // Fill("A", "01", 2020) loads the A/01/2020 row or none.
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM T302_JINKO_SONOTA ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO");
            #endregion SQL

            #region パラメータ
            // Each parameter name must match its placeholder in the SQL.
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            #endregion パラメータ

            // Earlier rows, from either Fill, are dropped even if this query finds nothing.
            this.Clear();
            return _entity.Select(_T302_JINKO_SONOTA, sql.ToString(), parameters);
        }

        /// <summary>複写元の管理種別・調査年度の行を、複写先の管理種別・調査年度へ複写する。</summary>
        public int Insert(string jigyosyaID, string fromKanriSyubetsuCD, decimal fromChosaNendo, string toKanriSyubetsuCD, decimal toChosaNendo, string kosinID, DateTime sysDate) {
            // Needs a service but does not touch the DataSet's rows. The typed table supplies only
            // the column names.
            CheckEntity();

            #region SQL
            // 複写先のキー、登録・更新項目（処理日時・更新者）以外の列は複写元の値のまま
            StringBuilder columns = new StringBuilder("JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO");
            // For this table SYUTTEN and BIKO copy the source values, the dates get @SYSDATE and
            // the user columns get @KOSIN_ID. The values become "JIGYOSYA_ID,
            // @TO_KANRI_SYUBETSU_CD, @TO_CHOSA_NENDO, SYUTTEN, BIKO, @SYSDATE, @KOSIN_ID,
            // @SYSDATE, @KOSIN_ID", lining up with the nine names in columns.
            StringBuilder values = new StringBuilder("JIGYOSYA_ID, @TO_KANRI_SYUBETSU_CD, @TO_CHOSA_NENDO");
            foreach (DataColumn column in _T302_JINKO_SONOTA.Columns) {
                switch (column.ColumnName) {
                    case "JIGYOSYA_ID": case "KANRI_SYUBETSU_CD": case "CHOSA_NENDO":
                        // Skips columns.Append as well, because both lists already begin with
                        // these three names.
                        continue;
                    // The copy gets the processing time as both its registration and its update
                    // time.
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
            // One new row is inserted for each source row under the from key. If the from key has
            // no rows, nothing is inserted.
            sql.AppendFormat("INSERT INTO T302_JINKO_SONOTA ( {0} ) ", columns);
            sql.AppendFormat("SELECT {0} ", values);
            sql.Append("FROM T302_JINKO_SONOTA ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @FROM_KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @FROM_CHOSA_NENDO ");
            #endregion SQL

            #region パラメータ
            // @SYSDATE and @KOSIN_ID each appear twice in the SQL, but each is added once.
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 複写元管理種別コード
            parameters.Add(CreateParameter("@FROM_KANRI_SYUBETSU_CD", fromKanriSyubetsuCD));
            // 複写元調査年度
            parameters.Add(CreateParameter("@FROM_CHOSA_NENDO", fromChosaNendo));
            // 複写先管理種別コード
            parameters.Add(CreateParameter("@TO_KANRI_SYUBETSU_CD", toKanriSyubetsuCD));
            // 複写先調査年度
            parameters.Add(CreateParameter("@TO_CHOSA_NENDO", toChosaNendo));
            // 更新者ID
            parameters.Add(CreateParameter("@KOSIN_ID", kosinID));
            // 登録・更新日時
            parameters.Add(CreateParameter("@SYSDATE", sysDate));
            #endregion パラメータ

            // Returns whatever the service's SqlInsert returns for the statement.
            return _entity.SqlInsert(sql.ToString(), parameters);
        }
    }
}
