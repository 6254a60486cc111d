using System;
using jaltaRen.BAL.MessageDefinition;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // When devices are deleted from the configuration, the shell (App.RemoveDeletedDevicesFromMonitors)
    // has each marquee drop the variables that used them: every message loses those variables' nodes
    // from its stored text, and keeps the rest.
    public class MarqueeMessageVariableTests
    {
        [Fact]
        public void DeletingOneVariableKeepsTheOtherVariablesOfTheMessage()
        {
            Guid deleted = Guid.NewGuid();
            Guid kept = Guid.NewGuid();
            string message = string.Format(
                "<MESSAGE version='2'>Calls <VARIABLE id='{0}'/> waiting, <VARIABLE id='{1}' format='N0'><viewer type='x'/></VARIABLE> agents</MESSAGE>",
                deleted, kept);

            string result = MsgDefinition.DeleteVariableFrom(message, deleted);

            Assert.Equal(string.Format(
                "<MESSAGE version='2'>Calls  waiting, <VARIABLE id='{0}' format='N0'><viewer type='x'/></VARIABLE> agents</MESSAGE>",
                kept), result);
            Assert.Equal("<MESSAGE version='2'>Calls  waiting,  agents</MESSAGE>",
                MsgDefinition.DeleteVariableFrom(result, kept));
        }
    }
}
