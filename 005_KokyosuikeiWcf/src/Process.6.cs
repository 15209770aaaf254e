/*
 * Provides, as part of the Process service class, load and save operations for a series of paired
 * table types, grouped by region. Every loader builds a table object over the entity from
 * GetEntity(connectionString, DBFile). It then either fills that object with no arguments, or
 * filters it by the class members jigyosyaID and kanriSyubetsuID plus a year argument. Every saver
 * first passes the caller's dataset and kosinID to SetUpdItems. In one transaction it then writes
 * that dataset, deletes the companion X table's rows for jigyosyaID, kanriSyubetsuID and the
 * member chosaNendo, and writes the companion dataset. Failures are logged under the method name;
 * savers roll back and return UpdateError.Fatal for SQL errors, and let other errors propagate.
 */
using System;
using System.ServiceModel;
using System.Reflection;
using Kokyosuikei.Entity.Table;

namespace Kokyosuikei.Wcf
{
    /// --------------------------------------------------
    /// <summary>
    /// データ更新サービスメソッド定義クラスです。 
    /// </summary>
    /// --------------------------------------------------
    public partial class Process : Torlafen.Framework2010.WcfBase.WcfBase, IProcess
    {
        #region "橋梁"
        /// <summary>
        /// Returns the T602 table object filled by its parameterless Fill. No jigyosyaID,
        /// kanriSyubetsuID or year is passed from here, unlike the overload that takes chosaNendo.
        /// </summary>
        public T602_Bridge_NendoHaaku GetBridgeNendoHaakuData()
        {
            try
            {
                // The table object is constructed over the entity from GetEntity(connectionString,
                // DBFile), the same pair of members that every method in this class part passes.
                T602_Bridge_NendoHaaku dt602_NendoHaaku = new T602_Bridge_NendoHaaku(GetEntity(connectionString, DBFile));
                dt602_NendoHaaku.Fill();
                return dt602_NendoHaaku;
            }
            catch (Exception ex)
            {
                // MethodInfo.GetCurrentMethod().Name gives only the bare method name, so both
                // GetBridgeNendoHaakuData overloads write the same label to the log.
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                // A bare throw rethrows the original exception with its stack trace intact, so the
                // caller still receives the failure after it has been logged.
                throw;
            }

        }

        /// <summary>
        /// Fills by the class members jigyosyaID and kanriSyubetsuID together with the caller's
        /// chosaNendo. The same argument can therefore return different data when those members
        /// hold different values.
        /// </summary>
        public T602_Bridge_NendoHaaku GetBridgeNendoHaakuData(decimal chosaNendo)
        {
            try
            {
                T602_Bridge_NendoHaaku dt602_NendoHaaku = new T602_Bridge_NendoHaaku(GetEntity(connectionString, DBFile));
                // Here chosaNendo is the parameter, which hides any class member of that name. The
                // update methods have no such parameter, so their deletes use the member instead.
                dt602_NendoHaaku.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt602_NendoHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        /// <summary>
        /// Saves a T602 dataset and replaces its X602 companion rows in one transaction. It returns
        /// UpdateError.NoError after Commit, or UpdateError.Fatal when IsSqlException accepts the
        /// caught exception. Any other exception is rethrown after rollback and logging.
        /// </summary>
        public UpdateError UpdateBridgeNendoHaakuData(T602_Bridge_NendoHaaku bridgeNendoHaakuDS, X602_Bridge_NendoHaaku bridgeNendoHaakuFmtDS, string kosinID)
        {
            // SetUpdItems runs before the try block, so an exception it raises is neither logged
            // nor followed by a rollback. Whatever it sets on the dataset is included in the
            // Update below.
            SetUpdItems(bridgeNendoHaakuDS, kosinID);

            try
            {
                // Each later step calls GetEntity(connectionString, DBFile) again. The Update,
                // Delete and Commit share this transaction only if those calls yield the same
                // entity object.
                GetEntity(connectionString, DBFile).BeginTransaction();
                // The main dataset is written first, inside the transaction, so a failure in the
                // delete or the companion write still reaches the Rollback in the catch.
                GetEntity(connectionString, DBFile).Update(bridgeNendoHaakuDS);
                X602_Bridge_NendoHaaku dtFmtBridgeNendoHaaku = new X602_Bridge_NendoHaaku(GetEntity(connectionString, DBFile));
                // The key's year is the class member chosaNendo, not an argument. This delete must
                // come before the Update below; in the reverse order it would remove any rows that
                // write had just added for the same key.
                dtFmtBridgeNendoHaaku.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // The companion dataset is written as the caller supplied it. Unlike the main
                // dataset, it is not passed through SetUpdItems.
                GetEntity(connectionString, DBFile).Update(bridgeNendoHaakuFmtDS);

                // NoError is reported only after Commit returns; an exception from Commit itself
                // also lands in the catch below.
                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // Rollback is attempted only while the entity reports an open transaction.
                if (GetEntity(connectionString, DBFile).IsTransaction) { GetEntity(connectionString, DBFile).Rollback(); }
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                // SQL failures come back as a return value rather than an exception, so callers
                // must check for UpdateError.Fatal. Every other exception type is rethrown after
                // the rollback.
                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }
                throw;
            }
        }

        /// <summary>
        /// Writes the same T602 dataset type as UpdateBridgeNendoHaakuData but pairs it with an
        /// X604 companion. Which companion table is cleared and rewritten therefore depends on
        /// which of the two methods the caller picks.
        /// </summary>
        public UpdateError UpdateBridgeNendoMenHaakuData(T602_Bridge_NendoHaaku bridgeNendoHaakuDS, X604_Bridge_NendoMenHaaku bridgeNendoMenHaakuFmtDS, string kosinID)
        {
            // The T602 dataset is prepared by SetUpdItems outside the try, exactly as in the X602
            // save.
            SetUpdItems(bridgeNendoHaakuDS, kosinID);

            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();
                GetEntity(connectionString, DBFile).Update(bridgeNendoHaakuDS);
                X604_Bridge_NendoMenHaaku dtFmtBridgeNendoMenHaaku = new X604_Bridge_NendoMenHaaku(GetEntity(connectionString, DBFile));
                // Only X604 rows for jigyosyaID, kanriSyubetsuID and the member chosaNendo are
                // deleted; this method leaves X602 rows untouched.
                dtFmtBridgeNendoMenHaaku.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                // The X604 dataset is written after the delete, within the same open transaction
                // as the T602 update.
                GetEntity(connectionString, DBFile).Update(bridgeNendoMenHaakuFmtDS);

                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // A failure after BeginTransaction is rolled back here before logging, so neither
                // the T602 write nor the X604 delete stays pending on the entity.
                if (GetEntity(connectionString, DBFile).IsTransaction) { GetEntity(connectionString, DBFile).Rollback(); }
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the T603 table object after a Fill with no arguments, matching the unfiltered
        /// T602 loader.
        /// </summary>
        public T603_Bridge_Keihi GetBridgeKeihiData()
        {
            try
            {
                T603_Bridge_Keihi dt603_Keihi = new T603_Bridge_Keihi(GetEntity(connectionString, DBFile));
                dt603_Keihi.Fill();
                return dt603_Keihi;
            }
            catch (Exception ex)
            {
                // Failures are logged with the method name and rethrown unchanged.
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Loads T603 rows for the caller's year and the current jigyosyaID and kanriSyubetsuID
        /// members. Changing those members between a load and a save changes which companion rows
        /// the save deletes.
        /// </summary>
        public T603_Bridge_Keihi GetBridgeKeihiData(decimal chosaNendo)
        {
            try
            {
                T603_Bridge_Keihi dt603_Keihi = new T603_Bridge_Keihi(GetEntity(connectionString, DBFile));
                dt603_Keihi.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt603_Keihi;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Saves T603 and its X603 companion in one transaction. The delete's year comes from the
        /// class member chosaNendo, so a year passed to GetBridgeKeihiData(chosaNendo) does not
        /// reach this method.
        /// </summary>
        public UpdateError UpdateBridgeKeihiData(T603_Bridge_Keihi bridgeKeihiDS, X603_Bridge_Keihi bridgeKeihiFmtDS, string kosinID)
        {
            SetUpdItems(bridgeKeihiDS, kosinID);

            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();
                GetEntity(connectionString, DBFile).Update(bridgeKeihiDS);
                X603_Bridge_Keihi dtFmtBridgeKeihi = new X603_Bridge_Keihi(GetEntity(connectionString, DBFile));
                // Deleting X603 rows inside the transaction means a failed X603 write also undoes
                // this delete through the Rollback below.
                dtFmtBridgeKeihi.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                GetEntity(connectionString, DBFile).Update(bridgeKeihiFmtDS);

                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction) { GetEntity(connectionString, DBFile).Rollback(); }
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                // SQL errors become UpdateError.Fatal; non-SQL errors propagate to the caller.
                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }
                throw;
            }
        }
        #endregion

        #region "上水道"

        /// <summary>
        /// Fills the T701 table object without arguments; the upper water region's loaders follow
        /// the same construct, fill and return sequence as the bridge tables.
        /// </summary>
        public T701_Jyosui_Soryo GetJyosuiSoryoData()
        {
            try
            {
                T701_Jyosui_Soryo dt701_Jyosui_Soryo = new T701_Jyosui_Soryo(GetEntity(connectionString, DBFile));
                dt701_Jyosui_Soryo.Fill();
                return dt701_Jyosui_Soryo;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// The chosaNendo argument is passed to Fill as given; this method does no range check, so
        /// a year of 0 still reaches Fill.
        /// </summary>
        public T701_Jyosui_Soryo GetJyosuiSoryoData(decimal chosaNendo)
        {
            try
            {
                T701_Jyosui_Soryo dt701_Jyosui_Soryo = new T701_Jyosui_Soryo(GetEntity(connectionString, DBFile));
                dt701_Jyosui_Soryo.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt701_Jyosui_Soryo;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Saves T701, then clears and rewrites X701 for jigyosyaID, kanriSyubetsuID and the member
        /// chosaNendo, all between BeginTransaction and Commit.
        /// </summary>
        public UpdateError UpdateJyosuiSoryoData(T701_Jyosui_Soryo jyosuiSoryoDS, X701_Jyosui_Soryo jyosuiSoryoFmtDS, string kosinID)
        {
            SetUpdItems(jyosuiSoryoDS, kosinID);

            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();
                GetEntity(connectionString, DBFile).Update(jyosuiSoryoDS);
                X701_Jyosui_Soryo dtFmtJyosuiSoryo = new X701_Jyosui_Soryo(GetEntity(connectionString, DBFile));
                // Clearing X701 before the write below keeps the stored X701 rows for that key
                // from being mixed with rows written earlier.
                dtFmtJyosuiSoryo.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                GetEntity(connectionString, DBFile).Update(jyosuiSoryoFmtDS);

                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // Rollback runs only while a transaction is open, and is followed by logging under
                // the method name.
                if(GetEntity(connectionString, DBFile).IsTransaction){GetEntity(connectionString, DBFile).Rollback();}
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the T702 table object filled with no arguments.
        /// </summary>
        public T702_Jyosui_KankeiHaaku GetJyosuiKankeiHaakuData()
        {
            try
            {
                T702_Jyosui_KankeiHaaku dt702_Jyosui_KankeiHaaku = new T702_Jyosui_KankeiHaaku(GetEntity(connectionString, DBFile));
                dt702_Jyosui_KankeiHaaku.Fill();
                return dt702_Jyosui_KankeiHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Filtered T702 load by jigyosyaID, kanriSyubetsuID and the given year.
        /// </summary>
        public T702_Jyosui_KankeiHaaku GetJyosuiKankeiHaakuData(decimal chosaNendo)
        {
            try
            {
                T702_Jyosui_KankeiHaaku dt702_Jyosui_KankeiHaaku = new T702_Jyosui_KankeiHaaku(GetEntity(connectionString, DBFile));
                dt702_Jyosui_KankeiHaaku.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt702_Jyosui_KankeiHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Saves T702 with its X702 companion. It returns NoError on commit and Fatal on SQL
        /// errors, and rethrows other failures after rollback.
        /// </summary>
        public UpdateError UpdateJyosuiKankeiHaakuData(T702_Jyosui_KankeiHaaku jyosuiKankeiHaakuDS, X702_Jyosui_KankeiHaaku jyosuiKankeiHaakuFmtDS, string kosinID)
        {
            SetUpdItems(jyosuiKankeiHaakuDS, kosinID);

            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();
                GetEntity(connectionString, DBFile).Update(jyosuiKankeiHaakuDS);
                X702_Jyosui_KankeiHaaku dtFmtJyosuiKankeiHaaku = new X702_Jyosui_KankeiHaaku(GetEntity(connectionString, DBFile));
                // X702 rows are keyed by the two ID members and the member chosaNendo, not by
                // anything in the datasets passed in.
                dtFmtJyosuiKankeiHaaku.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                GetEntity(connectionString, DBFile).Update(jyosuiKankeiHaakuFmtDS);

                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction) { GetEntity(connectionString, DBFile).Rollback(); }
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }
                throw;
            }
        }


        /// <summary>
        /// Returns the T703 table object after an unfiltered Fill.
        /// </summary>
        public T703_Jyosui_KankeiNendoHaaku GetJyosuiKankeiNendoHaakuData()
        {
            try
            {
                T703_Jyosui_KankeiNendoHaaku dt703_Jyosui_KankeiNendoHaaku = new T703_Jyosui_KankeiNendoHaaku(GetEntity(connectionString, DBFile));
                dt703_Jyosui_KankeiNendoHaaku.Fill();
                return dt703_Jyosui_KankeiNendoHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// T703 rows for the given year and the current jigyosyaID and kanriSyubetsuID members.
        /// </summary>
        public T703_Jyosui_KankeiNendoHaaku GetJyosuiKankeiNendoHaakuData(decimal chosaNendo)
        {
            try
            {
                T703_Jyosui_KankeiNendoHaaku dt703_Jyosui_KankeiNendoHaaku = new T703_Jyosui_KankeiNendoHaaku(GetEntity(connectionString, DBFile));
                dt703_Jyosui_KankeiNendoHaaku.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt703_Jyosui_KankeiNendoHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Saves T703 and replaces its X703 companion rows inside one transaction.
        /// </summary>
        public UpdateError UpdateJyosuiKankeiNendoHaakuData(T703_Jyosui_KankeiNendoHaaku jyosuiKankeiNendoHaakuDS, X703_Jyosui_KankeiNendoHaaku jyosuiKankeiNendoHaakuFmtDS, string kosinID)
        {
            SetUpdItems(jyosuiKankeiNendoHaakuDS, kosinID);

            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();
                GetEntity(connectionString, DBFile).Update(jyosuiKankeiNendoHaakuDS);
                // Despite the variable's name, this object is an X703 table, so the delete below
                // targets X703 rows.
                X703_Jyosui_KankeiNendoHaaku dtFmtJyosuiKankeiHaaku = new X703_Jyosui_KankeiNendoHaaku(GetEntity(connectionString, DBFile));
                dtFmtJyosuiKankeiHaaku.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                GetEntity(connectionString, DBFile).Update(jyosuiKankeiNendoHaakuFmtDS);

                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // The rollback check guards against calling Rollback when no transaction is open.
                if (GetEntity(connectionString, DBFile).IsTransaction) { GetEntity(connectionString, DBFile).Rollback(); }
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the T704 table object after an unfiltered Fill.
        /// </summary>
        public T704_Jyosui_Keihi GetJyosuiKeihiData()
        {
            try
            {
                T704_Jyosui_Keihi dt704_Jyosui_Keihi = new T704_Jyosui_Keihi(GetEntity(connectionString, DBFile));
                dt704_Jyosui_Keihi.Fill();
                return dt704_Jyosui_Keihi;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// T704 rows are filtered by the two ID members and the year argument.
        /// </summary>
        public T704_Jyosui_Keihi GetJyosuiKeihiData(decimal chosaNendo)
        {
            try
            {
                T704_Jyosui_Keihi dt704_Jyosui_Keihi = new T704_Jyosui_Keihi(GetEntity(connectionString, DBFile));
                dt704_Jyosui_Keihi.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt704_Jyosui_Keihi;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Saves T704, then clears and rewrites X704 rows for the members' key. The result is
        /// NoError, Fatal for SQL errors, or a rethrown exception.
        /// </summary>
        public UpdateError UpdateJyosuiKeihiData(T704_Jyosui_Keihi jyosuiKeihiDS, X704_Jyosui_Keihi jyosuiKeihiFmtDS, string kosinID)
        {
            SetUpdItems(jyosuiKeihiDS, kosinID);

            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();
                GetEntity(connectionString, DBFile).Update(jyosuiKeihiDS);
                X704_Jyosui_Keihi dtFmtJyosuiKeihi = new X704_Jyosui_Keihi(GetEntity(connectionString, DBFile));
                // If this delete throws, the T704 write already made in this transaction is rolled
                // back in the catch.
                dtFmtJyosuiKeihi.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                GetEntity(connectionString, DBFile).Update(jyosuiKeihiFmtDS);

                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction) { GetEntity(connectionString, DBFile).Rollback(); }
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }
                throw;
            }
        }


        #endregion

        #region "下水道"

        /// <summary>
        /// Unfiltered load of the T801 table object for the sewer region.
        /// </summary>
        public T801_Gesui_Soryo GetGesuiSoryoData()
        {
            try
            {
                T801_Gesui_Soryo dt801_Gesui_Soryo = new T801_Gesui_Soryo(GetEntity(connectionString, DBFile));
                dt801_Gesui_Soryo.Fill();
                return dt801_Gesui_Soryo;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// T801 rows for the current jigyosyaID, kanriSyubetsuID and the given chosaNendo.
        /// </summary>
        public T801_Gesui_Soryo GetGesuiSoryoData(decimal chosaNendo)
        {
            try
            {
                T801_Gesui_Soryo dt801_Gesui_Soryo = new T801_Gesui_Soryo(GetEntity(connectionString, DBFile));
                dt801_Gesui_Soryo.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt801_Gesui_Soryo;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Saves T801 and replaces its X801 companion rows. SetUpdItems touches only the T801
        /// dataset.
        /// </summary>
        public UpdateError UpdateGesuiSoryoData(T801_Gesui_Soryo gesuiSoryoDS, X801_Gesui_Soryo gesuiSoryoFmtDS, string kosinID)
        {
            SetUpdItems(gesuiSoryoDS, kosinID);

            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();
                GetEntity(connectionString, DBFile).Update(gesuiSoryoDS);
                X801_Gesui_Soryo dtFmtGesuiSoryo = new X801_Gesui_Soryo(GetEntity(connectionString, DBFile));
                // The delete uses the instance's chosaNendo member, so that member must already
                // hold the intended year before this method is called.
                dtFmtGesuiSoryo.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                GetEntity(connectionString, DBFile).Update(gesuiSoryoFmtDS);

                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction) { GetEntity(connectionString, DBFile).Rollback(); }
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    // Callers learn of a database failure only through this return value; the
                    // exception itself has already been logged.
                    return UpdateError.Fatal;
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the T802 table object filled without arguments.
        /// </summary>
        public T802_Gesui_KansyuHaaku GetGesuiKansyuHaakuData()
        {
            try
            {
                T802_Gesui_KansyuHaaku dt802_Gesui_KansyuHaaku = new T802_Gesui_KansyuHaaku(GetEntity(connectionString, DBFile));
                dt802_Gesui_KansyuHaaku.Fill();
                return dt802_Gesui_KansyuHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// T802 rows for the given year and the two ID members.
        /// </summary>
        public T802_Gesui_KansyuHaaku GetGesuiKansyuHaakuData(decimal chosaNendo)
        {
            try
            {
                T802_Gesui_KansyuHaaku dt802_Gesui_KansyuHaaku = new T802_Gesui_KansyuHaaku(GetEntity(connectionString, DBFile));
                dt802_Gesui_KansyuHaaku.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt802_Gesui_KansyuHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Saves T802 with its X802 companion in a single transaction, using the same
        /// delete-then-write order for the companion.
        /// </summary>
        public UpdateError UpdateGesuiKansyuHaakuData(T802_Gesui_KansyuHaaku gesuiKansyuHaakuDS, X802_Gesui_KansyuHaaku gesuiKansyuHaakuFmtDS, string kosinID)
        {
            SetUpdItems(gesuiKansyuHaakuDS, kosinID);

            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();
                GetEntity(connectionString, DBFile).Update(gesuiKansyuHaakuDS);
                X802_Gesui_KansyuHaaku dtFmtGesuiKansyuHaaku = new X802_Gesui_KansyuHaaku(GetEntity(connectionString, DBFile));
                // X802 rows for the members' key are cleared before gesuiKansyuHaakuFmtDS is
                // written.
                dtFmtGesuiKansyuHaaku.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                GetEntity(connectionString, DBFile).Update(gesuiKansyuHaakuFmtDS);

                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction) { GetEntity(connectionString, DBFile).Rollback(); }
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }
                throw;
            }
        }


        /// <summary>
        /// Returns the T803 table object after an unfiltered Fill.
        /// </summary>
        public T803_Gesui_KansyuNendoHaaku GetGesuiKansyuNendoHaakuData()
        {
            try
            {
                T803_Gesui_KansyuNendoHaaku dt803_Gesui_KansyuNendoHaaku = new T803_Gesui_KansyuNendoHaaku(GetEntity(connectionString, DBFile));
                dt803_Gesui_KansyuNendoHaaku.Fill();
                return dt803_Gesui_KansyuNendoHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Filters T803 by the ID members and the caller's year.
        /// </summary>
        public T803_Gesui_KansyuNendoHaaku GetGesuiKansyuNendoHaakuData(decimal chosaNendo)
        {
            try
            {
                T803_Gesui_KansyuNendoHaaku dt803_Gesui_KansyuNendoHaaku = new T803_Gesui_KansyuNendoHaaku(GetEntity(connectionString, DBFile));
                dt803_Gesui_KansyuNendoHaaku.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt803_Gesui_KansyuNendoHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Saves T803 and replaces X803 rows for the members' key. Only the T803 dataset is stamped
        /// through SetUpdItems.
        /// </summary>
        public UpdateError UpdateGesuiKansyuNendoHaakuData(T803_Gesui_KansyuNendoHaaku gesuiKansyuNendoHaakuDS, X803_Gesui_KansyuNendoHaaku gesuiKansyuNendoHaakuFmtDS, string kosinID)
        {
            SetUpdItems(gesuiKansyuNendoHaakuDS, kosinID);

            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();
                GetEntity(connectionString, DBFile).Update(gesuiKansyuNendoHaakuDS);
                X803_Gesui_KansyuNendoHaaku dtFmtGesuiKansyuNendoHaaku = new X803_Gesui_KansyuNendoHaaku(GetEntity(connectionString, DBFile));
                dtFmtGesuiKansyuNendoHaaku.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                GetEntity(connectionString, DBFile).Update(gesuiKansyuNendoHaakuFmtDS);

                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                // Rollback happens only while the entity reports an open transaction.
                if (GetEntity(connectionString, DBFile).IsTransaction) { GetEntity(connectionString, DBFile).Rollback(); }
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }
                throw;
            }
        }

        /// <summary>
        /// Unfiltered load of the T804 table object.
        /// </summary>
        public T804_Gesui_KankeiHaaku GetGesuiKankeiHaakuData()
        {
            try
            {
                T804_Gesui_KankeiHaaku dt804_Gesui_KankeiHaaku = new T804_Gesui_KankeiHaaku(GetEntity(connectionString, DBFile));
                dt804_Gesui_KankeiHaaku.Fill();
                return dt804_Gesui_KankeiHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// T804 rows for the two ID members and the given year.
        /// </summary>
        public T804_Gesui_KankeiHaaku GetGesuiKankeiHaakuData(decimal chosaNendo)
        {
            try
            {
                T804_Gesui_KankeiHaaku dt804_Gesui_KankeiHaaku = new T804_Gesui_KankeiHaaku(GetEntity(connectionString, DBFile));
                dt804_Gesui_KankeiHaaku.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt804_Gesui_KankeiHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Saves T804 and rewrites its X804 companion. The delete and both writes stand or fall
        /// together through Commit or Rollback.
        /// </summary>
        public UpdateError UpdateGesuiKankeiHaakuData(T804_Gesui_KankeiHaaku gesuiKankeiHaakuDS, X804_Gesui_KankeiHaaku gesuiKankeiHaakuFmtDS, string kosinID)
        {
            SetUpdItems(gesuiKankeiHaakuDS, kosinID);

            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();
                GetEntity(connectionString, DBFile).Update(gesuiKankeiHaakuDS);
                X804_Gesui_KankeiHaaku dtFmtGesuiKankeiHaaku = new X804_Gesui_KankeiHaaku(GetEntity(connectionString, DBFile));
                // The key comes entirely from class members, including chosaNendo.
                dtFmtGesuiKankeiHaaku.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                GetEntity(connectionString, DBFile).Update(gesuiKankeiHaakuFmtDS);

                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction) { GetEntity(connectionString, DBFile).Rollback(); }
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the T805 table object filled with no arguments.
        /// </summary>
        public T805_Gesui_KankeiNendoHaaku GetGesuiKankeiNendoHaakuData()
        {
            try
            {
                T805_Gesui_KankeiNendoHaaku dt805_Gesui_KankeiNendoHaaku = new T805_Gesui_KankeiNendoHaaku(GetEntity(connectionString, DBFile));
                dt805_Gesui_KankeiNendoHaaku.Fill();
                return dt805_Gesui_KankeiNendoHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// T805 rows for the ID members and the caller's year.
        /// </summary>
        public T805_Gesui_KankeiNendoHaaku GetGesuiKankeiNendoHaakuData(decimal chosaNendo)
        {
            try
            {
                T805_Gesui_KankeiNendoHaaku dt805_Gesui_KankeiNendoHaaku = new T805_Gesui_KankeiNendoHaaku(GetEntity(connectionString, DBFile));
                dt805_Gesui_KankeiNendoHaaku.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt805_Gesui_KankeiNendoHaaku;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Saves T805 and replaces X805 rows for the members' key. SQL failures return Fatal, and
        /// other failures are rethrown.
        /// </summary>
        public UpdateError UpdateGesuiKankeiNendoHaakuData(T805_Gesui_KankeiNendoHaaku gesuiKankeiNendoHaakuDS, X805_Gesui_KankeiNendoHaaku gesuiKankeiNendoHaakuFmtDS, string kosinID)
        {
            SetUpdItems(gesuiKankeiNendoHaakuDS, kosinID);

            try
            {
                GetEntity(connectionString, DBFile).BeginTransaction();
                GetEntity(connectionString, DBFile).Update(gesuiKankeiNendoHaakuDS);
                X805_Gesui_KankeiNendoHaaku dtFmtGesuiKankeiNendoHaaku = new X805_Gesui_KankeiNendoHaaku(GetEntity(connectionString, DBFile));
                // The X805 delete precedes the X805 write so the written rows are not removed by
                // it.
                dtFmtGesuiKankeiNendoHaaku.Delete(jigyosyaID, kanriSyubetsuID, chosaNendo);

                GetEntity(connectionString, DBFile).Update(gesuiKankeiNendoHaakuFmtDS);

                GetEntity(connectionString, DBFile).Commit();
                return UpdateError.NoError;
            }
            catch (Exception ex)
            {
                if (GetEntity(connectionString, DBFile).IsTransaction) { GetEntity(connectionString, DBFile).Rollback(); }
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);

                if (IsSqlException(ex))
                {
                    return UpdateError.Fatal;
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the T806 table object after a Fill with no arguments.
        /// </summary>
        public T806_Gesui_Keihi GetGesuiKeihiData()
        {
            try
            {
                T806_Gesui_Keihi dt806_Gesui_Keihi = new T806_Gesui_Keihi(GetEntity(connectionString, DBFile));
                dt806_Gesui_Keihi.Fill();
                return dt806_Gesui_Keihi;
            }
            catch (Exception ex)
            {
                // The failure is logged with the method name and then rethrown.
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// T806 rows for the current jigyosyaID and kanriSyubetsuID members and the given
        /// chosaNendo. Both GetGesuiKeihiData overloads log under the same name.
        /// </summary>
        public T806_Gesui_Keihi GetGesuiKeihiData(decimal chosaNendo)
        {
            try
            {
                T806_Gesui_Keihi dt806_Gesui_Keihi = new T806_Gesui_Keihi(GetEntity(connectionString, DBFile));
                dt806_Gesui_Keihi.Fill(jigyosyaID, kanriSyubetsuID, chosaNendo);
                return dt806_Gesui_Keihi;
            }
            catch (Exception ex)
            {
                LogOutput(MethodInfo.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion
    }
}
