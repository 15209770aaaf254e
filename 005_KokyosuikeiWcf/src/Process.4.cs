/*
 * Builds chart data for projected infrastructure renewal costs and for a population outlook. The
 * two total methods call one graph method per category (road, bridge, water supply and sewerage,
 * plus public facilities in the second). They pick each variant from an input-system code, then
 * walk the returned tables row by row, pairing rows by position, and sum each category's columns
 * into one total row per year. The overall total and the per-year figure go back through ref
 * parameters. The sewerage helpers price count columns whose names contain "KAKEI_" against the
 * first row of the M07 unit-price table, and the population methods emit one row per age class
 * followed by straight-line interpolated rows for the ages in between.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Kokyosuikei.Entity.Master;
using Kokyosuikei.Entity.Table;
using Torlafen.Framework2010.Entity;
using Torlafen.Framework2010.Utility;

namespace Kokyosuikei.Wcf
{
    public partial class Process : Torlafen.Framework2010.WcfBase.WcfBase , IProcess
    {

        /// <summary>
        /// 下水道/管路/水道管渠更新費積上げ算出ロジック2  
        /// 現在年度～（法定耐用年数法定割増-1）年度累計金額
        /// </summary>
        /// <param name="nendo"></param>
        /// <param name="gesuiKankeiHaakuDS"></param>
        /// <param name="heikinTankaDS"></param>
        /// <param name="sukeiNen"></param>
        /// <returns> 現在年度～（法定耐用年数法定割増-1）年度累計金額</returns>
        private decimal GetGesuiSuikeiValue5(Decimal nendo, T805_Gesui_KankeiNendoHaaku gesuiKankeiHaakuDS, M07_HEIKIN_TANKA_GESUI_KANKEI heikinTankaDS, decimal sukeiNen, bool isUchiwake)
        {
            // Returns 0 when the dataset is null or its first table has no rows, so callers can
            // add the result into a running total without checking for null themselves.
            if (gesuiKankeiHaakuDS == null
                || gesuiKankeiHaakuDS.Tables[0].Rows.Count == 0)
            {
                return 0;
            }
            // The looked-up year is nendo shifted back by sukeiNen; for example nendo 2030 with
            // sukeiNen 50 selects rows with NENDO = 1980.
            decimal pNendo = nendo - sukeiNen;
            // The value 9999 is not shifted and is looked up as 9999 itself.
            if (nendo == 9999)
            {
                pNendo = nendo;
            }
            
            // The year goes into a DataTable.Select filter expression; when several rows share
            // that year, only the first match is priced below.
            T805_Gesui_KankeiNendoHaaku.T805_Gesui_KankeiNendoHaakuRow[] gesuiKankeiHaakuRows
                = (T805_Gesui_KankeiNendoHaaku.T805_Gesui_KankeiNendoHaakuRow[])gesuiKankeiHaakuDS.Tables[0].Select(string.Format("NENDO = {0}", pNendo));

            // A year with no matching row yields 0 instead of an exception.
            if(gesuiKankeiHaakuRows.Length == 0){
                return 0;
            }

            // Pricing is delegated to the single-row overload, which also applies the 100000
            // divisor unless isUchiwake is true.
            decimal suikeiGaku = GetGesuiSuikeiValue5(gesuiKankeiHaakuRows[0], heikinTankaDS, sukeiNen, isUchiwake);
            return suikeiGaku;
        }

        /// <summary>
        /// Prices one row: each column of the row's table whose name contains "KAKEI_" is
        /// multiplied by the same-named column of the first unit-price row, and the products are
        /// summed.
        /// </summary>
        private decimal GetGesuiSuikeiValue5(T805_Gesui_KankeiNendoHaaku.T805_Gesui_KankeiNendoHaakuRow gesuiKankeiHaakuRow, M07_HEIKIN_TANKA_GESUI_KANKEI heikinTankaDS, decimal sukeiNen, bool isUchiwake)
        {
            // With no unit-price row the result is 0, even when the counts in the row are
            // non-zero.
            if (heikinTankaDS == null
                || heikinTankaDS._M07_HEIKIN_TANKA_GESUI_KANKEI.Count == 0)
            {
                return 0;
            }

            decimal suikeiGaku = 0;
            // Columns are scanned by position over the whole table schema; a new KAKEI_ column in
            // T805 needs a same-named column in M07, because the price lookup by name throws
            // ArgumentException when the column does not exist.
            for (int i = 0; i < gesuiKankeiHaakuRow.Table.Columns.Count; i++)
            {
                string columnName = gesuiKankeiHaakuRow.Table.Columns[i].ColumnName;
                // IndexOf greater than -1 matches "KAKEI_" anywhere in the name, not only as a
                // prefix.
                if (columnName.IndexOf("KAKEI_") > -1)
                {
                    // Both operands pass through NullToNumber before multiplying; for example a
                    // count of 3 against a unit price of 200000 adds 600000 to the sum.
                    suikeiGaku = suikeiGaku + (NullToNumber(gesuiKankeiHaakuRow[columnName]) * NullToNumber(heikinTankaDS._M07_HEIKIN_TANKA_GESUI_KANKEI[0][columnName]));
                }
            }
            // 内訳表示時、単価のみで計算・表示できるようにする。
            if (!isUchiwake)
                suikeiGaku /= 100000;

            // Continuing the example, a sum of 600000 comes back as 6 when isUchiwake is false and
            // as 600000 when it is true.
            return suikeiGaku;
        }

        /// <summary>
        /// Adds the single-row result for every row of the table, whatever its year; since the
        /// divisor is applied per row, the total matches the undivided sum divided by 100000, apart
        /// from decimal rounding.
        /// </summary>
        private decimal GetGesuiSuikeiAllValue5(T805_Gesui_KankeiNendoHaaku gesuiKankeiHaakuDS, M07_HEIKIN_TANKA_GESUI_KANKEI heikinTankaDS, decimal sukeiNen, bool isUchiwake)
        {
            // Null or empty input gives 0 before the unit-price table is looked at.
            if (gesuiKankeiHaakuDS == null
                || gesuiKankeiHaakuDS.Tables[0].Rows.Count == 0)
            {
                return 0;
            }

            decimal suikeiGaku = 0;
            foreach (T805_Gesui_KankeiNendoHaaku.T805_Gesui_KankeiNendoHaakuRow gesuiKankeiHaakuRow in gesuiKankeiHaakuDS._T805_Gesui_KankeiNendoHaaku.Rows)
            {
                suikeiGaku = suikeiGaku + GetGesuiSuikeiValue5(gesuiKankeiHaakuRow, heikinTankaDS, sukeiNen, isUchiwake);
            }
            return suikeiGaku;
        }

        /// <summary>
        /// 汚水処理施設/機械設備/不明年度→累計に計上される年度
        /// </summary>
        /// <param name="chosaNendo"></param>
        /// <returns></returns>
        private decimal GetNendoFumeiWarifuriNen(decimal chosaNendo)
        {
            // Plain subtraction with no bounds check: chosaNendo 2020 gives 70, and a year below
            // 1950 gives a negative result.
            return chosaNendo - 1950;
        }

        /// <summary>
        /// 道路施設分／橋梁／上水道／下水道の積上げ算出データを取得する
        /// ※グラフ用データ
        /// </summary>
        /// <param name="roadInputSeido">道路施設分の入力制度区分　0:簡易3区分制度、1:大規模修繕補助金制度</param>
        /// <retuens>道路施設分／橋梁／上水道／下水道の積上げ算出データ</retuens>
        public DataSet GetTotalInfraSuikeiGraphData(decimal chosaNendo, int roadInputSeido, int bridgeInputSeido, int jyosuidoInputSeido, int gesuidoInputSeido, ref decimal sogaku, ref decimal seibiPerYear)
        {
            // Every step, including the per-category graph calls, sits inside the try, so any
            // failure is logged under this method's name and then rethrown.
            try
            {
                // Because these are ref parameters, resetting them first means the caller sees 0
                // for both if a later step throws.
                sogaku = 0;
                seibiPerYear = 0;

                //合計グラフ用Table
                DataTable dtTotal = CreateTotalInfraSuikeiTable();

                // Filled through ref by the road method; roadSogaku is the road term added into
                // sogaku and seibiPerYear below.
                decimal roadSogaku = 0;//総額（道路）
                decimal roadKijunkakaku = 0;//基準化した資産額（道路）
                DataSet dsRoad = null;

                // 道路
                if (roadInputSeido == 0)
                {
                    // Code 0 selects the first road variant; any other value, not only 1, selects
                    // the second.
                    dsRoad = this.GetRoadSuikeiGraphData(chosaNendo, ref roadSogaku, ref roadKijunkakaku, false);
                }
                else
                {
                    dsRoad = this.GetRoadSuikei2GraphData(chosaNendo, ref roadSogaku, ref roadKijunkakaku, false);
                }

                // Of the three bridge outputs, bridgeJigyosu is the one added into sogaku below.
                decimal bridgeSogaku = 0;
                decimal bridgeJigyosu = 0;
                decimal bridgeHyojunkakaku = 0;
                DataSet dsBridge = null;
                
                //橋梁
                if (bridgeInputSeido == 0)
                {
                    // Same rule as for roads: 0 selects the first bridge variant, any other value
                    // the second.
                    dsBridge = this.GetBridgeSuikeiGraphData(chosaNendo, ref bridgeSogaku, ref bridgeJigyosu, ref bridgeHyojunkakaku, false);
                }
                else
                {
                    dsBridge = this.GetBridgeSuikei2GraphData(chosaNendo, ref bridgeSogaku, ref bridgeJigyosu, ref bridgeHyojunkakaku, false);
                }

                // Of the three water-supply outputs, jyosuidoKaisyo is the one added into sogaku
                // below.
                decimal jyosuidoSogaku = 0;
                decimal jyosuidoKaisyo = 0;
                decimal jyosuidoMenseki = 0;
                DataSet dsJyosuido = null;

                //上水道
                if (jyosuidoInputSeido == 0)
                {
                    // Same 0-or-other rule for the water-supply variant.
                    dsJyosuido = this.GetJyosuiSuikeiGraphData(chosaNendo, ref jyosuidoSogaku, ref jyosuidoKaisyo, ref jyosuidoMenseki, false);
                }
                else
                {
                    dsJyosuido = this.GetJyosuiSuikei2GraphData(chosaNendo, ref jyosuidoSogaku, ref jyosuidoKaisyo, ref jyosuidoMenseki, false);
                }


                // Of the three sewerage outputs, gesuidoKankei is the one added into sogaku below.
                decimal gesuidoSogaku = 0;
                decimal gesuidoKankei = 0;
                decimal gesuidoMenseki = 0;
                DataSet dsGesuido = null;

                //下水道
                switch (gesuidoInputSeido)
                {
                    // Codes 0 to 4 select among five sewerage variants; any other code leaves
                    // dsGesuido null, so the row loop throws a NullReferenceException, which is
                    // logged and rethrown.
                    case 0:
                        dsGesuido = this.GetGesuiSuikeiGraphData(chosaNendo, ref gesuidoSogaku, ref gesuidoKankei, ref gesuidoMenseki, false);
                        break;
                    case 1:
                        dsGesuido = this.GetGesuiSuikei2GraphData(chosaNendo, ref gesuidoSogaku, ref gesuidoKankei, ref gesuidoMenseki, false);
                        break;
                    case 2:
                        dsGesuido = this.GetGesuiSuikei3GraphData(chosaNendo, ref gesuidoSogaku, ref gesuidoKankei, ref gesuidoMenseki, false);
                        break;
                    case 3:
                        dsGesuido = this.GetGesuiSuikei4GraphData(chosaNendo, ref gesuidoSogaku, ref gesuidoKankei, ref gesuidoMenseki, false);
                        break;
                    case 4:
                        dsGesuido = this.GetGesuiSuikei5GraphData(chosaNendo, ref gesuidoSogaku, ref gesuidoKankei, ref gesuidoMenseki, false);
                        break;
                }

                // Rows of the four datasets are paired by index, not by year. The loop length
                // comes from the road table, so every other table must have at least as many rows,
                // in the same year order, or Rows[i] throws.
                for (int i = 0; i < dsRoad.Tables[0].Rows.Count; i++)
                {
                    DataRow rowRoad = dsRoad.Tables[0].Rows[i];
                    DataRow rowBridge = dsBridge.Tables[0].Rows[i];
                    DataRow rowJyosuido = dsJyosuido.Tables[0].Rows[i];
                    DataRow rowGesuido = dsGesuido.Tables[0].Rows[i];

                    // NENDO and X_NENDO are copied from the road row alone, which is why the other
                    // tables have to be aligned with it.
                    DataRow row = dtTotal.NewRow();
                    row["NENDO"] = rowRoad["NENDO"];
                    row["X_NENDO"] = rowRoad["X_NENDO"];

                    // 道路
                    if (roadInputSeido == 0)
                        row["VALUE_Road"] = NullToNumber(rowRoad["VALUE_KoshinSeibiGaku"]) + NullToNumber(rowRoad["VALUE_JihoSeibiGaku"]);
                    else
                        row["VALUE_Road"] =
                              NullToNumber(rowRoad["VALUE_KokudoGaku"])
                            + NullToNumber(rowRoad["VALUE_ChihoGaku"])
                            + NullToNumber(rowRoad["VALUE_KendoGaku"])
                            + NullToNumber(rowRoad["VALUE_Shido1Gaku"])
                            + NullToNumber(rowRoad["VALUE_Shido2Gaku"])
                            + NullToNumber(rowRoad["VALUE_SonotaGaku"])
                            + NullToNumber(rowRoad["VALUE_JihoSeibiGaku"]);

                    // 橋りょう
                    if (bridgeInputSeido == 0)
                        row["VALUE_Bridge"] = NullToNumber(rowBridge["VALUE_KoshinSeibiGaku"]);
                    else
                        row["VALUE_Bridge"] = NullToNumber(rowBridge["VALUE_NendoSeibi"]) + NullToNumber(rowBridge["VALUE_NendoFumei"]) + NullToNumber(rowBridge["VALUE_TaiyoNensu"]);

                    // Code 0 adds VALUE_HeikinSeibiGaku and VALUE_JyosuidoGaku; any other code
                    // adds VALUE_NendoSeibi, VALUE_NendoFumei and VALUE_TaiyoNensu plus
                    // VALUE_JyosuidoGaku, so the selected variant must supply those column names.
                    if (jyosuidoInputSeido == 0)
                        row["VALUE_Jyosuido"] = NullToNumber(rowJyosuido["VALUE_HeikinSeibiGaku"]) + NullToNumber(rowJyosuido["VALUE_JyosuidoGaku"]);
                    else
                        row["VALUE_Jyosuido"] = NullToNumber(rowJyosuido["VALUE_NendoSeibi"]) + NullToNumber(rowJyosuido["VALUE_NendoFumei"]) +
                                                NullToNumber(rowJyosuido["VALUE_TaiyoNensu"]) + NullToNumber(rowJyosuido["VALUE_JyosuidoGaku"]);


                    // Codes 0, 1 and 3 read the same two columns, and codes 2 and 4 read the four
                    // year-based columns; the sum must match the column set of whichever variant
                    // the switch above selected.
                    switch (gesuidoInputSeido)
                    {
                        case 0:
                            row["VALUE_Gesuido"] = NullToNumber(rowGesuido["VALUE_HeikinSeibiGaku"]) + NullToNumber(rowGesuido["VALUE_GesuidoGaku"]);
                            break;
                        case 1:
                            row["VALUE_Gesuido"] = NullToNumber(rowGesuido["VALUE_HeikinSeibiGaku"]) + NullToNumber(rowGesuido["VALUE_GesuidoGaku"]);
                            break;
                        case 2:
                            row["VALUE_Gesuido"] = NullToNumber(rowGesuido["VALUE_NendoSeibi"]) + NullToNumber(rowGesuido["VALUE_NendoFumei"]) + NullToNumber(rowGesuido["VALUE_TaiyoNensu"]) + NullToNumber(rowGesuido["VALUE_GesuidoGaku"]);
                            break;
                        case 3:
                            row["VALUE_Gesuido"] = NullToNumber(rowGesuido["VALUE_HeikinSeibiGaku"]) + NullToNumber(rowGesuido["VALUE_GesuidoGaku"]);
                            break;
                        case 4:
                            row["VALUE_Gesuido"] = NullToNumber(rowGesuido["VALUE_NendoSeibi"]) + NullToNumber(rowGesuido["VALUE_NendoFumei"]) + NullToNumber(rowGesuido["VALUE_TaiyoNensu"]) + NullToNumber(rowGesuido["VALUE_GesuidoGaku"]);
                            break;
                    }

                    // VALUE_KIZON, VALUE_SHINKI and VALUE_YOCHI are summed across all four
                    // categories whatever the input codes, so every source table must carry these
                    // columns.
                    row["VALUE_KIZON"] = NullToNumber(rowRoad["VALUE_KIZON"]) + NullToNumber(rowBridge["VALUE_KIZON"]) + NullToNumber(rowJyosuido["VALUE_KIZON"]) + NullToNumber(rowGesuido["VALUE_KIZON"]);
                
                    row["VALUE_SHINKI"] = NullToNumber(rowRoad["VALUE_SHINKI"]) + NullToNumber(rowBridge["VALUE_SHINKI"]) + NullToNumber(rowJyosuido["VALUE_SHINKI"]) + NullToNumber(rowGesuido["VALUE_SHINKI"]);
                    row["VALUE_YOCHI"] = NullToNumber(rowRoad["VALUE_YOCHI"]) + NullToNumber(rowBridge["VALUE_YOCHI"]) + NullToNumber(rowJyosuido["VALUE_YOCHI"]) + NullToNumber(rowGesuido["VALUE_YOCHI"]);

                    // The three average columns are summed the same way, but they are not part of
                    // GOKEI.
                    row["VALUE_AVERAGE_KIZON"] = NullToNumber(rowRoad["VALUE_AVERAGE_KIZON"]) + NullToNumber(rowBridge["VALUE_AVERAGE_KIZON"]) + NullToNumber(rowJyosuido["VALUE_AVERAGE_KIZON"]) + NullToNumber(rowGesuido["VALUE_AVERAGE_KIZON"]);
                    row["VALUE_AVERAGE_KIZON_SHINKI"] = NullToNumber(rowRoad["VALUE_AVERAGE_KIZON_SHINKI"]) + NullToNumber(rowBridge["VALUE_AVERAGE_KIZON_SHINKI"]) + NullToNumber(rowJyosuido["VALUE_AVERAGE_KIZON_SHINKI"]) + NullToNumber(rowGesuido["VALUE_AVERAGE_KIZON_SHINKI"]);
                    row["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = NullToNumber(rowRoad["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"]) + NullToNumber(rowBridge["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"]) + NullToNumber(rowJyosuido["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"]) + NullToNumber(rowGesuido["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"]);

                    // GOKEI adds the four category values and this row's KIZON, SHINKI and YOCHI
                    // sums. "VALUE_gesuido" reaches the VALUE_Gesuido column because DataTable
                    // column lookup by name ignores case when only one column matches.
                    row["GOKEI"] = NullToNumber(row["VALUE_Road"]) + NullToNumber(row["VALUE_Bridge"]) + NullToNumber(row["VALUE_Jyosuido"]) + NullToNumber(row["VALUE_gesuido"]) +
                                    NullToNumber(row["VALUE_KIZON"]) + NullToNumber(row["VALUE_SHINKI"]) + NullToNumber(row["VALUE_YOCHI"]);

                    // The row is appended only after every column has been set.
                    dtTotal.Rows.Add(row);
                }

                // The projection period used as the divisor for the per-year figure.
                decimal hanyo_syoraiSuikeiNen = this.GetHanyo_SyoraiSuikeiNen();

                sogaku = roadSogaku + bridgeJigyosu + jyosuidoKaisyo + gesuidoKankei;
                // Example: 100 + 200 + 300 + 400 = 1000 over a period of 40 gives 25; a period of
                // 0 throws DivideByZeroException, which is logged and rethrown.
                seibiPerYear = (roadSogaku + bridgeJigyosu + jyosuidoKaisyo + gesuidoKankei) / hanyo_syoraiSuikeiNen;

                // Merge copies the total table into a new DataSet, so the caller receives a set
                // holding that one table.
                DataSet dsReturn = new DataSet();
                dsReturn.Merge(dtTotal);

                return dsReturn;
            }
            catch (Exception ex)
            {
                // ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                // A bare throw keeps the original stack trace after the log entry is written.
                throw;
            }
        }

        /// <summary>
        /// Column layout of the total chart table; the row loop writes to these exact names, so
        /// renaming one here requires the same change there.
        /// </summary>
        private DataTable CreateTotalInfraSuikeiTable()
        {
            DataTable dtTotal = new DataTable();
            dtTotal.Columns.Add("NENDO", typeof(decimal));
            dtTotal.Columns.Add("X_NENDO", typeof(string));
            dtTotal.Columns.Add("VALUE_KIZON", typeof(decimal));
            dtTotal.Columns.Add("VALUE_SHINKI", typeof(decimal));
            dtTotal.Columns.Add("VALUE_YOCHI", typeof(decimal));
            dtTotal.Columns.Add("VALUE_Road", typeof(decimal));
            dtTotal.Columns.Add("VALUE_Bridge", typeof(decimal));
            dtTotal.Columns.Add("VALUE_Jyosuido", typeof(decimal));
            dtTotal.Columns.Add("VALUE_Gesuido", typeof(decimal));
            dtTotal.Columns.Add("VALUE_AVERAGE_KIZON", typeof(decimal));
            dtTotal.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", typeof(decimal));
            dtTotal.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", typeof(decimal));
            dtTotal.Columns.Add("GOKEI", typeof(decimal));

            return dtTotal;
        }


        /// <summary>
        /// 道路施設分／橋梁／上水道／下水道／公有施設の積上げ算出データを取得する
        /// ※グラフ用データ
        /// </summary>
        /// <param name="roadInputSeido">道路施設分の入力制度区分　0:簡易3区分制度、1:大規模修繕補助金制度</param>
        /// <retuens>道路施設分／橋梁／上水道／下水道／公有施設の積上げ算出データ</retuens>
        public DataSet GetTotalKokyoInfraSuikeiGraphData(decimal chosaNendo, int roadInputSeido, int bridgeInputSeido, int jyosuidoInputSeido, int gesuidoInputSeido, ref decimal sogaku, ref decimal seibiPerYear)
        {
            // Same try, log and rethrow pattern as GetTotalInfraSuikeiGraphData.
            try
            {
                // Reset before any work, so a failure leaves both ref outputs at 0 for the caller.
                sogaku = 0;
                seibiPerYear = 0;

                //合計グラフ用Table
                DataTable dtTotal = CreateTotalKokyoInfraSuikeiTable();

                // syuzenSogaku from the public-facility call becomes the fifth term of sogaku; the
                // other ref outputs of that call are received but not summed.
                decimal syuzenSogaku = 0;//総額（修繕）
                decimal taisyouNensu = 0;
                string kihonkakakuSum = string.Empty;
                string seisakuHouhou = string.Empty;
                // Called with an empty string, false and two zeros; its first table is read by the
                // same row index as the four other categories.
                DataSet dsKokyo = GetKokyoSuishinGraphData(chosaNendo, string.Empty, false, ref syuzenSogaku, ref taisyouNensu, ref kihonkakakuSum, ref seisakuHouhou, 0, 0);

                decimal roadSogaku = 0;//総額（道路）
                decimal roadKijunkakaku = 0;//基準化した資産額（道路）
                DataSet dsRoad = null;

                // 道路
                if (roadInputSeido == 0)
                {
                    dsRoad = this.GetRoadSuikeiGraphData(chosaNendo, ref roadSogaku, ref roadKijunkakaku, false);
                }
                else
                {
                    dsRoad = this.GetRoadSuikei2GraphData(chosaNendo, ref roadSogaku, ref roadKijunkakaku, false);
                }

                decimal bridgeSogaku = 0;
                decimal bridgeJigyosu = 0;
                decimal bridgeHyojunkakaku = 0;
                DataSet dsBridge = null;
                
                //橋梁
                if (bridgeInputSeido == 0)
                {
                    dsBridge = this.GetBridgeSuikeiGraphData(chosaNendo, ref bridgeSogaku, ref bridgeJigyosu, ref bridgeHyojunkakaku, false);
                }
                else
                {
                    dsBridge = this.GetBridgeSuikei2GraphData(chosaNendo, ref bridgeSogaku, ref bridgeJigyosu, ref bridgeHyojunkakaku, false);
                }

                decimal jyosuidoSogaku = 0;
                decimal jyosuidoKaisyo = 0;
                decimal jyosuidoMenseki = 0;
                DataSet dsJyosuido = null;

                //上水道
                if (jyosuidoInputSeido == 0)
                {
                    dsJyosuido = this.GetJyosuiSuikeiGraphData(chosaNendo, ref jyosuidoSogaku, ref jyosuidoKaisyo, ref jyosuidoMenseki, false);
                }
                else
                {
                    dsJyosuido = this.GetJyosuiSuikei2GraphData(chosaNendo, ref jyosuidoSogaku, ref jyosuidoKaisyo, ref jyosuidoMenseki, false);
                }


                decimal gesuidoSogaku = 0;
                decimal gesuidoKankei = 0;
                decimal gesuidoMenseki = 0;
                DataSet dsGesuido = null;

                //下水道
                switch (gesuidoInputSeido)
                {
                    case 0:
                        dsGesuido = this.GetGesuiSuikeiGraphData(chosaNendo, ref gesuidoSogaku, ref gesuidoKankei, ref gesuidoMenseki, false);
                        break;
                    case 1:
                        dsGesuido = this.GetGesuiSuikei2GraphData(chosaNendo, ref gesuidoSogaku, ref gesuidoKankei, ref gesuidoMenseki, false);
                        break;
                    case 2:
                        dsGesuido = this.GetGesuiSuikei3GraphData(chosaNendo, ref gesuidoSogaku, ref gesuidoKankei, ref gesuidoMenseki, false);
                        break;
                    case 3:
                        dsGesuido = this.GetGesuiSuikei4GraphData(chosaNendo, ref gesuidoSogaku, ref gesuidoKankei, ref gesuidoMenseki, false);
                        break;
                    case 4:
                        dsGesuido = this.GetGesuiSuikei5GraphData(chosaNendo, ref gesuidoSogaku, ref gesuidoKankei, ref gesuidoMenseki, false);
                        break;
                }

                // The loop length still comes from the road table, so dsKokyo must also have at
                // least that many rows in the same year order.
                for (int i = 0; i < dsRoad.Tables[0].Rows.Count; i++)
                {
                    DataRow rowKokyo = dsKokyo.Tables[0].Rows[i];
                    DataRow rowRoad = dsRoad.Tables[0].Rows[i];
                    DataRow rowBridge = dsBridge.Tables[0].Rows[i];
                    DataRow rowJyosuido = dsJyosuido.Tables[0].Rows[i];
                    DataRow rowGesuido = dsGesuido.Tables[0].Rows[i];

                    DataRow row = dtTotal.NewRow();
                    row["NENDO"] = rowRoad["NENDO"];
                    row["X_NENDO"] = rowRoad["X_NENDO"];

                    //公有施設
                    row["VALUE_Kokyo"] = NullToNumber(rowKokyo["VALUE_Daikibo"]) + NullToNumber(rowKokyo["VALUE_Tatekae"]);
                    // VALUE_Kokyo starts from VALUE_Daikibo plus VALUE_Tatekae, and four more
                    // columns are added only when the public-facility table has them. For example,
                    // Daikibo 10, Tatekae 5 and Daikibo2 3 with no other optional column give 18.
                    if (dsKokyo.Tables[0].Columns.Contains("VALUE_Daikibo31TO50"))
                        row["VALUE_Kokyo"] = NullToNumber(row["VALUE_Kokyo"]) + NullToNumber(rowKokyo["VALUE_Daikibo31TO50"]);
                    if (dsKokyo.Tables[0].Columns.Contains("VALUE_Daikibo2"))
                        row["VALUE_Kokyo"] = NullToNumber(row["VALUE_Kokyo"]) + NullToNumber(rowKokyo["VALUE_Daikibo2"]);
                    if (dsKokyo.Tables[0].Columns.Contains("VALUE_Tatekae61"))
                        row["VALUE_Kokyo"] = NullToNumber(row["VALUE_Kokyo"]) + NullToNumber(rowKokyo["VALUE_Tatekae61"]);
                    if (dsKokyo.Tables[0].Columns.Contains("VALUE_Tatekae2"))
                        row["VALUE_Kokyo"] = NullToNumber(row["VALUE_Kokyo"]) + NullToNumber(rowKokyo["VALUE_Tatekae2"]);

                    // 道路
                    if (roadInputSeido == 0)
                        row["VALUE_Road"] = NullToNumber(rowRoad["VALUE_KoshinSeibiGaku"]) + NullToNumber(rowRoad["VALUE_JihoSeibiGaku"]);
                    else
                        row["VALUE_Road"] =
                              NullToNumber(rowRoad["VALUE_KokudoGaku"])
                            + NullToNumber(rowRoad["VALUE_ChihoGaku"])
                            + NullToNumber(rowRoad["VALUE_KendoGaku"])
                            + NullToNumber(rowRoad["VALUE_Shido1Gaku"])
                            + NullToNumber(rowRoad["VALUE_Shido2Gaku"])
                            + NullToNumber(rowRoad["VALUE_SonotaGaku"])
                            + NullToNumber(rowRoad["VALUE_JihoSeibiGaku"]);

                    // 橋りょう
                    if (bridgeInputSeido == 0)
                        row["VALUE_Bridge"] = NullToNumber(rowBridge["VALUE_KoshinSeibiGaku"]);
                    else
                        row["VALUE_Bridge"] = NullToNumber(rowBridge["VALUE_NendoSeibi"]) + NullToNumber(rowBridge["VALUE_NendoFumei"]) + NullToNumber(rowBridge["VALUE_TaiyoNensu"]);

                    // Same water-supply column rules as in GetTotalInfraSuikeiGraphData.
                    if (jyosuidoInputSeido == 0)
                        row["VALUE_Jyosuido"] = NullToNumber(rowJyosuido["VALUE_HeikinSeibiGaku"]) + NullToNumber(rowJyosuido["VALUE_JyosuidoGaku"]);
                    else
                        row["VALUE_Jyosuido"] = NullToNumber(rowJyosuido["VALUE_NendoSeibi"]) + NullToNumber(rowJyosuido["VALUE_NendoFumei"]) +
                                                NullToNumber(rowJyosuido["VALUE_TaiyoNensu"]) + NullToNumber(rowJyosuido["VALUE_JyosuidoGaku"]);


                    // Same sewerage column rules as in GetTotalInfraSuikeiGraphData: codes 0, 1
                    // and 3 read two columns, and codes 2 and 4 read four.
                    switch (gesuidoInputSeido)
                    {
                        case 0:
                            row["VALUE_Gesuido"] = NullToNumber(rowGesuido["VALUE_HeikinSeibiGaku"]) + NullToNumber(rowGesuido["VALUE_GesuidoGaku"]);
                            break;
                        case 1:
                            row["VALUE_Gesuido"] = NullToNumber(rowGesuido["VALUE_HeikinSeibiGaku"]) + NullToNumber(rowGesuido["VALUE_GesuidoGaku"]);
                            break;
                        case 2:
                            row["VALUE_Gesuido"] = NullToNumber(rowGesuido["VALUE_NendoSeibi"]) + NullToNumber(rowGesuido["VALUE_NendoFumei"]) + NullToNumber(rowGesuido["VALUE_TaiyoNensu"]) + NullToNumber(rowGesuido["VALUE_GesuidoGaku"]);
                            break;
                        case 3:
                            row["VALUE_Gesuido"] = NullToNumber(rowGesuido["VALUE_HeikinSeibiGaku"]) + NullToNumber(rowGesuido["VALUE_GesuidoGaku"]);
                            break;
                        case 4:
                            row["VALUE_Gesuido"] = NullToNumber(rowGesuido["VALUE_NendoSeibi"]) + NullToNumber(rowGesuido["VALUE_NendoFumei"]) + NullToNumber(rowGesuido["VALUE_TaiyoNensu"]) + NullToNumber(rowGesuido["VALUE_GesuidoGaku"]);
                            break;
                    }

                    // The KIZON, SHINKI and YOCHI sums here also include the public-facility row,
                    // giving five terms each.
                    row["VALUE_KIZON"] = NullToNumber(rowKokyo["VALUE_KIZON"]) + NullToNumber(rowRoad["VALUE_KIZON"]) + NullToNumber(rowBridge["VALUE_KIZON"]) + NullToNumber(rowJyosuido["VALUE_KIZON"]) + NullToNumber(rowGesuido["VALUE_KIZON"]);
                    row["VALUE_SHINKI"] = NullToNumber(rowKokyo["VALUE_SHINKI"]) + NullToNumber(rowRoad["VALUE_SHINKI"]) + NullToNumber(rowBridge["VALUE_SHINKI"]) + NullToNumber(rowJyosuido["VALUE_SHINKI"]) + NullToNumber(rowGesuido["VALUE_SHINKI"]);
                    row["VALUE_YOCHI"] = NullToNumber(rowKokyo["VALUE_YOCHI"]) + NullToNumber(rowRoad["VALUE_YOCHI"]) + NullToNumber(rowBridge["VALUE_YOCHI"]) + NullToNumber(rowJyosuido["VALUE_YOCHI"]) + NullToNumber(rowGesuido["VALUE_YOCHI"]);

                    // Average columns also take the public-facility term, and they still stay out
                    // of GOKEI.
                    row["VALUE_AVERAGE_KIZON"] = NullToNumber(rowKokyo["VALUE_AVERAGE_KIZON"]) + NullToNumber(rowRoad["VALUE_AVERAGE_KIZON"]) + NullToNumber(rowBridge["VALUE_AVERAGE_KIZON"]) + NullToNumber(rowJyosuido["VALUE_AVERAGE_KIZON"]) + NullToNumber(rowGesuido["VALUE_AVERAGE_KIZON"]);
                    row["VALUE_AVERAGE_KIZON_SHINKI"] = NullToNumber(rowKokyo["VALUE_AVERAGE_KIZON_SHINKI"]) + NullToNumber(rowRoad["VALUE_AVERAGE_KIZON_SHINKI"]) + NullToNumber(rowBridge["VALUE_AVERAGE_KIZON_SHINKI"]) + NullToNumber(rowJyosuido["VALUE_AVERAGE_KIZON_SHINKI"]) + NullToNumber(rowGesuido["VALUE_AVERAGE_KIZON_SHINKI"]);
                    row["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = NullToNumber(rowKokyo["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"]) + NullToNumber(rowRoad["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"]) + NullToNumber(rowBridge["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"]) + NullToNumber(rowJyosuido["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"]) + NullToNumber(rowGesuido["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"]);

                    // GOKEI here adds VALUE_Kokyo to the same terms used in the four-category
                    // version.
                    row["GOKEI"] = NullToNumber(row["VALUE_Kokyo"]) + NullToNumber(row["VALUE_Road"]) + NullToNumber(row["VALUE_Bridge"]) + NullToNumber(row["VALUE_Jyosuido"]) + NullToNumber(row["VALUE_gesuido"]) +
                                    NullToNumber(row["VALUE_KIZON"]) + NullToNumber(row["VALUE_SHINKI"]) + NullToNumber(row["VALUE_YOCHI"]);

                    dtTotal.Rows.Add(row);
                }

                decimal hanyo_syoraiSuikeiNen = this.GetHanyo_SyoraiSuikeiNen();

                // sogaku has five terms here; the public-facility total syuzenSogaku is added to
                // the four category values used in the other method.
                sogaku = syuzenSogaku + roadSogaku + bridgeJigyosu + jyosuidoKaisyo + gesuidoKankei;
                // The same divisor rule applies: a period of 0 throws DivideByZeroException, which
                // is logged and rethrown.
                seibiPerYear = (syuzenSogaku + roadSogaku + bridgeJigyosu + jyosuidoKaisyo + gesuidoKankei) / hanyo_syoraiSuikeiNen;

                DataSet dsReturn = new DataSet();
                dsReturn.Merge(dtTotal);

                return dsReturn;
            }
            catch (Exception ex)
            {
                // ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Same layout as CreateTotalInfraSuikeiTable with one extra VALUE_Kokyo column, which the
        /// row loop above fills.
        /// </summary>
        private DataTable CreateTotalKokyoInfraSuikeiTable()
        {
            DataTable dtTotal = new DataTable();
            dtTotal.Columns.Add("NENDO", typeof(decimal));
            dtTotal.Columns.Add("X_NENDO", typeof(string));
            dtTotal.Columns.Add("VALUE_KIZON", typeof(decimal));
            dtTotal.Columns.Add("VALUE_SHINKI", typeof(decimal));
            dtTotal.Columns.Add("VALUE_YOCHI", typeof(decimal));
            dtTotal.Columns.Add("VALUE_Kokyo", typeof(decimal));
            dtTotal.Columns.Add("VALUE_Road", typeof(decimal));
            dtTotal.Columns.Add("VALUE_Bridge", typeof(decimal));
            dtTotal.Columns.Add("VALUE_Jyosuido", typeof(decimal));
            dtTotal.Columns.Add("VALUE_Gesuido", typeof(decimal));
            dtTotal.Columns.Add("VALUE_AVERAGE_KIZON", typeof(decimal));
            dtTotal.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", typeof(decimal));
            dtTotal.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", typeof(decimal));
            dtTotal.Columns.Add("GOKEI", typeof(decimal));

            return dtTotal;
        }

        /// <summary>
        /// 人口の将来見通しデータを取得する
        /// </summary>
        /// <returns>人口の将来見通しデータ</returns>
        public T401_JINKO_20SUII GetJinkoSyoraiInfoData(decimal chosaNendo)
        {
            try
            {
                //人口20推移テーブル（単年度/年齢区分ごと）
                T401_JINKO_20SUII data = new T401_JINKO_20SUII(base.GetEntity(connectionString, DBFile));
                // A null DataSet is passed as the last argument, whereas the graph method passes
                // the age-class names there; jigyosyaID and kanriSyubetsuID come from this
                // instance rather than from parameters.
                data.FillForGraph(jigyosyaID, kanriSyubetsuID, chosaNendo, (DataSet)null);

                return data;
            }
            catch (Exception ex)
            {
                // ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 人口の将来見通しの積上げ算出データを取得する
        /// ※グラフ用データ
        /// ※年齢区分ごとに取得
        /// </summary>
        public DataSet GetJinkoSyoraiGraphData(decimal chosaNendo, int kankaku)
        {
            try
            {
                // Builds the 20 age-class codes and names; the row loop below runs over this
                // table, so it always makes 20 attempts.
                DataSet ds = GetJinko20SuiiName();

                // Filled with the name dataset passed in, for the same instance identifiers and
                // survey year.
                T401_JINKO_20SUII data = new T401_JINKO_20SUII(base.GetEntity(connectionString, DBFile));
                data.FillForGraph(jigyosyaID, kanriSyubetsuID, chosaNendo, ds);

                DataTable dt = CreateJinkoSyoraiTable();
                // i runs from 0 to 19, and each class row gets NENREI = i * kankaku; for example
                // kankaku 5 and i = 3 give 15.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow row = dt.NewRow();
                    // 年齢（X目盛）計算用の列
                    row["NENREI"] = i * kankaku;

                    // グラフ上に表示される文字列が設定されている列
                    DataRow[] gmsInfo = ds.Tables[0].Select(string.Format("NENREI_KBN = '{0}'", i.ToString("00")));
                    // Both lookups use two-digit codes, and "00" and "D2" produce the same text
                    // for these non-negative values of i.
                    if (gmsInfo.Length > 0)
                    {
                        // 年齢（X目盛）
                        row["X_NENREI"] = gmsInfo[0]["NENREI_NAME"];

                        // A class with no population row adds neither its own row nor any
                        // interpolated rows.
                        DataRow[] selectRow = data._T401_JINKO_20SUII.Select(string.Format("NENREI_KBN = '{0}'", i.ToString("D2")));

                        if (selectRow.Length > 0)
                        {
                            // エリアグラフ
                            row["VALUE_KAKO"] = NullToNumber(selectRow[0]["JINKO_KAKO"]);
                            row["VALUE_GENZAI"] = NullToNumber(selectRow[0]["JINKO_GENZAI"]);
                            row["VALUE_GENZAI_2"] = NullToNumber(selectRow[0]["JINKO_GENZAI"]);
                            row["VALUE_MIRAI"] = NullToNumber(selectRow[0]["JINKO_MIRAI"]);

                            // ビュー表示用の列（原則、現実の値(b)を表示するための列）
                            row["VALUE_KAKO_BIGMARK"] = row["VALUE_KAKO"];
                            row["VALUE_GENZAI_BIGMARK"] = row["VALUE_GENZAI"];
                            // VALUE_GENZAI_2_BIGMARK copies VALUE_GENZAI, consistent with
                            // VALUE_GENZAI_2 holding the same JINKO_GENZAI value.
                            row["VALUE_GENZAI_2_BIGMARK"] = row["VALUE_GENZAI"];
                            row["VALUE_MIRAI_BIGMARK"] = row["VALUE_MIRAI"];

                            // グラフ上のマークとなる列
                            row["VALUE_MARK_KAKO"] = NullToNumber(selectRow[0]["JINKO_KAKO"]);
                            row["VALUE_MARK_GENZAI"] = NullToNumber(selectRow[0]["JINKO_GENZAI"]);
                            row["VALUE_MARK_GENZAI_2"] = NullToNumber(selectRow[0]["JINKO_GENZAI"]);
                            row["VALUE_MARK_MIRAI"] = NullToNumber(selectRow[0]["JINKO_MIRAI"]);
                            // On class rows the two MIN columns come straight from the source
                            // data, while interpolated rows compute them from the interpolated
                            // lines.
                            row["VALUE_MIN_KAKO_GENZAI"] = NullToNumber(selectRow[0]["MIN_KAKO_GENZAI"]);
                            row["VALUE_MIN_GENZAI_MIRAI"] = NullToNumber(selectRow[0]["MIN_GENZAI_MIRAI"]);

                            // ツールチップ
                            row["TOOLTIP_KAKO"] = NullToNumber(selectRow[0]["JINKO_KAKO"]);
                            row["TOOLTIP_GENZAI"] = NullToNumber(selectRow[0]["JINKO_GENZAI"]);
                            row["TOOLTIP_MIRAI"] = NullToNumber(selectRow[0]["JINKO_MIRAI"]);

                            // The class row must be added before SetJinkoSyoraiData runs, so that
                            // its interpolated rows follow it and the table stays in ascending
                            // NENREI order.
                            dt.Rows.Add(row);

                            // Example: with kankaku 5, the class-2 row at NENREI 10 is followed by
                            // rows for 11, 12, 13 and 14.
                            SetJinkoSyoraiData(data, dt, i, selectRow[0], ds, kankaku);
                        }
                    }
                }

                DataSet dsReturn = new DataSet();
                dsReturn.Merge(dt);

                return dsReturn;
            }
            catch (Exception ex)
            {
                // ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 年齢区分（5歳刻み20区分）の名称を取得する
        /// </summary>
        /// <returns>年齢区分名称（NENREI_KBN：区分コード、NENREI_NAME：名称）</returns>
        private DataSet GetJinko20SuiiName()
        {
            // Code and name table used both to label the X axis and as the argument to
            // FillForGraph.
            DataTable dt = new DataTable("JINKO_20SUII_NAME");
            dt.Columns.Add("NENREI_KBN", typeof(string));
            dt.Columns.Add("NENREI_NAME", typeof(string));

            // Codes run from "00" to "19"; i = 3 gives "15～19歳", and i = 19 gives "95歳～".
            for (int i = 0; i < 20; i++)
            {
                // 最後の区分（95歳～）は上限なし
                dt.Rows.Add(i.ToString("00"), i < 19 ? string.Format("{0}～{1}歳", i * 5, i * 5 + 4) : string.Format("{0}歳～", i * 5));
            }

            DataSet ds = new DataSet();
            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// 人口の将来見通しグラフ用テーブルを作成する
        /// </summary>
        private DataTable CreateJinkoSyoraiTable()
        {
            // NENREI and X_NENREI followed by seventeen decimal columns, all written by
            // GetJinkoSyoraiGraphData; any cell left unset stays DBNull.
            DataTable dt = new DataTable();
            dt.Columns.Add("NENREI", typeof(decimal));
            dt.Columns.Add("X_NENREI", typeof(string));
            foreach (string name in new string[] { "VALUE_KAKO", "VALUE_GENZAI", "VALUE_GENZAI_2", "VALUE_MIRAI",
                "VALUE_KAKO_BIGMARK", "VALUE_GENZAI_BIGMARK", "VALUE_GENZAI_2_BIGMARK", "VALUE_MIRAI_BIGMARK",
                "VALUE_MARK_KAKO", "VALUE_MARK_GENZAI", "VALUE_MARK_GENZAI_2", "VALUE_MARK_MIRAI",
                "VALUE_MIN_KAKO_GENZAI", "VALUE_MIN_GENZAI_MIRAI", "TOOLTIP_KAKO", "TOOLTIP_GENZAI", "TOOLTIP_MIRAI" })
            {
                dt.Columns.Add(name, typeof(decimal));
            }

            return dt;
        }

        /// <summary>
        /// 年齢区分の行の後に、次の年齢区分までの各年齢の行（人口を直線で補間した値、マークなし）を追加する
        /// </summary>
        /// <param name="data">年齢区分別人口</param>
        /// <param name="dt">グラフ用テーブル</param>
        /// <param name="index">年齢区分の番号</param>
        /// <param name="jinkoRow">年齢区分の人口の行</param>
        /// <param name="nenreiNameDS">年齢区分名称</param>
        /// <param name="kankaku">年齢区分の間隔（歳）</param>
        private void SetJinkoSyoraiData(T401_JINKO_20SUII data, DataTable dt, int index, DataRow jinkoRow, DataSet nenreiNameDS, int kankaku)
        {
            // 次の年齢区分が無い（最後の区分）場合は補間しない
            DataRow[] nextRows = data._T401_JINKO_20SUII.Select(string.Format("NENREI_KBN = '{0}'", (index + 1).ToString("D2")));
            // Interpolation stops after the last class, because index 19 finds no code "20"; it
            // also stops when the next class has no population row.
            if (nextRows.Length == 0 || nenreiNameDS.Tables[0].Select(string.Format("NENREI_KBN = '{0}'", (index + 1).ToString("D2"))).Length == 0)
            {
                return;
            }

            // Pairs of chart column and source column; VALUE_GENZAI and VALUE_GENZAI_2 both
            // interpolate JINKO_GENZAI.
            string[,] columns = new string[,] {
                { "VALUE_KAKO", "JINKO_KAKO" }, { "VALUE_GENZAI", "JINKO_GENZAI" }, { "VALUE_GENZAI_2", "JINKO_GENZAI" },
                { "VALUE_MIRAI", "JINKO_MIRAI" } };

            // Adds kankaku − 1 rows; a kankaku of 1 or less adds none.
            for (int age = 1; age < kankaku; age++)
            {
                DataRow row = dt.NewRow();
                // NENREI continues from the class start, so index 2, kankaku 5 and age 3 give 13.
                row["NENREI"] = index * kankaku + age;
                for (int i = 0; i < columns.GetLength(0); i++)
                {
                    decimal from = NullToNumber(jinkoRow[columns[i, 1]]);
                    decimal to = NullToNumber(nextRows[0][columns[i, 1]]);
                    // Straight-line interpolation in decimal, multiplying before dividing: from
                    // 1000 to 1500 with kankaku 5 and age 2 gives 1000 + 500 * 2 / 5 = 1200.
                    row[columns[i, 0]] = from + (to - from) * age / kankaku;
                }
                // 最小値は、補間した2本の線の小さい方
                row["VALUE_MIN_KAKO_GENZAI"] = Math.Min((decimal)row["VALUE_KAKO"], (decimal)row["VALUE_GENZAI"]);
                row["VALUE_MIN_GENZAI_MIRAI"] = Math.Min((decimal)row["VALUE_GENZAI"], (decimal)row["VALUE_MIRAI"]);
                // Interpolated rows carry only NENREI, the four value columns and the two MIN
                // columns; X_NENREI, BIGMARK, MARK and TOOLTIP stay DBNull, which is how these
                // rows carry no mark.
                dt.Rows.Add(row);
            }
        }
    }
}
