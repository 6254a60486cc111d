using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.Threading;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// Provides a set of common, generic implmentations for an ObservableCollectionWithChildNotifications, specifically
    /// designed for changing/synchronizing the contents of the collection relative to a specified data source.
    /// </summary>
    /// <typeparam name="T">Type within the collection which implements the necessary notification interface, 
    /// <see cref="INotifyPropertyChanged"/>.</typeparam>
    /// <remarks>
    /// For any implementors, a general constructor is supplied for the collection, <see cref="ObservableCollectionBase(IEnumerable{T}, SynchronizationContext)"/>,
    /// as well as the <see cref="Query"/> method, which exposes the underlying collection's data, thread safely.
    /// 
    /// In addition to <see cref="Query"/>, an extra, supplemental method, <see cref="ToSafeList"/> is supplied, as a wrapper
    /// method for a commonly used conversion of collection data to a <see cref="List{T}"/>. 
    /// 
    /// Callers to <see cref="Query"/> and <see cref="ToSafeList"/> still have the a bit of responsibility for how the underlying
    /// data is accessed.  Reference types within the collection need to be actively synchronized with their corresponding
    /// synchronizing types.  Valid design patterns for referenceable types are:
    /// 1. Locks taken out during all reads and writes of data exposed within the collection.
    /// 2. Reference types immediately converted(cloned) into a non-reference type.
    /// 3. Use of immutable types.
    /// 
    /// Lastly, inheritors implement <see cref="GetSynchronizingList"/> and call <see cref="OnResetOccurred"/>, <see cref="OnAddOccurred"/>,
    /// <see cref="OnRemoveOccurred"/>, <see cref="OnMoveOccurred"/>, and <see cref="OnEditOccurred"/> in order to allow syncronization from a data source.
    /// </remarks>
    public abstract class ObservableCollectionBase<T> : ObservableCollectionWithChildNotifications<T>
        where T : class, INotifyPropertyChanged
    {
        /// <summary>
        /// Null means MarshalAction runs every action inline on the calling thread.
        /// </summary>
        private readonly SynchronizationContext mMarshallingContext;
        private readonly ObservableCollectionWithChildNotifications<T> mQueryCollection;
        private readonly ReaderWriterLockSlim mLock;

        /// <summary>
        /// Supplies the current contents of the inheritor's data source, against which this collection is synchronized.
        /// </summary>
        protected abstract IList<T> GetSynchronizingList();

        /// <summary>
        /// Puts the supplied values into the current collection and sets the optional syncyronization context.
        /// </summary>
        /// <param name="startingItems">Initial items to populate into the collection.  May be null.</param>
        /// <param name="context">UI Dispatcher <see cref="SynchronizationContext"/> used to marshal changes over to the UI.  May be null,
        /// in which no marshalling will occur.</param>
        protected ObservableCollectionBase(IEnumerable<T> startingItems, SynchronizationContext context)
            : base(startingItems)
        {
            mMarshallingContext = context;
            mLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            
            // Shadow copy that readers see through Query. It is built from this collection, so it
            // starts with the same items, and afterwards it is written only inside MirrorChange
            // under the write lock.
            mQueryCollection = new ObservableCollectionWithChildNotifications<T>(this);
            // Observers get this collection's CollectionChanged only after the shadow copy has
            // changed, so a handler that calls Query already sees the change.
            mQueryCollection.CollectionChanged +=
                (sender, args) => RaiseCollectionChanged(args);
            // Child property changes go out through the marshalling context, the same as
            // collection changes.
            mQueryCollection.ChildPropertyChanged +=
                (sender, args) => MarshalAction(() => RaiseChildPropertyChanged(args));
        }

        /// <summary>
        /// Takes out a read lock on the collection and allows external observers to query for information within the observable collection.
        /// </summary>
        /// <typeparam name="TValue">Generic return type of the provided function.</typeparam>
        /// <param name="query">Function which yields the requested information.</param>
        /// <returns>The underlying information matching the specified query.</returns>
        public override TValue Query<TValue>(Func<IEnumerable<T>, TValue> query)
        {
            // Reads the shadow copy, not this collection. A change that has been posted but not
            // yet run is not visible here.
            return LockUtil.AcquireUnderReadLock(mLock, () => query(mQueryCollection));
        }

        /// <summary>
        /// Special method for converting the underlying collection, <see cref="IEnumerable{T}"/>, into a <see cref="List{T}"/> in a thread
        /// safe manner.  Eliminates the need for callers to create the list themselves and pass it via the query lambda.
        /// </summary>
        /// <returns>A copy of the the underlying collection, returned as a list.</returns>
        public override IList<T> ToSafeList()
        {
            // ToList builds the list while the read lock is held. A lazy sequence returned from
            // the query would be enumerated after the lock is released.
            return Query(collection => collection.ToList());
        }

        /// <summary>
        /// Causes all items which exist within the current collection but do not exist (or differ) within the collection specified
        /// from within the inheritor's source to be synchronized with each other.
        /// </summary>
        public void Refresh()
        {
            OnResetOccurred();
        }

        /// <summary>
        /// Causes all items which exist within the current collection but do not exist (or differ) within the collection specified
        /// from within the inheritor's source to be synchronized with each other.
        /// </summary>
        protected void OnResetOccurred()
        {
            // Each call builds a fresh list from the source. Items are matched against this
            // collection by Equals, not by reference.
            var collection = GetSynchronizingList();

            // The ToList snapshot is needed because removing items while enumerating this
            // collection would throw.
            foreach (var item in this.ToList().Where(item => !collection.Contains(item)))
            {
                OnRemoveOccurred(item);
            }

            // After the removals, every item left here also exists in the source, so only inserts,
            // moves and property copies remain.
            AlignItems(collection);

            collection.OfType<IDisposable>().Where(disposable => !this.Any(contained => ReferenceEquals(contained, disposable))).ForEach(disposable => disposable.Dispose());
        }

        /// <summary>
        /// Handles the case where a new item has been necessitated for the collection.  Such a case will cause the item to be added
        /// to the collection, if so indicated.
        /// </summary>
        /// <param name="item">Item to add to this collection.</param>
        /// <param name="index">(Optional)Index at which the item should be inserted.  If not specified, causes the item to be appended
        /// to the end of the collection.</param>
        protected void OnAddOccurred(T item, int index = -1)
        {
            // The default of -1 is out of range, so the item is appended. An index equal to Count
            // also appends.
            if (IsInRange(index))
            {
                base.Insert(index, item);
            }
            else
            {
                base.Add(item);
            }
        }

        /// <summary>
        /// Handles the case where an item is no longer applicable for the collection and must removed in accordance.
        /// </summary>
        /// <param name="item">Specific item within the collection to remove.  If the index argument is specified, this argument may
        /// be null.</param>
        /// <param name="index">(Optional)Index at which the item should be removed.  If not specified, causes the collection to remove the first
        /// item which matches the specified <paramref name="item"/>.</param>
        protected void OnRemoveOccurred(T item, int index = -1)
        {
            if (IsInRange(index))
            {
                // When the index is in range, the item argument is ignored and may be null.
                RemoveAt(index);
            }
            else
            {
                base.Remove(item);
            }
        }

        /// <summary>
        /// Called when an item within the collection must have its properties handles/updated in accordance.  If the item does
        /// not currently exist within the collection, the edit will have NO effect.
        /// </summary>
        /// <param name="item">Item within the collection to update.</param>
        /// <param name="index">(Optional)Index of the correct item within the collection whose properties should be changed.</param>
        /// <remarks>
        /// It should be noted that this method <b>can</b> be called multiple times for the same item.  This indicates that 
        /// multiple atomic operations are necessary in order for this item within the collection to be synchronized with its
        /// data source.
        /// </remarks>
        protected void OnEditOccurred(T item, int index = -1)
        {
            // With an index, only the item at that index is compared. A non-matching item there
            // means the edit is dropped, not searched for elsewhere.
            var existingItem = IsInRange(index) ? this[index] : this.FirstOrDefault(containedItem => Equals(containedItem, item));
            if (!Equals(item, existingItem))
            {
                Logger.Log(this, Level.Verbose, "Unable to find matching item for {0}.  Edit will not be marshalled.", item);
                return;
            }

            // Values are copied onto the existing instance, so references already held by
            // observers stay valid.
            AlignProperties(item, existingItem);
        }

        /// <summary>
        /// Called when an item within the collection is found to exist at the incorrect location within the collection and must
        /// have its position changed.
        /// </summary>
        /// <param name="oldIndex">Existent, or old, index of the collection where the item exists.</param>
        /// <param name="newIndex">Non-existent, or new, index where the item must be positioned.</param>
        protected void OnMoveOccurred(int oldIndex, int newIndex)
        {
            // Out-of-range indices are logged and ignored, whereas OnReplaceOccurred throws.
            if (!IsInRange(oldIndex))
            {
                Logger.Log(this, Level.Verbose, "oldIndex {0} is outside the bounds of the collection {1}", oldIndex, Count);
            }
            else if (!IsInRange(newIndex))
            {
                Logger.Log(this, Level.Verbose, "newIndex {0} is outside the bounds of the collection {1}", newIndex, Count);
            }
            else
            {
                Move(oldIndex, newIndex);
            }
        }

        /// <summary>
        /// Called when an item at an existing index is discovered to no longer be the correct type and must be replaced.
        /// </summary>
        /// <param name="item">Item to replace an existing item.</param>
        /// <param name="index">Index at which the change should occur.</param>
        protected void OnReplaceOccurred(T item, int index)
        {
            if (!IsInRange(index))
            {
                throw new ArgumentOutOfRangeException("index");
            }

            this[index] = item;
        }

        /// <summary>
        /// Handles the dirty work of actually updating the <paramref name="destination"/> instance's properties with the
        /// correct values, taken from within the source instance.
        /// </summary>
        /// <param name="source">Source of the updated information.</param>
        /// <param name="destination">Destination of the updated information.</param>
        protected virtual void AlignProperties(T source, T destination)
        {
            // Only properties whose values differ, by Equals on the boxed values, are set on the
            // destination.
            GetPropertiesToAlign(source).Where(property => !Equals(property.GetValue(source, null), property.GetValue(destination, null)))
                                        .ForEach(property =>
                                            property.SetValue(destination, property.GetValue(source, null), null));
        }

        /// <summary>
        /// If a marshalling context was supplied to the constructor, the aforementioned context is used in order to marshal a change
        /// over to the UI thread.  The supplied <paramref name="marshalAction"/> will be marshalled over to the UI thread.
        /// 
        /// If no marshalling context was supplied, then the action is executed immediately.
        /// </summary>
        /// <param name="marshalAction">Action to marshal (or not) over to the UI thread.</param>
        protected void MarshalAction(Action marshalAction)
        {
            // When the caller is already on the marshalling context, the action runs
            // synchronously. Otherwise Post queues it, and the shadow copy catches up later.
            if (mMarshallingContext != null && !ReferenceEquals(SynchronizationContext.Current, mMarshallingContext))
            {
                mMarshallingContext.Post(state => marshalAction(), null);
            }
            else
            {
                marshalAction();
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            // Child event hookup happens on the raising thread, before any marshalling.
            SetupChildPropertyEvents(args);

            // Be sure to check if the construtor has been finished with an explicit check for the query collection.  An internal check
            // is insufficient since the <OnCollectionChanged> method may be called before the object has completed.
            if (mLock != null && mQueryCollection != null)
            {
                // Reset args carry no items, so the current contents are captured now.
                // MirrorChange then rebuilds from that snapshot, even if it runs later on another
                // thread.
                var typedArgs = new NotifyCollectionChangedEventArgs<T>(args);
                if (args.Action == NotifyCollectionChangedAction.Reset)
                {
                    typedArgs = new NotifyCollectionChangedEventArgs<T>(NotifyCollectionChangedAction.Reset, -1, this.ToList(), -1, null);
                }

                MarshalAction(() => MirrorChange(typedArgs));
            }
        }

        /// <summary>
        /// No-op implmentation of required method.
        /// </summary>
        protected override void OnChildPropertyChanged(ChildPropertyChangedEventArgs<T> args)
        {
            // No-op
        }

        /// <summary>
        /// Replays one change onto the shadow copy by index, under the write lock, so readers never
        /// see a half-applied change.
        /// </summary>
        private void MirrorChange(NotifyCollectionChangedEventArgs<T> args)
        {
            LockUtil.ActUnderWriteLock(mLock,
                                       () =>
                                       {
                                           switch (args.Action)
                                           {
                                               case NotifyCollectionChangedAction.Add:
                                                   // New items go in consecutively, e.g. 2 items at
                                                   // NewStartingIndex 3 land at 3 and 4.
                                                   for (var i = 0; i < args.NewItems.Count; i++)
                                                   {
                                                       mQueryCollection.Insert(args.NewStartingIndex + i, args.NewItems[i]);
                                                   }
                                                   break;
                                               case NotifyCollectionChangedAction.Remove:
                                                   for (var i = 0; i < args.OldItems.Count; i++)
                                                   {
                                                       // The same index is removed on every pass because
                                                       // each removal shifts later items down, e.g. 3 items
                                                       // from index 5 mean RemoveAt(5) three times.
                                                       mQueryCollection.RemoveAt(args.OldStartingIndex);
                                                   }
                                                   break;
                                               case NotifyCollectionChangedAction.Replace:
                                                   for (var i = 0; i < args.OldItems.Count; i++)
                                                   {
                                                       mQueryCollection[args.OldStartingIndex + i] = args.NewItems[i];
                                                   }
                                                   break;
                                               case NotifyCollectionChangedAction.Reset:
                                                   mQueryCollection.Clear();
                                                   // NewItems here is the snapshot taken in
                                                   // OnCollectionChanged.
                                                   args.NewItems.ForEach(item => mQueryCollection.Add(item));
                                                   break;
                                               case NotifyCollectionChangedAction.Move:
                                                   mQueryCollection.Move(args.OldStartingIndex, args.NewStartingIndex);
                                                   break;
                                           }
                                       });
        }

        /// <summary>
        /// For each source position i, this[i] is made equal to the source item, then its
        /// properties are copied. Earlier positions are already aligned when i is reached.
        /// </summary>
        private void AlignItems(IList<T> collection)
        {
            for (var i = 0; i < collection.Count; i++)
            {
                var item = collection[i];
                AlignPosition(item, i);
                // After AlignPosition, this[i] is the instance that equals the source item.
                AlignProperties(item, this[i]);
            }
        }

        private void AlignPosition(T item, int index)
        {
            if (!IsInRange(index))
            {
                // Past the end, appending places the item at i because all earlier positions are
                // filled.
                OnAddOccurred(item);
            }
            else if (!Equals(item, this[index]))
            {
                // An existing equal instance is moved rather than re-added, so its identity is
                // kept.
                if (Contains(item))
                {
                    OnMoveOccurred(IndexOf(item), index);
                }
                else
                {
                    OnAddOccurred(item, index);
                }
            }
        }

        private static IEnumerable<PropertyInfo> GetPropertiesToAlign(T source)
        {
            return TypeUtil.GetPublicProperties(source.GetType()).Where(property => property.CanWrite);
        }

        private bool IsInRange(int index)
        {
            // Valid range is 0 to Count - 1, so the default -1 is always out of range.
            return (0 <= index && index < Count);
        }
    }
}
