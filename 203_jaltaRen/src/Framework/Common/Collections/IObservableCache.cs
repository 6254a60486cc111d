using System.Collections.Generic;
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// represents an in-memory entity cache to which observers can subscribe for changes to the collection, rather than having to query
    /// for changes
    /// </summary>
    public interface IObservableCache
    {
        /// <summary>
        /// gets an item from the cache that satisfies the supplied criteria
        /// </summary>
        T GetItem<T>(System.Predicate<T> criteria = null) where T : INotifyPropertyChanged;
        /// <summary>
        /// criteria defaults to null here as in GetItem. Both require T to implement
        /// INotifyPropertyChanged, matching the IObservableCollection constraint.
        /// </summary>
        IEnumerable<T> GetItems<T>(System.Predicate<T> criteria = null) where T : INotifyPropertyChanged;

        /// <summary>
        /// gets the observable wrapper of the supplied cache class
        /// </summary>
        IObservableCollection<T> GetObservable<T>() where T : INotifyPropertyChanged;
    }
}
