using System;
using System.Linq;
using Elderix.PlatformGateway.Messaging;

namespace Elderix.Routing.Workflow.Common.Media
{
    /// <summary>
    /// Media Provider exception, to be thrown upon detection that the inbound call has been abandoned. 
    /// </summary>
    /// <remarks>
    /// This exception allows code to capture that the Call was hung up while a IMD is active for the specific call.  To check if the exception 
    /// was caused (Client caused the exception, or the Media Provider service caused it), PlatformGateway will set this property if it knows 
    /// what device caused the abandon event.  PlatformGateway will have this value when PlatformGateway receives an IMD from the Workflow 
    /// Manager, and a subsequent Call Released event occurs.  Note that if the connection to the SQuilD server goes down, PlatformGateway 
    /// will report an abandoned call but will not have the DeviceType which caused the release of the call.
    /// </remarks>
    [Serializable()]
    public class MediaProviderCallAbandonedException : System.ApplicationException
    {
        /// <summary>
        /// This can stay null when PlatformGateway did not know which device released the call, for
        /// example after losing its server connection.
        /// </summary>
        public string ReleasingDevice { get; set; }

        public MediaProviderCallAbandonedException() : base() { }
        public MediaProviderCallAbandonedException(string message)
            : base(message) { }
        public MediaProviderCallAbandonedException(string message, System.Exception innerException)
            : base(message, innerException) { }
        protected MediaProviderCallAbandonedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            foreach (System.Runtime.Serialization.SerializationEntry entry in info)
            {
                if (entry.Name == "ReleasingDevice")
                {
                    this.ReleasingDevice = entry.Value as string;
                }
            }
        }

        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ReleasingDevice", this.ReleasingDevice);
        }

        /// <summary>
        /// The deviceType argument is not stored. Only releasingDevice is kept, and the message is
        /// left at the base default.
        /// </summary>
        public MediaProviderCallAbandonedException(DeviceType deviceType, string releasingDevice) :base() { 
            this.ReleasingDevice = releasingDevice;
        }

    }
}
