/*
 * Reads settings and code lists from the M91_HANYO table for the current jigyosyaID. Each lookup
 * uses management code "999", year 9999 and a three-digit DATA_KUBUN. Depending on the method, the
 * result is the whole loaded set, the first row's DATA_SUCHI as a decimal (0 when no row exists),
 * or a DATA_CD found by matching DATA_MOJI in a set loaded earlier. For the name lookups, the
 * caller first gets the set from the matching Get method and passes it in. Setter methods write a
 * string into DATA_SUCHI of the first row returned by a GetHanyoData overload. Private helpers at
 * the end read the per-year average unit-price tables M04 to M08 for the instance's chosaNendo and
 * derive year counts from them.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Reflection;

using Torlafen.Framework2010.WcfBase;
using Kokyosuikei.Entity.Master;
using Kokyosuikei.Entity.Work;


namespace Kokyosuikei.Wcf
{
    /// <summary>
    /// 汎用マスタの取得処理をまとめたプロセスクラスです。
    /// </summary>
    public partial class Process : WcfBase, IProcess
    {
        #region フィールド
        private decimal owariNendo;
        private WK_ChikunenbetsuData kokyoShisetsu_chikunendobetsuDS;
        private decimal plantDaikiboWariai;
        private decimal plantTatekaeWariai;
        private decimal graphNendo;
        private bool isKokyoShisetsuDaikibo2;
        private bool isKokyoShisetsuTatekae2;
        /// <summary>
        /// Start of the rebuild interval, written in place by GetTatekaeKoshinNensu through the ref
        /// overload: 1 minus the stored "018" value.
        /// </summary>
        private decimal tatekaeKankakuFrom;
        /// <summary>
        /// End of the rebuild interval; the ref overload sets it to 0 and does not write it again.
        /// </summary>
        private decimal tatekaeKankakuTo;
        /// <summary>
        /// The stored "018" DATA_SUCHI itself, kept by GetTatekaeKoshinNensu; 0 when no row exists.
        /// </summary>
        private decimal tatekaeKijyunNensu;
        private bool isKokyoShisetsuUchiwakeData;
        #endregion

        #region パブリックメソッド

        #region 汎用データ
        /// <summary>
        /// Fill gets only jigyosyaID here, with no management-code, year or DATA_KUBUN argument, so
        /// the set can hold rows of several kinds at once.
        /// </summary>
        public M91_HANYO GetHanyoData()
        {
            try
            {
                // A new entity is built from connectionString and DBFile on each call and nothing
                // is cached, so two calls read the data source twice.
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID);

                return ds;

            }
            catch (Exception e)
            {
                // The log entry is keyed by this method's own name, found by reflection; `throw;`
                // then rethrows the same exception with its original stack trace, so the caller
                // still sees the failure.
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 管理種別コード：999　管理情報
        #region 会計帰属情報
        /// <summary>
        /// Loads the "999"/9999/"001" rows. Year 9999 is the fixed year for every "999" lookup in
        /// this class. Pass this set to GetHanyo_NameToCode_Kaikei.
        /// </summary>
        public M91_HANYO GetHanyo_Kaikei()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "001");

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        /// <summary>
        /// Finds a code from a display name by searching rows already in memory, with no database
        /// access. The filter repeats the key columns, so a set from GetHanyoData (all kinds) works
        /// as well, while a set holding only another DATA_KUBUN yields "".
        /// </summary>
        public string GetHanyo_NameToCode_Kaikei(M91_HANYO hanyoDS, string name)
        {
            try
            {
                // A null set or an empty table gives "" instead of an exception, so callers must
                // read "" as not found.
                if ((hanyoDS == null) || (hanyoDS._M91_HANYO.Count == 0))
                {
                    return string.Empty;
                }

                StringBuilder filterText = new StringBuilder();
                // This is a DataTable.Select expression, not SQL: string values go in single
                // quotes, and CHOSA_NENDO is written unquoted as a number.
                filterText.AppendFormat("JIGYOSYA_ID= '{0}' ", jigyosyaID);
                filterText.AppendFormat("AND   KANRI_SYUBETSU_CD = '{0}' ", "999");
                filterText.AppendFormat("AND   CHOSA_NENDO = {0} ", 9999);
                filterText.AppendFormat("AND   DATA_KUBUN = '{0}' ", "001");
                // A null name is searched as the empty string. Each single quote is doubled, which
                // is how a Select literal escapes it, so A'B is written as 'A''B'.
                filterText.AppendFormat("AND   DATA_MOJI = '{0}' ", (name ?? string.Empty).Replace("'", "''"));

                // Select runs only over the rows already held in hanyoDS._M91_HANYO.
                DataRow[] dataRow = hanyoDS._M91_HANYO.Select(filterText.ToString());

                // No match gives ""; when several rows match, only the first row that Select
                // returns is used.
                if (dataRow.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    // The cast needs DATA_CD to hold a string; a DBNull there throws
                    // InvalidCastException, which the catch logs and rethrows.
                    return (string)dataRow[0]["DATA_CD"];
                }
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 大分類マスタ
        /// <summary>
        /// Same load pattern with DATA_KUBUN "002"; pass the result to
        /// GetHanyo_NameToCode_DaiBunrui.
        /// </summary>
        public M91_HANYO GetHanyo_DaiBunrui()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "002");

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        public M91_HANYO GetHanyo_DaiBunrui_Futu()
        {
            try
            {
                // Uses the dedicated FillByTankaMaster query with only jigyosyaID instead of the
                // "999"/9999/"002" key; which rows come back is decided by that query.
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.FillByTankaMaster(jigyosyaID);

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// Name-to-code lookup for DATA_KUBUN "002"; the null, empty, quote-doubling and
        /// first-match rules are the same as in the Kaikei lookup.
        /// </summary>
        public string GetHanyo_NameToCode_DaiBunrui(M91_HANYO hanyoDS, string name)
        {
            try
            {
                if ((hanyoDS == null) || (hanyoDS._M91_HANYO.Count == 0))
                {
                    return string.Empty;
                }

                StringBuilder filterText = new StringBuilder();
                filterText.AppendFormat("JIGYOSYA_ID= '{0}' ", jigyosyaID);
                filterText.AppendFormat("AND   KANRI_SYUBETSU_CD = '{0}' ", "999");
                filterText.AppendFormat("AND   CHOSA_NENDO = {0} ", 9999);
                filterText.AppendFormat("AND   DATA_KUBUN = '{0}' ", "002");
                filterText.AppendFormat("AND   DATA_MOJI = '{0}' ", (name ?? string.Empty).Replace("'", "''"));

                DataRow[] dataRow = hanyoDS._M91_HANYO.Select(filterText.ToString());

                if (dataRow.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return (string)dataRow[0]["DATA_CD"];
                }
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        public M91_HANYO GetHanyo_DaiBunruiForKokyoChikunenbetsu()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Another dedicated query, FillByKokyoChikunenbetsu, given only jigyosyaID.
                ds.FillByKokyoChikunenbetsu(jigyosyaID);

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// Builds a condition fragment and passes it, together with jigyosyaID, to a Fill overload
        /// that takes extra filter text.
        /// </summary>
        public M91_HANYO GetHanyo_DaiBunruiForTaishin()
        {
            try
            {
                StringBuilder filterText = new StringBuilder();
                // The fragment starts with "AND" and has no JIGYOSYA_ID term; the business ID
                // travels separately as Fill's first argument.
                filterText.AppendFormat("AND   KANRI_SYUBETSU_CD = '{0}' ", "999");
                // The year is given here as the string "9999", but AppendFormat writes the same
                // text as for the number, so the condition reads CHOSA_NENDO = 9999 without
                // quotes.
                filterText.AppendFormat("AND   CHOSA_NENDO = {0} ", "9999");
                filterText.AppendFormat("AND   DATA_KUBUN = '{0}' ", "002");
                // Drops rows whose DATA_CD starts with '2' or '3'; SUBSTRING counts from 1, so
                // "201" and "305" are excluded and "101" is kept.
                filterText.AppendFormat("AND   SUBSTRING(DATA_CD, 1, 1) NOT IN('2', '3') ");

                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, filterText.ToString());

                return ds;
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 中分類汎用マスタ
        /// <summary>
        /// Loads DATA_KUBUN "003"; pass the result to GetHanyo_NameToCode_CyuBunrui.
        /// </summary>
        public M91_HANYO GetHanyo_CyuBunrui()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "003");

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// Name-to-code lookup for DATA_KUBUN "003"; it returns "" for a null or empty set and for
        /// no match.
        /// </summary>
        public string GetHanyo_NameToCode_CyuBunrui(M91_HANYO hanyoDS, string name)
        {
            try
            {
                if ((hanyoDS == null) || (hanyoDS._M91_HANYO.Count == 0))
                {
                    return string.Empty;
                }

                StringBuilder filterText = new StringBuilder();
                filterText.AppendFormat("JIGYOSYA_ID= '{0}' ", jigyosyaID);
                filterText.AppendFormat("AND   KANRI_SYUBETSU_CD = '{0}' ", "999");
                filterText.AppendFormat("AND   CHOSA_NENDO = {0} ", 9999);
                filterText.AppendFormat("AND   DATA_KUBUN = '{0}' ", "003");
                filterText.AppendFormat("AND   DATA_MOJI = '{0}' ", (name ?? string.Empty).Replace("'", "''"));

                DataRow[] dataRow = hanyoDS._M91_HANYO.Select(filterText.ToString());

                if (dataRow.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return (string)dataRow[0]["DATA_CD"];
                }
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 配置形態汎用マスタ
        public M91_HANYO GetHanyo_HaichiKeitai()
        {
            try
            {
                // Loads DATA_KUBUN "004"; pass the result to GetHanyo_NameToCode_HaichiKeitai.
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "004");

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// Name-to-code lookup for DATA_KUBUN "004", searching the passed set in memory.
        /// </summary>
        public string GetHanyo_NameToCode_HaichiKeitai(M91_HANYO hanyoDS, string name)
        {
            try
            {
                if ((hanyoDS == null) || (hanyoDS._M91_HANYO.Count == 0))
                {
                    return string.Empty;
                }

                StringBuilder filterText = new StringBuilder();
                filterText.AppendFormat("JIGYOSYA_ID= '{0}' ", jigyosyaID);
                filterText.AppendFormat("AND   KANRI_SYUBETSU_CD = '{0}' ", "999");
                filterText.AppendFormat("AND   CHOSA_NENDO = {0} ", 9999);
                filterText.AppendFormat("AND   DATA_KUBUN = '{0}' ", "004");
                filterText.AppendFormat("AND   DATA_MOJI = '{0}' ", (name ?? string.Empty).Replace("'", "''"));

                DataRow[] dataRow = hanyoDS._M91_HANYO.Select(filterText.ToString());

                if (dataRow.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return (string)dataRow[0]["DATA_CD"];
                }
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 耐震マスタ
        public M91_HANYO GetHanyo_Taishin()
        {
            try
            {
                // Loads DATA_KUBUN "005"; pass the result to GetHanyo_NameToCode_Taishin.
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "005");

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// Name-to-code lookup for DATA_KUBUN "005"; the first matching row's DATA_CD is returned.
        /// </summary>
        public string GetHanyo_NameToCode_Taishin(M91_HANYO hanyoDS, string name)
        {
            try
            {
                if ((hanyoDS == null) || (hanyoDS._M91_HANYO.Count == 0))
                {
                    return string.Empty;
                }

                StringBuilder filterText = new StringBuilder();
                filterText.AppendFormat("JIGYOSYA_ID= '{0}' ", jigyosyaID);
                filterText.AppendFormat("AND   KANRI_SYUBETSU_CD = '{0}' ", "999");
                filterText.AppendFormat("AND   CHOSA_NENDO = {0} ", 9999);
                filterText.AppendFormat("AND   DATA_KUBUN = '{0}' ", "005");
                filterText.AppendFormat("AND   DATA_MOJI = '{0}' ", (name ?? string.Empty).Replace("'", "''"));

                DataRow[] dataRow = hanyoDS._M91_HANYO.Select(filterText.ToString());

                if (dataRow.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return (string)dataRow[0]["DATA_CD"];
                }
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 橋梁策定対象汎用マスタ
        public M91_HANYO GetHanyo_BridgeSakutei()
        {
            try
            {
                // Loads DATA_KUBUN "006"; pass the result to GetHanyo_NameToCode_BridgeSakutei.
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "006");

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        /// <summary>
        /// Name-to-code lookup for DATA_KUBUN "006"; a name containing a quote is escaped the same
        /// way as in the other lookups.
        /// </summary>
        public string GetHanyo_NameToCode_BridgeSakutei(M91_HANYO hanyoDS, string name)
        {
            try
            {
                if ((hanyoDS == null) || (hanyoDS._M91_HANYO.Count == 0))
                {
                    return string.Empty;
                }

                StringBuilder filterText = new StringBuilder();
                filterText.AppendFormat("JIGYOSYA_ID= '{0}' ", jigyosyaID);
                filterText.AppendFormat("AND   KANRI_SYUBETSU_CD = '{0}' ", "999");
                filterText.AppendFormat("AND   CHOSA_NENDO = {0} ", 9999);
                filterText.AppendFormat("AND   DATA_KUBUN = '{0}' ", "006");
                filterText.AppendFormat("AND   DATA_MOJI = '{0}' ", (name ?? string.Empty).Replace("'", "''"));

                DataRow[] dataRow = hanyoDS._M91_HANYO.Select(filterText.ToString());

                if (dataRow.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return (string)dataRow[0]["DATA_CD"];
                }

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 在生年数
        /// <summary>
        /// Returns the first "007" row's DATA_SUCHI as a decimal, or 0 when no row exists, so a
        /// missing row cannot be told apart from a stored 0.
        /// </summary>
        public decimal GetHanyo_ZaiseiNensu()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "007");

                // ds was just created, so the part of this test that decides anything is the row
                // count; an empty table returns 0.
                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                // Only row 0 is read; any further rows under the same key are ignored.
                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 建設通知経費算出年数
        public decimal GetHanyo_TishiKeihiNensu()
        {
            try
            {
                // Same single-value read for DATA_KUBUN "008"; 0 when no row exists.
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "008");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 建設通知基準
        public decimal GetHanyo_TishiKijyun()
        {
            try
            {
                // Single-value read for DATA_KUBUN "010"; 0 when no row exists.
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "010");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 将来推計年
        public decimal GetHanyo_SyoraiSuikeiNen()
        {
            try
            {
                // Single-value read for DATA_KUBUN "012"; 0 when no row exists.
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "012");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 大規模更新・修繕　間隔
        /// <summary>
        /// Reads the "014" value and hands results back through the two ref parameters instead of a
        /// return value.
        /// </summary>
        public void GetHanyo_DaikiboKankaku(ref decimal kankakuFrom, ref decimal kankakuTo)
        {
            // Both outputs are zeroed before the query, so an empty result leaves (0, 0), and if
            // the query throws, the caller's variables are already 0 when the exception arrives.
            kankakuFrom = 0;
            kankakuTo = 0;
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "014");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return;
                }

                // kankakuFrom becomes 1 minus the stored value; for example, 30 gives (30 - 1) *
                // -1 = -29. kankakuTo is not written after the reset.
                kankakuFrom = (decimal)((ds._M91_HANYO[0].DATA_SUCHI - 1) * -1);
                return;
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        /// <summary>
        /// Returns the same "014" DATA_SUCHI unchanged, or 0 when no row exists;
        /// GetDaikiboKoshinNensu uses this overload.
        /// </summary>
        public decimal GetHanyo_DaikiboKankaku()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "014");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public void SetHanyo_DaikiboKankaku(string value)
        {
            // Takes the "999"/9999/"014" rows from a GetHanyoData overload. There is no try/catch
            // here, so any exception reaches the caller without being logged.
            DataRow[] dr = GetHanyoData("999", 9999, "014");
            // With no row, nothing is changed and nothing is reported.
            if (dr.Length > 0)
            {
                // Writes only the first row's DATA_SUCHI, in memory. The DataRow converts the
                // string to the column's type and throws if it cannot, and nothing in this method
                // saves the change.
                dr[0]["DATA_SUCHI"] = value;
            }
        }
        #endregion

        #region 大規模更新・修繕31～50年基準割年数
        public decimal GetHanyo_Daikibo31to50KijyunWariNensu()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Single-value read for DATA_KUBUN "015"; 0 when no row exists.
                ds.Fill(jigyosyaID, "999", 9999, "015");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public void SetHanyo_Daikibo31to50KijyunWariNensu(string value)
        {
            // Setter for the first "015" row; it behaves like SetHanyo_DaikiboKankaku.
            DataRow[] dr = GetHanyoData("999", 9999, "015");
            if (dr.Length > 0)
            {
                dr[0]["DATA_SUCHI"] = value;
            }
        }
        #endregion

        #region 建替間隔
        /// <summary>
        /// Same ref pattern as GetHanyo_DaikiboKankaku, but for DATA_KUBUN "018";
        /// GetTatekaeKoshinNensu calls it with its own fields.
        /// </summary>
        public void GetHanyo_TatekaeKankaku(ref decimal kankakuFrom, ref decimal kankakuTo)
        {
            kankakuFrom = 0;
            kankakuTo = 0;
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "018");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return;
                }

                // For example, a stored 60 gives kankakuFrom = (60 - 1) * -1 = -59, and kankakuTo
                // stays 0.
                kankakuFrom = (decimal)((ds._M91_HANYO[0].DATA_SUCHI - 1) * -1);
                return;
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public decimal GetHanyo_TatekaeKankaku()
        {
            try
            {
                // Returns the "018" DATA_SUCHI unchanged, or 0 when no row exists.
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "018");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public void SetHanyo_TatekaeKankaku(string value)
        {
            // Setter for the first "018" row; it does nothing when the row is missing.
            DataRow[] dr = GetHanyoData("999", 9999, "018");
            if (dr.Length > 0)
            {
                dr[0]["DATA_SUCHI"] = value;
            }
        }
        #endregion

        #region 建替積み残し年数
        public decimal GetHanyo_TatekaeTumiNokoshiNensu()
        {
            try
            {
                // Single-value read for DATA_KUBUN "019"; 0 when no row exists.
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                ds.Fill(jigyosyaID, "999", 9999, "019");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public void SetHanyo_TatekaeTumiNokoshiNensu(string value)
        {
            // Setter for the first "019" row, in memory only.
            DataRow[] dr = GetHanyoData("999", 9999, "019");
            if (dr.Length > 0)
            {
                dr[0]["DATA_SUCHI"] = value;
            }
        }
        #endregion

        #region 施設種別：制度
        //道路
        public M91_HANYO GetHanyo_SeidoRoad()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Road uses DATA_KUBUN "023". The codes in this region do not follow the method
                // order: bridge is "011", water "020", sewer "021", and work type "022".
                ds.Fill(jigyosyaID, "999", 9999, "023");

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        //橋梁
        public M91_HANYO GetHanyo_SeidoBridge()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Loads DATA_KUBUN "011" and returns the whole set.
                ds.Fill(jigyosyaID, "999", 9999, "011");

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        //上水道
        public M91_HANYO GetHanyo_SeidoJyosui()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Loads DATA_KUBUN "020" and returns the whole set.
                ds.Fill(jigyosyaID, "999", 9999, "020");

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        //工種
        public M91_HANYO GetHanyo_ToName()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Loads DATA_KUBUN "022"; pass the result to GetHanyo_NameToCode_ToName.
                ds.Fill(jigyosyaID, "999", 9999, "022");

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        /// <summary>
        /// Name-to-code lookup for DATA_KUBUN "022"; it returns "" for a null or empty set and for
        /// no match.
        /// </summary>
        public string GetHanyo_NameToCode_ToName(M91_HANYO hanyoDS, string name)
        {
            try
            {
                if ((hanyoDS == null) || (hanyoDS._M91_HANYO.Count == 0))
                {
                    return string.Empty;
                }

                StringBuilder filterText = new StringBuilder();
                filterText.AppendFormat("JIGYOSYA_ID= '{0}' ", jigyosyaID);
                filterText.AppendFormat("AND   KANRI_SYUBETSU_CD = '{0}' ", "999");
                filterText.AppendFormat("AND   CHOSA_NENDO = {0} ", 9999);
                filterText.AppendFormat("AND   DATA_KUBUN = '{0}' ", "022");
                filterText.AppendFormat("AND   DATA_MOJI = '{0}' ", (name ?? string.Empty).Replace("'", "''"));

                DataRow[] dataRow = hanyoDS._M91_HANYO.Select(filterText.ToString());

                if (dataRow.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return (string)dataRow[0]["DATA_CD"];
                }
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        //下水道
        public M91_HANYO GetHanyo_SeidoGesui()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Loads DATA_KUBUN "021" and returns the whole set.
                ds.Fill(jigyosyaID, "999", 9999, "021");

                return ds;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 施設種別【上水道】　プラント大規模更新割合

        public decimal GetHanyo_Jyosui_PlantDaikiboWariai()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Single-value read for DATA_KUBUN "031"; 0 when no row exists.
                ds.Fill(jigyosyaID, "999", 9999, "031");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public void SetHanyo_Jyosui_PlantDaikiboWariai(string value)
        {
            // Setter for the first "031" row.
            DataRow[] dr = GetHanyoData("999", 9999, "031");
            if (dr.Length > 0)
            {
                dr[0]["DATA_SUCHI"] = value;
            }
        }
        #endregion

        #region 施設種別【上水道】　プラント建替割合
        public decimal GetHanyo_Jyosui_PlantTatekaeWariai()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Single-value read for DATA_KUBUN "032"; 0 when no row exists.
                ds.Fill(jigyosyaID, "999", 9999, "032");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public void SetHanyo_Jyosui_PlantTatekaeWariai(string value)
        {
            // Setter for the first "032" row.
            DataRow[] dr = GetHanyoData("999", 9999, "032");
            if (dr.Length > 0)
            {
                dr[0]["DATA_SUCHI"] = value;
            }
        }
        #endregion

        #region 施設種別【上水道】　耐用年数
        public decimal GetHanyo_Jyosui_TaiyoNensu()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Single-value read for DATA_KUBUN "034"; 0 when no row exists.
                ds.Fill(jigyosyaID, "999", 9999, "034");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public void SetHanyo_Jyosui_TaiyoNensu(string value)
        {
            // Setter for the first "034" row.
            DataRow[] dr = GetHanyoData("999", 9999, "034");
            if (dr.Length > 0)
            {
                dr[0]["DATA_SUCHI"] = value;
            }
        }
        #endregion

        #region 施設種別【下水道】　プラント大規模更新割合
        public decimal GetHanyo_Gesui_PlantDaikiboWariai()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Single-value read for DATA_KUBUN "042"; 0 when no row exists.
                ds.Fill(jigyosyaID, "999", 9999, "042");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public void SetHanyo_Gesui_PlantDaikiboWariai(string value)
        {
            // Setter for the first "042" row.
            DataRow[] dr = GetHanyoData("999", 9999, "042");
            if (dr.Length > 0)
            {
                dr[0]["DATA_SUCHI"] = value;
            }
        }
        #endregion

        #region 施設種別【下水道】　プラント建替割合
        public decimal GetHanyo_Gesui_PlantTatekaeWariai()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Single-value read for DATA_KUBUN "043"; 0 when no row exists.
                ds.Fill(jigyosyaID, "999", 9999, "043");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public void SetHanyo_Gesui_PlantTatekaeWariai(string value)
        {
            // Setter for the first "043" row.
            DataRow[] dr = GetHanyoData("999", 9999, "043");
            if (dr.Length > 0)
            {
                dr[0]["DATA_SUCHI"] = value;
            }
        }
        #endregion

        #region 施設種別【下水道】　耐用年数
        public decimal GetHanyo_Gesui_TaiyoNensu()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Single-value read for DATA_KUBUN "045"; 0 when no row exists.
                ds.Fill(jigyosyaID, "999", 9999, "045");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public void SetHanyo_Gesui_TaiyoNensu(string value)
        {
            // Setter for the first "045" row.
            DataRow[] dr = GetHanyoData("999", 9999, "045");
            if (dr.Length > 0)
            {
                dr[0]["DATA_SUCHI"] = value;
            }
        }
        #endregion

        #region 人口年数
        public decimal GetHanyo_JinkoNensu()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Single-value read for DATA_KUBUN "049"; 0 when no row exists.
                ds.Fill(jigyosyaID, "999", 9999, "049");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #region 施設種別【橋梁】　耐用年数
        public decimal GetHanyo_Bridge_TaiyoNensu()
        {
            try
            {
                M91_HANYO ds = new M91_HANYO(GetEntity(connectionString, DBFile));
                // Single-value read for DATA_KUBUN "051"; 0 when no row exists.
                ds.Fill(jigyosyaID, "999", 9999, "051");

                if ((ds == null) || (ds._M91_HANYO.Count == 0))
                {
                    return 0;
                }

                return (decimal)ds._M91_HANYO[0].DATA_SUCHI;

            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        public void SetHanyo_Bridge_TaiyoNensu(string value)
        {
            // Setter for the first "051" row.
            DataRow[] dr = GetHanyoData("999", 9999, "051");
            if (dr.Length > 0)
            {
                dr[0]["DATA_SUCHI"] = value;
            }
        }
        #endregion

        #region 更新年数
        /// <summary>
        /// 公共施設の大規模改修の更新年数（大規模更新・修繕間隔）を取得する
        /// </summary>
        private decimal GetDaikiboKoshinNensu()
        {
            // Queries the data source again on each call; no field is read or written.
            return GetHanyo_DaikiboKankaku();
        }

        /// <summary>
        /// 公共施設の建替えの更新年数（建替間隔）を取得し、建替基準年数・建替間隔From/Toに保持する
        /// </summary>
        private decimal GetTatekaeKoshinNensu()
        {
            // Makes two separate reads of "018". The first stores the plain value in
            // tatekaeKijyunNensu; for example, a stored 60 leaves 60 here, -59 in
            // tatekaeKankakuFrom and 0 in tatekaeKankakuTo.
            tatekaeKijyunNensu = GetHanyo_TatekaeKankaku();
            // The ref overload zeroes both fields first, so their earlier values are replaced even
            // when the row is missing; in that case all three fields end up 0.
            GetHanyo_TatekaeKankaku(ref tatekaeKankakuFrom, ref tatekaeKankakuTo);

            return tatekaeKijyunNensu;
        }

        /// <summary>
        /// 上水道管路の更新年数（平均単価コード「301」の年数）を取得する
        /// </summary>
        private decimal GetJyosuidoKoshinNensu()
        {
            // Each of these wrappers passes one fixed unit-price code to GetHeikinTankaNensu; this
            // one passes "301".
            return GetHeikinTankaNensu("301");
        }

        /// <summary>
        /// 下水道管路（管種別）の更新年数（平均単価コード「402」の年数）を取得する
        /// </summary>
        private decimal GetGesuidoKansyuKoshinNensu()
        {
            // Passes code "402" and returns 0 when that code has no row for the year.
            return GetHeikinTankaNensu("402");
        }

        /// <summary>
        /// 下水道管路（管径別）の更新年数（平均単価コード「403」の年数）を取得する
        /// </summary>
        private decimal GetGesuidoKankeiKoshinNensu()
        {
            return GetHeikinTankaNensu("403");
        }

        /// <summary>
        /// 橋梁の更新年数（平均単価コード「201」の年数）を取得する
        /// </summary>
        private decimal GetBridgeKoshinNensu()
        {
            return GetHeikinTankaNensu("201");
        }

        /// <summary>
        /// 平均単価コードの年数（調査年度分）を取得する。未登録の場合は 0
        /// </summary>
        /// <param name="heikinTankaCode">平均単価コード</param>
        private decimal GetHeikinTankaNensu(string heikinTankaCode)
        {
            // Uses the instance field chosaNendo, so the result depends on the year set on this
            // Process before the call. Errors are logged and rethrown inside GetHeikinTankaData.
            M04_HEIKIN_TANKA ds = GetHeikinTankaData(chosaNendo, heikinTankaCode);

            // A missing code for that year gives 0.
            if ((ds == null) || (ds._M04_HEIKIN_TANKA.Count == 0))
            {
                return 0;
            }

            // Reads the first row's NENSU by column name and passes it through NullToNumber
            // instead of casting it directly.
            return NullToNumber(ds._M04_HEIKIN_TANKA[0]["NENSU"]);
        }
        #endregion

        #region 平均単価
        /// <summary>
        /// 平均単価（調査年度・平均単価コード分）を取得する
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        /// <param name="heikinTankaCode">平均単価コード</param>
        private M04_HEIKIN_TANKA GetHeikinTankaData(decimal chosaNendo, string heikinTankaCode)
        {
            try
            {
                M04_HEIKIN_TANKA ds = new M04_HEIKIN_TANKA(GetEntity(connectionString, DBFile));
                // The parameter chosaNendo hides the field of the same name, so the argument, not
                // the field, picks the year.
                ds.Fill(jigyosyaID, chosaNendo, heikinTankaCode);

                return ds;
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// 上水道 管径別平均単価（調査年度分）を取得する
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        private M05_HEIKIN_TANKA_JYOSUI GetHeikinTankaJyosuiData(decimal chosaNendo)
        {
            try
            {
                M05_HEIKIN_TANKA_JYOSUI ds = new M05_HEIKIN_TANKA_JYOSUI(GetEntity(connectionString, DBFile));
                // The M05 to M08 loaders all follow this pattern: a new entity per call, filled by
                // jigyosyaID and the year argument, with no unit-price code.
                ds.Fill(jigyosyaID, chosaNendo);

                return ds;
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// 下水道 管種別平均単価（調査年度分）を取得する
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        private M06_HEIKIN_TANKA_GESUI_KANSYU GetHeikinTankaGesuiKansyuData(decimal chosaNendo)
        {
            try
            {
                M06_HEIKIN_TANKA_GESUI_KANSYU ds = new M06_HEIKIN_TANKA_GESUI_KANSYU(GetEntity(connectionString, DBFile));
                // Same load pattern for M06_HEIKIN_TANKA_GESUI_KANSYU.
                ds.Fill(jigyosyaID, chosaNendo);

                return ds;
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// 下水道 管径別平均単価（調査年度分）を取得する
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        private M07_HEIKIN_TANKA_GESUI_KANKEI GetHeikinTankaGesuiKankeiData(decimal chosaNendo)
        {
            try
            {
                M07_HEIKIN_TANKA_GESUI_KANKEI ds = new M07_HEIKIN_TANKA_GESUI_KANKEI(GetEntity(connectionString, DBFile));
                // Same load pattern for M07_HEIKIN_TANKA_GESUI_KANKEI.
                ds.Fill(jigyosyaID, chosaNendo);

                return ds;
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// 橋梁 構造別平均単価（調査年度分）を取得する
        /// </summary>
        /// <param name="chosaNendo">調査年度</param>
        private M08_HEIKIN_TANKA_BRIDGE GetHeikinTankaBridgeData(decimal chosaNendo)
        {
            try
            {
                M08_HEIKIN_TANKA_BRIDGE ds = new M08_HEIKIN_TANKA_BRIDGE(GetEntity(connectionString, DBFile));
                // Same load pattern for M08_HEIKIN_TANKA_BRIDGE; a failure is logged under this
                // method's name and rethrown.
                ds.Fill(jigyosyaID, chosaNendo);

                return ds;
            }
            catch (Exception e)
            {
                LogOutput(MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }
        #endregion

        #endregion

        #endregion

    }
}
