/*
 * Runs against the live database named by the configured connection string, using the operator id
 * J so that only the tests' own rows are touched. The constructor clears J's rows before each test
 * through Dispose, and xUnit calls Dispose again after it. SeedX702 writes three known X702 keys,
 * and Rows counts what Fill reads back for one key. The tests check the counts that TableDelete's
 * Delete, DeleteExcept and AllDelete return and which rows remain afterwards. They also check that
 * the X201, X702 and X703 sets save rows and read them back.
 */
using System;
using System.Configuration;
using Kokyosuikei.Entity.Table;
using Torlafen.Framework2010.Entity;
using Xunit;

namespace Kokyosuikei.Tests
{
    /// <summary>004 against MariaDB: TableDelete, and the X201/X702/X703 sets saved and read back.</summary>
    public class TableDeleteTests : IDisposable
    {
        /// <summary>
        /// Every row the tests write uses this operator id, and Dispose deletes only rows with it,
        /// so other data in the same tables is left alone.
        /// </summary>
        private const string J = "TEST_TD";
        private const string X702 = "X702_Jyosui_KankeiHaaku";
        private readonly EntityService entity = new EntityService();

        public TableDeleteTests()
        {
            // As the program does: the configured string is a template whose {0} is the database.
            entity.InitializeEntityService(string.Format(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString, "kokyosuikei"), "MySqlConnector");
            // Clearing first removes rows left by an earlier run that stopped before its cleanup;
            // xUnit builds a new instance for each test, so this runs before every test.
            Dispose();
        }

        public void Dispose()
        {
            // Covers each table the tests write, deleting only operator J's rows.
            foreach (string t in new[] { "X201_KOKYO_HAAKU", X702, "X703_Jyosui_KankeiNendoHaaku" })
                entity.SqlDelete("DELETE FROM " + t + " WHERE JIGYOSYA_ID = '" + J + "'", null);
        }

        /// <summary>Writes X702 rows (J, 01, 2020), (J, 01, 2021), (J, 02, 2020).</summary>
        private void SeedX702()
        {
            var ds = new X702_Jyosui_KankeiHaaku(entity);
            foreach (var k in new[] { Tuple.Create("01", 2020m), Tuple.Create("01", 2021m), Tuple.Create("02", 2020m) })
            {
                var r = ds._X702_Jyosui_KankeiHaaku.NewX702_Jyosui_KankeiHaakuRow();
                r["JIGYOSYA_ID"] = J; r["KANRI_SYUBETSU_CD"] = k.Item1; r["CHOSA_NENDO"] = k.Item2; r["KOSIN_ID"] = "T";
                ds._X702_Jyosui_KankeiHaaku.AddX702_Jyosui_KankeiHaakuRow(r);
            }
            // The single entry means the set holds one table, and 3 means all three new rows were
            // saved.
            Assert.Equal(new[] { 3 }, entity.Update(ds));
        }

        private int Rows(string k, decimal c)
        {
            // Fill returns how many rows it read for the key, so each seeded key gives 1 until it
            // is deleted and 0 after.
            return new X702_Jyosui_KankeiHaaku(entity).Fill(J, k, c);
        }

        [Fact]
        public void KeyedDeleteLeavesOtherKeys()
        {
            SeedX702();
            // With all three keys given, only the (01, 2020) row matches.
            Assert.Equal(1, new TableDelete().Delete(entity, X702, J, "01", 2020));
            Assert.Equal(new[] { 0, 1, 1 }, new[] { Rows("01", 2020), Rows("01", 2021), Rows("02", 2020) });
            // An empty code drops that condition: every 2020 row of the operator goes.
            Assert.Equal(1, new TableDelete().Delete(entity, X702, J, string.Empty, 2020));
            Assert.Equal(new[] { 1, 0 }, new[] { Rows("01", 2021), Rows("02", 2020) });
        }

        [Fact]
        public void DeleteExceptKeepsNamedTypeAndYear()
        {
            SeedX702();
            // Removes J's rows that do not match both 01 and 2020, which are (01, 2021) and (02,
            // 2020), giving 2.
            Assert.Equal(2, new TableDelete().DeleteExcept(entity, X702, J, "01", 2020));
            Assert.Equal(new[] { 1, 0, 0 }, new[] { Rows("01", 2020), Rows("01", 2021), Rows("02", 2020) });
        }

        [Fact]
        public void AlterTableVer2014LeavesATableThatHasTheColumns()
        {
            // M01_JIGYOSYA already has the 2014 columns, so the given ALTER is not run.
            Assert.True(new TableDelete().isExistColumn(entity, "M01_JIGYOSYA", "JICHITAI_CD"));
            // A return of 0 means no ALTER statement ran.
            Assert.Equal(0, new Kokyosuikei.Entity.Master.AlterTable().Ver2014(entity));
            // The test relies on the database already holding operator J0001 with this code, and
            // checks that the row is unchanged.
            Assert.Equal("999999", entity.ExecuteScalar("SELECT JICHITAI_CD FROM M01_JIGYOSYA WHERE JIGYOSYA_ID = 'J0001'", null));
        }

        [Fact]
        public void MissingTableGivesZero()
        {
            var td = new TableDelete();
            // A table that does not exist gives 0 from each of the three methods rather than an
            // exception.
            Assert.Equal(0, td.Delete(entity, "NO_SUCH_TABLE", J, "01", 2020));
            Assert.Equal(0, td.DeleteExcept(entity, "NO_SUCH_TABLE", J, "01", 2020));
            Assert.Equal(0, td.AllDelete(entity, "NO_SUCH_TABLE"));
        }

        [Fact]
        public void FormatSetsSaveAndFillBack()
        {
            var x201 = new X201_KOKYO_HAAKU(entity);
            foreach (decimal no in new[] { 2m, 1m })
            {
                var r = x201._X201_KOKYO_HAAKU.NewX201_KOKYO_HAAKURow();
                r.JIGYOSYA_ID = J; r.KANRI_SYUBETSU_CD = "01"; r.CHOSA_NENDO = 2020; r.NO = no; r.NUMBER_BACKCOLOR = 100 + no;
                x201._X201_KOKYO_HAAKU.AddX201_KOKYO_HAAKURow(r);
            }
            entity.Update(x201);
            SeedX702();
            var x703 = new X703_Jyosui_KankeiNendoHaaku(entity);
            var row = x703._X703_Jyosui_KankeiNendoHaaku.NewX703_Jyosui_KankeiNendoHaakuRow();
            // Uses the same key as one of the seeded X702 rows.
            row["JIGYOSYA_ID"] = J; row["KANRI_SYUBETSU_CD"] = "01"; row["CHOSA_NENDO"] = 2020m; row["NENDO"] = 1990m; row["HAISUIKAN_KEI_FORECOLOR"] = 255m;
            x703._X703_Jyosui_KankeiNendoHaaku.AddX703_Jyosui_KankeiNendoHaakuRow(row);
            entity.Update(x703);

            var r201 = new X201_KOKYO_HAAKU(entity);
            Assert.Equal(2, r201.Fill(J, "01", 2020));
            Assert.Equal(1m, r201._X201_KOKYO_HAAKU[0].NO);
            Assert.Equal(102m, r201._X201_KOKYO_HAAKU[1].NUMBER_BACKCOLOR);
            var r702 = new X702_Jyosui_KankeiHaaku(entity);
            // Reads back the seeded (01, 2021) row.
            Assert.Equal(1, r702.Fill(J, "01", 2021));
            Assert.Equal("T", r702._X702_Jyosui_KankeiHaaku[0]["KOSIN_ID"]);
            var r703 = new X703_Jyosui_KankeiNendoHaaku(entity);
            Assert.Equal(1, r703.Fill(J, "01", 2020));
            Assert.Equal(255m, r703._X703_Jyosui_KankeiNendoHaaku[0]["HAISUIKAN_KEI_FORECOLOR"]);

            // The keyed Delete each set offers (Process calls it before re-saving).
            Assert.Equal(2, r201.Delete(J, "01", 2020));
            Assert.Equal(1, r703.Delete(J, "01", 2020));
            // A sum of 0 means neither set has rows left for the key.
            Assert.Equal(0, r201.Fill(J, "01", 2020) + r703.Fill(J, "01", 2020));
        }
    }
}
