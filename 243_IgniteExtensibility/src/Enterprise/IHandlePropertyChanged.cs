/*
 * Declares a single handler with the PropertyChanged event signature, so an implementer can be
 * subscribed to items' PropertyChanged events.
 */
using System.ComponentModel;

namespace Ignite.Extensibility.Enterprise
{
	public interface IHandlePropertyChanged
	{
		void OnItemPropertyChanged(object sender, PropertyChangedEventArgs args);
	}
}
