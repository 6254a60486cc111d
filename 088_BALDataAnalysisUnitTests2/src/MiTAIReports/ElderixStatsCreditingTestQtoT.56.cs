using ExceptionHandling;

using NUnit.Framework;

using jaltaRen.Framework.ContactCenterManagement.Controller.MediaServer.Controller.Abstract;
using jaltaRen.Framework.ContactCenterManagement.Controller.Selective.Controller.MiTAI;
using jaltaRen.Framework.ContactCenterManagement.Utility.MiTAI;

using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
    }
}
