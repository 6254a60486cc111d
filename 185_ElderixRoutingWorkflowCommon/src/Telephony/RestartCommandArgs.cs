using System.Linq;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.Routing.Workflow.Common.Telephony
{
    /// <summary>
    /// When we are doing a recycle of WCM/Workflow managers, we are going to use the 
    /// Message serializer to read the command from the message and then raise an 
    /// event so that the managers can recycle appropriately.
    /// 
    /// This Class is used during the serialization/deserialization of the restart 
    /// command from the data stream
    /// </summary>
    public class RestartCommandArgs
    {
        /// <summary>
        /// Command is a plain integer code. Its meaning is decided by whoever reads the message.
        /// </summary>
        public RestartCommandArgs(int command, string serviceName)
        {
            Command = command;
            ServiceName = serviceName;
        }

        public int Command { get; set; }
        public string ServiceName { get; set; }
    }
}
