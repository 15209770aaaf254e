/*
 * Produces yearly totals of existing-facility renewal, new construction and land-acquisition
 * spending for one operator, management type and survey year, combined from two source tables.
 * Fill stacks the two sources with UNION ALL, sums each amount per year, and lets the service load
 * the result into the single four-column table after clearing the DataSet. The DataSet holds the
 * service and the logger, and CheckEntity guards the query.
 */
namespace Kokyosuikei.Entity.Work {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///WK_KOKYO_KEIHI（公共施設 投資的経費（年度別））の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WK_KOKYO_KEIHI : global::System.Data.DataSet {

        public WK_KOKYO_KEIHI() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        /// <summary>
        /// Looked up by name on every call, so this returns null if the table has been renamed.
        /// </summary>
        public WK_KOKYO_KEIHIDataTable _WK_KOKYO_KEIHI {
            get { return (WK_KOKYO_KEIHIDataTable)base.Tables["WK_KOKYO_KEIHI"]; }
        }

        private void InitClass() {
            this.DataSetName = "WK_KOKYO_KEIHI";
            base.Tables.Add(new WK_KOKYO_KEIHIDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class WK_KOKYO_KEIHIDataTable : global::System.Data.TypedTableBase<WK_KOKYO_KEIHIRow> {

            public WK_KOKYO_KEIHIDataTable() {
                this.TableName = "WK_KOKYO_KEIHI";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public WK_KOKYO_KEIHIRow this[int index] {
                get { return (WK_KOKYO_KEIHIRow)this.Rows[index]; }
            }

            public WK_KOKYO_KEIHIRow NewWK_KOKYO_KEIHIRow() {
                return (WK_KOKYO_KEIHIRow)this.NewRow();
            }

            public void AddWK_KOKYO_KEIHIRow(WK_KOKYO_KEIHIRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                // NENDO is not a key in the table; the GROUP BY in Fill is what gives one row per
                // year.
                AddColumns(typeof(decimal), "NENDO", "KIZON", "SHINKI", "YOCHI");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new WK_KOKYO_KEIHIRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(WK_KOKYO_KEIHIRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WK_KOKYO_KEIHIRow : global::System.Data.DataRow {

            internal WK_KOKYO_KEIHIRow(DataRowBuilder rb) : base(rb) {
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
        /// The logger is obtained only here, after the chained parameterless constructor has built
        /// the schema.
        /// </summary>
        public WK_KOKYO_KEIHI(EntityService entity)
            : this() {
            _entity = entity;
            GetLogger();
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

        /// <summary>公共施設の投資的経費（年度ごとの既存更新・新規整備・用地取得の額。普通会計と病院の合計）を取得する。</summary>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            // SUM skips NULL amounts, and a year whose amounts are NULL in every source row gets
            // NULL rather than zero. Example: year 10 with KIZON 3 in the first source and 4 in
            // the second yields KIZON 7.
            sql.Append("SELECT NENDO, SUM(KIZON) AS KIZON, SUM(SHINKI) AS SHINKI, SUM(YOCHI) AS YOCHI ");
            sql.Append("FROM ( ");
            // 普通会計
            sql.Append("  SELECT NENDO, KIZON, SHINKI, YOCHI FROM T202_KOKYO_FUTU_TOSHI ");
            sql.Append("  WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("  AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("  AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // UNION ALL keeps identical rows from both sources; a plain UNION would merge a row
            // that matches in both, and the sum would count it only once.
            sql.Append("  UNION ALL ");
            // 病院
            sql.Append("  SELECT NENDO, KIZON, SHINKI, YOCHI FROM T203_KOKYO_BYOIN_TOSHI ");
            // Each named parameter appears in both branches but is added to the list below only
            // once.
            sql.Append("  WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("  AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("  AND   CHOSA_NENDO = @CHOSA_NENDO ");
            sql.Append(") T ");
            // A year present in only one source still gets a row, carrying that source's amounts
            // alone.
            sql.Append("GROUP BY NENDO ");
            sql.Append("ORDER BY NENDO");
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

            // Clears all tables before loading so earlier results do not remain, and returns
            // whatever the service's Select returns.
            this.Clear();
            return _entity.Select(_WK_KOKYO_KEIHI, sql.ToString(), parameters);
        }
    }
}
