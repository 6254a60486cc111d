using System.Collections.Generic;
using System.Data;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// The history of the user's actions on the time events: each action holds the time event
    /// rows it changed, with their values from before the action (none for a row it added).
    /// An action is logged between StartLoggingUserAction and EndLoggingUserAction, the span of
    /// one server update.
    /// </summary>
    public static class UndoManager
    {
        private static readonly Stack<Dictionary<DataRow, object[]>> s_undoActions = new Stack<Dictionary<DataRow, object[]>>();
        private static readonly Stack<Dictionary<DataRow, object[]>> s_redoActions = new Stack<Dictionary<DataRow, object[]>>();
        private static Dictionary<DataRow, object[]> s_currentAction;

        public static bool CurrentlyLogging => s_currentAction != null;

        public static bool MoreToUndo => s_undoActions.Count > 0;

        public static bool MoreToRedo => s_redoActions.Count > 0;

        public static void StartLoggingUserAction()
        {
            if (s_currentAction != null)
                return;
            s_currentAction = new Dictionary<DataRow, object[]>();
            Listen(true);
        }

        /// <summary>Keeps the logged action in the history; a new action ends what was left to redo.</summary>
        public static void EndLoggingUserAction()
        {
            if (s_currentAction == null)
                return;
            Listen(false);
            if (s_currentAction.Count > 0)
            {
                s_undoActions.Push(s_currentAction);
                s_redoActions.Clear();
            }
            s_currentAction = null;
        }

        public static void CancelLoggingUserAction()
        {
            if (s_currentAction == null)
                return;
            Listen(false);
            s_currentAction = null;
        }

        /// <summary>Forgets the history; an action being logged goes on.</summary>
        public static void Reset()
        {
            s_undoActions.Clear();
            s_redoActions.Clear();
        }

        private static void Listen(bool on)
        {
            TimeEventData data = SchedulingData.Instance.TimeEventData;
            foreach (DataTable table in new DataTable[] { data.tblPrimaryTimeEvent, data.tblShiftTimeEvent, data.tblTimeOffTimeEvent, data.tblShadowTimeEvent, data.tblEmbeddedTimeEvent, data.tblRecurrence })
            {
                if (on)
                {
                    table.RowChanging += RowChanging;
                    table.RowDeleting += RowChanging;
                }
                else
                {
                    table.RowChanging -= RowChanging;
                    table.RowDeleting -= RowChanging;
                }
            }
        }

        private static void RowChanging(object sender, DataRowChangeEventArgs e)
        {
            // Only the user's edits count, not commits, rollbacks or rows loaded from the database.
            if (s_currentAction == null || s_currentAction.ContainsKey(e.Row) ||
                (e.Action != DataRowAction.Add && e.Action != DataRowAction.Change && e.Action != DataRowAction.Delete))
                return;
            bool isNew = e.Action == DataRowAction.Add;
            s_currentAction[e.Row] = isNew ? null : (object[])e.Row.ItemArray.Clone();
        }
    }
}
