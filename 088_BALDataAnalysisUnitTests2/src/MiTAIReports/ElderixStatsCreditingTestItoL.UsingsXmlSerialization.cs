using System.Dynamic;
using System.Xml.Serialization;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
  internal partial class ElderixStatsCreditingTestItoL  : ElderixStatsCreditingParent
  {
    
  }
}
