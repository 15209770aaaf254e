/*
 * Loads the data for the public-facility seismic charts into a typed DataSet with one table,
 * G204_KokyoTaishin, holding a construction year, floor-area sums per category, a CODE and a
 * VALUE. The caller supplies an EntityService through the constructor or the Entity property, then
 * calls Fill for the per-year chart or FillForPie for the category totals. Both methods throw
 * InvalidOperationException while no service is set. Each method builds its parameters and expands
 * the chosen major categories into one parameter per code. It then assembles SQL over
 * T201_KOKYO_HAAKU, clears the set and passes table, SQL and parameters to _entity.Select,
 * returning its result.
 */
namespace Kokyosuikei.Entity.Graph {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using log4net;
    using Kokyosuikei.Entity.Master;
    using Torlafen.Framework2010.Entity;

    /// <summary>
    ///G204_KokyoTaishin（公共資産グラフ 耐震）の型付きデータセット
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class G204_KokyoTaishin : global::System.Data.DataSet {

        /// <summary>
        /// The logger is created last, after the table exists. CheckEntity writes to _log4net, and
        /// the EntityService constructor chains here, so the logger is set before any fill method
        /// can run.
        /// </summary>
        public G204_KokyoTaishin() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            GetLogger();
        }

        public G204_KokyoTaishinDataTable _G204_KokyoTaishin {
            get { return (G204_KokyoTaishinDataTable)base.Tables["G204_KokyoTaishin"]; }
        }

        private void InitClass() {
            this.DataSetName = "G204_KokyoTaishin";
            base.Tables.Add(new G204_KokyoTaishinDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class G204_KokyoTaishinDataTable : global::System.Data.TypedTableBase<G204_KokyoTaishinRow> {

            public G204_KokyoTaishinDataTable() {
                this.TableName = "G204_KokyoTaishin";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public G204_KokyoTaishinRow this[int index] {
                get { return (G204_KokyoTaishinRow)this.Rows[index]; }
            }

            public G204_KokyoTaishinRow NewG204_KokyoTaishinRow() {
                return (G204_KokyoTaishinRow)this.NewRow();
            }

            public void AddG204_KokyoTaishinRow(G204_KokyoTaishinRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// These names match the aliases the queries produce. Fill yields KENCHIKU_NENDO and
            /// the three VALUE_ columns, and FillForPie yields CODE, VALUE and LABEL_VALUE. Neither
            /// query selects X_NENDO.
            /// </summary>
            private void InitClass() {
                AddColumns(typeof(decimal), "KENCHIKU_NENDO");
                AddColumns(typeof(string), "X_NENDO");
                AddColumns(typeof(decimal), "VALUE_SHINTAISHIN", "VALUE_TAISHINKA", "VALUE_MITAISHIN");
                AddColumns(typeof(string), "CODE");
                AddColumns(typeof(decimal), "VALUE", "LABEL_VALUE");
            }

            private void AddColumns(Type type, params string[] names) {
                foreach (string name in names) {
                    base.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
                }
            }

            /// <summary>
            /// Makes the table create G204_KokyoTaishinRow instances, which is what lets
            /// NewG204_KokyoTaishinRow and the indexer cast their rows.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new G204_KokyoTaishinRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(G204_KokyoTaishinRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class G204_KokyoTaishinRow : global::System.Data.DataRow {

            internal G204_KokyoTaishinRow(DataRowBuilder rb) : base(rb) {
            }

            /// <summary>
            /// Only two columns get typed accessors; the rest are read through the row indexer. The
            /// cast throws InvalidCastException when the cell holds DBNull, so check IsNull first,
            /// for example on rows from FillForPie, which never selects this column.
            /// </summary>
            public decimal KENCHIKU_NENDO {
                get { return (decimal)this["KENCHIKU_NENDO"]; }
                set { this["KENCHIKU_NENDO"] = value; }
            }

            public string X_NENDO {
                get { return (string)this["X_NENDO"]; }
                set { this["X_NENDO"] = value; }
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
        public G204_KokyoTaishin(EntityService entity)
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
            // Every fill method calls this first, because CreateParameter dereferences _entity.
            if (_entity == null) {
                InvalidOperationException ene = new InvalidOperationException(this.GetType().Name);
                _log4net.Debug(this.GetType().Name, ene);
                throw ene;
            }
        }
        /// <summary>耐震化グラフの最初の年度</summary>
        private const decimal KISO_NENDO = 1949;
        /// <summary>パラメータを作成する。</summary>
        private DbParameter CreateParameter(string name, object value) {
            DbParameter parameter = _entity.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>
        /// 公共施設の耐震化の状況グラフのデータ（建築年度ごとの新耐震基準・耐震化済・未耐震化の建物面積）を取得する。
        /// 建築年度のない建物は含めない。
        /// </summary>
        /// <param name="daiBunruiDS">対象とする大分類（DATA_CD）</param>
        /// <param name="tishiKijyun">地震対策の基準年度（新耐震基準はこの年度より後）</param>
        public int Fill(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, M91_HANYO daiBunruiDS, decimal tishiKijyun) {
            CheckEntity();

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            // 地震対策基準年度
            parameters.Add(CreateParameter("@TISHI_KIJYUN", tishiKijyun));
            // グラフの最初の年度
            parameters.Add(CreateParameter("@KISO_NENDO", KISO_NENDO));
            // 大分類コード（@DAIBUNRUI_CD0, @DAIBUNRUI_CD1, …）
            string daiBunruiIn = AddDaiBunruiParameters(parameters, GetDaiBunruiCDs(daiBunruiDS));
            #endregion パラメータ

            #region SQL
            // GROUP BY repeats the GREATEST expression, so all buildings before 1949 form one
            // group, and ORDER BY 1 sorts by that folded year. Example with @TISHI_KIJYUN = 1980:
            // a 1980 building is old-standard (<=) and a 1981 one is new-standard. An old building
            // with TAISHIN_HOKYO_KBN '003' goes to VALUE_TAISHINKA, and one with NULL or any other
            // code goes to VALUE_MITAISHIN. COALESCE turns NULL into '', because NULL <> '003'
            // alone is unknown and would drop that area from both columns.
            StringBuilder sql = new StringBuilder();
            // グラフの最初の年度（～昭和24年）より前は、最初の年度にまとめる
            sql.Append("SELECT GREATEST(KENCHIKU_NENDO, @KISO_NENDO) AS KENCHIKU_NENDO ");
            // 新耐震基準（基準年度より後の建築）
            sql.Append(", SUM(CASE WHEN KENCHIKU_NENDO > @TISHI_KIJYUN THEN TATEMONO_MENSEKI ELSE 0 END) AS VALUE_SHINTAISHIN ");
            // 旧耐震基準のうち耐震補強済（003）
            sql.Append(", SUM(CASE WHEN KENCHIKU_NENDO <= @TISHI_KIJYUN AND TAISHIN_HOKYO_KBN = '003' THEN TATEMONO_MENSEKI ELSE 0 END) AS VALUE_TAISHINKA ");
            // 旧耐震基準のうち耐震補強済以外
            sql.Append(", SUM(CASE WHEN KENCHIKU_NENDO <= @TISHI_KIJYUN AND COALESCE(TAISHIN_HOKYO_KBN, '') <> '003' THEN TATEMONO_MENSEKI ELSE 0 END) AS VALUE_MITAISHIN ");
            sql.Append("FROM T201_KOKYO_HAAKU ");
            sql.Append("WHERE JIGYOSYA_ID = @JIGYOSYA_ID ");
            sql.Append("AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD ");
            sql.Append("AND   CHOSA_NENDO = @CHOSA_NENDO ");
            // Only parameter names enter the SQL text; the code values travel as parameters. With
            // no categories this reads IN (NULL), which matches no row, so the result is empty
            // rather than an IN () that the database cannot parse.
            sql.Append("AND   DAIBUNRUI_CD IN (" + daiBunruiIn + ") ");
            sql.Append("AND   KENCHIKU_NENDO IS NOT NULL ");
            sql.Append("GROUP BY GREATEST(KENCHIKU_NENDO, @KISO_NENDO) ");
            sql.Append("ORDER BY 1");
            #endregion SQL

            // Clear empties the set before loading, so it holds this query's result and nothing
            // from an earlier Fill or FillForPie.
            this.Clear();
            return _entity.Select(_G204_KokyoTaishin, sql.ToString(), parameters);
        }

        /// <summary>
        /// 公共施設の耐震化の状況（円グラフ）のデータ（区分 CODE ごとの建物面積）を取得する。LABEL_VALUE は設定しない。
        /// 001：新耐震基準、002：旧耐震基準、
        /// 旧耐震基準の内訳として 003：耐震補強済、004：耐震診断済（補強未実施）、005：耐震診断未実施。
        /// 建築年度のない建物は含めない。
        /// </summary>
        /// <param name="daiBunruiDS">対象とする大分類（DATA_CD）</param>
        /// <param name="tishiKijyun">地震対策の基準年度（新耐震基準はこの年度より後）</param>
        public int FillForPie(string jigyosyaID, string kanriSyubetsuCD, decimal chosaNendo, M91_HANYO daiBunruiDS, decimal tishiKijyun) {
            CheckEntity();

            #region パラメータ
            List<DbParameter> parameters = new List<DbParameter>();
            // 事業者ID
            parameters.Add(CreateParameter("@JIGYOSYA_ID", jigyosyaID));
            // 管理種別コード
            parameters.Add(CreateParameter("@KANRI_SYUBETSU_CD", kanriSyubetsuCD));
            // 調査年度
            parameters.Add(CreateParameter("@CHOSA_NENDO", chosaNendo));
            // 地震対策基準年度
            parameters.Add(CreateParameter("@TISHI_KIJYUN", tishiKijyun));
            // 大分類コード（@DAIBUNRUI_CD0, @DAIBUNRUI_CD1, …）
            string daiBunruiIn = AddDaiBunruiParameters(parameters, GetDaiBunruiCDs(daiBunruiDS));
            #endregion パラメータ

            #region SQL
            // The same filter text is spliced into both halves of the UNION ALL, so both halves
            // use the same parameters and category list.
            string where = "WHERE JIGYOSYA_ID = @JIGYOSYA_ID "
                         + "AND   KANRI_SYUBETSU_CD = @KANRI_SYUBETSU_CD "
                         + "AND   CHOSA_NENDO = @CHOSA_NENDO "
                         + "AND   DAIBUNRUI_CD IN (" + daiBunruiIn + ") ";
            // Each old-standard building is emitted twice: as 002 in the first branch and as 003,
            // 004 or 005 in the second. The three breakdown codes therefore add up to 002, and 001
            // plus 002 is the total. Example with @TISHI_KIJYUN = 1980: a 1970 building of area
            // 100 with hokyo code '003' and a 1990 building of area 50 give 001 = 50, 002 = 100
            // and 003 = 100.
            StringBuilder sql = new StringBuilder();
            // LABEL_VALUE is selected as NULL only so the result carries that column.
            sql.Append("SELECT CODE, SUM(MENSEKI) AS VALUE, NULL AS LABEL_VALUE ");
            sql.Append("FROM ( ");
            // 新耐震基準（001）・旧耐震基準（002）
            sql.Append("  SELECT CASE WHEN KENCHIKU_NENDO > @TISHI_KIJYUN THEN '001' ELSE '002' END AS CODE, TATEMONO_MENSEKI AS MENSEKI ");
            sql.Append("  FROM T201_KOKYO_HAAKU ");
            sql.Append("  " + where);
            sql.Append("  AND   KENCHIKU_NENDO IS NOT NULL ");
            sql.Append("  UNION ALL ");
            // 旧耐震基準の内訳（耐震補強済 003・耐震診断済 004・耐震診断未実施 005）
            sql.Append("  SELECT CASE WHEN TAISHIN_HOKYO_KBN = '003' THEN '003' ");
            sql.Append("              WHEN TAISHIN_SHINDAN_KBN = '004' THEN '004' ");
            sql.Append("              ELSE '005' END AS CODE, TATEMONO_MENSEKI AS MENSEKI ");
            sql.Append("  FROM T201_KOKYO_HAAKU ");
            sql.Append("  " + where);
            // This comparison is unknown for a NULL construction year, so such rows drop out here
            // too, as they do in the first branch.
            sql.Append("  AND   KENCHIKU_NENDO <= @TISHI_KIJYUN ");
            sql.Append(") P ");
            sql.Append("GROUP BY CODE ");
            sql.Append("ORDER BY CODE");
            #endregion SQL

            this.Clear();
            return _entity.Select(_G204_KokyoTaishin, sql.ToString(), parameters);
        }

        /// <summary>大分類の DATA_CD の一覧を取得する（削除行は除く）。</summary>
        private static List<string> GetDaiBunruiCDs(M91_HANYO daiBunruiDS) {
            // A null DataSet gives an empty list, which AddDaiBunruiParameters turns into IN
            // (NULL).
            List<string> daiBunruiCDs = new List<string>();
            if (daiBunruiDS != null) {
                foreach (M91_HANYO.M91_HANYORow row in daiBunruiDS._M91_HANYO) {
                    // Deleted rows are skipped because reading a field of a deleted DataRow throws
                    // DeletedRowInaccessibleException.
                    if (row.RowState != DataRowState.Deleted) {
                        daiBunruiCDs.Add(row.DATA_CD);
                    }
                }
            }
            return daiBunruiCDs;
        }

        /// <summary>
        /// 大分類コードを一件ずつパラメータ（@DAIBUNRUI_CD0, @DAIBUNRUI_CD1, …）に追加し、IN ( ) に書く一覧を返す。
        /// 大分類がないときは "NULL"（該当なし）を返す。
        /// </summary>
        private string AddDaiBunruiParameters(List<DbParameter> parameters, List<string> daiBunruiCDs) {
            // Names are numbered by how many have been added so far. For example, codes A and B
            // become @DAIBUNRUI_CD0 and @DAIBUNRUI_CD1, and the method returns "@DAIBUNRUI_CD0,
            // @DAIBUNRUI_CD1". A duplicate code gets its own parameter, and IN is unaffected by
            // the repetition.
            List<string> names = new List<string>();
            foreach (string daiBunruiCD in daiBunruiCDs) {
                string name = "@DAIBUNRUI_CD" + names.Count;
                // 大分類コード
                parameters.Add(CreateParameter(name, daiBunruiCD));
                names.Add(name);
            }
            return names.Count == 0 ? "NULL" : string.Join(", ", names.ToArray());
        }
    }
}
