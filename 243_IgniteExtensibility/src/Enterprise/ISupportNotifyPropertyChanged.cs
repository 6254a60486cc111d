/*
 * Lets callers ask an object to raise a change notification by property name.
 */
namespace Ignite.Extensibility.Enterprise
{
    public interface ISupportNotifyPropertyChanged
    {
       void OnPropertyChanged(string name);
    }
}
