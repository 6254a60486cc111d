using System;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>Undo of a logged user action on the time events (217 UndoManager, as a request preview undoes itself).</summary>
    public class UndoManagerTests
    {
        [Fact]
        public void A_local_undo_puts_a_moved_event_back_and_drops_an_added_one()
        {
            var events = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent;
            Guid employee = Guid.NewGuid();
            var moved = events.AddtblPrimaryTimeEventRow(Guid.NewGuid(), employee,
                new DateTime(2024, 3, 4, 8, 0, 0), new DateTime(2024, 3, 4, 16, 0, 0), (byte)EventType.Unavailable, null, false, null, false);
            moved.AcceptChanges();
            UndoManager.Reset();

            UndoManager.StartLoggingUserAction();
            moved.StartDateTime = new DateTime(2024, 3, 4, 10, 0, 0);
            Guid added = Guid.NewGuid();
            events.AddtblPrimaryTimeEventRow(added, employee,
                new DateTime(2024, 3, 5, 8, 0, 0), new DateTime(2024, 3, 5, 9, 0, 0), (byte)EventType.Unavailable, null, false, null, false);
            UndoManager.EndLoggingUserAction();

            UndoManager.PerformUndo(true);

            Assert.Equal(new DateTime(2024, 3, 4, 8, 0, 0), moved.StartDateTime);
            Assert.Equal(System.Data.DataRowState.Unchanged, moved.RowState);
            Assert.Null(events.FindByTimeEventID(added));
            Assert.True(UndoManager.MoreToRedo);
            Assert.Throws<UndoException>(() => UndoManager.PerformUndo(true));
            UndoManager.Reset();
        }
    }
}
