/*
 * Keeps one computed value in step with an observable collection. Every collection change or child
 * property change reruns the summarizing function over ToSafeList's result and stores it in Value
 * through SetPropertyValue. The constructor hooks its own PropertyChanged event to a Subject, so
 * the same change notifications reach callers who subscribe through IObservable. Dispose ends both
 * upstream subscriptions and then the subject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Subjects;
using jaltaRen.Framework.Common.PropertyServices;

namespace jaltaRen.Framework.Common.Collections
{
    public class SummarizingCollection<TCollection, TValue> : NotifyPropertyChangedBase,
                                                              IDisposable,
                                                              IObservable<PropertyChangedEventArgs>
        where TCollection : INotifyPropertyChanged
    {
        private readonly IObservableCollection<TCollection> mBaseCollection;
        private readonly Func<IEnumerable<TCollection>, TValue> mSummarizingFunction;
        private TValue mValue;
        private readonly IDisposable mCollectionChangedDisposable;
        private readonly IDisposable mChildPropertyChangedDisposable;
        private readonly Subject<PropertyChangedEventArgs> mPropertyChangedObservable;

        public SummarizingCollection(IObservableCollection<TCollection> baseCollection,
                                     Func<IEnumerable<TCollection>, TValue> summarizingFunction)
        {
            mBaseCollection = baseCollection;
            mSummarizingFunction = summarizingFunction;
            mPropertyChangedObservable = new Subject<PropertyChangedEventArgs>();

            PropertyChanged += OnPropertyChanged;

            mCollectionChangedDisposable = mBaseCollection.AsCollectionObservable()
                                                          .Subscribe((args) => Summarize());
            mChildPropertyChangedDisposable = mBaseCollection.AsChildPropertyObservable()
                                                             .Subscribe((args) => Summarize());

            // Computes the initial value. A Subject does not replay, so observers that subscribe
            // later get no notification for this first value.
            Summarize();
        }

        public TValue Value
        {
            get
            {
                return mValue;
            }
            set
            {
                // Callers can overwrite Value, but the next collection or child change replaces it
                // with a fresh summary.
                SetPropertyValue(ref mValue,
                                 value,
                                 "Value");
            }
        }

        public void Dispose()
        {
            // Upstream subscriptions end before the subject, so no further Summarize call feeds a
            // subject that is already disposed.
            mCollectionChangedDisposable.Dispose();
            mChildPropertyChangedDisposable.Dispose();
            mPropertyChangedObservable.Dispose();
        }

        public IDisposable Subscribe(IObserver<PropertyChangedEventArgs> observer)
        {
            return mPropertyChangedObservable.Subscribe(observer);
        }

        private void Summarize()
        {
            // The function receives the list from ToSafeList, not the live collection.
            Value = mSummarizingFunction(mBaseCollection.ToSafeList());
        }

        private void OnPropertyChanged(object sender,
                                       PropertyChangedEventArgs args)
        {
            mPropertyChangedObservable.OnNext(args);
        }
    }
}
