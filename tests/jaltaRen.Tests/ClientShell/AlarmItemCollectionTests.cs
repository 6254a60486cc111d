using System;
using System.ComponentModel;
using System.Reflection;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The rows of an alarm configuration grid (268 AlarmItemCollection): items hidden by a filter are
    // kept aside and come back when the filter goes, and each item's changes reach the grid as
    // ItemChanged. Threshold rows are pushed up after an upper bound is edited
    // (ThresholdAlarmItem.updateBounds, run by the shared bound editor).
    public class AlarmItemCollectionTests
    {
        internal class Threshold : ThresholdAlarmItem
        {
            public Threshold(Guid device, object lower, object upper) : base(new Alarm()) { DeviceID = device; LowerBound = lower; UpperBound = upper; }
            public override string PerformanceVariableName { get; set; } = "Calls";
            public override object LowerBound { get; set; }
            public override object UpperBound { get; set; }
            public override int CompareTo(object obj) => ((IComparable)LowerBound).CompareTo(((ThresholdAlarmItem)obj).LowerBound);
            public override object Clone() => MemberwiseClone();
            public void Change() => OnItemChanged();
        }

        [Fact]
        public void AnItemRemovedWhileFilteredOutStaysGoneWhenTheFilterIsRemoved()
        {
            var items = new AlarmItemCollection();
            var hidden = new Threshold(Guid.NewGuid(), 0, 5);
            var filter = new FilterItem("DeviceID", Guid.NewGuid());
            items.Add(hidden);
            items.AddFilterItem(filter);

            items.Remove(hidden);
            items.RemoveFilterItem(filter);

            Assert.Equal(0, items.Count);
            Assert.Empty(items.FilteredOutItems);
        }

        [Fact]
        public void AReplacedItemReportsItsChangesAndTheOldOneNoLonger()
        {
            var items = new AlarmItemCollection();
            var old = new Threshold(Guid.NewGuid(), 0, 5);
            var replacement = new Threshold(Guid.NewGuid(), 0, 9);
            items.Add(old);
            items[0] = replacement;
            int changes = 0;
            items.ListChanged += (s, e) => { if (e.ListChangedType == ListChangedType.ItemChanged) changes++; };

            old.Change();
            Assert.Equal(0, changes);
            replacement.Change();
            Assert.Equal(1, changes);
        }

        [Fact]
        public void RaisingAFloatUpperBoundMovesTheNextRowsLowerBoundAndKeepsItFloat()
        {
            var items = new AlarmItemCollection();
            var device = Guid.NewGuid();
            items.Add(new Threshold(device, 0f, 5f));
            items.Add(new Threshold(device, 5.01f, 10f));
            var updateBounds = typeof(ThresholdAlarmItem).GetMethod("updateBounds", BindingFlags.NonPublic | BindingFlags.Static);

            var args = new object[] { items, 7f, 1, false };
            updateBounds.Invoke(null, args);

            Assert.Equal(7.01f, ((ThresholdAlarmItem)items[1]).LowerBound);
            Assert.Equal(10f, ((ThresholdAlarmItem)items[1]).UpperBound);
            Assert.True((bool)args[3]);
        }
    }
}
