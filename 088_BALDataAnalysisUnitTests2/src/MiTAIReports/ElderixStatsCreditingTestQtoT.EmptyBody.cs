using BAL.DataAnalysis;
using NUnit.Framework;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
  /// <summary>
  /// Empty body: NUnit runs every test inherited from ElderixStatsCreditingParent.
  /// </summary>
  [TestFixture]
  partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
  {

  }
}
