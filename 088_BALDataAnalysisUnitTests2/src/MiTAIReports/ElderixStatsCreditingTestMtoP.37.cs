using System.Dynamic;
using jaltaRen.BAL.DataAnalysis;

using jaltaRen.Framework.ContactCenterManagement.ActivityType;
using NUnit.Framework;
using System.Collections.Concurrent;

using jaltaRen.BAL.DataAnalysis.MiTAIReports;
using BAL.DataAnalysis.UnitTests2.HelperClasses;
using BAL.DataAnalysis.UnitTests2.CommonClasses;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }
}
