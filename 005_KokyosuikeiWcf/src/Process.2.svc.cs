/*
 * Builds the data sets behind the public-facility reports and charts. These are an Excel-style
 * table of area by category and building year, area sums under several building-year conditions,
 * G204_KokyoTaishin bar and pie data, and a long-term cost projection that combines past spending,
 * projected renewal costs and population. Most public methods load an entity through
 * base.GetEntity using the shared connection settings and the jigyosyaID/kanriSyubetsuID fields,
 * then reshape the rows into DataTables; most also log through LogOutput and rethrow.
 * GetKokyoSuishinGraphData drives the projection: it fills kokyoShisetsu_chikunendobetsuDS and
 * then calls GetKokyoSuikeiGraphData. That helper sets the legend strings, the Daikibo2/Tatekae2
 * flags and the window fields AddKokyoSuikeiValue relies on, so those fields are read only after
 * it returns.
 */
namespace Kokyosuikei.Wcf {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using Torlafen.Framework2010;
    using Torlafen.Framework2010.WcfBase;
    using Torlafen.Framework2010.Entity;
    using Torlafen.Framework2010.Utility;
    using Kokyosuikei.Entity;
    using Kokyosuikei.Entity.Table;
    using Kokyosuikei.Entity.Master;
    using Kokyosuikei.Entity.Graph;
    using Kokyosuikei.Entity.Work;

    public partial class Process : WcfBase, IProcess {

        // <参照用>
        public DataSet GetKokyoChikunenbetsuUchiwakeData(decimal chosaNendo, M91_HANYO daiBunruiDS, int selectTaishin, DataSet excelOutputDS
            , DataSet daibunruiNameDS, string gokeiTitle) {
            // Fills excelOutputDS.Tables[0] in place and returns a new DataSet holding a merged
            // copy of it. For each category in daiBunruiDS it appends a header row with the
            // category name, then as many rows as needed to list every facility under columns
            // keyed by building year, then a "計" row with that category's per-year totals. A final
            // gokeiTitle row holds the totals across all categories.
            try {
                decimal tishiKijyun = GetHanyo_TishiKijyun();

                G203_KokyoChikunenbetsu kokyoChikunnenbetsuDS = new G203_KokyoChikunenbetsu(base.GetEntity(connectionString, DBFile));
                // The setting from GetHanyo_TishiKijyun and selectTaishin are forwarded unchanged,
                // and both trailing flags are passed as true.
                kokyoChikunnenbetsuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo, daiBunruiDS, tishiKijyun, selectTaishin, true, true);

                if (kokyoChikunnenbetsuDS == null) {
                    return null;
                }

                DataTable outputTbl = excelOutputDS.Tables[0];

                // Collects per-year totals across all categories while the loop runs; it is added
                // only after every category, so it ends up as the last row.
                DataRow allSummaryRow = outputTbl.NewRow();

                foreach (M91_HANYO.M91_HANYORow tmpRow1 in daiBunruiDS._M91_HANYO) {
                    // 1行目
                    DataRow firstRow = outputTbl.NewRow();
                    // NO is the 1-based position at the moment the row is added, so rows are
                    // numbered in insertion order.
                    firstRow["NO"] = outputTbl.Rows.Count + 1;
                    firstRow["DAIBUNRUI_CD"] = tmpRow1["DATA_CD"];
                    firstRow["EXCEL_DAIBUNRUI"] = GetDaibunruiName(daibunruiNameDS, NullToString(tmpRow1["DATA_CD"]));

                    outputTbl.Rows.Add(firstRow);

                    // 合計行
                    DataRow totalRow = outputTbl.NewRow();

                    // Only the data rows of the current category are walked.
                    DataRow[] rows = kokyoChikunnenbetsuDS._G203_KokyoChikunenbetsu.Select(string.Format("DAIBUNRUI_CD = '{0}'", (string)tmpRow1["DATA_CD"]));
                    foreach (DataRow tmpRow2 in rows) {
                        string yearKey = tmpRow2["KENCHIKU_NENDO"].ToString();
                        // Rows whose building year has no column in the output layout, or whose
                        // VALUE is null, are skipped, so they count toward neither the listing nor
                        // the totals.
                        if (outputTbl.Columns.Contains("EXCEL_SHISETSU_NAME_" + yearKey) && tmpRow2["VALUE"] != DBNull.Value) {

                            DataRow outputTblRow = null;

                            // Finds the lowest-numbered row of this category whose cell for this
                            // year is still empty, so facilities of one year stack downward.
                            // Example: two facilities in year A and one in year B put the first A
                            // and the B into the header row, and the second A into a new row.
                            DataRow[] nullRows = outputTbl.Select(string.Format("DAIBUNRUI_CD = '{0}' AND EXCEL_SHISETSU_NAME_{1} is null", (string)tmpRow1["DATA_CD"], yearKey), "NO");
                            if (nullRows.Length == 0) {
                                // No free cell exists for this year, so a continuation row with an
                                // empty label is appended; later facilities of other years can
                                // fill its empty cells too.
                                firstRow = outputTbl.NewRow();
                                firstRow["NO"] = outputTbl.Rows.Count + 1;
                                firstRow["DAIBUNRUI_CD"] = tmpRow1["DATA_CD"];
                                firstRow["EXCEL_DAIBUNRUI"] = string.Empty;
                                outputTbl.Rows.Add(firstRow);
                                outputTblRow = firstRow;
                            } else {
                                outputTblRow = nullRows[0];
                            }

                            outputTblRow["EXCEL_SHISETSU_NAME_" + yearKey] = tmpRow2["SHISETSU_NAME"];
                            outputTblRow["EXCEL_TATEMONO_" + yearKey] = tmpRow2["TATEMONO"];
                            outputTblRow["EXCEL_SHIKICHI_MENSEKI_" + yearKey] = tmpRow2["VALUE"];

                            // The same value is added both to the category total and to the grand
                            // total; each total cell starts out empty and is read through
                            // NullToNumber before adding.
                            totalRow["EXCEL_SHIKICHI_MENSEKI_" + yearKey] = NullToNumber(totalRow["EXCEL_SHIKICHI_MENSEKI_" + yearKey])
                                + NullToNumber(tmpRow2["VALUE"]);

                            allSummaryRow["EXCEL_SHIKICHI_MENSEKI_" + yearKey] = NullToNumber(allSummaryRow["EXCEL_SHIKICHI_MENSEKI_" + yearKey])
                                + NullToNumber(tmpRow2["VALUE"]);
                        }
                    }

                    // The total row is numbered only now, after all continuation rows, so it
                    // follows them in NO order.
                    totalRow["NO"] = outputTbl.Rows.Count + 1;
                    // The code column holds "計" rather than a real code, so the Select calls that
                    // filter by a category code never pick up this row.
                    totalRow["DAIBUNRUI_CD"] = "計";
                    totalRow["EXCEL_DAIBUNRUI"] = "計";

                    outputTbl.Rows.Add(totalRow);
                }

                // 合計行の作成
                allSummaryRow["NO"] = outputTbl.Rows.Count + 1;
                // gokeiTitle goes into both the code column and the label column of the
                // grand-total row.
                allSummaryRow["DAIBUNRUI_CD"] = gokeiTitle;
                allSummaryRow["EXCEL_DAIBUNRUI"] = gokeiTitle;

                outputTbl.Rows.Add(allSummaryRow);

                DataSet rtnDataSet = new DataSet();
                // Merge copies the table's schema and rows into a fresh DataSet for the caller.
                rtnDataSet.Merge(outputTbl);

                return rtnDataSet;
            } catch (Exception ex) {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Looks up a label by DAIBUNRUI_CD in the first table of daibunruiNameDS. A null dataset
        /// or no match gives an empty string; if there are duplicates, the first selected row wins.
        /// </summary>
        private string GetDaibunruiName(DataSet daibunruiNameDS, string code) {
            if (daibunruiNameDS == null) {
                return string.Empty;
            }

            DataRow[] rows = daibunruiNameDS.Tables[0].Select((string.Format("DAIBUNRUI_CD = '{0}'", code)));
            if (rows.Length == 0) {
                return string.Empty;
            }

            return NullToString(rows[0]["DAIBUNRUI"]);
        }


        // </参照用>

        // <縦覧グラフ用>
        public decimal GetSumMenseki(decimal chosaNendo, M91_HANYO daiBunruiDS) {
            try {
                // The fragment compares KENCHIKU_NENDO with the @CHOSA_NENDO parameter. Under SQL
                // comparison rules a NULL year is not less than anything, so rows without a year
                // are left out of this sum.
                string tishiKijyunNendo = " AND   KENCHIKU_NENDO < @CHOSA_NENDO ";

                G203_KokyoChikunenbetsu graphDS = new G203_KokyoChikunenbetsu(GetEntity(connectionString, DBFile));
                // The four sum methods differ only in the condition fragment handed to
                // G203_KokyoChikunenbetsu.GetSumMenseki.
                return graphDS.GetSumMenseki(jigyosyaID, kanriSyubetsuID, chosaNendo, daiBunruiDS, tishiKijyunNendo);
            } catch (Exception ex) {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        public decimal GetSumMensekiPlusFumei(decimal chosaNendo, M91_HANYO daiBunruiDS) {
            try {
                // The CASE maps a NULL building year to 0, which is below any survey year, so rows
                // with an unknown year are counted together with the older ones.
                string tishiKijyunNendo = " AND (CASE WHEN KENCHIKU_NENDO IS NULL THEN 0 ELSE KENCHIKU_NENDO END) < @CHOSA_NENDO ";

                G203_KokyoChikunenbetsu graphDS = new G203_KokyoChikunenbetsu(GetEntity(connectionString, DBFile));
                return graphDS.GetSumMenseki(jigyosyaID, kanriSyubetsuID, chosaNendo, daiBunruiDS, tishiKijyunNendo);
            } catch (Exception ex) {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        public decimal GetSumMensekiFrom1982(decimal chosaNendo, M91_HANYO daiBunruiDS) {
            try {
                decimal tishiKijyun = GetHanyo_TishiKijyun();
                string tishiKijyunNendo = " AND   KENCHIKU_NENDO < @CHOSA_NENDO ";
                // Adds a lower bound one above the configured value. For a setting of 1981 the
                // fragment gains KENCHIKU_NENDO >= 1982, so only years after the setting and
                // before the survey year are summed. The number is written into the SQL text
                // through string.Format.
                tishiKijyunNendo += string.Format(" AND   KENCHIKU_NENDO >= {0} ", tishiKijyun + 1);

                G203_KokyoChikunenbetsu graphDS = new G203_KokyoChikunenbetsu(GetEntity(connectionString, DBFile));
                return graphDS.GetSumMenseki(jigyosyaID, kanriSyubetsuID, chosaNendo, daiBunruiDS, tishiKijyunNendo);
            } catch (Exception ex) {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        public decimal GetSumMensekiFumei(decimal chosaNendo, M91_HANYO daiBunruiDS) {
            try {
                // Counts only rows whose building year is NULL or 0; this fragment places no bound
                // on the survey year.
                string tishiKijyunNendo = " AND (CASE WHEN KENCHIKU_NENDO IS NULL THEN 0 ELSE KENCHIKU_NENDO END) = 0 ";

                G203_KokyoChikunenbetsu graphDS = new G203_KokyoChikunenbetsu(GetEntity(connectionString, DBFile));
                return graphDS.GetSumMenseki(jigyosyaID, kanriSyubetsuID, chosaNendo, daiBunruiDS, tishiKijyunNendo);
            } catch (Exception ex) {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Rewrites the given dataset in place so its axis shows replacement years. Each
        /// KENCHIKU_NENDO moves forward by the interval from GetTatekaeKoshinNensu and X_NENDO is
        /// relabelled. Calling it twice on the same rows shifts them twice. Unlike its neighbours,
        /// it has no try/catch.
        /// </summary>
        public void GetKokyoChikunenbetsuTatekaeJikiGraphData(G203_KokyoChikunenbetsu kokyoChikunenbetsuDS) {
            decimal tatekaeKijyunNensu = GetTatekaeKoshinNensu();

            foreach (G203_KokyoChikunenbetsu.G203_KokyoChikunenbetsuRow graphRow in kokyoChikunenbetsuDS._G203_KokyoChikunenbetsu) {
                graphRow.KENCHIKU_NENDO = graphRow.KENCHIKU_NENDO + tatekaeKijyunNensu;
                graphRow.X_NENDO = ToNendoForGraph(graphRow.KENCHIKU_NENDO);

                // Only the row that started at startChosaNendo gets the "～" prefix. Example: with
                // an interval of 60, that row now sits at startChosaNendo + 60 and is labelled "～"
                // followed by that year's label.
                if (graphRow.KENCHIKU_NENDO == startChosaNendo + tatekaeKijyunNensu) {
                    graphRow.X_NENDO = "～" + graphRow.X_NENDO;
                }
            }
        }

        public G204_KokyoTaishin GetKokyoTaishinGraphData(decimal chosaNendo, M91_HANYO daiBunruiDS) {
            try {
                decimal tishiKijyun = GetHanyo_TishiKijyun();

                // The category set used for the query comes from GetHanyo_DaiBunruiForTaishin,
                // replacing the caller's argument.
                daiBunruiDS = GetHanyo_DaiBunruiForTaishin();



                G204_KokyoTaishin graphDS = new G204_KokyoTaishin(base.GetEntity(connectionString, DBFile));
                graphDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo, daiBunruiDS, tishiKijyun);

                // Ensures a row exists for every year from startChosaNendo to chosaNendo − 1.
                // Existing rows get their label and missing years get an empty row, so the axis
                // has no gaps. Only the first row found for a year is relabelled.
                for (decimal nendo = startChosaNendo ; nendo < chosaNendo; nendo++) {
                    DataRow[] rows = graphDS._G204_KokyoTaishin.Select(string.Format("KENCHIKU_NENDO = {0}", nendo));
                    if (rows.Length > 0) {
                        rows[0]["X_NENDO"] = ToNendoForGraph((decimal)rows[0]["KENCHIKU_NENDO"]);
                        if (nendo == startChosaNendo) {
                            rows[0]["X_NENDO"] = "～" + rows[0]["X_NENDO"];
                        }
                    } else {
                        G204_KokyoTaishin.G204_KokyoTaishinRow newRow = graphDS._G204_KokyoTaishin.NewG204_KokyoTaishinRow();
                        newRow.KENCHIKU_NENDO = nendo;
                        newRow.X_NENDO = ToNendoForGraph(nendo);
                        if (nendo == startChosaNendo) {
                            newRow.X_NENDO = "～" + newRow.X_NENDO;
                        }

                        graphDS._G204_KokyoTaishin.AddG204_KokyoTaishinRow(newRow);
                    }
                }

                // Newly added rows sit at the end of the table, so sorting by year through the
                // default view and copying with ToTable puts them in order.
                graphDS._G204_KokyoTaishin.DefaultView.Sort = "KENCHIKU_NENDO";
                DataTable graphTable = graphDS._G204_KokyoTaishin.DefaultView.ToTable();

                // Clone copies only the typed schema; merging the sorted table into it gives a
                // typed dataset in sorted row order.
                G204_KokyoTaishin newGraphDS = (G204_KokyoTaishin)graphDS.Clone();
                newGraphDS.Merge(graphTable);

                // Every VALUE_ cell that NullToNumber reads as zero is set to DBNull, so the
                // series carry no zero points.
                foreach (DataColumn col in newGraphDS.Tables[0].Columns) {
                    if (col.ColumnName.IndexOf("VALUE_") >= 0) {
                        foreach (G204_KokyoTaishin.G204_KokyoTaishinRow row in newGraphDS._G204_KokyoTaishin) {
                            if (NullToNumber(row[col.ColumnName]) == 0) {
                                row[col.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }

                return newGraphDS;
            } catch (Exception ex) {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// The kanriSyubetsuID parameter hides the field of the same name, so FillForPie gets the
        /// caller's value, while jigyosyaID still comes from the field.
        /// </summary>
        public G204_KokyoTaishin GetKokyoTaishinGraphDataForPie(string kanriSyubetsuID, decimal chosaNendo, M91_HANYO daiBunruiDS) {
            try {
                decimal tishiKijyun = GetHanyo_TishiKijyun();

                daiBunruiDS = GetHanyo_DaiBunruiForTaishin();



                G204_KokyoTaishin graphDS = new G204_KokyoTaishin(base.GetEntity(connectionString, DBFile));
                graphDS.FillForPie(jigyosyaID, kanriSyubetsuID, chosaNendo, daiBunruiDS, tishiKijyun);

                // An empty result is returned as is, before any label is computed.
                if (graphDS == null || graphDS._G204_KokyoTaishin.Count == 0) {
                    return graphDS;
                }

                // Two passes label two groups separately: codes 001 and 002, then all other codes.
                // Each group's LABEL_VALUE percentages therefore add up to 100 on their own.
                for (int loop = 0; loop <= 1; loop++) {
                    string filter = string.Empty;
                    if (loop == 0) {
                        filter = "CODE IN('001', '002')";
                    } else {
                        filter = "CODE NOT IN('001', '002')";
                    }

                    // Rows come sorted by VALUE descending, so rows[0] is the largest slice of the
                    // group.
                    DataRow[] rows = graphDS._G204_KokyoTaishin.Select(filter, "VALUE desc");
                    decimal sumCount = 0;
                    // Compute returns DBNull when no row matches the filter; that case and a zero
                    // sum both leave sumCount at 0.
                    object sum = graphDS._G204_KokyoTaishin.Compute("sum(VALUE)", filter);
                    if (sum != null && sum != DBNull.Value) {
                        sumCount = decimal.Parse(sum.ToString());
                    }

                    // A group that sums to zero keeps no labels, and the other group is still
                    // labelled.
                    if (sumCount == 0) {
                        // 対象がない場合
                        continue;
                    }

                    decimal totalPersent = 0;

                    for (int i = 0; i < rows.Length; i++) {
                        DataRow row = rows[i];
                        // Gives each row's share of the group in percent. A nonzero share under
                        // 0.05 would round to 0.0, so it is raised to 0.1 to stay visible.
                        decimal value = NullToNumber(row["VALUE"]) / sumCount * 100;
                        if (value < (decimal)0.05 && value != 0) {
                            value = (decimal)0.1;
                        }

                        // Math.Round on a decimal uses round-half-to-even, so 12.25 becomes 12.2.
                        row["LABEL_VALUE"] = Math.Round(value, 1);
                        totalPersent += (decimal)row["LABEL_VALUE"];
                    }

                    // The rounding remainder goes to the largest slice. Example: three equal
                    // values give 33.3 each and totalPersent 99.9, so rows[0] becomes 33.4. Slices
                    // raised to 0.1 can make the remainder negative, which takes from the largest
                    // slice.
                    rows[0]["LABEL_VALUE"] = NullToNumber(rows[0]["LABEL_VALUE"]) + (100 - totalPersent);
                }

                return graphDS;
            } catch (Exception ex) {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        // </縦覧グラフ用>

        #region 見直し検討対象

        // グラフ用
        public DataSet GetKokyoSuishinGraphData(decimal chosaNendo, string syokanka, bool isShowJinko, ref decimal sogaku
            , ref decimal shisan, ref string legends_daikibo31TO50, ref string legends_tatekae61, decimal daikiboKijyunNensu = 0M, decimal tatekaeKijyunNensu = 0M) {
            try {
                // Reads the number of past years averaged for spending; the next line reads the
                // number of projection years.
                decimal toshiKeihiNensu = GetHanyo_TishiKeihiNensu();

                decimal sukeiNen = GetHanyo_SyoraiSuikeiNen();

                // A zero argument, which is the default, means the configured renewal intervals
                // are used.
                if (daikiboKijyunNensu == 0) {
                    daikiboKijyunNensu = GetDaikiboKoshinNensu();
                }

                if (tatekaeKijyunNensu == 0) {
                    tatekaeKijyunNensu = GetTatekaeKoshinNensu();
                }

                // nendoHenkoKikan later decides whether the 31–50 backlog column is kept. Example:
                // intervals of 30 and 60 give 60 − 30 − 10 = 20.
                decimal nendoHenkoKikan = tatekaeKijyunNensu - daikiboKijyunNensu - 10; // 10：厳密なし

                WK_KOKYO_KEIHI gesuiKeihiDS = new WK_KOKYO_KEIHI(base.GetEntity(connectionString, DBFile));
                gesuiKeihiDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // Stored in a shared field because GetKokyoSuikeiGraphData reads the facilities
                // from it, so it must be filled before that call.
                kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(base.GetEntity(connectionString, DBFile));
                kokyoShisetsu_chikunendobetsuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo, syokanka, false);

                DataSet jinkoSuikeiDS = null;
                if (isShowJinko == true) {
                    jinkoSuikeiDS = GetJinkoSyoraiData(chosaNendo, sukeiNen);
                }

                // VALUE_JINKO exists only when isShowJinko is true, which matches the later guard
                // on jinkoSuikeiDS.
                DataTable graphTable = CreateKokyoSuishinTable(isShowJinko);

                decimal totalKizon = 0;
                decimal totalShinki = 0;
                decimal totalYochi = 0;

                // Adds one row per past year with spending values and passes the raw spending sums
                // back through the ref totals.
                SetKeihiData(graphTable, gesuiKeihiDS, toshiKeihiNensu, ref totalKizon, ref totalShinki, ref totalYochi);

                // Runs the projection in total mode, one row per year. The call also sets the
                // legend texts and the Daikibo2/Tatekae2 flags read below, so those reads must
                // stay after it.
                DataSet kokyoSuikeiDS = GetKokyoSuikeiGraphData(chosaNendo, false, daikiboKijyunNensu, tatekaeKijyunNensu);

                legends_daikibo31TO50 = kokyoShisetsu_legends_daikibo31TO50;
                legends_tatekae61 = kokyoShisetsu_legends_tatekae61;

                // 処理年度データ処理
                for (decimal year = chosaNendo; year < chosaNendo + sukeiNen; year++) {
                    // Only projection years that have a row in the projection are appended, placed
                    // after the past-year rows.
                    DataRow[] rows = kokyoSuikeiDS.Tables[0].Select("NENDO = " + year);

                    if (rows.Length == 0) {
                        continue;
                    }

                    DataRow graphRow = graphTable.NewRow();

                    graphRow["NENDO"] = year;
                    graphRow["X_NENDO"] = ToNendoForGraph(year);

                    // Renewals counted from a recorded renovation year (VALUE_Daikibo_Plus) are
                    // merged into the plain renovation series, since this table has no column of
                    // its own for them.
                    graphRow["VALUE_Daikibo"] = NullToNumber(rows[0]["VALUE_Daikibo"]) + NullToNumber(rows[0]["VALUE_Daikibo_Plus"]);
                    graphRow["VALUE_Daikibo2"] = rows[0]["VALUE_Daikibo2"];
                    graphRow["VALUE_Daikibo31TO50"] = rows[0]["VALUE_Daikibo31TO50"];
                    graphRow["VALUE_Tatekae"] = rows[0]["VALUE_Tatekae"];
                    graphRow["VALUE_Tatekae2"] = rows[0]["VALUE_Tatekae2"];
                    graphRow["VALUE_Tatekae61"] = rows[0]["VALUE_Tatekae61"];

                    // sogaku is added to, not reset, so the caller's starting value is included.
                    // Only projected renewal costs count here, not past spending.
                    sogaku += NullToNumber(graphRow["VALUE_Daikibo"])
                        + NullToNumber(graphRow["VALUE_Daikibo2"])
                        + NullToNumber(graphRow["VALUE_Daikibo31TO50"])
                        + NullToNumber(graphRow["VALUE_Tatekae"])
                        + NullToNumber(graphRow["VALUE_Tatekae2"])
                        + NullToNumber(graphRow["VALUE_Tatekae61"]);

                    graphTable.Rows.Add(graphRow);
                }

                // The averages are taken from the raw sums and divided by 100000, the same scale
                // as the per-year spending values. A zero setting throws DivideByZeroException,
                // which is logged and rethrown.
                decimal averageKizon = totalKizon / toshiKeihiNensu / 100000;
                decimal averageShinki = totalShinki / toshiKeihiNensu / 100000;
                decimal averageYochi = totalYochi / toshiKeihiNensu / 100000;

                // 合計値取得
                foreach (DataRow kaikeiRow in graphTable.Rows) {
                    // GOKEI sums every value column of the row. Past-year rows carry only spending
                    // and projection rows only renewal costs, so each row in fact sums one kind.
                    kaikeiRow["GOKEI"] = NullToNumber(kaikeiRow["VALUE_Daikibo"])
                        + NullToNumber(kaikeiRow["VALUE_Daikibo2"])
                        + NullToNumber(kaikeiRow["VALUE_Daikibo31TO50"])
                        + NullToNumber(kaikeiRow["VALUE_Tatekae"])
                        + NullToNumber(kaikeiRow["VALUE_Tatekae2"])
                        + NullToNumber(kaikeiRow["VALUE_Tatekae61"])
                        + NullToNumber(kaikeiRow["VALUE_KIZON"])
                        + NullToNumber(kaikeiRow["VALUE_SHINKI"])
                        + NullToNumber(kaikeiRow["VALUE_YOCHI"]);

                    // Only rows whose year has a nonzero population get a per-person value.
                    if (jinkoSuikeiDS != null && jinkoSuikeiDS.Tables[0].Rows.Count > 0) {
                        // 対象年度の行を取得する
                        DataRow[] rows = jinkoSuikeiDS.Tables[0].Select(string.Format("NENDO = {0}", kaikeiRow["NENDO"].ToString()));
                        if (rows.Length > 0 && NullToNumber(rows[0]["Jinko"]) != 0) {
                            kaikeiRow["VALUE_JINKO"] = NullToNumber(kaikeiRow["GOKEI"]) * 10000 / NullToNumber(rows[0]["Jinko"]); // 万人以上が対象なので、人に換算する
                        }
                    }

                    // The three average levels are stacked (existing, plus new, plus remaining)
                    // and written to every row, so they plot as flat lines over past and projected
                    // years.
                    kaikeiRow["VALUE_AVERAGE_KIZON"] = averageKizon;
                    kaikeiRow["VALUE_AVERAGE_KIZON_SHINKI"] = averageKizon + averageShinki;
                    kaikeiRow["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = averageKizon + averageShinki + averageYochi;
                }

                // Gives the per-year average of the projected total; a zero projection length
                // would throw here.
                shisan = sogaku / sukeiNen;

                // The after-replacement columns are dropped when the projection found no nonzero
                // value for them within the window.
                if (isKokyoShisetsuDaikibo2 == false) {
                    graphTable.Columns.Remove("VALUE_Daikibo2");
                }

                if (isKokyoShisetsuTatekae2 == false) {
                    graphTable.Columns.Remove("VALUE_Tatekae2");
                }

                bool isRemoveDaikibo31To50 = false;
                // The backlog column is removed when chosaNendo − daikiboKijyunNensu + 1 falls
                // before startChosaNendo, or when nendoHenkoKikan is 1 or less, which is what the
                // second test reduces to. With intervals of 30 and 60, only the first test can
                // apply.
                if (decimal.Add(chosaNendo - daikiboKijyunNensu, 1) < startChosaNendo
                    || decimal.Add(daikiboKijyunNensu, 1) >= daikiboKijyunNensu + nendoHenkoKikan) {
                    isRemoveDaikibo31To50 = true;
                }

                if (isRemoveDaikibo31To50 == true) {
                    graphTable.Columns.Remove("VALUE_Daikibo31TO50");
                }

                bool isRemoveTataekae61 = false;
                // The replacement backlog column is removed on the same kind of test: when
                // chosaNendo − tatekaeKijyunNensu + 1 falls before startChosaNendo.
                if (decimal.Add(chosaNendo - tatekaeKijyunNensu, 1) < startChosaNendo) {
                    isRemoveTataekae61 = true;
                }

                if (isRemoveTataekae61 == true) {
                    graphTable.Columns.Remove("VALUE_Tatekae61");
                }

                // A non-empty syokanka removes the spending series and their averages, leaving the
                // projected renewals, GOKEI and any population column.
                if (syokanka != string.Empty) {
                    graphTable.Columns.Remove("VALUE_KIZON");
                    graphTable.Columns.Remove("VALUE_SHINKI");
                    graphTable.Columns.Remove("VALUE_YOCHI");

                    graphTable.Columns.Remove("VALUE_AVERAGE_KIZON");
                    graphTable.Columns.Remove("VALUE_AVERAGE_KIZON_SHINKI");
                    graphTable.Columns.Remove("VALUE_AVERAGE_KIZON_SHINKI_YOCHI");
                }

                DataSet graphDS = new DataSet();
                graphDS.Merge(graphTable);

                // Every VALUE_ cell read as zero becomes DBNull except VALUE_JINKO. GOKEI lacks
                // the prefix and keeps its zeros, and columns removed above are not touched.
                foreach (DataColumn col in graphDS.Tables[0].Columns) {
                    if (col.ColumnName.IndexOf("VALUE_") >= 0) {
                        if (col.ColumnName == "VALUE_JINKO") {
                            continue;
                        }

                        foreach (DataRow row in graphDS.Tables[0].Rows) {
                            if (NullToNumber(row[col.ColumnName]) == 0) {
                                row[col.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }

                return graphDS;
            } catch (Exception ex) {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Defines the schema shared by past-year and projection rows; GetKokyoSuishinGraphData
        /// later removes columns depending on the data and syokanka.
        /// </summary>
        private DataTable CreateKokyoSuishinTable(bool isShowJinko) {
            DataTable graphTable = new DataTable();

            graphTable.Columns.Add("NENDO", typeof(decimal));
            graphTable.Columns.Add("X_NENDO", typeof(string));
            graphTable.Columns.Add("VALUE_Daikibo", typeof(decimal));
            graphTable.Columns.Add("VALUE_Daikibo2", typeof(decimal));
            graphTable.Columns.Add("VALUE_Daikibo31TO50", typeof(decimal));
            graphTable.Columns.Add("VALUE_Tatekae", typeof(decimal));
            graphTable.Columns.Add("VALUE_Tatekae2", typeof(decimal));
            graphTable.Columns.Add("VALUE_Tatekae61", typeof(decimal));
            graphTable.Columns.Add("VALUE_KIZON", typeof(decimal));
            graphTable.Columns.Add("VALUE_SHINKI", typeof(decimal));
            graphTable.Columns.Add("VALUE_YOCHI", typeof(decimal));
            graphTable.Columns.Add("VALUE_AVERAGE_KIZON", typeof(decimal));
            graphTable.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", typeof(decimal));
            graphTable.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", typeof(decimal));
            graphTable.Columns.Add("GOKEI", typeof(decimal));

            if (isShowJinko) {
                graphTable.Columns.Add("VALUE_JINKO", typeof(decimal));
            }

            return graphTable;
        }

        private void SetKeihiData(DataTable tbl, DataSet gesuiKeihiDS, decimal toshiKeihiNensu, ref decimal totalKizon
            , ref decimal totalShinki, ref decimal totalYochi) {

            // The ref totals are reset, so any values passed in are discarded.
            totalKizon = 0;
            totalShinki = 0;
            totalYochi = 0;

            // 実績年度データ処理
            for (decimal year = chosaNendo - toshiKeihiNensu; year <= (chosaNendo - 1); year++) {
                DataRow graphRow = tbl.NewRow();

                graphRow["NENDO"] = year;
                graphRow["X_NENDO"] = ToNendoForGraph(year);

                if (gesuiKeihiDS != null && gesuiKeihiDS.Tables[0].Rows.Count > 0) {
                    DataRow[] rows = gesuiKeihiDS.Tables[0].Select(string.Format("NENDO = {0}", year));
                    if (rows.Length > 0) {
                        // Displayed values are divided by 100000, while the totals keep the raw
                        // amounts for the later average.
                        graphRow["VALUE_KIZON"] = NullToNumber(rows[0]["KIZON"]) / 100000;
                        graphRow["VALUE_SHINKI"] = NullToNumber(rows[0]["SHINKI"]) / 100000;
                        graphRow["VALUE_YOCHI"] = NullToNumber(rows[0]["YOCHI"]) / 100000;

                        totalKizon += NullToNumber(rows[0]["KIZON"]);
                        totalShinki += NullToNumber(rows[0]["SHINKI"]);
                        totalYochi += NullToNumber(rows[0]["YOCHI"]);
                    }
                }

                tbl.Rows.Add(graphRow);
            }
        }

        /// <summary>
        /// Returns the combined yearly average of existing and new spending, with YOCHI excluded,
        /// over the same past window and 100000 scale as SetKeihiData. It returns 0 when the
        /// spending table is empty and has no try/catch.
        /// </summary>
        public decimal GetKokyoSuishinGraphData_Toshi(decimal chosaNendo) {
            WK_KOKYO_KEIHI gesuiKeihiDS = new WK_KOKYO_KEIHI(base.GetEntity(connectionString, DBFile));
            gesuiKeihiDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

            if (gesuiKeihiDS == null || gesuiKeihiDS._WK_KOKYO_KEIHI.Count == 0) {
                return 0;
            }

            decimal toshiKeihiNensu = GetHanyo_TishiKeihiNensu();
            decimal totalKizon = 0;
            decimal totalShinki = 0;

            // 実績年度データ処理
            for (decimal year = chosaNendo - toshiKeihiNensu; year <= (chosaNendo - 1); year++) {
                WK_KOKYO_KEIHI.WK_KOKYO_KEIHIRow[] rows =
                    (WK_KOKYO_KEIHI.WK_KOKYO_KEIHIRow[])gesuiKeihiDS._WK_KOKYO_KEIHI.Select(string.Format("NENDO = {0}", year));
                if (rows.Length > 0) {
                    totalKizon += NullToNumber(rows[0]["KIZON"]);
                    totalShinki += NullToNumber(rows[0]["SHINKI"]);
                }
            }

            decimal averageKizon = totalKizon / toshiKeihiNensu / 100000;
            decimal averageShinki = totalShinki / toshiKeihiNensu / 100000;

            return averageKizon + averageShinki;
        }

        /// <summary>
        /// 公共施設の更新費用（大規模改修・建替え）を推計年度ごとに算出する。
        /// 対象は kokyoShisetsu_chikunendobetsuDS（施設ごとの建築年度・大規模改修年度・延床面積・単価）で、
        /// テーブル名が JYOSUI_PLANT／GESUI_PLANT の場合はプラントとして、上水道／下水道のプラント更新割合（％）を乗じる。
        /// ・大規模改修：建築年度＋大規模改修の更新年数の年度（VALUE_Daikibo）。大規模改修年度がある施設は、
        ///   改修年度＋更新年数の年度（建替え前のみ。VALUE_Daikibo_Plus）。調査年度時点で築（大規模改修の更新年数＋1）年
        ///   以上（建替えの更新年数－10）年以下の未改修の施設は、積み残しとして調査年度から
        ///   「大規模更新・修繕31～50年基準割年数」で按分する（VALUE_Daikibo31TO50）。
        /// ・建替え：建築年度＋建替えの更新年数の年度（VALUE_Tatekae）。調査年度時点で築（建替えの更新年数＋1）年以上の
        ///   施設は、積み残しとして調査年度から「建替積み残し年数」で按分する（VALUE_Tatekae61）。
        /// ・建替え後の大規模改修（VALUE_Daikibo2）と建替え（VALUE_Tatekae2）。
        /// 金額は 延床面積×単価÷表示金額の限度額（hyojiKeta）。建築年度が不明の施設は推計しない。
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <param name="isUchiwakeData">true：施設・建物ごとの行、false：年度ごとの合計の行</param>
        /// <param name="daikiboKijyunNensu">大規模改修の更新年数（0 の場合は設定値）</param>
        /// <param name="tatekaeKijyunNensu">建替えの更新年数（0 の場合は設定値）</param>
        /// <returns>NENDO, X_NENDO, SHISETSU_NAME, TATEMONO, VALUE_Daikibo～VALUE_Tatekae61 のデータセット</returns>
        private DataSet GetKokyoSuikeiGraphData(decimal chosaNendo, bool isUchiwakeData, decimal daikiboKijyunNensu, decimal tatekaeKijyunNensu) {
            if (daikiboKijyunNensu == 0) {
                daikiboKijyunNensu = GetDaikiboKoshinNensu();
            }

            if (tatekaeKijyunNensu == 0) {
                tatekaeKijyunNensu = GetTatekaeKoshinNensu();
            }

            // 推計期間（調査年度～終了年度）
            isKokyoShisetsuUchiwakeData = isUchiwakeData;
            // These fields set the window AddKokyoSuikeiValue accepts: graphNendo is the first
            // year and owariNendo the last. Example: 40 projection years from C give C through
            // C+39.
            graphNendo = chosaNendo;
            owariNendo = chosaNendo + GetHanyo_SyoraiSuikeiNen() - 1;
            decimal daikiboWariNensu = GetHanyo_Daikibo31to50KijyunWariNensu();
            decimal tatekaeWariNensu = GetHanyo_TatekaeTumiNokoshiNensu();

            // プラントの更新割合（施設は100％）
            plantDaikiboWariai = 100;
            plantTatekaeWariai = 100;
            // The plant percentages are chosen by the filled table's name; any other name keeps
            // 100, which leaves amounts unchanged.
            if (kokyoShisetsu_chikunendobetsuDS._WK_ChikunenbetsuData.TableName == "JYOSUI_PLANT") {
                plantDaikiboWariai = GetHanyo_Jyosui_PlantDaikiboWariai();
                plantTatekaeWariai = GetHanyo_Jyosui_PlantTatekaeWariai();
            } else if (kokyoShisetsu_chikunendobetsuDS._WK_ChikunenbetsuData.TableName == "GESUI_PLANT") {
                plantDaikiboWariai = GetHanyo_Gesui_PlantDaikiboWariai();
                plantTatekaeWariai = GetHanyo_Gesui_PlantTatekaeWariai();
            }

            // The legend texts are stored in fields that the caller copies into its ref outputs
            // after this method returns.
            kokyoShisetsu_legends_daikibo31TO50 = string.Format("築{0}年以上{1}年以下の大規模改修（積み残し）", daikiboKijyunNensu + 1, tatekaeKijyunNensu - 10);
            kokyoShisetsu_legends_tatekae61 = string.Format("築{0}年以上の建替え（積み残し）", tatekaeKijyunNensu + 1);

            DataTable dt = new DataTable("KOKYO_SUIKEI");
            dt.Columns.Add("NENDO", typeof(decimal));
            dt.Columns.Add("X_NENDO", typeof(string));
            dt.Columns.Add("SHISETSU_NAME", typeof(string));
            dt.Columns.Add("TATEMONO", typeof(string));
            foreach (string column in new string[] { "VALUE_Daikibo", "VALUE_Daikibo_Plus", "VALUE_Daikibo2", "VALUE_Daikibo31TO50", "VALUE_Tatekae", "VALUE_Tatekae2", "VALUE_Tatekae61" }) {
                dt.Columns.Add(column, typeof(decimal));
            }

            // 合計の場合は推計期間の全年度の行を用意する
            if (!isUchiwakeData) {
                // In total mode every window year gets a row up front, so AddKokyoSuikeiValue
                // finds a row for any accepted year, and the result lists every year even when it
                // has no cost.
                for (decimal nendo = chosaNendo; nendo <= owariNendo; nendo++) {
                    DataRow row = dt.NewRow();
                    row["NENDO"] = nendo;
                    row["X_NENDO"] = ToNendoForGraph(nendo);
                    dt.Rows.Add(row);
                }
            }

            // Facilities without a building year are skipped before any amount is computed.
            foreach (WK_ChikunenbetsuData.WK_ChikunenbetsuDataRow shisetsu in kokyoShisetsu_chikunendobetsuDS._WK_ChikunenbetsuData) {
                if (shisetsu["KENCHIKU_NENDO"] == DBNull.Value) {
                    continue;
                }

                decimal kenchikuNendo = NullToNumber(shisetsu["KENCHIKU_NENDO"]);
                decimal chikuNensu = chosaNendo - kenchikuNendo;
                decimal tatekaeNendo = kenchikuNendo + tatekaeKijyunNensu;
                // Each amount is computed once per facility and reused for every event of that
                // kind. Example: MENSEKI 1000, unit price 20 and percentage 100 give 20000 before
                // dividing by hyojiKeta.
                decimal daikiboGaku = NullToNumber(shisetsu["MENSEKI"]) * NullToNumber(shisetsu["DAIKIBO_TANKA"]) * plantDaikiboWariai / 100 / hyojiKeta;
                decimal tatekaeGaku = NullToNumber(shisetsu["MENSEKI"]) * NullToNumber(shisetsu["TATEKAE_TANKA"]) * plantTatekaeWariai / 100 / hyojiKeta;

                // A facility past the replacement age gets only the replacement backlog, spread
                // evenly from chosaNendo over tatekaeWariNensu years, and continue skips all its
                // other events. Example: with 60 and 5, a 70-year-old facility adds one fifth in
                // each of the first five window years.
                if (chikuNensu > tatekaeKijyunNensu) {
                    // 建替えの積み残し
                    for (decimal nendo = chosaNendo; nendo < chosaNendo + tatekaeWariNensu; nendo++) {
                        AddKokyoSuikeiValue(dt, nendo, shisetsu, "VALUE_Tatekae61", tatekaeGaku / tatekaeWariNensu);
                    }
                    continue;
                }

                // Replacement, renovation after replacement and second replacement are each booked
                // in a single year; AddKokyoSuikeiValue drops years outside the window.
                AddKokyoSuikeiValue(dt, tatekaeNendo, shisetsu, "VALUE_Tatekae", tatekaeGaku);
                AddKokyoSuikeiValue(dt, tatekaeNendo + daikiboKijyunNensu, shisetsu, "VALUE_Daikibo2", daikiboGaku);
                AddKokyoSuikeiValue(dt, tatekaeNendo + tatekaeKijyunNensu, shisetsu, "VALUE_Tatekae2", tatekaeGaku);

                // Exactly one renovation case applies: a recorded renovation year first, then a
                // facility not yet at the renovation age, then the backlog case. Example with 30
                // and 60: age 25 renovates at building year + 30, age 40 joins the backlog, and
                // age 55 with no recorded renovation gets none before replacement.
                if (shisetsu["DAIKIBO_NENDO"] != DBNull.Value) {
                    // 大規模改修済みの施設は、改修年度から更新年数後（建替え前に限る）
                    decimal plusNendo = NullToNumber(shisetsu["DAIKIBO_NENDO"]) + daikiboKijyunNensu;
                    if (plusNendo < tatekaeNendo) {
                        AddKokyoSuikeiValue(dt, plusNendo, shisetsu, "VALUE_Daikibo_Plus", daikiboGaku);
                    }
                } else if (chikuNensu <= daikiboKijyunNensu) {
                    AddKokyoSuikeiValue(dt, kenchikuNendo + daikiboKijyunNensu, shisetsu, "VALUE_Daikibo", daikiboGaku);
                } else if (chikuNensu <= tatekaeKijyunNensu - 10) {
                    // 大規模改修の積み残し（建替えまで10年を切った施設は大規模改修を行わない）
                    for (decimal nendo = chosaNendo; nendo < chosaNendo + daikiboWariNensu; nendo++) {
                        AddKokyoSuikeiValue(dt, nendo, shisetsu, "VALUE_Daikibo31TO50", daikiboGaku / daikiboWariNensu);
                    }
                }
            }

            // 建替え後の大規模改修・建替えが推計期間内にあるか
            isKokyoShisetsuDaikibo2 = false;
            isKokyoShisetsuTatekae2 = false;
            foreach (DataRow row in dt.Rows) {
                isKokyoShisetsuDaikibo2 |= NullToNumber(row["VALUE_Daikibo2"]) != 0;
                isKokyoShisetsuTatekae2 |= NullToNumber(row["VALUE_Tatekae2"]) != 0;
            }

            DataSet ds = new DataSet();
            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// 推計期間内の年度の金額を加算する（内訳の場合は施設・建物ごとの行に加算する）
        /// </summary>
        private void AddKokyoSuikeiValue(DataTable dt, decimal nendo, DataRow shisetsu, string columnName, decimal value) {
            // Years outside graphNendo..owariNendo and zero amounts are ignored, so no empty rows
            // are created for them.
            if (nendo < graphNendo || nendo > owariNendo || value == 0) {
                return;
            }

            DataRow target = null;
            // Scans the rows in order for a match. In total mode the year alone matches; in detail
            // mode the year, facility name and building name must all match, with names compared
            // after NullToString.
            foreach (DataRow row in dt.Rows) {
                if ((decimal)row["NENDO"] == nendo
                    && (!isKokyoShisetsuUchiwakeData || (NullToString(row["SHISETSU_NAME"]) == NullToString(shisetsu["SHISETSU_NAME"]) && NullToString(row["TATEMONO"]) == NullToString(shisetsu["TATEMONO"])))) {
                    target = row;
                    break;
                }
            }

            // New rows arise only in detail mode, since total mode pre-builds every accepted year;
            // the new row takes its names from the facility.
            if (target == null) {
                target = dt.NewRow();
                target["NENDO"] = nendo;
                target["X_NENDO"] = ToNendoForGraph(nendo);
                target["SHISETSU_NAME"] = shisetsu["SHISETSU_NAME"];
                target["TATEMONO"] = shisetsu["TATEMONO"];
                dt.Rows.Add(target);
            }

            // Amounts accumulate, so several events of one kind falling in the same year and row
            // are summed.
            target[columnName] = NullToNumber(target[columnName]) + value;
        }
        #endregion

        /// <summary>
        /// Returns population rows for the projection years. Each year that has a loaded row is
        /// copied, and SetJinkoSuiiData fills the following years by linear steps.
        /// </summary>
        private DataSet GetJinkoSyoraiData(decimal chosaNendo, decimal sukeiNen) {
            try {
                decimal jinkoNensu = GetHanyo_JinkoNensu();

                WK_Jinko jinkoDS = new WK_Jinko(base.GetEntity(connectionString, DBFile));
                jinkoDS.GetJinko(jigyosyaID, kanriSyubetsuID, chosaNendo, jinkoNensu);

                DataTable jinkoSuishinTable = CreateJinkoSuishinTable();

                // 処理年度データ処理
                for (decimal i = chosaNendo; i < chosaNendo + sukeiNen; i++) {
                    DataRow nameRow = jinkoSuishinTable.NewRow();
                    nameRow["NENDO"] = i;

                    DataRow[] rows = jinkoDS.Tables[0].Select(string.Format("NENDO = {0}", i));
                    // A year with no loaded row gets no row here; it appears only if an earlier
                    // loaded year's step filling reaches it.
                    if (rows.Length > 0) {
                        nameRow["Jinko"] = NullToNumber(rows[0]["JINKO"]);
                        jinkoSuishinTable.Rows.Add(nameRow);

                        SetJinkoSuiiData(jinkoDS, jinkoSuishinTable, nameRow, jinkoNensu);
                    }
                }

                DataSet jinkoSuishinDS = new DataSet();
                jinkoSuishinDS.Merge(jinkoSuishinTable);

                return jinkoSuishinDS;
            } catch (Exception ex) {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        private DataTable CreateJinkoSuishinTable() {
            DataTable graphTable = new DataTable();

            graphTable.Columns.Add("NENDO", typeof(decimal));
            graphTable.Columns.Add("Jinko", typeof(decimal));

            return graphTable;
        }

        /// <summary>
        /// Adds rows for nendo+1 through nendo+jinkoNensu−1, stepping by one jinkoNensu-th of the
        /// change to the next loaded year. Example: jinkoNensu 5, 1000 now and 900 at the next row
        /// give 980, 960, 940 and 920. With no later row, the change from the previous row is
        /// carried forward; with neither, nothing is added.
        /// </summary>
        private void SetJinkoSuiiData(WK_Jinko jinkoDS, DataTable tbl, DataRow curRow, decimal jinkoNensu) {
            decimal nendo = NullToNumber(curRow["NENDO"]);
            // Rows are sorted ascending, so rows[0] is the nearest later year; the step treats it
            // as jinkoNensu years away.
            DataRow[] rows = jinkoDS._WK_Jinko.Select(string.Format("NENDO > {0}", nendo.ToString()), "NENDO");

            decimal current = 0;
            decimal previous = 0;
            if (rows.Length == 0) {
                DataRow[] prevRows = jinkoDS._WK_Jinko.Select(string.Format("NENDO < {0}", nendo.ToString()), "NENDO desc");
                if (prevRows.Length == 0) {
                    return;
                }

                current = NullToNumber(curRow["JINKO"]);
                previous = NullToNumber(curRow["JINKO"]) - NullToNumber(prevRows[0]["JINKO"]);

            } else {
                current = NullToNumber(curRow["JINKO"]);
                previous = NullToNumber(rows[0]["JINKO"]) - NullToNumber(curRow["JINKO"]);
            }

            for (int i = 1; i < jinkoNensu; i++) {
                DataRow nameRow = tbl.NewRow();
                nameRow["NENDO"] = nendo + i;
                current = current + (previous / jinkoNensu);

                // Filling stops at the first negative value, and rows already added stay.
                if (current < 0) {
                    // 人口が０未満になったら終了
                    return;
                }

                nameRow["Jinko"] = current;
                tbl.Rows.Add(nameRow);
            }

        }


    }
}
