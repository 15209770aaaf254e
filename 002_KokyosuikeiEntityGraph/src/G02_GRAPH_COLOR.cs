/*
 * Stores one COLOR value per graph item for a given business, management kind, survey year and
 * graph division, in a single typed table keyed on those four values plus KOMOKU_CD. Fill clears
 * the data set and loads the matching rows, and Delete removes the same rows from the database
 * only. An EntityService must be supplied through the constructor or the Entity property before
 * either call, or CheckEntity throws InvalidOperationException.
 */
namespace Kokyosuikei.Entity.Graph {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///G02_GRAPH_COLOR（グラフ色保持）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class G02_GRAPH_COLOR : global::System.Data.DataSet {

        /// <summary>
        /// The table is built inside BeginInit/EndInit before GetLogger runs. The entity
        /// constructor also runs this one, so the logger exists on every instance.
        /// </summary>
        public G02_GRAPH_COLOR() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        /// <summary>
        /// Returns the table that InitClass added. The leading underscore keeps the member name
        /// different from the enclosing class name, which C# requires.
        /// </summary>
        public G02_GRAPH_COLORDataTable _G02_GRAPH_COLOR {
            get { return (G02_GRAPH_COLORDataTable)base.Tables["G02_GRAPH_COLOR"]; }
        }

        private void InitClass() {
            this.DataSetName = "G02_GRAPH_COLOR";
            base.Tables.Add(new G02_GRAPH_COLORDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class G02_GRAPH_COLORDataTable : global::System.Data.TypedTableBase<G02_GRAPH_COLORRow> {

            public G02_GRAPH_COLORDataTable() {
                this.TableName = "G02_GRAPH_COLOR";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public G02_GRAPH_COLORRow this[int index] {
                get { return (G02_GRAPH_COLORRow)this.Rows[index]; }
            }

            /// <summary>
            /// Returns a detached row with every column set to DBNull. It joins the table, and is
            /// checked against the key, only in AddG02_GRAPH_COLORRow.
            /// </summary>
            public G02_GRAPH_COLORRow NewG02_GRAPH_COLORRow() {
                return (G02_GRAPH_COLORRow)this.NewRow();
            }

            /// <summary>
            /// A second row with the same five key values throws ConstraintException, and a missing
            /// key value throws NoNullAllowedException.
            /// </summary>
            public void AddG02_GRAPH_COLORRow(G02_GRAPH_COLORRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                AddColumns(typeof(string), "JIGYOSYA_ID", "KANRI_SYUBETSU_CD");
                AddColumns(typeof(decimal), "CHOSA_NENDO");
                AddColumns(typeof(string), "GRAPH_KBN", "KOMOKU_CD");
                // COLOR is held as a decimal, and nothing in this class interprets it.
                AddColumns(typeof(decimal), "COLOR");
                AddColumns(typeof(global::System.DateTime), "TOROKU_DAY");
                AddColumns(typeof(string), "TOROKU_ID");
                AddColumns(typeof(global::System.DateTime), "KOSIN_DAY");
                AddColumns(typeof(string), "KOSIN_ID");
                // The final true makes these five columns the primary key, matching the ORDER BY
                // in Fill.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { base.Columns["JIGYOSYA_ID"], base.Columns["KANRI_SYUBETSU_CD"], base.Columns["CHOSA_NENDO"], base.Columns["GRAPH_KBN"], base.Columns["KOMOKU_CD"] }, true));
                base.Columns["JIGYOSYA_ID"].AllowDBNull = false;
                base.Columns["KANRI_SYUBETSU_CD"].AllowDBNull = false;
                base.Columns["CHOSA_NENDO"].AllowDBNull = false;
                base.Columns["GRAPH_KBN"].AllowDBNull = false;
                base.Columns["KOMOKU_CD"].AllowDBNull = false;
            }

            /// <summary>
            /// Column order follows the argument order across the successive AddColumns calls.
            /// </summary>
            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            /// <summary>
            /// Overriding NewRowFromBuilder and GetRowType makes the table produce
            /// G02_GRAPH_COLORRow instances, which the typed indexer and NewG02_GRAPH_COLORRow cast
            /// to.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new G02_GRAPH_COLORRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(G02_GRAPH_COLORRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class G02_GRAPH_COLORRow : global::System.Data.DataRow {

            internal G02_GRAPH_COLORRow(DataRowBuilder rb) : base(rb) {
            }

            /// <summary>
            /// Only GRAPH_KBN has a typed accessor; other columns, including COLOR, are read
            /// through the name indexer.
            /// </summary>
            public string GRAPH_KBN {
                get { return (string)this["GRAPH_KBN"]; }
                set { this["GRAPH_KBN"] = value; }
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
        /// Runs the parameterless constructor first, then stores the service that Fill and Delete
        /// use.
        /// </summary>
        public G02_GRAPH_COLOR(EntityService entity)
            : this() {
            _entity = entity;
        }
        /// <summary>Log4net.</summary>
        private void GetLogger() {
            // Each construction writes the short type name at Debug level to a logger named after
            // the full type name.
            _log4net = LogManager.GetLogger(this.GetType().FullName);
            _log4net.Debug(this.GetType().Name);
        }
        /// <summary>エンティティ・サービスのチェック</summary>
        private void CheckEntity() {
            // Logs the exception at Debug level before throwing it, with the type name as the
            // message.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // Uses the service to create the parameter, so its type matches the database provider.
            // This can only be called once CheckEntity has passed.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>事業者・管理種別・調査年度・グラフ区分のデータを取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, string graphKbn) {
            CheckEntity();

            #region SQL
            // Values are passed as named parameters rather than joined into the SQL text.
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM G02_GRAPH_COLOR ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append("AND   GRAPH_KBN = @GRAPH_KBN ");
            sql.Append("ORDER BY JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, GRAPH_KBN, KOMOKU_CD");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            // GRAPH_KBN
            parameters.Add(CreateParameter("@GRAPH_KBN", graphKbn));
            #endregion パラメータ

            // Clear empties the table before loading, so repeated Fill calls with different keys
            // do not pile up rows.
            this.Clear();
            // Returns the service's Select result as is.
            return _entity.Select(_G02_GRAPH_COLOR, sql.ToString(), parameters);
        }

        /// <summary>事業者・管理種別・調査年度・グラフ区分のデータを削除する。</summary>
        public int Delete(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, string graphKbn) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            // Deletes all item colours for the four-value group, whatever their KOMOKU_CD.
            sql.Append("DELETE FROM G02_GRAPH_COLOR ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append("AND   GRAPH_KBN = @GRAPH_KBN ");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            // GRAPH_KBN
            parameters.Add(CreateParameter("@GRAPH_KBN", graphKbn));
            #endregion パラメータ

            // This works only against the database; rows already in the table stay until the next
            // Fill or Clear.
            return _entity.SqlDelete(sql.ToString(), parameters);
        }
    }
}
