/*
 * An ObservableCollection that listens to PropertyChanged on the items it holds and passes those
 * changes on, both as the ChildPropertyChanged event and on an Rx Subject stream; collection
 * changes are also pushed, as typed args, to a second subject. OnCollectionChanged first updates
 * item subscriptions from the change's old and new items, then raises the base event and pushes to
 * the subject. ClearItems unhooks items on its own, because the Reset change it raises carries no
 * old items. Dispose raises BeforeDispose and then unhooks every current item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    ///   Defines an object collection that notifies listeners of dynamic changes, e.g. when items get added and removed or a property of a 
    ///   child item changes.
    /// </summary>
    /// <typeparam name = "T">The type from which the collection is composed.</typeparam>
    [Serializable]
    public class ObservableCollectionWithChildNotifications<T> : ObservableCollection<T>, IEditableObservableCollection<T> where T : INotifyPropertyChanged
    {
        private readonly Subject<NotifyCollectionChangedEventArgs<T>> mCollectionChangedSubject;
        private readonly Subject<ChildPropertyChangedEventArgs<T>> mChildPropertyChangedSubject;

        public ObservableCollectionWithChildNotifications()
        {
            mCollectionChangedSubject = new Subject<NotifyCollectionChangedEventArgs<T>>();
            mChildPropertyChangedSubject = new Subject<ChildPropertyChangedEventArgs<T>>();
        }

        /// <summary>
        /// Chaining to this() creates both subjects before any item is added; AddAll adds items one
        /// by one, so each one goes through OnCollectionChanged and gets hooked.
        /// </summary>
        public ObservableCollectionWithChildNotifications( IEnumerable<T> startingItems ) : this()
        {
            this.AddAll( startingItems );
        }

        public event Action<object, ChildPropertyChangedEventArgs<T>> ChildPropertyChanged;
        public event Action<IObservableCollection<T>> BeforeDispose;

        public IObservable<NotifyCollectionChangedEventArgs<T>> AsCollectionObservable()
        {
            return mCollectionChangedSubject;
        }

        public IObservable<ChildPropertyChangedEventArgs<T>> AsChildPropertyObservable()
        {
            return mChildPropertyChangedSubject;
        }

        /// <summary>
        /// Runs the function directly over this collection and returns its result; for example,
        /// Count in CollectionUtil passes a lambda that reads ICollection.Count.
        /// </summary>
        public virtual TValue Query<TValue>( Func<IEnumerable<T>, TValue> query )
        {
            return query( this );
        }

        public virtual IList<T> ToSafeList()
        {
            return this.ToList();
        }

        public virtual void Dispose()
        {
            // BeforeDispose is raised while the items are still hooked, so handlers see the
            // collection as it was.
            if ( BeforeDispose != null )
            {
                BeforeDispose( this );
            }

            foreach ( var item in this )
            {
                item.PropertyChanged -= RaiseChildPropertyChanged;
            }
        }

        protected virtual void OnChildPropertyChanged( ChildPropertyChangedEventArgs<T> args )
        {
            RaiseChildPropertyChanged( args );
        }

        protected void RaiseChildPropertyChanged( ChildPropertyChangedEventArgs<T> args )
        {
            // Notify anyone listening to us/this collection that a property has been changed.
            if ( ChildPropertyChanged != null )
            {
                ChildPropertyChanged( this, args );
            }

            mChildPropertyChangedSubject.OnNext( args );
        }

        protected override void OnCollectionChanged( NotifyCollectionChangedEventArgs args )
        {
            // Child subscriptions are updated before anyone is told of the change. Add, Remove and
            // Replace alter subscriptions; Clear detaches in ClearItems.
            SetupChildPropertyEvents( args );
            RaiseCollectionChanged( args );
        }

        protected override void ClearItems()
        {
            // The items are copied before base.ClearItems empties the collection, since afterwards
            // there would be nothing left to unhook.
            var items = this.ToList();
            base.ClearItems();
            items.ForEach( item => item.PropertyChanged -= RaiseChildPropertyChanged );
        }

        protected void SetupChildPropertyEvents( NotifyCollectionChangedEventArgs args )
        {
            if ( args.Action == NotifyCollectionChangedAction.Remove || args.Action == NotifyCollectionChangedAction.Replace )
            {
                // A Replace does both steps, so setting this[0] to a new object stops forwarding
                // the old object's changes and starts forwarding the new one's.
                args.OldItems.Cast<T>().ForEach( item => item.PropertyChanged -= RaiseChildPropertyChanged );
            }

            if ( args.Action == NotifyCollectionChangedAction.Add || args.Action == NotifyCollectionChangedAction.Replace )
            {
                args.NewItems.Cast<T>().ForEach( item => item.PropertyChanged += RaiseChildPropertyChanged );
            }
        }

        protected virtual void RaiseCollectionChanged( NotifyCollectionChangedEventArgs args )
        {
            base.OnCollectionChanged( args );

            // The subject gets a typed wrapper of the same args only after ordinary
            // CollectionChanged handlers have run.
            mCollectionChangedSubject.OnNext( new NotifyCollectionChangedEventArgs<T>( args ) );
        }

        private void RaiseChildPropertyChanged( object sender, PropertyChangedEventArgs args )
        {
            // The sender is cast to T and paired with the property name, then passed through the
            // overridable OnChildPropertyChanged to reach the event and the subject.
            OnChildPropertyChanged( new ChildPropertyChangedEventArgs<T>( ( T ) sender, args.PropertyName ) );
        }
    }
}
