/*
 * Raises PropertyChanged, passing a single string to PropertyChangedHandler subscribers.
 */
namespace jaltaRen.Framework.Common.PropertyServices
{
    public interface IPropertyChangeNotifier
    {
        event PropertyChangedHandler PropertyChanged;
    }
}
