using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Application.Data.RealTime.Utils;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Realtime;
using jaltaRen.RTClient;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// The realtime state updater as ApiFactory builds it: an employee state message from the realtime client is
    /// written into the ApplicationData EmployeeState row, with the make-busy reason resolved from configuration; an
    /// extension state message gives the extension its alarm rows.
    /// </summary>
    public class RealTimeStateUpdaterTests
    {
        /// <summary>Answers an interface's calls by name and keeps the event handlers added to it.</summary>
        private sealed class Fake<T> : RealProxy
        {
            public readonly Dictionary<string, Delegate> Handlers = new Dictionary<string, Delegate>();
            private readonly Func<string, object> mAnswer;
            public Fake(Func<string, object> answer) : base(typeof(T)) { mAnswer = answer; }
            public T Object => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName.StartsWith("add_")) Handlers[call.MethodName.Substring(4)] = (Delegate)call.Args[0];
                return new ReturnMessage(call.MethodName.StartsWith("add_") ? null : mAnswer(call.MethodName), null, 0, call.LogicalCallContext, call);
            }
        }

        private static readonly Guid Employee = Guid.NewGuid(), Reason = Guid.NewGuid();

        private static Fake<IRealTimeClient> Start(ApplicationData data)
        {
            var client = new Fake<IRealTimeClient>(name => name == "get_IsConnected" ? (object)true : null);
            var config = new Fake<IConfigurationProvider>(name => name == "GetApplicationData" ? data : null);
            new ApiFactory(null, () => client.Object).CreateRealTimeStateUpdater(config.Object, null);
            return client;
        }

        private static ApplicationData.EmployeeStateRow Apply(string reasonReporting)
        {
            var data = new ApplicationData(true) { EnforceConstraints = false };
            var state = data.EmployeeState.NewEmployeeStateRow();
            state.Pkey = Employee;
            state.Reporting = "1001";
            data.EmployeeState.AddEmployeeStateRow(state);
            var reason = data.tblConfig_MakeBusyReasonCode.NewtblConfig_MakeBusyReasonCodeRow();
            reason.Pkey = Reason;
            reason.Name = "Break";
            reason.Reporting = reasonReporting;
            data.tblConfig_MakeBusyReasonCode.AddtblConfig_MakeBusyReasonCodeRow(reason);

            var client = Start(data);
            var stats = new EmployeeStateData(Employee)
            {
                Extension = "2001", EventState = (sbyte)AgentStates.MKB, ReasonCodeIsMkb = true,
                ReasonCodeIfMakeBusyOrDnd = Reason, DialedDigits = "5550100", EventStartedAt = DateTime.Now,
            };
            client.Handlers["EmployeeStateChanged"].DynamicInvoke(null, new EmployeeStateChangedEventArgs(stats));
            return data.EmployeeState.FindByPkey(Employee);
        }

        [Fact]
        public void An_employee_state_message_fills_the_employee_state_row()
        {
            var row = Apply("5");
            Assert.Equal("2001", row.Extension);
            Assert.Equal("5550100", row.DNIS);
            Assert.Equal(Reason, row.MakeBusyId);
            Assert.Equal((sbyte)5, row.MakeBusyCode);
            Assert.Equal((sbyte)-99, row.DNDCode);
            Assert.Equal((int)CurrentState.MakeBusy, row.CurrentState);
            Assert.Equal(TimeSpan.MinValue, row.TimeInState);
        }

        [Fact]
        public void A_make_busy_reason_without_a_numeric_code_is_a_system_make_busy()
        {
            var row = Apply("none");
            Assert.Equal((sbyte)-99, row.MakeBusyCode);
            Assert.Equal((int)CurrentState.SystemMakeBusy, row.CurrentState);
            Assert.Equal((sbyte)StateUtil.ToCccAgentState(CurrentState.SystemMakeBusy), row.EventState);
        }

        [Fact]
        public void An_extension_state_message_gives_the_extension_one_OK_alarm_row_per_active_alarm_group()
        {
            var data = new ApplicationData(true) { EnforceConstraints = false };
            var extension = data.ExtensionState.NewExtensionStateRow();
            extension.Pkey = Guid.NewGuid();
            data.ExtensionState.AddExtensionStateRow(extension);
            Guid active = Guid.NewGuid(), inactive = Guid.NewGuid();
            foreach (var key in new[] { active, inactive })
            {
                var group = data.tblConfig_AlarmGroup.NewtblConfig_AlarmGroupRow();
                group.Pkey = key;
                group.isActive = key == active;
                data.tblConfig_AlarmGroup.AddtblConfig_AlarmGroupRow(group);
            }

            var client = Start(data);
            for (int i = 0; i < 2; i++)
            {
                var stats = new ExtensionStateData(extension.Pkey) { EventState = (sbyte)AgentStates.Idle, EventStartedAt = DateTime.Now };
                client.Handlers["ExtensionStateChanged"].DynamicInvoke(null, new ExtensionStateChangedEventArgs(stats));
            }

            var alarm = Assert.Single(extension.GettblAlarmInfoRows());
            Assert.Equal(active, alarm.FKAlarmGroup);
            Assert.Equal(AlarmCondition.AL_OK, alarm.AlarmCode);
        }

        [Theory]
        [InlineData(10, 2, 1, 13)]
        [InlineData(5, -1, -1, -1)]
        [InlineData(-1, 2, 0, -1)]
        public void Queue_totals_give_the_offered_sum_or_minus_one_when_a_count_is_unavailable(int answered, int abandoned, int interflowed, int offered)
        {
            var data = new ApplicationData(true) { EnforceConstraints = false };
            var queue = data.QueueNow.NewQueueNowRow();
            queue.Pkey = Guid.NewGuid();
            data.QueueNow.AddQueueNowRow(queue);

            var client = Start(data);
            var stats = new QueueTotalsData(queue.Pkey) { AnsweredCalls = answered, AbandonedCalls = abandoned, InterFlowedCalls = interflowed };
            client.Handlers["QueueTotals"].DynamicInvoke(null, new QueueTotalsEventArgs(stats));

            Assert.Equal(offered, data.QueueNow.FindByPkey(queue.Pkey).Offered);
        }

        [Fact]
        public void An_inbox_item_offered_to_the_queue_before_the_agent_has_a_positive_duration_in_queue()
        {
            var data = new ApplicationData(true) { EnforceConstraints = false };
            var node = data.tblEnterpriseConfig_Node.NewtblEnterpriseConfig_NodeRow();
            node.Pkey = Guid.NewGuid();
            node.FKNodeType = 0;
            data.tblEnterpriseConfig_Node.AddtblEnterpriseConfig_NodeRow(node);
            var agent = data.tblConfig_Agent.NewtblConfig_AgentRow();
            agent.Pkey = Guid.NewGuid();
            agent.FKNode = node.Pkey;
            agent.FirstName = agent.LastName = agent.Reporting = string.Empty;
            data.tblConfig_Agent.AddtblConfig_AgentRow(agent);

            var offered = new DateTime(2024, 1, 1, 10, 2, 0);
            var item = new Fake<jaltaRen.Interfaces.IAgentInboxItem>(name =>
                name == "get_MessageID" ? "m1"
                : name == "get_State" ? jaltaRen.Interfaces.InboxItemState.HandlingACD
                : name == "get_QueueID" ? Guid.Empty
                : name == "get_TimeOfferedToAgent" ? offered.AddMinutes(3)
                : name.StartsWith("get_Time") ? offered
                : name == "get_TransferCount" ? 0
                : name == "get_ClassCodeRequired" || name == "get_Native" ? false
                : name == "get_UiState" ? null
                : (object)string.Empty).Object;

            var client = Start(data);
            var inbox = new AgentInboxData(agent.Pkey, new List<jaltaRen.Interfaces.IAgentInboxItem> { item });
            client.Handlers["AcdConversationData"].DynamicInvoke(null, new AgentInboxChangedEventArgs(inbox));

            Assert.Equal(TimeSpan.FromMinutes(3), data.AcdConversation.FindByConversationIdAgentId("m1", agent.Pkey).DurationInQueue);
        }
    }
}
