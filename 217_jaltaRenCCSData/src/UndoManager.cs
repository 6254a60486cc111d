using System;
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

        /// <summary>Raised before an undo or a redo changes the time event rows.</summary>
        public static event EventHandler UndoRedoPerforming;

        /// <summary>
        /// Puts the rows of the last action back as they were before it (a row it added goes, a row
        /// it deleted comes back) and keeps the action to redo. localOnly: the rows are accepted
        /// here and nothing is sent (a request preview's way); else the change goes to the server
        /// as an UndoRedo update. Throws UndoException when there is nothing to undo.
        /// </summary>
        public static void PerformUndo(bool localOnly)
        {
            if (s_undoActions.Count == 0)
                throw new UndoException();
            s_redoActions.Push(Perform(s_undoActions.Pop(), localOnly));
        }

        /// <summary>Does again the last action undone, sent to the server as an UndoRedo update. Throws RedoException when there is none.</summary>
        public static void PerformRedo()
        {
            if (s_redoActions.Count == 0)
                throw new RedoException();
            s_undoActions.Push(Perform(s_redoActions.Pop(), false));
        }

        /// <summary>Sets each row to its logged values (null: the row goes); answers the values the rows had, to reverse it.</summary>
        private static Dictionary<DataRow, object[]> Perform(Dictionary<DataRow, object[]> action, bool localOnly)
        {
            UndoRedoPerforming?.Invoke(null, EventArgs.Empty);
            if (!localOnly)
                ServerUpdateManager.BeginSendServerUpdate(jaltaRen.CCS.Common.DataUpdateType.UndoRedo);
            TimeEventData data = SchedulingData.Instance.TimeEventData;
            var reverse = new Dictionary<DataRow, object[]>();
            bool enforce = data.EnforceConstraints;
            data.EnforceConstraints = false;
            try
            {
                foreach (KeyValuePair<DataRow, object[]> change in action)
                {
                    DataRow row = change.Key;
                    bool present = row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached;
                    reverse[row] = present ? (object[])row.ItemArray.Clone() : null;
                    if (change.Value == null)
                    {
                        if (present)
                            row.Delete();
                        continue;
                    }
                    if (row.RowState == DataRowState.Deleted)
                        row.RejectChanges();
                    row.ItemArray = change.Value;
                    if (row.RowState == DataRowState.Detached)
                        row.Table.Rows.Add(row);
                }
                if (localOnly)
                    foreach (DataRow row in action.Keys)
                        if (row.RowState != DataRowState.Detached)
                            row.AcceptChanges();
            }
            finally
            {
                data.EnforceConstraints = enforce;
            }
            SchedulingData.Instance.SynchTimeEventList();
            if (!localOnly)
                ServerUpdateManager.SendServerUpdate(false);
            return reverse;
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
            // While a change is pending, ItemArray reads the proposed values: the values before the
            // action are the row's current version.
            s_currentAction[e.Row] = isNew ? null : CurrentValues(e.Row);
        }

        private static object[] CurrentValues(DataRow row)
        {
            if (!row.HasVersion(DataRowVersion.Current))
                return (object[])row.ItemArray.Clone();
            object[] values = new object[row.Table.Columns.Count];
            for (int i = 0; i < values.Length; i++)
                values[i] = row[i, DataRowVersion.Current];
            return values;
        }
    }

    /// <summary>PerformUndo with nothing left to undo.</summary>
    public class UndoException : Exception
    {
        public UndoException() : base("There is nothing to undo.") { }
    }

    /// <summary>PerformRedo with nothing left to redo.</summary>
    public class RedoException : Exception
    {
        public RedoException() : base("There is nothing to redo.") { }
    }
}
