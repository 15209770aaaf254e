/*
 * Builds the typed DataSet for a land graph. Its one table holds a major category code, that
 * category's name and its summed site area. Fill fills it with a single grouped query over
 * T201_KOKYO_HAAKU for one operator, management type and survey year. The category name comes from
 * the shared master M91_HANYO through a LEFT JOIN. Fill needs the EntityService set beforehand,
 * empties the table, and hands the query and its three parameters to the service's Select.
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
    ///G201_KokyoTochi（公共資産グラフ 土地）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class G201_KokyoTochi : global::System.Data.DataSet {

        /// <summary>
        /// The table and its columns are created inside the BeginInit/EndInit bracket. The logger
        /// comes afterwards, ready for CheckEntity.
        /// </summary>
        public G201_KokyoTochi() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public G201_KokyoTochiDataTable _G201_KokyoTochi {
            // Depends on the table name matching the one assigned in the table's constructor; a
            // mismatch makes this return null.
            get { return (G201_KokyoTochiDataTable)base.Tables["G201_KokyoTochi"]; }
        }

        private void InitClass() {
            this.DataSetName = "G201_KokyoTochi";
            base.Tables.Add(new G201_KokyoTochiDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class G201_KokyoTochiDataTable : global::System.Data.TypedTableBase<G201_KokyoTochiRow> {

            public G201_KokyoTochiDataTable() {
                this.TableName = "G201_KokyoTochi";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public G201_KokyoTochiRow this[int index] {
                get { return (G201_KokyoTochiRow)this.Rows[index]; }
            }

            public G201_KokyoTochiRow NewG201_KokyoTochiRow() {
                // The cast holds because NewRowFromBuilder below makes NewRow produce
                // G201_KokyoTochiRow instances.
                return (G201_KokyoTochiRow)this.NewRow();
            }

            public void AddG201_KokyoTochiRow(G201_KokyoTochiRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                // LABEL_VALUE is declared, but Fill always selects it as NULL, so callers must
                // fill it themselves if they need it.
                AddColumns(typeof(string), "DAIBUNRUI_CD", "DAIBUNRUI_NAME");
                AddColumns(typeof(decimal), "VALUE", "LABEL_VALUE");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new G201_KokyoTochiRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(G201_KokyoTochiRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class G201_KokyoTochiRow : global::System.Data.DataRow {

            /// <summary>
            /// The constructor is internal, so code outside the assembly obtains rows through
            /// NewG201_KokyoTochiRow.
            /// </summary>
            internal G201_KokyoTochiRow(DataRowBuilder rb) : base(rb) {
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
        /// Chains to the parameterless constructor, so the table and logger are ready before the
        /// service is stored.
        /// </summary>
        public G201_KokyoTochi(EntityService entity)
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
                // Thrown whenever Fill is called without a service; the type name is the message,
                // logged at debug level first.
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // Relies on _entity for the provider-specific parameter object, so it must only follow
            // a successful CheckEntity.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>公共施設の大分類別の土地（敷地面積）グラフのデータ（大分類コード、大分類名称、敷地面積の合計）を取得する。LABEL_VALUE は設定しない。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT H.DAIBUNRUI_CD ");
            sql.Append(", M.DATA_MOJI AS DAIBUNRUI_NAME ");
            // SUM ignores NULL site areas, so a category whose areas are all NULL gets a NULL
            // VALUE rather than 0.
            sql.Append(", SUM(H.SHIKICHI_MENSEKI) AS VALUE ");
            sql.Append(", NULL AS LABEL_VALUE ");
            sql.Append("FROM T201_KOKYO_HAAKU H ");
            // 大分類名称（事業者共通の汎用マスタ：管理種別999・調査年度9999・データ区分002）
            sql.Append("LEFT JOIN M91_HANYO M ");
            // Being a LEFT JOIN, categories with no matching master row still appear, with a NULL
            // DAIBUNRUI_NAME and their area intact.
            sql.Append("ON    M.JIGYOSYA_ID = H.JIGYOSYA_ID ");
            sql.Append("AND   M.KANRI_SYUBETSU_CD = '999' ");
            sql.Append("AND   M.CHOSA_NENDO = 9999 ");
            sql.Append("AND   M.DATA_KUBUN = '002' ");
            sql.Append("AND   M.DATA_CD = H.DAIBUNRUI_CD ");
            sql.Append("WHERE H.JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   H.KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   H.CHOSA_NENDO = @CHOSA_NENDO ");
            // M.DATA_MOJI must be grouped because it is selected unaggregated. Each distinct code
            // and name pair becomes one row, ordered by code.
            sql.Append("GROUP BY H.DAIBUNRUI_CD, M.DATA_MOJI ");
            sql.Append("ORDER BY H.DAIBUNRUI_CD");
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

            // Empties the table so the result holds only this query's rows, not rows left by an
            // earlier Fill.
            this.Clear();
            return _entity.Select(_G201_KokyoTochi, sql.ToString(), parameters);
        }
    }
}
