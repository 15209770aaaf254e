/*
 * Builds year-by-year projection tables for the service and returns them as DataSets, and lays out
 * an Excel breakdown from graph data. The road and jyosui graph methods share one flow: load the
 * survey-year records, pass the new table and cost records to SetKeihiData, which sets three ref
 * totals, then add one row per projection year with the computed amounts. They then fill GOKEI and
 * the cumulative average columns, and finally turn zero VALUE_ cells into DBNull. Per-year amounts
 * come from GetRoadSuikeiValue and GetJyosuiSuikeiValue, which scale quantity times unit price and
 * spread the result over the NENSU of an M04_HEIKIN_TANKA row. Two methods assign the shared
 * fields kokyoShisetsu_chikunendobetsuDS and hyojiKeta just before calling
 * GetKokyoSuikeiGraphData, so those assignments must stay in front of the call. Every public
 * method logs the failing method name and rethrows the original exception.
 */
using System;
using System.Data;
using System.Reflection;
using Kokyosuikei.Entity.Master;
using Kokyosuikei.Entity.Graph;
using Kokyosuikei.Entity.Work;
using Kokyosuikei.Entity.Table;
using log4net;


namespace Kokyosuikei.Wcf
{


    public partial class Process : Torlafen.Framework2010.WcfBase.WcfBase, IProcess
    {
        /// <summary>
        /// Lays out excelOutputDS.Tables[0] as a breakdown. Each VALUE_ column found in both
        /// graphData and the freshly computed projection gets a kind row, one row per facility and
        /// building with values under EXCEL_VALUE_&lt;year&gt;, and a 計 subtotal row. After all
        /// kinds come an ijikanriTitle row and a gokeiTitle grand-total row. Only years that have
        /// an EXCEL_SHISETSU_NAME_&lt;year&gt; column in the output table are copied. Rows are
        /// added to the caller's table itself, and a DataSet holding a merged copy is returned.
        /// </summary>
        public DataSet GetKokyoSuishinUchiwakeData(decimal chosaNendo, string syokanka, DataSet graphData, string ijikanriTitle, string gokeiTitle, DataSet excelOutputDS, DataSet syubetsuNameDS, decimal daikiboKijyunNensu = 0, decimal tatekaeKijyunNensu = 0)
        {
            try
            {

                GetHanyo_TishiKeihiNensu();
                GetHanyo_SyoraiSuikeiNen();

                // A zero argument, the default, means the stored value from GetDaikiboKoshinNensu
                // is used instead; any nonzero value overrides it. The same rule applies to
                // tatekaeKijyunNensu below.
                if (daikiboKijyunNensu == 0)
                {
                    daikiboKijyunNensu = GetDaikiboKoshinNensu();
                }

                if (tatekaeKijyunNensu == 0)
                {
                    tatekaeKijyunNensu = GetTatekaeKoshinNensu();
                }


                // The facility data and the display scale are set on shared fields right before
                // GetKokyoSuikeiGraphData is called; keep this order when changing the method.
                kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(GetEntity(connectionString, DBFile));
                kokyoShisetsu_chikunendobetsuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo, syokanka, true);
                hyojiKeta = 1000;
                // The reads below require the projection's first table to have a NENDO,
                // SHISETSU_NAME and TATEMONO column and one column per VALUE_ kind.
                DataSet ds = GetKokyoSuikeiGraphData(chosaNendo, true, daikiboKijyunNensu, tatekaeKijyunNensu);
                DataTable dt = excelOutputDS.Tables[0];
                // totalRow collects the grand total of every copied value per year across all
                // kinds. It is added last, after the ijikanri row.
                DataRow totalRow = dt.NewRow();

                foreach (DataColumn col in graphData.Tables[0].Columns)
                {
                    //種別のみ選択
                    if (col.ColumnName.IndexOf("VALUE_") >= 0 && ds.Tables[0].Columns.Contains(col.ColumnName))
                    {
                        //１行目は工種名のみ追加する。
                        //EXCEL_の列は、年度は入らない。

                        DataRow koshuRow = dt.NewRow();
                        // NO continues from the current row count, so numbering follows insertion
                        // order and the Select below can sort by it.
                        koshuRow["NO"] = dt.Rows.Count + 1;
                        koshuRow["SYUBETSU_CD"] = col.ColumnName;
                        koshuRow["EXCEL_SYUBETSU"] = GetKoshinSyubetuName(syubetsuNameDS, col.ColumnName);
                        dt.Rows.Add(koshuRow);

                        // gokeiRow is filled year by year as values are written. It is added only
                        // after all facility rows of this kind, so its NO places it below them.
                        DataRow gokeiRow = dt.NewRow();

                        foreach (DataRow directRow in ds.Tables[0].Rows)
                        {
                            // The string form of NENDO becomes the column suffix, so it must match
                            // the suffix in the template's column names exactly.
                            string nendo = directRow["NENDO"].ToString();

                            if (dt.Columns.Contains("EXCEL_SHISETSU_NAME_" + nendo))
                            {
                                decimal setValue = NullToNumber(directRow[col.ColumnName]);

                                // For VALUE_Daikibo, the VALUE_Daikibo_Plus amount of the same row
                                // is folded in; for example, 3 and 2 give 5. That column must
                                // exist in the projection whenever VALUE_Daikibo does.
                                if (col.ColumnName == "VALUE_Daikibo")
                                {
                                    setValue += NullToNumber(directRow["VALUE_Daikibo_Plus"]);
                                }

                                // A zero sum creates no facility row and adds nothing to either
                                // total.
                                if (setValue != 0)
                                {
                                    DataRow setRow = null, searchRow;
                                    // Finds a row of this kind that is still empty (SHISETSU_NAME
                                    // and TATEMONO null) or that already holds this facility and
                                    // building; sorting by NO makes rows[0] the earliest. If new
                                    // rows in the output table leave those columns null, the kind
                                    // row added above matches first, so the first facility of each
                                    // kind shares the kind row. Names pass through the framework
                                    // helper before going into the filter text.
                                    DataRow[] rows = dt.Select(string.Format("SYUBETSU_CD = '{0}' AND ( (SHISETSU_NAME is null AND TATEMONO is null)OR    (SHISETSU_NAME = '{1}' AND TATEMONO = '{2}') )",
                                                                col.ColumnName,
                                                                Torlafen.Framework2010.Utility.InputUtility.ReplaceRowFilterValueForLike(
                                                                    NullToString(directRow["SHISETSU_NAME"])),
                                                                Torlafen.Framework2010.Utility.InputUtility.ReplaceRowFilterValueForLike(
                                                                    NullToString(directRow["TATEMONO"]))), "NO");

                                    //項目が無かったら新規行を作成する

                                    if (rows.Length == 0)
                                    {
                                        // A facility not yet seen for this kind gets its own row
                                        // with a blank kind label, placed after the rows already
                                        // added.
                                        searchRow = dt.NewRow();
                                        searchRow["NO"] = dt.Rows.Count + 1;
                                        searchRow["SYUBETSU_CD"] = col.ColumnName;
                                        searchRow["EXCEL_SYUBETSU"] = string.Empty;
                                        dt.Rows.Add(searchRow);
                                        setRow = searchRow;
                                    }
                                    else
                                    {
                                        setRow = rows[0];
                                    }

                                    // Writing the names makes this row match the same facility in
                                    // later years, so each facility keeps one row with a value
                                    // under each year's columns. Example: facility X with 4 in one
                                    // year and 6 in the next ends up in one row, and the subtotal
                                    // gains 4 and 6 in the respective year columns.
                                    setRow["SHISETSU_NAME"] = directRow["SHISETSU_NAME"];
                                    setRow["TATEMONO"] = directRow["TATEMONO"];
                                    setRow["EXCEL_SHISETSU_NAME_" + nendo] = directRow["SHISETSU_NAME"];
                                    setRow["EXCEL_TATEMONO_" + nendo] = directRow["TATEMONO"]; ;
                                    setRow["EXCEL_VALUE_" + nendo] = setValue;
                                    // Both the subtotal and the grand total read back their
                                    // current cell through NullToNumber, so a still-empty cell
                                    // counts as 0.
                                    gokeiRow["EXCEL_VALUE_" + nendo] = NullToNumber(gokeiRow["EXCEL_VALUE_" + nendo]) + setValue;
                                    totalRow["EXCEL_VALUE_" + nendo] = NullToNumber(totalRow["EXCEL_VALUE_" + nendo]) + setValue;
                                }
                            }
                        }

                        gokeiRow["NO"] = dt.Rows.Count + 1;
                        gokeiRow["SYUBETSU_CD"] = "計";
                        gokeiRow["EXCEL_SYUBETSU"] = "計";
                        dt.Rows.Add(gokeiRow);
                    }
                }

                // The ijikanri row carries only the title; no year values are written to it.
                DataRow ijiKanriRow = dt.NewRow();
                ijiKanriRow["NO"] = dt.Rows.Count + 1;
                ijiKanriRow["SYUBETSU_CD"] = ijikanriTitle;
                ijiKanriRow["EXCEL_SYUBETSU"] = ijikanriTitle;
                dt.Rows.Add(ijiKanriRow);

                // Example for one year: kind A has facilities X=5 and Y=3, and kind B has Z=2. The
                // rows are kind A with X, then Y, 計 8, kind B with Z, 計 2, the ijikanri title row,
                // and finally this total row with 10. This assumes the kind rows match as
                // described above.
                totalRow["NO"] = dt.Rows.Count + 1;
                totalRow["SYUBETSU_CD"] = gokeiTitle;
                totalRow["EXCEL_SYUBETSU"] = gokeiTitle;
                dt.Rows.Add(totalRow);

                // Merge copies dt's schema and rows into a new table inside a new DataSet.
                DataSet retDs = new DataSet();
                retDs.Merge(dt);

                return retDs;
            }
            catch (Exception ex)
            {
                // LogOutput records the method name with the exception, and throw; rethrows it
                // with its original stack trace.
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Looks up the display name for a kind code in the first table of syubetsuNameDS. A null
        /// DataSet, or no row with that SYUBETSU_CD, yields an empty string. With several matches,
        /// the first row's SYUBETSU is used.
        /// </summary>
        private string GetKoshinSyubetuName(DataSet syubetsuNameDS, string code)
        {
            if (syubetsuNameDS == null)
            {
                return string.Empty;
            }

            DataRow[] rows = syubetsuNameDS.Tables[0].Select(string.Format("SYUBETSU_CD = '{0}'", code));

            if (rows.Length == 0)
            {
                return string.Empty;
            }

            return NullToString(rows[0]["SYUBETSU"]);
        }

        /// <summary>
        /// 道路修繕費内訳書用。（road_syusen_hiを使用しない）
        /// </summary>
        public DataSet GetRoadSuikeiGraphData(decimal chosaNendo, ref decimal sogaku, ref decimal seibiPer1, bool isUchiwake)
        {
            try
            {
                // Both ref outputs are reset first, so incoming values never carry into the
                // result. sogaku becomes the sum of the two per-year amounts over all rows, and
                // seibiPer1 is that sum divided by the projection span.
                sogaku = 0;
                seibiPer1 = 0;
                // Both values are used as divisors below, so each must be nonzero.
                decimal hanyoTishiKeihiNen = GetHanyo_TishiKeihiNensu();
                decimal syoraiSuikeColumn = GetHanyo_SyoraiSuikeiNen();

                // 諸条件
                T501_Road_Soryo roadSoryoDS;
                // Road quantities and past cost records for the survey year are loaded using the
                // jigyosyaID and kanriSyubetsuID held on the instance.
                roadSoryoDS = new T501_Road_Soryo(GetEntity(connectionString, DBFile));
                roadSoryoDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                T502_Road_Keihi roadKeihiDS = new T502_Road_Keihi(GetEntity(connectionString, DBFile));
                roadKeihiDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                DataTable dt = CreateRoadSuikeiTable();

                decimal averagekyzong = 0, averagekzshkishi = 0, averagekzshkishych = 0;
                // The three ref totals that SetKeihiData leaves are averaged below.
                SetKeihiData(dt, roadKeihiDS, hanyoTishiKeihiNen, 
                    ref averagekyzong, ref averagekzshkishi, ref averagekzshkishych);

                // Each amount is a per-year figure written unchanged into every projection year.
                // The code selects the unit-price record for its area column.
                decimal koshinSeibiGaku = GetRoadSuikeiValue(roadSoryoDS, "IPAN_MENSEKI", "101", isUchiwake);
                decimal jihoSeibiGaku = GetRoadSuikeiValue(roadSoryoDS, "JITENHOKOSYA_MENSEKI", "102", isUchiwake);

                // Adds one row per projection year; for example, chosaNendo 10 with a span of 3
                // yields rows for 10, 11 and 12.
                for (decimal nendo = chosaNendo; nendo < chosaNendo + syoraiSuikeColumn; nendo++)
                {
                    DataRow row = dt.NewRow();
                    row["NENDO"] = nendo;
                    row["X_NENDO"] = ToNendoForGraph(nendo);
                    row["VALUE_KoshinSeibiGaku"] = koshinSeibiGaku;
                    row["VALUE_JihoSeibiGaku"] = jihoSeibiGaku;
                    dt.Rows.Add(row);
                }

                // Each total is spread over the cost years and scaled down by 100000; for example,
                // 5,000,000 over 5 years gives 10. The three average lines are cumulative, so each
                // one includes the ones before it.
                decimal averageKizon = averagekyzong / hanyoTishiKeihiNen / 100000;
                decimal averageShinki = averagekzshkishi / hanyoTishiKeihiNen / 100000;
                decimal averageYochi = averagekzshkishych / hanyoTishiKeihiNen / 100000;

                // GOKEI also includes VALUE_KIZON, VALUE_SHINKI and VALUE_YOCHI, while sogaku
                // counts only the two projection amounts. The loop visits every row in dt,
                // including any that SetKeihiData added.
                foreach (DataRow row in dt.Rows)
                {
                    row["GOKEI"] = NullToNumber(row["VALUE_KoshinSeibiGaku"]) +
                        NullToNumber(row["VALUE_JihoSeibiGaku"]) +
                        NullToNumber(row["VALUE_KIZON"]) +
                        NullToNumber(row["VALUE_SHINKI"]) +
                        NullToNumber(row["VALUE_YOCHI"]);

                    sogaku += NullToNumber(row["VALUE_KoshinSeibiGaku"]) + NullToNumber(row["VALUE_JihoSeibiGaku"]);
                    row["VALUE_AVERAGE_KIZON"] = averageKizon;
                    row["VALUE_AVERAGE_KIZON_SHINKI"] = averageKizon + averageShinki;
                    row["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = averageKizon + averageShinki + averageYochi;
                }

                // When only the projection rows carry the amounts, seibiPer1 equals their yearly
                // sum; for example, 2 and 3 over 40 rows give sogaku 200 and seibiPer1 5.
                seibiPer1 = sogaku / syoraiSuikeColumn;

                DataSet ds = new DataSet();
                ds.Merge(dt);

                // Runs after the totals are fixed. Every zero or empty VALUE_ cell becomes DBNull,
                // while GOKEI, NENDO and X_NENDO are left as they are.
                foreach (DataColumn col in ds.Tables[0].Columns)
                {
                    if (col.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            if (NullToNumber(row[col.ColumnName]) == 0)
                            {
                                row[col.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }

                return ds;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Schema of the road graph table: year keys, cost columns, the two projection amounts, the
        /// cumulative averages and GOKEI. All columns are decimal except the label X_NENDO.
        /// </summary>
        private DataTable CreateRoadSuikeiTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("NENDO", typeof(decimal));
            dt.Columns.Add("X_NENDO", typeof(string));
            dt.Columns.Add("VALUE_KIZON", typeof(decimal));
            dt.Columns.Add("VALUE_SHINKI", typeof(decimal));
            dt.Columns.Add("VALUE_YOCHI", typeof(decimal));
            dt.Columns.Add("VALUE_KoshinSeibiGaku", typeof(decimal));
            dt.Columns.Add("VALUE_JihoSeibiGaku", typeof(decimal));
            dt.Columns.Add("VALUE_AVERAGE_KIZON", typeof(decimal));
            dt.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", typeof(decimal));
            dt.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", typeof(decimal));
            dt.Columns.Add("GOKEI", typeof(decimal));

            return dt;

        }
        /// <summary>
        /// Returns one year's amount for an area column: area times unit price, scaled, then
        /// divided by the NENSU of the first M04_HEIKIN_TANKA row. Any missing record, or a zero
        /// NENSU, yields 0. The price lookup uses the class's chosaNendo member, since no year is
        /// passed in, and only the first road row and first price row are read.
        /// </summary>
        private decimal GetRoadSuikeiValue(T501_Road_Soryo roadSoryoDS, string itemName, string heikinTankaCode, bool isUchiwake)
        {
            if (roadSoryoDS == null || roadSoryoDS._T501_Road_Soryo.Count == 0)
            {
                return 0;
            }

            M04_HEIKIN_TANKA heikinTankaDS = GetHeikinTankaData(chosaNendo, heikinTankaCode);

            if (heikinTankaDS == null || heikinTankaDS._M04_HEIKIN_TANKA.Count == 0)
            {
                return 0;
            }
            if (NullToNumber(heikinTankaDS._M04_HEIKIN_TANKA[0]["NENSU"]) == 0) { return 0; }

            T501_Road_Soryo.T501_Road_SoryoRow roadSoryoRow = roadSoryoDS._T501_Road_Soryo[0];

            // Scaling depends on isUchiwake. Example: area 2,000 at price 50,000 gives
            // 100,000,000. With isUchiwake that becomes /1,000 = 100,000, then /NENSU 20 = 5,000.
            // Without it, /1,000,000 = 100, then /100 = 1, then /20 = 0.05.
            decimal res = (NullToNumber(roadSoryoRow[itemName]) * NullToNumber(heikinTankaDS._M04_HEIKIN_TANKA[0]["TANKA"])) / (!isUchiwake ? 1000000 : 1000);
            res /= !isUchiwake ? 100 : 1;
            res = res / NullToNumber(heikinTankaDS._M04_HEIKIN_TANKA[0]["NENSU"]);
            return res;
        }

        /// <summary>
        /// 道路修繕費内訳書２用。（road_syusen_hiを使用しない）
        /// </summary>
        public DataSet GetRoadSuikei2GraphData(decimal chosaNendo, ref decimal sogaku, ref decimal seibiPer1, bool isUchiwake)
        {
            try
            {
                // Follows the same flow as GetRoadSuikeiGraphData, but with seven area columns and
                // price codes 103 to 109. sogaku and GOKEI sum all seven amounts, and the ref
                // outputs are reset first.
                sogaku = 0;
                seibiPer1 = 0;
                decimal TishiKeihiNen = GetHanyo_TishiKeihiNensu();
                decimal syoraiSuikeColumn = GetHanyo_SyoraiSuikeiNen();

                // 諸条件
                T501_Road_Soryo roadSoryoDS;
                roadSoryoDS = new T501_Road_Soryo(GetEntity(connectionString, DBFile));
                roadSoryoDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                T502_Road_Keihi roadKeihiDS = new T502_Road_Keihi(GetEntity(connectionString, DBFile));
                roadKeihiDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                DataTable dt = CreateRoadSuikeiTable2();

                decimal averagekyzong = 0, averagekzshkishi = 0, averagekzshkishych = 0;
                SetKeihiData(dt, roadKeihiDS, TishiKeihiNen, 
                    ref averagekyzong, ref averagekzshkishi, ref averagekzshkishych);

                // Each call yields a constant per-year amount, or 0 when its record or NENSU is
                // missing.
                decimal kokudoGaku = GetRoadSuikeiValue(roadSoryoDS, "KOKUDO_MENSEKI", "103", isUchiwake);
                decimal chihoGaku = GetRoadSuikeiValue(roadSoryoDS, "CHIHO_MENSEKI", "104", isUchiwake);
                decimal kendoGaku = GetRoadSuikeiValue(roadSoryoDS, "KENDO_MENSEKI", "105", isUchiwake);
                decimal shido1Gaku = GetRoadSuikeiValue(roadSoryoDS, "SHIDO1_MENSEKI", "106", isUchiwake);
                decimal shido2Gaku = GetRoadSuikeiValue(roadSoryoDS, "SHIDO2_MENSEKI", "107", isUchiwake);
                decimal sonotaGaku = GetRoadSuikeiValue(roadSoryoDS, "SONOTA_MENSEKI", "108", isUchiwake);
                decimal jihoSeibiGaku = GetRoadSuikeiValue(roadSoryoDS, "JITENHOKOSYA_MENSEKI", "109", isUchiwake);

                for (decimal nendo = chosaNendo; nendo < chosaNendo + syoraiSuikeColumn; nendo++)
                {
                    DataRow row = dt.NewRow();
                    row["NENDO"] = nendo;
                    row["X_NENDO"] = ToNendoForGraph(nendo);
                    row["VALUE_KokudoGaku"] = kokudoGaku;
                    row["VALUE_ChihoGaku"] = chihoGaku;
                    row["VALUE_KendoGaku"] = kendoGaku;
                    row["VALUE_Shido1Gaku"] = shido1Gaku;
                    row["VALUE_Shido2Gaku"] = shido2Gaku;
                    row["VALUE_SonotaGaku"] = sonotaGaku;
                    row["VALUE_JihoSeibiGaku"] = jihoSeibiGaku;
                    dt.Rows.Add(row);
                }

                decimal averageKizon = averagekyzong / TishiKeihiNen / 100000;
                decimal averageShinki = averagekzshkishi / TishiKeihiNen / 100000;
                decimal averageYochi = averagekzshkishych / TishiKeihiNen / 100000;

                foreach (DataRow row in dt.Rows)
                {
                    row["GOKEI"] = NullToNumber(row["VALUE_KokudoGaku"]) +
                        NullToNumber(row["VALUE_ChihoGaku"]) +
                        NullToNumber(row["VALUE_KendoGaku"]) +
                        NullToNumber(row["VALUE_Shido1Gaku"]) +
                        NullToNumber(row["VALUE_Shido2Gaku"]) +
                        NullToNumber(row["VALUE_SonotaGaku"]) +
                        NullToNumber(row["VALUE_JihoSeibiGaku"]) +
                        NullToNumber(row["VALUE_KIZON"]) +
                        NullToNumber(row["VALUE_SHINKI"]) +
                        NullToNumber(row["VALUE_YOCHI"]);

                    sogaku += NullToNumber(row["VALUE_KokudoGaku"]) +
                        NullToNumber(row["VALUE_ChihoGaku"]) +
                        NullToNumber(row["VALUE_KendoGaku"]) +
                        NullToNumber(row["VALUE_Shido1Gaku"]) +
                        NullToNumber(row["VALUE_Shido2Gaku"]) +
                        NullToNumber(row["VALUE_SonotaGaku"]) +
                        NullToNumber(row["VALUE_JihoSeibiGaku"]); ;
                    row["VALUE_AVERAGE_KIZON"] = averageKizon;
                    row["VALUE_AVERAGE_KIZON_SHINKI"] = averageKizon + averageShinki;
                    row["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = averageKizon + averageShinki + averageYochi;

                }

                // seibiPer1 is the average yearly total of the seven amounts over the projection
                // span.
                seibiPer1 = sogaku / syoraiSuikeColumn;

                DataSet ds = new DataSet();
                ds.Merge(dt);

                foreach (DataColumn col in ds.Tables[0].Columns)
                {
                    if (col.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            if (NullToNumber(row[col.ColumnName]) == 0)
                            {
                                row[col.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }

                return ds;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        /// <summary>
        /// The amount columns are declared with SonotaGaku first and KokudoGaku last, then
        /// JihoSeibiGaku. Loops over Columns, such as the DBNull pass, follow this order.
        /// </summary>
        private DataTable CreateRoadSuikeiTable2()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("NENDO", typeof(decimal));
            dt.Columns.Add("X_NENDO", typeof(string));
            dt.Columns.Add("VALUE_KIZON", typeof(decimal));
            dt.Columns.Add("VALUE_SHINKI", typeof(decimal));
            dt.Columns.Add("VALUE_YOCHI", typeof(decimal));
            dt.Columns.Add("VALUE_SonotaGaku", typeof(decimal));
            dt.Columns.Add("VALUE_Shido2Gaku", typeof(decimal));
            dt.Columns.Add("VALUE_Shido1Gaku", typeof(decimal));
            dt.Columns.Add("VALUE_KendoGaku", typeof(decimal));
            dt.Columns.Add("VALUE_ChihoGaku", typeof(decimal));
            dt.Columns.Add("VALUE_KokudoGaku", typeof(decimal));
            dt.Columns.Add("VALUE_JihoSeibiGaku", typeof(decimal));
            dt.Columns.Add("VALUE_AVERAGE_KIZON", typeof(decimal));
            dt.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", typeof(decimal));
            dt.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", typeof(decimal));
            dt.Columns.Add("GOKEI", typeof(decimal));

            return dt;

        }

        /// <summary>
        /// Returns the survey-year G701 rows padded to a continuous year axis. Every year from 1950
        /// up to chosaNendo - 1 gets a row with an X_NENDO label, the first one prefixed with ～,
        /// and one NENDO 9999 row is added, with everything sorted by NENDO. An empty result is
        /// returned unchanged, without padding, and zero VALUE_ cells become DBNull.
        /// </summary>
        public G701_JyosuiNendoKankei GetJyosuiNendoEnchoGraphData(decimal chosaNendo)
        {
            try
            {
                G701_JyosuiNendoKankei ds = new G701_JyosuiNendoKankei(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (ds == null || ds._G701_JyosuiNendoKankei.Count == 0)
                {
                    return ds;
                }

                // Example: with data for only one year inside the range, that row is relabelled
                // and every other year gets a new row. If chosaNendo is 1950 or less, no year rows
                // are touched.
                for (decimal nendo = 1950; nendo < chosaNendo; nendo++)
                {
                    DataRow[] rows = ds._G701_JyosuiNendoKankei.Select(string.Format("NENDO = {0}", nendo));

                    if (rows.Length > 0)
                    {
                        // The cast requires NENDO to be stored as a decimal.
                        rows[0]["X_NENDO"] = ToNendoForGraph((decimal)(rows[0]["NENDO"]));

                        if (nendo == 1950)
                        {
                            rows[0]["X_NENDO"] = "～" + rows[0]["X_NENDO"];
                        }
                    }
                    else
                    {
                        G701_JyosuiNendoKankei.G701_JyosuiNendoKankeiRow row = ds._G701_JyosuiNendoKankei.NewG701_JyosuiNendoKankeiRow();
                        // Added rows carry only CHOSA_NENDO, NENDO and the label; their VALUE_
                        // cells stay empty.
                        row.CHOSA_NENDO = chosaNendo;
                        row.X_NENDO = ToNendoForGraph(nendo);
                        row["NENDO"] = nendo;

                        if (nendo == 1950)
                        {
                            row.X_NENDO = "～" + row.X_NENDO;
                        }

                        ds._G701_JyosuiNendoKankei.AddG701_JyosuiNendoKankeiRow(row);
                    }
                }

                // An existing 9999 row is relabelled; otherwise row3 is added. row3 is built
                // either way but only added when none exists, so this step never adds a second
                // 9999 row.
                DataRow[] row2 = ds._G701_JyosuiNendoKankei.Select(string.Format("NENDO = 9999"));

                if (row2.Length > 0)
                {
                    row2[0]["X_NENDO"] = ToNendoForGraph((decimal)(row2[0]["NENDO"]));
                }

                G701_JyosuiNendoKankei.G701_JyosuiNendoKankeiRow row3 = ds._G701_JyosuiNendoKankei.NewG701_JyosuiNendoKankeiRow();
                row3.CHOSA_NENDO = chosaNendo;
                row3.X_NENDO = ToNendoForGraph(9999);
                row3["NENDO"] = 9999m;
                if (row2.Length == 0)
                {
                    ds._G701_JyosuiNendoKankei.AddG701_JyosuiNendoKankeiRow(row3);
                }


                // Sorting by NENDO places the added rows among the loaded ones and puts the 9999
                // row after every smaller year. ToTable copies the rows in that order, and Clone
                // gives an empty typed set with the same schema to merge them into.
                ds._G701_JyosuiNendoKankei.DefaultView.Sort = "NENDO";
                DataTable dt = ds._G701_JyosuiNendoKankei.DefaultView.ToTable();
                G701_JyosuiNendoKankei newds = (G701_JyosuiNendoKankei)ds.Clone();
                newds.Merge(dt);

                foreach (DataColumn col in newds.Tables[0].Columns)
                {
                    if (col.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (G701_JyosuiNendoKankei.G701_JyosuiNendoKankeiRow row in newds._G701_JyosuiNendoKankei)
                        {
                            if (NullToNumber(row[col.ColumnName]) == 0)
                            {
                                row[col.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }

                return newds;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Builds the jyosui projection. Each year gets a constant average amount from pipe
        /// quantities and a facility amount derived from two GetKokyoSuikeiGraphData results, plus
        /// GOKEI and the cumulative averages as in the road methods. jyosuiSogaku ends as the pipe
        /// total plus the per-year totals from GetJyoGesuidoSoShisetuGaku. sogaku40 sums both
        /// per-year amounts over all rows, and seibiPerYear is that sum divided by the span.
        /// </summary>
        public DataSet GetJyosuiSuikeiGraphData(decimal chosaNendo, ref decimal jyosuiSogaku, ref decimal sogaku40, ref decimal seibiPerYear, bool isUchiwake)
        {
            try
            {
                const string KANKEI_HAAKU_CD = "201"; ;
                jyosuiSogaku = 0;
                sogaku40 = 0;
                seibiPerYear = 0;
                decimal hanyoTishiKeihiNen = GetHanyo_TishiKeihiNensu();
                decimal syoraiSuikeiNen = GetHanyo_SyoraiSuikeiNen();

                M05_HEIKIN_TANKA_JYOSUI heikinTankaDS = GetHeikinTankaJyosuiData(chosaNendo);

                T702_Jyosui_KankeiHaaku kankeiHaakuDS;
                kankeiHaakuDS = new T702_Jyosui_KankeiHaaku(GetEntity(connectionString, DBFile));
                kankeiHaakuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                T704_Jyosui_Keihi jyosuiKeihiDS;
                jyosuiKeihiDS = new T704_Jyosui_Keihi(GetEntity(connectionString, DBFile));
                jyosuiKeihiDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                DataTable dt = CreateJyosuiSuikeiTable();

                decimal averagekyzong = 0, averagekzshkishi = 0, averagekzshkishych = 0;
                SetKeihiData(dt, jyosuiKeihiDS, hanyoTishiKeihiNen, 
                    ref averagekyzong, ref averagekzshkishi, ref averagekzshkishych);

                decimal heikinSeibiGaku = 0;

                // Only the first haaku row is used; with none, the average amount stays 0.
                // GetJyosuiSuikeiValue overwrites jyosuiSogaku, so it must run before the per-year
                // additions below.
                if (kankeiHaakuDS != null && kankeiHaakuDS.Tables[0].Rows.Count > 0)
                {
                    heikinSeibiGaku = GetJyosuiSuikeiValue(kankeiHaakuDS.Tables[0].Rows[0], heikinTankaDS, ref jyosuiSogaku, isUchiwake);
                }

                // hyojiKeta is set only when isUchiwake is true; otherwise the field keeps
                // whatever value an earlier call left on the instance.
                if (isUchiwake)
                {
                    hyojiKeta = 1000;
                }
                // GetKokyoSuikeiGraphData is called twice, each time right after
                // kokyoShisetsu_chikunendobetsuDS is replaced. The first call follows Fill; the
                // second follows FillFromPlant, whose table is renamed JYOSUI_PLANT. Keep each
                // fill directly before its call.
                kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(GetEntity(connectionString, DBFile));
                kokyoShisetsu_chikunendobetsuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo,
                    false, KANKEI_HAAKU_CD, daiburui_KyokyuShisetsu, "");

                DataSet dsbefor = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);

                kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(GetEntity(connectionString, DBFile));
                kokyoShisetsu_chikunendobetsuDS.FillFromPlant(jigyosyaID, kanriSyubetsuID, chosaNendo, KANKEI_HAAKU_CD, daiburui_KyokyuShisetsu);
                kokyoShisetsu_chikunendobetsuDS._WK_ChikunenbetsuData.TableName = "JYOSUI_PLANT";

                DataSet dsplant = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);
                for (decimal nendo = chosaNendo; nendo < chosaNendo + syoraiSuikeiNen; nendo++)
                {
                    DataRow row = dt.NewRow();
                    row["NENDO"] = nendo;
                    row["X_NENDO"] = ToNendoForGraph(nendo);
                    row["VALUE_HeikinSeibiGaku"] = heikinSeibiGaku;
                    // The new row's cell is still empty, so NullToNumber gives 0 and the cell
                    // holds just that year's facility amount.
                    row["VALUE_JyosuidoGaku"] = NullToNumber(row["VALUE_JyosuidoGaku"]) + GetJyoGesuidoShisetuGaku(nendo, dsbefor, dsplant);
                    // Each year's total adds to the pipe total already stored in jyosuiSogaku.
                    jyosuiSogaku += GetJyoGesuidoSoShisetuGaku(nendo, dsbefor, dsplant);
                    dt.Rows.Add(row);
                }

                decimal averageKizon = averagekyzong / hanyoTishiKeihiNen / 100000;
                decimal averageShinki = averagekzshkishi / hanyoTishiKeihiNen / 100000;
                decimal averageYochi = averagekzshkishych / hanyoTishiKeihiNen / 100000;

                foreach (DataRow row in dt.Rows)
                {
                    row["GOKEI"] = NullToNumber(row["VALUE_HeikinSeibiGaku"]) +
                        NullToNumber(row["VALUE_JyosuidoGaku"]) +
                        NullToNumber(row["VALUE_KIZON"]) +
                        NullToNumber(row["VALUE_SHINKI"]) +
                        NullToNumber(row["VALUE_YOCHI"]);

                    sogaku40 += NullToNumber(row["VALUE_HeikinSeibiGaku"]) + NullToNumber(row["VALUE_JyosuidoGaku"]);
                    row["VALUE_AVERAGE_KIZON"] = averageKizon;
                    row["VALUE_AVERAGE_KIZON_SHINKI"] = averageKizon + averageShinki;
                    row["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = averageKizon + averageShinki + averageYochi;

                }

                // Example: an average amount of 3 plus facility amounts summing 80 over 40 years
                // gives sogaku40 = 200 and seibiPerYear = 5.
                seibiPerYear = sogaku40 / syoraiSuikeiNen;

                DataSet ds = new DataSet();
                ds.Merge(dt);

                foreach (DataColumn col in ds.Tables[0].Columns)
                {
                    if (col.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            if (NullToNumber(row[col.ColumnName]) == 0)
                            {
                                row[col.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }

                return ds;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        /// <summary>
        /// Schema of the jyosui graph table. It has the same layout as the road table, with
        /// HeikinSeibiGaku and JyosuidoGaku as the amounts.
        /// </summary>
        private DataTable CreateJyosuiSuikeiTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("NENDO", typeof(decimal));
            dt.Columns.Add("X_NENDO", typeof(string));
            dt.Columns.Add("VALUE_KIZON", typeof(decimal));
            dt.Columns.Add("VALUE_SHINKI", typeof(decimal));
            dt.Columns.Add("VALUE_YOCHI", typeof(decimal));
            dt.Columns.Add("VALUE_HeikinSeibiGaku", typeof(decimal));
            dt.Columns.Add("VALUE_JyosuidoGaku", typeof(decimal));
            dt.Columns.Add("VALUE_AVERAGE_KIZON", typeof(decimal));
            dt.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", typeof(decimal));
            dt.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", typeof(decimal));
            dt.Columns.Add("GOKEI", typeof(decimal));

            return dt;

        }
        /// <summary>
        /// Sums quantity times unit price over every DOSUIKAN_, SOSUIKAN_ and HAISUIKAN_ column of
        /// the haaku row. Each price comes from the same-named column of the first M05 row, so the
        /// price table must have every such column. Missing price records or a zero NENSU return 0
        /// and leave jyosuiSogaku untouched. Price record 301 is looked up with the class's
        /// chosaNendo member.
        /// </summary>
        private decimal GetJyosuiSuikeiValue(DataRow kankeiHaakuRow, Kokyosuikei.Entity.Master.M05_HEIKIN_TANKA_JYOSUI heikinTankaDS, ref decimal jyosuiSogaku, bool isUchiwake)
        {
            if (heikinTankaDS == null || heikinTankaDS._M05_HEIKIN_TANKA_JYOSUI.Count == 0)
            {
                return 0;
            }

            M04_HEIKIN_TANKA wkHeikinTankaDS = GetHeikinTankaData(chosaNendo, "301");

            if (wkHeikinTankaDS == null || wkHeikinTankaDS._M04_HEIKIN_TANKA.Count == 0)
            {
                return 0;
            }
            if (NullToNumber(wkHeikinTankaDS._M04_HEIKIN_TANKA[0]["NENSU"]) == 0) { return 0; }

            // This local divisor shadows the hyojiKeta field: it is 1000 without isUchiwake and 1
            // with it.
            decimal hyojiKeta = (!isUchiwake ? 1000 : 1);

            decimal sogaku = 0;

            for (int index = 0; index < kankeiHaakuRow.Table.Columns.Count; index++)
            {
                string colName = kankeiHaakuRow.Table.Columns[index].ColumnName;

                if (colName.IndexOf("DOSUIKAN_") > -1 || colName.IndexOf("SOSUIKAN_") > -1 || colName.IndexOf("HAISUIKAN_") > -1)
                {
                    sogaku += (NullToNumber(kankeiHaakuRow[colName]) * NullToNumber(heikinTankaDS._M05_HEIKIN_TANKA_JYOSUI[0][colName])) / hyojiKeta;
                }
            }

            // jyosuiSogaku gets the total before the division by NENSU, and the return value is
            // the yearly share. Example: quantity 400 at price 30,000 is 12,000,000. With
            // isUchiwake that is the total, or 300,000 per year over NENSU 40. Without it, the sum
            // is 12,000, giving a total of 120 and 3 per year.
            sogaku = sogaku / (!isUchiwake ? 100 : 1);
            jyosuiSogaku = sogaku;
            sogaku = sogaku / NullToNumber(wkHeikinTankaDS._M04_HEIKIN_TANKA[0]["NENSU"]);

            return sogaku;
        }

    }
}
