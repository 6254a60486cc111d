/*
 * Typed copy of the standard collection-change notification, turning the untyped item lists into
 * lists of T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NotifyCollectionChangedAction = System.Collections.Specialized.NotifyCollectionChangedAction;

namespace jaltaRen.Framework.Common.Collections
{
    public class NotifyCollectionChangedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Starting indices are passed through unchanged from the standard arguments.
        /// </summary>
        public NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) : this(args.Action, args.NewStartingIndex, args.NewItems, args.OldStartingIndex, args.OldItems) { }

        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, int newStartingIndex, System.Collections.IList newItems, int oldStartingIndex, System.Collections.IList oldItems)
        {
            Action = action;
            NewStartingIndex = newStartingIndex;
            // Cast<T> throws InvalidCastException if an item is not a T. A null list becomes an
            // empty one, so NewItems and OldItems are never null and consumers need not check
            // them.
            NewItems = newItems?.Cast<T>().ToList() ?? new List<T>();
            OldStartingIndex = oldStartingIndex;
            OldItems = oldItems?.Cast<T>().ToList() ?? new List<T>();
        }

        public NotifyCollectionChangedAction Action { get; private set; }

        public int NewStartingIndex { get; private set; }

        public IList<T> NewItems { get; private set; }

        public int OldStartingIndex { get; private set; }

        public IList<T> OldItems { get; private set; }
    }
}
