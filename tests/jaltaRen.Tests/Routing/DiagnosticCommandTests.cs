using System;
using System.Collections.Generic;
using System.IO;
using Elderix.Routing.Diagnostics.Commands;
using jaltaRen.Server.Messaging.Diagnostics;
using MassTransit;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// The routing diagnostics console: CommandManager matches a typed command to an ICommand, and
    /// GetQueueList asks the router over the bus (ServiceBusDiagnosticRequestController) and
    /// formats its QueueListResponse. The router's side is a responder on a second in-process bus.
    /// </summary>
    public class DiagnosticCommandTests : IDisposable
    {
        readonly IServiceBus mConsoleBus = ServiceBusFactory.New(c => c.ReceiveFrom("msmq://localhost/diagnostics_test_console"));
        readonly IServiceBus mRouterBus = ServiceBusFactory.New(c => c.ReceiveFrom("msmq://localhost/diagnostics_test_router"));
        readonly CommandManager mManager = new CommandManager(Path.GetTempPath(), "no-commands-*.dll");

        public DiagnosticCommandTests()
        {
            mManager.RegisterCommand(new GetQueueListCommand());
            mManager.RegisterCommand(new GetQueueStateCommand());
            mManager.RegisterCommand(new ExitCommand());
            mManager.RegisterCommand(new GetAgentInboxCommand());
        }

        public void Dispose()
        {
            mConsoleBus.Dispose();
            mRouterBus.Dispose();
        }

        [Fact]
        public void GetQueueList_asks_the_router_over_the_bus_and_lists_its_queues()
        {
            mRouterBus.SubscribeContextHandler<QueueListRequest>(ctx => ctx.Respond(new QueueListResponse(ctx.Message.CorrelationId)
            {
                Queues = new List<Queue> { new Queue("Sales", "P100", "Node A", 7) { NodeType = "Voice" }, null }
            }));
            ServiceBusDiagnosticRequestController.Initialize(mConsoleBus);

            string output;
            Assert.True(mManager.TryHandleCommand("getqueuel", out output));

            Assert.Equal("Queue [Sales - P100] NodeType [Voice] Node [Node A - 7]" + Environment.NewLine, output);
        }

        [Fact]
        public void Unknown_ambiguous_and_malformed_commands_are_refused()
        {
            string output;
            Assert.False(mManager.TryHandleCommand("reboot", out output));
            Assert.Equal("'reboot' is not a valid command.", output);

            Assert.False(mManager.TryHandleCommand("GetQueue", out output));
            Assert.StartsWith("'GetQueue' is ambiguous:", output);

            Assert.False(mManager.TryHandleCommand("GetQueueList -a 1 -a 2", out output));
            Assert.Equal("Invalid Command", output);

            // A recognised command refuses an option it does not take, before asking the router.
            Assert.True(mManager.TryHandleCommand("GetQueueList -verbose", out output));
            Assert.Equal("Invalid argument: 'verbose'.", output);
        }

        [Fact]
        public void GetAgentInbox_asks_for_the_requested_inbox_state_by_default_RequestWork()
        {
            mRouterBus.SubscribeContextHandler<AgentInboxRequest>(ctx => ctx.Respond(new AgentInboxResponse(ctx.Message.CorrelationId)
            {
                Success = true,
                Inbox = new AgentInbox("M1") { State = ctx.Message.AgentId + ":" + ctx.Message.InboxState }
            }));
            ServiceBusDiagnosticRequestController.Initialize(mConsoleBus);

            object output;
            Assert.True(mManager.TryHandleCommand("GetAgentInbox A7", out output));
            Assert.Equal("A7:RequestWork", ((AgentInbox)output).State);

            // "hold" is taken for OnHold; any other name must be a state's own name.
            Assert.True(mManager.TryHandleCommand("GetAgentInbox A7 -InboxState hold", out output));
            Assert.Equal("A7:OnHold", ((AgentInbox)output).State);
            Assert.True(mManager.TryHandleCommand("GetAgentInbox A7 -InboxState parked", out output));
            Assert.Equal("Invalid State: 'parked'.", output);
        }

        [Fact]
        public void GetAllConversations_reports_the_routers_error_when_the_request_fails()
        {
            mManager.RegisterCommand(new GetAllConversationsCommand());
            mRouterBus.SubscribeContextHandler<AllConversationsRequest>(ctx => ctx.Respond(new AllConversationsResponse(ctx.Message.CorrelationId)
            {
                Success = false,
                Exception = new Exception("No router answered")
            }));
            ServiceBusDiagnosticRequestController.Initialize(mConsoleBus);

            object output;
            Assert.True(mManager.TryHandleCommand("GetAllConversationsCommand", out output));
            Assert.Equal("No router answered", ((Exception)output).Message);
        }

        [Fact]
        public void Exit_answers_end_of_file_and_a_second_command_of_a_taken_name_is_refused()
        {
            object output;
            Assert.True(mManager.TryHandleCommand("exit", out output));
            Assert.Equal(ExitCommand.Eof, output);

            Assert.Throws<CommandAmbiguityException>(() => mManager.RegisterCommand(new ExitCommand()));
        }
    }
}
