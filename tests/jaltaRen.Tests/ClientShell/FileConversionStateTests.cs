using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using jaltaRen.WinForms.Wizards;
using jaltaRen.WinForms.Wizards.States;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    /// <summary>
    /// The file conversion wizard's state: when the conversion's service call throws in the
    /// background worker, the completion it raises reports the failure.
    /// </summary>
    public class FileConversionStateTests
    {
        [Fact]
        public void A_conversion_whose_service_call_throws_completes_with_errors()
        {
            using (var ui = new Control())
            {
                var state = new FileConversionState { SyncObject = ui };
                TaskCompleteEventArgs completed = null;
                state.CompleteProcessFileConversion += (sender, e) => completed = e;

                typeof(FileConversionState).GetMethod("conversionWorker_RunWorkerCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(state, new object[] { null, new RunWorkerCompletedEventArgs(null, new TimeoutException("no reply from the server"), false) });

                Assert.True(completed.HasErrors);
                Assert.Contains("no reply from the server", completed.Errors);
            }
        }
    }
}
