/*
 * These tests run the database updater program as a separate Mono process against a private copy
 * of the install folder. They compare the Resources database before a run, after one run and after
 * a second run.
 */
using System.Data;
using System.IO;
using System.Linq;
using GARSAVO.LM.LocalDataProviders.Access;
using Xunit;

namespace GARSAVO.LM.Tests
{
    [Collection("Server stand-in")]
    public class UpdaterTests
    {
        /// <summary>
        /// Because of the Collection attribute, xUnit passes the collection's shared fixture to
        /// this constructor.
        /// </summary>
        public UpdaterTests(ServerStandIn server)
        {
            TestEnvironment.Init();
        }

        private static DataTable Resources(string dir)
        {
            // Ordering by _ID lets two reads be compared row by row.
            return AccessSqlHelper.Query("Data Source=" + Path.Combine(dir, "Databases", "Resources.EDBC"), "SELECT [_ID], [_NAME], [_UPDATETIME] FROM TB_RESOURCES ORDER BY [_ID]");
        }

        [Fact]
        public void DatabaseUpdaterBringsTheServersChangesOnce()
        {
            string dir = TestEnvironment.CopyInstall();
            Assert.Empty(Resources(dir).Select("_ID = 3011"));
            // RunToEnd asserts that the updater exits with code 0 within 60 seconds.
            TestEnvironment.RunToEnd(dir, "GARSAVO.LM.DBUpdate.exe");

            DataTable first = Resources(dir);
            Assert.Contains("数一数", first.Select("_ID = 3011")[0]["_NAME"].ToString());
            Assert.Contains("修订版", first.Select("_ID = 3005")[0]["_NAME"].ToString());
            Assert.Single(AccessSqlHelper.Query("Data Source=" + Path.Combine(dir, "Databases", "Resources.EDBC"), "SELECT * FROM TB_DIRECTORYRESOURCES WHERE [_RESOURCEID] = 3011").Rows);
            Assert.Single(AccessSqlHelper.Query("Data Source=" + Path.Combine(dir, "Databases", "Basics.EDBC"), "SELECT * FROM TB_RESOURCESADDR WHERE [_ID] = 3011").Rows);

            // A second run must leave every row's ID, name and update time as the first run left
            // them. The comparison below joins each row's values into one string.
            TestEnvironment.RunToEnd(dir, "GARSAVO.LM.DBUpdate.exe");
            DataTable second = Resources(dir);
            Assert.Equal(first.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)), second.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }
    }
}
