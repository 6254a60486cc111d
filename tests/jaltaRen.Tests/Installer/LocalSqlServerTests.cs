using System.Net;
using DraleLio.Installer.Core.Actions.SqlTasks;
using DraleLio.Installer.Core.Utilities.Wrappers;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// ExecuteSqlCreateScriptsTask asks SqlExecutionWrapper.IsLocal whether the SQL server named in
    /// the connection runs on this machine; a local one gets its name rewritten to "." in
    /// ExecuteSqlTask.ServerName and its database created on this machine's disk.
    /// </summary>
    public class LocalSqlServerTests
    {
        [Fact]
        public void OnlyThisHostsOwnNameCountsAsLocal()
        {
            string host = Dns.GetHostName();
            string before = ExecuteSqlTask.ServerName;
            try
            {
                ExecuteSqlTask.ServerName = "unchanged";
                Assert.False(new SqlExecutionWrapper().IsLocal(host + "2\\SQLEXPRESS"));
                Assert.Equal("unchanged", ExecuteSqlTask.ServerName);

                Assert.True(new SqlExecutionWrapper().IsLocal(host + "\\SQLEXPRESS"));
                Assert.Equal(".\\SQLEXPRESS", ExecuteSqlTask.ServerName);
            }
            finally
            {
                ExecuteSqlTask.ServerName = before;
            }
        }
    }
}
