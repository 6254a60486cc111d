using System;
using System.Collections;
using System.Reflection;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // An adherence grid shows a time event's id as the name of its shift, break or job type: an
    // embedded event's EventType tells whether its type id is a break type or a job type.
    public class ScheduledEventLookupViewerTests
    {
        private static string Lookup(Guid timeEventId)
        {
            var type = typeof(SchedulingData).Assembly.GetType("jaltaRen.WinForms.Monitors.CCSMonitors.ScheduledEventLookupViewer", true);
            var viewer = Activator.CreateInstance(type, true);
            return (string)type.GetMethod("LookupValue").Invoke(viewer, new object[] { timeEventId });
        }

        [Fact]
        public void EmbeddedEventsShowTheirBreakOrJobTypeAndUnknownIdsShowUnscheduled()
        {
            var data = SchedulingData.Instance;
            Guid breakType = Guid.NewGuid(), jobType = Guid.NewGuid(), breakEvent = Guid.NewGuid(), jobEvent = Guid.NewGuid();
            var breakRow = data.ConfigurationData.tblBreakType.NewtblBreakTypeRow();
            breakRow.BreakTypeID = breakType; breakRow.DisplayName = "Lunch";
            data.ConfigurationData.tblBreakType.AddtblBreakTypeRow(breakRow);
            var jobRow = data.ConfigurationData.tblJobType.NewtblJobTypeRow();
            jobRow.JobTypeID = jobType; jobRow.DisplayName = "Callbacks";
            data.ConfigurationData.tblJobType.AddtblJobTypeRow(jobRow);
            var events = data.TimeEventData.tblEmbeddedTimeEvent;
            events.AddtblEmbeddedTimeEventRow(breakEvent, null, TimeSpan.Zero, TimeSpan.FromMinutes(30), (byte)EventType.Break, breakType, null);
            events.AddtblEmbeddedTimeEventRow(jobEvent, null, TimeSpan.Zero, TimeSpan.FromHours(1), (byte)EventType.Job, jobType, null);
            try
            {
                Assert.Equal("Lunch", Lookup(breakEvent));
                Assert.Equal("Callbacks", Lookup(jobEvent));
                Assert.Equal("Unscheduled", Lookup(Guid.NewGuid()));
            }
            finally
            {
                events.FindByTimeEventID(breakEvent).Delete();
                events.FindByTimeEventID(jobEvent).Delete();
                breakRow.Delete(); jobRow.Delete();
                data.TimeEventData.AcceptChanges(); data.ConfigurationData.AcceptChanges();
            }
        }

        [Fact]
        public void SortingTreatsADatabaseNullAsUnscheduled()
        {
            var type = typeof(SchedulingData).Assembly.GetType("jaltaRen.WinForms.Monitors.CCSMonitors.ScheduledEventLookupViewer", true);
            var viewer = (IComparer)Activator.CreateInstance(type, true);

            Assert.Equal(0, viewer.Compare(DBNull.Value, Guid.NewGuid()));
        }
    }
}
