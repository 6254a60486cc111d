using System;
using System.Dynamic;
using ElderixStatsCreditingNameSpace;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Helpers;
using jaltaRen.BAL.DataAnalysis.Structure;
using jaltaRen.Framework.BAL.MiTAIReports;
using static jaltaRen.BAL.DataAnalysis.Helpers.ClosedXmlHelpers;
using static jaltaRen.BAL.DataAnalysis.Helpers.DataTableCopy;
using static jaltaRen.BAL.DataAnalysis.Helpers.DateTimeManipulation;
using static jaltaRen.BAL.DataAnalysis.Helpers.getOverviewContent;
using static jaltaRen.BAL.DataAnalysis.Helpers.LineCountHelper;
using static jaltaRen.BAL.DataAnalysis.Helpers.locationExamine;
using static jaltaRen.BAL.DataAnalysis.Helpers.MiscHelpers;
using static jaltaRen.BAL.DataAnalysis.Helpers.MiscNewHelpers;
using static jaltaRen.BAL.DataAnalysis.ElderixTesting.TestingUpdated;
using static System.Console;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
