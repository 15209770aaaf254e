/*
 * Reads and deletes rows of the X301_JINKO table through an EntityService, and keeps read rows in
 * a typed DataSet with one table. That table declares twelve columns in code, with a primary key
 * over four of them, and creates its rows through the nested row class. Fill and Delete take the
 * same three key values; each verifies that a service is set, builds a parameterized statement and
 * delegates it to the service. Fill clears the set before passing the table along, while Delete
 * changes only the database side.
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
    ///X301_JINKO（人口 書式）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class X301_JINKO : global::System.Data.DataSet {

        /// <summary>
        /// The logger is fetched after the table is built, on every construction path, because
        /// CheckEntity logs through it.
        /// </summary>
        public X301_JINKO() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        /// <summary>
        /// Finds the table by the name given in its constructor; if the names ever differ, this
        /// returns null.
        /// </summary>
        public X301_JINKODataTable _X301_JINKO {
            get { return (X301_JINKODataTable)base.Tables["X301_JINKO"]; }
        }

        private void InitClass() {
            this.DataSetName = "X301_JINKO";
            base.Tables.Add(new X301_JINKODataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class X301_JINKODataTable : global::System.Data.TypedTableBase<X301_JINKORow> {

            public X301_JINKODataTable() {
                this.TableName = "X301_JINKO";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public X301_JINKORow this[int index] {
                get { return (X301_JINKORow)this.Rows[index]; }
            }

            public X301_JINKORow NewX301_JINKORow() {
                return (X301_JINKORow)this.NewRow();
            }

            /// <summary>
            /// Adding enforces the primary key, so a row whose four key values match an existing
            /// row, or which leaves one of them null, makes the add throw.
            /// </summary>
            public void AddX301_JINKORow(X301_JINKORow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID", "KANRI_SYUBETSU_CD");
                // Column indexes follow these calls: the two strings are 0 and 1, CHOSA_NENDO is
                // 2, NENDO 3, the four *_BACKCOLOR and *_FORECOLOR decimals 4 to 7, and
                // TOROKU_DAY, TOROKU_ID, KOSIN_DAY and KOSIN_ID 8 to 11.
                AddColumns(typeof(decimal), "CHOSA_NENDO", "NENDO", "NENDO_BACKCOLOR", "JINKO_BACKCOLOR", "NENDO_FORECOLOR",
                    "JINKO_FORECOLOR");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // The constraint is marked as the primary key. Since Fill fixes the first three
                // key values, NENDO alone must differ within one result, so two rows there sharing
                // a NENDO value would break it.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["KANRI_SYUBETSU_CD"], base.Columns["CHOSA_NENDO"], base.Columns["NENDO"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["KANRI_SYUBETSU_CD"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
                base.Columns["NENDO"].AllowDBNull = false;
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            /// <summary>
            /// Lets the table create X301_JINKORow objects for new and loaded rows, which the casts
            /// in the indexer and in NewX301_JINKORow depend on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new X301_JINKORow(builder);
            }

            protected override Type GetRowType() {
                return typeof(X301_JINKORow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class X301_JINKORow : global::System.Data.DataRow {

            internal X301_JINKORow(DataRowBuilder rb) : base(rb) {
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
        public X301_JINKO(EntityService entity)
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
            // Guards Fill and Delete; when no service is set, it logs the exception at debug level
            // and then throws InvalidOperationException carrying the class name.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // Needs a non-null _entity, which the CheckEntity call at the top of Fill and Delete
            // ensures.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>事業者・管理種別・調査年度のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM X301_JINKO ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, NENDO");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            #endregion パラメータ

            // Clearing first keeps earlier rows from mixing with the new result and from colliding
            // with the primary key.
            this.Clear();
            // Hands the typed table, the SQL text and the parameter list to the service and
            // returns its integer result unchanged.
            return _entity.Select(_X301_JINKO, sql.ToString(), parameters);
        }

        /// <summary>事業者・管理種別・調査年度のデータを削除する。</summary>
        public int Delete(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE FROM X301_JINKO ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            #endregion パラメータ

            // Affects only the database; rows already in the typed table remain until the next
            // Fill or Clear.
            return _entity.SqlDelete(sql.ToString(), parameters);
        }
    }
}
