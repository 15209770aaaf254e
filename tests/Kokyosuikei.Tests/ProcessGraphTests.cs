/*
 * Checks the graph, pie and projection data that Process builds from rows each test inserts, with
 * the expected numbers traced through the seeded unit prices. All tests run in the Process
 * collection, so the fixture's setup runs once before them and they share the static context and
 * the TEST_P price rows. The constructor clears only the T-prefixed input tables, so each test
 * starts with no input rows but the setup prices. Tests insert through Ins or Buildings, get a
 * fresh Process from P, and compare cells with Is, Col and Sum; projection methods also hand back
 * totals through s1 to s3. The two tests that change unit-price rows restore them in finally
 * blocks.
 */
using System;
using System.Data;
using System.Linq;
using Kokyosuikei.Wcf;
using Torlafen.Framework2010.Entity;
using Xunit;

namespace Kokyosuikei.Tests
{
    /// <summary>
    /// Graph and estimate jobs of Process on rows each test writes for TEST_P / 001 / 2020, with the sample settings
    /// and unit prices (db/seed.sql): past spending 2015-2019, projection 2020-2059, renovation 30, rebuild 60.
    /// Graphs in 100 million yen: facilities m² x yen / 10^8, other assets quantity x thousand yen / 10^5.
    /// </summary>
    [Collection("Process")]
    public class ProcessGraphTests
    {
        /// <summary>
        /// This connection is used only to seed and clear rows. It is opened after UseContext, so
        /// it reaches the same database file as Process.
        /// </summary>
        private readonly EntityService db;
        /// <summary>
        /// Every projection call writes its totals into these through ref, and several tests reuse
        /// them call after call, so an assertion reads only the latest call's values.
        /// </summary>
        private decimal s1, s2, s3;   // ref totals

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. Taking the
        /// fixture makes xUnit run the one-time setup first.
        /// </summary>
        public ProcessGraphTests(ProcessFixture fixture)
        {
            ProcessFixture.UseContext();
            db = new Process().GetEntity(Process.connectionString, Process.DBFile);
            // Only input tables are cleared here. The M tables keep the setup's unit prices, and
            // the expected numbers below depend on those prices.
            foreach (string t in ProcessFixture.Tables.Where(t => t.StartsWith("T")))
                Sql("DELETE FROM " + t + " WHERE JIGYOSYA_ID = @OP");
        }

        private void Sql(string sql) { ProcessFixture.Execute(db, sql); }

        /// <summary>Rows of a (TEST_P, 001, 2020) table.</summary>
        private void Ins(string table, string columns, params string[] rows)
        {
            // Each row string is raw SQL placed after the fixed key values, so text needs quotes
            // and NULL is written out, and all rows go into a single INSERT. For example,
            // Ins("T301_JINKO", "NENDO, JINKO", "1985, 40000") inserts (@OP, '001', 2020, 1985,
            // 40000).
            Sql("INSERT INTO " + table + " (JIGYOSYA_ID, KANRI_SYUBETSU_CD, CHOSA_NENDO, " + columns + ") VALUES "
                + string.Join(", ", rows.Select(r => "(@OP, '001', 2020, " + r + ")")));
        }

        /// <summary>Buildings: NO, category, account, plant flag, name, built, renovated, floor area.</summary>
        private void Buildings(params string[] rows)
        {
            // The fixed TATEMONO value is added as the ninth value of each row, so callers pass
            // the other eight in the column order given.
            Ins("T201_KOKYO_HAAKU", "NO, DAIBUNRUI_CD, KAIKEI_CD, PLANT, SHISETSU_NAME, KENCHIKU_NENDO, DAIKIBO_NENDO, TATEMONO_MENSEKI, TATEMONO",
                rows.Select(r => r + ", '棟'").ToArray());
        }

        /// <summary>Floor areas 101: 1000 (1950, diagnosed) + 500 (year unknown), 105: 2000 (1975, reinforced) + 1000 (1985),
        /// 109: 500 (2019), 201: 200 (1990); land 101: 400, 105: 100, 109: 100.</summary>
        private void Facilities()
        {
            // NO 1 carries diagnosis code '004' and NO 2 reinforcement code '003', which the
            // seismic test reads. NO 5 has no build year, and NO 6 is in category 201, which the
            // build-year graphs leave out.
            Ins("T201_KOKYO_HAAKU", "NO, DAIBUNRUI_CD, SHISETSU_NAME, TATEMONO, KENCHIKU_NENDO, SHIKICHI_MENSEKI, TATEMONO_MENSEKI, TAISHIN_SHINDAN_KBN, TAISHIN_HOKYO_KBN",
                "1, '101', 'A', '本館', 1950, 400, 1000, '004', NULL", "2, '105', 'B', '校舎', 1975, 100, 2000, NULL, '003'",
                "3, '105', 'C', '体育館', 1985, 0, 1000, NULL, NULL", "4, '109', 'D', '庁舎', 2019, 100, 500, NULL, NULL",
                "5, '101', 'E', '倉庫', NULL, 0, 500, NULL, NULL", "6, '201', 'F', '浄水場', 1990, 0, 200, NULL, NULL");
        }

        /// <summary>
        /// These are the columns of the yearly projections: the amount falling due in a year by
        /// build year, the share of unknown-year stock, the share of overdue stock spread over the
        /// life, and their total.
        /// </summary>
        private const string Yearly = "VALUE_NendoSeibi VALUE_NendoFumei VALUE_TaiyoNensu GOKEI";
        /// <summary>
        /// The static context is reset first, so a Process made here sees TEST_P, 001 and 2020
        /// whatever an earlier call left in the statics.
        /// </summary>
        private static Process P() { ProcessFixture.UseContext(); return new Process(); }
        /// <summary>
        /// Single throws unless exactly one row matches, so each lookup also checks that the year
        /// or value appears only once.
        /// </summary>
        private static DataRow Row(DataTable t, string column, decimal value) { return t.Select(column + " = " + value).Single(); }
        private static DataRow Year(DataSet ds, decimal nendo) { return Row(ds.Tables[0], "NENDO", nendo); }
        private static DataRow Built(DataTable t, decimal nendo) { return Row(t, "KENCHIKU_NENDO", nendo); }
        /// <summary>Asserts the values of the space-separated columns of a row.</summary>
        private static void Is(DataRow r, string columns, params object[] expected) { Assert.Equal(expected, columns.Split(' ').Select(c => r[c])); }
        private static object[] Col(DataTable t, string column) { return t.Rows.Cast<DataRow>().Select(r => r[column]).ToArray(); }
        /// <summary>
        /// Blank cells count as zero; any other value must be a decimal, or the cast throws.
        /// </summary>
        private static decimal Sum(DataTable t, string column) { return t.Rows.Cast<DataRow>().Sum(r => r[column] == DBNull.Value ? 0 : (decimal)r[column]); }

        /// <summary>A caller-side sheet: NO int, names ending in # decimal, the rest string.</summary>
        private static DataSet Sheet(params string[] columns)
        {
            DataTable t = new DataTable();
            // The column type comes from the name. "NO" gives int, a trailing # marks decimal and
            // is dropped, and everything else is string. For example, "EXCEL_VALUE_2020#" becomes
            // a decimal column named EXCEL_VALUE_2020.
            foreach (string c in columns) t.Columns.Add(c.TrimEnd('#'), c == "NO" ? typeof(int) : c.EndsWith("#") ? typeof(decimal) : typeof(string));
            DataSet ds = new DataSet();
            ds.Tables.Add(t);
            return ds;
        }

        [Fact]
        public void RevenueGraphFillsMissingYearsAndBlanksZeros()
        {
            // 2019 has no row and 2020 has a NULL KOFUZEI, yet the graph must still show 2019 as a
            // year and each gap as a blank.
            Sql("INSERT INTO T101_SAINYU (JIGYOSYA_ID, CHOSA_NENDO, CHIHOZEI, KOFUZEI) VALUES (@OP, 2018, 1000000, 500000), (@OP, 2020, 2000000, NULL)");
            DataTable t = P().GetSainyuGraphData(2018, 2020).Tables[0];
            Assert.Equal(new object[] { 2018m, 2019m, 2020m }, Col(t, "CHOSA_NENDO"));
            // The labels follow the Japanese era calendar: 2018 is Heisei 30, 2019 the first year
            // of Reiwa, and 2020 Reiwa 2.
            Assert.Equal(new object[] { "平成30年", "令和元年", "令和2年" }, Col(t, "X_NENDO"));
            // thousands in the VALUE_ columns (zeros and gaps blank), the raw sum in GOKEI
            Assert.Equal(new object[] { 1000m, DBNull.Value, 2000m }, Col(t, "VALUE_CHIHOZEI"));
            Assert.Equal(new object[] { 500m, DBNull.Value, DBNull.Value }, Col(t, "VALUE_KOFUZEI"));
            // 1,000,000 + 500,000 in yen as stored, while the VALUE_ columns above are divided by
            // 1000.
            Assert.Equal(1500000m, t.Rows[0]["GOKEI"]);
        }

        [Fact]
        public void SpendingGraphsPieLabelsAndInvestmentBreakdown()
        {
            // The three spending items are equal, so the pie below splits into thirds. KEIHI_KIZON
            // and KEIHI_SHINKI are read by the investment graph.
            Sql("INSERT INTO T102_SAISYUTSU (JIGYOSYA_ID, CHOSA_NENDO, JINKEN, BUKEN, HOSYU, KEIHI_KIZON, KEIHI_SHINKI) VALUES (@OP, 2019, 1000000, 1000000, 1000000, 600000, 300000)");
            Process p = P();
            DataTable g = p.GetSaisyutsuGraphData(2019, 2020).Tables[0];
            Assert.Equal(new object[] { 1000m, DBNull.Value }, Col(g, "VALUE_JINKEN"));
            Assert.Equal(new object[] { "令和元年", "令和2年" }, Col(g, "X_NENDO"));
            // GOKEI is the raw sum of the three items, 3 x 1,000,000; the 900,000 of investment
            // amounts is not added to it.
            Assert.Equal(3000000m, g.Rows[0]["GOKEI"]);

            // three equal thirds round to 33.3 each; the first largest takes the missing 0.1
            DataRow pie = p.GetSaisyutsu2GraphData(2019).Tables[0].Rows[0];
            // Here GOKEI is in thousands (3000), unlike the line graph above, and LABEL_KEIHI is 0
            // rather than blank.
            Is(pie, "GOKEI LABEL_JINKEN LABEL_BUKEN LABEL_HOSYU LABEL_KEIHI", 3000m, 33.4m, 33.3m, 33.3m, 0m);
            // The rounding correction must make the label columns add up to exactly 100.
            Assert.Equal(100m, pie.Table.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("LABEL_")).Sum(c => (decimal)pie[c]));

            DataRow k = p.GetSaisyutsuKeihiGraphData(2019, 2019).Tables[0].Rows[0];
            // 600,000 and 300,000 are shown in thousands, YOCHI has no value and stays blank, and
            // GOKEI is their raw sum.
            Is(k, "VALUE_KIZON VALUE_SHINKI VALUE_YOCHI GOKEI", 600m, 300m, DBNull.Value, 900000m);
        }

        [Fact]
        public void LandAndFloorAreaPiesInPercent()
        {
            Facilities();
            Process p = P();
            // land 400/100/100/0 of 600: 66.7 + 16.7 + 16.7 = 100.1, so the largest gives back 0.1
            DataTable land = p.GetKokyoTochiGraphData(2020).Tables[0];
            // Categories come in code order, and 201 stays in the table with land 0.
            Assert.Equal(new object[] { "101", "105", "109", "201" }, Col(land, "DAIBUNRUI_CD"));
            // The name is not in the inserted rows, so it comes from the seeded settings.
            Assert.Equal("市民文化系施設", land.Rows[0]["DAIBUNRUI_NAME"]);
            Assert.Equal(new object[] { 66.6m, 16.7m, 16.7m, 0m }, Col(land, "LABEL_VALUE"));
            // floor 1500/3000/500/200 of 5200: 28.8 + 57.7 + 9.6 + 3.8 = 99.9, so the largest gets 0.1 more
            DataTable floor = p.GetKokyoTatemonoGraphData(2020).Tables[0];
            // Floor area here counts NO 5, which has no build year, in 101 (1000 + 500), and also
            // the 201 building, unlike the build-year graphs.
            Assert.Equal(new object[] { 1500m, 3000m, 500m, 200m }, Col(floor, "VALUE"));
            Assert.Equal(new object[] { 28.8m, 57.8m, 9.6m, 3.8m }, Col(floor, "LABEL_VALUE"));
        }

        [Fact]
        public void FloorAreaByBuildYearCumulativeAndRebuildTime()
        {
            Facilities();
            Ins("T301_JINKO", "NENDO, JINKO", "1985, 40000");
            Process p = P();
            var dai = p.GetHanyo_DaiBunruiForKokyoChikunenbetsu();

            // a row per year 1949..2019 (the first read as "up to"), a VALUE_ column per building category (1xx)
            DataTable g = p.GetKokyoChikunenbetsuGraphData("001", 2020, dai, 0, true).Tables[0];
            // 71 rows, for 1949 to 2019 inclusive.
            Assert.Equal(71, g.Rows.Count);
            // 1949 is Showa 24 and 1950 Showa 25. The first row stands for 1949 and every year
            // before it.
            Is(g.Rows[0], "X_NENDO VALUE_101", "～昭和24年", DBNull.Value);
            Is(Built(g, 1950), "X_NENDO VALUE_101", "昭和25年", 1000m);
            // Population is joined on the build-year row, and 1985 has both a building and a
            // population.
            Assert.Equal(40000m, Built(g, 1985)["VALUE_JINKO"]);
            Assert.Equal(4500m, Sum(g, "GOKEI"));   // without the unknown-year and the 201 building
            Assert.Equal(1500m, Sum(p.GetKokyoChikunenbetsuGraphData("001", 2020, dai, 1, true).Tables[0], "GOKEI"));   // built after 1981

            // running totals; VALUE_JINKO becomes the running total per person
            DataTable c = p.GetKokyoChikunenbetsuRuisekiGraphData(2020, dai, 0).Tables[0];
            // The running floor area to 1985 is 1000 + 2000 + 1000 = 4000, and 4000 / 40000 people
            // = 0.1.
            Is(Built(c, 1985), "GOKEI VALUE_JINKO", 4000m, 0.1m);
            // 1984 has no population row, so it gets no per-person value either.
            Assert.Equal(DBNull.Value, Built(c, 1984)["VALUE_JINKO"]);
            // The last row, 2019, holds the full totals by category, with 109's 500 added in that
            // year.
            Is(c.Rows[70], "VALUE_101 VALUE_105 VALUE_109 GOKEI", 1000m, 3000m, 500m, 4500m);

            // rebuild time: every year moves on by the rebuild interval 60
            var r = p.GetKokyoChikunenbetsuGraphData("001", 2020, dai, 0, true);
            p.GetKokyoChikunenbetsuTatekaeJikiGraphData(r);
            // 1949 + 60 = 2009, labelled up to Heisei 21; the first row still stands for all
            // earlier years.
            Is(r.Tables[0].Rows[0], "KENCHIKU_NENDO X_NENDO", 2009m, "～平成21年");
            Is(r.Tables[0].Rows[1], "X_NENDO VALUE_101", "平成22年", 1000m);
            // Decimal equality ignores scale, so comparing the text catches a value such as 2010.0
            // that Equals would accept.
            Assert.Equal("2010", r.Tables[0].Rows[1]["KENCHIKU_NENDO"].ToString());   // a whole year
        }

        [Fact]
        public void FloorAreaByBuildYearCarriesPopulationAndTheUnknownYear()
        {
            // NO 1 falls in the first row (1949), and NO 3 has no build year.
            Ins("T201_KOKYO_HAAKU", "NO, DAIBUNRUI_CD, SHISETSU_NAME, TATEMONO, KENCHIKU_NENDO, TATEMONO_MENSEKI",
                "1, '101', 'A', '本館', 1949, 1000", "2, '105', 'B', '校舎', 1960, 5500", "3, '101', 'C', '倉庫', NULL, 500");
            Ins("T301_JINKO", "NENDO, JINKO", "1949, 20000", "1960, 30000", "1980, 35000");
            Process p = P();
            var dai = p.GetHanyo_DaiBunruiForKokyoChikunenbetsu();

            // the population of a year with no building, and the unknown year last
            DataTable g = p.GetKokyoChikunenbetsuGraphData("001", 2020, dai, 0, false).Tables[0];
            // With the last argument false, the unknown-year row is added: 71 years plus one.
            Assert.Equal(72, g.Rows.Count);
            // 1980 has no building, so GOKEI is blank, but its population still shows.
            Is(Built(g, 1980), "X_NENDO GOKEI VALUE_JINKO", "昭和55年", DBNull.Value, 35000m);
            // The unknown year sorts last, with NENDO 9999.
            Is(g.Rows[71], "KENCHIKU_NENDO X_NENDO VALUE_101", 9999m, "不明", 500m);

            // the running total per person from the first row on
            DataTable c = p.GetKokyoChikunenbetsuRuisekiGraphData(2020, dai, 0).Tables[0];
            // 1000 from the 1949 building over the 1949 population of 20000.
            Is(c.Rows[0], "GOKEI VALUE_JINKO", 1000m, 0.05m);
            // 1000 + 5500 built by 1980, over the 1980 population; the unknown-year 500 is not in
            // the running total.
            Assert.Equal(6500m / 35000m, Built(c, 1980)["VALUE_JINKO"]);
        }

        [Fact]
        public void SeismicGraphPieAndAreaSums()
        {
            Facilities();
            Process p = P();
            // standard year 1981: built after it new standard, before it reinforced (003) or not
            DataTable g = p.GetKokyoTaishinGraphData(2020, null).Tables[0];
            Assert.Equal(71, g.Rows.Count);
            Is(Built(g, 1950), "VALUE_SHINTAISHIN VALUE_TAISHINKA VALUE_MITAISHIN", DBNull.Value, DBNull.Value, 1000m);
            Assert.Equal(2000m, Built(g, 1975)["VALUE_TAISHINKA"]);
            Is(Built(g, 1985), "VALUE_SHINTAISHIN VALUE_MITAISHIN", 1000m, DBNull.Value);
            Assert.Equal(DBNull.Value, Built(g, 1990)["VALUE_SHINTAISHIN"]);   // 201 is not a building category

            // new 1500 / old 3000; within the old: reinforced 2000 / diagnosed 1000
            DataTable pie = p.GetKokyoTaishinGraphDataForPie("001", 2020, null).Tables[0];
            Assert.Equal(new object[] { "001", "002", "003", "004" }, Col(pie, "CODE"));
            Assert.Equal(new object[] { 1500m, 3000m, 2000m, 1000m }, Col(pie, "VALUE"));
            // New and old are shares of 4500, so 1500 / 4500 = 33.3. Reinforced and diagnosed are
            // shares of the old 3000, so 2000 / 3000 = 66.7. The unknown-year 500 is in neither.
            Assert.Equal(new object[] { 33.3m, 66.7m, 66.7m, 33.3m }, Col(pie, "LABEL_VALUE"));

            var dai = p.GetHanyo_DaiBunruiForKokyoChikunenbetsu();
            // 4500 is the dated floor area, 5000 adds the unknown-year building, 1500 is built
            // from 1982 on (1985 and 2019), and 500 is unknown. The 201 building is in none of
            // these.
            Assert.Equal(new[] { 4500m, 5000m, 1500m, 500m },
                new[] { p.GetSumMenseki(2020, dai), p.GetSumMensekiPlusFumei(2020, dai), p.GetSumMensekiFrom1982(2020, dai), p.GetSumMensekiFumei(2020, dai) });
        }

        [Fact]
        public void FloorAreaByBuildYearBreakdownSheet()
        {
            Facilities();
            Process p = P();
            // the sheet template has columns for the years 1950, 1975 and 1985
            DataSet sheet = Sheet(new[] { "NO", "DAIBUNRUI_CD", "EXCEL_DAIBUNRUI" }.Concat(new[] { "1950", "1975", "1985" }
                .SelectMany(y => new[] { "EXCEL_SHISETSU_NAME_" + y, "EXCEL_TATEMONO_" + y, "EXCEL_SHIKICHI_MENSEKI_" + y + "#" })).ToArray());
            DataSet names = Sheet("DAIBUNRUI_CD", "DAIBUNRUI");
            names.Tables[0].Rows.Add("101", "市民文化系施設");

            DataTable t = p.GetKokyoChikunenbetsuUchiwakeData(2020, p.GetHanyo_DaiBunruiForKokyoChikunenbetsu(), 0, sheet, names, "合計").Tables[0];
            Assert.Equal(13 * 2 + 1, t.Rows.Count);   // per category a first row and a 計 row, then the total
            // SHIKICHI_MENSEKI holds 1000, which is A's floor area rather than its land of 400;
            // the category name comes from the names set.
            Is(t.Rows[0], "NO DAIBUNRUI_CD EXCEL_DAIBUNRUI EXCEL_SHISETSU_NAME_1950 EXCEL_TATEMONO_1950 EXCEL_SHIKICHI_MENSEKI_1950", 1, "101", "市民文化系施設", "A", "本館", 1000m);
            Is(t.Rows[1], "DAIBUNRUI_CD EXCEL_SHIKICHI_MENSEKI_1950", "計", 1000m);
            // 105: its 1975 and 1985 buildings share the first row
            Is(t.Select("DAIBUNRUI_CD = '105'").Single(), "EXCEL_DAIBUNRUI EXCEL_SHISETSU_NAME_1975 EXCEL_SHISETSU_NAME_1985", "", "B", "C");
            // The total row is coded by the last argument and sums each year column. D (2019) and
            // E (no year) have no sheet column, so they are not in it.
            Is(t.Rows[26], "DAIBUNRUI_CD EXCEL_SHIKICHI_MENSEKI_1950 EXCEL_SHIKICHI_MENSEKI_1975 EXCEL_SHIKICHI_MENSEKI_1985", "合計", 1000m, 2000m, 1000m);
        }

        /// <summary>Five 1000 m² buildings of category 101 (renovation 2.5, rebuild 4 in 100 million yen): built 1950
        /// (rebuild backlog), 1960 (rebuild 2020, renovated again 2050), 1970 (renovation backlog, rebuild 2030),
        /// 1990 renovated 2000 (renovation 2030, rebuild 2050), 2000 (renovation 2030).</summary>
        private void RenewalBuildings()
        {
            // Account and plant flag are NULL here, and only S4 has a renovation year (2000).
            Buildings("1, '101', NULL, NULL, 'S1', 1950, NULL, 1000", "2, '101', NULL, NULL, 'S2', 1960, NULL, 1000", "3, '101', NULL, NULL, 'S3', 1970, NULL, 1000",
                "4, '101', NULL, NULL, 'S4', 1990, 2000, 1000", "5, '101', NULL, NULL, 'S5', 2000, NULL, 1000");
        }

        [Fact]
        public void FacilityRenewalProjection()
        {
            RenewalBuildings();
            Ins("T202_KOKYO_FUTU_TOSHI", "NENDO, KIZON, SHINKI", "2019, 1000000, 500000");
            Ins("T203_KOKYO_BYOIN_TOSHI", "NENDO, YOCHI", "2019, 250000");
            Ins("T301_JINKO", "NENDO, JINKO", "2020, 100000", "2025, 90000");
            string legend1 = null, legend2 = null;
            DataSet g = P().GetKokyoSuishinGraphData(2020, "", true, ref s1, ref s2, ref legend1, ref legend2);

            Assert.Equal(45, g.Tables[0].Rows.Count);   // 2015..2059
            Assert.True(g.Tables[0].Columns.Contains("VALUE_Daikibo2"));
            Assert.False(g.Tables[0].Columns.Contains("VALUE_Tatekae2"));   // no second rebuild before 2060
            // past spending in 100 million yen (thousands / 100000) and its 5-year averages, stacked
            Is(Year(g, 2019), "VALUE_KIZON VALUE_SHINKI VALUE_YOCHI GOKEI VALUE_AVERAGE_KIZON VALUE_AVERAGE_KIZON_SHINKI VALUE_AVERAGE_KIZON_SHINKI_YOCHI", 10m, 5m, 2.5m, 17.5m, 2m, 3m, 3.5m);
            // 2020: S2 rebuilt (4), S3's renovation backlog 2.5 / 10, S1's rebuild backlog 4 / 10; 4.65 x 10000 / 100000 people
            Is(Year(g, 2020), "VALUE_Daikibo VALUE_Tatekae VALUE_Daikibo31TO50 VALUE_Tatekae61 GOKEI VALUE_JINKO", DBNull.Value, 4m, 0.25m, 0.4m, 4.65m, 0.465m);
            // 2030: renovations of S5 and (again) S4, rebuild of S3; 2050: rebuild of S4, renovation of the rebuilt S2
            Is(Year(g, 2030), "VALUE_Daikibo VALUE_Tatekae VALUE_Tatekae61", 5m, 4m, DBNull.Value);
            Is(Year(g, 2050), "VALUE_Tatekae VALUE_Daikibo2", 4m, 2.5m);
            // s1 adds all projected amounts: rebuilds 4 x 3 = 12, renovations 2.5 x 3 = 7.5, and
            // ten yearly backlog shares of 0.25 and 0.4, giving 12 + 7.5 + 2.5 + 4 = 26. s2 is 26
            // over 40 years.
            Assert.Equal(new[] { 26m, 0.65m }, new[] { s1, s2 });
            Assert.Equal("築31年以上50年以下の大規模改修（積み残し）", legend1);
            Assert.Equal("築61年以上の建替え（積み残し）", legend2);

            Assert.Equal(3m, P().GetKokyoSuishinGraphData_Toshi(2020));   // (1000000 + 500000) / 5 / 100000
        }

        [Fact]
        public void FacilityRenewalBreakdownSheet()
        {
            RenewalBuildings();
            Process p = P();
            string l1 = null, l2 = null;
            // With false the graph is built in 100 million yen, and the breakdown below turns it
            // into thousand yen.
            DataSet graph = p.GetKokyoSuishinGraphData(2020, "", false, ref s1, ref s2, ref l1, ref l2);
            DataSet sheet = Sheet("NO", "SYUBETSU_CD", "EXCEL_SYUBETSU", "SHISETSU_NAME", "TATEMONO",
                "EXCEL_SHISETSU_NAME_2020", "EXCEL_TATEMONO_2020", "EXCEL_VALUE_2020#", "EXCEL_SHISETSU_NAME_2030", "EXCEL_TATEMONO_2030", "EXCEL_VALUE_2030#");
            DataSet names = Sheet("SYUBETSU_CD", "SYUBETSU");
            names.Tables[0].Rows.Add("VALUE_Daikibo", "大規模改修");

            // per shown series a row per building, then 計; amounts in thousand yen
            DataTable t = p.GetKokyoSuishinUchiwakeData(2020, "", graph, "維持管理", "合計", sheet, names).Tables[0];
            // Series come in column order, each followed by a 計 row, then the rows named by the
            // two labels passed in.
            Assert.Equal(new object[] { "VALUE_Daikibo", "VALUE_Daikibo", "計", "VALUE_Daikibo2", "計", "VALUE_Daikibo31TO50", "計",
                "VALUE_Tatekae", "VALUE_Tatekae", "計", "VALUE_Tatekae61", "計", "維持管理", "合計" }, Col(t, "SYUBETSU_CD"));
            // 2.5 x 100000 = 250000 thousand yen, for S4's renovation in 2030.
            Is(t.Rows[0], "EXCEL_SYUBETSU SHISETSU_NAME EXCEL_VALUE_2030", "大規模改修", "S4", 250000m);
            // Only the first row of a series carries its display name.
            Is(t.Rows[1], "EXCEL_SYUBETSU SHISETSU_NAME EXCEL_VALUE_2030", "", "S5", 250000m);
            // The 計 row adds the two renovations.
            Assert.Equal(500000m, t.Rows[2]["EXCEL_VALUE_2030"]);
            Is(t.Rows[7], "SHISETSU_NAME EXCEL_VALUE_2020", "S2", 400000m);
            Is(t.Rows[8], "SHISETSU_NAME EXCEL_VALUE_2030", "S3", 400000m);
            // Row 13 is the total: 4.65 in 2020 and 5 + 4 = 9 in 2030, times 100000.
            Is(t.Rows[13], "EXCEL_VALUE_2020 EXCEL_VALUE_2030", 465000m, 900000m);
        }

        [Fact]
        public void RoadProjections()
        {
            Ins("T501_Road_Soryo", "IPAN_MENSEKI, JITENHOKOSYA_MENSEKI, KOKUDO_MENSEKI", "150000, 50000, 150000");
            Ins("T502_Road_Keihi", "NENDO, KIZON, SHINKI, YOCHI", "2015, 2000000, NULL, NULL", "2019, 3000000, 1000000, 500000");
            Process p = P();
            // area x price / 100 million / 15 years: 150000 x 4700 -> 7.05 / 15 = 0.47; 50000 x 2700 -> 1.35 / 15 = 0.09
            DataSet r = p.GetRoadSuikeiGraphData(2020, ref s1, ref s2, false);
            Assert.Equal(45, r.Tables[0].Rows.Count);
            // 2,000,000 and 3,000,000 thousand yen over 100000; 2016 to 2018 have no row and stay
            // blank.
            Assert.Equal(new object[] { 20m, DBNull.Value, DBNull.Value, DBNull.Value, 30m }, Col(r.Tables[0], "VALUE_KIZON").Take(5));
            // 2019: 30 + 10 + 5.
            Assert.Equal(45m, Year(r, 2019)["GOKEI"]);
            // The averages over 2015..2019 carry on to the last year: (20 + 30) / 5 = 10, plus 10
            // / 5 = 12, plus 5 / 5 = 13.
            Is(Year(r, 2059), "VALUE_KoshinSeibiGaku VALUE_JihoSeibiGaku GOKEI VALUE_AVERAGE_KIZON VALUE_AVERAGE_KIZON_SHINKI VALUE_AVERAGE_KIZON_SHINKI_YOCHI", 0.47m, 0.09m, 0.56m, 10m, 12m, 13m);
            // s1 = 0.56 x 40 years; s2 is the yearly 0.56.
            Assert.Equal(new[] { 22.4m, 0.56m }, new[] { s1, s2 });
            // breakdown in thousand yen
            Assert.Equal(47000m, Year(p.GetRoadSuikeiGraphData(2020, ref s1, ref s2, true), 2020)["VALUE_KoshinSeibiGaku"]);

            r = p.GetRoadSuikei2GraphData(2020, ref s1, ref s2, false);
            // The second road graph splits by road class. The 0.47 shows as VALUE_KokudoGaku,
            // VALUE_ChihoGaku stays blank, and the total is unchanged.
            Is(Year(r, 2020), "VALUE_KokudoGaku VALUE_JihoSeibiGaku VALUE_ChihoGaku", 0.47m, 0.09m, DBNull.Value);
            Assert.Equal(22.4m, s1);
        }

        [Fact]
        public void BridgeYearGraphsAndYearlyProjection()
        {
            // zeros in the year tables count as empty
            Ins("T602_Bridge_NendoHaaku", "NENDO, HONSU_PC, HONSU_RC, HONSU_KOU, HONSU_SONOTA, MENSEKI_PC, MENSEKI_RC, MENSEKI_KOU, MENSEKI_SONOTA",
                "1955, 0, 0, 0, 1, 0, 0, 0, 240", "1960, 2, 0, 0, 0, 1000, 0, 0, 0",
                "1975, 0, 1, 0, 0, 0, 500, 0, 0", "9999, 0, 0, 1, 0, 0, 0, 700, 0");
            Process p = P();
            DataTable h = p.GetBridgeNendoHonsuGraphData(2020).Tables[0];
            // Here the first row is 1950 itself, so the span is 1950..2019 (70 rows) plus the
            // unknown year.
            Assert.Equal(71, h.Rows.Count);   // 1950..2019 and the unknown year
            Assert.Equal("～昭和25年", h.Rows[0]["X_NENDO"]);
            // RC is 0 in 1960, so it is blank.
            Is(Row(h, "NENDO", 1960), "HONSU_PC HONSU_RC", 2m, DBNull.Value);
            Is(h.Rows[70], "NENDO X_NENDO HONSU_KOU", 9999m, "不明", 1m);
            DataTable m = p.GetBridgeNendoMensekiGraphData(2020).Tables[0];
            // These are the 1975 RC area and, in the last row, the KOU area of the unknown year.
            Assert.Equal(new object[] { 500m, 700m }, new[] { Row(m, "NENDO", 1975)["MENSEKI_RC"], m.Rows[70]["MENSEKI_KOU"] });

            // renewed 60 years on, area x price / 100000: 1960 PC 1000 x 425 -> 4.25 in 2020, 1975 RC 500 -> 2.125 in 2035;
            // unknown year KOU 700 x 500 -> 3.5 over 2020 - 1950 = 70 years; overdue 1955 SONOTA 240 -> 1.02 over the life 60
            DataSet b = p.GetBridgeSuikei2GraphData(2020, ref s1, ref s2, ref s3, false);
            Is(Year(b, 2020), Yearly, 4.25m, 0.05m, 0.017m, 4.317m);
            // 1975 + 60 = 2035, and 2036 has nothing due.
            Assert.Equal(new object[] { 2.125m, DBNull.Value }, new[] { Year(b, 2035)["VALUE_NendoSeibi"], Year(b, 2036)["VALUE_NendoSeibi"] });
            // every recorded row priced; 4.25 + 2.125 + 40 x (0.05 + 0.017); that over 40
            Assert.Equal(new[] { 10.895m, 9.055m, 0.226375m }, new[] { s1, s2, s3 });
        }

        [Fact]
        public void YearGraphsFoldTheYearsBeforeTheFirstBarIntoIt()
        {
            Ins("T602_Bridge_NendoHaaku", "NENDO, HONSU_RC, HONSU_KOU, MENSEKI_RC", "1940, 3, 1, 300", "1950, 2, 0, 200", "9999, 1, 0, 100");
            Ins("T703_Jyosui_KankeiNendoHaaku", "NENDO, HAISUIKAN_100", "1940, 700");
            Ins("T803_Gesui_KansyuNendoHaaku", "NENDO, ENBI", "1945, 35");
            Process p = P();
            DataTable h = p.GetBridgeNendoHonsuGraphData(2020).Tables[0];
            Assert.Equal(71, h.Rows.Count);
            // 1940's 3 RC and 1 KOU are added to 1950's 2 RC in the first row.
            Is(h.Rows[0], "NENDO X_NENDO HONSU_RC HONSU_KOU", 1950m, "～昭和25年", 5m, 1m);
            Is(h.Rows[70], "NENDO X_NENDO", 9999m, "不明");
            // 300 + 200 m² in the first row; the 1940 and 1945 pipe lengths fold in the same way.
            Is(p.GetBridgeNendoMensekiGraphData(2020).Tables[0].Rows[0], "X_NENDO MENSEKI_RC", "～昭和25年", 500m);
            Is(p.GetJyosuiNendoEnchoGraphData(2020).Tables[0].Rows[0], "X_NENDO VALUE_HAISUIKAN", "～昭和25年", 700m);
            Is(p.GetGesuiNendoEnchoGraphData(2020).Tables[0].Rows[0], "X_NENDO VALUE_ENBI", "～昭和25年", 35m);
        }

        [Fact]
        public void BridgeAreaProjection()
        {
            Ins("T601_Bridge_Soryo", "MENSEKI", "600");
            Ins("T603_Bridge_Keihi", "NENDO, KIZON", "2017, 1000000");
            Process p = P();
            // 600 x 448 / 100000 = 2.688 over 60 years = 0.0448 a year
            DataSet b = p.GetBridgeSuikeiGraphData(2020, ref s1, ref s2, ref s3, false);
            // The 2020 row still carries the 2015..2019 average, 10 / 5 = 2.
            Assert.Equal(new[] { 0.0448m, 10m, 2m }, new[] { Year(b, 2059)["VALUE_KoshinSeibiGaku"], Year(b, 2017)["VALUE_KIZON"], Year(b, 2020)["VALUE_AVERAGE_KIZON"] }.Cast<decimal>());
            // s1 is the full renewal cost of 2.688, s2 the 40-year share 0.0448 x 40, and s3 the
            // yearly amount.
            Assert.Equal(new[] { 2.688m, 1.792m, 0.0448m }, new[] { s1, s2, s3 });
            b = p.GetBridgeSuikeiGraphData(2020, ref s1, ref s2, ref s3, true);
            // In thousand yen: 0.0448 x 100000 and 2.688 x 100000.
            Assert.Equal(new[] { 4480m, 268800m }, new[] { (decimal)Year(b, 2020)["VALUE_KoshinSeibiGaku"], s1 });
        }

        [Fact]
        public void WaterYearGraphAndYearlyProjection()
        {
            Ins("T703_Jyosui_KankeiNendoHaaku", "NENDO, DOSUIKAN_300, SOSUIKAN_300, HAISUIKAN_100, HAISUIKAN_150",
                "1970, 0, 300, 0, 0", "1980, 100, 0, 0, 50", "9999, 0, 0, 700, 0");
            Process p = P();
            DataTable g = p.GetJyosuiNendoEnchoGraphData(2020).Tables[0];
            Assert.Equal(71, g.Rows.Count);
            Assert.Equal("～昭和25年", g.Rows[0]["X_NENDO"]);
            // DOSUIKAN is 0 in 1970, so it is blank.
            Is(Row(g, "NENDO", 1970), "VALUE_DOSUIKAN VALUE_SOSUIKAN", DBNull.Value, 300m);
            // 1980's HAISUIKAN_150 shows as VALUE_HAISUIKAN.
            Is(Row(g, "NENDO", 1980), "VALUE_DOSUIKAN VALUE_HAISUIKAN", 100m, 50m);
            Is(g.Rows[70], "X_NENDO VALUE_HAISUIKAN", "不明", 700m);

            // renewed 40 years on, length x price / 100000: 1980 -> 0.1485 in 2020; unknown year 0.679 / 70;
            // overdue 1970 -> 0.3 over the water life 40
            DataSet w = p.GetJyosuiSuikei2GraphData(2020, ref s1, ref s2, ref s3, false);
            Is(Year(w, 2020), Yearly, 0.1485m, 0.0097m, 0.0075m, 0.1657m);
            // 2021 has nothing due by build year.
            Assert.Equal(DBNull.Value, Year(w, 2021)["VALUE_NendoSeibi"]);
            // 0.1485 + 0.3 + 0.679; 0.1485 + 40 x (0.0097 + 0.0075); that over 40
            Assert.Equal(new[] { 1.1275m, 0.8365m, 0.0209125m }, new[] { s1, s2, s3 });
        }

        [Fact]
        public void WaterPipeAverageProjectionWithFacilities()
        {
            Ins("T702_Jyosui_KankeiHaaku", "DOSUIKAN_300, HAISUIKAN_100", "1000, 2000");
            // water facilities (account 201, category 112: rebuild 3.6, renovation 2 per 1000 m²): a building of 1990, a plant of 2000
            Buildings("1, '112', '201', NULL, 'W1', 1990, NULL, 1000", "2, '112', '201', '1', 'W2', 2000, NULL, 1000");
            // (1000 x 100 + 2000 x 97) / 100000 = 2.94 over 40 years = 0.0735;
            // W1 renovation 2020 (2), rebuild 2050 (3.6); W2 renovation 2030 at 50 % (1)
            DataSet w = P().GetJyosuiSuikeiGraphData(2020, ref s1, ref s2, ref s3, false);
            Is(Year(w, 2020), "VALUE_HeikinSeibiGaku VALUE_JyosuidoGaku GOKEI", 0.0735m, 2m, 2.0735m);
            // W2's renovation falls in 2030, nothing in 2040, and W1's rebuild in 2050.
            Assert.Equal(new object[] { 1m, DBNull.Value, 3.6m }, new[] { 2030m, 2040m, 2050m }.Select(y => Year(w, y)["VALUE_JyosuidoGaku"]));
            // s1 = 2.94 + 2 + 1 + 3.6 = 9.54; s2 equals it here, and s3 is 9.54 / 40.
            Assert.Equal(new[] { 9.54m, 9.54m, 0.2385m }, new[] { s1, s2, s3 });
        }

        [Fact]
        public void SewerLengthTypeAndDiameterProjections()
        {
            Ins("T801_Gesui_Soryo", "ENCHO", "1000");
            Ins("T802_Gesui_KansyuHaaku", "CONCRETE, TOKAN", "1000, 500");
            Ins("T804_Gesui_KankeiHaaku", "KAKEI_250", "1000");
            Ins("T806_Gesui_Keihi", "NENDO, KIZON", "2019, 500000");
            // a sewer plant (account 301, category 112) of 1950: rebuild backlog 3.6 x 50 % over 10 years
            Buildings("1, '112', '301', '1', 'G1', 1950, NULL, 1000");
            Process p = P();

            // length 1000 x 124 / 100000 = 1.24 over 50 years
            DataSet g = p.GetGesuiSuikeiGraphData(2020, ref s1, ref s2, ref s3, false);
            // 1.24 / 50 = 0.0248, and the plant backlog is 3.6 x 50 % / 10 = 0.18.
            Is(Year(g, 2020), "VALUE_HeikinSeibiGaku VALUE_GesuidoGaku", 0.0248m, 0.18m);
            Is(Year(g, 2019), "VALUE_KIZON VALUE_AVERAGE_KIZON", 5m, 1m);
            // The backlog runs ten years from 2020, so 2030 has none.
            Assert.Equal(DBNull.Value, Year(g, 2030)["VALUE_GesuidoGaku"]);
            // s1 = 1.24 + 1.8 of backlog; s2 = 0.0248 x 40 + 1.8 = 2.792; s3 = s2 / 40.
            Assert.Equal(new[] { 3.04m, 2.792m, 0.0698m }, new[] { s1, s2, s3 });

            // by pipe type: (1000 + 500) x 124 / 100000 = 1.86 over 50 years
            g = p.GetGesuiSuikei2GraphData(2020, ref s1, ref s2, ref s3, false);
            Assert.Equal(0.0372m, Year(g, 2020)["VALUE_HeikinSeibiGaku"]);
            // 1.86 + 1.8, and 0.0372 x 40 + 1.8.
            Assert.Equal(new[] { 3.66m, 3.288m }, new[] { s1, s2 });

            // by diameter: 1000 x 61 / 100000 = 0.61 over 50 years
            g = p.GetGesuiSuikei4GraphData(2020, ref s1, ref s2, ref s3, false);
            Assert.Equal(0.0122m, Year(g, 2020)["VALUE_HeikinSeibiGaku"]);
            // 0.61 + 1.8, then 0.0122 x 40 + 1.8, and that over 40.
            Assert.Equal(new[] { 2.41m, 2.288m, 0.0572m }, new[] { s1, s2, s3 });

            // breakdowns in thousand yen (facilities m² x yen / 1000): 124000 / 50 and 61000 / 50
            Assert.Equal(2480m, Year(P().GetGesuiSuikeiGraphData(2020, ref s1, ref s2, ref s3, true), 2020)["VALUE_HeikinSeibiGaku"]);
            // A fresh P is used each time; in thousand yen the backlog of 0.18 becomes 18000.
            g = P().GetGesuiSuikei4GraphData(2020, ref s1, ref s2, ref s3, true);
            Is(Year(g, 2020), "VALUE_HeikinSeibiGaku VALUE_GesuidoGaku", 1220m, 18000m);
            // s1 in thousand yen: the 61000 length cost plus the 180000 backlog.
            Assert.Equal(61000m + 180000m, s1);
        }

        [Fact]
        public void SewerYearGraphAndYearlyProjections()
        {
            Ins("T803_Gesui_KansyuNendoHaaku", "NENDO, CONCRETE, TOKAN, ENBI, KOSEI", "1960, 0, 0, 0, 100", "1970, 100, 50, 0, 0", "9999, 0, 0, 35, 0");
            Ins("T805_Gesui_KankeiNendoHaaku", "NENDO, KAKEI_250, KAKEI_500, KAKEI_1000", "1960, 0, 0, 40", "1970, 0, 100, 0", "9999, 140, 0, 0");
            Process p = P();
            DataTable g = p.GetGesuiNendoEnchoGraphData(2020).Tables[0];
            Assert.Equal(71, g.Rows.Count);
            // ENBI is 0 in 1970, so it is blank.
            Is(Row(g, "NENDO", 1970), "VALUE_CONCRETE VALUE_TOKAN VALUE_ENBI", 100m, 50m, DBNull.Value);
            Assert.Equal(100m, Row(g, "NENDO", 1960)["VALUE_KOSEI"]);
            Is(g.Rows[70], "X_NENDO VALUE_ENBI", "不明", 35m);

            // by pipe type and year, renewed 50 years on (x 124 / 100000): 1970 -> 0.186 in 2020;
            // unknown year 0.0434 / 70; overdue 1960 -> 0.124 over the sewer life 50
            DataSet s = p.GetGesuiSuikei3GraphData(2020, ref s1, ref s2, ref s3, false);
            Is(Year(s, 2020), Yearly, 0.186m, 0.00062m, 0.00248m, 0.1891m);
            // s1 = 0.186 + 0.0434 + 0.124; s2 = 0.186 + 40 x (0.00062 + 0.00248) = 0.31; s3 = s2 /
            // 40.
            Assert.Equal(new[] { 0.3534m, 0.31m, 0.00775m }, new[] { s1, s2, s3 });

            // by diameter and year: 1970 KAKEI_500 100 x 116 -> 0.116 in 2020; unknown 140 x 61 -> 0.0854 / 70;
            // overdue 1960 KAKEI_1000 40 x 295 -> 0.118 / 50
            s = p.GetGesuiSuikei5GraphData(2020, ref s1, ref s2, ref s3, false);
            // 0.116 + 0.0854 / 70 + 0.118 / 50.
            Is(Year(s, 2020), Yearly, 0.116m, 0.00122m, 0.00236m, 0.11958m);
            // 0.116 + 0.0854 + 0.118, then 0.116 + 40 x 0.00358, and that over 40.
            Assert.Equal(new[] { 0.3194m, 0.2592m, 0.00648m }, new[] { s1, s2, s3 });
        }

        [Fact]
        public void SewerPipeTypesRenewedAfterTheirOwnLives()
        {
            Ins("T803_Gesui_KansyuNendoHaaku", "NENDO, CONCRETE, TOKAN", "1970, 100, 50");
            // This changes the shared unit-price row for this test only; the finally block puts 50
            // back so later tests see the seeded life.
            Sql("UPDATE M06_HEIKIN_TANKA_GESUI_KANSYU SET NENSU_TOKAN = 40 WHERE JIGYOSYA_ID = @OP AND CHOSA_NENDO = 2020");
            try
            {
                // concrete (50 years) of 1970 renews in 2020: 100 x 124 / 100000 = 0.124;
                // clay pipe (40 years) of 1970 was due in 2010: 0.062, over the sewer life 50
                DataRow y2020 = Year(P().GetGesuiSuikei3GraphData(2020, ref s1, ref s2, ref s3, false), 2020);
                Is(y2020, "VALUE_NendoSeibi VALUE_TaiyoNensu", 0.124m, 0.00124m);
            }
            finally
            {
                Sql("UPDATE M06_HEIKIN_TANKA_GESUI_KANSYU SET NENSU_TOKAN = 50 WHERE JIGYOSYA_ID = @OP AND CHOSA_NENDO = 2020");
            }
        }

        [Fact]
        public void ShortRenewalPeriodsRepeatEveryPeriod()
        {
            Ins("T602_Bridge_NendoHaaku", "NENDO, MENSEKI_PC", "1960, 1000");
            Ins("T703_Jyosui_KankeiNendoHaaku", "NENDO, HAISUIKAN_100", "2017, 1000");
            Ins("T803_Gesui_KansyuNendoHaaku", "NENDO, CONCRETE", "1970, 100");
            Ins("T805_Gesui_KankeiNendoHaaku", "NENDO, KAKEI_500", "2017, 100");
            const string renewal = "UPDATE M04_HEIKIN_TANKA SET NENSU = {0} WHERE JIGYOSYA_ID = @OP AND CHOSA_NENDO = 2020 AND HEIKIN_TANKA_CD IN ('201', '301', '402', '403')";
            // Sets a renewal period of 3 for the four codes; the finally block restores each
            // code's own period.
            Sql(string.Format(renewal, "3"));
            try
            {
                // renewal periods of bridges, water pipes and sewers set to 3 years: the amount renewed in 2020 comes back
                // in 2023, 2026 and 2029, and in no year between
                Process p = P();
                DataSet[] g = { p.GetBridgeSuikei2GraphData(2020, ref s1, ref s2, ref s3, false), p.GetJyosuiSuikei2GraphData(2020, ref s1, ref s2, ref s3, false),
                    p.GetGesuiSuikei3GraphData(2020, ref s1, ref s2, ref s3, false), p.GetGesuiSuikei5GraphData(2020, ref s1, ref s2, ref s3, false) };
                // The 2020 amounts: bridge 1000 x 425 / 100000, water 1000 x 97 / 100000, and the
                // sewer amounts of the earlier tests.
                decimal[] v = { 4.25m, 0.97m, 0.124m, 0.116m };
                for (int i = 0; i < g.Length; i++)
                {
                    // Ten years from 2020: the value and two blanks three times over, then the
                    // value again in 2029.
                    Assert.Equal(new object[] { v[i], DBNull.Value, DBNull.Value, v[i], DBNull.Value, DBNull.Value, v[i], DBNull.Value, DBNull.Value, v[i] },
                        Enumerable.Range(2020, 10).Select(y => Year(g[i], y)["VALUE_NendoSeibi"]));
                }
            }
            finally
            {
                // 60 for 201, 40 for 301 and 50 for the rest, matching the bridge, water and sewer
                // lives used in the other tests.
                Sql(string.Format(renewal, "CASE HEIKIN_TANKA_CD WHEN '201' THEN 60 WHEN '301' THEN 40 ELSE 50 END"));
            }
        }

        [Fact]
        public void InfrastructureTotalsWithAndWithoutFacilities()
        {
            Ins("T501_Road_Soryo", "IPAN_MENSEKI, JITENHOKOSYA_MENSEKI", "150000, 50000");
            Ins("T502_Road_Keihi", "NENDO, KIZON", "2019, 1000000");
            Ins("T601_Bridge_Soryo", "MENSEKI", "600");
            Ins("T603_Bridge_Keihi", "NENDO, KIZON", "2019, 2000000");
            Ins("T702_Jyosui_KankeiHaaku", "DOSUIKAN_300, HAISUIKAN_100", "1000, 2000");
            Ins("T801_Gesui_Soryo", "ENCHO", "1000");
            Buildings("1, '101', NULL, NULL, 'K1', 2000, NULL, 1000", "2, '112', '201', NULL, 'W1', 1990, NULL, 1000");
            Process p = P();
            // yearly: road 0.56, bridge 0.0448, water 0.0735 + W1 (account 201: 2 in 2020, 3.6 in 2050), sewer 0.0248
            DataSet t = p.GetTotalInfraSuikeiGraphData(2020, 0, 0, 0, 0, ref s1, ref s2);
            // 2019 has road 10 + bridge 20, and the average over 2015..2019 is 30 / 5 = 6.
            Is(Year(t, 2019), "VALUE_KIZON GOKEI VALUE_AVERAGE_KIZON", 30m, 30m, 6m);
            Is(Year(t, 2020), "VALUE_Road VALUE_Bridge VALUE_Jyosuido VALUE_Gesuido GOKEI", 0.56m, 0.0448m, 2.0735m, 0.0248m, 2.7031m);
            Assert.Equal(new[] { 33.724m, 0.8431m }, new[] { s1, s2 });   // 22.4 + 1.792 + (2.94 + 5.6) + 0.992

            // with the public facilities (not W1): K1's renovation 2.5 in 2030
            t = p.GetTotalKokyoInfraSuikeiGraphData(2020, 0, 0, 0, 0, ref s1, ref s2);
            // 0.56 + 0.0448 + 0.0735 + 0.0248 = 0.7031, plus K1's 2.5; W1 has nothing due in 2030.
            Is(Year(t, 2030), "VALUE_Kokyo GOKEI", 2.5m, 3.2031m);
            // VALUE_Kokyo is 0 rather than blank in a year with no facility work.
            Assert.Equal(0m, Year(t, 2020)["VALUE_Kokyo"]);
            // 33.724 + 2.5 for K1.
            Assert.Equal(36.224m, s1);
        }

        [Fact]
        public void PopulationByAgeGroup()
        {
            Ins("T401_JINKO_20SUII", "NENREI_KBN, JINKO_KAKO, JINKO_GENZAI, JINKO_MIRAI", "'00', 1000, 800, 600", "'01', 900, 1000, 700");
            Process p = P();
            DataTable info = p.GetJinkoSyoraiInfoData(2020).Tables[0];
            // Each group gets the lesser of past and present, min(1000, 800) and min(900, 1000);
            // the next column pairs present and future the same way.
            Assert.Equal(new object[] { 800m, 900m }, Col(info, "MIN_KAKO_GENZAI"));
            Assert.Equal(new object[] { 600m, 700m }, Col(info, "MIN_GENZAI_MIRAI"));

            // a row per 5-year group and, up to the next group, one per age with straight-line values
            DataTable g = p.GetJinkoSyoraiGraphData(2020, 5).Tables[0];
            // Ages 0 to 4 come in single years, then the next group at 5.
            Assert.Equal(new object[] { 0m, 1m, 2m, 3m, 4m, 5m }, Col(g, "NENREI"));
            // Row 0 holds group '00' as it is: past 1000, present 800, their lesser 800, and the
            // future 600 in the tooltip.
            Is(g.Rows[0], "X_NENREI VALUE_KAKO VALUE_GENZAI_2 VALUE_MIN_KAKO_GENZAI TOOLTIP_MIRAI", "0～4歳", 1000m, 800m, 800m, 600m);
            // Age 1 lies a fifth of the way to the next group: 1000 - 100 / 5 = 980, 800 + 200 / 5
            // = 840, and 600 + 100 / 5 = 620. The lesser of 980 and 840 is 840, and
            // VALUE_MARK_KAKO is blank on this in-between row.
            Is(g.Rows[1], "VALUE_KAKO VALUE_GENZAI VALUE_MIRAI VALUE_MIN_KAKO_GENZAI VALUE_MARK_KAKO", 980m, 840m, 620m, 840m, DBNull.Value);
            // Group '01' starts at age 5 and shows its own present value of 1000.
            Is(g.Rows[5], "X_NENREI VALUE_GENZAI", "5～9歳", 1000m);
        }
    }
}
