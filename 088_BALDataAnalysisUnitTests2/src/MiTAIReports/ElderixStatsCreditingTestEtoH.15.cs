using BAL.DataAnalysis;
using Framework.Common;
using Framework.Common.Configuration;
using Framework.ContactCenter.DataManagement;
using Framework.ContactCenter.FileManagement;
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
