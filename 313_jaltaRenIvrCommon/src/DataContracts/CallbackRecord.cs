/*
 * A serializable snapshot of a callback event, built from a CallbackRequest and stamped with the
 * current UTC time, plus the fields used to deliver it.
 */
using System;

namespace jaltaRen.Ivr.Common.DataContracts
{
	[Serializable]
	public class CallbackRecord
	{
		public const String c_Module = "PF_VWM_CB"; //PF / VWM = Voicemail / CB = Callback  
		public const String c_IQTag = "IQ_CB"; //IQ / CB = Callbacks 

		public CallbackRecord()
		{
		}
	
		/// <summary>
		/// DestinationNumber is copied into DestinationExtension only when FKExtension is set, and
		/// into DestinationPath only when FKOriginalQueueDestination is set. If both are set, both
		/// get it; if neither is set, both stay null. DestinationNodeId is not assigned here and
		/// stays 0.
		/// </summary>
		public CallbackRecord(CallbackRequest cbRequest)
		{
			this.CallbackID			  =	cbRequest.Pkey;
			this.EventTime			  = DateTime.UtcNow;
			this.Port				  =	cbRequest.Port;
			this.Status               = cbRequest.Status;
			this.Reason               = cbRequest.Reason;
			this.CustomerNumber		  = cbRequest.CallerPhoneNumber;
			// A missing ClientAvailableFrom becomes DateTime.MinValue rather than null.
			this.PreferredCallbackTime = cbRequest.ClientAvailableFrom == null ? 
				DateTime.MinValue : (DateTime)cbRequest.ClientAvailableFrom;
			this.RecordedFileName     = cbRequest.RecordedFileName;
			this.DestinationExtension = cbRequest.FKExtension != null ? cbRequest.DestinationNumber : null;
			this.DestinationPath	   = cbRequest.FKOriginalQueueDestination != null ? cbRequest.DestinationNumber : null;
		}

		public Guid		CallbackID { get; set; }
		public DateTime EventTime { get; set; }
		public String   Port { get; set; }
		public CallbackRequestStatus  Status { get; set; }
		public CallbackRequestReason  Reason { get; set; }
		public String   CustomerNumber { get; set; }
		public DateTime PreferredCallbackTime { get; set; }
		public String	RecordedFileName { get; set; }

		//----------------
		//delivery fields
		//---------
		public Int32    DestinationNodeId { get; set; }
		public String   DestinationPath { get; set; }
		public String   DestinationExtension { get; set; }
	}
}
