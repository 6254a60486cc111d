using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using System.Collections.Concurrent;
using System.Dynamic;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports {

  /// <summary>
  /// Empty fixture: every test it runs is inherited from ElderixStatsCreditingParent, so NUnit
  /// executes the parent's tests under this fixture.
  /// </summary>
  [TestFixture]
  partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent {
    
  }
}
