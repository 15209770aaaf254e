/*
 * Integration tests of EntityService against a live database, obtained from the "ConnectionString"
 * setting with the database name "kokyosuikei". The rows live in M09_SYOKANKA under the test
 * operator ID Op, and every query filters on that ID. Connect, Param and Read keep each test
 * short. The update test deletes its rows before it starts and again when it ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Torlafen.Framework2010.Entity;
using Xunit;

namespace Kokyosuikei.Tests
{
    /// <summary>WcfBase as a service derives from it, giving the EntityService for a database.</summary>
    public class TestService : Torlafen.Framework2010.WcfBase.WcfBase
    {
    }

    public class EntityServiceTests
    {
        /// <summary>
        /// Every insert, read and delete here filters on this operator ID, so the tests touch only
        /// their own rows.
        /// </summary>
        private const string Op = "TEST_ES";

        private static EntityService Connect()
        {
            return new TestService().GetEntity("ConnectionString", "kokyosuikei");
        }

        private static List<DbParameter> Param(EntityService entity, string name, object value)
        {
            // The parameter comes from the entity so that it matches the connection's provider.
            DbParameter p = entity.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            return new List<DbParameter> { p };
        }

        private static DataTable Read(EntityService entity)
        {
            // The table is named after the database table; the Update tests pass tables named this
            // way.
            DataTable table = new DataTable("M09_SYOKANKA");
            // Ordered by code, so row 1 is always code "02".
            entity.Select(table, "SELECT * FROM M09_SYOKANKA WHERE JIGYOSYA_ID = @J ORDER BY SYOKANKA_CD", Param(entity, "@J", Op));
            return table;
        }

        [Fact]
        public void GetEntityPutsTheDatabaseNameIntoTheConfiguredString()
        {
            TestService service = new TestService();
            // SELECT DATABASE() returns the current schema, which proves the name was put into the
            // connection string.
            Assert.Equal("kokyosuikei", service.GetEntity("ConnectionString", "kokyosuikei").ExecuteScalar("SELECT DATABASE()", null));
            // a later call with another database connects to that one
            Assert.Equal("information_schema", service.GetEntity("ConnectionString", "information_schema").ExecuteScalar("SELECT DATABASE()", null));
        }

        [Fact]
        public void UpdateInsertsThenModifiesAndRollbackLeavesNothing()
        {
            EntityService entity = Connect();
            // Removes rows left by an earlier failed run; SqlDelete also runs other non-query
            // statements elsewhere.
            entity.SqlDelete("DELETE FROM M09_SYOKANKA WHERE JIGYOSYA_ID = @J", Param(entity, "@J", Op));

            DataSet ds = new DataSet();
            DataTable table = Read(entity);
            ds.Tables.Add(table);
            // The values follow the column order that Select read from the table.
            table.Rows.Add(Op, 2024m, "01", "総務課", DateTime.Today, "T", DateTime.Today, "T");
            table.Rows.Add(Op, 2024m, "02", "建設課", DateTime.Today, "T", DateTime.Today, "T");
            // Update returns one count per table: 2 inserted rows in the single table.
            Assert.Equal(new[] { 2 }, entity.Update(ds));

            // A second Update of the same DataSet must send an update for this row and must not
            // insert both again; the count of 2 below checks that.
            table.Rows[1]["SYOKANKA_NAME"] = "土木課";
            entity.Update(ds);
            DataTable read = Read(entity);
            Assert.Equal(2, read.Rows.Count);
            Assert.Equal("土木課", read.Rows[1]["SYOKANKA_NAME"]);
            // COUNT(*) can come back as different integer types, and Convert.ToInt64 accepts any
            // of them.
            Assert.Equal(2L, Convert.ToInt64(entity.ExecuteScalar("SELECT COUNT(*) FROM M09_SYOKANKA WHERE JIGYOSYA_ID = @J", Param(entity, "@J", Op))));

            entity.BeginTransaction();
            entity.SqlDelete("DELETE FROM M09_SYOKANKA WHERE JIGYOSYA_ID = @J", Param(entity, "@J", Op));
            // Inside the transaction the same entity sees the delete; the rollback brings both
            // rows back.
            Assert.Empty(Read(entity).Rows);
            entity.Rollback();
            Assert.Equal(2, Read(entity).Rows.Count);

            // This final delete, outside any transaction, cleans up.
            entity.SqlDelete("DELETE FROM M09_SYOKANKA WHERE JIGYOSYA_ID = @J", Param(entity, "@J", Op));
            Assert.Empty(Read(entity).Rows);
        }

        [Fact]
        public void ErrorPathsThrow()
        {
            EntityService entity = Connect();
            // Select rejects a null parameter list, while ExecuteScalar and SqlDelete accept null.
            Assert.Throws<ArgumentNullException>(() => entity.Select(new DataTable(), "SELECT * FROM M09_SYOKANKA", null));
            Assert.Throws<ArgumentNullException>(() => entity.Update((DataSet)null));
            // A DataSet with no tables is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => entity.Update(new DataSet()));
            // Commit without BeginTransaction is invalid.
            Assert.Throws<InvalidOperationException>(() => entity.Commit());
            Assert.ThrowsAny<DbException>(() => entity.ExecuteScalar("SELECT * FROM NO_SUCH_TABLE", null));

            // a table without key information: the command builder fails, and the transaction Update began is rolled back
            entity.SqlDelete("CREATE TABLE IF NOT EXISTS TEST_NO_KEY (A INT)", null);
            DataSet noKey = new DataSet();
            noKey.Tables.Add("TEST_NO_KEY").Columns.Add("A", typeof(int));
            // The row is accepted and then changed, so it is Modified, and saving it needs an
            // update command, which requires key information.
            noKey.Tables[0].Rows.Add(1).AcceptChanges();
            noKey.Tables[0].Rows[0]["A"] = 2;
            Assert.Throws<InvalidOperationException>(() => entity.Update(noKey));
            // IsTransaction is false afterwards, which shows the transaction was rolled back.
            Assert.False(entity.IsTransaction);
            entity.SqlDelete("DROP TABLE TEST_NO_KEY", null);
        }
    }
}
