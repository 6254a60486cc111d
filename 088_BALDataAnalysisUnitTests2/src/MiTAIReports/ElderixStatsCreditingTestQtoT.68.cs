using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using NUnit.Framework;
using System.Dynamic;
using System.Data.Sql;
using Microsoft.SqlServer.Server;
using Configuration;
using ZENVITOR.BusinessLogic;
using ZENVITOR.DataAccess.MiTAIReports;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Constants;
using jaltaRen.Framework.ContactCenterManagement.FormProcessing;
using jaltaRen.Framework.ContactCenterManagement.Reports;
using jaltaRen.Security;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common.Formats;
using jaltaRen.Security.WindowsAD;
using jaltaRen.Utilities.Mail;
using BAL.DataAnalysis;
using BAL.DataAnalysis.MiTAIReports;
using ZENVITOR.SharedFunctionality;
using jaltaRen.UnitTests.Common;
using jaltaRen.SmartSpeech;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	/// <summary>
	/// Declares no members of its own, so every test it runs comes from
	/// ElderixStatsCreditingParent. The [TestFixture] attribute makes NUnit run those inherited
	/// tests under this class.
	/// </summary>
	[TestFixture]
	internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{
	}
}
