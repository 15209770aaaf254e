/*
 * Integration tests of Process against the database, calling it as the screens do and reading the
 * saved rows back. The "Process" collection keeps these tests from running in parallel with the
 * others that share Process's static context. Op, Kanri, Nendo, Tables, UseContext and Execute
 * come from ProcessFixture. The constructor and Dispose delete the operator's rows from every
 * sheet table, leaving the M tables. Most tests save a T data set together with its X format rows,
 * then check both through Has; Sql and Clean query or delete directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Kokyosuikei.Entity.Graph;
using Kokyosuikei.Entity.Table;
using Kokyosuikei.Wcf;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
using Torlafen.Framework2010.Entity;
using Xunit;
using static Kokyosuikei.Tests.ProcessFixture;

namespace Kokyosuikei.Tests
{
    /// <summary>Process as the screens call it, on rows the tests write.</summary>
    [Collection("Process")]
    public class ProcessDataTests : IDisposable
    {
        /// <summary>
        /// The user ID passed to the updates; Has expects it in TOROKU_ID of the data rows.
        /// </summary>
        private const string K = "T_DATA";
        /// <summary>
        /// Values written to the _BACKCOLOR columns; using two of them shows which save's format
        /// rows survived.
        /// </summary>
        private const decimal Red = -65536, Blue = -16776961;
        private const Process.UpdateError Fatal = Process.UpdateError.Fatal;
        /// <summary>
        /// Created after UseContext, because Process works from the static context that UseContext
        /// sets.
        /// </summary>
        private readonly Process p;

        /// <summary>Cleared before and after each test.</summary>
        private static readonly string[] Sheets = Tables.Where(t => t[0] != 'M').ToArray();

        public ProcessDataTests()
        {
            // Restores the static context first, because some tests change it (kanriSyubetsuID).
            UseContext();
            p = new Process();
            // The empty extra condition deletes all of the operator's rows in each sheet.
            Clean("", Sheets);
        }

        public void Dispose()
        {
            Clean("", Sheets);
        }

        /// <summary>
        /// The two years used by the per-year sheets.
        /// </summary>
        private static readonly decimal[] Yrs = { 2018, 2019 };

        /// <summary>
        /// Lets an inline decimal array be written as a per-row value for Add.
        /// </summary>
        private static decimal[] Y(params decimal[] v) { return v; }

        private static void Saved(Process.UpdateError result) { Assert.Equal(Process.UpdateError.NoError, result); }

        /// <summary>Adds rows keyed by the context; an array value gives one row per element.</summary>
        private static T Add<T>(T ds, params object[] nv) where T : DataSet
        {
            DataTable t = ds.Tables[0];
            // n is the length of the longest array value, or 1 when there is none. For example,
            // "NENDO", Y(2018, 2019), "KIZON", Y(10, 20) gives two rows, (2018, 10) and (2019,
            // 20). A string is not an Array, so a string value repeats on every row.
            int n = nv.OfType<Array>().Select(a => a.Length).DefaultIfEmpty(1).Max();
            for (int i = 0; i < n; i++)
            {
                DataRow r = t.NewRow();
                r["JIGYOSYA_ID"] = Op;
                // Only sheets that have the management type column get it.
                if (t.Columns.Contains("KANRI_SYUBETSU_CD")) r["KANRI_SYUBETSU_CD"] = Kanri;
                // The context year is set first; a "CHOSA_NENDO" pair in nv overrides it, as the
                // finance test does.
                r["CHOSA_NENDO"] = Nendo;
                for (int c = 0; c < nv.Length; c += 2)
                    r[(string)nv[c]] = nv[c + 1] is Array a ? a.GetValue(i) : nv[c + 1];
                t.Rows.Add(r);
            }
            return ds;
        }

        /// <summary>Asserts a column of the rows read back, in order; all but format rows (X1xx-X8xx) carry the kosinID.</summary>
        private static void Has(DataSet ds, string col, params object[] values)
        {
            DataRow[] rows = ds.Tables[0].Rows.Cast<DataRow>().ToArray();
            // A null expected value matches DBNull; the rows are compared in the order they were
            // read.
            Assert.Equal(values.Select(v => v ?? DBNull.Value), rows.Select(r => r[col]));
            // The stamp check skips the format tables X1xx through X8xx but covers the data tables
            // and X0x tables.
            if (!ds.Tables[0].TableName.StartsWith("X") || ds.Tables[0].TableName.StartsWith("X0"))
                Assert.All(rows, r => Assert.Equal(K, r["TOROKU_ID"]));
        }

        /// <summary>As above, plus that column's back colour in the format rows.</summary>
        private static void Has(DataSet t, DataSet x, string col, decimal colour, params object[] values)
        {
            Has(t, col, values);
            // Expects one format row per expected value, each with the given colour.
            Has(x, col + "_BACKCOLOR", values.Select(v => (object)colour).ToArray());
        }

        /// <summary>
        /// Builds a fresh EntityService on each use, with Process's own connection settings.
        /// </summary>
        private EntityService Db { get { return p.GetEntity(Process.connectionString, Process.DBFile); } }

        private object Sql(string table, string where, string what = "COUNT(*)")
        {
            DbParameter op = Db.CreateParameter();
            op.ParameterName = "@OP";
            op.Value = Op;
            // The table name and condition are concatenated into the SQL; only constants from
            // these tests are passed in.
            return Db.ExecuteScalar("SELECT " + what + " FROM " + table + " WHERE JIGYOSYA_ID = @OP AND " + where, new List<DbParameter> { op });
        }

        private void Clean(string and, params string[] tables)
        {
            // The extra condition is appended after the operator filter, for example "AND
            // CHOSA_NENDO = 2021".
            foreach (string t in tables) Execute(Db, "DELETE FROM " + t + " WHERE JIGYOSYA_ID = @OP " + and);
        }

        [Fact]
        public void CodeListsAndNameLookupsReadTheOperatorsSettings()
        {
            var dai = p.GetHanyo_DaiBunrui();
            Assert.Equal(15, dai._M91_HANYO.Count);
            // The codes come from the operator's M91 settings. An unknown name gives "", and so
            // does a name looked up in a different list, as on the next line.
            Assert.Equal("108", p.GetHanyo_NameToCode_DaiBunrui(dai, "医療施設"));
            Assert.Equal("", p.GetHanyo_NameToCode_DaiBunrui(dai, "無い分類"));
            Assert.Equal("", p.GetHanyo_NameToCode_Kaikei(dai, "医療施設"));
            Assert.Equal(new[] { "201", "501", "002", "003", "002", "002" }, new[] {
                p.GetHanyo_NameToCode_Kaikei(p.GetHanyo_Kaikei(), "水道事業会計"),
                p.GetHanyo_NameToCode_CyuBunrui(p.GetHanyo_CyuBunrui(), "学校"),
                p.GetHanyo_NameToCode_HaichiKeitai(p.GetHanyo_HaichiKeitai(), "複合"),
                p.GetHanyo_NameToCode_Taishin(p.GetHanyo_Taishin(), "耐震補強済"),
                p.GetHanyo_NameToCode_BridgeSakutei(p.GetHanyo_BridgeSakutei(), "構造別年度別による算定"),
                p.GetHanyo_NameToCode_ToName(p.GetHanyo_ToName(), "別棟") });
            // seismic and build-year graphs: buildings (1xx); unit-price list: all priced
            Func<DataSet, string> codes = ds => string.Join(",", ds.Tables[0].Rows.Cast<DataRow>().Select(r => r["DATA_CD"]));
            string buildings = "101,102,103,104,105,106,107,108,109,110,111,112,113";
            Assert.Equal(buildings, codes(p.GetHanyo_DaiBunruiForTaishin()));
            Assert.Equal(buildings, codes(p.GetHanyo_DaiBunruiForKokyoChikunenbetsu()));
            Assert.Equal(buildings + ",201,301", codes(p.GetHanyo_DaiBunrui_Futu()));
            Assert.Equal(new[] { "0,1", "0,1", "0,1", "0,1,2,3,4" }, new[] { codes(p.GetHanyo_SeidoRoad()),
                codes(p.GetHanyo_SeidoBridge()), codes(p.GetHanyo_SeidoJyosui()), codes(p.GetHanyo_SeidoGesui()) });
        }

        [Fact]
        public void NumericSettingsReadTheirValuesAndIntervals()
        {
            Assert.Equal(new decimal[] { 5, 5, 1981, 40, 5 }, new[] { p.GetHanyo_ZaiseiNensu(), p.GetHanyo_TishiKeihiNensu(),
                p.GetHanyo_TishiKijyun(), p.GetHanyo_SyoraiSuikeiNen(), p.GetHanyo_JinkoNensu() });
            // Both start at 1, so the results show that each getter overwrote them.
            decimal from = 1, to = 1;
            var got = new List<decimal>();
            // All six getters write to the same pair, which is copied after each call. A 30-year
            // interval, for example, gives -29 and 0.
            foreach (var get in new Action[] { () => p.GetHanyo_DaikiboKankaku(ref from, ref to), () => p.GetHanyo_TatekaeKankaku(ref from, ref to),
                () => p.GetHanyo_Jyosui_PlantDaikiboKankaku(ref from, ref to), () => p.GetHanyo_Jyosui_PlantTatekaeKankaku(ref from, ref to),
                () => p.GetHanyo_Gesui_PlantDaikiboKankaku(ref from, ref to), () => p.GetHanyo_Gesui_PlantTatekaeKankaku(ref from, ref to) })
            {
                get();
                got.AddRange(new[] { from, to });
            }
            // an interval of n years reaches back n-1 years
            Assert.Equal(new decimal[] { -29, 0, -59, 0, -14, 0, -29, 0, -14, 0, -29, 0 }, got);
        }

        [Fact]
        public void SettingsChangedBySettersAreSavedAndReadBack()
        {
            // each setter with the getter of its name
            string[] names = { "DaikiboKankaku", "Daikibo31to50KijyunWariNensu", "TatekaeKankaku", "TatekaeTumiNokoshiNensu",
                "Jyosui_PlantDaikiboWariai", "Jyosui_PlantTatekaeWariai", "Jyosui_TaiyoNensu", "Gesui_PlantDaikiboWariai",
                "Gesui_PlantTatekaeWariai", "Gesui_TaiyoNensu", "Bridge_TaiyoNensu" };
            // Each getter is found by reflection as a parameterless GetHanyo_ method, and its
            // result is cast to decimal.
            Func<decimal[]> get = () => names.Select(n => (decimal)typeof(Process).GetMethod("GetHanyo_" + n, Type.EmptyTypes).Invoke(p, null)).ToArray();
            decimal[] seed = get();
            // The setters take the value as a string. set(1) adds 1 to each seed value; set(0)
            // restores the seed.
            Action<decimal> set = add => { for (int i = 0; i < names.Length; i++) typeof(Process).GetMethod("SetHanyo_" + names[i]).Invoke(p, new object[] { (seed[i] + add).ToString() }); };
            // UpdateHanyoDS is static; clearing it keeps changes pending from another test out of
            // this one.
            Process.UpdateHanyoDS = null;
            Saved(p.UpdateHanyoData(K)); // nothing changed: nothing to save
            try
            {
                set(1);
                // The setters alone change nothing that the getters read; only UpdateHanyoData
                // stores the changes.
                Assert.Equal(seed, get());   // not saved yet
                Saved(p.UpdateHanyoData(K));
                // Saving empties the pending set.
                Assert.Null(Process.UpdateHanyoDS);
                Assert.Equal(seed.Select(v => v + 1), get());
                DataRow row = p.GetHanyoData()._M91_HANYO.Select("DATA_KUBUN = '014'")[0];
                // The changed row keeps its TOROKU_ID of "SETUP" and only KOSIN_ID becomes K.
                Assert.Equal(new object[] { "SETUP", K }, new[] { row["TOROKU_ID"], row["KOSIN_ID"] });
            }
            finally
            {
                // Restores and saves the seed values under "SETUP", even after a failure, so later
                // tests and runs see the original settings.
                Process.UpdateHanyoDS = null;
                set(0);
                p.UpdateHanyoData("SETUP");
            }
            Assert.Equal(seed, get());
        }

        [Fact]
        public void FinanceSheetsSaveWithTheirFormats()
        {
            // The data rows get survey years 2019 and 2020; the format rows are keyed by NENDO.
            Saved(p.UpdateSainyuData(Add(new T101_SAINYU(), "CHOSA_NENDO", Y(2019, 2020), "CHIHOZEI", Y(100, 110)),
                Add(new X101_SAINYU(), "NENDO", Y(2019, 2020), "CHIHOZEI_BACKCOLOR", Red), K));
            // Read straight from the table: 100 + 110 = 210.
            Assert.Equal(210m, Sql("T101_SAINYU", "TOROKU_ID = '" + K + "'", "SUM(CHIHOZEI)"));
            Has(p.GetSainyuInputFormatData(), "CHIHOZEI_BACKCOLOR", Red, Red);

            Saved(p.UpdateSaisyutsuData(Add(p.GetSaisyutsuData(Nendo), "CHOSA_NENDO", Y(2019, 2020), "JINKEN", Y(5, 6)),
                Add(new X102_SAISYUTSU(), "NENDO", Y(2019, 2020), "JINKEN_BACKCOLOR", Blue), K));
            // This overload reads both survey years, 2019 and 2020.
            Has(p.GetSaisyutsuData(2019, 2020), p.GetSaisyutsuInputFormatData(), "JINKEN", Blue, 5m, 6m);

            // the breakdown edits the same rows: a modified row gets only the update stamp
            var t102 = p.GetSaisyutsuData(Nendo);
            t102.Tables[0].Rows[0]["KEIHI_KIZON"] = 7m;
            Saved(p.UpdateSaisyutsuKeihiData(t102, Add(new X103_SAISYUTSU_KEIHI(), "NENDO", Nendo, "KEIHI_KIZON_BACKCOLOR", Red), "T_EDIT"));
            Has(p.GetSaisyutsuData(Nendo), p.GetSaisyutsuKeihiInputFormatData(), "KEIHI_KIZON", Red, 7m);
            // KOSIN_ID becomes T_EDIT, while Has above still found K in TOROKU_ID.
            Assert.Equal("T_EDIT", p.GetSaisyutsuData(Nendo).Tables[0].Rows[0]["KOSIN_ID"]);
            // Saving the breakdown leaves the main sheet's format rows, and their Blue, untouched.
            Has(p.GetSaisyutsuInputFormatData(), "JINKEN_BACKCOLOR", Blue, Blue);

            Saved(p.UpdateZaiseiSonotaData(Add(p.GetZaiseiSonotaData(Nendo), "KIKIN_ZANDAKA", 300m), K));
            Has(p.GetZaiseiSonotaData(Nendo), "KIKIN_ZANDAKA", 300m);
        }

        [Fact]
        public void PublicFacilitySheetsSaveWithTheirFormats()
        {
            // Two numbered buildings, with a format row per NO.
            Saved(p.UpdateKokyoHaakuData(Add(p.GetKokyoHaakuData(Nendo), "NO", Y(1, 2), "TATEMONO", new[] { "本庁舎", "体育館" }),
                Add(new X201_KOKYO_HAAKU(), "NO", Y(1, 2), "TATEMONO_BACKCOLOR", Red), K));
            Has(p.GetKokyoHaakuData(Nendo), p.GetKokyoHaakuInputFormatData(), "TATEMONO", Red, "本庁舎", "体育館");
            Saved(p.UpdateKokyoFutuToshiData(Add(p.GetKokyoFutuToshiData(Nendo), "NENDO", Yrs, "KIZON", Y(10, 20)),
                Add(new X202_KOKYO_FUTU_TOSHI(), "NENDO", Yrs, "KIZON_BACKCOLOR", Red), K));
            Has(p.GetKokyoFutuToshiData(Nendo), p.GetKokyoFutuHaakuInputFormatData(), "KIZON", Red, 10m, 20m);
            Saved(p.UpdateKokyoByoinToshiData(Add(p.GetKokyoByoinToshiData(Nendo), "NENDO", Yrs, "SHINKI", Y(3, 4)),
                Add(new X203_KOKYO_BYOIN_TOSHI(), "NENDO", Yrs, "SHINKI_BACKCOLOR", Blue), K));
            Has(p.GetKokyoByoinToshiData(Nendo), p.GetKokyoByoinToshiInputFormatData(), "SHINKI", Blue, 3m, 4m);
            Saved(p.UpdateKokyoSonotaData(Add(p.GetKokyoSonotaData(Nendo), "SOU_NOBEYUKA_MENSEKI", 5000m), K));
            Has(p.GetKokyoSonotaData(Nendo), "SOU_NOBEYUKA_MENSEKI", 5000m);
        }

        [Fact]
        public void PopulationSheetsSaveWithTheirFormats()
        {
            Saved(p.UpdateJinkoData(Add(p.GetJinkoData(Nendo), "NENDO", Y(2010, 2015), "JINKO", Y(52000, 50500)),
                Add(new X301_JINKO(), "NENDO", Y(2010, 2015), "JINKO_BACKCOLOR", Red), K));
            Has(p.GetJinkoData(Nendo), p.GetJinkoInputFormatData(), "JINKO", Red, 52000m, 50500m);
            Saved(p.UpdateJinkoSonotaData(Add(p.GetJinkoSonotaData(Nendo), "SYUTTEN", "国勢調査"), K));
            Has(p.GetJinkoSonotaData(Nendo), "SYUTTEN", "国勢調査");
            Saved(p.UpdateJinko20SuiiData(Add(p.GetJinko20SuiiData(Nendo), "NENREI_KBN", new[] { "00", "01" }, "JINKO_KAKO", Y(8000, 30000)),
                Add(new X401_JINKO_20SUII(), "NENREI_KBN", new[] { "00", "01" }, "JINKO_KAKO_BACKCOLOR", Blue), K));
            Has(p.GetJinko20SuiiData(Nendo), p.GetJinko20SuiiInputFormatData(), "JINKO_KAKO", Blue, 8000m, 30000m);
        }

        [Fact]
        public void RoadSheetsSaveWithTheirFormats()
        {
            Saved(p.UpdateRoadSoryoData(Add(p.GetRoadSoryoData(Nendo), "KENDO_MENSEKI", 300m), Add(new X501_Road_Soryo(), "KENDO_MENSEKI_BACKCOLOR", Red), K));
            Has(p.GetRoadSoryoData(Nendo), p.GetRoadSoryoInputFormatData(), "KENDO_MENSEKI", Red, 300m);
            Saved(p.UpdateRoadKeihiData(Add(p.GetRoadKeihiData(Nendo), "NENDO", Yrs, "YOCHI", Y(1, 2)),
                Add(new X502_Road_Keihi(), "NENDO", Yrs, "YOCHI_BACKCOLOR", Blue), K));
            Has(p.GetRoadKeihiData(Nendo), p.GetRoadKeihiInputFormatData(), "YOCHI", Blue, 1m, 2m);
        }

        [Fact]
        public void BridgeSheetsSaveWithTheirFormats()
        {
            Saved(p.UpdateBridgeSoryoData(Add(p.GetBridgeSoryoData(Nendo), "MENSEKI", 3400m), Add(new X601_Bridge_Soryo(), "MENSEKI_BACKCOLOR", Red), K));
            Has(p.GetBridgeSoryoData(Nendo), p.GetBridgeSoryoInputFormatData(), "MENSEKI", Red, 3400m);
            // Year 9999 is saved as an ordinary NENDO row next to 1970.
            Saved(p.UpdateBridgeNendoHaakuData(Add(p.GetBridgeNendoHaakuData(Nendo), "NENDO", Y(1970, 9999), "HONSU_PC", Y(2, 1)),
                Add(new X602_Bridge_NendoHaaku(), "NENDO", Y(1970, 9999), "HONSU_PC_BACKCOLOR", Red), K));
            // the area sheet edits the same rows and keeps its own format rows
            var t602 = p.GetBridgeNendoHaakuData(Nendo);
            // MENSEKI_PC = 100 × HONSU_PC, so 2 becomes 200 and 1 becomes 100.
            foreach (DataRow r in t602.Tables[0].Rows) r["MENSEKI_PC"] = 100m * (decimal)r["HONSU_PC"];
            Saved(p.UpdateBridgeNendoMenHaakuData(t602, Add(new X604_Bridge_NendoMenHaaku(), "NENDO", Y(1970, 9999), "MENSEKI_PC_BACKCOLOR", Blue), K));
            // The two sheets keep separate formats: X602 still Red on HONSU_PC, and X604 Blue on
            // MENSEKI_PC.
            Has(p.GetBridgeNendoHaakuData(Nendo), p.GetBridgeNendoHaakuInputFormatData(), "HONSU_PC", Red, 2m, 1m);
            Has(p.GetBridgeNendoHaakuData(Nendo), p.GetBridgeNendoMenHaakuInputFormatData(), "MENSEKI_PC", Blue, 200m, 100m);
            Saved(p.UpdateBridgeKeihiData(Add(p.GetBridgeKeihiData(Nendo), "NENDO", Yrs, "KIZON", Y(7, 8)),
                Add(new X603_Bridge_Keihi(), "NENDO", Yrs, "KIZON_BACKCOLOR", Red), K));
            Has(p.GetBridgeKeihiData(Nendo), p.GetBridgeKeihiInputFormatData(), "KIZON", Red, 7m, 8m);
        }

        [Fact]
        public void WaterSheetsSaveWithTheirFormats()
        {
            // Single-row sheets take the context key and one value.
            Saved(p.UpdateJyosuiSoryoData(Add(p.GetJyosuiSoryoData(Nendo), "ENCHO", 450m), Add(new X701_Jyosui_Soryo(), "ENCHO_BACKCOLOR", Red), K));
            Has(p.GetJyosuiSoryoData(Nendo), p.GetJyosuiSoryoInputFormatData(), "ENCHO", Red, 450m);
            Saved(p.UpdateJyosuiKankeiHaakuData(Add(p.GetJyosuiKankeiHaakuData(Nendo), "HAISUIKAN_50", 120m),
                Add(new X702_Jyosui_KankeiHaaku(), "HAISUIKAN_50_BACKCOLOR", Blue), K));
            Has(p.GetJyosuiKankeiHaakuData(Nendo), p.GetJyosuiKankeiHaakuInputFormatData(), "HAISUIKAN_50", Blue, 120m);
            Saved(p.UpdateJyosuiKankeiNendoHaakuData(Add(p.GetJyosuiKankeiNendoHaakuData(Nendo), "NENDO", Y(1980, 9999), "DOSUIKAN_300", Y(5, 1)),
                Add(new X703_Jyosui_KankeiNendoHaaku(), "NENDO", Y(1980, 9999), "DOSUIKAN_300_BACKCOLOR", Red), K));
            Has(p.GetJyosuiKankeiNendoHaakuData(Nendo), p.GetJyosuiKankeiNendoHaakuInputFormatData(), "DOSUIKAN_300", Red, 5m, 1m);
            Saved(p.UpdateJyosuiKeihiData(Add(p.GetJyosuiKeihiData(Nendo), "NENDO", Yrs, "SHINKI", Y(11, 12)),
                Add(new X704_Jyosui_Keihi(), "NENDO", Yrs, "SHINKI_BACKCOLOR", Blue), K));
            Has(p.GetJyosuiKeihiData(Nendo), p.GetJyosuiKeihiInputFormatData(), "SHINKI", Blue, 11m, 12m);
        }

        [Fact]
        public void SewerSheetsSaveWithTheirFormats()
        {
            Saved(p.UpdateGesuiSoryoData(Add(p.GetGesuiSoryoData(Nendo), "ENCHO", 320m), Add(new X801_Gesui_Soryo(), "ENCHO_BACKCOLOR", Red), K));
            Has(p.GetGesuiSoryoData(Nendo), p.GetGesuiSoryoInputFormatData(), "ENCHO", Red, 320m);
            Saved(p.UpdateGesuiKansyuHaakuData(Add(p.GetGesuiKansyuHaakuData(Nendo), "ENBI", 200m), Add(new X802_Gesui_KansyuHaaku(), "ENBI_BACKCOLOR", Blue), K));
            Has(p.GetGesuiKansyuHaakuData(Nendo), p.GetGesuiKansyuHaakuInputFormatData(), "ENBI", Blue, 200m);
            // Two consecutive years, 1985 and 1986, each with its own TOKAN value.
            Saved(p.UpdateGesuiKansyuNendoHaakuData(Add(p.GetGesuiKansyuNendoHaakuData(Nendo), "NENDO", Y(1985, 1986), "TOKAN", Y(4, 6)),
                Add(new X803_Gesui_KansyuNendoHaaku(), "NENDO", Y(1985, 1986), "TOKAN_BACKCOLOR", Red), K));
            Has(p.GetGesuiKansyuNendoHaakuData(Nendo), p.GetGesuiKansyuNendoHaakuInputFormatData(), "TOKAN", Red, 4m, 6m);
            Saved(p.UpdateGesuiKankeiHaakuData(Add(p.GetGesuiKankeiHaakuData(Nendo), "KAKEI_250", 80m), Add(new X804_Gesui_KankeiHaaku(), "KAKEI_250_BACKCOLOR", Blue), K));
            Has(p.GetGesuiKankeiHaakuData(Nendo), p.GetGesuiKankeiHaakuInputFormatData(), "KAKEI_250", Blue, 80m);
            Saved(p.UpdateGesuiKankeiNendoHaakuData(Add(p.GetGesuiKankeiNendoHaakuData(Nendo), "NENDO", Y(1985, 9999), "KAKEI_500", Y(9, 1)),
                Add(new X805_Gesui_KankeiNendoHaaku(), "NENDO", Y(1985, 9999), "KAKEI_500_BACKCOLOR", Red), K));
            Has(p.GetGesuiKankeiNendoHaakuData(Nendo), p.GetGesuiKankeiNendoHaakuInputFormatData(), "KAKEI_500", Red, 9m, 1m);
            Saved(p.UpdateGesuiKeihiData(Add(p.GetGesuiKeihiData(Nendo), "NENDO", Yrs, "YOCHI", Y(2, 3)),
                Add(new X806_Gesui_Keihi(), "NENDO", Yrs, "YOCHI_BACKCOLOR", Blue), K));
            Has(p.GetGesuiKeihiData(Nendo), p.GetGesuiKeihiInputFormatData(), "YOCHI", Blue, 2m, 3m);
        }

        [Fact]
        public void FailedSaveRollsBackTheWholeCallAndReturnsFatal()
        {
            // The baseline is one row for 2015, stamped K.
            Saved(p.UpdateRoadKeihiData(Add(p.GetRoadKeihiData(Nendo), "NENDO", 2015m, "KIZON", 1m),
                Add(new X502_Road_Keihi(), "NENDO", 2015m, "KIZON_BACKCOLOR", Red), K));
            // a new year, then a year already stored (duplicate key)
            Assert.Equal(Fatal, p.UpdateRoadKeihiData(Add(new T502_Road_Keihi(), "NENDO", Y(2016, 2015), "KIZON", Y(2, 3)),
                Add(new X502_Road_Keihi(), "NENDO", 2016m, "KIZON_BACKCOLOR", Blue), "T_FAIL"));
            // The 2016 row, saved before the duplicate failed, is rolled back, so only the
            // original KIZON of 1 remains.
            Has(p.GetRoadKeihiData(Nendo), "KIZON", 1m);
            // The format rows are unchanged too: Red from the first save, not the Blue of the
            // failed call.
            Has(p.GetRoadKeihiInputFormatData(), "KIZON_BACKCOLOR", Red);

            // T201 is deleted first: a too long name brings the rows back
            Saved(p.UpdateKokyoHaakuData(Add(p.GetKokyoHaakuData(Nendo), "NO", 1m, "TATEMONO", "本庁舎"),
                Add(new X201_KOKYO_HAAKU(), "NO", 1m, "TATEMONO_BACKCOLOR", Red), K));
            // A 101-character name, which the test expects the table to reject.
            Assert.Equal(Fatal, p.UpdateKokyoHaakuData(Add(new T201_KOKYO_HAAKU(), "NO", 2m, "TATEMONO", new string('x', 101)),
                Add(new X201_KOKYO_HAAKU(), "NO", 2m), "T_FAIL"));
            // Both the deleted data row and its format row are back.
            Has(p.GetKokyoHaakuData(Nendo), "TATEMONO", "本庁舎");
            Has(p.GetKokyoHaakuInputFormatData(), "NO", 1m);
        }

        [Fact]
        public void InputStateIsReplacedAndIsAllUpdateSeesStoredRows()
        {
            // Two input-state rows for two forms.
            Saved(p.UpdateInputStateData(Add(p.GetInputStateData(), "YOSHIKI_CD", new[] { "201", "501" }, "INPUT_STATE", Y(1, 2)), K));
            Has(p.GetInputStateData(), "INPUT_STATE", 1m, 2m);
            Saved(p.UpdateInputStateData(new X01_INPUT_STATE(), K)); // an empty set clears nothing
            // Saving form 601 alone replaces the two earlier rows.
            Saved(p.UpdateInputStateData(Add(new X01_INPUT_STATE(), "YOSHIKI_CD", "601", "INPUT_STATE", 1m), K));
            Has(p.GetInputStateData(), "YOSHIKI_CD", "601");

            // True before anything is stored; false once a sheet holds a row for the context year;
            // still true for survey year 2019, which holds none.
            Assert.True(p.isAllUpdate(Kanri, Nendo));
            Saved(p.UpdateGesuiKeihiData(Add(p.GetGesuiKeihiData(Nendo), "NENDO", 2019m), new X806_Gesui_Keihi(), K));
            Assert.False(p.isAllUpdate(Kanri, Nendo));
            Assert.True(p.isAllUpdate(Kanri, 2019));
        }

        [Fact]
        public void YearEndCopiesTheYearAndUnitPricesOnce()
        {
            // The copied tables are every T sheet plus the M0x master tables.
            string[] copied = Tables.Where(t => t[0] == 'T' || t.StartsWith("M0")).ToArray();
            // The constructor's cleanup spares M tables, so the target year is cleared here.
            Clean("AND CHOSA_NENDO = 2021", copied);
            try
            {
                Saved(p.UpdateKokyoHaakuData(Add(p.GetKokyoHaakuData(Nendo), "NO", Y(1, 2), "TATEMONO", new[] { "本庁舎", "体育館" }), new X201_KOKYO_HAAKU(), "T_SRC"));
                Saved(p.UpdateRoadKeihiData(Add(p.GetRoadKeihiData(Nendo), "NENDO", Yrs, "KIZON", Y(10, 20)), new X502_Road_Keihi(), "T_SRC"));
                // Copies the context type and year to the same type in 2021.
                Saved(p.UpdateAllData(Kanri, Nendo, Kanri, 2021, K));
                Has(p.GetKokyoHaakuData(2021), "TATEMONO", "本庁舎", "体育館");
                Has(p.GetRoadKeihiData(2021), "KIZON", 10m, 20m);
                foreach (string m in copied.Where(t => t[0] == 'M' && t != "M09_SYOKANKA"))
                    Assert.Equal(Sql(m, "CHOSA_NENDO = 9999"), Sql(m, "CHOSA_NENDO = 2021 AND TOROKU_ID = '" + K + "'"));
                Assert.Equal(400000m, Sql("M03_TANKA", "CHOSA_NENDO = 2021 AND DAIBUNRUI_CD = '101'", "TATEKAE_TANKA"));

                // a second run fails as a whole: the sheet saved since is not copied
                Saved(p.UpdateZaiseiSonotaData(Add(p.GetZaiseiSonotaData(Nendo), "KIKIN_ZANDAKA", 1m), "T_SRC"));
                Assert.Equal(Fatal, p.UpdateAllData(Kanri, Nendo, Kanri, 2021, "T_AGAIN"));
                // A second run returns Fatal and copies nothing, not even the sheet saved after
                // the first run.
                Assert.Empty(p.GetZaiseiSonotaData(2021).Tables[0].Rows);
                Has(p.GetKokyoHaakuData(2021), "TATEMONO", "本庁舎", "体育館");
                // Still 15 unit-price rows for 2021; the failed run did not add more.
                Assert.Equal(15L, Sql("M03_TANKA", "CHOSA_NENDO = 2021"));
            }
            finally
            {
                Clean("AND CHOSA_NENDO = 2021", copied);
            }
        }

        [Fact]
        public void YearEndCarriesEachManagementTypeOfTheOperator()
        {
            string[] copied = Tables.Where(t => t[0] == 'T' || t.StartsWith("M0")).ToArray();
            Clean("AND CHOSA_NENDO = 2021", copied);
            try
            {
                Saved(p.UpdateRoadKeihiData(Add(p.GetRoadKeihiData(Nendo), "NENDO", 2018m, "KIZON", 10m), new X502_Road_Keihi(), "T_SRC"));
                // Switches the context so that this save and read go to type "002".
                Process.kanriSyubetsuID = "002";
                Saved(p.UpdateRoadKeihiData(Add(p.GetRoadKeihiData(Nendo), "KANRI_SYUBETSU_CD", "002", "NENDO", 2018m, "KIZON", 20m), new X502_Road_Keihi(), "T_SRC"));
                // the unit prices of 2021 come with the first; the second keeps them
                Saved(p.UpdateAllData(Kanri, Nendo, Kanri, 2021, K));
                Saved(p.UpdateAllData("002", Nendo, "002", 2021, K));
                // The context is still "002" here, so 20 is read; back on Kanri, the first type's
                // 10 is read.
                Has(p.GetRoadKeihiData(2021), "KIZON", 20m);
                Process.kanriSyubetsuID = Kanri;
                Has(p.GetRoadKeihiData(2021), "KIZON", 10m);
                // The second copy leaves the 2021 unit prices at 15 rows.
                Assert.Equal(15L, Sql("M03_TANKA", "CHOSA_NENDO = 2021"));
            }
            finally
            {
                // Restores the context even if an assertion failed.
                UseContext();
                Clean("AND CHOSA_NENDO = 2021", copied);
            }
        }

        [Fact]
        public void ImportReplacesTheOperatorsRowsAndFormats()
        {
            Saved(p.UpdateRoadKeihiData(Add(p.GetRoadKeihiData(Nendo), "NENDO", 2015m, "KIZON", 1m),
                Add(new X502_Road_Keihi(), "NENDO", 2015m), "T_OLD"));
            // rows from another operator's file take the caller's key
            Saved(p.InsertTableData(Add(new T502_Road_Keihi(), "JIGYOSYA_ID", "OTHER", "KANRI_SYUBETSU_CD", "999",
                "CHOSA_NENDO", 1999m, "NENDO", Y(2016, 2017), "KIZON", Y(3, 4)), Op, Kanri, Nendo, K));
            // The 2015 row is gone, and the imported rows are stored under Op, Kanri and Nendo,
            // not their own keys.
            Has(p.GetRoadKeihiData(Nendo), "KIZON", 3m, 4m);
            // With no expected values, Has asserts that no format rows are left.
            Has(p.GetRoadKeihiInputFormatData(), "NENDO");

            Saved(p.UpdateKokyoHaakuData(Add(p.GetKokyoHaakuData(Nendo), "NO", 9m, "TATEMONO", "旧館"),
                Add(new X201_KOKYO_HAAKU(), "NO", 9m), "T_OLD"));
            // a spreadsheet's blank cells are stored as NULL
            Saved(p.InsertExcelData(Add(new T201_KOKYO_HAAKU(), "NO", Y(1, 2), "TATEMONO", new[] { "本館", "" }, "KOZO", "RC"), Op, Kanri, Nendo, K));
            // The "" cell is read back as DBNull, which Has writes as null.
            Has(p.GetKokyoHaakuData(Nendo), "TATEMONO", "本館", null);
            // The import also empties the format rows.
            Has(p.GetKokyoHaakuInputFormatData(), "NO");
        }

        [Fact]
        public void GraphPropertiesAreReplacedAndColoursSharedAcrossYears()
        {
            // A graph kind reserved for this test, empty at the start.
            const string kbn = "990";
            Assert.Empty(p.GetGraphPropertyData(Nendo, kbn).Tables[0].Rows);
            Saved(p.UpdateGraphPropertyData(
                Add(p.GetGraphPropertyData(Nendo, kbn), "GRAPH_KBN", kbn, "KOMOKU_CD", new[] { "A", "B" }, "KOMOKU_NAME", new[] { "甲", "乙" }, "HYOJI_JUN", Y(1, 2)),
                Add(p.GetGraphColorData(Nendo, kbn), "GRAPH_KBN", kbn, "KOMOKU_CD", new[] { "A", "B" }, "COLOR", Y(Red, Blue)), K));
            Has(p.GetGraphPropertyData(Nendo, kbn), "KOMOKU_NAME", "甲", "乙");
            // The colours are read back for 2019, a year they were not saved under.
            Has(p.GetGraphColorData(2019, kbn), "COLOR", Red, Blue);
            // Both colour rows are stored under type '999' and year 9999, which is why other years
            // see them.
            Assert.Equal(2L, Sql("G02_GRAPH_COLOR", "KANRI_SYUBETSU_CD = '999' AND CHOSA_NENDO = 9999"));

            // A second save containing only B replaces both the A and B rows.
            Saved(p.UpdateGraphPropertyData(Add(new G01_GRAPH_PROPERTY(), "GRAPH_KBN", kbn, "KOMOKU_CD", "B", "KOMOKU_NAME", "乙2"),
                Add(new G02_GRAPH_COLOR(), "GRAPH_KBN", kbn, "KOMOKU_CD", "B", "COLOR", Red), K));
            Has(p.GetGraphPropertyData(Nendo, kbn), "KOMOKU_NAME", "乙2");
            Has(p.GetGraphColorData(Nendo, kbn), "COLOR", Red);
        }

        [Fact]
        public void LogOutputLogsTheErrorThroughLog4net()
        {
            var repo = (Hierarchy)LogManager.GetRepository(typeof(Process).Assembly);
            var mem = new MemoryAppender();
            // The original flag is kept so it can be restored afterwards.
            bool configured = repo.Configured;
            repo.Root.AddAppender(mem);
            // log4net's hierarchy treats every level as disabled until Configured is true, so
            // without this the appender would receive nothing.
            repo.Configured = true;
            try { p.LogOutput("UpdateRoadKeihiData", new InvalidOperationException("boom")); }
            finally { repo.Root.RemoveAppender(mem); repo.Configured = configured; }
            // Exactly one error event must have been logged.
            LoggingEvent e = Assert.Single(mem.GetEvents(), ev => ev.Level == Level.Error);
            Assert.Equal(new object[] { typeof(Process).FullName, "UpdateRoadKeihiData", "boom" },
                new object[] { e.LoggerName, e.RenderedMessage, e.ExceptionObject.Message });
        }
    }
}
