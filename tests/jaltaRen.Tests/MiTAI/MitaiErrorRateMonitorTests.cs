using System;
using System.Threading;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;
using Xunit;

namespace jaltaRen.Tests.MiTAI
{
    public class MitaiErrorRateMonitorTests
    {
        // Tracking switched on after Start (as the collector and softphone nodes do) still gets
        // its error rate checked: 20 failures out of 20 results raise the error event.
        [Fact]
        public void TrackingSwitchedOnAfterStartStillChecksTheErrorRate()
        {
            var pbx = new MitaiPbxConnection(Guid.NewGuid(), "10.0.0.1", null, 1);
            var monitor = new ShortWaitErrorRateMonitor(pbx);
            var raised = new ManualResetEvent(false);
            monitor.MiTAIError += (sender, e) => raised.Set();
            try
            {
                monitor.Start();
                Thread.Sleep(200);
                monitor.ErrorTrackingEnabled = true;
                for (int i = 0; i < 20; i++)
                {
                    monitor.HandleCommandResult(MITAI_RETURN_CODE.SXERR_FAIL, Guid.NewGuid(), false);
                }

                Assert.True(raised.WaitOne(TimeSpan.FromSeconds(5)));
            }
            finally
            {
                monitor.Finished = true;
            }
        }

        private class ShortWaitErrorRateMonitor : MitaiErrorRateMonitor
        {
            public volatile bool Finished;

            public ShortWaitErrorRateMonitor(MitaiPbxConnection pbx) : base(pbx, false)
            {
            }

            protected override void PerformErrorRateWait()
            {
                // Ends the checker thread once the test is over.
                if (Finished)
                {
                    throw new OperationCanceledException();
                }
                Thread.Sleep(20);
            }
        }
    }
}
