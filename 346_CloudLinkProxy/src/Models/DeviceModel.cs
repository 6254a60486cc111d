/*
 * Base for the employee, media server, queue and contact center models; each supplies principal
 * id, type, device name and display name.
 */
using System;

namespace CloudLinkProxy.Models
{
    public abstract class DeviceModel
    {
        public Guid DeviceId { get; set; }

        public virtual string Name { get; set; }

        public abstract string GetPrincipalId();
        public abstract string GetDeviceType();
        public abstract string GetDeviceName();
        public abstract string GetDisplayName();
    }
}
