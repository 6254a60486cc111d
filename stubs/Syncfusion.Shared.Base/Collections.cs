// Stand-in for Syncfusion.Shared.Base: the change notice of the library's lists (sorted columns etc.).
using System;

namespace Syncfusion.Collections
{
    public enum ListPropertyChangedType { Add, AddRange, Remove, Insert, Clear, Set, PropertyChanged, Move, Refresh, Added, Cleared, ItemChanged }

    public class ListPropertyChangedEventArgs : EventArgs
    {
        public ListPropertyChangedEventArgs(ListPropertyChangedType action, int index, object item)
        {
            Action = action; Index = index; Item = item;
        }

        public ListPropertyChangedType Action { get; }
        public int Index { get; }
        public object Item { get; }
        public string Property { get; set; }
    }

    public delegate void ListPropertyChangedEventHandler(object sender, ListPropertyChangedEventArgs e);
}
