/*
 * Declares a device monitor identified by a Guid.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
	public interface IRealtimeDeviceMonitor
	{
		Guid DeviceID { get; }
	}
}
