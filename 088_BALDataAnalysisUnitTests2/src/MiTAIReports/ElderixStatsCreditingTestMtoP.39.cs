#region Using Directives

using BAL.DataAnalysis.UnitTests2.UnitTestsCommon;
using DataAnalysis;
using DataAnalysis.CreditingManagement.StatsCrediting;
using DataAnalysis.Utility;
using DocumentFormat.OpenXml.EMMA;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.CSharp.RuntimeBinder;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.UnitTests2.UnitTestsCommon;
using ReportAnalysis.Utils;
using System.Dynamic;
using ExpandoObject = System.Dynamic.ExpandoObject;

#endregion

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
  partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
  {
  }
}
