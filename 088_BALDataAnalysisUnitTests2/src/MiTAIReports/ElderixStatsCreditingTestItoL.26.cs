using System.Dynamic;
using System.Xml.Serialization;
using NUnit.Framework;
using BAL.UnitTests.Common;
using jaltaRen.Framework.Common.Transformation;
using jaltaRen.BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
  internal partial class ElderixStatsCreditingTestItoL  : ElderixStatsCreditingParent
  {
    
  }
}
