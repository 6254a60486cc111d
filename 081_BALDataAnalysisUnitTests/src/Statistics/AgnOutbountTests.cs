/*
 * Empty NUnit fixture over OffboardTesterBase; it declares no tests itself.
 */
using NUnit.Framework;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture]
    internal class AgnOutbountTests : OffboardTesterBase
    {
    }
}
