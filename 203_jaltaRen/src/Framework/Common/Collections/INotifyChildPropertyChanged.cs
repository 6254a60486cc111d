using System;
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// Represents an item that raises a ChildPropertyChangedEvent event to notify a clients when a specific property changed.
    /// </summary>
    /// <typeparam name="T">
    /// Specifies which item type raises the PropertyChangedEvent and should
    /// be reported to listeners.
    /// </typeparam>
    public interface INotifyChildPropertyChanged<T>
        where T : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when a child is removed or added to an observable collection or
        /// when a the value of a property on a child object within an observable
        /// collection is changed.
        /// </summary>
        event Action<object, ChildPropertyChangedEventArgs<T>> ChildPropertyChanged;
    }
}
