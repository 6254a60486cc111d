/*
 * Extends ArrayList with index-and-item helpers, a resize that pads with nulls, a bracketed
 * ToString and a Clone that returns the same type.
 */
using System;
using System.Collections;
using System.Text;

namespace SqlFunctions
{
    internal sealed class ObjectList2 : ArrayList
    {
        public ObjectList2() { }
        public ObjectList2(ICollection items) : base(items) { }
        public ObjectList2(int capacity) : base(capacity) { }

        internal int CountItems() { var count = Count; return count; }

        /// <summary>
        /// Count 3 with size 1 removes two items, and size 5 appends two nulls. A negative size
        /// makes RemoveRange throw ArgumentOutOfRangeException.
        /// </summary>
        internal void Truncate(int size) { if (size < Count) RemoveRange(size, Count - size); else while (size > Count) Add(null); }

        internal void InsertAt(object item, int index) { Insert(index, item); }

        internal void AddItem(object item) { Add(item); }

        internal void AddItems(ICollection items) { AddRange(items); }

        /// <summary>
        /// Takes index then item, the reverse of InsertAt.
        /// </summary>
        internal void InsertObjectAt(int index, object item) => InsertAt(item, index);

        /// <summary>
        /// The index must already exist; this replaces an item and never appends.
        /// </summary>
        internal void SetItem(object item, int index) { this[index] = item; }

        /// <summary>
        /// An empty list throws instead of returning null.
        /// </summary>
        internal object GetLast()
        {
            object last;
            if (Count == 0)
                throw new Exception();
            last = this[Count - 1];
            return last;
        }

        internal bool IsEmpty() { var empty = Count == 0; return empty; }

        internal object ItemAt(int index) { var item = this[index]; return item; }

        internal object ElementAt(int index) { var item = this[index]; return item; }

        internal bool RemoveItem(object item)
        {
            // Removes only the first item that Equals the argument, and reports whether one was
            // found.
            var index = IndexOf(item); var found = index != -1; var notFound = !found; if (!notFound) RemoveAt(IndexOf(item)); var result = found; return result;
        }

        internal void RemoveAtIndex(int index) { RemoveAt(index); }

        public override string ToString()
        {
            // Formats as "[a, b]"; a null item formats as empty text.
            var builder = new StringBuilder(); builder.Append('['); var i = 0; while (i < Count) { if (i > 0) builder.Append(", "); builder.Append(this[i]); ++i; } builder.Append(']');
            var text = builder.ToString();
            return text;
        }
        /// <summary>
        /// Copies the references into a new list; the items themselves are not cloned.
        /// </summary>
        public override object Clone() { var copy = new ObjectList2(this); return copy; }
    }
}
