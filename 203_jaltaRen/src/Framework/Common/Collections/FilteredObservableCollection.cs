/*
 * Keeps a filtered view of another observable collection in step with it. The constructor seeds
 * the base class with a list taken from the source, then subscribes to the source's collection
 * changes and to property changes on its items, and holds both subscriptions until Dispose. Any
 * structural change to the source, or a new FilterProperties value, triggers a full reset, while
 * an item property change adds or removes just that item. FilterProperties pairs the property
 * names that can affect the filter with the predicate an item must pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;

namespace jaltaRen.Framework.Common.Collections
{
    public class FilteredObservableCollection<T> : ObservableCollectionBase<T> where T : class, System.ComponentModel.INotifyPropertyChanged
    {
        private readonly IObservableCollection<T> mBaseCollection;

        private Tuple<IList<string>, Predicate<T>> mFilterProperties;

        private readonly IDisposable mBaseCollectionChangedDisposable;
        private readonly IDisposable mBaseChildChangedDisposable;

        public FilteredObservableCollection(IObservableCollection<T> baseCollection, SynchronizationContext context = null) : base(baseCollection.ToSafeList(), context)
        {
            mBaseCollection = baseCollection;

            mBaseCollectionChangedDisposable = mBaseCollection.AsCollectionObservable().Subscribe(OnBaseCollectionChanged);
            mBaseChildChangedDisposable = mBaseCollection.AsChildPropertyObservable().Subscribe(OnBaseChildChanged);

            PropertyChanged += OnObjectPropertyChanged;
        }

        public Tuple<IList<string>, Predicate<T>> FilterProperties
        {
            get
            {
                return mFilterProperties;
            }
            set
            {
                // Tuple equality compares both components, so assigning a new tuple that holds the
                // same list and delegate raises no change and causes no reset.
                SetPropertyValue(ref mFilterProperties, value, nameof(FilterProperties));
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            mBaseCollectionChangedDisposable.Dispose();
            mBaseChildChangedDisposable.Dispose();
        }

        protected override IList<T> GetSynchronizingList()
        {
            // Supplies the source items that pass the filter, evaluated inside the source's Query
            // call.
            return mBaseCollection.Query(collection => collection.Where(ItemMeetsCriteria).ToList());
        }

        private void SetPropertyValue<K>(ref K property, K newValue, string propertyName)
        {
            if (!Equals(property, newValue))
            {
                property = newValue;

                OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }

        private void OnBaseCollectionChanged(NotifyCollectionChangedEventArgs<T> args)
        {
            OnResetOccurred();
        }

        private void OnBaseChildChanged(ChildPropertyChangedEventArgs<T> args)
        {
            // With no filter set, every property change is considered; otherwise only changes to
            // listed property names can move an item into or out of the view.
            if (FilterProperties == null || FilterProperties.Item1.Contains(args.PropertyName))
            {
                var item = args.ChildElement;
                var meetsCriteria = ItemMeetsCriteria(item);
                var isContained = Contains(item);

                if (meetsCriteria && !isContained)
                {
                    OnAddOccurred(item, -1);
                }
                else if (!meetsCriteria && isContained)
                {
                    OnRemoveOccurred(item, -1);
                }
            }
        }

        private void OnObjectPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(FilterProperties))
            {
                OnResetOccurred();
            }
        }

        private bool ItemMeetsCriteria(T value)
        {
            // A null tuple or a null predicate lets every item through.
            return FilterProperties == null || (FilterProperties.Item2 == null || FilterProperties.Item2(value));
        }
    }
}
