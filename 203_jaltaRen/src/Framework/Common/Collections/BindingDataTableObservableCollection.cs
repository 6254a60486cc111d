using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// Presents a <see cref="DataTableObservableCollection{T}"/> as an <see cref="IBindingList"/>, so that WinForms data
    /// binding (a <see cref="System.Windows.Forms.BindingSource"/>, a grid) shows its items and follows its changes: items
    /// added, removed, moved or replaced in the collection are mirrored here, and a changed item property raises
    /// <see cref="ListChangedType.ItemChanged"/> through <see cref="BindingList{T}"/>'s own item notification.
    /// </summary>
    /// <typeparam name="T">Type of object within the collection.</typeparam>
    public class BindingDataTableObservableCollection<T> : BindingList<T>, IDisposable
        where T : class, INotifyPropertyChanged, new()
    {
        private readonly DataTableObservableCollection<T> mSource;

        /// <summary>
        /// Starts with the items that <paramref name="source"/> holds now and follows its collection changes until disposed
        /// (or until the source is disposed).
        /// </summary>
        public BindingDataTableObservableCollection(DataTableObservableCollection<T> source)
            : base(new List<T>(source))
        {
            mSource = source;
            mSource.CollectionChanged += OnSourceCollectionChanged;
            mSource.BeforeDispose += OnSourceDisposing;
        }

        public void Dispose()
        {
            mSource.CollectionChanged -= OnSourceCollectionChanged;
            mSource.BeforeDispose -= OnSourceDisposing;
        }

        private void OnSourceDisposing(IObservableCollection<T> source)
        {
            Dispose();
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    var index = args.NewStartingIndex;
                    foreach (T item in args.NewItems)
                    {
                        if (index >= 0 && index <= Count)
                        {
                            Insert(index++, item);
                        }
                        else
                        {
                            Add(item);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (T item in args.OldItems)
                    {
                        // The index may be stale after earlier removals; the item itself is removed.
                        Remove(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    for (var i = 0; i < args.NewItems.Count; i++)
                    {
                        var position = IndexOf((T) args.OldItems[i]);
                        if (position >= 0)
                        {
                            this[position] = (T) args.NewItems[i];
                        }
                    }
                    break;
                default:
                    // Move and Reset: take the source's order again.
                    Reload();
                    break;
            }
        }

        private void Reload()
        {
            var raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                ClearItems();
                foreach (var item in mSource)
                {
                    Add(item);
                }
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }
            ResetBindings();
        }
    }
}
