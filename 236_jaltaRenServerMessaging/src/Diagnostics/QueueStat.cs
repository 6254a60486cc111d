/*
 * Request and response pair for one queue's interval statistics. The request names the queue, node
 * and interval time. The response is built with an empty QueuePerformanceStats that is ready to
 * fill.
 */
#region Using Directives

using System;
#endregion


namespace jaltaRen.Server.Messaging.Diagnostics
{
	[Serializable()] 
	public class QueueStatRequest : RequestMessage  
	{
		public QueueStatRequest(string queueId, int nodeId, DateTime intervalTime)
		{
			// Only negative node ids throw; zero passes, and queueId and intervalTime are stored
			// unchecked.
			if (nodeId < 0)
				throw new ArgumentOutOfRangeException("nodeId");

			QueueId = queueId;
			NodeId = nodeId;
			IntervalTime = intervalTime;
		}
	
		public int NodeId
		{ get; set; }

		public string QueueId
		{ get; set; }
	
		public DateTime IntervalTime
		{ get; set; }

	}

	[Serializable()]
	public class QueueStatResponse : ResponseMessage 
	{
		public QueueStatResponse(Guid correlationId) : base(correlationId)
		{
			IntervalData = new QueuePerformanceStats();
		}
		
		public QueuePerformanceStats IntervalData
		{ get; set; }

	}
}
