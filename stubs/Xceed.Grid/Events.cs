// Stand-in for Xceed Grid for .NET (Xceed.Grid): event arguments and handlers, the licence key
// holder, and the Xceed.Utils helpers the code uses.
using System;
using System.ComponentModel;

namespace Xceed.Grid
{
    public class ColumnAddedEventArgs : EventArgs { public ColumnAddedEventArgs(Column column) { Column = column; } public Column Column { get; } }
    public delegate void ColumnAddedEventHandler(object sender, ColumnAddedEventArgs e);
    /// <summary>A data row about to be added to the grid (its cells already hold the item's values).</summary>
    public class AddingDataRowEventArgs : EventArgs { public AddingDataRowEventArgs(DataRow dataRow) { DataRow = dataRow; } public DataRow DataRow { get; } }
    public delegate void AddingDataRowEventHandler(object sender, AddingDataRowEventArgs e);
    public class GroupAddedEventArgs : EventArgs
    {
        public GroupAddedEventArgs(Group group, DataRow dataRow) { Group = group; DataRow = dataRow; }
        public Group Group { get; }
        /// <summary>The data row whose keys made the group.</summary>
        public DataRow DataRow { get; }
    }
    public delegate void GroupAddedEventHandler(object sender, GroupAddedEventArgs e);
    public class QueryGroupKeysEventArgs : EventArgs
    {
        public QueryGroupKeysEventArgs(DataRow dataRow, object[] groupKeys) { DataRow = dataRow; GroupKeys = groupKeys; }
        public DataRow DataRow { get; }
        public object[] GroupKeys { get; }
    }
    public delegate void QueryGroupKeysEventHandler(object sender, QueryGroupKeysEventArgs e);
    public class InitializingDetailGridEventArgs : EventArgs { public InitializingDetailGridEventArgs(DetailGrid grid) { DetailGrid = grid; } public DetailGrid DetailGrid { get; } public DetailGrid Grid => DetailGrid; }
    public delegate void InitializingDetailGridEventHandler(object sender, InitializingDetailGridEventArgs e);
    public class EnteringEditEventArgs : CancelEventArgs
    {
        public EnteringEditEventArgs(Cell cell) { Cell = cell; }
        public Cell Cell { get; }
        /// <summary>The editor that will edit the cell (the cell's, else its column's).</summary>
        public ICellEditor CellEditor => Cell.EditorInUse;
    }
    public delegate void EnteringEditEventHandler(object sender, EnteringEditEventArgs e);
    public class LeavingEditEventArgs : CancelEventArgs
    {
        public LeavingEditEventArgs(Cell cell, object newValue, bool commit) { Cell = cell; NewValue = newValue; Commit = commit; }
        public Cell Cell { get; }
        public object NewValue { get; set; }
        public bool Commit { get; }
        /// <summary>The editor the new value comes from (the cell's, else its column's).</summary>
        public ICellEditor CellEditor => Cell.EditorInUse;
    }
    public delegate void LeavingEditEventHandler(object sender, LeavingEditEventArgs e);
    public class EditLeftEventArgs : EventArgs { public EditLeftEventArgs(Cell cell, bool commit) { Cell = cell; Commit = commit; } public Cell Cell { get; } public bool Commit { get; } }
    public delegate void EditLeftEventHandler(object sender, EditLeftEventArgs e);
    public class CellValidationErrorEventArgs : EventArgs
    {
        public CellValidationErrorEventArgs(Cell cell, Exception exception, object value) { Cell = cell; Exception = exception; Value = value; Message = exception?.Message; }
        public Cell Cell { get; }
        public Exception Exception { get; }
        public object Value { get; }
        public string Message { get; set; }
        public bool Cancel { get; set; }
        public bool Handled { get; set; }
        /// <summary>Whether the failed edit is cancelled (the old value back); false keeps the cell in edit.</summary>
        public bool CancelEdit { get; set; } = true;
    }
    public delegate void CellValidationErrorEventHandler(object sender, CellValidationErrorEventArgs e);
    public class RowValidationErrorEventArgs : EventArgs
    {
        public RowValidationErrorEventArgs(Row row, Exception exception) { Row = row; Exception = exception; Message = exception?.Message; }
        public Row Row { get; }
        public Exception Exception { get; }
        public string Message { get; set; }
        public bool Cancel { get; set; }
        public bool Handled { get; set; }
        /// <summary>Whether the row's failed edit is cancelled (its old values back); false keeps it in edit.</summary>
        public bool CancelEdit { get; set; } = true;
    }
    public delegate void RowValidationErrorEventHandler(object sender, RowValidationErrorEventArgs e);

    public class GridValidationException : Exception
    {
        public GridValidationException() { }
        public GridValidationException(string message) : base(message) { }
        public GridValidationException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Holds the licence key the program sets; this stand-in checks no key and makes none.</summary>
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }
}
