/*
 * Lazily creates and hands out one shared observable collection per item type, using a factory
 * supplied at construction. GetItem and GetItems run their search through that collection's Query
 * method, with FirstOrDefault yielding default when nothing matches. Dispose removes each map
 * entry and disposes each stored collection that implements IDisposable.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace jaltaRen.Framework.Common.Collections
{
    public class ObservableCache : IDisposable, IObservableCache
    {
        private readonly Func<Type, object> mObservableCreator;

        private readonly ConcurrentDictionary<Type, object> mObservableMap = new ConcurrentDictionary<Type, object>();

        public ObservableCache(Func<Type, object> observableCreator)
        {
            mObservableCreator = observableCreator;
        }

        public T GetItem<T>(Predicate<T> criteria = null) where T : INotifyPropertyChanged
        {
            return GetObservable<T>().Query(enumerable => criteria == null ? enumerable.FirstOrDefault() : enumerable.FirstOrDefault(item => criteria(item)));
        }

        public IEnumerable<T> GetItems<T>(Predicate<T> criteria = null) where T : INotifyPropertyChanged
        {
            return GetObservable<T>().Query(enumerable => criteria == null ? enumerable.ToList() : enumerable.Where(item => criteria(item)).ToList());
        }

        public IObservableCollection<T> GetObservable<T>() where T : INotifyPropertyChanged
        {
            var type = typeof(T);

            object iObservable;

            // Double-checked lookup: the lock-free read serves the common case, and the second
            // read under the lock stops two racing threads from both running the factory for one
            // type.
            if (!mObservableMap.TryGetValue(type, out iObservable))
            {
                lock (mObservableMap)
                {
                    if (!mObservableMap.TryGetValue(type, out iObservable))
                    {
                        iObservable = mObservableCreator(type);

                        mObservableMap.TryAdd(type, iObservable);
                    }
                }
            }

            // The factory's result must implement IObservableCollection<T> for the requested T, or
            // this cast throws InvalidCastException.
            return (IObservableCollection<T>)iObservable;
        }

        public void Dispose()
        {
            mObservableMap.ForEach(pair =>
            {
                object toRemove;
                mObservableMap.TryRemove(pair.Key, out toRemove);

                (pair.Value as IDisposable)?.Dispose();
            });
        }

        private IObservableCollection<T> CreateObservable<T>() where T : INotifyPropertyChanged
        {
            return (IObservableCollection<T>)mObservableCreator(typeof(T));
        }
    }
}
