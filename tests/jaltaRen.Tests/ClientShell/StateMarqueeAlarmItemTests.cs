using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using jaltaRen.Alarms.Common;
using jaltaRen.WinForms.Controls.MessageConfiguration;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A marquee state alarm (268 StateMarqueeAlarmItem, as the variable editor builds it for agent
    // data): the state is picked by its shown name and kept in the alarm's "EventState" list as a
    // MasterState sbyte; the time in that state comes from the "TimeInState" bounds.
    public class StateMarqueeAlarmItemTests
    {
        [Fact]
        public void AStatePickedByItsNameIsStoredAndShownBackAndAnUnknownNameClearsIt()
        {
            var states = new ArrayList();
            var alarm = new Alarm(
                new[] { new Condition(null, new IConditionItem[] { new BoundedConditionItem("TimeInState", TimeSpan.FromSeconds(30), TimeSpan.MaxValue, null), new ListConditionItem("EventState", states, null) }) },
                new IAction[] { new MarqueeColourAction(null, Guid.NewGuid(), Color.Empty, Color.Red) });
            var item = new StateMarqueeAlarmItem(alarm);

            item.PerformanceVariableName = "Aux Work";
            Assert.Equal(new object[] { (sbyte)MasterState.AUX_WORK }, states.ToArray());
            Assert.Equal("Aux Work", item.PerformanceVariableName);
            Assert.Equal(TimeSpan.FromSeconds(30), item.LowerBound);
            Assert.Equal(Color.Red.ToArgb(), item.VariableColour);
            Assert.Equal(DBNull.Value, item.MessageColour);

            item.PerformanceVariableName = "aux work";
            Assert.Empty(states);
        }

        [Fact]
        public void AStateNameMatchingNoStateReadsBackEmpty()
        {
            var alarm = new Alarm(
                new[] { new Condition(null, new IConditionItem[] { new BoundedConditionItem("TimeInState", TimeSpan.Zero, TimeSpan.MaxValue, null), new ListConditionItem("EventState", new ArrayList(), null) }) },
                new IAction[] { new MarqueeColourAction(null, Guid.NewGuid(), Color.Empty, Color.Red) });
            var item = new StateMarqueeAlarmItem(alarm);

            item.PerformanceVariableName = "aux work";
            Assert.Equal(string.Empty, item.PerformanceVariableName);
        }

        [Fact]
        public void AnAlarmOnAStateAloneIsEditedAsAStateAlarm()
        {
            var alarm = new Alarm(
                new[] { new Condition(null, new IConditionItem[] { new ListConditionItem("EventState", new ArrayList { (sbyte)MasterState.AVAIL }, null) }) },
                new IAction[] { new MarqueeColourAction(null, Guid.NewGuid(), Color.Empty, Color.Red) });
            var buildAlarmItem = typeof(frmVarSelection).GetMethod("buildAlarmItem", BindingFlags.NonPublic | BindingFlags.Static);

            var item = Assert.IsType<StateMarqueeAlarmItem>(buildAlarmItem.Invoke(null, new object[] { alarm }));
            Assert.Equal("Available", item.PerformanceVariableName);
        }
    }
}
