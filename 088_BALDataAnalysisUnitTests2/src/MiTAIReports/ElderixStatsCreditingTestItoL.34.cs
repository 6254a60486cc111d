using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Enum;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Enum;
using jaltaRen.Framework.ContactCenterManagement.HelperClasses;
using jaltaRen.Framework.ContactCenterManagement.HelperMethods;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.Fixtures.TestFixtureItoX;
using jaltaRen.UnitTests.Common.LineItems;
using jaltaRen.UnitTests.Common.Mocks;

using jaltaRen.Framework.Configuration;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
