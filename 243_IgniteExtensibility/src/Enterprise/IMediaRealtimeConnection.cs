/*
 * Combines a media provider with a realtime device monitor identified by DeviceID, and adds
 * reference counting members.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
	public interface IMediaRealtimeConnection : IMediaProvider, IDisposable, IRealtimeDeviceMonitor
	{
		/// <summary>
		/// AddReference and RemoveReference go together; HasReferences reports whether any
		/// references remain.
		/// </summary>
		void AddReference();
		void RemoveReference();
		bool HasReferences { get; }
	}
}
