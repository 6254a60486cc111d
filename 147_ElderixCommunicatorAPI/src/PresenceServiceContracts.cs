/*
 * Defines the presence, contact and directory contracts. IPresenceService hands out contact and
 * group IDs and resolves them into ContactInfo and GroupInfo, manages presence subscriptions by
 * messenger ID or contact ID, and lists DynamicStatus profiles that reuse DeviceEndpoint from the
 * call-control contracts. UserStatus is the type OnPresenceStatusUpdate delivers. IServiceManager
 * holds the event subscription entry point and a Ping.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace Elderix.Communicator.API
{
	/// <summary>
	/// Marked DataContract, so DataMember marks here drive serialization as they do
	/// on the other contract types.
	/// </summary>
	[DataContract]
	public class UserStatus
	{
		/// <summary>
		/// Internal like the other contract constructors; clients get instances only through
		/// deserialization, which does not run constructors.
		/// </summary>
		internal UserStatus() { }

		[DataMember]
		public String UserId { get; set; }
		[DataMember]
		public IMState ImState { get; set; }
		[DataMember]
		public TelephonyState TelephonyState { get; set; }
		[DataMember]
		public string Advisory { get; set; }
		[DataMember]
		public string CustomText { get; set; }
	}

	/// <summary>
	/// Unknown comes last, so its numeric value is 5, not 0, and an ImState left unset reads as
	/// Available.
	/// </summary>
	public enum IMState
	{
		[EnumMember]
		Available,
		[EnumMember]
		Offline,
		[EnumMember]
		Away,
		[EnumMember]
		Busy,
		[EnumMember]
		AppearOffline,
		[EnumMember]
		Unknown
	}


	[DataContract]
	public class ContactItemDetail
	{
		internal ContactItemDetail() { }

		[DataMember]
		public string Detail { get; set; }
		[DataMember]
		public string Label { get; set; }
	}

	/// <summary>
	/// Each contact keeps full lists of phones, emails and messenger IDs plus one default of each;
	/// the defaults are separate ContactItemDetail objects, not indexes into those lists.
	/// </summary>
	[DataContract]
	public class ContactInfo
	{
		internal ContactInfo() { }

		[DataMember]
		public string ID { get; set; }
		[DataMember]
		public string FirstName { get; set; }
		[DataMember]
		public string LastName { get; set; }
		[DataMember]
		public string DisplayName { get; set; }
		[DataMember]
		public string CompanyName { get; set; }
		[DataMember]
		public IList<ContactItemDetail> Phones { get; set; }
		[DataMember]
		public IList<ContactItemDetail> Emails { get; set; }
		[DataMember]
		public IList<ContactItemDetail> Messengers { get; set; }
		[DataMember]
		public ContactItemDetail DefaultPhone { get; set; }
		[DataMember]
		public ContactItemDetail DefaultEmail { get; set; }
		[DataMember]
		public ContactItemDetail DefaultMessenger { get; set; }
	}

	/// <summary>
	/// ContactIds are plain strings, and GetContactInfo resolves one ID per call into a
	/// ContactInfo.
	/// </summary>
	[DataContract]
	public class GroupInfo
	{
		internal GroupInfo() { }

		[DataMember]
		public String Name { get; set; }
		[DataMember]
		public IList<String> ContactIds { get; set; }
	}

	/// <summary>
	/// A status profile that, beside its text fields, names DeviceEndpoint targets for making
	/// calls, sending calls, while on the phone and when unanswered, and lists PreferentialContact
	/// overrides.
	/// </summary>
	[DataContract]
	public class DynamicStatus
	{
		internal DynamicStatus() { }

		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string Message { get; set; }
		[DataMember]
		public string DefaultMessage { get; set; }
		[DataMember]
		public string IMAutoReply { get; set; }
		[DataMember]
		public Int64 Id { get; set; }
		[DataMember]
		public IList<PreferentialContact> PreferentialContacts { get; set; }
		[DataMember]
		public DeviceEndpoint MakeCallsFrom { get; set; }
		[DataMember]
		public DeviceEndpoint SendCallsTo { get; set; }
		[DataMember]
		public bool AcceptVideo { get; set; }
		[DataMember]
		public bool AcceptIM { get; set; }
		[DataMember]
		public DeviceEndpoint WhenOnThePhone { get; set; }
		[DataMember]
		public DeviceEndpoint IfNoAnswer { get; set; }
		[DataMember]
		public bool DoNotDisturb { get; set; }
		[DataMember]
		public bool AutoAnswer { get; set; }
	}

	/// <summary>
	/// An override for one number: Condition chooses Immediately or WhenNotAnswered, and Enabled is
	/// stored per entry, so an entry can be kept but switched off.
	/// </summary>
	[DataContract]
	public class PreferentialContact
	{
		internal PreferentialContact() { }

		[DataMember]
		public string Number { get; set; }
		[DataMember]
		public DeviceEndpoint SendTo { get; set; }
		[DataMember]
		public Condition Condition { get; set; }
		[DataMember]
		public bool Enabled { get; set; }
		[DataMember]
		public Int64 Id { get; set; }
	}
	

	[ServiceContract]
	public interface IPresenceService
	{
		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		void SetPresenceStatusData(String statusData);
		
		/// <summary>
		/// GetFirstCorporateId and GetNextCorporateId return one ID per call with no position
		/// argument, so walking the IDs relies on position kept by the implementation between
		/// calls.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		String GetFirstCorporateId();

		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		String GetNextCorporateId();

		/// <summary>
		/// Without OperationContract this is not exposed as a service operation; implementers must
		/// still provide it, but only in-process callers can reach it.
		/// </summary>
		IList<String> GetCorporateIds();

		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		ContactInfo GetContactInfo(String contactId);

		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		IList<String> GetGroupIds();
		
		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		GroupInfo GetGroupInfo(String groupId);

		/// <summary>
		/// The messenger-ID and contact-ID subscription calls come in matched pairs, and each takes
		/// a list, so several users are added or removed in one call.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		void SubscribeToPresenceByMessenger(IList<String> messengerIdList);
		
		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		void UnsubscribeToPresenceByMessenger(IList<String> messengerIdList);

		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		void SubscribeToPresenceByIds(IList<String> contactIdList);

		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		void UnsubscribeToPresenceByIds(IList<String> contactIdList);

		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		IList<DynamicStatus> GetDynamicStatuses();
	}
	

	/// <summary>
	/// SubscribeToEvents declares ServiceError faults, while Ping declares none.
	/// </summary>
	[ServiceContract]
	public interface IServiceManager
	{
		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		void SubscribeToEvents();

		[OperationContract]
		void Ping();
	}
}
