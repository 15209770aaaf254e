/*
 * Exposes service operations that read and save the data behind each summary form, with one table
 * set per form. Each read method builds a table object on the entity returned by
 * GetEntity(connectionString, DBFile) and fills it. A fill passes either no key values, or the
 * instance's jigyosyaID and kanriSyubetsuID plus a survey-year argument, and the filled object is
 * returned. Each save method first stamps updater items with SetUpdItems. Inside one transaction
 * it then writes the edited screen table and, for most forms, deletes the report rows for the
 * instance's jigyosyaID, kanriSyubetsuID and chosaNendo before writing the new report table. A
 * failure rolls back an open transaction and is logged under the method name; it comes back as
 * UpdateError.Fatal when IsSqlException accepts it, and is rethrown otherwise.
 */
using System;
using System.Reflection;
using Kokyosuikei.Entity.Table;
using log4net;
using Torlafen.Framework2010.Entity;
using Torlafen.Framework2010.Utility;

namespace Kokyosuikei.Wcf
{
    /// <summary>
    /// 業務ビジネスロジック定義クラス
    /// </summary>
    public partial class Process : Torlafen.Framework2010.WcfBase.WcfBase, IProcess
    {
        #region データ処理
        #region 水路台帳取調総括表（様式1）
        #region 再建費・災害復旧費データ更新
        /// <summary>
        /// 再建費・災害復旧費データ更新
        /// </summary>
        /// <param name="sainyuDS">更新対象データテーブル[T101_SAINYU]</param>
        /// <param name="sainyuFmtDS">更新対象データテーブル[X101_SAINYU]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateSainyuData(T101_SAINYU sainyuDS, X101_SAINYU sainyuFmtDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(sainyuDS, kosinID);

            // SetUpdItems runs before this try, so an exception from it reaches the caller without
            // the rollback or log entry below. Inside the try, every step makes its own
            // GetEntity(connectionString, DBFile) call. Begin, the writes, Commit and Rollback act
            // as one transaction only if those calls return the same entity.
            try
            {
                // The transaction opens before the first write so that the screen-table update,
                // the report delete and the report insert commit or roll back together. If the
                // report insert fails, the T101 write is not left saved on its own.
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(sainyuDS);

                //水路台帳取調総括表（様式1）の削除
                var x101_sainyu = new X101_SAINYU(GetEntity(connectionString, DBFile));
                // The delete key is the instance's jigyosyaID, kanriSyubetsuID and chosaNendo, not
                // values read from sainyuFmtDS. Those members must therefore already match the
                // rows being written for the delete to clear the rows this save replaces. Deleting
                // before the insert below keeps repeated saves for one key from adding a second
                // set of report rows.
                x101_sainyu.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //帳票データの新規作成
                GetEntity(connectionString, DBFile).Update(sainyuFmtDS);


                // Reached only if all three steps succeeded. An exception from any earlier step
                // skips Commit and lands in the catch with the transaction still open.
                GetEntity(connectionString, DBFile).Commit();

                // NoError is returned only on this path, after Commit returns without throwing.
                return UpdateError.NoError;

            }
            catch (Exception ex)
            {
                // Guards Rollback: the exception may come from BeginTransaction itself, before any
                // transaction is open, and then there is nothing to undo.
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    GetEntity(connectionString, DBFile).Rollback();
                }

                // Every exception is logged after the rollback, whichever way it is reported
                // afterwards. The entry is labelled with the method name taken by reflection.
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                // Exceptions that IsSqlException accepts become a result value rather than a
                // fault, with the writes already rolled back above.
                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }

                // Any other exception is rethrown with a bare throw, which keeps its original
                // stack trace for the caller.
                throw;
            }
        }

        #endregion

        #endregion
        #region 水路台帳取調総括表（様式2）
        #region 水管理に関する経費
        #region 水管理に関する経費データ取得

        /// <summary>
        /// 水管理に関する経費データ取得
        /// </summary>
        /// <returns>水管理に関する経費データ</returns>
        public T102_SAISYUTSU GetSaisyutsuData()
        {
            // This read uses no transaction. The try exists only to log a failure under the method
            // name before passing it on unchanged.
            try
            {
                var t102_saisyutsu = new T102_SAISYUTSU(GetEntity(connectionString, DBFile));
                // This Fill is given no key values, unlike the overloads below that pass
                // jigyosyaID and a survey year.
                t102_saisyutsu.Fill();
                // The filled table object itself is returned, still constructed on the entity from
                // GetEntity.
                return t102_saisyutsu;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                // Read errors are never mapped to UpdateError. Every exception, from the database
                // or not, is rethrown after logging.
                throw;
            }

        }
        #endregion
        #endregion

        /// <summary>
        /// 水管理に関する経費データ取得
        /// </summary>
        /// <returns>水管理に関する経費データ</returns>
        public T102_SAISYUTSU GetSaisyutsuData(decimal chosaNendo)
        {
            // The chosaNendo parameter shadows the instance member of the same name that the save
            // methods use. This read therefore follows the caller's year, not the stored one.
            try
            {
                var t102_saisyutsu = new T102_SAISYUTSU(GetEntity(connectionString, DBFile));

                // Unlike the other keyed reads in this class, this Fill is given jigyosyaID and
                // the year but not kanriSyubetsuID.
                t102_saisyutsu.Fill(jigyosyaID, chosaNendo);
                return t102_saisyutsu;
            }
            catch (Exception ex)
            {
                // All three GetSaisyutsuData overloads log under the same name, because
                // GetCurrentMethod().Name carries no parameter list.
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        /// <summary>
        /// 水管理に関する経費データ取得
        /// </summary>
        /// <returns>水管理に関する経費データ</returns>
        public T102_SAISYUTSU GetSaisyutsuData(decimal chosaNendoFR, decimal chosaNendoTO)
        {
            // No ordering check is made on the range. For example, chosaNendoFR 5 and chosaNendoTO
            // 2 reach Fill exactly as given, together with jigyosyaID.
            try
            {
                var t102_saisyutsu = new T102_SAISYUTSU(GetEntity(connectionString, DBFile));

                t102_saisyutsu.Fill(jigyosyaID, chosaNendoFR, chosaNendoTO);
                return t102_saisyutsu;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        #region その他の組織データ更新
        /// <summary>
        /// その他の組織データ更新
        /// </summary>
        /// <param name="saisyutsuDS">更新対象データテーブル[T102_SAISYUTSU]</param>
        /// <param name="saisyutsuFmtDS">更新対象データテーブル[X102_SAISYUTSU]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateSaisyutsuData(T102_SAISYUTSU saisyutsuDS, X102_SAISYUTSU saisyutsuFmtDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(saisyutsuDS, kosinID);

            // The stamped saisyutsuDS is written first, then the X102 report rows for the instance
            // key are replaced, all in one transaction.
            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(saisyutsuDS);

                //水路台帳取調総括表（様式2）の削除
                var x102_saisyutsu = new X102_SAISYUTSU(GetEntity(connectionString, DBFile));
                // The delete uses the instance members, so it clears X102 rows for the stored
                // business, management type and year, not for whatever keys saisyutsuFmtDS
                // carries.
                x102_saisyutsu.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //帳票データの新規作成
                GetEntity(connectionString, DBFile).Update(saisyutsuFmtDS);

                // If the Update of saisyutsuFmtDS throws, Commit is skipped, and the rollback in
                // the catch undoes the earlier T102 write and the delete.
                GetEntity(connectionString, DBFile).Commit();

                return UpdateError.NoError;

            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    // Fatal here means the T102 write and the X102 rewrite were both undone,
                    // provided the transaction had been opened.
                    return UpdateError.Fatal;
                }

                throw;
            }
        }

        /// <summary>
        /// その他の組織データ更新
        /// </summary>
        /// <param name="saisyutsuDS">更新対象データテーブル[T102_SAISYUTSU]</param>
        /// <param name="saisyutsuKeihiFmtDS">更新対象データテーブル[X103_SAISYUTSU_KEIHI]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateSaisyutsuKeihiData(T102_SAISYUTSU saisyutsuDS, X103_SAISYUTSU_KEIHI saisyutsuKeihiFmtDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(saisyutsuDS, kosinID);

            // Writes the same T102 table as UpdateSaisyutsuData but rebuilds the X103 report table
            // instead of X102. Each call rebuilds only its own report table, in its own
            // transaction.
            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(saisyutsuDS);

                //水路台帳取調総括表（様式2-2）の削除
                var x103_saisyutsu_keihi = new X103_SAISYUTSU_KEIHI(GetEntity(connectionString, DBFile));
                // Only X103 rows for the instance key are removed here. X102 rows for the same key
                // are not touched.
                x103_saisyutsu_keihi.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //帳票データの新規作成
                GetEntity(connectionString, DBFile).Update(saisyutsuKeihiFmtDS);

                GetEntity(connectionString, DBFile).Commit();

                return UpdateError.NoError;

            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }

                // Non-database exceptions leave the method after the T102 write and the X103
                // rewrite have been rolled back and the failure logged.
                throw;
            }
        }


        #endregion
        #endregion
        #region 水路台帳取調総括表（様式3）
        #region 材整費・その他
        #region 材整費・その他データ取得

        /// <summary>
        /// 材整費・その他データ取得
        /// </summary>
        /// <returns>材整費・その他データ</returns>
        public T103_ZAISEI_SONOTA GetZaiseiSonotaData()
        {
            // Failures are logged and rethrown, so this method returns a value only on success.
            try
            {
                var t103_zaisei_sonota = new T103_ZAISEI_SONOTA(GetEntity(connectionString, DBFile));
                t103_zaisei_sonota.Fill();
                return t103_zaisei_sonota;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        /// <summary>
        /// 材整費・その他データ取得
        /// </summary>
        /// <returns>材整費・その他データ</returns>
        public T103_ZAISEI_SONOTA GetZaiseiSonotaData(decimal chosaNendo)
        {
            try
            {
                var t103_zaisei_sonota = new T103_ZAISEI_SONOTA(GetEntity(connectionString, DBFile));
                // The keyed read passes all three key parts: jigyosyaID and kanriSyubetsuID from
                // the instance and chosaNendo from the argument.
                t103_zaisei_sonota.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return t103_zaisei_sonota;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }



        #endregion

        #region 材整費・その他データ更新
        #region データ更新

        /// <summary>
        /// 材整費・その他データ更新
        /// </summary>
        /// <param name="zaiseiSonotaDS">更新対象データテーブル[T103_ZAISEI_SONOTA]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateZaiseiSonotaData(T103_ZAISEI_SONOTA zaiseiSonotaDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(zaiseiSonotaDS, kosinID);

            // This save has no report table, so the transaction wraps a single Update of the
            // stamped T103 table. A failure in it is still rolled back before logging.
            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(zaiseiSonotaDS);

                GetEntity(connectionString, DBFile).Commit();


                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // The same open-transaction check as the other saves applies, because
                // BeginTransaction itself can be the call that failed.
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {

                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    // The caller sees Fatal with no rows from zaiseiSonotaDS kept.
                    return UpdateError.Fatal;
                }

                throw;
            }
        }
        #endregion
        #endregion

        #endregion

        #endregion

        #region 水路台帳取調総括表（様式4）
        #region 公共・補助

        #region 公共・補助データ取得

        /// <summary>
        /// 公共・補助データ取得
        /// </summary>
        /// <returns>公共・補助データ</returns>
        public T201_KOKYO_HAAKU GetKokyoHaakuData()
        {
            try
            {
                // The table object is bound to the entity at construction, so Fill reads through
                // that same connection and file.
                var t201_kokyo_haaku = new T201_KOKYO_HAAKU(GetEntity(connectionString, DBFile));
                t201_kokyo_haaku.Fill();
                return t201_kokyo_haaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        /// <summary>
        /// 公共・補助データ取得
        /// </summary>
        /// <returns>公共・補助データ</returns>
        public T201_KOKYO_HAAKU GetKokyoHaakuData(decimal chosaNendo)
        {
            try
            {
                var t201_kokyo_haaku = new T201_KOKYO_HAAKU(GetEntity(connectionString, DBFile));
                // Keyed by the instance business and management type plus the caller's year. The
                // save below instead deletes by the instance chosaNendo.
                t201_kokyo_haaku.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return t201_kokyo_haaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }


        #endregion

        #region 公共・補助データ更新
        /// <summary>
        /// 公共・補助データ更新
        /// </summary>
        /// <param name="kokyoHaakuDS">更新対象データテーブル[T201_KOKYO_HAAKU]</param>
        /// <param name="kokyoHaakuFmtDS">更新対象データテーブル[X201_KOKYO_HAAKU]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateKokyoHaakuData(T201_KOKYO_HAAKU kokyoHaakuDS, X201_KOKYO_HAAKU kokyoHaakuFmtDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(kokyoHaakuDS, kosinID);

            // Unlike the other report-backed saves, this one also deletes rows from the screen
            // table T201 for the instance key before writing kokyoHaakuDS.
            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();

                //水路台帳取調総括表（様式4）の削除
                var t201_kokyo_haaku = new T201_KOKYO_HAAKU(GetEntity(connectionString, DBFile));
                // This delete must run before the T201 write. Placed after it, the delete would
                // also remove the rows just written under that key.
                t201_kokyo_haaku.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //水路台帳取調総括表（様式4）の新規作成
                GetEntity(connectionString, DBFile).Update(kokyoHaakuDS);

                //帳票データの新規作成
                var x201_kokyo_haaku = new X201_KOKYO_HAAKU(GetEntity(connectionString, DBFile));
                // Here the X201 delete comes after the T201 write, directly before the report
                // insert. Both deletes use the same instance key.
                x201_kokyo_haaku.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);
                GetEntity(connectionString, DBFile).Update(kokyoHaakuFmtDS);

                // One Commit covers four steps: two deletes and two writes.
                GetEntity(connectionString, DBFile).Commit();

                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {

                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    // A database failure in any of the four steps returns Fatal with all of them
                    // undone.
                    return UpdateError.Fatal;
                }

                throw;
            }
        }
        #endregion
        #endregion

        #region 補助・事業総合
        #region 補助・事業総合データ取得

        /// <summary>
        /// 補助・事業総合データ取得
        /// </summary>
        /// <returns>補助・事業総合データ</returns>
        public T202_KOKYO_FUTU_TOSHI GetKokyoFutuToshiData()
        {
            try
            {
                // Constructed on the entity so that Fill below reads through the shared
                // connection.
                var t202_kokyo_futu_toshi = new T202_KOKYO_FUTU_TOSHI(GetEntity(connectionString, DBFile));
                t202_kokyo_futu_toshi.Fill();
                return t202_kokyo_futu_toshi;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        /// <summary>
        /// 補助・事業総合データ取得
        /// </summary>
        /// <returns>補助・事業総合データ</returns>
        public T202_KOKYO_FUTU_TOSHI GetKokyoFutuToshiData(decimal chosaNendo)
        {
            try
            {
                var t202_kokyo_futu_toshi = new T202_KOKYO_FUTU_TOSHI(GetEntity(connectionString, DBFile));
                // The year comes from the argument, while business and management type come from
                // the instance members.
                t202_kokyo_futu_toshi.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return t202_kokyo_futu_toshi;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }


        #endregion

        #region 補助・事業総合データ更新
        /// <summary>
        /// 補助・事業総合データ更新
        /// </summary>
        /// <param name="kokyoFutuToshiDS">更新対象データテーブル[T202_KOKYO_FUTU_TOSHI]</param>
        /// <param name="kokyoFutuToshiFmtDS">更新対象データテーブル[X202_KOKYO_FUTU_TOSHI]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateKokyoFutuToshiData(T202_KOKYO_FUTU_TOSHI kokyoFutuToshiDS, X202_KOKYO_FUTU_TOSHI kokyoFutuToshiFmtDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(kokyoFutuToshiDS, kosinID);

            try
            {
                // Flow: T202 screen write, then X202 delete for the instance key, then the X202
                // insert, then Commit.
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(kokyoFutuToshiDS);

                //水路台帳取調総括表（様式4-1）の削除
                var x202_kokyo_futu_toshi = new X202_KOKYO_FUTU_TOSHI(GetEntity(connectionString, DBFile));
                // The key is the instance chosaNendo. A caller that read with a different year
                // through GetKokyoFutuToshiData(decimal) still clears the stored year's report
                // rows here.
                x202_kokyo_futu_toshi.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //帳票データの新規作成
                GetEntity(connectionString, DBFile).Update(kokyoFutuToshiFmtDS);

                GetEntity(connectionString, DBFile).Commit();

                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    // Database failures return Fatal. Other exceptions are rethrown below after
                    // the same rollback and logging.
                    return UpdateError.Fatal;
                }

                throw;
            }
        }

        #endregion
        #endregion

        #region 県単・都市
        #region 県単・都市データ取得

        /// <summary>
        /// 県単・都市データ取得
        /// </summary>
        /// <returns>県単・都市データ</returns>
        public T203_KOKYO_BYOIN_TOSHI GetKokyoByoinToshiData()
        {
            try
            {
                // Failures are logged and passed on. No transaction is opened for reads.
                var t203_kokyo_byoin_toshi = new T203_KOKYO_BYOIN_TOSHI(GetEntity(connectionString, DBFile));
                t203_kokyo_byoin_toshi.Fill();
                return t203_kokyo_byoin_toshi;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        /// <summary>
        /// 県単・都市データ取得
        /// </summary>
        /// <returns>県単・都市データ</returns>
        public T203_KOKYO_BYOIN_TOSHI GetKokyoByoinToshiData(decimal chosaNendo)
        {
            try
            {
                var t203_kokyo_byoin_toshi = new T203_KOKYO_BYOIN_TOSHI(GetEntity(connectionString, DBFile));
                // Keyed read for the caller's year; see the note on chosaNendo shadowing in
                // GetSaisyutsuData(decimal).
                t203_kokyo_byoin_toshi.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return t203_kokyo_byoin_toshi;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }



        #endregion

        #region 県単・都市データ更新
        /// <summary>
        /// 県単・都市データ更新
        /// </summary>
        /// <param name="kokyoByoinToshiDS">更新対象データテーブル[T203_KOKYO_BYOIN_TOSHI]</param>
        /// <param name="kokyoByoinToshiFmtDS">更新対象データテーブル[X203_KOKYO_BYOIN_TOSHI]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateKokyoByoinToshiData(T203_KOKYO_BYOIN_TOSHI kokyoByoinToshiDS, X203_KOKYO_BYOIN_TOSHI kokyoByoinToshiFmtDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(kokyoByoinToshiDS, kosinID);

            try
            {
                // Flow: T203 screen write, then X203 delete for the instance key, then the X203
                // insert, then Commit.
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(kokyoByoinToshiDS);

                //水路台帳取調総括表（様式4-2）の削除
                var x203_kokyo_byoin_toshi = new X203_KOKYO_BYOIN_TOSHI(GetEntity(connectionString, DBFile));
                // Removes X203 rows for the instance jigyosyaID, kanriSyubetsuID and chosaNendo,
                // so the insert below replaces them rather than adding to them.
                x203_kokyo_byoin_toshi.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //帳票データの新規作成
                GetEntity(connectionString, DBFile).Update(kokyoByoinToshiFmtDS);

                // Commit runs only after the X203 insert succeeds. Any earlier exception goes to
                // the rollback.
                GetEntity(connectionString, DBFile).Commit();

                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }

                throw;
            }
        }

        #endregion
        #endregion

        #region その他
        #region その他データ取得

        /// <summary>
        /// その他データ取得
        /// </summary>
        /// <returns>その他データ</returns>
        public T204_KOKYO_SONOTA GetKokyoSonotaData()
        {
            try
            {
                // Reads with no key values, as do all of the parameterless getters in this class.
                var t204_kokyo_sonota = new T204_KOKYO_SONOTA(GetEntity(connectionString, DBFile));
                t204_kokyo_sonota.Fill();
                return t204_kokyo_sonota;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }


        /// <summary>
        /// その他データ取得
        /// </summary>
        /// <returns>その他データ</returns>
        public T204_KOKYO_SONOTA GetKokyoSonotaData(decimal chosaNendo)
        {
            try
            {
                var t204_kokyo_sonota = new T204_KOKYO_SONOTA(GetEntity(connectionString, DBFile));
                // Passes the three key parts so that only one business, management type and year
                // are asked for.
                t204_kokyo_sonota.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return t204_kokyo_sonota;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }


        #endregion

        #region その他データ更新
        #region データ更新

        /// <summary>
        /// その他データ更新
        /// </summary>
        /// <param name="kokyoSonotaDS">更新対象データテーブル[T204_KOKYO_SONOTA]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateKokyoSonotaData(T204_KOKYO_SONOTA kokyoSonotaDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(kokyoSonotaDS, kosinID);

            try
            {
                // Like UpdateZaiseiSonotaData, this save writes only the screen table, with no
                // report table to rebuild.
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(kokyoSonotaDS);

                // Commit follows the single T204 write directly.
                GetEntity(connectionString, DBFile).Commit();


                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {

                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    // Fatal is returned only for exceptions that IsSqlException accepts. Others
                    // are rethrown below.
                    return UpdateError.Fatal;
                }

                throw;
            }
        }
        #endregion
        #endregion

        #endregion

        #endregion


        #region 水路台帳取調総括表（様式5）
        #region 人口データ
        #region 人口データ取得

        /// <summary>
        /// 人口データ取得
        /// </summary>
        /// <returns>人口データ</returns>
        public T301_JINKO GetJinkoData()
        {
            try
            {
                // Bound to the entity before Fill, like every table object here.
                var t301_jinko = new T301_JINKO(GetEntity(connectionString, DBFile));
                t301_jinko.Fill();
                return t301_jinko;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        /// <summary>
        /// 人口データ取得
        /// </summary>
        /// <returns>人口データ</returns>
        public T301_JINKO GetJinkoData(decimal chosaNendo)
        {
            try
            {
                var t301_jinko = new T301_JINKO(GetEntity(connectionString, DBFile));
                // Year from the argument, other keys from the instance.
                t301_jinko.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return t301_jinko;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }


        #endregion

        #region 人口データ更新
        /// <summary>
        /// 人口データ更新
        /// </summary>
        /// <param name="jinkoDS">更新対象データテーブル[T301_JINKO]</param>
        /// <param name="jinkoFmtDS">更新対象データテーブル[X301_JINKO]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateJinkoData(T301_JINKO jinkoDS, X301_JINKO jinkoFmtDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(jinkoDS, kosinID);

            try
            {
                // Flow: T301 screen write, then X301 delete for the instance key, then the X301
                // insert, then Commit.
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(jinkoDS);

                //水路台帳取調総括表（様式5）の削除
                var x301_jinko = new X301_JINKO(GetEntity(connectionString, DBFile));
                // The X301 delete has to precede the insert of jinkoFmtDS. Reversed, it would
                // remove the new rows for that key.
                x301_jinko.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //帳票データの新規作成
                GetEntity(connectionString, DBFile).Update(jinkoFmtDS);

                // Both writes and the delete become visible together at this Commit, or not at all
                // if an exception is caught.
                GetEntity(connectionString, DBFile).Commit();

                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }

                throw;
            }
        }

        #endregion
        #endregion

        #region 人口以外データ
        #region 人口以外データ取得

        /// <summary>
        /// 人口以外データ取得
        /// </summary>
        /// <returns>人口以外データ</returns>
        public T302_JINKO_SONOTA GetJinkoSonotaData()
        {
            try
            {
                // No transaction is opened. Failures are logged and rethrown.
                var t302_jinko_sonota = new T302_JINKO_SONOTA(GetEntity(connectionString, DBFile));
                t302_jinko_sonota.Fill();
                return t302_jinko_sonota;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }


        /// <summary>
        /// 人口以外データ取得
        /// </summary>
        /// <returns>人口以外データ</returns>
        public T302_JINKO_SONOTA GetJinkoSonotaData(decimal chosaNendo)
        {
            try
            {
                var t302_jinko_sonota = new T302_JINKO_SONOTA(GetEntity(connectionString, DBFile));
                // Keyed read for the caller's year.
                t302_jinko_sonota.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return t302_jinko_sonota;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }


        #endregion

        #region 人口以外データ更新
        #region データ更新

        /// <summary>
        /// 人口以外データ更新
        /// </summary>
        /// <param name="jinkoSonotaDS">更新対象データテーブル[T302_JINKO_SONOTA]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateJinkoSonotaData(T302_JINKO_SONOTA jinkoSonotaDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(jinkoSonotaDS, kosinID);

            try
            {
                // This save writes only the T302 screen table; no report table is rebuilt.
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(jinkoSonotaDS);

                GetEntity(connectionString, DBFile).Commit();


                // Reached only after Commit succeeds.
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {

                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }

                // Rethrown after the rollback and log entry.
                throw;
            }
        }
        #endregion
        #endregion

        #endregion

        #endregion
        #region 水路台帳取調総括表（様式6）
        #region 人口20数以上のみデータ
        #region 人口20数以上のみデータ取得

        /// <summary>
        /// 人口20数以上のみデータ取得
        /// </summary>
        /// <returns>人口20数以上のみデータ</returns>
        public T401_JINKO_20SUII GetJinko20SuiiData()
        {
            try
            {
                // Constructed on the shared entity, then filled without key values.
                var t401_jinko_20suii = new T401_JINKO_20SUII(GetEntity(connectionString, DBFile));
                t401_jinko_20suii.Fill();
                return t401_jinko_20suii;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        /// <summary>
        /// 人口20数以上のみデータ取得
        /// </summary>
        /// <returns>人口20数以上のみデータ</returns>
        public T401_JINKO_20SUII GetJinko20SuiiData(decimal chosaNendo)
        {
            try
            {
                var t401_jinko_20suii = new T401_JINKO_20SUII(GetEntity(connectionString, DBFile));
                // Year from the argument, business and management type from the instance.
                t401_jinko_20suii.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return t401_jinko_20suii;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }


        #endregion

        #region 人口20数以上のみデータ更新
        /// <summary>
        /// 人口20数以上のみデータ更新
        /// </summary>
        /// <param name="jinko20SuiiDS">更新対象データテーブル[T401_JINKO_20SUII]</param>
        /// <param name="jinko20SuiiFmtDS">更新対象データテーブル[X401_JINKO_20SUII]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateJinko20SuiiData(T401_JINKO_20SUII jinko20SuiiDS, X401_JINKO_20SUII jinko20SuiiFmtDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(jinko20SuiiDS, kosinID);

            try
            {
                // Flow: T401 screen write, then X401 delete for the instance key, then the X401
                // insert, then Commit.
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(jinko20SuiiDS);

                //水路台帳取調総括表（様式6）の削除
                var x401_jinko_20suii = new X401_JINKO_20SUII(GetEntity(connectionString, DBFile));
                // Clears the X401 rows for the stored key so that jinko20SuiiFmtDS becomes the
                // only report data for it.
                x401_jinko_20suii.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //帳票データの新規作成
                GetEntity(connectionString, DBFile).Update(jinko20SuiiFmtDS);

                // Commit follows the report insert. A failure before this point leaves nothing
                // committed.
                GetEntity(connectionString, DBFile).Commit();

                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    // Fatal tells the caller that neither the T401 nor the X401 changes were kept.
                    return UpdateError.Fatal;
                }

                throw;
            }
        }

        #endregion
        #endregion
        #endregion

        #region 水路台帳取調総括表（様式7　道路横断箇所数）
        #region 路線数データ
        #region 路線数データ取得

        /// <summary>
        /// 路線数データ取得
        /// </summary>
        /// <returns>路線数データ</returns>
        public T501_Road_Soryo GetRoadSoryoData()
        {
            try
            {
                // Bound to the shared entity, then filled with no key values.
                var t501_road_soryo = new T501_Road_Soryo(GetEntity(connectionString, DBFile));
                t501_road_soryo.Fill();
                return t501_road_soryo;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        /// <summary>
        /// 路線数データ取得
        /// </summary>
        /// <returns>路線数データ</returns>
        public T501_Road_Soryo GetRoadSoryoData(decimal chosaNendo)
        {
            try
            {
                var t501_road_soryo = new T501_Road_Soryo(GetEntity(connectionString, DBFile));
                // Keyed read for the caller's year.
                t501_road_soryo.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return t501_road_soryo;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }



        #endregion

        #region 路線数データ更新
        /// <summary>
        /// 路線数データ更新
        /// </summary>
        /// <param name="roadSoryoDS">更新対象データテーブル[T501_Road_Soryo]</param>
        /// <param name="roadSoryoFmtDS">更新対象データテーブル[X501_Road_Soryo]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateRoadSoryoData(T501_Road_Soryo roadSoryoDS, X501_Road_Soryo roadSoryoFmtDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(roadSoryoDS, kosinID);

            try
            {
                // Flow: T501 screen write, then X501 delete for the instance key, then the X501
                // insert, then Commit.
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(roadSoryoDS);


                // Removes the X501 report rows for the instance key before the rows in
                // roadSoryoFmtDS are written, in the same transaction as the T501 write.
                var x501_road_soryo = new X501_Road_Soryo(GetEntity(connectionString, DBFile));
                x501_road_soryo.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //帳票データの新規作成
                GetEntity(connectionString, DBFile).Update(roadSoryoFmtDS);

                // One Commit covers the T501 write, the X501 delete and the X501 insert.
                GetEntity(connectionString, DBFile).Commit();

                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }

                // Exceptions not accepted by IsSqlException reach the caller after rollback and
                // logging.
                throw;
            }
        }

        #endregion
        #endregion

        #region 路線数以外データ
        #region 路線数以外データ取得

        /// <summary>
        /// 路線数以外データ取得
        /// </summary>
        /// <returns>路線数以外データ</returns>
        public T502_Road_Keihi GetRoadKeihiData()
        {
            try
            {
                // Filled without key values.
                var t502_road_keihi = new T502_Road_Keihi(GetEntity(connectionString, DBFile));
                t502_road_keihi.Fill();
                return t502_road_keihi;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }


        /// <summary>
        /// 路線数以外データ取得
        /// </summary>
        /// <returns>路線数以外データ</returns>
        public T502_Road_Keihi GetRoadKeihiData(decimal chosaNendo)
        {
            try
            {
                var t502_road_keihi = new T502_Road_Keihi(GetEntity(connectionString, DBFile));
                // Keyed read for the caller's year.
                t502_road_keihi.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return t502_road_keihi;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }
        #endregion

        #region 路線数以外データ更新
        #region データ更新

        /// <summary>
        /// 路線数以外データ更新
        /// </summary>
        /// <param name="roadKeihiDS">更新対象データテーブル[T502_Road_Keihi]</param>
        /// <param name="roadKeihiFmtDS">更新対象データテーブル[X502_Road_Keihi]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateRoadKeihiData(T502_Road_Keihi roadKeihiDS, X502_Road_Keihi roadKeihiFmtDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(roadKeihiDS, kosinID);

            try
            {
                // Flow: T502 screen write, then X502 delete and insert, then Commit.
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(roadKeihiDS);

                // Clears X502 rows for the instance jigyosyaID, kanriSyubetsuID and chosaNendo.
                var x502_road_keihi = new X502_Road_Keihi(GetEntity(connectionString, DBFile));
                x502_road_keihi.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // Must follow the delete: in the reverse order, the delete would also remove the
                // report rows just written for that key.
                GetEntity(connectionString, DBFile).Update(roadKeihiFmtDS);

                GetEntity(connectionString, DBFile).Commit();


                // Reached only when Commit returned without throwing.
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {

                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }

                // Rethrown after rollback and logging, like every save here.
                throw;
            }
        }
        #endregion
        #endregion

        #endregion

        #endregion
        #region 水路台帳取調総括表（様式8　橋りょう数）
        #region 路線数データ
        #region 路線数データ取得

        /// <summary>
        /// 路線数データ取得
        /// </summary>
        /// <returns>路線数データ</returns>
        public T601_Bridge_Soryo GetBridgeSoryoData()
        {
            try
            {
                // Bound to the shared entity, then filled with no key values.
                var t601_bridge_soryo = new T601_Bridge_Soryo(GetEntity(connectionString, DBFile));
                t601_bridge_soryo.Fill();
                return t601_bridge_soryo;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        /// <summary>
        /// 路線数データ取得
        /// </summary>
        /// <returns>路線数データ</returns>
        public T601_Bridge_Soryo GetBridgeSoryoData(decimal chosaNendo)
        {
            try
            {
                var t601_bridge_soryo = new T601_Bridge_Soryo(GetEntity(connectionString, DBFile));
                // Keyed read for the caller's year, with business and management type from the
                // instance.
                t601_bridge_soryo.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return t601_bridge_soryo;
            }
            catch (Exception ex)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }



        #endregion

        #region 路線数データ更新
        /// <summary>
        /// 路線数データ更新
        /// </summary>
        /// <param name="bridgeSoryoDS">更新対象データテーブル[T601_Bridge_Soryo]</param>
        /// <param name="bridgeSoryoFmtDS">更新対象データテーブル[X601_Bridge_Soryo]</param>
        /// <param name="kosinID">更新者ID</param>
        /// <returns>更新結果</returns>
        public UpdateError UpdateBridgeSoryoData(T601_Bridge_Soryo bridgeSoryoDS, X601_Bridge_Soryo bridgeSoryoFmtDS, string kosinID)
        {

            // BCEntityに渡す前に更新日時等を埋める
            SetUpdItems(bridgeSoryoDS, kosinID);

            try
            {
                // Flow: T601 screen write, then X601 delete for the instance key, then the X601
                // insert, then Commit.
                GetEntity(connectionString, DBFile).BeginTransaction();

                //画面表データの更新
                GetEntity(connectionString, DBFile).Update(bridgeSoryoDS);


                // Removes the X601 rows for the stored key so that bridgeSoryoFmtDS replaces them
                // rather than adding to them.
                var x601_bridge_soryo = new X601_Bridge_Soryo(GetEntity(connectionString, DBFile));
                x601_bridge_soryo.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                //帳票データの新規作成
                GetEntity(connectionString, DBFile).Update(bridgeSoryoFmtDS);

                // Commit covers the T601 write and the X601 rewrite together.
                GetEntity(connectionString, DBFile).Commit();

                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction)
                {
                    GetEntity(connectionString, DBFile).Rollback();
                }

                LogOutput(MethodBase.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }

                // Non-database exceptions are rethrown after the transaction is rolled back and
                // the failure logged.
                throw;
            }
        }

        #endregion
        #endregion

        #endregion

        #endregion
    }
}
