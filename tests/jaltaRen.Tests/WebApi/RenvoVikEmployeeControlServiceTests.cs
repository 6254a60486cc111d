using System;
using System.Threading.Tasks;
using Elderix.RenvoVik.Services;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Tests.CloudLinkProxy;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    public class RenvoVikEmployeeControlServiceTests
    {
        [Fact]
        public async Task SetBusyReportsAFailedCommandOfAnyOfTheEmployeesAgents()
        {
            var voiceAgent = new AgentState { AgentId = Guid.NewGuid(), CurrentState = CurrentState.Idle };
            var chatAgent = new AgentState { AgentId = Guid.NewGuid(), CurrentState = CurrentState.Idle };
            var statistics = new Fake<IStatistics>((name, args) =>
                name == "GetAgentStatesForEmployee" ? new[] { voiceAgent, chatAgent } : null);
            // The voice agent is set busy; the chat agent's command fails.
            var commands = new Fake<ICommandController>((name, args) =>
                name != "SetAgentMakeBusy" ? null
                : (Guid)args[0] == voiceAgent.AgentId ? Task.FromResult(CommandResult.Success)
                : (object)Task.FromException<CommandResult>(new InvalidOperationException("agent command failed")));
            var service = new EmployeeControlService(commands.Object, null, null, statistics.Object);

            await Assert.ThrowsAsync<InvalidOperationException>(() => service.SetBusy(Guid.NewGuid(), Guid.NewGuid(), "supervisor"));
        }
    }
}
