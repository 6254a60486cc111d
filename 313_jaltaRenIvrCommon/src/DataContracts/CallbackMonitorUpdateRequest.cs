/*
 * A data contract describing an update to one callback, chosen by ID. It carries the new status,
 * reason and priority, the agent's DN and node, and who made the change. Two flags ask for the
 * client or agent attempt counter to be incremented.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace jaltaRen.Ivr.Common.DataContracts
{
	[DataContract(Namespace="http://www.jaltaren.com/ivr")]
	public class CallbackMonitorUpdateRequest
	{
		[DataMember]
		public Guid ID { get; set; }

		[DataMember]
		public CallbackRequestStatus Status { get; set; }

		[DataMember]
		public CallbackRequestReason Reason { get; set; }

		[DataMember]
		public CallbackRequestPriority Priority { get; set; }
		
		[DataMember]
		public String AgentDN { get; set; }
		
		[DataMember]
		public Int32 AgentNodeId { get; set; }		
		
		[DataMember]
		public String LastModifiedBy { get; set; }

		[DataMember]
		public Boolean IncrementAttemptToClient { get; set; }

		[DataMember]
		public Boolean IncrementAttemptToAgent { get; set; }

	}
}
