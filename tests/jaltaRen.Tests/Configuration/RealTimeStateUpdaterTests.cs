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
    /// written into the ApplicationData EmployeeState row, with the make-busy reason resolved from configuration.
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

            var client = new Fake<IRealTimeClient>(name => name == "get_IsConnected" ? (object)true : null);
            var config = new Fake<IConfigurationProvider>(name => name == "GetApplicationData" ? data : null);
            new ApiFactory(null, () => client.Object).CreateRealTimeStateUpdater(config.Object, null);

            var stats = new EmployeeStateData(Employee)
            {
                Extension = "2001", EventState = (sbyte)AgentStates.MakeBusy, ReasonCodeIsMkb = true,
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
    }
}
