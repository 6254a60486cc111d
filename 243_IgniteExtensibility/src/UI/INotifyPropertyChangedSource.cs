/*
 * Lets another object trigger a property change notification by name.
 */
namespace Ignite.Extensibility.UI
{
    public interface INotifyPropertyChangedSource
    {
        void OnPropertyChanged(string name);
    }
}
