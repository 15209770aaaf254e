/*
 * Builds the typed DataSet for a building-area graph by major category. Its table holds the
 * category code, the name taken from M91_HANYO and the summed TATEMONO_MENSEKI. Fill fills it from
 * T201_KOKYO_HAAKU for one operator, management type and survey year, grouped and ordered by
 * category. The EntityService must be set before Fill. Fill clears the table, then passes the SQL
 * and its three parameters to the service's Select.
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
    ///G202_KokyoTatemono（公共資産グラフ 建物）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class G202_KokyoTatemono : global::System.Data.DataSet {

        /// <summary>
        /// Creates the table inside BeginInit/EndInit, then acquires the logger that CheckEntity
        /// relies on.
        /// </summary>
        public G202_KokyoTatemono() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public G202_KokyoTatemonoDataTable _G202_KokyoTatemono {
            // Looks the table up by name; this must stay equal to the TableName set in the table's
            // constructor, or the getter returns null.
            get { return (G202_KokyoTatemonoDataTable)base.Tables["G202_KokyoTatemono"]; }
        }

        private void InitClass() {
            this.DataSetName = "G202_KokyoTatemono";
            base.Tables.Add(new G202_KokyoTatemonoDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class G202_KokyoTatemonoDataTable : global::System.Data.TypedTableBase<G202_KokyoTatemonoRow> {

            public G202_KokyoTatemonoDataTable() {
                this.TableName = "G202_KokyoTatemono";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public G202_KokyoTatemonoRow this[int index] {
                get { return (G202_KokyoTatemonoRow)this.Rows[index]; }
            }

            public G202_KokyoTatemonoRow NewG202_KokyoTatemonoRow() {
                // NewRow yields the typed row because NewRowFromBuilder is overridden below, which
                // makes this cast valid.
                return (G202_KokyoTatemonoRow)this.NewRow();
            }

            public void AddG202_KokyoTatemonoRow(G202_KokyoTatemonoRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                // Four columns: two strings, then two decimals. Fill always returns LABEL_VALUE as
                // NULL.
                AddColumns(typeof(string), "DAIBUNRUI_CD", "DAIBUNRUI_NAME");
                AddColumns(typeof(decimal), "VALUE", "LABEL_VALUE");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new G202_KokyoTatemonoRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(G202_KokyoTatemonoRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class G202_KokyoTatemonoRow : global::System.Data.DataRow {

            /// <summary>
            /// Being internal, rows are created outside the assembly only through
            /// NewG202_KokyoTatemonoRow.
            /// </summary>
            internal G202_KokyoTatemonoRow(DataRowBuilder rb) : base(rb) {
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
        /// Delegates to the parameterless constructor first, so initialisation and logging happen
        /// before the service is assigned.
        /// </summary>
        public G202_KokyoTatemono(EntityService entity)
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
                // Fill cannot run without a service; the exception carries only the type name and
                // is logged at debug level before it propagates.
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            // The parameter object comes from the service's provider, so this is only called after
            // CheckEntity has passed.
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>公共施設の大分類別の建物（建物面積）グラフのデータ（大分類コード、大分類名称、建物面積の合計）を取得する。LABEL_VALUE は設定しない。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT H.DAIBUNRUI_CD ");
            sql.Append(", M.DATA_MOJI AS DAIBUNRUI_NAME ");
            // Only building floor area is summed here; SUM skips NULLs, so a category with only
            // NULL areas reports a NULL VALUE.
            sql.Append(", SUM(H.TATEMONO_MENSEKI) AS VALUE ");
            sql.Append(", NULL AS LABEL_VALUE ");
            sql.Append("FROM T201_KOKYO_HAAKU H ");
            // 大分類名称（事業者共通の汎用マスタ：管理種別999・調査年度9999・データ区分002）
            sql.Append("LEFT JOIN M91_HANYO M ");
            // Because this is a LEFT JOIN, a category with no master entry is kept with a NULL
            // DAIBUNRUI_NAME.
            sql.Append("ON    M.JIGYOSYA_ID = H.JIGYOSYA_ID ");
            sql.Append("AND   M.KANRI_SYUBETSU_CD = '999' ");
            sql.Append("AND   M.CHOSA_NENDO = 9999 ");
            sql.Append("AND   M.DATA_KUBUN = '002' ");
            sql.Append("AND   M.DATA_CD = H.DAIBUNRUI_CD ");
            sql.Append("WHERE H.JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   H.KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   H.CHOSA_NENDO = @CHOSA_NENDO ");
            // DATA_MOJI is grouped because it is selected without aggregation, so each distinct
            // code and name pair forms one row.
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

            // Empties the table before loading, so earlier results are not mixed with this query's
            // rows.
            this.Clear();
            return _entity.Select(_G202_KokyoTatemono, sql.ToString(), parameters);
        }
    }
}
