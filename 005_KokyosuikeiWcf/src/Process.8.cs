/*
 * Runs a year-end step that inserts into unit-price and survey tables keyed by a source and a
 * destination management type and year, and replaces a table's rows with an imported DataSet. All
 * database work goes through the entity returned by GetEntity(connectionString, DBFile). The
 * connection settings and the operator ID used by the year-end step are static fields, so every
 * instance and every call shares them. The writing methods follow one pattern: open a transaction,
 * delete or insert, write, then commit. On an exception they roll back if the transaction is still
 * open, log it, and return Fatal for a DbException or rethrow anything else. Small helpers convert
 * nulls, set audit stamps and build era-name year text.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Torlafen.Framework2010.WcfBase;
using Torlafen.Framework2010.Entity;
using Torlafen.Framework2010.Utility;
using Kokyosuikei.Entity.Master;
using Kokyosuikei.Entity.Graph;
using Kokyosuikei.Entity.Work;
using Kokyosuikei.Entity.Table;

namespace Kokyosuikei.Wcf
{
    /// <summary>
    /// 完了処理・取込処理を行うサービスクラスです。
    /// </summary>
    public partial class Process : WcfBase, IProcess
    {
        #region 共通変数

        /// <summary>
        /// 汎用テーブルのDataSet
        /// </summary>
        static public Kokyosuikei.Entity.Master.M91_HANYO UpdateHanyoDS = null;

        /// <summary>
        /// 財務会計システム用のフラグ
        /// True:財務会計システム用
        /// </summary>
        static public bool IsFoundationSoft = false;

        /// <summary>
        ///　各テーブルアダプタで共通に使われるプロパティ
        ///　適正な接続文字列を設定するように変更する必要がある
        /// </summary>
        static public string connectionString = "ConnectionString";

        /// <summary>
        /// 適正なデータベース名に変更する必要がある
        /// </summary>
        static public string DBFile = string.Empty;

        /// <summary>
        /// 事業者ID
        /// </summary>
        static public string jigyosyaID = string.Empty;

        /// <summary>
        /// 管理種別コード
        /// </summary>
        static public string kanriSyubetsuID = string.Empty;

        /// <summary>
        /// 調査年度
        /// </summary>
        static public decimal chosaNendo = 0;

        /// <summary>
        /// 年次区分 : 平成暦の末尾の一桁が年次区分。数値はデータベース仕様より
        /// 0：平成20年
        /// 1：平成21年
        /// 2：平成22年
        /// 3：平成23年
        /// 4：平成24年
        /// 5：平成25年
        /// 6：平成26年
        /// 7：平成27年
        /// 8：平成28年
        /// 9：予備
        /// </summary>
        static public string nendoKbn = string.Empty;

        /// <summary>
        /// 年次区分(グラフシステム用) : 暦年の末尾の一桁が年次区分。数値はデータベース仕様より
        /// 0：2008年
        /// 1：2009年
        /// 2：2010年
        /// 3：2011年
        /// 4：2012年
        /// 5：2013年
        /// 6：2014年
        /// 7：2015年
        /// 8：2016年
        /// 9：予備
        /// </summary>
        static public string graphNendoKbn = string.Empty;

        /// <summary>
        /// 年号テーブル用アダプタオブジェクト
        /// </summary>
        static private Kokyosuikei.Entity.Master.M92_NENGO nengoTable = null;

        /// <summary>
        /// 調査年度の基礎年
        /// </summary>
        private decimal startChosaNendo = 1949;

        /// <summary>
        /// 表示金額の限度額
        /// </summary>
        private decimal hyojiKeta = 100000000;

        /// <summary>
        /// 事業費ロックの大分類コード
        /// 病院
        /// </summary>
        private string daiburui_Byoin = "108";

        /// <summary>
        /// 事業費ロックの大分類コード
        /// 医療
        /// </summary>
        private string daiburui_Iryo = "401";

        /// <summary>
        /// 事業費ロックの大分類コード
        /// 供給施設
        /// </summary>
        private string daiburui_KyokyuShisetsu = "112";

        /// <summary>
        /// レジェンズ出力　第３１回～第５０回大棚卸資産明細書
        /// </summary>
        private string kokyoShisetsu_legends_daikibo31TO50 = string.Empty;

        /// <summary>
        /// レジェンズ出力　第６１回　建物貸付明細書
        /// </summary>
        private string kokyoShisetsu_legends_tatekae61 = string.Empty;

        /// <summary>
        /// グラフ出力画面　フラグ
        /// </summary>
        private string kokyoShisetsuGraphFlg = string.Empty;

        /// <summary>
        /// グラフ出力画面　施設名
        /// </summary>
        private string kokyoShisetsuUchiwakeData_shisetsuName = string.Empty;

        /// <summary>
        /// グラフ出力画面　建物名
        /// </summary>
        private string kokyoShisetsuUchiwakeData_tatemonoName = string.Empty;

        /// <summary>
        /// 更新結果用 Enum
        /// </summary>
        public enum UpdateError : int
        {
            /// <summary>
            /// 正常
            /// </summary>
            NoError = 0,

            /// <summary>
            /// 重複エラー
            /// </summary>
            DuplicateError,

            /// <summary>
            /// 入力不可
            /// </summary>
            Fatal,
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Process() { }
        #endregion

        #region メソッド

        #region 完了処理画面ｸﾞﾙｰﾌﾟ

        /// <summary>
        /// 完了処理
        /// </summary>
        /// <param name="fromKanriSyubetsuCD">元の管理種別</param>
        /// <param name="fromChosaNendo">元の年度</param>
        /// <param name="toKanriSyubetsuCD">先の管理種別</param>
        /// <param name="toChosaNendo">先の年度</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>結果 NoError：正常時 else エラー時</returns>
        public UpdateError UpdateAllData(string fromKanriSyubetsuCD, decimal fromChosaNendo, string toKanriSyubetsuCD, decimal toChosaNendo, string kosinID)
        {
            // One timestamp is taken before any write and passed to every Insert below, so all
            // rows written by this run carry the same time.
            DateTime sysDate = System.DateTime.Now;

            // The steps below form one transaction only if each GetEntity call with the same
            // connection string and file returns the entity that holds it. The IsTransaction
            // checks in the catch rely on this as well.
            try
            {
                // トランザクション開始
                GetEntity(connectionString, DBFile).BeginTransaction();

                // Runs first, inside the transaction just opened. UpdateTankaAllData sees
                // IsTransaction already true, so it neither begins nor commits, and its unit-price
                // inserts commit or roll back with the survey tables below. When it fails it has
                // already rolled the transaction back, so nothing more may be written.
                if (UpdateTankaAllData(toChosaNendo, kosinID) != UpdateError.NoError) { return UpdateError.Fatal; }

                // This is the only insert here that takes no management type. It is keyed by the
                // static operator ID and the source and destination years alone, while every later
                // insert also takes both management type codes.
                M09_SYOKANKA m09 = new M09_SYOKANKA(GetEntity(connectionString, DBFile));
                m09.Insert(jigyosyaID, fromChosaNendo, toChosaNendo, kosinID, sysDate);

                // The T-table inserts run in table-number order and each gets the same seven
                // arguments. The operator comes from the static jigyosyaID field rather than from
                // a parameter, so whatever that field holds when this method runs is what gets
                // written.
                T103_ZAISEI_SONOTA t103 = new T103_ZAISEI_SONOTA(GetEntity(connectionString, DBFile));
                t103.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T201_KOKYO_HAAKU t201 = new T201_KOKYO_HAAKU(GetEntity(connectionString, DBFile));
                t201.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T202_KOKYO_FUTU_TOSHI t202 = new T202_KOKYO_FUTU_TOSHI(GetEntity(connectionString, DBFile));
                t202.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T203_KOKYO_BYOIN_TOSHI t203 = new T203_KOKYO_BYOIN_TOSHI(GetEntity(connectionString, DBFile));
                t203.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T204_KOKYO_SONOTA t204 = new T204_KOKYO_SONOTA(GetEntity(connectionString, DBFile));
                t204.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T301_JINKO t301 = new T301_JINKO(GetEntity(connectionString, DBFile));
                t301.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T302_JINKO_SONOTA t302 = new T302_JINKO_SONOTA(GetEntity(connectionString, DBFile));
                t302.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T401_JINKO_20SUII t401 = new T401_JINKO_20SUII(GetEntity(connectionString, DBFile));
                t401.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T501_Road_Soryo t501 = new T501_Road_Soryo(GetEntity(connectionString, DBFile));
                t501.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T502_Road_Keihi t502 = new T502_Road_Keihi(GetEntity(connectionString, DBFile));
                t502.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T601_Bridge_Soryo t601 = new T601_Bridge_Soryo(GetEntity(connectionString, DBFile));
                t601.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T602_Bridge_NendoHaaku t602 = new T602_Bridge_NendoHaaku(GetEntity(connectionString, DBFile));
                t602.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T603_Bridge_Keihi t603 = new T603_Bridge_Keihi(GetEntity(connectionString, DBFile));
                t603.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T701_Jyosui_Soryo t701 = new T701_Jyosui_Soryo(GetEntity(connectionString, DBFile));
                t701.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T702_Jyosui_KankeiHaaku t702 = new T702_Jyosui_KankeiHaaku(GetEntity(connectionString, DBFile));
                t702.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T703_Jyosui_KankeiNendoHaaku t703 = new T703_Jyosui_KankeiNendoHaaku(GetEntity(connectionString, DBFile));
                t703.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T704_Jyosui_Keihi t704 = new T704_Jyosui_Keihi(GetEntity(connectionString, DBFile));
                t704.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T801_Gesui_Soryo t801 = new T801_Gesui_Soryo(GetEntity(connectionString, DBFile));
                t801.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T802_Gesui_KansyuHaaku t802 = new T802_Gesui_KansyuHaaku(GetEntity(connectionString, DBFile));
                t802.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T803_Gesui_KansyuNendoHaaku t803 = new T803_Gesui_KansyuNendoHaaku(GetEntity(connectionString, DBFile));
                t803.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T804_Gesui_KankeiHaaku t804 = new T804_Gesui_KankeiHaaku(GetEntity(connectionString, DBFile));
                t804.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T805_Gesui_KankeiNendoHaaku t805 = new T805_Gesui_KankeiNendoHaaku(GetEntity(connectionString, DBFile));
                t805.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                T806_Gesui_Keihi t806 = new T806_Gesui_Keihi(GetEntity(connectionString, DBFile));
                // This is the last insert. An exception from any insert skips the commit below and
                // goes to the catch, which undoes every insert already made in this transaction.
                t806.Insert(jigyosyaID, fromKanriSyubetsuCD, fromChosaNendo, toKanriSyubetsuCD, toChosaNendo, kosinID, sysDate);

                // コミット　
                GetEntity(connectionString, DBFile).Commit();

                // NoError is returned only after the commit returns. A commit that throws is
                // handled by the catch in the same way as a failing insert.
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // 例外発生時：ロールバック　既にロールバックされていた場合は無視
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    GetEntity(connectionString, DBFile).Rollback();
                }

                // A non-database exception that UpdateTankaAllData has logged and rethrown lands
                // here too and is logged a second time, under this method's name. A Fatal result
                // from it is not logged here, because that path returns before this catch.
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                // SQL例外チェック
                if (IsSqlException(ex))
                {
                    // Database errors are turned into a Fatal result. By this point the
                    // transaction has been rolled back, either just above or inside
                    // UpdateTankaAllData.
                    return UpdateError.Fatal;
                }
                else
                {
                    // A throw without an argument keeps the original stack trace for exceptions
                    // that did not come from the database.
                    throw;
                }
            }
        }

        /// <summary>
        /// 完了処理評価単価更新
        /// </summary>
        /// <param name="toChosaNendo">調査年度</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>結果 NoError：正常時 else エラー時</returns>
        public UpdateError UpdateTankaAllData(decimal toChosaNendo, string kosinID)
        {
            // One timestamp is shared by all six inserts below.
            DateTime sysDate = System.DateTime.Now;
            // The same constant is passed as the second argument of every Insert below.
            // Convert.ToDecimal on a decimal returns the value unchanged.
            decimal dummy = 9999;   // 次年度分単価更新処理のためのダミーデータ

            try
            {
                // 呼出元でトランザクション開始済みでなければ開始
                bool inTransaction = GetEntity(connectionString, DBFile).IsTransaction;
                // Remembering whether the caller already owned the transaction is what stops the
                // commit below from ending a caller's transaction early. It also lets the method
                // run alone, opening and committing its own transaction.
                if (!inTransaction)
                {
                    GetEntity(connectionString, DBFile).BeginTransaction();
                }

                // The six master inserts are keyed by the static operator ID and the destination
                // year only. No source year or management type reaches them.
                M03_TANKA m03 = new M03_TANKA(GetEntity(connectionString, DBFile));
                m03.Insert(jigyosyaID, Convert.ToDecimal(dummy), toChosaNendo, kosinID, sysDate);

                M04_HEIKIN_TANKA m04 = new M04_HEIKIN_TANKA(GetEntity(connectionString, DBFile));
                m04.Insert(jigyosyaID, Convert.ToDecimal(dummy), toChosaNendo, kosinID, sysDate);

                M05_HEIKIN_TANKA_JYOSUI m05 = new M05_HEIKIN_TANKA_JYOSUI(GetEntity(connectionString, DBFile));
                m05.Insert(jigyosyaID, Convert.ToDecimal(dummy), toChosaNendo, kosinID, sysDate);

                M06_HEIKIN_TANKA_GESUI_KANSYU m06 = new M06_HEIKIN_TANKA_GESUI_KANSYU(GetEntity(connectionString, DBFile));
                m06.Insert(jigyosyaID, Convert.ToDecimal(dummy), toChosaNendo, kosinID, sysDate);

                M07_HEIKIN_TANKA_GESUI_KANKEI m07 = new M07_HEIKIN_TANKA_GESUI_KANKEI(GetEntity(connectionString, DBFile));
                m07.Insert(jigyosyaID, Convert.ToDecimal(dummy), toChosaNendo, kosinID, sysDate);

                M08_HEIKIN_TANKA_BRIDGE m08 = new M08_HEIKIN_TANKA_BRIDGE(GetEntity(connectionString, DBFile));
                m08.Insert(jigyosyaID, Convert.ToDecimal(dummy), toChosaNendo, kosinID, sysDate);

                // ここで開始したトランザクションのみコミット
                if (!inTransaction)
                {
                    // When the method runs nested, nothing is committed here. The rows stay
                    // pending until the caller commits or rolls back.
                    GetEntity(connectionString, DBFile).Commit();
                }

                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // 例外発生時：ロールバック　既にロールバックされていた場合は無視
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    // Unlike the commit, this rollback also runs when the caller opened the
                    // transaction. A failure here therefore discards everything the caller wrote
                    // before this call as well.
                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                // SQL例外チェック
                if (IsSqlException(ex))
                {
                    // The Fatal result comes after the rollback, so a caller seeing it has no open
                    // transaction left to commit.
                    return UpdateError.Fatal;
                }
                else
                {
                    throw;
                }
            }
        }
        #endregion

        #region ｲﾝﾎﾟｰﾄ画面ｸﾞﾙｰﾌﾟ

        /// <summary>
        /// ｲﾝﾎﾟｰﾄ処理
        /// </summary>
        /// <param name="dataDS">取込データ</param>
        /// <param name="jigyosyaID">事業者ID</param>
        /// <param name="kanriSyubetsuID">管理種別コード</param>
        /// <param name="chosaNendo">調査年度</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>結果 NoError：正常時 else エラー時</returns>
        public UpdateError InsertTableData(DataSet dataDS, string jigyosyaID, string kanriSyubetsuID, decimal chosaNendo, string kosinID)
        {

            // A single timestamp is used for every stamped row in the DataSet.
            DateTime sysDate = System.DateTime.Now;

            if (dataDS != null)
            {
                // Only the first table of the DataSet is stamped, and its TableName picks both the
                // columns filled here and the delete path below. The jigyosyaID, kanriSyubetsuID
                // and chosaNendo used here are the parameters, which hide the static fields of the
                // same names inside this method.
                foreach (DataRow dr in dataDS.Tables[0].Rows)
                {
                    //事業者IDを引数から設定
                    dr["JIGYOSYA_ID"] = jigyosyaID;

                    //管理種別IDを変数から取得、設定
                    //調査年度を変数から取得
                    if (dataDS.Tables[0].TableName != "T101_SAINYU" && dataDS.Tables[0].TableName != "T102_SAISYUTSU")
                    {
                        // Rows of T101_SAINYU and T102_SAISYUTSU keep whatever management type and
                        // year they arrived with. Every other table gets both from the parameters,
                        // matching the keys its delete uses below.
                        dr["KANRI_SYUBETSU_CD"] = kanriSyubetsuID;
                        dr["CHOSA_NENDO"] = chosaNendo;
                    }
                    // Added rows get both registration and update stamps, Modified rows get only
                    // update stamps, and rows in any other state get no stamps.
                    if (dr.RowState == DataRowState.Added)
                    {
                        dr["TOROKU_DAY"] = sysDate;
                        dr["TOROKU_ID"] = kosinID;
                        dr["KOSIN_DAY"] = sysDate;
                        dr["KOSIN_ID"] = kosinID;
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        dr["KOSIN_DAY"] = sysDate;
                        dr["KOSIN_ID"] = kosinID;
                    }
                }
            }
            try
            {
                // トランザクション開始
                GetEntity(connectionString, DBFile).BeginTransaction();
                // The table name is read again inside the try, so the delete is chosen by the same
                // name that steered the stamping loop.
                if (dataDS.Tables[0].TableName == "T101_SAINYU" || dataDS.Tables[0].TableName == "T102_SAISYUTSU")
                {
                    var pnlStructureAdapters = new TableDelete();
                    // For T101_SAINYU and T102_SAISYUTSU the delete is keyed by operator only,
                    // with an empty type and a zero year passed in their place. This matches the
                    // loop above, which left those columns alone.
                    pnlStructureAdapters.Delete(Entity, dataDS.Tables[0].TableName, jigyosyaID, string.Empty, 0);
                    // The paired table name replaces the first character with X: T101_SAINYU
                    // becomes X101_SAINYU. Both tables are cleared with the same keys.
                    string xDataDS = String.Concat("X", dataDS.Tables[0].TableName.Substring(1));
                    pnlStructureAdapters.Delete(Entity, xDataDS, jigyosyaID, string.Empty, 0);
                }
                else
                {
                    // A new TableDelete is made per branch, and each one is handed the Entity
                    // property rather than a GetEntity call.
                    var pnlStructureAdapters = new TableDelete();
                    //データを削除
                    pnlStructureAdapters.Delete(Entity, dataDS.Tables[0].TableName, jigyosyaID, kanriSyubetsuID, chosaNendo);
                    string xDataDS = String.Concat("X", dataDS.Tables[0].TableName.Substring(1));
                    // For example, T201_KOKYO_HAAKU is paired with X201_KOKYO_HAAKU, and both are
                    // deleted by operator, type and year.
                    pnlStructureAdapters.Delete(Entity, xDataDS, jigyosyaID, kanriSyubetsuID, chosaNendo);
                }
                // The deletes run before the DataSet is written, so rows written by Update are not
                // removed by them. Because deletes and Update share one transaction, a failed
                // Update leaves the old rows in place.
                if (dataDS != null)
                {
                    //指定したテーブルへ、DataSetの内容を更新
                    GetEntity(connectionString, DBFile).Update(dataDS);
                }

                // コミット
                GetEntity(connectionString, DBFile).Commit();

                // NoError is returned only once the commit has returned.
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // 例外発生時：ロールバック　既にロールバックされていた場合は無視
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    // A failure in either delete or in Update rolls all of them back together.
                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                // SQL例外チェック
                if (IsSqlException(ex))
                {
                    // Only database exceptions become Fatal. Others are rethrown to the service
                    // caller after logging.
                    return UpdateError.Fatal;
                }
                else
                {
                    throw;
                }
            }
        }
        #endregion

        #region ｴｸｽﾎﾟｰﾄ画面ｸﾞﾙｰﾌﾟ
        /// <summary>
        /// インポート処理
        /// </summary>
        /// <param name="dataDS">取込データ</param>
        /// <param name="jigyosyaID">事業者ID</param>
        /// <param name="kanriSyubetsuID">管理種別コード</param>
        /// <param name="chosaNendo">調査年度</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>結果 NoError：正常時 else エラー時</returns>
        public UpdateError InsertExcelData(DataSet dataDS, string jigyosyaID, string kanriSyubetsuID, decimal chosaNendo, string kosinID)
        {
            DateTime sysDate = System.DateTime.Now;

            if (dataDS != null)
            {
                // Unlike InsertTableData, this method sets no key columns. Operator, management
                // type and year in each row are written exactly as the caller filled them, and
                // only the audit stamps are added.
                foreach (DataRow dr in dataDS.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        dr["TOROKU_DAY"] = sysDate;
                        dr["TOROKU_ID"] = kosinID;
                        dr["KOSIN_DAY"] = sysDate;
                        dr["KOSIN_ID"] = kosinID;
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        dr["KOSIN_DAY"] = sysDate;
                        dr["KOSIN_ID"] = kosinID;
                    }

                    // Empty strings from blank spreadsheet cells are turned into DBNull so they
                    // are stored as NULL instead of as zero-length text. Only string values are
                    // looked at (numbers and the date stamps are kept), and DBNull is left alone.
                    for (int i = 0; i < dataDS.Tables[0].Columns.Count; i++)
                    {
                        if (dr[i] != DBNull.Value)
                        {
                            // The is check comes first, so the cast to String runs only on values
                            // that are already strings.
                            if (dr[i] is string && (String)dr[i] == string.Empty)
                            {
                                dr[i] = DBNull.Value;
                            }
                        }
                    }
                }
            }
            try
            {
                // トランザクション開始
                GetEntity(connectionString, DBFile).BeginTransaction();
                // One TableDelete serves both branches below that do not go through the M03
                // adapter.
                var pnlStructureAdapters = new TableDelete();
                // M03_TANKA is cleared through its own adapter by operator and year only. No
                // X-prefixed table is touched, and the management type parameter goes unused on
                // this path.
                if (dataDS.Tables[0].TableName == "M03_TANKA")
                {
                    M03_TANKA m03_TANKA = new M03_TANKA(GetEntity(connectionString, DBFile));
                    m03_TANKA.Delete(jigyosyaID, chosaNendo);
                }
                else if (dataDS.Tables[0].TableName == "T101_SAINYU" || dataDS.Tables[0].TableName == "T102_SAISYUTSU")
                {
                    //データを削除
                    pnlStructureAdapters.Delete(Entity, dataDS.Tables[0].TableName, jigyosyaID, string.Empty, 0);
                    // T102_SAISYUTSU is paired with X102_SAISYUTSU, and both are deleted by
                    // operator alone, with an empty type and a zero year.
                    string xDataDS = String.Concat("X", dataDS.Tables[0].TableName.Substring(1));
                    pnlStructureAdapters.Delete(Entity, xDataDS, jigyosyaID, string.Empty, 0);
                }
                else
                {
                    //データを削除
                    pnlStructureAdapters.Delete(Entity, dataDS.Tables[0].TableName, jigyosyaID, kanriSyubetsuID, chosaNendo);
                    // Every other table is deleted by operator, type and year, both in itself and
                    // in its X counterpart; for example, T301_JINKO and X301_JINKO.
                    string xDataDS = String.Concat("X", dataDS.Tables[0].TableName.Substring(1));
                    pnlStructureAdapters.Delete(Entity, xDataDS, jigyosyaID, kanriSyubetsuID, chosaNendo);
                }

                // The whole DataSet is handed to Update after the deletes, inside the same
                // transaction, so the commit below publishes the deletes and the new rows at once.
                if (dataDS != null)
                {
                    //指定したテーブルへ、DataSetの内容を更新
                    GetEntity(connectionString, DBFile).Update(dataDS);
                }

                // コミット
                GetEntity(connectionString, DBFile).Commit();

                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // 例外発生時：ロールバック　既にロールバックされていた場合は無視
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    // The rollback also undoes a delete that succeeded before a later step failed,
                    // such as clearing M03_TANKA before an Update error.
                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                // SQL例外チェック
                if (IsSqlException(ex))
                {
                    // As in the other methods, a DbException becomes Fatal and anything else is
                    // rethrown after logging.
                    return UpdateError.Fatal;
                }
                else
                {
                    throw;
                }
            }
        }
        #endregion

        #region 共通処理

        /// <summary>
        /// 例外をログに出力する
        /// </summary>
        /// <param name="methodName">メソッド名</param>
        /// <param name="ex">例外</param>
        public void LogOutput(string methodName, Exception ex)
        {
            // The method name is logged as the message with the exception attached, so the
            // exception details appear in the log. Callers pass
            // MethodBase.GetCurrentMethod().Name.
            _log4net.Error(methodName, ex);
        }

        /// <summary>
        /// データベースの例外かを判定する
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>データベースの例外の場合 true</returns>
        private bool IsSqlException(Exception ex)
        {
            // DbException is the common base of ADO.NET provider exceptions, so provider errors
            // from any database count. Errors such as a missing DataRow column or a null reference
            // do not count, and they are rethrown.
            return ex is DbException;
        }

        /// <summary>
        /// NULL（DBNull）を 0 として数値に変換する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>数値</returns>
        private decimal NullToNumber(object value)
        {
            // Null and DBNull both map to 0, so a missing value and a stored NULL look the same to
            // callers.
            if (value == null || value == DBNull.Value)
            {
                return 0;
            }
            // Other values go through Convert.ToDecimal. An int 12 gives 12, while a non-numeric
            // string throws FormatException to the caller.
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// NULL（DBNull）を空文字として文字列に変換する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>文字列</returns>
        private string NullToString(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                // DBNull already prints as an empty string, but the explicit check also covers a
                // plain null, where calling ToString would throw.
                return string.Empty;
            }
            return value.ToString();
        }

        /// <summary>
        /// 登録・更新項目（登録日時・登録者ID・更新日時・更新者ID）を設定する
        /// </summary>
        /// <param name="ds">更新対象データセット</param>
        /// <param name="kosinID">更新者ID</param>
        private void SetUpdItems(DataSet ds, string kosinID)
        {
            // One timestamp is shared by every stamped row in every table of the DataSet.
            DateTime sysDate = System.DateTime.Now;

            // Unlike the import methods, this stamps all tables of the DataSet. Any table holding
            // an Added or Modified row must therefore have the four stamp columns, or the indexer
            // throws on that row.
            foreach (DataTable dt in ds.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // 新規行は登録・更新の両方、変更行は更新のみ設定する
                    if (dr.RowState == DataRowState.Added)
                    {
                        dr["TOROKU_DAY"] = sysDate;
                        dr["TOROKU_ID"] = kosinID;
                        dr["KOSIN_DAY"] = sysDate;
                        dr["KOSIN_ID"] = kosinID;
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        dr["KOSIN_DAY"] = sysDate;
                        dr["KOSIN_ID"] = kosinID;
                    }
                }
            }
        }

        /// <summary>
        /// グラフ表示用の年度文字列（和暦）を取得する。9999 は年度不明とする
        /// </summary>
        /// <param name="nendo">年度</param>
        /// <returns>年度文字列（例：平成25年、令和元年）</returns>
        private string ToNendoForGraph(decimal nendo)
        {
            // 9999 is checked before any database access, so it yields 不明 even when the era table
            // cannot be loaded.
            if (nendo == 9999)
            {
                return "不明";
            }

            // 年号テーブルは初回のみ読み込み、和暦変換に登録する
            if (nengoTable == null)
            {
                // nengoTable is static, so the era table is read and registered with Wareki once
                // per process and shared by every instance.
                M92_NENGO nengoDS = new M92_NENGO(GetEntity(connectionString, DBFile));
                nengoDS.Fill();
                foreach (M92_NENGO.M92_NENGORow row in nengoDS._M92_NENGO)
                {
                    // Both NENGO and KAISHI_DAY are cast to string, so a NULL in either column
                    // makes the cast throw and the load stops.
                    Wareki.AddWareki((string)row["NENGO"], (string)row["KAISHI_DAY"]);
                }
                // The table is stored only after every row is registered, so a failure partway
                // through leaves it null and the next call loads again. The year below is
                // truncated to an integer and padded to four digits, so 2013 becomes "20131231"
                // and 812.6 becomes "08121231".
                nengoTable = nengoDS;
            }

            // 年度の年号は、その年の末日の年号とする（例：2019年度は令和元年）
            return Wareki.ToWareki(decimal.ToInt32(nendo).ToString("0000") + "1231", string.Empty);
        }

        #endregion

        #endregion
    }
}
