using System;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib.Commands;
using Xunit;

namespace jaltaRen.Tests.MiTAI
{
    public class MitaiCommandTests
    {
        // A command that is executed again after it finished is refused, and it still reads as
        // stopped afterwards.
        [Fact]
        public void SecondExecuteLeavesTheCommandStopped()
        {
            var command = new MitaiCommand(null, Guid.NewGuid(), null);
            command.Execute();

            var second = command.Execute();

            Assert.Equal((int)MITAI_RETURN_CODE.PF_SXERR_COMMAND_ALREADY_RUN, second.ReturnCode);
            Assert.False(command.Running);
            Assert.True(command.Stopped);
        }

        // A cancel that lands while the switch call runs keeps its result when that call then
        // throws: the first result wins.
        [Fact]
        public void CancelDuringAFailingCallKeepsTheCancelResult()
        {
            var command = new CancelledWhileRunningCommand();

            var result = command.Execute();

            Assert.Equal((int)MITAI_RETURN_CODE.PF_SXERR_INTERNAL_TIMEOUT, result.ReturnCode);
        }

        private class CancelledWhileRunningCommand : MitaiCommand
        {
            public CancelledWhileRunningCommand() : base(null, Guid.NewGuid(), null)
            {
            }

            protected override MITAI_RETURN_CODE ExecuteInternal()
            {
                Cancel((int)MITAI_RETURN_CODE.PF_SXERR_INTERNAL_TIMEOUT);
                throw new InvalidOperationException("switch call failed");
            }
        }
    }
}
