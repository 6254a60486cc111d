/*
 * Defines the response types for IVR data requests under one abstract root. The KnownType
 * attributes let the data-contract serializer accept MessagingDataResponse or CallbackDataResponse
 * wherever the base type is declared. CallbackDataResponse carries CallbackRequest entries and a
 * ChangeType, and turns them into a CallbackDataSnapshot of CallbackData objects. Each object is
 * filled field by field: absent dates become DateTime.MinValue, absent Guids become Guid.Empty,
 * and Priority, Reason and Status are narrowed to Int16.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Realtime;

namespace jaltaRen.Ivr.Common.DataContracts
{
	/// <summary>
	/// Has no members of its own; it only serves as the declared type that the concrete responses
	/// travel under.
	/// </summary>
	[Serializable]
	[DataContract(Namespace = "http://www.jaltaren.com/ivr")]
	[KnownType(typeof(MessagingDataResponse))]
	[KnownType(typeof(CallbackDataResponse))]
	public abstract class IvrBaseDataResponse
	{ }

	[Serializable]
	[DataContract(Namespace = "http://www.jaltaren.com/ivr")]
	[KnownType(typeof(IvrBaseDataResponse))]
	[KnownType(typeof(CallbackDataResponse))]
	public class CallbackDataResponse : IvrBaseDataResponse
	{
		[DataMember]
		public List<CallbackRequest> CallbackRequests { get; set; }
		
		[DataMember]
		public ChangeType ChangeType { get; set; }

		/// <summary>
		/// The snapshot takes ChangeType unchanged and the list from
		/// ConvertCallbackDataToCallbackRequest, so it has the same preconditions on
		/// CallbackRequests.
		/// </summary>
		public CallbackDataSnapshot ConvertToCallbackDataSnapshot()
		{
			return new CallbackDataSnapshot()
			{
				CallbackRequests = ConvertCallbackDataToCallbackRequest(),				
				ChangeType = this.ChangeType	
			};			
		}

		/// <summary>
		/// CallbackRequests must be non-null, or the foreach throws NullReferenceException. An
		/// empty list yields an empty result, and entries keep their input order.
		/// </summary>
		public List<CallbackData> ConvertCallbackDataToCallbackRequest()
		{
			List<CallbackData> listOfCallbackData = new List<CallbackData>();
			CallbackData callbackData;
			foreach (CallbackRequest request in CallbackRequests)
			{
				// A new object is made on each pass, so the list never holds two references to one
				// instance, even though the variable is reused.
				callbackData = new CallbackData();
				callbackData.ANI                     = request.ANI;
				callbackData.AreaCityName            = request.AreaCityName;
				callbackData.AttemptedCallsAgent     = request.AttemptedCallsAgent;
				callbackData.AttemptedCallsClient    = request.AttemptedCallsClient;
				callbackData.CallerPhoneNumber       = request.CallerPhoneNumber;
				// A null time becomes DateTime.MinValue, so a request with no ClientAvailableFrom
				// yields 0001-01-01 00:00:00.
				callbackData.ClientAvailableFrom     = request.ClientAvailableFrom == null ? DateTime.MinValue : (DateTime)request.ClientAvailableFrom;
				callbackData.ClientAvailableTo       = request.ClientAvailableTo == null ? DateTime.MinValue : (DateTime)request.ClientAvailableTo;
				callbackData.CountryName             = request.CountryName;
				callbackData.RegionName              = request.RegionName;
				callbackData.DestinationNumber       = request.DestinationNumber;
				callbackData.DNIS                    = request.DNIS;
				// A null foreign key becomes Guid.Empty, so consumers of CallbackData must treat
				// the all-zero Guid as "not set".
				callbackData.FKAgent                 = request.FKAgent == null ? Guid.Empty : (Guid)request.FKAgent;
				callbackData.FKAreaCityCode          = request.FKAreaCityCode == null ? Guid.Empty : (Guid)request.FKAreaCityCode;
				callbackData.FKCallbackPlan          = request.FKCallbackPlan;
				callbackData.FKComputer              = request.FKComputer == null ? Guid.Empty : (Guid)request.FKComputer;
				callbackData.FKCountryCode           = request.FKCountryCode == null ? Guid.Empty : (Guid)request.FKCountryCode;
				callbackData.FKRegionCode            = request.FKRegionCode == null ? Guid.Empty : (Guid)request.FKRegionCode;
				callbackData.FKExtension             = request.FKExtension == null ? Guid.Empty : (Guid)request.FKExtension;
				callbackData.FKOriginalQueueDestination = request.FKOriginalQueueDestination == null ? Guid.Empty : (Guid)request.FKOriginalQueueDestination;
				callbackData.FKQueueDestination      = request.FKQueueDestination == null ? Guid.Empty : (Guid)request.FKQueueDestination;
				callbackData.FKVariable              = request.FKVariable == null ? Guid.Empty : (Guid)request.FKVariable;
				callbackData.IPAddressWeb            = request.IPAddressWeb;
				callbackData.LastAttemptedAgent      = request.LastAttemptedAgent == null ? DateTime.MinValue : (DateTime)request.LastAttemptedAgent;
				callbackData.LastAttemptedClient     = request.LastAttemptedClient == null ? DateTime.MinValue : (DateTime)request.LastAttemptedClient;
				callbackData.Name                    = request.Name;
				callbackData.Pkey                    = request.Pkey;
				callbackData.Port                    = request.Port;
				// Convert.ToInt16 throws OverflowException for values outside -32768..32767, which
				// would abort the whole conversion.
				callbackData.Priority                = Convert.ToInt16(request.Priority);
				callbackData.Reason                  = Convert.ToInt16(request.Reason);
				callbackData.RecordedFileName        = request.RecordedFileName;
				callbackData.RequestExpiry           = request.RequestExpiry == null ? DateTime.MinValue : (DateTime)request.RequestExpiry;
				callbackData.Status                  = Convert.ToInt16(request.Status);
				callbackData.TimeReceived            = request.TimeReceived == null ? DateTime.MinValue : (DateTime)request.TimeReceived;
				listOfCallbackData.Add(callbackData);
			}
			return listOfCallbackData;
		}
	}
		
}
