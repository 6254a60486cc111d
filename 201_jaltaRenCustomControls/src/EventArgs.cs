/*
 * Event argument types that describe items moved or changed between Syncfusion GridGroupingControl
 * instances, and checkbox changes on grid records. Three of the four types have a parameterless
 * constructor that passes empty collections, nulls, false or -1 to the full constructor.
 */
using System;
using Syncfusion.Grouping;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.ComponentModel;

namespace jaltaRen.CustomControls
{
    public class GridItemMovedEventArgs : EventArgs
    {
        /// <summary>
        /// Starts with an empty dictionary rather than null, so Items can be read without a null
        /// check, while SourceList stays null.
        /// </summary>
        public GridItemMovedEventArgs() : this(new Dictionary<object, int>(), null) { }

        /// <summary>
        /// The dictionary is stored by reference, not copied, so later changes by the caller show
        /// through Items.
        /// </summary>
        public GridItemMovedEventArgs(Dictionary<object, int> items, GridGroupingControl source)
        {
            Items = items;
            SourceList = source;
        }

        public Dictionary<object, int> Items { get; set; }
        public GridGroupingControl SourceList { get; set; }
    }

    public class RecordCheckChangedEventArgs : EventArgs
    {
        public RecordCheckChangedEventArgs() : this(false, string.Empty, null, null, -1) { }

        public RecordCheckChangedEventArgs(bool aIsChecked, string aColumn, FieldDescriptor aFieldDescriptor, Record aRecord, int aUnsortedIndex)
        {
            Checked = aIsChecked;
            Column = aColumn;
            FieldDescriptor = aFieldDescriptor;
            Record = aRecord;
            UnsortedIndex = aUnsortedIndex;
        }

        public Record Record { get; set; }
        public FieldDescriptor FieldDescriptor { get; set; }
        public string Column { get; set; }
        public bool Checked { get; set; }
        public int UnsortedIndex { get; set; }
    }

    /// <summary>
    /// Derives from CancelEventArgs, so a handler can set Cancel; what that stops is up to the code
    /// raising the event.
    /// </summary>
    public class GridItemsChangedEventArgs : CancelEventArgs
    {
        public GridItemsChangedEventArgs() : this(new List<object>(), null, null) { }

        public GridItemsChangedEventArgs(List<object> items, GridGroupingControl source, GridGroupingControl target)
        {
            Items = items;
            SourceList = source;
            TargetList = target;
        }

        public List<object> Items { get; set; }
        public GridGroupingControl TargetList { get; set; }
        public GridGroupingControl SourceList { get; set; }
    }

    public class RecordsCheckChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The sequence is stored exactly as passed, including null or a lazy query, and the
        /// private setter keeps it fixed after construction.
        /// </summary>
        public RecordsCheckChangedEventArgs(IEnumerable<RecordCheckChangedEventArgs> aChangedRecords)
        {
            ChangedRecords = aChangedRecords;
        }

        public IEnumerable<RecordCheckChangedEventArgs> ChangedRecords { get; private set; }
    }
}
