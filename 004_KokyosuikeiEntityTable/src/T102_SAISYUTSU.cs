/*
 * Holds rows of the T102_SAISYUTSU table, one per JIGYOSYA_ID and CHOSA_NENDO, and loads them
 * through an injected EntityService. Three Fill overloads read every row, a single year for one
 * JIGYOSYA_ID, or an inclusive year range for one JIGYOSYA_ID. Each checks that the service is
 * set, builds the SELECT text with named parameters, clears the rows already held and passes the
 * typed table to the service's Select, returning that call's result. The row class adds no typed
 * accessors, so values are read through the DataRow indexer.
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
    ///T102_SAISYUTSU（歳出）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class T102_SAISYUTSU : global::System.Data.DataSet {

        /// <summary>
        /// Builds the schema between BeginInit and EndInit, then creates the logger; the service
        /// constructor chains here, so CheckEntity always has a logger.
        /// </summary>
        public T102_SAISYUTSU() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public T102_SAISYUTSUDataTable _T102_SAISYUTSU {
            get { return (T102_SAISYUTSUDataTable)base.Tables["T102_SAISYUTSU"]; }
        }

        private void InitClass() {
            this.DataSetName = "T102_SAISYUTSU";
            base.Tables.Add(new T102_SAISYUTSUDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class T102_SAISYUTSUDataTable : global::System.Data.TypedTableBase<T102_SAISYUTSURow> {

            public T102_SAISYUTSUDataTable() {
                this.TableName = "T102_SAISYUTSU";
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
            public T102_SAISYUTSURow this[int index] {
                get { return (T102_SAISYUTSURow)this.Rows[index]; }
            }

            /// <summary>
            /// The new row is detached, with every column DBNull until set, and joins the table
            /// only through AddT102_SAISYUTSURow.
            /// </summary>
            public T102_SAISYUTSURow NewT102_SAISYUTSURow() {
                return (T102_SAISYUTSURow)this.NewRow();
            }

            /// <summary>
            /// A null JIGYOSYA_ID or CHOSA_NENDO, or a pair already held, makes the add throw.
            /// </summary>
            public void AddT102_SAISYUTSURow(T102_SAISYUTSURow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID");
                // Apart from CHOSA_NENDO, these twelve decimal columns allow null, so any of them
                // may come back as DBNull and a direct cast to decimal would then throw.
                AddColumns(typeof(decimal), "CHOSA_NENDO", "JINKEN", "BUKEN", "HOSYU", "FUJYO", "HOJYO", "KEIHI", "KOSAI",
                    "TUMITATE", "KURIDASHI", "KEIHI_KIZON", "KEIHI_SHINKI", "KEIHI_YOCHI");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // The two-column primary key allows one row per JIGYOSYA_ID per year, so the
                // single-year Fill returns at most one row.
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
                return new T102_SAISYUTSURow(builder);
            }

            protected override Type GetRowType() {
                return typeof(T102_SAISYUTSURow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class T102_SAISYUTSURow : global::System.Data.DataRow {

            internal T102_SAISYUTSURow(DataRowBuilder rb) : base(rb) {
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
        /// Fill throws InvalidOperationException until a service is supplied here or through
        /// Entity.
        /// </summary>
        public T102_SAISYUTSU(EntityService entity)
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
            // Every Fill calls this before CreateParameter dereferences _entity, so a missing
            // service fails here with the class name as message.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // The name set here must match a placeholder in the SQL text, such as @CHOSA_NENDO_FR.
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
            sql.Append("SELECT * FROM T102_SAISYUTSU ");
            // The sort follows the primary key, so rows come grouped by JIGYOSYA_ID with years
            // ascending.
            sql.Append("ORDER BY JIGYOSYA_ID, CHOSA_NENDO");
            #endregion SQL

            // Clear empties the set first, so each load replaces earlier rows and cannot clash
            // with the primary key of rows already held; null is passed because the statement has
            // no placeholders.
            this.Clear();
            return _entity.Select(_T102_SAISYUTSU, sql.ToString(), null);
        }

        /// <summary>事業者・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM T102_SAISYUTSU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            // Both key columns are fixed, so this returns zero or one row.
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

            this.Clear();
            return _entity.Select(_T102_SAISYUTSU, sql.ToString(), parameters);
        }

        /// <summary>事業者の調査年度From～Toのデータを取得する。</summary>
        public int Fill(string jigyosyaID, decimal chosaNendoFR, decimal chosaNendoTO) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM T102_SAISYUTSU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            // Both bounds are inclusive: FR 2010 and TO 2012 return years 2010, 2011 and 2012, and
            // FR greater than TO matches nothing.
            sql.Append("AND   CHOSA_NENDO >= @CHOSA_NENDO_FR ");
            sql.Append("AND   CHOSA_NENDO <= @CHOSA_NENDO_TO ");
            sql.Append("ORDER BY JIGYOSYA_ID, CHOSA_NENDO");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 調査年度FROM
            parameters.Add(CreateParameter("@CHOSA_NENDO_FR", chosaNendoFR));
            // 調査年度TO
            parameters.Add(CreateParameter("@CHOSA_NENDO_TO", chosaNendoTO));
            #endregion パラメータ

            // The clear runs before the query, so a range with no matches leaves the table empty
            // rather than keeping earlier rows.
            this.Clear();
            return _entity.Select(_T102_SAISYUTSU, sql.ToString(), parameters);
        }
    }
}
