using System.Collections.Generic;
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// An observable collection whose items can also be added, removed and replaced through IList.
    /// </summary>
    public interface IEditableObservableCollection<T> : IObservableCollection<T>, IList<T>
        where T : INotifyPropertyChanged
    {
    }
}
