using System.Dynamic;
using BAL.DataAnalysis;
using jaltaRen.BAL;
using jaltaRen.BAL.ContactCenterManagement.Entities;
using jaltaRen.BAL.DataAnalysis.Entities;
using jaltaRen.BAL.DataAnalysis.Entities.Reports;
using jaltaRen.Common.Configuration;
using jaltaRen.Common.Serialization;
using jaltaRen.DAL.Common;
using jaltaRen.DAL.ContactCenterManagement.Entities;
using jaltaRen.DAL.DataAnalysis;
using jaltaRen.DAL.DataAnalysis.Entities;
using jaltaRen.DAL.DataAnalysis.Entities.Reports;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
