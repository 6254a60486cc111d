/*
 * A serializable record of one call: caller and dialed numbers, caller name, call IDs, timestamps,
 * the running callflow, node and port DN. It can be rendered as a short tagged summary or as a
 * full JSON dump of every member.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Ivr.Common;
namespace jaltaRen.Ivr.Common
{     
	[Serializable()]
	[DataContract(Namespace = "http://www.jaltaren.com/ivr")]
	public class CallInfo: ICallInfo
	{   	
		[DataMember]
		public string Ani { get; set; }
		[DataMember]
		public string Dnis { get; set; }
		[DataMember]
		public string Redirection { get; set; }
		[DataMember]
		public string HuntGroup { get; set; }
		[DataMember]
		public string CallerName { get; set; }
		[DataMember]
		public DateTime CallInitiatedAt { get; set; }
		[DataMember]
		public long CallID { get; set; }
		[DataMember]
		public string GlobalCallId { get; set; }
		[DataMember]
		public string PrimaryGlobalCallId { get; set; }
		[DataMember]
		public string SecondaryGlobalCallId { get; set; }
		[DataMember]
		public DateTime LastTapped { get; set; }
		[DataMember]
		public string ExecutingCallflowName { get; set; }
		[DataMember]
		public string DN { get; set; }
		[DataMember]
		public string DialedDigits { get; set; }
		[DataMember]
		public int NodeID { get; set; }
		[DataMember]
		public string PortDN { get; set; }

		/// <summary>
		/// Only non-empty Ani, Dnis and CallerName are appended, each with a leading space. For
		/// example, Ani "100", empty Dnis and CallerName "X" give " [ANI:100] [CALLERNAME:X]", and
		/// the result is an empty string when all three are empty.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			if(!String.IsNullOrEmpty(Ani))
			{
				sb.Append(" [ANI:" + Ani + "]");
			}
			if(!String.IsNullOrEmpty(Dnis))
			{
				sb.Append(" [DNIS:" + Dnis + "]");
			}
			if(!String.IsNullOrEmpty(CallerName))
			{
				sb.Append(" [CALLERNAME:" + CallerName + "]");
			}
			return sb.ToString();
		}

		public string ToDetailedStringInfo()
		{
			string stringInfo = "";
			// Any exception from Serializer.ToJson is caught, and its text is returned in place of
			// the JSON.
			try
			{
				stringInfo = Serializer.ToJson(this);
			}
			catch(Exception ex)
			{
				stringInfo = string.Format("Callinfo details UNKOWN because of a failure to serialize the message. {0}", ex.ToString());
			}
			return stringInfo;
		}		
	}
}
