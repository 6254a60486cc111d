/*
 * Exposes a WPF CompositeCollection of media and reports media added, removed and cleared, both as
 * events and to registered IMediaObserver objects.
 */
using System;
using System.Windows.Data;

namespace Ignite.Extensibility.Enterprise
{
	public interface IMediaProvider : IDisposable
	{
		event Action<IMediaMetadata> MediaAdded;
		event Action<IMediaMetadata> MediaRemoved;
		event Action MediaCleared;

		/// <summary>
		/// CompositeCollection lets several collections be shown as one bindable list.
		/// </summary>
		CompositeCollection Media { get; }

		void AddObserver(IMediaObserver observer);
		void RemoveObserver(IMediaObserver observer);
	}
}
