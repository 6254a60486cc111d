/*
 * Two NUnit tests for the call-scenario fixture. The first sets up agents, a queue and a
 * FreeSwitch media server, then injects the records stored under the test's name. It waits for the
 * media server's event buffer and then validates the conversation segments it produced. The second
 * checks that a timestamp written under one culture parses back unchanged under another.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest: OffboardTesterBase
    {
        [Test]
        public void CDR_NoQueueForAgentAnswer()
        {
            UseNodeAs(2, "10.0.100.17", "", 0, 0);
            UseAgentAs(fsAgent1, "6321", "6321");
            UseAgentAs(fsAgent2, "201", "201");
            UseAgentAs(fsAgent3, "202", "202");
            UseQueueAs(fsQueue1, "7202", "7202");

           ((MediaServer)fsMedia1).EventBufferDueTime = 1000;
            ((MediaServer)fsMedia1).PBXType = PbxType.FreeSwitch;

            string testName = MethodBase.GetCurrentMethod().Name;
            InjectRecords(testName, 2);
            // Waits the 1000 ms buffer due time plus a 300 ms margin (1300 ms) before the summary
            // is read.
            Thread.Sleep(((MediaServer)fsMedia1).EventBufferDueTime + 300);

            IEnumerable<ConversationDetailSegment> records = GetConversationSummary();

            CDR_NoQueueForAgentAnswer_CDRValidation(testName, records);
        }


        [Test]
        public void CDR_NotesTimestampInRegionalSettings()
        {
            string originalCultureName = "en-IN";
            string otherCultureName = "en-US";

            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(originalCultureName);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(originalCultureName);

            DateTime dtOriginal = DateTime.Now;
            // The fixed pattern drops fractional seconds, so the assert compares formatted strings
            // rather than DateTime values.
            string strDateOriginal = dtOriginal.ToString("yyyy-MM-dd HH:mm:ss");

            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(otherCultureName);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(otherCultureName);

            DateTime dtReverse;
            // On failure TryParse leaves DateTime.MinValue, which the assert checks for instead of
            // the return value.
            DateTime.TryParse(strDateOriginal, out dtReverse);

            Assert.IsTrue(dtReverse != DateTime.MinValue && dtReverse.ToString("yyyy-MM-dd HH:mm:ss").Equals(strDateOriginal),
                string.Format("CDR_NotesTimestampInRegionalSettings Expected [{0}] was [{1}]", strDateOriginal, dtReverse));
        }

    }
}
