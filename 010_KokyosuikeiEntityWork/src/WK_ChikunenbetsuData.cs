/*
 * Loads one row per building for a given operator, management type and survey year: its category,
 * construction and major-renovation years, floor area, and the rebuild and renovation unit prices
 * joined by category, as input for renewal-cost estimates. The three public entry points differ
 * only in the plant flag, the name columns, the optional filters and the account exclusion they
 * pass to FillHaaku. FillHaaku builds the SQL and its parameter list under the same conditions, so
 * each optional placeholder has exactly one parameter. The DataSet keeps its single table in a
 * field, and Clone re-points that field, so the table is still found after a caller renames it.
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
    ///WK_ChikunenbetsuData（築年度別 施設データ（更新費用試算用））の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WK_ChikunenbetsuData : global::System.Data.DataSet {

        public WK_ChikunenbetsuData() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        // 呼び出し元がテーブル名を変える（"JYOSUI_PLANT" など）ので、名前で探さずにフィールドで持つ。
        private WK_ChikunenbetsuDataDataTable tableWK_ChikunenbetsuData;

        public WK_ChikunenbetsuDataDataTable _WK_ChikunenbetsuData {
            get { return this.tableWK_ChikunenbetsuData; }
        }

        private void InitClass() {
            this.DataSetName = "WK_ChikunenbetsuData";
            // The field is set before the table is added, and Clone relies on this being the only
            // table, at index 0.
            this.tableWK_ChikunenbetsuData = new WK_ChikunenbetsuDataDataTable();
            base.Tables.Add(this.tableWK_ChikunenbetsuData);
        }

        /// <summary>データセットを複製する。複製先のテーブルを指すようにする。</summary>
        public override DataSet Clone() {
            // base.Clone builds a new instance and copies the schema into it, so the field is
            // re-pointed at the copy's first table to make _WK_ChikunenbetsuData on the clone
            // return the table the clone actually holds.
            WK_ChikunenbetsuData cln = (WK_ChikunenbetsuData)base.Clone();
            cln.tableWK_ChikunenbetsuData = (WK_ChikunenbetsuDataDataTable)cln.Tables[0];
            return cln;
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class WK_ChikunenbetsuDataDataTable : global::System.Data.TypedTableBase<WK_ChikunenbetsuDataRow> {

            public WK_ChikunenbetsuDataDataTable() {
                this.TableName = "WK_ChikunenbetsuData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public WK_ChikunenbetsuDataRow this[int index] {
                get { return (WK_ChikunenbetsuDataRow)this.Rows[index]; }
            }

            public WK_ChikunenbetsuDataRow NewWK_ChikunenbetsuDataRow() {
                return (WK_ChikunenbetsuDataRow)this.NewRow();
            }

            public void AddWK_ChikunenbetsuDataRow(WK_ChikunenbetsuDataRow row) {
                this.Rows.Add(row);
            }

            private void InitClass() {
                AddColumns(typeof(string), "DAIBUNRUI_CD", "SHISETSU_NAME", "TATEMONO");
                // A building whose category has no price row gets DBNull in TATEKAE_TANKA and
                // DAIKIBO_TANKA, because FillHaaku joins the prices with a LEFT JOIN.
                AddColumns(typeof(decimal), "KENCHIKU_NENDO", "DAIKIBO_NENDO", "MENSEKI", "TATEKAE_TANKA", "DAIKIBO_TANKA");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new WK_ChikunenbetsuDataRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(WK_ChikunenbetsuDataRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WK_ChikunenbetsuDataRow : global::System.Data.DataRow {

            internal WK_ChikunenbetsuDataRow(DataRowBuilder rb) : base(rb) {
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
        /// The logger is obtained only in this constructor, after the chained parameterless
        /// constructor has built the schema.
        /// </summary>
        public WK_ChikunenbetsuData(EntityService entity)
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

        /// <summary>
        /// 公共施設（プラント以外。上水道・下水道事業会計（201・301）の施設は、上水道・下水道の更新費用で試算するので除く）の
        /// 建物ごとのデータ（更新費用試算用。建替・大規模改修の単価付き）を取得する。
        /// </summary>
        /// <param name="syokanka">所管課（空のときは全て）</param>
        /// <param name="isUchiwake">施設名称・建物を取得するか（false のときは NULL）</param>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, string syokanka, bool isUchiwake) {
            // Selects non-plant buildings, excludes accounts 201 and 301 through the isKokyo flag,
            // and passes the account and category filters as empty so they are not applied.
            // Example: syokanka empty and isUchiwake false return every non-plant building outside
            // 201 and 301, with the name columns NULL.
            return FillHaaku(jigyosyaID, kanriSyubetsuCD, chosaNendo, false, isUchiwake, string.Empty, string.Empty, syokanka, true);
        }

        /// <summary>
        /// 公共施設（プラント以外）の建物ごとのデータ（更新費用試算用。建替・大規模改修の単価付き）を、会計・大分類・所管課で絞って取得する。
        /// </summary>
        /// <param name="isUchiwake">施設名称・建物を取得するか（false のときは NULL）</param>
        /// <param name="kaikeiCD">会計コード（空のときは全て）</param>
        /// <param name="daibunruiCD">大分類コード（空のときは全て）</param>
        /// <param name="syokanka">所管課（空のときは全て）</param>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, bool isUchiwake, string kaikeiCD, string daibunruiCD, string syokanka) {
            // Makes the same non-plant selection but without the 201/301 exclusion, so passing
            // kaikeiCD 201 or 301 does reach those accounts.
            return FillHaaku(jigyosyaID, kanriSyubetsuCD, chosaNendo, false, isUchiwake, kaikeiCD, daibunruiCD, syokanka, false);
        }

        /// <summary>
        /// プラントの建物ごとのデータ（更新費用試算用。建替・大規模改修の単価付き）を、会計・大分類で絞って取得する。施設名称・建物も取得する。
        /// </summary>
        /// <param name="kaikeiCD">会計コード（空のときは全て）</param>
        /// <param name="daibunruiCD">大分類コード（空のときは全て）</param>
        public int FillFromPlant(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, string kaikeiCD, string daibunruiCD) {
            // Plant rows always include the name columns, with no section filter and no account
            // exclusion.
            return FillHaaku(jigyosyaID, kanriSyubetsuCD, chosaNendo, true, true, kaikeiCD, daibunruiCD, string.Empty, false);
        }

        /// <summary>建物ごとのデータ（プラントまたはプラント以外）を取得する。条件の文字列が空のときはその条件で絞らない。</summary>
        private int FillHaaku(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, bool isPlant, bool isUchiwake, string kaikeiCD, string daibunruiCD, string syokanka, bool isKokyo) {
            CheckEntity();

            #region SQL
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT H.DAIBUNRUI_CD ");
            // When names are not wanted the two columns are still selected as NULL, so the result
            // keeps the same column set as the table.
            if (isUchiwake) {
                sql.Append(", H.SHISETSU_NAME, H.TATEMONO ");
            } else {
                sql.Append(", NULL AS SHISETSU_NAME, NULL AS TATEMONO ");
            }
            sql.Append(", H.KENCHIKU_NENDO, H.DAIKIBO_NENDO ");
            // The alias maps the building floor-area column onto the table's MENSEKI column.
            sql.Append(", H.TATEMONO_MENSEKI AS MENSEKI ");
            // The unit prices come from the joined price table by category, not from the building
            // row.
            sql.Append(", T.TATEKAE_TANKA, T.DAIKIBO_TANKA ");
            sql.Append("FROM T201_KOKYO_HAAKU H ");
            // 単価（同じ事業者・調査年度・大分類）
            sql.Append("LEFT JOIN M03_TANKA T ");
            // The LEFT JOIN keeps buildings that have no price row for the same operator, survey
            // year and category, and their prices come back NULL; the join does not use the
            // management type.
            sql.Append("ON    T.JIGYOSYA_ID = H.JIGYOSYA_ID ");
            sql.Append("AND   T.CHOSA_NENDO = H.CHOSA_NENDO ");
            sql.Append("AND   T.DAIBUNRUI_CD = H.DAIBUNRUI_CD ");
            sql.Append("WHERE H.JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   H.KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   H.CHOSA_NENDO = @CHOSA_NENDO ");
            if (isPlant) {
                sql.Append("AND   H.PLANT = '1' ");
            } else {
                // Rows with a NULL PLANT count as non-plant, because a bare PLANT <> '1' is not
                // true for NULL and would drop them.
                sql.Append("AND   (H.PLANT IS NULL OR H.PLANT <> '1') ");
            }
            if (isKokyo) {
                // COALESCE turns a NULL account code into an empty string so that row passes NOT
                // IN; without it NULL NOT IN (...) is unknown and the row would be dropped.
                sql.Append("AND   COALESCE(H.KAIKEI_CD, '') NOT IN ('201', '301') ");
            }
            // Each optional filter is added only for a non-empty value, and the parameter section
            // below tests the same IsNullOrEmpty conditions, so placeholders and parameters stay
            // in step.
            if (!string.IsNullOrEmpty(kaikeiCD)) {
                sql.Append("AND   H.KAIKEI_CD = @KAIKEI_CD ");
            }
            if (!string.IsNullOrEmpty(daibunruiCD)) {
                sql.Append("AND   H.DAIBUNRUI_CD = @DAIBUNRUI_CD ");
            }
            if (!string.IsNullOrEmpty(syokanka)) {
                sql.Append("AND   H.SYOKANKA = @SYOKANKA ");
            }
            // H.NO only breaks ties in the ordering and is not a column of the loaded table.
            sql.Append("ORDER BY H.DAIBUNRUI_CD, H.KENCHIKU_NENDO, H.NO");
            #endregion SQL

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            if (!string.IsNullOrEmpty(kaikeiCD)) {
                // 会計コード
                parameters.Add(CreateParameter("@KAIKEI_CD", kaikeiCD));
            }
            if (!string.IsNullOrEmpty(daibunruiCD)) {
                // 大分類コード
                parameters.Add(CreateParameter("@DAIBUNRUI_CD", daibunruiCD));
            }
            if (!string.IsNullOrEmpty(syokanka)) {
                // 所管課
                parameters.Add(CreateParameter("@SYOKANKA", syokanka));
            }
            #endregion パラメータ

            // Empties the DataSet before loading so repeated calls on one instance do not pile up
            // rows; the table has no key, so every row the query returns is kept.
            this.Clear();
            return _entity.Select(tableWK_ChikunenbetsuData, sql.ToString(), parameters);
        }
    }
}
