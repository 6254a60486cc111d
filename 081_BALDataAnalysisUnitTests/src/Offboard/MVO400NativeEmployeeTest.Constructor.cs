/*
 * Declares the parameterless constructor for one part of this partial test fixture.
 */
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class MVO400NativeEmployeeTest : OffboardTesterBase
    {
        /// <summary>
        /// The body is empty, so only the base class's parameterless constructor runs.
        /// </summary>
        public MVO400NativeEmployeeTest() { }
    }
}
