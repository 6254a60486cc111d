using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;

using jaltaRen.Framework.Configuration;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
