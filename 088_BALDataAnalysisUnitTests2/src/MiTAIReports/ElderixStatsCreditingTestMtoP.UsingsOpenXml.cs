#region Using Directives

using DocumentFormat.OpenXml.EMMA;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.CSharp.RuntimeBinder;
using NUnit.Framework;
using System.Dynamic;
using ExpandoObject = System.Dynamic.ExpandoObject;

#endregion

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
  partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
  {
  }
}
