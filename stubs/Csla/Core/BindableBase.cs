// Stand-in for CSLA .NET: Csla.Core.BindableBase, the base of the business objects that raises
// PropertyChanged for them.
using System;
using System.ComponentModel;

namespace Csla.Core
{
    [Serializable]
    public abstract class BindableBase : INotifyPropertyChanged
    {
        [NonSerialized] private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value); }
            remove { _propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value); }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnUnknownPropertyChanged() => OnPropertyChanged(string.Empty);
    }
}
