using System;
using System.Collections.Generic;
using Elderix.Routing.Diagnostics.Commands;
using jaltaRen.Server.Messaging.Diagnostics;
using MassTransit;
using Xunit;

namespace jaltaRen.Tests.Messaging
{
    /// <summary>
    /// The diagnostics client publishes the project's AgentStateRequest; the routing node's bus
    /// answers it, and the client's request handler receives the AgentStateResponse.
    /// </summary>
    public class DiagnosticRequestTests : IDisposable
    {
        readonly IServiceBus mRouterBus = ServiceBusFactory.New(c => c.ReceiveFrom("msmq://localhost/diag_router"));
        readonly IServiceBus mClientBus = ServiceBusFactory.New(c => c.ReceiveFrom("msmq://localhost/diag_client"));

        public void Dispose()
        {
            mRouterBus.Dispose();
            mClientBus.Dispose();
        }

        [Fact]
        public void An_agent_state_request_gets_the_routing_node_answer()
        {
            mRouterBus.SubscribeContextHandler<AgentStateRequest>(c =>
                c.Respond(new AgentStateResponse(c.Message.CorrelationId) { Success = true, Agents = new List<Agent>() }));
            ServiceBusDiagnosticRequestController.Initialize(mClientBus);

            var response = ServiceBusDiagnosticRequestController.SendAgentStateRequestAsync("1001", 1).Result;

            Assert.True(response.Success);
        }
    }
}
