using Common.Config;
using Common.Debugging;
using Common.Extensions;
using Common.Utils;
using Common.Utils.Google.Mail;
using Db;
using DbTables;
using Expanded;
using ElderixStatsCreditingCalc;
using MiTAIReporting;
using NUnit.Framework;
using UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    #region ElderixStatsCreditingTestMtoP

    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }

    #endregion
}
