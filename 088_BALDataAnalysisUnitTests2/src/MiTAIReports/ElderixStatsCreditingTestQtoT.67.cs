using BAL.DataAnalysis;
using Framework.Common;
using Framework.ContactCenterManagement;
using NUnit.Framework;
using System.Dynamic;
using UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {

    }
}
