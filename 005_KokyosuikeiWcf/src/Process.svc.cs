/*
 * Part of the Process WCF service class that reads and writes settings and graph data through the
 * entity returned by GetEntity(connectionString, DBFile), always keyed by the jigyosyaID field.
 * One group of methods caches the whole M91_HANYO table in UpdateHanyoDS, hands out filtered rows
 * from it, and later writes that cache back with one Update call, so GetHanyoData must run before
 * UpdateHanyoData has anything to save. Graph property and colour settings are read per year and
 * graph kind, and saved by deleting the stored rows and inserting the new ones inside one
 * transaction. The graph builders fill a typed dataset, pad missing years, sort by year and blank
 * out zero values; the share charts also turn amounts into percentage labels that add up to 100.
 * Most methods log failures under their own name and rethrow them, while the update methods roll
 * back and return UpdateError.Fatal for errors that IsSqlException recognises.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Data.OleDb;
using log4net;
using Torlafen.Framework2010.Utility;
using Torlafen.Framework2010.WcfBase;
using Kokyosuikei.Entity.Table;
using Kokyosuikei.Entity.Work;
using Kokyosuikei.Entity.Graph;
using Kokyosuikei.Entity.Master;

namespace Kokyosuikei.Wcf
{
	public partial class Process : WcfBase
    {
        #region 汎用関連メソッド

        /// <summary>
        /// 更新リストの汎用データ取得
        /// </summary>
        /// <param name="kanriSyubetsuCD">管理種別ＣＤ</param>
        /// <param name="nendo">調査年度</param>
        /// <param name="dataKubun">データ区分</param>
        /// <returns>記憶域内容</returns>
        private DataRow[] GetHanyoData(string kanriSyubetsuCD, decimal nendo, string dataKubun)
        {
            // 更新リスト未取得時
            if (UpdateHanyoDS == null)
            {
                // 「全インスタンス共通」で取得
                UpdateHanyoDS = new M91_HANYO(base.GetEntity(connectionString, DBFile));
                // The unfiltered table is loaded only on the first call and then kept in
                // UpdateHanyoDS until UpdateHanyoData saves it. Later calls filter the same
                // in-memory rows, and any edits a caller makes to the returned rows are what that
                // save writes back.
                UpdateHanyoDS.Fill(); // 全表示
            }

            // 取得条件
            string filter = string.Format("JIGYOSYA_ID = '{0}'", jigyosyaID);
            // The filter is a DataTable.Select expression built by string formatting: text keys
            // are wrapped in single quotes and the year goes in as a bare number, e.g. nendo 2015
            // gives "CHOSA_NENDO = 2015". Because jigyosyaID is always part of it, rows of other
            // operators in the cached table are never returned.
            filter += string.Format(" AND KANRI_SYUBETSU_CD = '{0}'", kanriSyubetsuCD);
            filter += string.Format(" AND CHOSA_NENDO = {0}", nendo);
            filter += string.Format(" AND DATA_KUBUN = '{0}'", dataKubun);

            // 取得条件の記憶域情報を返す
            return UpdateHanyoDS._M91_HANYO.Select(filter);

        }

        /// <summary>
        /// 更新リスト更新
        /// </summary>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateHanyoData(string kosinID)
        {
            // 更新リスト未取得時
            if (UpdateHanyoDS == null)
            {
                // 更新リスト以外が起動された場合は更新処理を回避
                return UpdateError.NoError;
            }

            // Sets the update items for kosinID on the cached dataset before saving. This runs
            // before the try, so an exception from it reaches the caller without the logging
            // below.
            SetUpdItems(UpdateHanyoDS, kosinID);

            try
            {
                // Checks whether a transaction is already open on the entity. If one is, this
                // method joins it and leaves begin and commit to the code that opened it, so it
                // can run inside a larger save.
                bool isTransaction = base.GetEntity(connectionString, DBFile).IsTransaction;

                if (isTransaction == false)
                {
                    base.GetEntity(connectionString, DBFile).BeginTransaction();
                }

                // ｢全インスタンス共通｣で更新
                base.GetEntity(connectionString, DBFile).Update(UpdateHanyoDS);

                // Commits only a transaction this method began itself, matching the check above.
                if (isTransaction == false)
                {
                    base.GetEntity(connectionString, DBFile).Commit();
                }

                // 更新リスト破棄
                UpdateHanyoDS = null;

                // The cache was cleared just before this, so the next GetHanyoData call reloads
                // the table from the database. On the failure path below the cache is not cleared.
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // Rolls back whatever transaction is open at this point, including one that a
                // caller opened before this method joined it.
                if (base.GetEntity(connectionString, DBFile).IsTransaction == true)
                {
                    base.GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                // Errors recognised by IsSqlException are reported as UpdateError.Fatal instead of
                // propagating; any other exception is rethrown after logging.
                if (IsSqlException(ex) == true)
                {
                    return UpdateError.Fatal;
                }

                throw;
            }
        }

        #endregion

        #region 汎用データ取得

        /// <summary>
        /// 汎用データ取得（上水ブロック　代替水源　区画ブロック計画代替用量）
        /// </summary>
        /// <param name="kankakuFrom">間隔From</param>
        /// <param name="kankakuTo">間隔To</param>
        /// <returns>なし</returns>
        public void GetHanyo_Jyosui_PlantDaikiboKankaku(ref decimal kankakuFrom, ref decimal kankakuTo)
        {
            // OutPut変数の初期化
            kankakuFrom = 0;
            // Both outputs are reset first, so callers see 0 when no setting row is stored.
            kankakuTo = 0;
            
            try
            {
                M91_HANYO hanyoDS = new M91_HANYO(base.GetEntity(connectionString, DBFile));
                // Reads the setting row for data kubun "053" under management type "999" and year
                // 9999, the same fixed keys the colour rows are saved with in
                // UpdateGraphPropertyData, so the result does not vary with the service's year or
                // management type.
                hanyoDS.Fill(jigyosyaID, "999", 9999, "053");

                // 取得データが無い場合は終了
                if (hanyoDS == null || hanyoDS._M91_HANYO.Count == 0)
                {
                    // With no stored row both outputs stay 0. Otherwise kankakuFrom becomes 1
                    // minus DATA_SUCHI of the first row: 0.8 gives 0.2, and 1.5 gives -0.5.
                    return;
                }

                // 配水量達成率（計画代替）は下位フロアを考慮しない値が入っているので、-1倍して下位フロアを考慮する
                kankakuFrom = (hanyoDS._M91_HANYO[0].DATA_SUCHI - 1) * -1;
            }
            catch (Exception ex)
            {
                // Errors from the fill are logged under this method's name and rethrown unchanged.
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 汎用データ取得（上水ブロック　代替水源　区画ブロック建設代替用量）
        /// </summary>
        /// <param name="kankakuFrom">間隔From</param>
        /// <param name="kankakuTo">間隔To</param>
        /// <returns>なし</returns>
        public void GetHanyo_Jyosui_PlantTatekaeKankaku(ref decimal kankakuFrom, ref decimal kankakuTo)
        {
            // OutPut変数の初期化
            kankakuFrom = 0;
            kankakuTo = 0;
            
            try
            {
                M91_HANYO hanyoDS = new M91_HANYO(base.GetEntity(connectionString, DBFile));
                // Same steps as the planned variant above, but reads data kubun "054" under the
                // fixed "999" and 9999 keys.
                hanyoDS.Fill(jigyosyaID, "999", 9999, "054");

                // 取得データが無い場合は終了
                if (hanyoDS == null || hanyoDS._M91_HANYO.Count == 0)
                {
                    // With no row both outputs stay 0; otherwise kankakuFrom is 1 minus the first
                    // row's DATA_SUCHI.
                    return;
                }

                // 配水量達成率（建設代替）は下位フロアを考慮しない値が入っているので、-1倍して下位フロアを考慮する
                kankakuFrom = (hanyoDS._M91_HANYO[0].DATA_SUCHI - 1) * -1;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 汎用データ取得（下水ブロック　代替水源　区画ブロック計画代替用量）
        /// </summary>
        /// <param name="kankakuFrom">間隔From</param>
        /// <param name="kankakuTo">間隔To</param>
        /// <returns>なし</returns>
        public void GetHanyo_Gesui_PlantDaikiboKankaku(ref decimal kankakuFrom, ref decimal kankakuTo)
        {
            // OutPut変数の初期化
            kankakuFrom = 0;
            kankakuTo = 0;
            
            try
            {
                M91_HANYO hanyoDS = new M91_HANYO(base.GetEntity(connectionString, DBFile));
                // Same steps as the water-supply planned variant, reading data kubun "055" under
                // the fixed "999" and 9999 keys.
                hanyoDS.Fill(jigyosyaID, "999", 9999, "055");

                // 取得データが無い場合は終了
                if (hanyoDS == null || hanyoDS._M91_HANYO.Count == 0)
                {
                    // With no row both outputs stay 0; otherwise kankakuFrom is 1 minus the first
                    // row's DATA_SUCHI, e.g. 0.9 gives 0.1.
                    return;
                }

                // 配水量達成率（計画代替）は下位フロアを考慮しない値が入っているので、-1倍して下位フロアを考慮する
                kankakuFrom = (hanyoDS._M91_HANYO[0].DATA_SUCHI - 1) * -1;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 汎用データ取得（下水ブロック　代替水源　区画ブロック新設・改築　代替用量）
        /// </summary>
        /// <param name="kankakuFrom">間隔From</param>
        /// <param name="kankakuTo">間隔To</param>
        /// <returns>なし</returns>
        public void GetHanyo_Gesui_PlantTatekaeKankaku(ref decimal kankakuFrom, ref decimal kankakuTo)
        {
            // OutPut変数の初期化
            kankakuFrom = 0;
            kankakuTo = 0;
            
            try
            {
                M91_HANYO hanyoDS = new M91_HANYO(base.GetEntity(connectionString, DBFile));
                // Same steps as the other three readers, reading data kubun "056" under the fixed
                // "999" and 9999 keys.
                hanyoDS.Fill(jigyosyaID, "999", 9999, "056");

                // 取得データが無い場合は終了
                if (hanyoDS == null || hanyoDS._M91_HANYO.Count == 0)
                {
                    // With no row both outputs stay 0; otherwise kankakuFrom is 1 minus the first
                    // row's DATA_SUCHI.
                    return;
                }

                // 配水量達成率（建設代替）は下位フロアを考慮しない値が入っているので、-1倍して下位フロアを考慮する
                kankakuFrom = (hanyoDS._M91_HANYO[0].DATA_SUCHI - 1) * -1;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion // 汎用データ取得

        #region グラフプロパティ管理テーブル取得

        /// <summary>
        /// グラフプロパティ管理テーブル取得
        /// </summary>
        /// <param name="chosaNendo"></param>
        /// <returns></returns>
        public G01_GRAPH_PROPERTY GetGraphPropertyData(decimal chosaNendo, string graphKbn)
        {
            G01_GRAPH_PROPERTY graphDS = null;

            try
            {
                graphDS = new G01_GRAPH_PROPERTY(base.GetEntity(connectionString, DBFile));
                // Fills by jigyosyaID and the kanriSyubetsuID field together with the given year
                // and graph kind, so the result depends on which management type this service
                // instance holds.
                graphDS.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo, graphKbn);
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            // Reached only when the fill succeeded, so the returned dataset is never null, though
            // it may hold no rows.
            return graphDS;
        }

        /// <summary>
        /// グラフプロパティ管理テーブル更新
        /// </summary>
        /// <param name="graphDS"></param>
        /// <param name="colorDS"></param>
        /// <param name="kosinID"></param>
        /// <returns></returns>
        public UpdateError UpdateGraphPropertyData(G01_GRAPH_PROPERTY graphDS, G02_GRAPH_COLOR colorDS, string kosinID)
        {
            // 更新データが存在しない場合は終了
            if (graphDS == null || graphDS._G01_GRAPH_PROPERTY.Count == 0)
            {
                // Nothing is written when there are no property rows; colorDS is then ignored as
                // well, even if it holds rows.
                return UpdateError.NoError;
            }
            // 更新データが存在しない場合は終了
            if (graphDS._G01_GRAPH_PROPERTY[0].JIGYOSYA_ID == string.Empty)
            {
                // The same early exit applies when the first row's JIGYOSYA_ID is empty; the other
                // rows are not checked.
                return UpdateError.NoError;
            }

            // Update items for kosinID are set on the property rows before any database work.
            SetUpdItems(graphDS, kosinID);

            // Colour rows are optional; when present they are rekeyed and marked as new before the
            // transaction starts.
            if (colorDS != null && colorDS._G02_GRAPH_COLOR.Count != 0)
            {
                SetUpdItems(colorDS, kosinID);

                // ★ 色保持テーブルは、別途プロパティの管理テーブルと同データが3レコード保持されている。
                //    これはプロパティ管理テーブルの主キーに、管理種別と調査年度が含まれており、同事業者で
                //    同データ区分であれば、管理種別、調査年度が異なった場合も表示色を共通としたい為、そのように
                //    データを保持している。
                //    なお、プロパティ管理テーブルの説明には「グラフ種別」とあるが、実際は「データ区分」である。
                foreach (DataRow row in colorDS.Tables[0].Rows)
                {
                    // These are the keys GetGraphColorData reads and the colour delete below
                    // clears, so a saved colour set is found again whatever year or management
                    // type it was edited under.
                    row["KANRI_SYUBETSU_CD"] = "999";
                    row["CHOSA_NENDO"] = 9999;
                }

                // RowStateの変更。NEWを認識させるため
                colorDS.AcceptChanges();
                // AcceptChanges first makes every row Unchanged, because DataRow.SetAdded works
                // only on Unchanged rows; after this loop Update inserts every colour row whatever
                // its earlier state. Rows the client had marked deleted are dropped by
                // AcceptChanges and are not inserted.
                foreach (DataRow row in colorDS.Tables[0].Rows)
                {
                    row.SetAdded();
                }
            }

            try
            {
                // Unlike UpdateHanyoData, this always begins its own transaction, so the deletes
                // and writes for both tables commit or roll back together.
                base.GetEntity(connectionString, DBFile).BeginTransaction();


                // 「管理種別 , 調査年度」が異なる場合がある、その場合は先に削除する
                if (graphDS != null && graphDS._G01_GRAPH_PROPERTY.Count != 0)
                {
                    string kanriSyubetsuCD = string.Empty;
                    decimal nendo = 0;
                    // Takes the delete key from the first property row whose year is not 9999;
                    // when no such row exists, the defaults set just above are passed to the
                    // delete unchanged.
                    DataRow[] rows = graphDS._G01_GRAPH_PROPERTY.Select("CHOSA_NENDO <> 9999");
                    if (rows.Length > 0)
                    {
                        kanriSyubetsuCD = (string)rows[0]["KANRI_SYUBETSU_CD"];
                        nendo = (decimal)rows[0]["CHOSA_NENDO"];
                    }
                    G01_GRAPH_PROPERTY delps = new G01_GRAPH_PROPERTY(base.GetEntity(connectionString, DBFile));
                    // The delete uses only the first row's GRAPH_KBN, so all rows in graphDS are
                    // taken to share one graph kind. It runs before Update so the stored rows for
                    // that key are gone when graphDS is written.
                    delps.Delete(jigyosyaID, kanriSyubetsuCD, nendo, graphDS._G01_GRAPH_PROPERTY[0].GRAPH_KBN);
                    base.GetEntity(connectionString, DBFile).Update(graphDS);
                }
                if (colorDS != null && colorDS._G02_GRAPH_COLOR.Count != 0)
                {
                    G02_GRAPH_COLOR delco = new G02_GRAPH_COLOR(base.GetEntity(connectionString, DBFile));
                    // Clears every shared colour row of the first row's graph kind, then writes
                    // the colour rows that were marked Added above.
                    delco.Delete(jigyosyaID, "999", 9999, colorDS._G02_GRAPH_COLOR[0].GRAPH_KBN);
                    base.GetEntity(connectionString, DBFile).Update(colorDS);
                }

                // Reached only when both writes succeeded; any exception goes to the catch, which
                // rolls back the property and colour changes together.
                base.GetEntity(connectionString, DBFile).Commit();

                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (base.GetEntity(connectionString, DBFile).IsTransaction == true)
                {
                    base.GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                // As in UpdateHanyoData, errors recognised by IsSqlException become
                // UpdateError.Fatal and all others are rethrown after logging.
                if (IsSqlException(ex) == true)
                {
                    return UpdateError.Fatal;
                }

                throw;
            }

        }

        #endregion

        #region グラフ色保持テーブル取得

        /// <summary>
        /// グラフ色保持テーブル取得
        /// </summary>
        /// <param name="chosaNendo"></param>
        /// <returns></returns>
        public G02_GRAPH_COLOR GetGraphColorData(decimal chosaNendo, string graphKbn)
        {
            G02_GRAPH_COLOR colorDS = null;

            try
            {
                colorDS = new G02_GRAPH_COLOR(base.GetEntity(connectionString, DBFile));
                // Reads the shared rows under "999" and 9999 that UpdateGraphPropertyData writes,
                // narrowed by jigyosyaID and graphKbn.
                colorDS.Fill(jigyosyaID, "999", 9999, graphKbn);
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            // Reached only after a successful fill, so the result is never null.
            return colorDS;
        }
        #endregion

        #region 再投資Wグラフ
        /// <summary>
        /// 再投資グラフ取得
        /// </summary>
        /// <param name="chosaNendoFR">調査年度From</param>
        /// <param name="chosaNendoTO">調査年度To</param>
        /// <returns>グラフデータ</returns>
        public G101_SAINYU GetSainyuGraphData(decimal chosaNendoFR, decimal chosaNendoTO)
        {
            try
            {
                G101_SAINYU dt = new G101_SAINYU(base.GetEntity(connectionString, DBFile));
                // Fills every stored year from chosaNendoFR to chosaNendoTO for jigyosyaID.
                dt.Fill(jigyosyaID, chosaNendoFR, chosaNendoTO);

                // 取得データが無い場合は終了
                if (dt == null || dt._G101_SAINYU.Count == 0)
                {
                    // With no rows at all the filled table is returned as is, without padding, so
                    // the caller gets an empty table rather than one row per year.
                    return dt;
                }

                // Walks each year from FR to TO inclusive: a year with a row gets its X_NENDO
                // label from ToNendoForGraph, and a year without one gets a new row holding only
                // CHOSA_NENDO and X_NENDO. E.g. FR 2010 and TO 2012 with data for 2010 and 2012
                // adds one empty 2011 row. If FR exceeds TO the loop does nothing.
                for (decimal chosaNendo = chosaNendoFR; chosaNendo <= chosaNendoTO; chosaNendo++)
                {
                    // If a year appears in more than one row, only the first match is labelled.
                    DataRow[] rows = dt._G101_SAINYU.Select(string.Format("CHOSA_NENDO = {0}", chosaNendo));
                    if (rows.Length > 0)
                    {
                        // グラフ表示用の和暦文字列
                        rows[0]["X_NENDO"] = ToNendoForGraph((decimal)rows[0]["CHOSA_NENDO"]);
                    }
                    else // 足りない年度データを補う
                    {
                        G101_SAINYU.G101_SAINYURow dr = dt._G101_SAINYU.NewG101_SAINYURow();
                        dr.CHOSA_NENDO = chosaNendo;
                        dr.X_NENDO = ToNendoForGraph(chosaNendo);

                        dt._G101_SAINYU.AddG101_SAINYURow(dr);
                    }

                }

                // Padded rows were appended at the end of the table, so the rows are put in year
                // order through the default view's sort and copied out with ToTable.
                dt._G101_SAINYU.DefaultView.Sort = "CHOSA_NENDO";
                DataTable wkDt = dt._G101_SAINYU.DefaultView.ToTable();
                // Clone copies the typed dataset's schema without its rows; merging the sorted
                // copy into it gives a dataset whose rows run in year order.
                G101_SAINYU graphDS = (G101_SAINYU)dt.Clone();

                graphDS.Merge(wkDt);
                //Values列が NULLなら、Graphで修正する

                foreach (DataColumn column in graphDS.Tables[0].Columns)
                {
                    // IndexOf matches "VALUE_" anywhere in the column name. In every such column,
                    // zero and null become DBNull, so padded years and zero amounts carry no value
                    // instead of 0.
                    if (column.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (G101_SAINYU.G101_SAINYURow row in graphDS._G101_SAINYU)
                        {
                            if (NullToNumber(row[column.ColumnName]) == 0)
                            {
                                row[column.ColumnName] = DBNull.Value;
                            }
                        }
                    }

                }

                // The returned dataset is the sorted copy, not the filled dt.
                return graphDS;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion

        #region 再投資Wグラフ
        /// <summary>
        /// 再投資グラフ取得
        /// </summary>
        /// <param name="chosaNendoFR">調査年度From</param>
        /// <param name="chosaNendoTO">調査年度To</param>
        /// <returns>グラフデータ</returns>
        public G102_SAISYUTSU GetSaisyutsuGraphData(decimal chosaNendoFR, decimal chosaNendoTO)
        {
            try
            {
                G102_SAISYUTSU dt = new G102_SAISYUTSU(base.GetEntity(connectionString, DBFile));
                // Same flow as GetSainyuGraphData for the G102 dataset: fill the range, label or
                // pad each year, sort by CHOSA_NENDO into a cloned dataset, then blank zero VALUE_
                // cells.
                dt.Fill(jigyosyaID, chosaNendoFR, chosaNendoTO);

                // 取得データが無い場合は終了
                if (dt == null || dt._G102_SAISYUTSU.Count == 0)
                {
                    // An empty fill is returned as is, without padded years.
                    return dt;
                }

                // Years run from FR to TO inclusive; each missing year gets a row holding only
                // CHOSA_NENDO and X_NENDO.
                for (decimal chosaNendo = chosaNendoFR; chosaNendo <= chosaNendoTO; chosaNendo++)
                {
                    DataRow[] rows = dt._G102_SAISYUTSU.Select(string.Format("CHOSA_NENDO = {0}", chosaNendo));
                    if (rows.Length > 0)
                    {
                        // グラフ表示用の和暦文字列
                        rows[0]["X_NENDO"] = ToNendoForGraph((decimal)rows[0]["CHOSA_NENDO"]);
                    }
                    else // 足りない年度データを補う
                    {
                        G102_SAISYUTSU.G102_SAISYUTSURow dr = dt._G102_SAISYUTSU.NewG102_SAISYUTSURow();
                        dr.CHOSA_NENDO = chosaNendo;
                        dr.X_NENDO = ToNendoForGraph(chosaNendo);

                        dt._G102_SAISYUTSU.AddG102_SAISYUTSURow(dr);
                    }

                }

                // The sort and clone put padded rows back into year order.
                dt._G102_SAISYUTSU.DefaultView.Sort = "CHOSA_NENDO";
                DataTable wkDt = dt._G102_SAISYUTSU.DefaultView.ToTable();
                G102_SAISYUTSU graphDS = (G102_SAISYUTSU)dt.Clone();

                graphDS.Merge(wkDt);
                //Values列が NULLなら、Graphで修正する

                foreach (DataColumn column in graphDS.Tables[0].Columns)
                {
                    // Zero and null cells in every column whose name contains "VALUE_" become
                    // DBNull.
                    if (column.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (G102_SAISYUTSU.G102_SAISYUTSURow row in graphDS._G102_SAISYUTSU)
                        {
                            if (NullToNumber(row[column.ColumnName]) == 0)
                            {
                                row[column.ColumnName] = DBNull.Value;
                            }
                        }
                    }

                }

                return graphDS;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion

        #region 再投資Wグラフ２
        /// <summary>
        /// 再投資グラフ取得
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <returns>グラフデータ</returns>
        public G103_SAISYUTSU2 GetSaisyutsu2GraphData(decimal chosaNendo)
        {
            try
            {
                G103_SAISYUTSU2 dt = new G103_SAISYUTSU2(base.GetEntity(connectionString, DBFile));
                // Reads one year; only the first row is used for the label calculation below.
                dt.Fill(jigyosyaID, chosaNendo);

                // 取得データが無い場合は終了
                if (dt == null || dt._G103_SAISYUTSU2.Count == 0)
                {
                    return dt;
                }

                // 合計値が0は処理しない
                G103_SAISYUTSU2.G103_SAISYUTSU2Row row = dt._G103_SAISYUTSU2[0];
                // With a GOKEI of zero or null the labels are left as filled, which also keeps the
                // division below from dividing by zero.
                if (NullToNumber(row["GOKEI"]) == 0)
                {
                    return dt;
                }

                // ラベル文字編集
                string maxchokaColumn = string.Empty;
                // Finds the VALUE_ column with the largest value. The strict comparison keeps the
                // earliest column on ties, and a column must be above 0 to be chosen.
                decimal maxchoka = 0;
                // 合計値を取る
                foreach (DataColumn column in dt._G103_SAISYUTSU2.Columns)
                {
                    if (column.ColumnName.IndexOf("VALUE_") >= 0 && maxchoka < NullToNumber(row[column.ColumnName]))
                    {
                        maxchokaColumn = column.ColumnName;
                        maxchoka = NullToNumber(row[column.ColumnName]);
                    }
                }

                decimal len = 0;
                foreach (DataColumn column in dt._G103_SAISYUTSU2.Columns)
                {
                    if (column.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        string LabelColumnName = column.ColumnName.Replace("VALUE_", "LABEL_");
                        // Each VALUE_ column's share of GOKEI in percent goes into the LABEL_
                        // column of the same suffix, e.g. VALUE_ 30 with GOKEI 120 gives 25.
                        decimal value = (NullToNumber(row[column.ColumnName]) / NullToNumber(row["GOKEI"])) * 100;

                        // Non-zero shares below 0.05, negative ones included, are shown as 0.1, so
                        // a tiny share does not round to 0.0.
                        if (value < 0.05m && value != 0)
                        {
                            value = 0.1m;
                        }

                        // Math.Round on a decimal rounds halves to the even digit, so 12.25
                        // becomes 12.2 and 12.35 becomes 12.4.
                        row[LabelColumnName] = Math.Round(value, 1);

                        // len adds the rounded labels, not the raw shares, so it can differ from
                        // 100.
                        len += (decimal)row[LabelColumnName];
                    }
                }

                // 差分を最大比重を持つ列に振る
                // 最大比重のラベルを調整
                string maxchokaLabelColumn = maxchokaColumn.Replace("VALUE_", "LABEL_");
                // Gives the difference from 100 to the largest column's label so the labels total
                // exactly 100. E.g. three equal VALUE_ columns give 33.3 each and len 99.9, and
                // the first of them becomes 33.4; raised 0.1 labels can push len above 100, and
                // the largest label then shrinks.
                row[maxchokaLabelColumn] = NullToNumber(row[maxchokaLabelColumn]) + (100 - len);

                // Returns the filled dataset itself, with the LABEL_ columns set on its first row.
                return dt;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion


        #region 再投資Wグラフ（経費）
        /// <summary>
        /// 再投資グラフ取得
        /// </summary>
        /// <param name="chosaNendoFR">調査年度From</param>
        /// <param name="chosaNendoTO">調査年度To</param>
        /// <returns>グラフデータ</returns>
        public G104_SAISYUTSU_KEIHI GetSaisyutsuKeihiGraphData(decimal chosaNendoFR, decimal chosaNendoTO)
        {
            try
            {
                G104_SAISYUTSU_KEIHI dt = new G104_SAISYUTSU_KEIHI(base.GetEntity(connectionString, DBFile));
                dt.Fill(jigyosyaID, chosaNendoFR, chosaNendoTO);

                // 取得データが無い場合は終了
                if (dt == null || dt._G104_SAISYUTSU_KEIHI.Count == 0)
                {
                    return dt;
                }

                for (decimal chosaNendo = chosaNendoFR; chosaNendo <= chosaNendoTO; chosaNendo++)
                {
                    DataRow[] rows = dt._G104_SAISYUTSU_KEIHI.Select(string.Format("CHOSA_NENDO = {0}", chosaNendo));
                    if (rows.Length > 0)
                    {
                        // グラフ表示用の和暦文字列
                        rows[0]["X_NENDO"] = ToNendoForGraph((decimal)rows[0]["CHOSA_NENDO"]);
                    }
                    else // 足りない年度データを補う
                    {
                        G104_SAISYUTSU_KEIHI.G104_SAISYUTSU_KEIHIRow dr = dt._G104_SAISYUTSU_KEIHI.NewG104_SAISYUTSU_KEIHIRow();
                        dr.CHOSA_NENDO = chosaNendo;
                        dr.X_NENDO = ToNendoForGraph(chosaNendo);

                        dt._G104_SAISYUTSU_KEIHI.AddG104_SAISYUTSU_KEIHIRow(dr);
                    }

                }

                dt._G104_SAISYUTSU_KEIHI.DefaultView.Sort = "CHOSA_NENDO";
                DataTable wkDt = dt._G104_SAISYUTSU_KEIHI.DefaultView.ToTable();
                G104_SAISYUTSU_KEIHI graphDS = (G104_SAISYUTSU_KEIHI)dt.Clone();

                graphDS.Merge(wkDt);
                //Values列が NULLなら、Graphで修正する

                foreach (DataColumn column in graphDS.Tables[0].Columns)
                {
                    if (column.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (G104_SAISYUTSU_KEIHI.G104_SAISYUTSU_KEIHIRow row in graphDS._G104_SAISYUTSU_KEIHI)
                        {
                            if (NullToNumber(row[column.ColumnName]) == 0)
                            {
                                row[column.ColumnName] = DBNull.Value;
                            }
                        }
                    }

                }

                return graphDS;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion


        #region 公共資産グラフ：土地
        /// <summary>
        /// 土地グラフ取得
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <returns>グラフデータ</returns>
        public G201_KokyoTochi GetKokyoTochiGraphData(decimal chosaNendo)
        {
            try
            {
                G201_KokyoTochi dt = new G201_KokyoTochi(base.GetEntity(connectionString, DBFile));
                // Fills by jigyosyaID, the kanriSyubetsuID field and the year.
                dt.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // 取得データが無い場合は終了
                if (dt == null || dt._G201_KokyoTochi.Count == 0)
                {
                    return dt;
                }
                
                // 合計値の取得
                decimal len = 0;
                // Compute sums VALUE over all rows; it yields DBNull when every VALUE is null, and
                // the total then stays 0.
                object tmplen = dt._G201_KokyoTochi.Compute("sum(VALUE)", string.Empty);
                if(tmplen != null && tmplen != DBNull.Value)
                {
                    // The sum is parsed from its string form into a decimal.
                    len = decimal.Parse(tmplen.ToString());
                }

                // 合計値が0は処理しない
                if (len == 0)
                {
                    // With a zero total the labels are left untouched, which also avoids dividing
                    // by zero below.
                    return dt;
                }

                // ラベル文字編集
                decimal labelLen = 0;
                foreach (G201_KokyoTochi.G201_KokyoTochiRow row in dt._G201_KokyoTochi)
                {

                    // Each row's share of the total in percent, e.g. VALUE 250 of a 1000 total
                    // gives 25.
                    decimal value = (NullToNumber(row["VALUE"]) / len) * 100;
                    // 比重が0.05%未満（0を除く）は　0.1%と表示する。
                    if (value < 0.05m && value != 0)
                    {
                        value = 0.1m;
                    }

                    // Rounds to one decimal with halves going to the even digit; labelLen adds the
                    // rounded labels.
                    row["LABEL_VALUE"] = Math.Round(value, 1);
                    labelLen += (decimal)row["LABEL_VALUE"];
                }

                // 差分を最大比重を持つ列に振る
                DataRow[] rows = dt._G201_KokyoTochi.Select(string.Empty, "VALUE desc");
                // Select with an empty filter and "VALUE desc" orders all rows by VALUE, so the
                // first holds the largest amount and takes the difference between 100 and
                // labelLen. E.g. three equal rows give 33.3 each, and one of them becomes 33.4.
                rows[0]["LABEL_VALUE"] = NullToNumber(rows[0]["LABEL_VALUE"]) + (100 - labelLen);

                return dt;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion

        #region 公共資産グラフ：建物
        /// <summary>
        /// 建物グラフ取得
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <returns>グラフデータ</returns>
        public G202_KokyoTatemono GetKokyoTatemonoGraphData(decimal chosaNendo)
        {
            try
            {
                G202_KokyoTatemono dt = new G202_KokyoTatemono(base.GetEntity(connectionString, DBFile));
                // Same labelling as the land graph, applied to the G202 building rows.
                dt.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // 取得データが無い場合は終了
                if (dt == null || dt._G202_KokyoTatemono.Count == 0)
                {
                    return dt;
                }

                // 合計値の取得
                decimal len = 0;
                // Total of VALUE over all rows; DBNull leaves it at 0, and a zero total returns
                // the rows without labels.
                object tmplen = dt._G202_KokyoTatemono.Compute("sum(VALUE)", string.Empty);
                if (tmplen != null && tmplen != DBNull.Value)
                {
                    len = decimal.Parse(tmplen.ToString());
                }

                // 合計値が0は処理しない
                if (len == 0)
                {
                    return dt;
                }

                // ラベル文字編集
                decimal labelLen = 0;
                foreach (G202_KokyoTatemono.G202_KokyoTatemonoRow row in dt._G202_KokyoTatemono)
                {

                    // Share of the total in percent; non-zero shares under 0.05 are raised to 0.1
                    // before rounding to one decimal.
                    decimal value = (NullToNumber(row["VALUE"]) / len) * 100;
                    // 比重が0.05%未満（0を除く）は　0.1%と表示する。
                    if (value < 0.05m && value != 0)
                    {
                        value = 0.1m;
                    }

                    row["LABEL_VALUE"] = Math.Round(value, 1);
                    labelLen += (decimal)row["LABEL_VALUE"];
                }

                // 差分を最大比重を持つ列に振る
                DataRow[] rows = dt._G202_KokyoTatemono.Select(string.Empty, "VALUE desc");
                // The row with the largest VALUE takes the rounding difference so the labels total
                // 100.
                rows[0]["LABEL_VALUE"] = NullToNumber(rows[0]["LABEL_VALUE"]) + (100 - labelLen);

                return dt;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion

        #region 公共資産グラフ：築年度別（累積）
        /// <summary>
        /// 築年度別グラフ取得
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <param name="daiBunruiDS">大分類</param>
        /// <param name="selectTaishin">耐震選択</param>
        /// <returns>グラフデータ</returns>
        public G203_KokyoChikunenbetsu GetKokyoChikunenbetsuRuisekiGraphData(decimal chosaNendo, M91_HANYO daiBunruiDS, int selectTaishin)
        {
            // 累積
            G203_KokyoChikunenbetsu graphDS = this.GetKokyoChikunenbetsuGraphData(kanriSyubetsuID, chosaNendo, daiBunruiDS, selectTaishin, true);

            // 累積金額を計算する（最初の行は値のない行に足す）
            for (int i = 0; i < graphDS._G203_KokyoChikunenbetsu.Count; i++)
            {
                // Rows arrive sorted by KENCHIKU_NENDO from the method called above, which the
                // running totals depend on. The first row is added to a new row that is never put
                // into the table; each later row adds the previous row, which already holds the
                // running total.
                G203_KokyoChikunenbetsu.G203_KokyoChikunenbetsuRow lastRow = i > 0 ? graphDS._G203_KokyoChikunenbetsu[i - 1] : graphDS._G203_KokyoChikunenbetsu.NewG203_KokyoChikunenbetsuRow();
                G203_KokyoChikunenbetsu.G203_KokyoChikunenbetsuRow nowRow = graphDS._G203_KokyoChikunenbetsu[i];

                // Only the columns named "VALUE_" plus each trimmed DATA_CD in daiBunruiDS are
                // accumulated, e.g. amounts 10, 20 and 5 in three year rows become 10, 30 and 35.
                foreach (M91_HANYO.M91_HANYORow row in daiBunruiDS._M91_HANYO)
                {
                    string columnName = "VALUE_" + row.DATA_CD.Trim();
                    nowRow[columnName] = NullToNumber(lastRow[columnName]) + NullToNumber(nowRow[columnName]);
                }

                // GOKEI accumulates the same way, so the division below uses the running total.
                nowRow["GOKEI"] = NullToNumber(lastRow["GOKEI"]) + NullToNumber(nowRow["GOKEI"]);

                // 人口で除算する
                if (NullToNumber(nowRow["VALUE_JINKO"]) == 0)
                {
                    // A zero or null population is stored as 0, which the pass below turns into
                    // DBNull.
                    nowRow["VALUE_JINKO"] = 0;
                }
                else
                {
                    // VALUE_JINKO on each row, the first included, is replaced by the running GOKEI
                    // divided by that row's own population. The division is skipped when the
                    // population is zero.
                    nowRow["VALUE_JINKO"] = NullToNumber(nowRow["GOKEI"]) / NullToNumber(nowRow["VALUE_JINKO"]);

                }
            }

            //Values列が NULLなら、Graphで修正する
            foreach (DataColumn column in graphDS.Tables[0].Columns)
            {
                // Runs after accumulation; running totals that are still 0, such as those at the
                // start of the range, are blanked here as well.
                if (column.ColumnName.IndexOf("VALUE_") >= 0)
                {
                    foreach (G203_KokyoChikunenbetsu.G203_KokyoChikunenbetsuRow row in graphDS._G203_KokyoChikunenbetsu)
                    {
                        if (NullToNumber(row[column.ColumnName]) == 0)
                        {
                            row[column.ColumnName] = DBNull.Value;
                        }
                    }
                }

            }

            // No try here: exceptions from the called method were already logged there and reach
            // the caller without further logging.
            return graphDS;

        }

        /// <summary>
        /// 築年度別グラフ取得
        /// </summary>
        /// <param name="kanriSyubetsuID">管理種別ID</param>
        /// <param name="chosaNendo">調査年度</param>
        /// <param name="daiBunruiDS">大分類</param>
        /// <param name="selectTaishin">耐震選択</param>
        /// <param name="isNendoAriData">年度有りデータ</param>
        /// <returns>グラフデータ</returns>
        public G203_KokyoChikunenbetsu GetKokyoChikunenbetsuGraphData(string kanriSyubetsuID, decimal chosaNendo, M91_HANYO daiBunruiDS, int selectTaishin, bool isNendoAriData)
        {
            try
            {
            	// 地震対策事業基準年度の取得
            	decimal tishiKijyunNendo = GetHanyo_TishiKijyun();

                // The value from GetHanyo_TishiKijyun is passed to Fill together with
                // selectTaishin and isNendoAriData; which rows they select is decided inside Fill.
                G203_KokyoChikunenbetsu dt = new G203_KokyoChikunenbetsu(base.GetEntity(connectionString, DBFile));
                dt.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo, daiBunruiDS, tishiKijyunNendo, selectTaishin, false, isNendoAriData);

                // Pads from the startChosaNendo field up to but not including chosaNendo, unlike
                // the inclusive loops above; e.g. start 2000 and chosaNendo 2003 covers 2000, 2001
                // and 2002. Rows outside that span keep the X_NENDO that Fill gave them.
                for (decimal chosaNendoWk = startChosaNendo; chosaNendoWk < chosaNendo; chosaNendoWk++)
                {
                    DataRow[] rows = dt._G203_KokyoChikunenbetsu.Select(string.Format("KENCHIKU_NENDO = {0}", chosaNendoWk));
                    if (rows.Length > 0)
                    {
                        // グラフ表示用の和暦文字列
                        rows[0]["X_NENDO"] = ToNendoForGraph((decimal)rows[0]["KENCHIKU_NENDO"]);
                        // The earliest year's label gets a leading "～", both for an existing row
                        // and for a padded one.
                        if (chosaNendoWk == startChosaNendo)
                        {
                            rows[0]["X_NENDO"] = "～" + rows[0]["X_NENDO"];
                        }
                    }
                    else // 足りない年度データを補う
                    {
                        // A padded row holds only KENCHIKU_NENDO and X_NENDO, so its VALUE_
                        // columns end up as DBNull below.
                        G203_KokyoChikunenbetsu.G203_KokyoChikunenbetsuRow dr = dt._G203_KokyoChikunenbetsu.NewG203_KokyoChikunenbetsuRow();
                        dr.KENCHIKU_NENDO = chosaNendoWk;
                        dr.X_NENDO = ToNendoForGraph(chosaNendoWk);
                        if (chosaNendoWk == startChosaNendo)
                        {
                            dr.X_NENDO = "～" + dr.X_NENDO;
                        }

                        dt._G203_KokyoChikunenbetsu.AddG203_KokyoChikunenbetsuRow(dr);
                    }

                }

                // 建築年度なし（9999）の行
                DataRow[] fumeiRows = dt._G203_KokyoChikunenbetsu.Select("KENCHIKU_NENDO = 9999");
                // The year-9999 row gets its own label from ToNendoForGraph; as the largest year
                // it sorts after every real year.
                if (fumeiRows.Length > 0)
                {
                    fumeiRows[0]["X_NENDO"] = ToNendoForGraph(9999);
                }

                // Padded rows sit at the end of the table, so the rows are sorted by
                // KENCHIKU_NENDO and copied out.
                dt._G203_KokyoChikunenbetsu.DefaultView.Sort = "KENCHIKU_NENDO";
                DataTable wkDt = dt._G203_KokyoChikunenbetsu.DefaultView.ToTable();
                // Clone copies only the schema; merging the sorted copy gives a dataset in year
                // order, the order the cumulative method relies on.
                G203_KokyoChikunenbetsu graphDS = (G203_KokyoChikunenbetsu)dt.Clone();

                graphDS.Merge(wkDt);
                //Values列が NULLなら、Graphで修正する
                foreach (DataColumn column in graphDS.Tables[0].Columns)
                {
                    // Zero and null cells in each column whose name contains "VALUE_" become
                    // DBNull.
                    if (column.ColumnName.IndexOf("VALUE_") >= 0)
                    {
                        foreach (G203_KokyoChikunenbetsu.G203_KokyoChikunenbetsuRow row in graphDS._G203_KokyoChikunenbetsu)
                        {
                            if (NullToNumber(row[column.ColumnName]) == 0)
                            {
                                row[column.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }


                return graphDS;
            }
            catch (Exception ex)
            {
                // Logged under this method's name and rethrown unchanged.
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion
    }
}
