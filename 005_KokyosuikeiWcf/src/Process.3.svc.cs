/*
 * Builds the yearly projection tables behind the bridge and sewer renewal graphs, as part of the
 * Process service class. Each public graph method first reads year settings, fills typed datasets
 * for the current jigyosyaID, kanriSyubetsuID and survey year, and then adds one table row per
 * year from chosaNendo for syoraiSuikeiNensu years. It then sums each row into GOKEI and returns
 * through ref parameters the total, the sum over the projection period and the average per year.
 * The sewer methods set the shared fields hyojiKeta and kokyoShisetsu_chikunendobetsuDS before
 * each GetKokyoSuikeiGraphData call, and pass the two resulting datasets on to the per-year
 * facility amount helpers. Each result is copied into a new DataSet, and every zero in a VALUE_
 * column is replaced with DBNull.
 */
using log4net;
using System;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using Torlafen.Framework2010;
using Torlafen.Framework2010.WcfBase;
using Kokyosuikei.Entity;
using Kokyosuikei.Entity.Master;
using Kokyosuikei.Entity.Graph;
using Kokyosuikei.Entity.Table;
using Kokyosuikei.Entity.Work;

using System.Data.SqlClient;

namespace Kokyosuikei.Wcf
{
    public partial class Process : WcfBase, IProcess
    {
      
        #region グラフ作成処理。シート固有作成処理　２シート


        #region 橋梁 ♫

        /// <summary>
        /// かかえ橋グラフデータ(２シート)を取得する
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <param name="bridgeSogaku">かかえ橋梁計上予定額</param>
        /// <returns>グラフデータ</returns>
        public System.Data.DataSet GetBridgeSuikei2GraphData(decimal chosaNendo, ref decimal bridgeSogaku,ref decimal sogaku40,ref decimal seibiPerYear,bool isUchiwake)
        {
            try
            {
                // The three ref outputs are reset first because sogaku40 is later built by adding
                // to itself, so any value the caller passed in would otherwise be added into the
                // totals.
                bridgeSogaku = 0;
                sogaku40 = 0;
                seibiPerYear = 0;

                // These settings act as divisors and table indexes further down.
                // TaikyuNensu_Shisetsu divides the expense totals, syoraiSuikeiNensu sets the row
                // count and divides sogaku40, and bridgeTaiyoNensu divides seibiZenGaku, so none
                // of them may be zero without a DivideByZeroException.
                decimal TaikyuNensu_Shisetsu = this.GetHanyo_TishiKeihiNensu();
                decimal syoraiSuikeiNensu = this.GetHanyo_SyoraiSuikeiNen();
                decimal bridgeTaiyoNensu = this.GetHanyo_Bridge_TaiyoNensu();
                decimal bridgeKoshinNensu = this.GetBridgeKoshinNensu();

                // 平均単価
                M08_HEIKIN_TANKA_BRIDGE heikinTankaDS = this.GetHeikinTankaBridgeData(chosaNendo);

                // 橋梁年度別集計
                T602_Bridge_NendoHaaku bridgeNendoHaakuDS = new T602_Bridge_NendoHaaku(this.GetEntity(connectionString, DBFile));
                // Holds bridge quantities per year for this operator, management type and survey
                // year. The same dataset feeds the past-year sum, each projected year and the
                // overall bridge total below.
                bridgeNendoHaakuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // 橋梁経費
                T603_Bridge_Keihi bridgeKeihiDS = new T603_Bridge_Keihi(this.GetEntity(connectionString, DBFile));
                bridgeKeihiDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // グラフ用
                DataTable bridgeSuikeiTbl = this.CreateBridgeSuikeiTable2();

                decimal KhGokei = 0, KhGokeiL = 0, KhGokeiS = 0;
                // Receives the new table and the expense dataset, and returns three expense totals
                // through ref. Those totals are used only for the three smoothed average columns
                // further down.
                this.SetKeihiData(bridgeSuikeiTbl, bridgeKeihiDS, TaikyuNensu_Shisetsu, ref KhGokei, ref KhGokeiL, ref KhGokeiS);

                // 年度不明平均年数から年度不明を割振る
                decimal nendoFumeiWarifuriNen = this.GetNendoFumeiWarifuriNen(chosaNendo);

                // Year 9999 stands for the unknown-year bucket. GetBridgeSuikeiValue2 looks that
                // year up directly rather than subtracting a service life. The amount is later
                // split evenly across every projected row by dividing it by nendoFumeiWarifuriNen.
                decimal nendoFumeiGaku = GetBridgeSuikeiValue2(9999, bridgeNendoHaakuDS, heikinTankaDS, isUchiwake);

                // 調査年度より前を合計する
                decimal seibiZenGaku = 0;
                // Sums the amounts falling due in each year from the NENDO of the first filled row
                // up to the year before chosaNendo. For example, a first year of 2015 and a
                // chosaNendo of 2020 add the values for 2015 to 2019, which is five calls.
                if (bridgeNendoHaakuDS != null && bridgeNendoHaakuDS._T602_Bridge_NendoHaaku.Count > 0)
                {
                    decimal hakkenNendo = bridgeNendoHaakuDS._T602_Bridge_NendoHaaku[0].NENDO;
                    for (decimal nendo = hakkenNendo; nendo < chosaNendo; nendo++)
                    {
                        seibiZenGaku += this.GetBridgeSuikeiValue2(nendo, bridgeNendoHaakuDS, heikinTankaDS,isUchiwake);
                    }
                }

                // 整備額計上予定年次から
                for (decimal nendo = chosaNendo; nendo < (chosaNendo + syoraiSuikeiNensu); nendo++)
                {
                    // Rows are added in year order starting at chosaNendo, so row index k always
                    // holds year chosaNendo + k. For example, 2020 with 40 projected years gives
                    // rows 0 to 39 for 2020 to 2059. The carry-over loop below relies on this when
                    // it reads Rows[j].
                    DataRow targetRow = bridgeSuikeiTbl.NewRow();
                    targetRow["NENDO"] = nendo;
                    targetRow["X_NENDO"] = this.ToNendoForGraph(nendo);

                    // This is the amount due in this year from assets whose reference year plus
                    // service life lands here. The unknown-year share is written to every row in
                    // the same way.
                    decimal value = GetBridgeSuikeiValue2(nendo, bridgeNendoHaakuDS, heikinTankaDS,isUchiwake);
                    targetRow["VALUE_NendoSeibi"] = value;

                    // 年度不明割振り
                    targetRow["VALUE_NendoFumei"] = nendoFumeiGaku/nendoFumeiWarifuriNen;

                    // 耐用年数充当(土木応急フレーム)
                    if (nendo >= chosaNendo && nendo < (chosaNendo + bridgeTaiyoNensu))
                    {
                        // The condition holds for the first bridgeTaiyoNensu rows, and those rows
                        // receive an even share of the pre-survey total. For example, a
                        // seibiZenGaku of 50 with a bridgeTaiyoNensu of 10 puts 5 into each of the
                        // first ten rows and leaves the rest unset.
                        targetRow["VALUE_TaiyoNensu"] = seibiZenGaku / bridgeTaiyoNensu; 
                    }

                    bridgeSuikeiTbl.Rows.Add(targetRow);
                }


                //---- 耐用年数充当
                int j = (int)TaikyuNensu_Shisetsu;
                // Rolling carry-over of already-projected amounts. Each year from chosaNendo +
                // bridgeKoshinNensu onward gets the VALUE_NendoSeibi and VALUE_TaiyoNensu of the
                // row at position j added to it. j cycles from TaikyuNensu_Shisetsu up to, but not
                // including, TaikyuNensu_Shisetsu + bridgeKoshinNensu and then wraps. For example,
                // with TaikyuNensu_Shisetsu = 5 and bridgeKoshinNensu = 10, j runs 5,6,…,14,5,6,…
                // and so repeats a 10-row block.
                for (decimal i = chosaNendo + bridgeKoshinNensu; i < (chosaNendo + syoraiSuikeiNensu); i++)
                {
                    // The source rows are read by position and the target row by a NENDO filter.
                    // Sources at index bridgeKoshinNensu or above may already have received
                    // additions in earlier passes of this loop, so amounts can compound.
                    // TaikyuNensu_Shisetsu + bridgeKoshinNensu must not exceed the row count,
                    // otherwise Rows[j] throws.
                    DataRow[] targetRows = bridgeSuikeiTbl.Select("NENDO = " + i);
                    if (targetRows.Length > 0)
                    {
                        // -- 整備額計上予定年次
                        targetRows[0]["VALUE_NendoSeibi"] = this.NullToNumber(targetRows[0]["VALUE_NendoSeibi"])
                                                            + this.NullToNumber(bridgeSuikeiTbl.Rows[j]["VALUE_NendoSeibi"]) 
                                                            + this.NullToNumber(bridgeSuikeiTbl.Rows[j]["VALUE_TaiyoNensu"]);
                        // Table Index
                        j++;
                        // Wraps j back to its start so the same block of source rows is reused
                        // until the last projected year.
                        if (j >= (int)TaikyuNensu_Shisetsu + (int)bridgeKoshinNensu)
                        {
                            j = (int)TaikyuNensu_Shisetsu;
                        }
                    }
                }
                //-----

                // 平均平滑化
                decimal averageKizon = KhGokei / TaikyuNensu_Shisetsu/ 100000;
                // Each expense total is spread evenly over TaikyuNensu_Shisetsu years and scaled
                // down by 100000. For example, a KhGokei of 3,000,000 with 30 years gives 1. The
                // three average columns stack cumulatively: the first, then first plus second,
                // then all three.
                decimal averageShinki = KhGokeiL / TaikyuNensu_Shisetsu/ 100000;
                decimal averageYochi = KhGokeiS / TaikyuNensu_Shisetsu/ 100000;

                foreach (DataRow targetRow in bridgeSuikeiTbl.Rows)
                {
                    // GOKEI adds all six value columns. Cells this method never set are DBNull and
                    // are read through NullToNumber.
                    targetRow["GOKEI"] = this.NullToNumber(targetRow["VALUE_NendoSeibi"]) +
                                          this.NullToNumber(targetRow["VALUE_NendoFumei"]) +
                                          this.NullToNumber(targetRow["VALUE_TaiyoNensu"]) +
                                          this.NullToNumber(targetRow["VALUE_KIZON"]) +
                                          this.NullToNumber(targetRow["VALUE_SHINKI"]) +
                                          this.NullToNumber(targetRow["VALUE_YOCHI"]);

                    // 以降の40年路線の橋梁-整備額
                    sogaku40 = sogaku40 + (this.NullToNumber(targetRow["VALUE_NendoSeibi"]) + 
                                           this.NullToNumber(targetRow["VALUE_NendoFumei"]) +
                                           this.NullToNumber(targetRow["VALUE_TaiyoNensu"]));

                    targetRow["VALUE_AVERAGE_KIZON"] = averageKizon;
                    targetRow["VALUE_AVERAGE_KIZON_SHINKI"] = averageKizon + averageShinki;
                    targetRow["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = averageKizon + averageShinki + averageYochi;
                }
                // sogaku40 includes only the three projection columns and leaves out the expense
                // columns, so seibiPerYear is the mean projected amount per year over
                // syoraiSuikeiNensu years.
                seibiPerYear = sogaku40 / syoraiSuikeiNensu;


                // 橋梁様式への計上予定額
                bridgeSogaku = GetBridgeSuikeiAllValue2(bridgeNendoHaakuDS, heikinTankaDS);

                DataSet graphDS = new DataSet();
                // Zero replacement runs on the merged copy after every total has been computed, so
                // GOKEI, sogaku40 and the ref outputs keep their numeric values. The
                // VALUE_AVERAGE_ columns match the VALUE_ test and are included in the
                // replacement. NENDO, X_NENDO and GOKEI do not match it and are left as they are.
                graphDS.Merge(bridgeSuikeiTbl);
                foreach (DataColumn colHd in graphDS.Tables[0].Columns)
                {
                    if (colHd.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        // ０だったらＮｕｌｌに置き換える
                        foreach (DataRow colDetail in graphDS.Tables[0].Rows)
                        {
                            if (this.NullToNumber(colDetail[colHd.ColumnName]) == 0)
                            {
                                colDetail[colHd.ColumnName] = System.DBNull.Value;
                            }
                        }
                    }
                }
                return graphDS;
            }
            catch (Exception exp)
            {
                // Logs the failure under this method's name and rethrows the original exception,
                // so callers still see it.
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, exp);
                throw;
            }
        }

        #region 橋梁２



        /// <summary>
        /// Column layout of the bridge projection table. Column names are the contract here: the
        /// VALUE_ prefix marks the columns that get zero-to-null replacement.
        /// </summary>
        private System.Data.DataTable CreateBridgeSuikeiTable2()
        {
            DataTable bridgeSuikeiTbl = new DataTable();
            bridgeSuikeiTbl.Columns.Add("NENDO", typeof(decimal));
            bridgeSuikeiTbl.Columns.Add("X_NENDO", typeof(string));
            bridgeSuikeiTbl.Columns.Add("VALUE_KIZON", typeof(decimal));
            bridgeSuikeiTbl.Columns.Add("VALUE_SHINKI", typeof(decimal));
            bridgeSuikeiTbl.Columns.Add("VALUE_YOCHI", typeof(decimal));
            bridgeSuikeiTbl.Columns.Add("VALUE_NendoSeibi", typeof(decimal));
            bridgeSuikeiTbl.Columns.Add("VALUE_NendoFumei", typeof(decimal));
            bridgeSuikeiTbl.Columns.Add("VALUE_TaiyoNensu", typeof(decimal));
            bridgeSuikeiTbl.Columns.Add("VALUE_AVERAGE_KIZON", typeof(decimal));
            bridgeSuikeiTbl.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", typeof(decimal));
            bridgeSuikeiTbl.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", typeof(decimal));
            bridgeSuikeiTbl.Columns.Add("GOKEI", typeof(decimal));

            return bridgeSuikeiTbl;
        }

        /// <summary>
        /// For each column whose name contains MENSEKI_, reads the service life from the master
        /// column NENSU_ plus that name. It then finds the year row at nendo minus that life and
        /// multiplies its quantity by the master price in the same-named column. The master must
        /// have both columns, or the indexer throws.
        /// </summary>
        private decimal GetBridgeSuikeiValue2(decimal nendo, T602_Bridge_NendoHaaku nendoHaakuDS, M08_HEIKIN_TANKA_BRIDGE heikinTankaDS,bool isUchiwake)
        {
            if (nendoHaakuDS == null || nendoHaakuDS.Tables[0].Rows.Count == 0)
            {
                return 0;
            }
            if (heikinTankaDS == null || heikinTankaDS._M08_HEIKIN_TANKA_BRIDGE.Count == 0)
            {
                return 0;
            }

            decimal getValue = 0;
            for(int i = 0; i < nendoHaakuDS._T602_Bridge_NendoHaaku.Columns.Count; i++)
            {
                string targetCol = nendoHaakuDS._T602_Bridge_NendoHaaku.Columns[i].ColumnName;
                if (targetCol.IndexOf("MENSEKI_") > -1)
                {
                    // For example, MENSEKI_A with a NENSU of 50 and a nendo of 2030 reads the 1980
                    // row. A quantity of 200 times a price of 300000 gives 60,000,000, which
                    // becomes 600 after the two divisions below when isUchiwake is false.
                    decimal targetNendo = nendo - this.NullToNumber(heikinTankaDS._M08_HEIKIN_TANKA_BRIDGE[0]["NENSU_" + targetCol]);
                    // The unknown-year bucket has no reference year, so the 9999 row is read as
                    // is.
                    if(nendo == 9999){
                        targetNendo = nendo;
                    }


                    // Only the first matching row is used. A year with no row adds nothing.
                    T602_Bridge_NendoHaaku.T602_Bridge_NendoHaakuRow[] dataRows = (T602_Bridge_NendoHaaku.T602_Bridge_NendoHaakuRow[])nendoHaakuDS.Tables[0].Select(string.Format("NENDO = {0}",targetNendo));
                    if (dataRows.Length != 0)
                    {
                        getValue = getValue + (this.NullToNumber(dataRows[0][targetCol]) * this.NullToNumber(heikinTankaDS._M08_HEIKIN_TANKA_BRIDGE[0][targetCol]));
                    }
                }
            }
            // When isUchiwake is false the amount is divided by 1000 and then by 100, a total of
            // 100000. When it is true the amount is returned unscaled.
            if (!isUchiwake)
            {
                getValue = getValue / 1000;
                getValue = getValue /100;
            }

            return getValue;
        }

        /// <summary>
        /// Per-row overload: sums quantity times price over the MENSEKI_ columns of one row with no
        /// year offset. It always scales by 100000 and returns 0 when the price master is empty.
        /// </summary>
        private decimal GetBridgeSuikeiValue2(T602_Bridge_NendoHaaku.T602_Bridge_NendoHaakuRow nendoHaakuRow, M08_HEIKIN_TANKA_BRIDGE heikinTankaDS)
        {
            if (heikinTankaDS == null || heikinTankaDS._M08_HEIKIN_TANKA_BRIDGE.Count == 0)
            {
                return 0;
            }

            decimal getValue = 0;
            for (int i = 0; i < nendoHaakuRow.Table.Columns.Count; i++)
            {
                string targetCol = nendoHaakuRow.Table.Columns[i].ColumnName;
                if (targetCol.IndexOf("MENSEKI_") > -1)
                {
                    getValue = getValue + (this.NullToNumber(nendoHaakuRow[targetCol]) * this.NullToNumber(heikinTankaDS._M08_HEIKIN_TANKA_BRIDGE[0][targetCol]));
                }
            }
            getValue = getValue / 1000;
            getValue = getValue / 100;
            return getValue;
        }

        /// <summary>
        /// 橋梁金額を取得する
        /// </summary>
        /// <param name="nendoHaakuDS">橋梁年度別集計のデータセット</param>
        /// <param name="heikinTankaDS">橋梁平均単価のデータセット</param>
        /// <returns>計上予定額</returns>
        private decimal GetBridgeSuikeiAllValue2(T602_Bridge_NendoHaaku nendoHaakuDS, M08_HEIKIN_TANKA_BRIDGE heikinTankaDS)
        {
            // Adds up the per-row amount across every year row, including any 9999 row. The price
            // master check is left to the per-row overload.
            if (nendoHaakuDS == null || nendoHaakuDS.Tables[0].Rows.Count == 0)
            {
                return 0;
            }

            decimal getValue = 0;
            foreach (T602_Bridge_NendoHaaku.T602_Bridge_NendoHaakuRow nendoHaakuRow in nendoHaakuDS._T602_Bridge_NendoHaaku.Rows)
            {
                getValue = getValue + this.GetBridgeSuikeiValue2(nendoHaakuRow, heikinTankaDS);
            }
            return getValue;
        }

        #endregion

        #endregion

        #region 下水道  c

        /// <summary>
        /// 下水道-累計額グラフデータ
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        public G801_GesuiNendoKansyu GetGesuiNendoEnchoGraphData(decimal chosaNendo)
        {
            try
            {
                // Holds cumulative sewer figures by year. The rows are then padded so that every
                // year from 1950 to the year before chosaNendo, plus 9999, appears once.
                G801_GesuiNendoKansyu GesuiHakkenNendoEnchoDS = new G801_GesuiNendoKansyu(this.GetEntity(connectionString, DBFile));
                GesuiHakkenNendoEnchoDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                if (GesuiHakkenNendoEnchoDS == null || GesuiHakkenNendoEnchoDS._G801_GesuiNendoKansyu.Count == 0)
                {
                    // With no filled rows the empty dataset is returned as is, with no padding
                    // rows and no labels.
                    return GesuiHakkenNendoEnchoDS;
                }

                // For years that already exist, only the X_NENDO label is set. A missing year gets
                // a new row carrying only CHOSA_NENDO, NENDO and the label, so its value columns
                // stay DBNull.
                for (decimal nendo = 1950; nendo < chosaNendo; nendo++)
                {
                    DataRow[] targetRows = GesuiHakkenNendoEnchoDS._G801_GesuiNendoKansyu.Select(string.Format("NENDO = {0}", nendo));
                    if (targetRows.Length > 0)
                    {
                        targetRows[0]["X_NENDO"] = this.ToNendoForGraph((decimal)targetRows[0]["NENDO"]);
                        if (nendo == 1950)
                        {
                            // The 1950 label gets a leading tilde so that the first bar reads as
                            // covering 1950 and everything earlier.
                            targetRows[0]["X_NENDO"] = "～" + targetRows[0]["X_NENDO"];
                        }
                    }
                    else
                    {
                        G801_GesuiNendoKansyu.G801_GesuiNendoKansyuRow targetRow =
                            GesuiHakkenNendoEnchoDS._G801_GesuiNendoKansyu.NewG801_GesuiNendoKansyuRow();
		                targetRow.CHOSA_NENDO = chosaNendo;
		                targetRow.X_NENDO = this.ToNendoForGraph(nendo);
                        targetRow["NENDO"] = nendo;
                        if (nendo == 1950)
                        {
                            targetRow.X_NENDO = "～" + targetRow.X_NENDO;
                        }
		                GesuiHakkenNendoEnchoDS._G801_GesuiNendoKansyu.AddG801_GesuiNendoKansyuRow(targetRow);
                    }
                }
                // An existing unknown-year row keeps its values and only gets a label. Otherwise a
                // blank 9999 row is added.
                DataRow[] nendoFumeiRows = GesuiHakkenNendoEnchoDS._G801_GesuiNendoKansyu.Select(string.Format("NENDO = 9999"));
                if (nendoFumeiRows.Length>0)
                {
                    nendoFumeiRows[0]["X_NENDO"] = this.ToNendoForGraph((decimal)nendoFumeiRows[0]["NENDO"]);
                }
                // fumeiRow is always created but attached only when no 9999 row exists; otherwise
                // it stays detached and is discarded.
                G801_GesuiNendoKansyu.G801_GesuiNendoKansyuRow fumeiRow = GesuiHakkenNendoEnchoDS._G801_GesuiNendoKansyu.NewG801_GesuiNendoKansyuRow();
                fumeiRow.CHOSA_NENDO = chosaNendo;
                fumeiRow.X_NENDO = this.ToNendoForGraph(9999);
                fumeiRow["NENDO"] = 9999m;
                if (nendoFumeiRows.Length == 0)
                {
                    GesuiHakkenNendoEnchoDS._G801_GesuiNendoKansyu.AddG801_GesuiNendoKansyuRow(fumeiRow);
                }

                // Rows were appended out of order, so sorting by NENDO gives 1950 upward with 9999
                // last. The sorted copy is merged into an empty clone so the result keeps the
                // typed schema.
                GesuiHakkenNendoEnchoDS._G801_GesuiNendoKansyu.DefaultView.Sort = "NENDO";
                DataTable sortedDs = GesuiHakkenNendoEnchoDS._G801_GesuiNendoKansyu.DefaultView.ToTable();

                G801_GesuiNendoKansyu graphDS = (G801_GesuiNendoKansyu)GesuiHakkenNendoEnchoDS.Clone();
                graphDS.Merge(sortedDs);

                
                // Zero values become DBNull here as well, including in the value columns of rows
                // that were filled.
                foreach (DataColumn colHd in graphDS.Tables[0].Columns)
                {
                    if (colHd.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        // ０だったらＮｕｌｌに置き換える
                        foreach (G801_GesuiNendoKansyu.G801_GesuiNendoKansyuRow colDetail in graphDS._G801_GesuiNendoKansyu)
                        {
                            if (this.NullToNumber(colDetail[colHd.ColumnName]) == 0)
                            {
                                colDetail[colHd.ColumnName] = System.DBNull.Value;
                            }
                        }
                    }
                }
                
               
                return graphDS;
            }
            catch (Exception exp)
            {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, exp);
                throw;
            }
        }



        /// <summary>
        /// 下水道計上予定額
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        public System.Data.DataSet GetGesuiSuikeiGraphData(decimal chosaNendo, ref decimal gesuiSogaku, ref decimal sogaku40, ref decimal seibiPerYear, bool isUchiwake)
        {
            try
            {
                // Kind 301 picks the sewer facility data for the two GetKokyoSuikeiGraphData runs
                // below. GetGesuiSuikeiValue uses its own kind, 401, for the pipe unit price.
                string doboKindId = "301";
                gesuiSogaku = 0;
                sogaku40 = 0;
                seibiPerYear = 0;

                // 経営戦略用設定
                decimal TaikyuNensu_Shisetsu = this.GetHanyo_TishiKeihiNensu();
                decimal syoraiSuikeiNensu = this.GetHanyo_SyoraiSuikeiNen();
                decimal daikiboKoshinNensu = this.GetDaikiboKoshinNensu();
                decimal tatekaeKoshinNensu = this.GetTatekaeKoshinNensu();

                // 下水道以外-年度別集計
                T801_Gesui_Soryo doboNendoHaakuDS = new T801_Gesui_Soryo(this.GetEntity(connectionString, DBFile));
                doboNendoHaakuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // 経費テーブル
                T806_Gesui_Keihi doboKeihiDS = new T806_Gesui_Keihi(this.GetEntity(connectionString, DBFile));
                doboKeihiDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //-------------------・- グラフ用
                DataTable doboSuikeiTbl = this.CreateGesuiSuikeiTable();


                decimal KhGokei = 0, KhGokeiL = 0, KhGokeiS = 0;
                // Same expense handling as the bridge method: the three ref totals feed only the
                // smoothed average columns.
                this.SetKeihiData(doboSuikeiTbl, doboKeihiDS, TaikyuNensu_Shisetsu, ref KhGokei, ref KhGokeiL, ref KhGokeiS);


                // Returns the per-year pipe amount and, through ref, sets gesuiSogaku to the full
                // pipe total. The loop below then adds the facility totals on top of it.
                decimal kazonGaku = GetGesuiSuikeiValue(doboNendoHaakuDS, ref gesuiSogaku, isUchiwake);

                decimal value = kazonGaku;
                //----------------------
                // 下水道施設額取得マスタ
                //----------------------
                if (isUchiwake)
                {
                    // hyojiKeta is a shared field. This method sets it only when isUchiwake is
                    // true, before the facility graph runs, and leaves it unchanged otherwise.
                    hyojiKeta = 1000;
                }


                // The shared field is refilled with kind-301 data just before the first
                // GetKokyoSuikeiGraphData call, whose result is kept as gesuikyoku.
                kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(this.GetEntity(connectionString, DBFile));
                kokyoShisetsu_chikunendobetsuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo, false, doboKindId, this.daiburui_KyokyuShisetsu, "");

                //親テーブルの下水道施設の単価を変えたことが本質の原因(施設と管は区別する必要がある)
                DataSet gesuikyoku = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);

                // The field is replaced again with plant data and its table renamed GESUI_PLANT
                // before the second call, whose result is kept as plant. Both results go into the
                // per-year facility helpers.
                kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(this.GetEntity(connectionString, DBFile));
                kokyoShisetsu_chikunendobetsuDS.FillFromPlant(jigyosyaID, kanriSyubetsuID, chosaNendo, doboKindId, this.daiburui_KyokyuShisetsu);

                //WK_ChikunenBetsuDataを引数として計算をするので、一旦テーブル名を変える
                kokyoShisetsu_chikunendobetsuDS._WK_ChikunenbetsuData.TableName = "GESUI_PLANT";


                // The plant graph is built after the rename, so reordering these statements
                // changes which data each call sees.
                DataSet plant = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);


                //---- 調査年度以降
                for (decimal nendo = chosaNendo; nendo < (chosaNendo + syoraiSuikeiNensu); nendo++)
                {
                    DataRow targetRow = doboSuikeiTbl.NewRow();
                    targetRow["NENDO"] = nendo;
                    targetRow["X_NENDO"] = this.ToNendoForGraph(nendo);

                    // The per-year pipe amount is the same in every projected row. The facility
                    // amount for the year comes from the two facility datasets.
                    targetRow["VALUE_HeikinSeibiGaku"] = value;
                    targetRow["VALUE_GesuidoGaku"] = this.NullToNumber(targetRow["VALUE_GesuidoGaku"]) + GetJyoGesuidoShisetuGaku(nendo,gesuikyoku,plant);
                    // gesuiSogaku keeps growing here from the pipe total already set by
                    // GetGesuiSuikeiValue, using a separate total helper for each year.
                    gesuiSogaku = gesuiSogaku + GetJyoGesuidoSoShisetuGaku(nendo, gesuikyoku,plant);

                    doboSuikeiTbl.Rows.Add(targetRow);
                }

                // 平均平滑化
                decimal averageKizon = KhGokei / TaikyuNensu_Shisetsu/ 100000;
                decimal averageShinki = KhGokeiL / TaikyuNensu_Shisetsu/ 100000;
                decimal averageYochi = KhGokeiS / TaikyuNensu_Shisetsu/ 100000;

                foreach (DataRow targetRow in doboSuikeiTbl.Rows)
                {
                    // GOKEI adds the pipe, facility and three expense columns. sogaku40 counts
                    // only the pipe and facility columns.
                    targetRow["GOKEI"] = this.NullToNumber(targetRow["VALUE_HeikinSeibiGaku"]) +this.NullToNumber(targetRow["VALUE_GesuidoGaku"]) +
                                          this.NullToNumber(targetRow["VALUE_KIZON"]) +
                                          this.NullToNumber(targetRow["VALUE_SHINKI"]) +
                                          this.NullToNumber(targetRow["VALUE_YOCHI"]);

                    // 以降の40年の整備額
                    sogaku40 = sogaku40 + (this.NullToNumber(targetRow["VALUE_HeikinSeibiGaku"]) +
                                           this.NullToNumber(targetRow["VALUE_GesuidoGaku"]));

                    targetRow["VALUE_AVERAGE_KIZON"] = averageKizon;
                    targetRow["VALUE_AVERAGE_KIZON_SHINKI"] = averageKizon + averageShinki;
                    targetRow["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = averageKizon + averageShinki + averageYochi;
                }
                // This is the average per projected year. For example, a sogaku40 of 800 over 40
                // years gives 20.
                seibiPerYear = sogaku40 / syoraiSuikeiNensu;

                DataSet graphDS = new DataSet();
                graphDS.Merge(doboSuikeiTbl);
                // Zero values in VALUE_ columns become DBNull after the totals are fixed, as in
                // the bridge method.
                foreach (DataColumn colHd in graphDS.Tables[0].Columns)
                {
                    if (colHd.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        // ０だったらＮｕｌｌに置き換える
                        foreach (DataRow colDetail in graphDS.Tables[0].Rows)
                        {
                            if (this.NullToNumber(colDetail[colHd.ColumnName]) == 0)
                            {
                                colDetail[colHd.ColumnName] = System.DBNull.Value;
                            }
                        }
                    }
                }
                return graphDS;
            }
            catch (Exception exp)
            {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, exp);
                throw;
            }
        }

        #region 下水道２



        #region 下水１

        /// <summary>
        /// Column layout of the sewer projection table. The prefix rule for zero replacement is the
        /// same as for bridges.
        /// </summary>
        private System.Data.DataTable CreateGesuiSuikeiTable()
        {
            //計上予定額グラフデータテーブルスキーマ
            DataTable doboSuikeiTbl = new DataTable();
            doboSuikeiTbl.Columns.Add("NENDO", typeof(decimal));
            doboSuikeiTbl.Columns.Add("X_NENDO", typeof(string));
            doboSuikeiTbl.Columns.Add("VALUE_KIZON", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_SHINKI", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_YOCHI", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_HeikinSeibiGaku", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_GesuidoGaku", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_AVERAGE_KIZON", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", typeof(decimal));
            doboSuikeiTbl.Columns.Add("GOKEI", typeof(decimal));

            return doboSuikeiTbl;
        }

        /// <summary>
        /// Uses only the first row's ENCHO and the first row of the kind-401 price master, with the
        /// survey year read from the class field chosaNendo. If either dataset is empty it returns
        /// 0 and leaves gesuiSogaku as the caller set it.
        /// </summary>
        private decimal GetGesuiSuikeiValue(T801_Gesui_Soryo gesuiSoryoDS, ref decimal gesuiSogaku, bool isUchiwake)
        {
            if (gesuiSoryoDS == null || gesuiSoryoDS.Tables[0].Rows.Count == 0)
            {
                return 0;
            }

            string doboKindId = "401";
            M04_HEIKIN_TANKA heikinTankaDS = this.GetHeikinTankaData(chosaNendo, doboKindId);
            if (heikinTankaDS == null || heikinTankaDS._M04_HEIKIN_TANKA.Count == 0)
            {
                return 0;
            }
             
            T801_Gesui_Soryo.T801_Gesui_SoryoRow gesuiRow = gesuiSoryoDS._T801_Gesui_Soryo[0];

            // For example, an ENCHO of 2000 times a TANKA of 150000 gives 300,000,000. That is
            // divided by 1000 to give 300,000 when isUchiwake is false, and left unscaled when it
            // is true.
            decimal getValue = this.NullToNumber(gesuiRow["ENCHO"]) * this.NullToNumber(heikinTankaDS._M04_HEIKIN_TANKA[0]["TANKA"]) / (isUchiwake ? 1 : 1000);
            // The second division by 100 makes the full pipe total, 3,000 in that example. The
            // total is written to the ref parameter before the per-year split.
            gesuiSogaku = getValue / (isUchiwake ? 1 : 100);

            // The total is spread over the master NENSU years, so 3,000 over 50 gives 60 per year.
            // A zero NENSU throws.
            getValue = gesuiSogaku / this.NullToNumber(heikinTankaDS._M04_HEIKIN_TANKA[0]["NENSU"]);

            return getValue;
        }

        

        //生成用　本体
        public System.Data.DataSet GetGesuiSuikei2GraphData(decimal chosaNendo, ref decimal gesuiSogaku, ref decimal sogaku40, ref decimal seibiPerYear, bool isUchiwake)
        {
            try
            {
                // Same flow as GetGesuiSuikeiGraphData, but the pipe amount is taken from the
                // per-material quantities using the M06 price master. The M04 master for kind 402
                // supplies only the service life.
                string doboKindId = "301";
                gesuiSogaku = 0;
                sogaku40 = 0;
                seibiPerYear = 0;

                // 経営戦略用設定
                decimal TaikyuNensu_Shisetsu = this.GetHanyo_TishiKeihiNensu();
                decimal syoraiSuikeiNensu = this.GetHanyo_SyoraiSuikeiNen();
                decimal daikiboKoshinNensu = this.GetDaikiboKoshinNensu();
                decimal tatekaeKoshinNensu = this.GetTatekaeKoshinNensu();

                // 下水道-平均単価
                M06_HEIKIN_TANKA_GESUI_KANSYU heikinTankaDS = this.GetHeikinTankaGesuiKansyuData(chosaNendo);

                // 下水道管路-年度別集計
                T802_Gesui_KansyuHaaku doboNendoHaakuDS = new T802_Gesui_KansyuHaaku(this.GetEntity(connectionString, DBFile));
                doboNendoHaakuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // 下水道管路
                T806_Gesui_Keihi doboKeihiDS = new T806_Gesui_Keihi(this.GetEntity(connectionString, DBFile));
                doboKeihiDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //----------------------
                // 下水道施設額取得マスタ
                //----------------------
                if (isUchiwake)
                {
                    hyojiKeta = 1000;
                }

                // These two datasets are filled with empty filter strings. They are separate from
                // the shared field that the facility graph calls use.
                WK_ChikunenbetsuData allChikunendobetsuDS = new WK_ChikunenbetsuData(this.GetEntity(connectionString, DBFile));
                allChikunendobetsuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo, false, "", "", "");

                WK_ChikunenbetsuData plantChikunendobetsuDS = new WK_ChikunenbetsuData(this.GetEntity(connectionString, DBFile));
                plantChikunendobetsuDS.FillFromPlant(jigyosyaID, kanriSyubetsuID, chosaNendo, "", "");

                //-------------------・- グラフ用
                DataTable doboSuikeiTbl = this.CreateGesuiSuikeiTable2();

                decimal KhGokei = 0, KhGokeiL = 0, KhGokeiS = 0;
                this.SetKeihiData(doboSuikeiTbl, doboKeihiDS, TaikyuNensu_Shisetsu, ref KhGokei, ref KhGokeiL, ref KhGokeiS);

                // Returns the per-year pipe amount and sets gesuiSogaku to the pipe total, which
                // the loop then adds facility totals to.
                decimal kazonGaku = GetGesuiSuikeiValue2(doboNendoHaakuDS,heikinTankaDS, ref gesuiSogaku, isUchiwake);

                //親テーブルの下水道施設の単価を変えたことが本質の原因(施設と管は区別する必要がある)
                kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(this.GetEntity(connectionString, DBFile));
                // The shared field is refilled just before each GetKokyoSuikeiGraphData call. The
                // first call uses kind-301 data and is kept as gesuikyoku.
                kokyoShisetsu_chikunendobetsuDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo, false, doboKindId, this.daiburui_KyokyuShisetsu, "");

               
                DataSet gesuikyoku = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);

                // The plant data replaces the field and its table is renamed GESUI_PLANT before
                // the second call, whose result is kept as plant.
                kokyoShisetsu_chikunendobetsuDS = new WK_ChikunenbetsuData(this.GetEntity(connectionString, DBFile));
                kokyoShisetsu_chikunendobetsuDS.FillFromPlant(jigyosyaID, kanriSyubetsuID, chosaNendo, doboKindId, this.daiburui_KyokyuShisetsu);

                //WK_ChikunenBetsuDataを引数として計算をするので、一旦テーブル名を変える
                kokyoShisetsu_chikunendobetsuDS._WK_ChikunenbetsuData.TableName = "GESUI_PLANT";


                DataSet plant = GetKokyoSuikeiGraphData(chosaNendo, false, 0, 0);



                //---- 調査年度以降
                for (decimal nendo = chosaNendo; nendo < (chosaNendo + syoraiSuikeiNensu); nendo++)
                {
                    DataRow targetRow = doboSuikeiTbl.NewRow();
                    targetRow["NENDO"] = nendo;
                    targetRow["X_NENDO"] = this.ToNendoForGraph(nendo);

                    // Each projected row carries the same per-year pipe amount, plus that year's
                    // facility amount.
                    targetRow["VALUE_HeikinSeibiGaku"] = kazonGaku;

                    targetRow["VALUE_GesuidoGaku"] = this.NullToNumber(targetRow["VALUE_GesuidoGaku"]) + GetJyoGesuidoShisetuGaku(nendo, gesuikyoku, plant);
                    gesuiSogaku = gesuiSogaku + GetJyoGesuidoSoShisetuGaku(nendo, gesuikyoku, plant);

                    doboSuikeiTbl.Rows.Add(targetRow);
                }

                // 平均平滑化
                decimal averageKizon = KhGokei / TaikyuNensu_Shisetsu / 100000;
                decimal averageShinki = KhGokeiL / TaikyuNensu_Shisetsu / 100000;
                decimal averageYochi = KhGokeiS / TaikyuNensu_Shisetsu / 100000;

                foreach (DataRow targetRow in doboSuikeiTbl.Rows)
                {
                    // GOKEI adds the pipe, facility and expense columns. sogaku40 takes only the
                    // pipe and facility parts, and seibiPerYear is its mean over
                    // syoraiSuikeiNensu.
                    targetRow["GOKEI"] = this.NullToNumber(targetRow["VALUE_HeikinSeibiGaku"]) + 
                                         this.NullToNumber(targetRow["VALUE_GesuidoGaku"]) +
                                          this.NullToNumber(targetRow["VALUE_KIZON"]) +
                                          this.NullToNumber(targetRow["VALUE_SHINKI"]) +
                                          this.NullToNumber(targetRow["VALUE_YOCHI"]);

                    // 以降の40年の整備額
                    sogaku40 = sogaku40 + (this.NullToNumber(targetRow["VALUE_HeikinSeibiGaku"]) +
                                           this.NullToNumber(targetRow["VALUE_GesuidoGaku"]));
                     
                    targetRow["VALUE_AVERAGE_KIZON"] = averageKizon;
                    targetRow["VALUE_AVERAGE_KIZON_SHINKI"] = averageKizon + averageShinki;
                    targetRow["VALUE_AVERAGE_KIZON_SHINKI_YOCHI"] = averageKizon + averageShinki + averageYochi;
                }
                seibiPerYear = sogaku40 / syoraiSuikeiNensu;

                DataSet graphDS = new DataSet();
                graphDS.Merge(doboSuikeiTbl);
                foreach (DataColumn colHd in graphDS.Tables[0].Columns)
                {
                    if (colHd.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        // ０だったらＮｕｌｌに置き換える
                        foreach (DataRow colDetail in graphDS.Tables[0].Rows)
                        {
                            if (this.NullToNumber(colDetail[colHd.ColumnName]) == 0)
                            {
                                colDetail[colHd.ColumnName] = System.DBNull.Value;
                            }
                        }
                    }
                }
                return graphDS;
            }
            catch (Exception exp)
            {
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, exp);
                throw;
            }

        }

        #region 下水２

        /// <summary>
        /// Column layout of the second sewer projection table. Its columns are the same as those of
        /// CreateGesuiSuikeiTable.
        /// </summary>
        private System.Data.DataTable CreateGesuiSuikeiTable2()
        {
            //計上予定額グラフデータテーブルスキーマ
            DataTable doboSuikeiTbl = new DataTable();
            doboSuikeiTbl.Columns.Add("NENDO", typeof(decimal));
            doboSuikeiTbl.Columns.Add("X_NENDO", typeof(string));
            doboSuikeiTbl.Columns.Add("VALUE_KIZON", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_SHINKI", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_YOCHI", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_HeikinSeibiGaku", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_GesuidoGaku", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_AVERAGE_KIZON", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI", typeof(decimal));
            doboSuikeiTbl.Columns.Add("VALUE_AVERAGE_KIZON_SHINKI_YOCHI", typeof(decimal));
            doboSuikeiTbl.Columns.Add("GOKEI", typeof(decimal));

            return doboSuikeiTbl;
        }

        /// <summary>
        /// Returns 0, leaving gesuiSogaku untouched, when the quantity dataset, the kind-402 master
        /// or the M06 price master is empty. The checks run in that order.
        /// </summary>
        private decimal GetGesuiSuikeiValue2(T802_Gesui_KansyuHaaku gesuiSoryoDS, M06_HEIKIN_TANKA_GESUI_KANSYU heikinTankaDS, ref decimal gesuiSogaku, bool isUchiwake)
        {
            if (gesuiSoryoDS == null || gesuiSoryoDS.Tables[0].Rows.Count == 0)
            {
                return 0;
            }
            string doboKindId = "402";
            M04_HEIKIN_TANKA heikinDoboTankaDS = this.GetHeikinTankaData(chosaNendo, doboKindId);
            if (heikinDoboTankaDS == null || heikinDoboTankaDS._M04_HEIKIN_TANKA.Count == 0)
            {
                return 0;
            }
            if (heikinTankaDS == null || heikinTankaDS._M06_HEIKIN_TANKA_GESUI_KANSYU.Count == 0)
            {
                return 0;
            }

            T802_Gesui_KansyuHaaku.T802_Gesui_KansyuHaakuRow gesuiRow = gesuiSoryoDS._T802_Gesui_KansyuHaaku[0];
            
            decimal getValue = new decimal(0);

            // Only the first quantity row is used. Each listed material column is multiplied by
            // the M06 price in the same-named column, and all other columns are skipped.
            for (int i = 0; i < gesuiSoryoDS._T802_Gesui_KansyuHaaku.Columns.Count; i++)
            {
                string targetCol = gesuiSoryoDS._T802_Gesui_KansyuHaaku.Columns[i].ColumnName;
                // For example, a CONCRETE of 1000 at 80000 plus a TOKAN of 500 at 60000 gives
                // 110,000,000. When isUchiwake is false, that becomes 1,100 after the division by
                // 100000.
                if (targetCol == "CONCRETE" || targetCol == "TOKAN" || targetCol == "ENBI" || targetCol == "KOSEI" || targetCol == "SONOTA")
                {
                    getValue = getValue + (this.NullToNumber(gesuiRow[targetCol]) * this.NullToNumber(heikinTankaDS._M06_HEIKIN_TANKA_GESUI_KANSYU[0][targetCol]));
                }
            }

            // Unlike GetGesuiSuikeiValue, the whole 100000 scaling is skipped when isUchiwake is
            // true, and the total written to gesuiSogaku has the same scale as getValue.
            if (!isUchiwake)
            {
                getValue = getValue / 1000;
                getValue = getValue / 100;
            }
            gesuiSogaku = getValue;
            // The total is spread over the kind-402 master NENSU, so 1,100 over 50 gives 22 per
            // year. A zero NENSU throws.
            getValue = gesuiSogaku / this.NullToNumber(heikinDoboTankaDS._M04_HEIKIN_TANKA[0]["NENSU"]);
            return getValue;
        }

        #endregion

        
        #endregion

        #endregion

        #endregion

        #endregion
    }
}
