using System;
using System.ComponentModel;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// The database activities' statement (185 ActivityHelper): each parameter ("@Name") takes the
    /// value of the call variable mapped to it.
    /// </summary>
    public class ActivityHelperTests
    {
        private sealed class NullRealtime : RealProxy
        {
            public NullRealtime() : base(typeof(IRealtimeProvider)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void AParameterTakesItsVariableValueWithTheQuoteDoubled()
        {
            var surname = LittleCallVariable.New(Guid.NewGuid(), "<<Surname>>");
            surname.Data = "O'Brien";
            var record = new MediaRecord((IRealtimeProvider)new NullRealtime().GetTransparentProxy(), null, new[] { surname });
            var map = new BindingList<VariableColumnMapping> { new VariableColumnMapping { VariableRefId = surname.ID, ColumnName = "@Surname" } };

            var statement = ActivityHelper.ReplaceCallVariablesWithValues("SELECT Id FROM Customers WHERE Surname = '@Surname'", record, map);

            Assert.Equal("SELECT Id FROM Customers WHERE Surname = 'O''Brien'", statement.ActualValue);
        }

        [Fact]
        public void AParameterTakesAValueWithADollarSignAsItIs()
        {
            var amount = LittleCallVariable.New(Guid.NewGuid(), "<<Amount>>");
            amount.Data = "$1.50";
            var record = new MediaRecord((IRealtimeProvider)new NullRealtime().GetTransparentProxy(), null, new[] { amount });
            var map = new BindingList<VariableColumnMapping> { new VariableColumnMapping { VariableRefId = amount.ID, ColumnName = "@Amount" } };

            var statement = ActivityHelper.ReplaceCallVariablesWithValues("SELECT Id FROM Payments WHERE Amount = '@Amount'", record, map);

            Assert.Equal("SELECT Id FROM Payments WHERE Amount = '$1.50'", statement.ActualValue);
        }
    }
}
