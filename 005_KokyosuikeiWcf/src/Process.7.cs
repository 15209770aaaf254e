/*
 * Serves the sewer survey forms through the service. Two update operations write typed tables
 * inside a database transaction, a long run of read operations each fill one typed table and
 * return it, and isAllUpdate checks a fixed list of T-tables for stored rows. Every call reaches
 * the database through GetEntity(connectionString, DBFile) and filters by the instance fields
 * jigyosyaID, kanriSyubetsuID and chosaNendo, so those fields must hold the current key before any
 * method here runs. Failures are logged under the calling method's name with LogOutput. The
 * updates turn SQL errors into UpdateError.Fatal, while every other exception, and every read
 * failure, is rethrown.
 */
using System;
using log4net;
using System.Data.SqlClient;
using Torlafen.Framework2010.WcfBase;
using Kokyosuikei.Entity.Table;
using System.Diagnostics;

namespace Kokyosuikei.Wcf
{
    public partial class Process : WcfBase, IProcess 
    {
        /// <summary>
        /// 下水道事業費－下水道事業費のデータベースを更新する
        /// </summary>
        /// <param name="gesuiKeihiDS">下水道事業費テープルのデータセット</param>
        /// <param name="gesuiKeihiFmtDS">様式6–6下水道事業費のデータセット</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>エラーのフラグ</returns>
        public UpdateError UpdateGesuiKeihiData(Kokyosuikei.Entity.Table.T806_Gesui_Keihi gesuiKeihiDS, Kokyosuikei.Entity.Table.X806_Gesui_Keihi gesuiKeihiFmtDS, string kosinID)
        {
            //更新情報を設定する
            SetUpdItems(gesuiKeihiDS, kosinID);

            // SetUpdItems runs before this block, so anything it throws skips the rollback, the
            // logging and the Fatal mapping below and goes straight to the caller. No transaction
            // has been opened at that point.
            try
            {
                //DBへ接続する
                this.GetEntity(connectionString, DBFile).BeginTransaction();

                //下水道事業費のデータベースを更新する
                this.GetEntity(connectionString, DBFile).Update(gesuiKeihiDS);

                //様式6－6下水道事業費のデータベースのデータを削除する
                var gesuiKeihiFmtTbl = new Kokyosuikei.Entity.Table.X806_Gesui_Keihi(this.GetEntity(connectionString, DBFile));
                // The delete is keyed only by the instance fields jigyosyaID, kanriSyubetsuID and
                // chosaNendo, not by anything inside gesuiKeihiFmtDS, so those fields must
                // describe the data being saved. Once it has run, the only X806 rows for that key
                // are the ones the next Update writes. It sits between BeginTransaction and
                // Commit, so it is undone along with the other writes if a later step fails.
                gesuiKeihiFmtTbl.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //下水道事業費のデータベースを更新する
                this.GetEntity(connectionString, DBFile).Update(gesuiKeihiFmtDS);

                //コミットする
                this.GetEntity(connectionString, DBFile).Commit();

                // NoError is returned only after Commit has returned. A failure in any earlier
                // step, including the commit itself, lands in the catch instead.
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // IsTransaction is checked because the exception may have come from
                // BeginTransaction itself, before any transaction existed, and in that case
                // Rollback is skipped. The rollback happens before logging and whatever the
                // exception type, so even a rethrown non-SQL exception leaves the T806 update and
                // the X806 delete and write undone.
                if (this.GetEntity(connectionString, DBFile).IsTransaction)
                {
                    //ロールバックする
                    this.GetEntity(connectionString, DBFile).Rollback();
                }

                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                // IsSqlException picks one of two outcomes. An exception it accepts is swallowed
                // after logging and reported as UpdateError.Fatal. Anything else is rethrown with
                // a bare throw, which keeps its original stack trace. Either way the rollback
                // above has already run.
                if (IsSqlException(ex))
                {
                    //致命的なエラー
                    return UpdateError.Fatal;
                }
                else
                {
                    //それ以外
                    throw;
                }
            }
        }

        /// <summary>
        /// 入力状況データのデータベースのデータを取得する
        /// </summary>
        /// <returns>入力状況データテープルのデータテーブル</returns>
        public X01_INPUT_STATE GetInputStateData()
        {
            try
            {
                // The table object is bound to the entity returned by GetEntity and is filled
                // through it. Reads open no transaction.
                var tbl = new Kokyosuikei.Entity.Table.X01_INPUT_STATE(this.GetEntity(connectionString, DBFile));
                // Fill receives only jigyosyaID here, while every other getter in this file also
                // passes kanriSyubetsuID and chosaNendo.
                tbl.Fill(jigyosyaID);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                // The bare throw rethrows after logging with the stack trace intact. The getters
                // never return an error code: they either return a table or throw.
                throw;
            }
        }

        /// <summary>
        /// 入力状況データのデータベースを更新する
        /// </summary>
        /// <param name="inputStateDS">入力状況データテープルのデータセット</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>エラーのフラグ</returns>
        public UpdateError UpdateInputStateData(Kokyosuikei.Entity.Table.X01_INPUT_STATE inputStateDS, string kosinID)
        {
            // A null dataset, or one whose _X01_INPUT_STATE table has no rows, returns NoError
            // without touching the database. The delete below is then never reached, so sending an
            // empty set leaves the stored input-state rows for jigyosyaID in place.
            if (inputStateDS == null || inputStateDS._X01_INPUT_STATE.Count == 0)
            {
                return UpdateError.NoError;
            }

            //更新情報を設定する
            SetUpdItems(inputStateDS, kosinID);

            // SetUpdItems is called only after the empty check, so it never receives a null
            // dataset from this method. As in UpdateGesuiKeihiData, anything it throws bypasses
            // this catch.
            try
            {
                //DBへ接続する
                this.GetEntity(connectionString, DBFile).BeginTransaction();

                //入力状況データのデータベースを削除する
                var inputStateTbl = new Kokyosuikei.Entity.Table.X01_INPUT_STATE(this.GetEntity(connectionString, DBFile));
                // Every stored input-state row for jigyosyaID is removed before inputStateDS is
                // written, so the write replaces the whole set for that key. Because the delete
                // and the write both sit between BeginTransaction and Commit, a failure in the
                // write rolls the delete back as well.
                inputStateTbl.Delete(jigyosyaID);

                //入力状況データのデータベースを更新する
                this.GetEntity(connectionString, DBFile).Update(inputStateDS);

                //コミットする
                this.GetEntity(connectionString, DBFile).Commit();

                // Reached only after Commit has returned.
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // The same guard as in UpdateGesuiKeihiData: Rollback runs only when a transaction
                // is active, then the failure is logged, then the SQL and non-SQL cases split.
                if (this.GetEntity(connectionString, DBFile).IsTransaction)
                {
                    //ロールバックする
                    this.GetEntity(connectionString, DBFile).Rollback();
                }

                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                // SQL failures come back as Fatal for the caller to handle. Any other exception
                // propagates after the rollback and the log entry.
                if (IsSqlException(ex))
                {
                    //致命的なエラー
                    return UpdateError.Fatal;
                }
                else
                {
                    //それ以外
                    throw;
                }
            }
        }



        /// <summary>
        /// 薬品注入施設（硫酸バンド以外を使用するもの）入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>薬品注入施設（硫酸バンド以外を使用するもの）入力用様式テープルのデータテーブル</returns>
        public X101_SAINYU GetSainyuInputFormatData()
        {
            try 
            {
                var tbl = new Kokyosuikei.Entity.Table.X101_SAINYU(this.GetEntity(connectionString, DBFile));
                // Filtered by all three instance fields. If kanriSyubetsuID or chosaNendo have not
                // been set for the current form, the rows returned match whatever values those
                // fields last held.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // The table is returned exactly as Fill left it. No rows are added, removed or
                // reordered here.
                return tbl;
            } 
            catch (Exception ex) 
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                
                throw;
            }
        }

        /// <summary>
        /// 水処理施設常用ポンプ設備明細入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>水処理施設常用ポンプ設備明細入力用様式テープルのデータテーブル</returns>
        public X102_SAISYUTSU GetSaisyutsuInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X102_SAISYUTSU(this.GetEntity(connectionString, DBFile));
                // Uses the same key as the X101 getter, so the two tables describe the same
                // jigyosyaID, kanriSyubetsuID and chosaNendo as long as those fields are not
                // changed between the calls.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 水処理施設常用ポンプ場詳細入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>水処理施設常用ポンプ場詳細入力用様式テープルのデータテーブル</returns>
        public X103_SAISYUTSU_KEIHI GetSaisyutsuKeihiInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X103_SAISYUTSU_KEIHI(this.GetEntity(connectionString, DBFile));
                // Reads X103_SAISYUTSU_KEIHI through GetEntity with the same connectionString and
                // DBFile that the update methods write through.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 下水道台帳・図面等の整備状況把握入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>下水道台帳・図面等の整備状況把握入力用様式テープルのデータテーブル</returns>
        public X201_KOKYO_HAAKU GetKokyoHaakuInputFormatData()
        {
            try 
            {
                var tbl = new Kokyosuikei.Entity.Table.X201_KOKYO_HAAKU(this.GetEntity(connectionString, DBFile));
                // X201_KOKYO_HAAKU is filled with the shared three-part key. The getters that
                // follow use the same construct, fill and return steps and differ only in the
                // table type they build.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            } 
            catch (Exception ex) 
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                
                throw;
            }
        }

        /// <summary>
        /// 下水道台帳・図面等の整備状況把握入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>下水道台帳・図面等の整備状況把握入力用様式テープルのデータテーブル</returns>
        public X202_KOKYO_FUTU_TOSHI GetKokyoFutuHaakuInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X202_KOKYO_FUTU_TOSHI(this.GetEntity(connectionString, DBFile));
                // The table read is X202_KOKYO_FUTU_TOSHI, as the constructed type shows.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 下水道台帳・図面等の整備状況把握入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>下水道台帳・図面等の整備状況把握入力用様式テープルのデータテーブル</returns>
        public X203_KOKYO_BYOIN_TOSHI GetKokyoByoinToshiInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X203_KOKYO_BYOIN_TOSHI(this.GetEntity(connectionString, DBFile));
                // The table read here is X203_KOKYO_BYOIN_TOSHI.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 人口等把握に関する調査及び計画汚水量の見込み－人口把握・将来年次見込入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>人口等把握に関する調査及び計画汚水量の見込み－人口把握・将来年次見込入力用様式テープルのデータテーブル</returns>
        public X301_JINKO GetJinkoInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X301_JINKO(this.GetEntity(connectionString, DBFile));
                // Reads X301_JINKO for the current key. isAllUpdate checks the T301_JINKO table,
                // not this X301 one.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 人口等把握に関する調査及び計画汚水量の見込み－20ヶ年間水量入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>人口等把握に関する調査及び計画汚水量の見込み－20ヶ年間水量入力用様式テープルのデータテーブル</returns>
        public X401_JINKO_20SUII GetJinko20SuiiInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X401_JINKO_20SUII(this.GetEntity(connectionString, DBFile));
                // If this fails, GetCurrentMethod().Name in the catch yields this method's own
                // name, GetJinko20SuiiInputFormatData, so the log entry identifies which getter
                // failed.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 道路の調査報告書及び計画書－現在までの布設報告一覧入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>道路の調査報告書及び計画書－現在までの布設報告一覧入力用様式テープルのデータテーブル</returns>
        public X501_Road_Soryo GetRoadSoryoInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X501_Road_Soryo(this.GetEntity(connectionString, DBFile));
                // Fills X501_Road_Soryo with the same three instance fields as the getters above.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 道路の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>道路の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X502_Road_Keihi GetRoadKeihiInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X502_Road_Keihi(this.GetEntity(connectionString, DBFile));
                // Fills X502_Road_Keihi. Its T502 counterpart is one of the tables isAllUpdate
                // checks.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 橋梁の調査報告書及び計画書－現在までの布設報告一覧入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>橋梁の調査報告書及び計画書－現在までの布設報告一覧入力用様式テープルのデータテーブル</returns>
        public X601_Bridge_Soryo GetBridgeSoryoInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X601_Bridge_Soryo(this.GetEntity(connectionString, DBFile));
                // Reads X601_Bridge_Soryo, the first of four bridge tables read one by one by the
                // next getters.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 橋梁の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>橋梁の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X602_Bridge_NendoHaaku GetBridgeNendoHaakuInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X602_Bridge_NendoHaaku(this.GetEntity(connectionString, DBFile));
                // Fills X602_Bridge_NendoHaaku for the current key.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 橋梁の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>橋梁の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X603_Bridge_Keihi GetBridgeKeihiInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X603_Bridge_Keihi(this.GetEntity(connectionString, DBFile));
                // Fills X603_Bridge_Keihi for the current key.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 橋梁の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>橋梁の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X604_Bridge_NendoMenHaaku GetBridgeNendoMenHaakuInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X604_Bridge_NendoMenHaaku(this.GetEntity(connectionString, DBFile));
                // Fills X604_Bridge_NendoMenHaaku. isAllUpdate checks no T604 table, only T601
                // through T603 among the bridge tables.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 上水道・工業用水道、鉄道及び共同溝の調査報告書及び計画書－現在までの布設報告一覧入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>上水道・工業用水道、鉄道及び共同溝の調査報告書及び計画書－現在までの布設報告一覧入力用様式テープルのデータテーブル</returns>
        public X701_Jyosui_Soryo GetJyosuiSoryoInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X701_Jyosui_Soryo(this.GetEntity(connectionString, DBFile));
                // Reads X701_Jyosui_Soryo, the first of four tables read one by one by the next
                // getters.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 上水道・工業用水道、鉄道及び共同溝の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>上水道・工業用水道、鉄道及び共同溝の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X702_Jyosui_KankeiHaaku GetJyosuiKankeiHaakuInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X702_Jyosui_KankeiHaaku(this.GetEntity(connectionString, DBFile));
                // Fills X702_Jyosui_KankeiHaaku for the current key.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 上水道・工業用水道、鉄道及び共同溝の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>上水道・工業用水道、鉄道及び共同溝の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X703_Jyosui_KankeiNendoHaaku GetJyosuiKankeiNendoHaakuInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X703_Jyosui_KankeiNendoHaaku(this.GetEntity(connectionString, DBFile));
                // Fills X703_Jyosui_KankeiNendoHaaku for the current key.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 上水道・工業用水道、鉄道及び共同溝の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>上水道・工業用水道、鉄道及び共同溝の調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X704_Jyosui_Keihi GetJyosuiKeihiInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X704_Jyosui_Keihi(this.GetEntity(connectionString, DBFile));
                // Fills X704_Jyosui_Keihi for the current key.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 下水道事業調査報告書及び計画書－現在までの布設報告一覧入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>下水道事業調査報告書及び計画書－現在までの布設報告一覧入力用様式テープルのデータテーブル</returns>
        public X801_Gesui_Soryo GetGesuiSoryoInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X801_Gesui_Soryo(this.GetEntity(connectionString, DBFile));
                // Reads X801_Gesui_Soryo, the first of six X80x tables read by the getters that
                // follow.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 下水道事業調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>下水道事業調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X802_Gesui_KansyuHaaku GetGesuiKansyuHaakuInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X802_Gesui_KansyuHaaku(this.GetEntity(connectionString, DBFile));
                // Fills X802_Gesui_KansyuHaaku for the current key.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 下水道事業調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>下水道事業調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X803_Gesui_KansyuNendoHaaku GetGesuiKansyuNendoHaakuInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X803_Gesui_KansyuNendoHaaku(this.GetEntity(connectionString, DBFile));
                // Fills X803_Gesui_KansyuNendoHaaku for the current key.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 下水道事業調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>下水道事業調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X804_Gesui_KankeiHaaku GetGesuiKankeiHaakuInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X804_Gesui_KankeiHaaku(this.GetEntity(connectionString, DBFile));
                // Fills X804_Gesui_KankeiHaaku for the current key.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 下水道事業調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>下水道事業調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X805_Gesui_KankeiNendoHaaku GetGesuiKankeiNendoHaakuInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X805_Gesui_KankeiNendoHaaku(this.GetEntity(connectionString, DBFile));
                // Fills X805_Gesui_KankeiNendoHaaku for the current key.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 下水道事業調査報告書及び計画書－布設予定取付管工事費明細書入力用様式のデータベースのデータを取得する
        /// </summary>
        /// <returns>下水道事業調査報告書及び計画書－布設予定取付管工事費明細書入力用様式テープルのデータテーブル</returns>
        public X806_Gesui_Keihi GetGesuiKeihiInputFormatData()
        {
            try
            {
                var tbl = new Kokyosuikei.Entity.Table.X806_Gesui_Keihi(this.GetEntity(connectionString, DBFile));
                // X806_Gesui_Keihi is the table UpdateGesuiKeihiData clears and rewrites with the
                // same three field values. After a successful update, this getter reads the rows
                // that update left for the key.
                tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                return tbl;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                throw;
            }
        }

        /// <summary>
        /// 入力状況を調べ、様式7作成ボタンを押下できるか判断する
        /// </summary>
        /// <returns>boolean</returns>
        public bool isAllUpdate(string kanriSyubetsuID, decimal chosaNendo)
        {
            // The parameters kanriSyubetsuID and chosaNendo hide the instance fields of the same
            // names. Every Fill below uses the values passed in for those two, while jigyosyaID
            // still comes from the instance field.
            try
            {
                // The tables are checked one after another in a fixed order, from T103 to T806,
                // and the method stops at the first one holding any row for the key. Example: if
                // T103 is empty and T201 has 2 rows, the method returns false after two queries
                // and never reads the remaining 21 tables.
                var T103_tbl = new Kokyosuikei.Entity.Table.T103_ZAISEI_SONOTA(this.GetEntity(connectionString, DBFile));
                T103_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // Only the row count decides the result; the contents of the rows are not
                // examined.
                if (T103_tbl != null && T103_tbl._T103_ZAISEI_SONOTA.Count > 0)
                {
                    return false;
                }

                // T201_KOKYO_HAAKU opens the T2xx group of four tables, T201 through T204.
                var T201_tbl = new Kokyosuikei.Entity.Table.T201_KOKYO_HAAKU(this.GetEntity(connectionString, DBFile));
                T201_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T201_tbl != null && T201_tbl._T201_KOKYO_HAAKU.Count > 0)
                {
                    return false;
                }

                var T202_tbl = new Kokyosuikei.Entity.Table.T202_KOKYO_FUTU_TOSHI(this.GetEntity(connectionString, DBFile));
                T202_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T202_tbl != null && T202_tbl._T202_KOKYO_FUTU_TOSHI.Count > 0)
                {
                    return false;
                }

                var T203_tbl = new Kokyosuikei.Entity.Table.T203_KOKYO_BYOIN_TOSHI(this.GetEntity(connectionString, DBFile));
                T203_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T203_tbl != null && T203_tbl._T203_KOKYO_BYOIN_TOSHI.Count > 0)
                {
                    return false;
                }

                var T204_tbl = new Kokyosuikei.Entity.Table.T204_KOKYO_SONOTA(this.GetEntity(connectionString, DBFile));
                T204_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T204_tbl != null && T204_tbl._T204_KOKYO_SONOTA.Count > 0)
                {
                    return false;
                }

                // T301_JINKO is the T counterpart of the X301 table that GetJinkoInputFormatData
                // returns.
                var T301_tbl = new Kokyosuikei.Entity.Table.T301_JINKO(this.GetEntity(connectionString, DBFile));
                T301_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T301_tbl != null && T301_tbl._T301_JINKO.Count > 0)
                {
                    return false;
                }

                var T302_tbl = new Kokyosuikei.Entity.Table.T302_JINKO_SONOTA(this.GetEntity(connectionString, DBFile));
                T302_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T302_tbl != null && T302_tbl._T302_JINKO_SONOTA.Count > 0)
                {
                    return false;
                }

                // T401_JINKO_20SUII is the only table checked from the 400 series.
                var T401_tbl = new Kokyosuikei.Entity.Table.T401_JINKO_20SUII(this.GetEntity(connectionString, DBFile));
                T401_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T401_tbl != null && T401_tbl._T401_JINKO_20SUII.Count > 0)
                {
                    return false;
                }

                // The road tables T501 and T502 come next, then the bridge tables T601 to T603.
                var T501_tbl = new Kokyosuikei.Entity.Table.T501_Road_Soryo(this.GetEntity(connectionString, DBFile));
                T501_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T501_tbl != null && T501_tbl._T501_Road_Soryo.Count > 0)
                {
                    return false;
                }

                var T502_tbl = new Kokyosuikei.Entity.Table.T502_Road_Keihi(this.GetEntity(connectionString, DBFile));
                T502_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T502_tbl != null && T502_tbl._T502_Road_Keihi.Count > 0)
                {
                    return false;
                }

                var T601_tbl = new Kokyosuikei.Entity.Table.T601_Bridge_Soryo(this.GetEntity(connectionString, DBFile));
                T601_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T601_tbl != null && T601_tbl._T601_Bridge_Soryo.Count > 0)
                {
                    return false;
                }

                var T602_tbl = new Kokyosuikei.Entity.Table.T602_Bridge_NendoHaaku(this.GetEntity(connectionString, DBFile));
                T602_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T602_tbl != null && T602_tbl._T602_Bridge_NendoHaaku.Count > 0)
                {
                    return false;
                }

                var T603_tbl = new Kokyosuikei.Entity.Table.T603_Bridge_Keihi(this.GetEntity(connectionString, DBFile));
                T603_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T603_tbl != null && T603_tbl._T603_Bridge_Keihi.Count > 0)
                {
                    return false;
                }

                // The T70x group, T701 through T704, is checked in order.
                var T701_tbl = new Kokyosuikei.Entity.Table.T701_Jyosui_Soryo(this.GetEntity(connectionString, DBFile));
                T701_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T701_tbl != null && T701_tbl._T701_Jyosui_Soryo.Count > 0)
                {
                    return false;
                }

                var T702_tbl = new Kokyosuikei.Entity.Table.T702_Jyosui_KankeiHaaku(this.GetEntity(connectionString, DBFile));
                T702_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T702_tbl != null && T702_tbl._T702_Jyosui_KankeiHaaku.Count > 0)
                {
                    return false;
                }

                var T703_tbl = new Kokyosuikei.Entity.Table.T703_Jyosui_KankeiNendoHaaku(this.GetEntity(connectionString, DBFile));
                T703_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T703_tbl != null && T703_tbl._T703_Jyosui_KankeiNendoHaaku.Count > 0)
                {
                    return false;
                }

                var T704_tbl = new Kokyosuikei.Entity.Table.T704_Jyosui_Keihi(this.GetEntity(connectionString, DBFile));
                T704_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T704_tbl != null && T704_tbl._T704_Jyosui_Keihi.Count > 0)
                {
                    return false;
                }

                // The T80x group, T801 through T806, closes the list.
                var T801_tbl = new Kokyosuikei.Entity.Table.T801_Gesui_Soryo(this.GetEntity(connectionString, DBFile));
                T801_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T801_tbl != null && T801_tbl._T801_Gesui_Soryo.Count > 0)
                {
                    return false;
                }

                var T802_tbl = new Kokyosuikei.Entity.Table.T802_Gesui_KansyuHaaku(this.GetEntity(connectionString, DBFile));
                T802_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T802_tbl != null && T802_tbl._T802_Gesui_KansyuHaaku.Count > 0)
                {
                    return false;
                }

                var T803_tbl = new Kokyosuikei.Entity.Table.T803_Gesui_KansyuNendoHaaku(this.GetEntity(connectionString, DBFile));
                T803_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T803_tbl != null && T803_tbl._T803_Gesui_KansyuNendoHaaku.Count > 0)
                {
                    return false;
                }

                var T804_tbl = new Kokyosuikei.Entity.Table.T804_Gesui_KankeiHaaku(this.GetEntity(connectionString, DBFile));
                T804_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T804_tbl != null && T804_tbl._T804_Gesui_KankeiHaaku.Count > 0)
                {
                    return false;
                }

                var T805_tbl = new Kokyosuikei.Entity.Table.T805_Gesui_KankeiNendoHaaku(this.GetEntity(connectionString, DBFile));
                T805_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T805_tbl != null && T805_tbl._T805_Gesui_KankeiNendoHaaku.Count > 0)
                {
                    return false;
                }

                // T806_Gesui_Keihi is the table UpdateGesuiKeihiData writes from gesuiKeihiDS. Any
                // rows saved there for this key make this method return false, provided the
                // earlier tables were all empty.
                var T806_tbl = new Kokyosuikei.Entity.Table.T806_Gesui_Keihi(this.GetEntity(connectionString, DBFile));
                T806_tbl.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);

                if (T806_tbl != null && T806_tbl._T806_Gesui_Keihi.Count > 0)
                {
                    return false;
                }
                
                // true is returned only when all 23 tables, from T103 through T806, return no rows
                // for the key.
                return true;
            }
            catch (Exception ex)
            {
                //ログ出力
                LogOutput(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

                // A failure in any of the Fill calls is logged and rethrown, so the caller gets an
                // exception rather than false.
                throw;
            }
        }
    }
}
