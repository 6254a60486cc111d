using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using BAL.DataAnalysis.UnitTests2.MiTAIReports.Data;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Elderix.Reports;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.EnterpriseLibrary.Caching;
using jaltaRen.Framework.Common.EnterpriseLibrary.CrossDomainTracing;
using jaltaRen.Framework.ContactCenterManagement.Entities.Users;
using jaltaRen.UnitTests.Common;
using System.Dynamic;
using jaltaRen.Framework.Common.Reports.Contract.ReportData;
using jaltaRen.Framework.Data.Interfaces;
using jaltaRen.Framework.Serial.Entities.Configuration;
using jaltaRen.Framework.Serial.Entities.Server;
using Constants = jaltaRen.Framework.Data.Constants;
using Trace = jaltaRen.Framework.Common.EnterpriseLibrary.CrossDomainTracing.Trace;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{
    }
}
