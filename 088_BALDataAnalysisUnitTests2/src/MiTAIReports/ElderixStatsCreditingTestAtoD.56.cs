using Framework.ContactCenterManagement.Contracts.DTOs;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Contracts.DTOs;
using jaltaRen.UnitTests.Common;
using System.Collections.Concurrent;
using System.Dynamic;

using static jaltaRen.Framework.Common.NetAssert;
using jaltaRen.BAL.DataAnalysis.MiTAIReports;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports {
  using Utils=NUnitTestsUtils.Utils;
  using DynamicProcess=Process<ConcurrentDictionary<string,dynamic>>;

  /// <summary>
  /// Empty fixture: every test it runs is inherited from ElderixStatsCreditingParent, so NUnit
  /// executes the parent's tests under this fixture.
  /// </summary>
  [TestFixture]
  partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent {
    
  }
}
