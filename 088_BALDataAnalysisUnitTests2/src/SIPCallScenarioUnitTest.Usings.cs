using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using System.Collections.Concurrent;
using System.Dynamic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
    }
}
