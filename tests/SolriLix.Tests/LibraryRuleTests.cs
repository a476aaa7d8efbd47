/*
 * xUnit tests that fix the behaviour of DBMgrOracle queries, EgLog message levels and EgDbUtility
 * remark splitting. Each database test prepares its own dataset name through NewDataset, connects
 * through Connect, and then uses the TestHelper calls Exec and Count to seed and check rows.
 */
using System.Collections.Generic;
using System.IO;
using EgDbMgrCommon;
using Xunit;
using static SolriLix.Tests.TestHelper;

namespace SolriLix.Tests
{
    public class DBMgrOracleRuleTests
    {
        static DBMgrOracle Connect(string ds)
        {
            NewDataset(ds);
            var db = new DBMgrOracle(UID, PW, Server);
            // A failed connection stops the test here, not inside the query under test.
            Assert.True(db.MakeOracleConnection());
            return db;
        }

        [Fact]
        public void GetMaxRefnum_EmptyTable_IsZero()
        {
            // On a table with no rows, the maximum reference number comes back as the string "0".
            Assert.Equal("0", Connect("RL1").GetMaxRefnum("RL1_WEH_HDR"));
        }

        [Fact]
        public void IsStringItemExisted_FindsOnlyTheValue()
        {
            var db = Connect("RL2");
            Exec("insert into rl2_weh_hdr (refnum, well_id) values (1, '177154000100')");
            Assert.True(db.IsStringItemExisted("WELL_ID", "177154000100", "RL2", "_WEH_HDR"));
            Assert.False(db.IsStringItemExisted("WELL_ID", "177154000200", "RL2", "_WEH_HDR"));
        }

        [Fact]
        public void DeleteExistingRecord_TouchesOnlyTheGroup()
        {
            var db = Connect("RL3");
            Exec("insert into rl3_weh_hdr (refnum) values (1), (2); insert into rl3_well_hdr (refnum) values (1)");
            // Only the WEH row with refnum 1 is deleted: refnum 2 in the same table and the
            // well_hdr row that shares refnum 1 both stay.
            db.DeleteExistingRecord(new OOSA_IO().GetDSPrefix(EgDbMgrCommon.CommonType.LoadType.OOSA), "RL3", "WEH", 1);
            Assert.Equal(0, Count("rl3_weh_hdr", "refnum = 1"));
            Assert.Equal(1, Count("rl3_weh_hdr", "refnum = 2"));
            Assert.Equal(1, Count("rl3_well_hdr", "refnum = 1"));
        }

        [Fact]
        public void GetIntItem_NoRow_LeavesValue()
        {
            int value = 7;
            // The table is empty, so no value is read and the ref argument keeps its earlier 7.
            Connect("RL4").GetIntItem("MAX(REC_SEQ) ", "RL4_WEH_DRLG", " where REFNUM=1", ref value);
            Assert.Equal(7, value);
        }

        [Fact]
        public void MakeOracleConnection_Refused_IsFalse()
        {
            Assert.False(new DBMgrOracle(UID, "wrong", Server).MakeOracleConnection());
        }
    }

    public class EgLogAndUtilityRuleTests
    {
        [Fact]
        public void LogMsg_LevelZero_OnlyWithDiagnostics()
        {
            string folder = NewFolder();
            // The path is set through one EgLog instance, and the test expects a second instance
            // to write RULE.LOG there.
            new EgLog(false, "RULE", "LOG").UserPath = folder;
            var log = new EgLog(true, "RULE", "LOG");
            log.LogMsg("hidden", 0);
            log.LogMsg("always", 1);
            log.Diagnostics = true;
            log.LogMsg("shown", 0);
            Assert.Equal(new[] { "always", "shown" }, File.ReadAllLines(Path.Combine(folder, "RULE.LOG")));
        }

        [Theory]
        [InlineData("abc", new[] { "abc" })]
        [InlineData("abcde", new[] { "abcde", "" })]
        [InlineData("abcdefg", new[] { "abcde", "fg" })]
        public void SplitRemarks_CutsIntoPiecesOfSize(string text, string[] pieces)
        {
            List<string> result;
            new EgDbUtility().SplitRemarks(text, 5, out result);
            Assert.Equal(pieces, result);
        }
    }
}
