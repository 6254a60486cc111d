using System;
using System.Collections.Generic;
using ComAdminStrong;
using DraleLio.Installer.Core.Actions;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.ComAdmin;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// A deployment Retry runs the same task object again: a start that fails once and then
    /// succeeds must leave the task without errors.
    /// </summary>
    public class ComPlusRetryTests
    {
        private class FailsOnceCatalog : ICOMAdminCatalog, ICOMAdminCatalogFactory
        {
            private int mCalls;

            public ICOMAdminCatalog Create() => this;

            public void StartApplication(string bstrApplIdOrName)
            {
                if (mCalls++ == 0)
                {
                    throw new InvalidOperationException("The application is busy.");
                }
            }

            public void ShutdownApplication(string bstrApplIdOrName) { }
        }

        [Fact]
        public void ASuccessfulRetryClearsTheEarlierFailure()
        {
            var task = new StartComPlus(new FailsOnceCatalog())
            {
                Parameters = new List<TaskParameter> { new TaskParameter("comPlusAppName", "jaltaRen Enterprise") }
            };

            task.Process();
            Assert.True(task.HasErrors);

            task.Process();
            Assert.False(task.HasErrors);
        }
    }
}
