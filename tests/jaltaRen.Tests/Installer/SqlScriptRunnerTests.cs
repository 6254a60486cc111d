using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Transactions;
using DraleLio.Installer.Core.Actions.RegistryTasks.SqlTasks;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// 298 DraleLio.SqlScriptRunner's work: its tray worker's ApplyDataTableIndexesTask hands
    /// ApplyDataIndexes.sql to SqlExecutionWrapper.RunScript, which takes it from the "Create
    /// Scripts" folder under the server's SqlDir setting and runs it on the server of the
    /// ConnectionString setting. (The task itself reads the installer's GlobalData first, whose WPF
    /// commands Mono can't load, so the wrapper is driven here.) No SQL Server stands here: the
    /// setting points at a local socket that accepts and closes, so the run ends in SqlClient's error.
    /// </summary>
    public class SqlScriptRunnerTests : IDisposable
    {
        private readonly string mSqlDir = Path.Combine(Path.GetTempPath(), "sqlscripts-" + Guid.NewGuid().ToString("N"));
        private readonly TcpListener mServer = new TcpListener(IPAddress.Loopback, 0);
        private int mConnections;

        public SqlScriptRunnerTests()
        {
            Directory.CreateDirectory(Path.Combine(mSqlDir, "Create Scripts"));
            mServer.Start();
            mServer.BeginAcceptTcpClient(Accepted, null);
            SettingsServerWrapper.SetOverride(new Dictionary<string, object>
            {
                { "SqlDir", mSqlDir },
                { "ConnectionString", "Data Source=127.0.0.1," + ((IPEndPoint)mServer.LocalEndpoint).Port + ";Initial Catalog=ZENVAFENData;User ID=sa;Password=x;Connect Timeout=3" }
            });
        }

        private void Accepted(IAsyncResult result)
        {
            try
            {
                var client = mServer.EndAcceptTcpClient(result);
                Interlocked.Increment(ref mConnections);
                client.Close();
                mServer.BeginAcceptTcpClient(Accepted, null);
            }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
        }

        public void Dispose()
        {
            SettingsServerWrapper.SetOverride(null);
            mServer.Stop();
            Directory.Delete(mSqlDir, true);
        }

        [Fact]
        public void TheIndexScriptIsRunOnTheServerOfTheSetting()
        {
            File.WriteAllText(Path.Combine(mSqlDir, "Create Scripts", ApplyDataTableIndexesTask.cAddIndexesToCATrace), "CREATE INDEX IX_A ON A (B)\nGO\n");

            // No ambient transaction that an earlier test's thread left behind (as DataSetUtilTests).
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                Assert.Throws<SqlException>(() => new SqlExecutionWrapper().RunScript(ApplyDataTableIndexesTask.cAddIndexesToCATrace));
            }
            Assert.True(Volatile.Read(ref mConnections) > 0);
        }

        [Fact]
        public void AScriptMissingFromCreateScriptsFailsBeforeAnyConnection()
        {
            File.WriteAllText(Path.Combine(mSqlDir, ApplyDataTableIndexesTask.cAddIndexesToCATrace), "CREATE INDEX IX_A ON A (B)\nGO\n");

            var missing = Assert.Throws<FileNotFoundException>(() => new SqlExecutionWrapper().RunScript(ApplyDataTableIndexesTask.cAddIndexesToCATrace));
            Assert.Equal(Path.Combine(mSqlDir, "Create Scripts", ApplyDataTableIndexesTask.cAddIndexesToCATrace), missing.FileName);
            Assert.Equal(0, Volatile.Read(ref mConnections));
        }
    }
}
