using jaltaRen.BAL;
using Framework.SignalArchive.DAL;
using Framework.SignalArchive.DAL.SqlContext;
using Framework.SignalArchive.DAL.Logging;
using Framework.SignalArchive.DAL.Config;
using Framework.SignalArchive.Common.Logging;
using jaltaRen.Contracts.MiTAI.ElderixStats;
using jaltaRen.DAL.BaseImplementation;
using jaltaRen.DAL;
using jaltaRen.DataAnalysis;
using ServiceObject;
using Microsoft.VisualBasic;
using System.Web;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using static jaltaRen.BAL.ReportServices;
using jaltaRen.Configuration;
using jaltaRen.Contracts.WFM;
using jaltaRen.BAL.DownloadData;
using jaltaRen.BAL.AgentStatePrediction;
using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using NUnit.Framework;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Common;
using jaltaRen.Framework.ContactCenterManagement.Framework;
using jaltaRen.Framework.ContactCenterManagement.Contracts;
using BAL.DataAnalysis.UnitTests2;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD: ElderixStatsCreditingParent
    {
    }
}
