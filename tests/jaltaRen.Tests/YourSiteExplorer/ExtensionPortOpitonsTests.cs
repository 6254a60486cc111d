using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Xunit;
using YourSiteExplorer.Controls;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The extension's port options look the remote computer's addresses up in the background: a
    // lookup that fails (the computer unreachable) empties the address list and gives it back to
    // the user, instead of throwing on the UI thread.
    public class ExtensionPortOpitonsTests
    {
        [Fact]
        public void FailedAddressLookupEmptiesTheListAndReenablesIt()
        {
            using (var options = new ExtensionPortOpitons())
            {
                options.MiTAIBindings.DataSource = new List<string> { "Loading" };
                options.MiTAIBindings.Enabled = false;

                typeof(ExtensionPortOpitons).GetMethod("GetIpAddressWorkCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(options, new object[] { null, new RunWorkerCompletedEventArgs(null, new InvalidOperationException("unreachable"), false) });

                Assert.Null(options.MiTAIBindings.DataSource);
                Assert.True(options.MiTAIBindings.Enabled);
            }
        }
    }
}
