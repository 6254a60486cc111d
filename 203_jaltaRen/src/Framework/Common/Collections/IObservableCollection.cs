/*
 * A disposable collection of INotifyPropertyChanged items that reports collection changes and
 * child property changes both as events and as IObservable streams, and offers Query and
 * ToSafeList for reading its contents.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Collections
{

    public interface IObservableCollection<T>
        : INotifyCollectionChanged, INotifyPropertyChanged, INotifyChildPropertyChanged<T>, IDisposable
        where T : INotifyPropertyChanged
    {     
        event Action<IObservableCollection<T>> BeforeDispose;
        IObservable<NotifyCollectionChangedEventArgs<T>> AsCollectionObservable();
        IObservable<ChildPropertyChangedEventArgs<T>> AsChildPropertyObservable();

        TValue Query<TValue>(System.Func<IEnumerable<T>, TValue> query);

        IList<T> ToSafeList();        
    }

}
