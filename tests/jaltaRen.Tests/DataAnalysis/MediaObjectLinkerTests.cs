using System;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// A media server's linker reads its streams with the parsers of the switch family that its node
    /// type belongs to (SX-200 format, SX-2000 format for the SX-2000 and 3300 ICP, ALVOTO for the
    /// multimedia servers); a node type of none of them gets no parser and no state machine.
    /// </summary>
    public class MediaObjectLinkerTests
    {
        private static MediaObjectLinker Linker(NodeTypes nodeType)
        {
            return new MediaObjectLinker(Guid.NewGuid(), "1", nodeType, null, null);
        }

        [Fact]
        public void EachSwitchFamilyIsReadWithItsOwnParsers()
        {
            var sx200 = Linker(NodeTypes.SX200ACDwithRealTime);
            Assert.IsType<SX200ACDParser>(sx200.SecondaryParser);
            Assert.IsType<SX200SMDRParser>(sx200.PrimaryParser);
            Assert.IsType<SX200StateMachine>(sx200.StateMachine);

            var icp = Linker(NodeTypes.ICP3300withMiTAI);
            Assert.IsType<SX2KACDParser>(icp.SecondaryParser);
            Assert.IsType<SX2KSMDRParser>(icp.PrimaryParser);
            Assert.IsType<SX2KStateMachine>(icp.StateMachine);

            var email = Linker(NodeTypes.MCCEmail);
            Assert.IsType<ALVOTOParser>(email.PrimaryParser);
            Assert.Null(email.SecondaryParser);

            var sip = Linker(NodeTypes.SIP);
            Assert.Null(sip.PrimaryParser);
            Assert.Null(sip.StateMachine);
        }
    }
}
