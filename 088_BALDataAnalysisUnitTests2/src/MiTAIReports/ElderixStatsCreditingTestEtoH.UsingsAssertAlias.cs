using BAL.DataAnalysis;
using Microsoft.CSharp.RuntimeBinder;
using NUnit.Framework;
using System.Data.SqlClient;
using System.Dynamic;
using System.Runtime.CompilerServices;
using Assert = NUnit.Framework.Assert;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
    {
    }
}
