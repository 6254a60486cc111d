using System.Collections.Generic;
using System.Reflection;
using DraleLio.Installer.Core.Actions.SqlTasks;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// ExecuteSqlTask runs the change scripts in the order its SortList gives, and records each
    /// script's version as the schema version, so the order must be the versions' order.
    /// </summary>
    public class ChangeScriptOrderTests
    {
        [Fact]
        public void ChangeScriptsAreSortedByVersion()
        {
            var sortList = typeof(ExecuteSqlTask).GetMethod("SortList", BindingFlags.NonPublic | BindingFlags.Instance);
            var scripts = new List<string> { "10.2.10184.982.sql", "5.10.0.0.sql", "10.2.9000.0.sql", "5.6.0.0.sql" };

            var sorted = (List<string>)sortList.Invoke(new ExecuteSqlTask(null, null, null), new object[] { scripts });

            Assert.Equal(new[] { "5.6.0.0.sql", "5.10.0.0.sql", "10.2.9000.0.sql", "10.2.10184.982.sql" }, sorted);
        }
    }
}
