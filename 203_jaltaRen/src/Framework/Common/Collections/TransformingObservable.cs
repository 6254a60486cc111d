using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// Provides a collection that automatically synchronizes itself with another collection by applying a Transform
    /// function to each of the base collection's items.  The base collection is never modified.
    /// </summary>
    /// <typeparam name="TInputCollection">The type of the base collection.</typeparam>
    /// <typeparam name="TInput">Type type of the collection items in the base collection.</typeparam>
    /// <typeparam name="TOutput">The type of the collection items in the transformed collection.</typeparam>
    public class TransformingObservable<TInputCollection, TInput, TOutput> : ObservableCollectionBase<TOutput>
        where TInputCollection : IObservableCollection<TInput>
        where TInput : INotifyPropertyChanged
        where TOutput : class, INotifyPropertyChanged
    {
        private readonly TInputCollection mBaseObservable;
        private readonly Func<TInput, TOutput> mTransform; 

        /// <summary>
        /// Create a new TransformingObservable.
        /// </summary>
        /// <param name="baseObservable">
        /// The collection to be transformed---the base collection.
        /// </param>
        /// <param name="transform">
        /// The function that will be applied to the items in the base collection to 
        /// initialize as well as populate the new collection.
        /// </param>
        /// <param name="context">
        /// A SynchronizationContext that specifies the user interface (UI) thread on which to fire the 
        /// CollectionChanged or PropertyChanged events.
        /// </param>
        public TransformingObservable(TInputCollection baseObservable, Func<TInput, TOutput> transform, SynchronizationContext context)
            : base(TransformCollection(baseObservable, transform), context)
        {
            mBaseObservable = baseObservable;
            mTransform = transform;
            // Later base changes are mirrored through OnBaseCollectionChanged.
            mBaseObservable.CollectionChanged += OnBaseCollectionChanged;
        }


        /// <summary>
        /// Rebuilds the whole output by transforming every base item again.
        /// </summary>
        protected override IList<TOutput> GetSynchronizingList()
        {
            return TransformCollection(mBaseObservable, mTransform);
        }

        /// <summary>
        /// ToList runs the transform over every item inside the Query call rather than lazily after
        /// it returns.
        /// </summary>
        private static IList<TOutput> TransformCollection(TInputCollection collection, Func<TInput, TOutput> transformItem)
        {
            return collection.Query((inputs) => inputs.Select(transformItem)
                                              .ToList());
        }

        /// <summary>
        /// Each changed item lands at its own index: two items added at NewStartingIndex 3 go to 3
        /// and 4. Only Move skips the transform, as it shifts positions alone.
        /// </summary>
        private void OnBaseCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    for (int index = 0; index < args.NewItems.Count; index++)
                    {
                        OnAddOccurred(mTransform((TInput) args.NewItems[index]), args.NewStartingIndex + index);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    for (int index = 0; index < args.OldItems.Count; index++)
                    {
                        OperateOnItem(args.OldItems[index],
                                      (transform) => OnRemoveOccurred(transform, args.OldStartingIndex + index));
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // The new item is transformed and placed at the old position; the loop count
                    // comes from OldItems.
                    for (int index = 0; index < args.OldItems.Count; index++)
                    {
                        OnReplaceOccurred(mTransform((TInput) args.NewItems[index]), args.OldStartingIndex + index);
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    for (int i = 0; i < args.OldItems.Count; i++)
                    {
                        OnMoveOccurred(args.OldStartingIndex + i, args.NewStartingIndex + i);
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    OnResetOccurred();
                    break;
                default:
                    // Any action outside the five handled values throws rather than leaving the
                    // two lists out of step.
                    throw new ArgumentOutOfRangeException(string.Format("Unknown value encountered for args.Action:  {0}", args.Action));
            }
        }

        /// <summary>
        /// Items arrive as object, so an item that is not a TInput throws InvalidCastException
        /// here. Each item is transformed afresh and, if the result is IDisposable, disposed once
        /// the operation returns.
        /// </summary>
        private void OperateOnItem(object item, Action<TOutput> operation)
        {
            TOutput transform = mTransform((TInput) item);
            operation(transform);
            var disposable = transform as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
