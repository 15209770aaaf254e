/*
 * Prepares the database once for the Process test collection. It sets the static context that
 * Process reads and deletes every TEST_P row from the listed tables. It then copies the sample
 * operator's settings and unit-price template rows to TEST_P and has Process build the survey
 * year's unit prices from them. UseContext has to run before any Process call, because Process
 * takes DBFile and the rest of its context from static fields. Execute is the only path for SQL
 * here and in the tests, and it binds @OP to TEST_P on every statement.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Kokyosuikei.Wcf;
using Torlafen.Framework2010.Entity;
using Xunit;

namespace Kokyosuikei.Tests
{
    /// <summary>
    /// Process keeps its context in static fields, so every test that calls it runs in this one collection.
    /// </summary>
    [CollectionDefinition("Process")]
    public class ProcessCollection : ICollectionFixture<ProcessFixture>
    {
    }

    /// <summary>
    /// A test operator with the sample operator's settings and unit-price templates (db/seed.sql),
    /// and the unit prices of the survey year carried forward by Process itself.
    /// </summary>
    public class ProcessFixture
    {
        public const string Op = "TEST_P";
        public const string Kanri = "001";
        public const decimal Nendo = 2020;

        /// <summary>
        /// These tables are cleared of Op rows before setup. The tests clear only the names
        /// starting with T before each test, so rows in the other tables last from test to test,
        /// among them the unit prices written here.
        /// </summary>
        public static readonly string[] Tables = {
            "T101_SAINYU", "T102_SAISYUTSU", "T103_ZAISEI_SONOTA", "T201_KOKYO_HAAKU", "T202_KOKYO_FUTU_TOSHI", "T203_KOKYO_BYOIN_TOSHI",
            "T204_KOKYO_SONOTA", "T301_JINKO", "T302_JINKO_SONOTA", "T401_JINKO_20SUII", "T501_Road_Soryo", "T502_Road_Keihi",
            "T601_Bridge_Soryo", "T602_Bridge_NendoHaaku", "T603_Bridge_Keihi", "T701_Jyosui_Soryo", "T702_Jyosui_KankeiHaaku",
            "T703_Jyosui_KankeiNendoHaaku", "T704_Jyosui_Keihi", "T801_Gesui_Soryo", "T802_Gesui_KansyuHaaku",
            "T803_Gesui_KansyuNendoHaaku", "T804_Gesui_KankeiHaaku", "T805_Gesui_KankeiNendoHaaku", "T806_Gesui_Keihi",
            "X01_INPUT_STATE", "X101_SAINYU", "X102_SAISYUTSU", "X103_SAISYUTSU_KEIHI", "X201_KOKYO_HAAKU", "X202_KOKYO_FUTU_TOSHI",
            "X203_KOKYO_BYOIN_TOSHI", "X301_JINKO", "X401_JINKO_20SUII", "X501_Road_Soryo", "X502_Road_Keihi", "X601_Bridge_Soryo",
            "X602_Bridge_NendoHaaku", "X603_Bridge_Keihi", "X604_Bridge_NendoMenHaaku", "X701_Jyosui_Soryo", "X702_Jyosui_KankeiHaaku",
            "X703_Jyosui_KankeiNendoHaaku", "X704_Jyosui_Keihi", "X801_Gesui_Soryo", "X802_Gesui_KansyuHaaku",
            "X803_Gesui_KansyuNendoHaaku", "X804_Gesui_KankeiHaaku", "X805_Gesui_KankeiNendoHaaku", "X806_Gesui_Keihi",
            "G01_GRAPH_PROPERTY", "G02_GRAPH_COLOR", "M03_TANKA", "M04_HEIKIN_TANKA", "M05_HEIKIN_TANKA_JYOSUI",
            "M06_HEIKIN_TANKA_GESUI_KANSYU", "M07_HEIKIN_TANKA_GESUI_KANKEI", "M08_HEIKIN_TANKA_BRIDGE", "M09_SYOKANKA", "M91_HANYO" };

        public ProcessFixture()
        {
            // The context goes first, since GetEntity is given the DBFile that UseContext sets.
            UseContext();
            EntityService entity = new Process().GetEntity(Process.connectionString, Process.DBFile);
            // Clearing first lets setup run again on a database that still holds TEST_P rows from
            // an earlier run, so the copies below do not land next to leftovers.
            foreach (string table in Tables)
            {
                Execute(entity, "DELETE FROM " + table + " WHERE JIGYOSYA_ID = @OP");
            }
            // the sample operator's settings and templates, copied to the test operator (one connection)
            entity.BeginTransaction();
            foreach (string table in new[] { "M91_HANYO", "M03_TANKA", "M04_HEIKIN_TANKA", "M05_HEIKIN_TANKA_JYOSUI",
                "M06_HEIKIN_TANKA_GESUI_KANSYU", "M07_HEIKIN_TANKA_GESUI_KANKEI", "M08_HEIKIN_TANKA_BRIDGE" })
            {
                // The source rows belong to operator J0001 with CHOSA_NENDO 9999. The UPDATE
                // rewrites the operator on the copy, so the INSERT adds the rows under TEST_P and
                // leaves the source rows as they were. The DROP frees the name TMP_COPY for the
                // next table.
                Execute(entity, "CREATE TEMPORARY TABLE TMP_COPY AS SELECT * FROM " + table + " WHERE JIGYOSYA_ID = 'J0001' AND CHOSA_NENDO = 9999");
                Execute(entity, "UPDATE TMP_COPY SET JIGYOSYA_ID = @OP");
                Execute(entity, "INSERT INTO " + table + " SELECT * FROM TMP_COPY");
                Execute(entity, "DROP TEMPORARY TABLE TMP_COPY");
            }
            entity.Commit();
            // This runs after the commit, so Process reads the copied templates. If it reports
            // anything but NoError, the fixture fails and so does every test in the collection.
            Assert.Equal(Process.UpdateError.NoError, new Process().UpdateTankaAllData(Nendo, "SETUP"));
        }

        /// <summary>The context a screen sets before calling Process.</summary>
        public static void UseContext()
        {
            // These fields are static, so a value set here holds for every Process instance until
            // it is changed. The tests call this again before each new Process.
            Process.DBFile = "kokyosuikei";
            Process.jigyosyaID = Op;
            Process.kanriSyubetsuID = Kanri;
            Process.chosaNendo = Nendo;
        }

        public static int Execute(EntityService entity, string sql)
        {
            // Every statement passes through SqlDelete with this single @OP parameter, whether it
            // deletes, inserts, updates or creates a table. The SQL text therefore names the
            // operator only as @OP, and the int result is passed back unchanged.
            DbParameter op = entity.CreateParameter();
            op.ParameterName = "@OP";
            op.Value = Op;
            return entity.SqlDelete(sql, new List<DbParameter> { op });
        }
    }
}
