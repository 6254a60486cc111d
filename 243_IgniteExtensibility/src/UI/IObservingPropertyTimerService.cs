/*
 * INotifyPropertyChanged source that also exposes a public method to signal a change by property
 * name.
 */
using System.ComponentModel;

namespace Ignite.Extensibility.UI
{
    public interface IObservingPropertyTimerService : INotifyPropertyChanged
    {
        void OnPropertyChanged(string name);
    }
}
