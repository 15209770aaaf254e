/*
 * Builds chart data for two kinds of asset: a yearly renewal-demand projection for water and
 * sewerage, and, for bridges, yearly count and area charts plus a flat per-year renewal
 * projection. Each public method fills typed datasets for the current jigyosyaID, kanriSyubetsuID
 * and survey year, then builds or pads a table with one row per year. It derives the amounts from
 * quantities multiplied by average unit prices, and turns zeros into DBNull before returning. The
 * projection methods also return totals through ref parameters. Every public method logs any
 * exception under its own name and then rethrows it.
 */
using System;
using System.Data;
using System.ServiceModel;
using Torlafen.Framework2010.Entity;
using Torlafen.Framework2010.Utility;
using Torlafen.Framework2010.WcfBase;
using Kokyosuikei.Entity.Graph;
using Kokyosuikei.Entity.Master;
using Kokyosuikei.Entity.Table;
using Kokyosuikei.Entity.Work;

namespace Kokyosuikei.Wcf
{
    /// <summary>
    /// Process
    /// </summary>
    public partial class Process : Torlafen.Framework2010.WcfBase.WcfBase, IProcess
    {
        #region 上下水道経年化設備

        #region 更新需要グラフ

        #region 年度別に多少差異がある場合は、変更願います。
        /// <summary>
        /// 上下水道の更新需要グラフ用データを取得する
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <param name="jyosuiSogaku">上下水道推計額総額</param>
        /// <param name="sogaku40">推計期間の更新需要額合計</param>
        /// <param name="seibiPer1">1年あたり平均整備額</param>
        /// <param name="isUchiwake">内訳表示の場合はtrue</param>
        /// <returns>グラフ用データ</returns> 
        public DataSet GetJyosuiSuikei2GraphData(decimal chosaNendo, ref decimal jyosuiSogaku, ref decimal sogaku40, ref decimal seibiPer1, bool isUchiwake)
        {
            // Any exception from the data fills or from the arithmetic below, such as dividing by
            // a zero year count, reaches the catch, which logs it and rethrows it.
            try
            {
                // The code passes this value as the facility-type filter to both Fill and
                // FillFromPlant below.
                string kokyoShisetsuType = "201";
                // The three ref outputs are reset first, because later steps only add to them.
                jyosuiSogaku = 0;   //上下水道推計額総額
                sogaku40 = 0;       //推計期間の更新需要額合計
                seibiPer1 = 0;      //1年あたり平均整備額

                // These six settings are counts of years. They serve as loop bounds, as year
                // offsets and as divisors, so a zero in keihiHaneiNen, suikeiNen, j_taiyoNen or
                // nendoFumei makes a later division throw.
                decimal keihiHaneiNen = GetHanyo_TishiKeihiNensu();       //費用反映年数
                decimal suikeiNen = GetHanyo_SyoraiSuikeiNen();           //将来推計年数
                decimal c_koshinNen = GetDaikiboKoshinNensu();            //大規模改築更新年数
                decimal t_koshinNen = GetTatekaeKoshinNensu();            //建替更新年数
                decimal j_taiyoNen = GetHanyo_Jyosui_TaiyoNensu();        //耐用年数
                decimal koshinHaneiNen = GetJyosuidoKoshinNensu();        //更新反映年数

                //平均単価
                Kokyosuikei.Entity.Master.M05_HEIKIN_TANKA_JYOSUI heikinTankaDS = GetHeikinTankaJyosuiData(chosaNendo);

                //当初整備額（建設改良費簿より取得したデータに関係構築図書(完成図面)数量情報を掛け合わせたもの）
                var jyosuiKansyuHaakuDS = new T703_Jyosui_KankeiNendoHaaku(GetEntity(connectionString, DBFile));
                // Loads the per-year quantity rows that GetJyosuiSuikeiValue2 later looks up by
                // NENDO.
                jyosuiKansyuHaakuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //経費
                var keihiJyosuiDS = new T704_Jyosui_Keihi(GetEntity(connectionString, DBFile));
                keihiJyosuiDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // The graph table starts empty. SetKeihiData receives it together with the three
                // totals by ref, and the totals are used only for the average lines near the end.
                DataTable notificationJyosuiDS = CreateJyosuiSuikeiTable2();

                decimal kizonTotal = 0;
                decimal shinkiTotal = 0;
                decimal yochiTotal = 0;

                SetKeihiData(notificationJyosuiDS, keihiJyosuiDS, keihiHaneiNen, ref kizonTotal, ref shinkiTotal, ref yochiTotal);

                #region 不明分抽出金額
                // nendoFumei is used in two ways: it is the count of years across which the 9999
                // amount is spread, and it is passed in below only as the year offset, which the
                // 9999 case ignores.
                decimal nendoFumei = GetNendoFumeiWarifuriNen(chosaNendo);

                // Passing 9999 selects the row whose NENDO is 9999 directly, with no offset. If no
                // such row exists, seibi is 0 and every year's VALUE_NendoFumei becomes 0.
                decimal seibi = GetJyosuiSuikeiValue2(9999, jyosuiKansyuHaakuDS, heikinTankaDS, nendoFumei, isUchiwake);
                #endregion

                #region 耐用年数超え

                // tanaOku2 adds up the yearly amounts for every year before the survey year. Each
                // amount is read from a reference year that lies koshinHaneiNen years earlier.
                decimal tanaOku2 = 0;
                if (jyosuiKansyuHaakuDS != null && jyosuiKansyuHaakuDS._T703_Jyosui_KankeiNendoHaaku.Count != 0)
                {
                    // The start year is the NENDO of the first row in fill order, so the range
                    // covered depends on how the rows are ordered.
                    decimal sukf = jyosuiKansyuHaakuDS._T703_Jyosui_KankeiNendoHaaku[0].NENDO;

                    // Example: sukf = 1980 and chosaNendo = 2020 cover 1980 to 2019, which is 40
                    // calls. A call returns 0 when its reference year has no row.
                    for (decimal i = sukf; i < chosaNendo; i++)
                    {
                        tanaOku2 += GetJyosuiSuikeiValue2(i, jyosuiKansyuHaakuDS, heikinTankaDS, koshinHaneiNen, isUchiwake);
                    }
                }
                #endregion

                if (isUchiwake == true)
                {
                    // hyojiKeta is an instance member. It is set only in the breakdown case and is
                    // not set back in this method otherwise.
                    hyojiKeta = 1000;
                }

                #region 大分類上下水一般･水道管路、その他で小分類価格を集計し、施設区分毎に積み上げて表示(大分類下水は「換気･電気設備更新107,366」として表示)
                // kokyoShisetsu_chikunendobetsuDS is reassigned and filled right before each
                // GetKokyoSuikeiGraphData call, so the two calls run with different data in that
                // member. Keep each fill next to its call.
                kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(GetEntity(connectionString, DBFile));
                kokyoShisetsu_chikunendobetsuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo, false, kokyoShisetsuType, daiburui_KyokyuShisetsu, "");

                // dataset holds the facility-type graph rows. Its first table is searched by NENDO
                // in GetJyoGesuidoShisetuGaku and GetJyoGesuidoSoShisetuGaku.
                DataSet dataset = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);
                #endregion

                #region 複数データセット
                kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(GetEntity(connectionString, DBFile));
                kokyoShisetsu_chikunendobetsuDS.FillFromPlant(jigyosyaID, kanriSyubetsuID, chosaNendo, kokyoShisetsuType, daiburui_KyokyuShisetsu);
                // The table is renamed to JYOSUI_PLANT. The yearly lookups below still reach it as
                // Tables[0].
                kokyoShisetsu_chikunendobetsuDS._WK_ChikunenbetsuData.TableName = "JYOSUI_PLANT";

                // The plant rows are summed with the rows in dataset for the same year.
                DataSet notificationJyosuiPlantDS = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);
                #endregion

                #region データ取得
                // One row is added for each projected year, from the survey year through
                // chosaNendo + suikeiNen - 1. For example, 2020 with 40 years gives 2020 to 2059.
                for (decimal i = chosaNendo; i < chosaNendo + suikeiNen; i++)
                {
                    DataRow tmpRow = notificationJyosuiDS.NewRow();
                    tmpRow["NENDO"] = i;
                    tmpRow["X_NENDO"] = ToNendoForGraph(i);

                    // The amount for year i is read from the row for year i - koshinHaneiNen. With
                    // koshinHaneiNen = 40, the value for 2030 comes from 1990.
                    decimal tanaValue = GetJyosuiSuikeiValue2(i, jyosuiKansyuHaakuDS, heikinTankaDS, koshinHaneiNen, isUchiwake);
                    tmpRow["VALUE_NendoSeibi"] = tanaValue;

                    //不明分
                    tmpRow["VALUE_NendoFumei"] = seibi / nendoFumei;

                    //耐用年数超え 
                    if (i >= chosaNendo && i < chosaNendo + j_taiyoNen)
                    {
                        // The condition is true for the first j_taiyoNen projected years. Example:
                        // tanaOku2 = 1200 and j_taiyoNen = 20 give 60 in each of the years 2020 to
                        // 2039, and the column is left null after that.
                        tmpRow["VALUE_TaiyoNensu"] = tanaOku2 / j_taiyoNen;
                    }

                    //施設種類のデータ
                    tmpRow["VALUE_JyosuidoGaku"] = NullToNumber(tmpRow["VALUE_JyosuidoGaku"]) + GetJyoGesuidoShisetuGaku(i, dataset, notificationJyosuiPlantDS);
                    // The running total uses the four-column sum from GetJyoGesuidoSoShisetuGaku,
                    // so it is not the same as the amounts in the rows.
                    jyosuiSogaku = jyosuiSogaku + GetJyoGesuidoSoShisetuGaku(i, dataset, notificationJyosuiPlantDS);

                    notificationJyosuiDS.Rows.Add(tmpRow);
                }
                #endregion

                // kanenIndex is a row position in notificationJyosuiDS, not a year. It cycles from
                // keihiHaneiNen up to, but not including, keihiHaneiNen + koshinHaneiNen and then
                // wraps back. For example, with keihiHaneiNen = 5 and koshinHaneiNen = 3 it reads
                // rows 5, 6, 7, 5, 6, and so on. The rows being read must already have been added
                // by the loop above, and their positions depend on whatever rows SetKeihiData put
                // in the table first.
                int kanenIndex = (int)keihiHaneiNen;
                // Only years from chosaNendo + koshinHaneiNen onward get the extra amount. With
                // 2020 and 3, the first year updated is 2023.
                for (decimal i = chosaNendo + koshinHaneiNen; i < chosaNendo + suikeiNen; i++)
                {
                    // A year with no row is skipped, and kanenIndex does not advance, so the next
                    // year found reads the same reference row.
                    DataRow[] kenbetDates = notificationJyosuiDS.Select("NENDO = " + i);
                    if (kenbetDates.Length != 0)
                    {
                        //参照年度の金額を加算する。
                        kenbetDates[0]["VALUE_NendoSeibi"] =
                            NullToNumber(kenbetDates[0]["VALUE_NendoSeibi"])
                            + NullToNumber(notificationJyosuiDS.Rows[kanenIndex]["VALUE_NendoSeibi"])
                            + NullToNumber(notificationJyosuiDS.Rows[kanenIndex]["VALUE_TaiyoNensu"]);

                        //参照年度の変更
                        kanenIndex++;

                        //最終参照年度の場合は、更新反映年数の終端参照年度を読み込む
                        if (kanenIndex >= (int)keihiHaneiNen + (int)koshinHaneiNen)
                        {
                            // Wrapping back to the first reference row makes the repeat cycle last
                            // koshinHaneiNen rows.
                            kanenIndex = (int)keihiHaneiNen;
                        }
                    }
                }

                // Example: kizonTotal = 25,000,000 and keihiHaneiNen = 5 give 5,000,000 / 100000 =
                // 50. The divisor stays at 100000 whatever isUchiwake is, while the yearly amounts
                // are scaled by the same factor only when isUchiwake is false.
                decimal average_Kizon = kizonTotal / keihiHaneiNen / 100000;
                decimal average_Shinki = shinkiTotal / keihiHaneiNen / 100000;
                decimal average_Yochi = yochiTotal / keihiHaneiNen / 100000;

                foreach (DataRow item in notificationJyosuiDS.Rows)
                {
                    // GOKEI adds the three expense columns on top of the four demand columns.
                    item["GOKEI"] = NullToNumber(item["VALUE_NendoSeibi"])
                                + NullToNumber(item["VALUE_NendoFumei"])
                                + NullToNumber(item["VALUE_TaiyoNensu"])
                                + NullToNumber(item["VALUE_JyosuidoGaku"])
                                + NullToNumber(item["VALUE_KIZON"])
                                + NullToNumber(item["VALUE_SHINKI"])
                                + NullToNumber(item["VALUE_YOCHI"]);

                    // sogaku40 leaves out the expense columns. It covers only the projected
                    // demand: yearly amount, the 9999 share, the amount past its service life, and
                    // the facility-type amount.
                    sogaku40 += NullToNumber(item["VALUE_NendoSeibi"])
                                + NullToNumber(item["VALUE_NendoFumei"])
                                + NullToNumber(item["VALUE_TaiyoNensu"])
                                + NullToNumber(item["VALUE_JyosuidoGaku"]);
                    //平均線
                    item["VALUE_AVERAGE_KIZON"] = average_Kizon;
                    // The average lines are cumulative, so each one sits on top of the one before
                    // it. Example: 50, 30 and 20 give lines at 50, 80 and 100.
                    item["VALUE_AVERAGE_KIZON_SHINKI"] = average_Kizon + average_Shinki;
                    item["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = average_Kizon + average_Shinki + average_Yochi;
                }

                // Example: sogaku40 = 4000 over 40 years gives 100 per year.
                seibiPer1 = sogaku40 / suikeiNen;
                // This adds the value of every quantity row regardless of its year, the 9999 row
                // included. The year offset passed in plays no part in the per-row calculation.
                jyosuiSogaku = jyosuiSogaku + GetJyosuiSuikeiAllValue2(jyosuiKansyuHaakuDS, heikinTankaDS, koshinHaneiNen, isUchiwake);

                DataSet result = new DataSet();
                // The graph table is copied into a new DataSet, and the code below reads the copy
                // as Tables[0].
                result.Merge(notificationJyosuiDS);
                foreach (DataColumn column in result.Tables[0].Columns)
                {
                    // This matches any column with VALUE_ anywhere in its name, the average
                    // columns included. NENDO, X_NENDO and GOKEI keep their zeros.
                    if (column.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (DataRow row in result.Tables[0].Rows)
                        {
                            if (NullToNumber(row[column.ColumnName]) == 0)
                            {
                                row[column.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // The bare throw rethrows the original exception with its stack trace, after it
                // has been logged under this method's name.
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

              throw; 
            }
        }
        /// <summary>
        /// Returns one year's facility-type amount: seven VALUE_ columns from the first row for
        /// that year in each of the two datasets' first tables. A dataset with no row for the year
        /// adds 0.
        /// </summary>
        private decimal GetJyoGesuidoShisetuGaku(decimal nendo, DataSet kokyoSuikeiDS, DataSet kokyoSuikeiPlantDS)
        {
            decimal all = 0;
            // The filter is built from the decimal year as text, for example "NENDO = 2030". This
            // relies on NENDO being numeric in both graph tables.
            DataRow[] kokyoRows = kokyoSuikeiDS.Tables[0].Select("NENDO = " + nendo);
            if (kokyoRows.Length != 0)
            {
                all += NullToNumber(kokyoRows[0]["VALUE_Daikibo"]) + NullToNumber(kokyoRows[0]["VALUE_Daikibo_Plus"]) + NullToNumber(kokyoRows[0]["VALUE_Daikibo2"]) + NullToNumber(kokyoRows[0]["VALUE_Daikibo31TO50"]) + NullToNumber(kokyoRows[0]["VALUE_Tatekae"])
                        + NullToNumber(kokyoRows[0]["VALUE_Tatekae2"]) + NullToNumber(kokyoRows[0]["VALUE_Tatekae61"]);
            }
            DataRow[] kokyoPlantRows = kokyoSuikeiPlantDS.Tables[0].Select("NENDO = " + nendo);
            if (kokyoPlantRows.Length != 0)
            {
                all += NullToNumber(kokyoPlantRows[0]["VALUE_Daikibo"]) + NullToNumber(kokyoPlantRows[0]["VALUE_Daikibo_Plus"]) + NullToNumber(kokyoPlantRows[0]["VALUE_Daikibo2"]) + NullToNumber(kokyoPlantRows[0]["VALUE_Daikibo31TO50"]) + NullToNumber(kokyoPlantRows[0]["VALUE_Tatekae"])
                        + NullToNumber(kokyoPlantRows[0]["VALUE_Tatekae2"]) + NullToNumber(kokyoPlantRows[0]["VALUE_Tatekae61"]);
            }
            return all;
        }
        /// <summary>
        /// Same lookup as GetJyoGesuidoShisetuGaku but with only four columns: VALUE_Daikibo,
        /// VALUE_Daikibo31TO50, VALUE_Tatekae and VALUE_Tatekae61. The result feeds the overall
        /// total, not the rows.
        /// </summary>
        private decimal GetJyoGesuidoSoShisetuGaku(decimal nendo, DataSet kokyoSuikeiDS, DataSet kokyoSuikeiPlantDS)
        {
            decimal all = 0;
            DataRow[] kokyoRows = kokyoSuikeiDS.Tables[0].Select("NENDO = " + nendo);
            if (kokyoRows.Length != 0)
            {
                all += NullToNumber(kokyoRows[0]["VALUE_Daikibo"]) + NullToNumber(kokyoRows[0]["VALUE_Daikibo31TO50"]) + NullToNumber(kokyoRows[0]["VALUE_Tatekae"])
                        + NullToNumber(kokyoRows[0]["VALUE_Tatekae61"]);
            }
            DataRow[] kokyoPlantRows = kokyoSuikeiPlantDS.Tables[0].Select("NENDO = " + nendo);
            if (kokyoPlantRows.Length != 0)
            {
                all += NullToNumber(kokyoPlantRows[0]["VALUE_Daikibo"]) + NullToNumber(kokyoPlantRows[0]["VALUE_Daikibo31TO50"]) + NullToNumber(kokyoPlantRows[0]["VALUE_Tatekae"])
                        + NullToNumber(kokyoPlantRows[0]["VALUE_Tatekae61"]);
            }
            return all;
        }

        /// <summary>
        /// Builds an untyped table for the water projection. The later code reads and writes these
        /// columns by name, so a renamed column fails at run time rather than at compile time.
        /// </summary>
        private DataTable CreateJyosuiSuikeiTable2()
        {

            DataTable dtJyosuiSuikeiTable = new DataTable();

            // NENDO is decimal so that the filter "NENDO = " + year compares numbers.
            dtJyosuiSuikeiTable.Columns.Add("NENDO", typeof(decimal));
            dtJyosuiSuikeiTable.Columns.Add("X_NENDO", typeof(string));
            dtJyosuiSuikeiTable.Columns.Add("VALUE_KIZON", typeof(decimal));
            dtJyosuiSuikeiTable.Columns.Add("VALUE_SHINKI", typeof(decimal));

            dtJyosuiSuikeiTable.Columns.Add("VALUE_YOCHI", typeof(decimal));

            dtJyosuiSuikeiTable.Columns.Add("VALUE_NendoSeibi", typeof(decimal));
            dtJyosuiSuikeiTable.Columns.Add("VALUE_NendoFumei", typeof(decimal));

            dtJyosuiSuikeiTable.Columns.Add("VALUE_TaiyoNensu", typeof(decimal));
            dtJyosuiSuikeiTable.Columns.Add("VALUE_JyosuidoGaku", typeof(decimal));


            dtJyosuiSuikeiTable.Columns.Add("VALUE_AVERAGE_KIZON", typeof(decimal));
            dtJyosuiSuikeiTable.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", typeof(decimal));
            dtJyosuiSuikeiTable.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", typeof(decimal));
            // GOKEI has no VALUE_ in its name, so the pass that turns zeros into DBNull leaves it
            // alone.
            dtJyosuiSuikeiTable.Columns.Add("GOKEI", typeof(decimal));

            return dtJyosuiSuikeiTable;
        }
        /// <summary>
        /// 上下水道推計用関数
        /// 参照年度（年度－省略年度の数、9999の場合はそのまま）の関係把握データと平均単価を乗算した額を返す
        /// </summary>
        /// <param name="nendo">年度</param>
        /// <param name="kankeiHaakuDS">関係調査データ</param>
        /// <param name="heikinTankaDS">平均単価</param>
        /// <param name="sukeiNen">省略年度の数</param>
        /// <param name="isUchiwake">内訳表示の場合はtrue</param>
        /// <returns></returns>
        private decimal GetJyosuiSuikeiValue2(decimal nendo, T703_Jyosui_KankeiNendoHaaku kankeiHaakuDS, M05_HEIKIN_TANKA_JYOSUI heikinTankaDS, decimal sukeiNen, bool isUchiwake)
        {

            #region parameter setting
            // Missing or empty quantity data yields 0, so callers can add the result without
            // checking it.
            if (kankeiHaakuDS == null || kankeiHaakuDS.Tables[0].Rows.Count == 0)
            {
                return 0;
            }

            //参照年度
            decimal sansyouNen = nendo - sukeiNen;
            // 9999 is treated as a fixed key: its reference year is 9999 itself, whatever the
            // offset.
            if (nendo == 9999)
            {
                sansyouNen = nendo;
            }
            #endregion

            //年度順は完成図面で入力してもらうようにするので、入力時は一致している事前提
            T703_Jyosui_KankeiNendoHaaku.T703_Jyosui_KankeiNendoHaakuRow[] kankeiHaakuDRs =
                (T703_Jyosui_KankeiNendoHaaku.T703_Jyosui_KankeiNendoHaakuRow[])kankeiHaakuDS.Tables[0].Select("NENDO = " + sansyouNen);

            // A reference year with no quantity row contributes 0. Years before the earliest row
            // give 0 this way.
            if (kankeiHaakuDRs.Length == 0)
            {
                return 0;
            }
            //平均単価を確認
            if (heikinTankaDS == null || heikinTankaDS._M05_HEIKIN_TANKA_JYOSUI.Count == 0)
            {
                return 0;
            }
            //平均単価と完成図面の乗算
            decimal valueD = GetJyosuiSuikeiValue2(kankeiHaakuDRs[0], heikinTankaDS, sukeiNen, isUchiwake);

            return valueD;
        }

        /// <summary>
        /// Multiplies each quantity column in one row by the same-named column in the first price
        /// row and sums the results. Every matching column must also exist in the price table,
        /// because the DataRow indexer throws ArgumentException for an unknown name.
        /// </summary>
        private decimal GetJyosuiSuikeiValue2(T703_Jyosui_KankeiNendoHaaku.T703_Jyosui_KankeiNendoHaakuRow kankeiHaakuRow, M05_HEIKIN_TANKA_JYOSUI heikinTankaDS, decimal sukeiNen, bool isUchiwake)
        {
            //平均単価を確認
            if (heikinTankaDS == null || heikinTankaDS._M05_HEIKIN_TANKA_JYOSUI.Count == 0)
            {
                return 0;
            }

            //平均単価と完成図面の乗算
            decimal valueD = 0;
            for (int i = 0; i < kankeiHaakuRow.Table.Columns.Count; i++)
            {
                String ss = kankeiHaakuRow.Table.Columns[i].ColumnName;
                // Only columns whose names contain DOSUIKAN_, SOSUIKAN_ or HAISUIKAN_ are priced.
                // Other columns, NENDO among them, are ignored.
                if ((ss.IndexOf("DOSUIKAN_") > -1) || (ss.IndexOf("SOSUIKAN_") > -1) || (ss.IndexOf("HAISUIKAN_") > -1))
                {
                    valueD += NullToNumber(kankeiHaakuRow[ss]) * NullToNumber(heikinTankaDS._M05_HEIKIN_TANKA_JYOSUI[0][ss]);
                }
            }

            //内訳表示の場合は単位換算せずそのまま表示する
            if (isUchiwake == false)
            {
                // In the non-breakdown case the two divisions scale by 100000 in total. Example:
                // 200 × 5000 = 1,000,000, then / 1000 = 1000, then / 100 = 10.
                valueD = valueD / 1000;
                valueD = valueD / 100;
            }

            return valueD;
        }


        /// <summary>上下水道全体の推計費用を取得</summary>
        /// <param name="jyosuiKansyuHaakuDS">建設改良費簿より取得したデータに関係構築図書(完成図面)数量情報を掛け合わせたもの</param>
        /// <param name="heikinTankaDS">平均単価DataSet</param>
        /// <param name="sukeiNen">省略年度の数</param>
        /// <returns>上下水道類型の施設類型全て合算したもの</returns>
        private decimal GetJyosuiSuikeiAllValue2(T703_Jyosui_KankeiNendoHaaku jyosuiKansyuHaakuDS, M05_HEIKIN_TANKA_JYOSUI heikinTankaDS, decimal sukeiNen, bool isUchiwake)
        {
            // Sums the row-level value over all quantity rows. Empty or null data gives 0.
            if (jyosuiKansyuHaakuDS == null || jyosuiKansyuHaakuDS.Tables[0].Rows.Count == 0)
            {
                return 0;
            }

            decimal all = 0;

            foreach (T703_Jyosui_KankeiNendoHaaku.T703_Jyosui_KankeiNendoHaakuRow row in jyosuiKansyuHaakuDS._T703_Jyosui_KankeiNendoHaaku.Rows)
            {
                all += GetJyosuiSuikeiValue2(row, heikinTankaDS, sukeiNen, isUchiwake);
            }

            return all;
        }
        #endregion

        #endregion

        #endregion

        #region 橋りょう

        #region グラフ描画

        /// <summary>
        /// Returns the per-year bridge count data. It is padded so that each year from 1950 up to
        /// the year before the survey year, plus 9999, has a labelled row, and it is sorted by
        /// NENDO.
        /// </summary>
        public Kokyosuikei.Entity.Graph.G601_BridgeNendoHonsu GetBridgeNendoHonsuGraphData(decimal chosaNendo)
        {
            try
            {
              Kokyosuikei.Entity.Graph.G601_BridgeNendoHonsu dataDS
                    = new Entity.Graph.G601_BridgeNendoHonsu(GetEntity(connectionString, DBFile));

                // If the fill returns no rows, the set is returned without padding or labels.
                dataDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (dataDS == null || dataDS._G601_BridgeNendoHonsu.Count == 0)
                {
                    return dataDS;
                }

                // The loop relabels only years from 1950 to chosaNendo - 1. Rows outside that
                // range, other than 9999, keep the X_NENDO they were filled with.
                for (decimal i = 1950; i < chosaNendo; i++)
                {
                    DataRow[] drs = dataDS._G601_BridgeNendoHonsu.Select("NENDO = " + i);
                    if (drs.Length > 0)
                    {
                        // The cast to decimal requires the NENDO column to hold decimal values.
                        drs[0]["X_NENDO"] = ToNendoForGraph((decimal)drs[0]["NENDO"]);
                        if (i == 1950)
                        {
                            // The 1950 label gets a "～" prefix, whether the row was found or
                            // added.
                            drs[0]["X_NENDO"] = "～" + drs[0]["X_NENDO"];
                        }
                    }
                    else
                    {
                        // A missing year gets an empty row with only its survey year, label and
                        // NENDO set. Its SU_ columns are therefore null.
                        G601_BridgeNendoHonsu.G601_BridgeNendoHonsuRow dr =
                            dataDS._G601_BridgeNendoHonsu.NewG601_BridgeNendoHonsuRow();
                        dr.CHOSA_NENDO = chosaNendo;
                        dr.X_NENDO = ToNendoForGraph(i);
                        dr["NENDO"] = i;

                        if (i == 1950)
                        {
                            dr.X_NENDO = "～" + dr.X_NENDO;
                        }

                        dataDS._G601_BridgeNendoHonsu.AddG601_BridgeNendoHonsuRow(dr);
                    }
                }

                // An existing 9999 row keeps its values and is only relabelled.
                DataRow[] drs2 = dataDS._G601_BridgeNendoHonsu.Select("NENDO = " + 9999);
                if (drs2.Length > 0)
                {
                    drs2[0]["X_NENDO"] = ToNendoForGraph((decimal)drs2[0]["NENDO"]);
                }

                // dr2 is always built, but it is added only when no 9999 row exists, so the table
                // ends with exactly one such row.
                G601_BridgeNendoHonsu.G601_BridgeNendoHonsuRow dr2 =
                    dataDS._G601_BridgeNendoHonsu.NewG601_BridgeNendoHonsuRow();
                dr2.CHOSA_NENDO = chosaNendo;
                dr2.X_NENDO = ToNendoForGraph(9999);
                dr2["NENDO"] = 9999m;
                if (drs2.Length == 0)
                {
                    dataDS._G601_BridgeNendoHonsu.AddG601_BridgeNendoHonsuRow(dr2);
                }

                // Sorting the default view and copying it with ToTable puts the rows in year
                // order. 9999 sorts last.
                dataDS._G601_BridgeNendoHonsu.DefaultView.Sort = "NENDO";
                DataTable dt = dataDS._G601_BridgeNendoHonsu.DefaultView.ToTable();

                G601_BridgeNendoHonsu dataDS2 =
                    (G601_BridgeNendoHonsu)dataDS.Clone();
                dataDS2.Merge(dt);
                foreach (DataColumn column in dataDS2.Tables[0].Columns)
                {
                    // Every SU_ column that is 0 in a row is set to DBNull.
                    if (column.ColumnName.IndexOf("SU_") >= 0)
                    {
                        foreach (G601_BridgeNendoHonsu.G601_BridgeNendoHonsuRow row in dataDS2._G601_BridgeNendoHonsu)
                        {
                            if (NullToNumber(row[column.ColumnName]) == 0)
                            {
                                row[column.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }

                return dataDS2;
            }
            catch (Exception ex)
            {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

              throw; 
            }
        }

        /// <summary>
        /// Works the same way as the bridge count method on G602 rows: it pads 1950 to chosaNendo -
        /// 1 and 9999, labels and sorts the rows, and turns zeros in the MENSEKI_ columns into
        /// DBNull.
        /// </summary>
        public Kokyosuikei.Entity.Graph.G602_BridgeNendoMenseki GetBridgeNendoMensekiGraphData(decimal chosaNendo)
        {
            try
            {
                Kokyosuikei.Entity.Graph.G602_BridgeNendoMenseki dataDS
                      = new Entity.Graph.G602_BridgeNendoMenseki(GetEntity(connectionString, DBFile));

                dataDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (dataDS == null || dataDS._G602_BridgeNendoMenseki.Count == 0)
                {
                    // Empty fill results are returned unpadded, as in the count method.
                    return dataDS;
                }

                // Only years from 1950 to chosaNendo - 1 are padded or relabelled.
                for (decimal i = 1950; i < chosaNendo; i++)
                {
                    DataRow[] drs = dataDS._G602_BridgeNendoMenseki.Select("NENDO = " + i);
                    if (drs.Length > 0)
                    {
                        drs[0]["X_NENDO"] = ToNendoForGraph((decimal)drs[0]["NENDO"]);
                        if (i == 1950)
                        {
                            drs[0]["X_NENDO"] = "～" + drs[0]["X_NENDO"];
                        }
                    }
                    else
                    {
                        G602_BridgeNendoMenseki.G602_BridgeNendoMensekiRow dr =
                            dataDS._G602_BridgeNendoMenseki.NewG602_BridgeNendoMensekiRow();
                        dr.CHOSA_NENDO = chosaNendo;
                        dr.X_NENDO = ToNendoForGraph(i);
                        dr["NENDO"] = i;

                        if (i == 1950)
                        {
                            dr.X_NENDO = "～" + dr.X_NENDO;
                        }

                        dataDS._G602_BridgeNendoMenseki.AddG602_BridgeNendoMensekiRow(dr);
                    }
                }

                DataRow[] drs2 = dataDS._G602_BridgeNendoMenseki.Select("NENDO = " + 9999);
                if (drs2.Length > 0)
                {
                    drs2[0]["X_NENDO"] = ToNendoForGraph((decimal)drs2[0]["NENDO"]);
                }

                G602_BridgeNendoMenseki.G602_BridgeNendoMensekiRow dr2 =
                    dataDS._G602_BridgeNendoMenseki.NewG602_BridgeNendoMensekiRow();
                dr2.CHOSA_NENDO = chosaNendo;
                dr2.X_NENDO = ToNendoForGraph(9999);
                dr2["NENDO"] = 9999m;
                // A new 9999 row is added only when the fill did not return one.
                if (drs2.Length == 0)
                {
                    dataDS._G602_BridgeNendoMenseki.AddG602_BridgeNendoMensekiRow(dr2);
                }

                dataDS._G602_BridgeNendoMenseki.DefaultView.Sort = "NENDO";
                DataTable dt = dataDS._G602_BridgeNendoMenseki.DefaultView.ToTable();

                G602_BridgeNendoMenseki dataDS2 =
                    (G602_BridgeNendoMenseki)dataDS.Clone();
                dataDS2.Merge(dt);
                foreach (DataColumn column in dataDS2.Tables[0].Columns)
                {
                    if (column.ColumnName.IndexOf("MENSEKI_") >= 0)
                    {
                        foreach (G602_BridgeNendoMenseki.G602_BridgeNendoMensekiRow row in dataDS2._G602_BridgeNendoMenseki)
                        {
                            if (NullToNumber(row[column.ColumnName]) == 0)
                            {
                                row[column.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }

                return dataDS2;

            }
            catch (Exception ex)
            {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

              throw; 
            }
        }
        #endregion

        #region  更新需要グラフ

        #region 年度別に多少差異がある場合は、変更願います。
        /// <summary>
        /// 橋梁の更新需要グラフ用データを取得する
        /// 面積と平均単価から算出した年あたりの更新整備額を推計期間の各年度に計上する
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <param name="bridgeSogaku">橋梁推計額総額</param>
        /// <param name="sogaku40">推計期間の更新需要額合計</param>
        /// <param name="seibiPerYear">1年あたり平均整備額</param>
        /// <param name="isUchiwake">内訳表示の場合はtrue</param>
        /// <returns>グラフ用データ</returns>
        public DataSet GetBridgeSuikeiGraphData(decimal chosaNendo, ref decimal bridgeSogaku, ref decimal sogaku40, ref decimal seibiPerYear, bool isUchiwake)
         {
            // Failures, such as a zero keihiHaneiNen or suikeiNen in the divisions below, are
            // logged and rethrown.
            try
            {
                bridgeSogaku = 0;   //橋梁推計額総額
                sogaku40 = 0;       //推計期間の更新需要額合計
                seibiPerYear = 0;   //1年あたり平均整備額

                decimal keihiHaneiNen = GetHanyo_TishiKeihiNensu();       //費用反映年数
                decimal suikeiNen = GetHanyo_SyoraiSuikeiNen();           //将来推計年数

                //橋りょう
                T601_Bridge_Soryo tate_kizonDS
                    = new T601_Bridge_Soryo(GetEntity(connectionString, DBFile));
                // Only the first row of this fill is used, in GetBridgeSuikeiValue.
                tate_kizonDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                Kokyosuikei.Entity.Table.T603_Bridge_Keihi keihiDS
                     = new T603_Bridge_Keihi(GetEntity(connectionString, DBFile));
                keihiDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                DataTable bridgeSuikeiDS = CreateBridgeSuikeiTable();

                decimal kizonTotal = 0;
                decimal shinkiTotal = 0;
                decimal yochiTotal = 0;

                // As in the water projection, the totals filled here feed only the average lines.
                SetKeihiData(bridgeSuikeiDS, keihiDS, keihiHaneiNen, ref kizonTotal, ref shinkiTotal, ref yochiTotal);

                decimal kokyoSeibiGaku = 0;
                // bridgeSogaku is set through ref inside the call. When the call exits early it
                // stays at the 0 assigned above.
                kokyoSeibiGaku
                    = GetBridgeSuikeiValue(tate_kizonDS, "MENSEKI", "201", ref bridgeSogaku, isUchiwake);

                // Every projected year gets the same amount. Example: 0.5 over 40 years gives 40
                // rows of 0.5.
                for (decimal i = chosaNendo; i < chosaNendo + suikeiNen; i++)
                {
                    DataRow tmpRow = bridgeSuikeiDS.NewRow();
                    tmpRow["NENDO"] = i;
                    tmpRow["X_NENDO"] = ToNendoForGraph(i);
                    tmpRow["VALUE_KoshinSeibiGaku"] = kokyoSeibiGaku;

                    bridgeSuikeiDS.Rows.Add(tmpRow);
                }

                // Divided by 100000 whatever isUchiwake is, as in the water projection.
                decimal average_Kizon = kizonTotal / keihiHaneiNen / 100000;
                decimal average_Shinki = shinkiTotal / keihiHaneiNen / 100000;
                decimal average_Yochi = yochiTotal / keihiHaneiNen / 100000;

                foreach (DataRow item in bridgeSuikeiDS.Rows)
                {
                    item["GOKEI"] = NullToNumber(item["VALUE_KoshinSeibiGaku"])
                                    + NullToNumber(item["VALUE_KIZON"])
                                    + NullToNumber(item["VALUE_SHINKI"])
                                    + NullToNumber(item["VALUE_YOCHI"]);

                    // Only the yearly renewal amount counts toward sogaku40. The expense columns
                    // are left out, although GOKEI includes them.
                    sogaku40 += NullToNumber(item["VALUE_KoshinSeibiGaku"]);

                    //平均線
                    item["VALUE_AVERAGE_KIZON"] = average_Kizon;
                    item["VALUE_AVERAGE_KIZON_SHINKI"] = average_Kizon + average_Shinki;
                    item["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = average_Kizon + average_Shinki + average_Yochi;

                }

                // Each row holds the same value, so seibiPerYear equals that yearly amount.
                // Example: 40 × 0.5 / 40 = 0.5.
                seibiPerYear = sogaku40 / suikeiNen;

                //返却用のDataSet作成
                DataSet result = new DataSet();
                // Copied into a new DataSet. Zero VALUE_ cells then become DBNull, so an all-zero
                // projection returns null amounts.
                result.Merge(bridgeSuikeiDS);
                foreach (DataColumn column in result.Tables[0].Columns)
                {
                    if (column.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (DataRow row in result.Tables[0].Rows)
                        {
                            if (NullToNumber(row[column.ColumnName]) == 0)
                            {
                                row[column.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

              throw; 
            }
        }

        /// <summary>
        /// 折れ線グラフ用のDataTable
        /// </summary>
        /// <returns></returns>
        private DataTable CreateBridgeSuikeiTable()
        {
            // The chart table is untyped, and its columns are addressed by name in
            // GetBridgeSuikeiGraphData.
            DataTable dtBridgeSuikeiTable = new DataTable();

            dtBridgeSuikeiTable.Columns.Add("NENDO", typeof(decimal));
            dtBridgeSuikeiTable.Columns.Add("X_NENDO", typeof(string));
            dtBridgeSuikeiTable.Columns.Add("VALUE_KIZON", typeof(decimal));
            dtBridgeSuikeiTable.Columns.Add("VALUE_SHINKI", typeof(decimal));
            dtBridgeSuikeiTable.Columns.Add("VALUE_YOCHI", typeof(decimal));
            dtBridgeSuikeiTable.Columns.Add("VALUE_KoshinSeibiGaku", typeof(decimal));
            dtBridgeSuikeiTable.Columns.Add("VALUE_AVERAGE_KIZON", typeof(decimal));
            dtBridgeSuikeiTable.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", typeof(decimal));
            dtBridgeSuikeiTable.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", typeof(decimal));
            dtBridgeSuikeiTable.Columns.Add("GOKEI", typeof(decimal));

            return dtBridgeSuikeiTable;
        }

        #endregion

        #region 専用関数

        /// <summary>
        /// 橋梁の年あたり更新整備額を算出する
        /// </summary>
        /// <param name="bridgeSoryoDS">橋梁総量データ</param>
        /// <param name="itemName">乗算する項目名</param>
        /// <param name="heikinTankaCode">平均単価コード</param>
        /// <param name="bridgeSogaku">橋梁推計額総額</param>
        /// <param name="isUchiwake">内訳表示の場合はtrue</param>
        /// <returns></returns>
        private decimal GetBridgeSuikeiValue(T601_Bridge_Soryo bridgeSoryoDS, string itemName, string heikinTankaCode, ref decimal bridgeSogaku, bool isUchiwake)
        {

            // Returns 0 on missing quantities, a missing price or a zero NENSU. In each of those
            // cases bridgeSogaku is left unchanged.
            if (bridgeSoryoDS == null || bridgeSoryoDS._T601_Bridge_Soryo.Count == 0)
            {
                return 0;
            }

            //平均単価を取得
            M04_HEIKIN_TANKA heikinTankaDS = GetHeikinTankaData(chosaNendo, heikinTankaCode);
            if (heikinTankaDS == null || heikinTankaDS._M04_HEIKIN_TANKA.Count == 0)
            {
                return 0;
            }

            // NENSU is the divisor further down, so a zero value gives 0 instead of an exception.
            if (NullToNumber(heikinTankaDS._M04_HEIKIN_TANKA[0]["NENSU"]) == 0)
            {
                return 0;
            }

            Kokyosuikei.Entity.Table.T601_Bridge_Soryo.T601_Bridge_SoryoRow bridgeSoryoDR = bridgeSoryoDS._T601_Bridge_Soryo[0];

            //平均単価と総量データの乗算
            decimal kokyoSeibiGaku = NullToNumber(bridgeSoryoDR[itemName])
                                     * NullToNumber(heikinTankaDS._M04_HEIKIN_TANKA[0]["TANKA"])
                                     / (isUchiwake ? 1 : 1000);

            // Continuing the example, 3000 / 100 = 30 becomes bridgeSogaku. With NENSU 60, the
            // yearly amount is 30 / 60 = 0.5. In the breakdown case both divisors are 1.
            bridgeSogaku = kokyoSeibiGaku / (isUchiwake ? 1 : 100);
            kokyoSeibiGaku = bridgeSogaku / NullToNumber(heikinTankaDS._M04_HEIKIN_TANKA[0]["NENSU"]);

            return kokyoSeibiGaku;
        }
        #endregion

        #endregion

        #endregion
    }
}
