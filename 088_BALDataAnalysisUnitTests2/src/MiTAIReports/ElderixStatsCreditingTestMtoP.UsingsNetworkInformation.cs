using System.Net.NetworkInformation;

using System.Dynamic;
using ZENVAFEN = jaltaRen.Framework.ContactCenterManagement;

using Microsoft.CSharp.RuntimeBinder;


using NUnit.Framework;
using System.Runtime.Remoting.Messaging;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP: ElderixStatsCreditingParent
    {



    }
}
