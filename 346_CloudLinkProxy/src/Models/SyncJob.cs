/*
 * Describes a sync job: its type, the device id and the device object itself.
 */
using System;

namespace CloudLinkProxy.Models
{
    public class SyncJob
    {
		public SyncJobType JobType { get; set; }
		public Guid DeviceId { get; set; }
		public object Device { get; set; }

		public Type DeviceType
        {
			get
            {
				if (Device == null)
					return null;

				return Device.GetType();
            }
        }
	}
}
