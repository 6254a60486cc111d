/*
 * Defines the WCF call-control contract and the data types it exchanges. ICallControl operations
 * take and return DeviceEndpoint, CallEntry, DeviceCall, CallForwardingInfo and SipSettings, which
 * DataContractSerializer writes through their DataMember properties, and every operation declares
 * ServiceError as its typed fault. Most data types have internal constructors, so outside
 * assemblies receive them from the service rather than build them. CallForwardingInfo and
 * SipSettings have public constructors and are the types clients pass back to SetForwarding and
 * SetSipSoftphoneSettings. The EventArgs classes carry no DataContract marks and appear in no
 * operation signature, so they serve only as in-process event data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace Elderix.Communicator.API
{
    [DataContract]
    public class DeviceEndpoint
    {
        /// <summary>
        /// Internal so only this assembly creates endpoints; DataContractSerializer does not run
        /// constructors, so clients still get instances through deserialization.
        /// </summary>
        internal DeviceEndpoint() { }

        [DataMember]
        public Int64 Id { get; set; }
        [DataMember]
        public string Label { get; set; }
        [DataMember]
        public EndpointType Type { get; set; }
        [DataMember]
        public string Number { get; set; }
        [DataMember]
        public bool DialableFrom { get; set; }
        [DataMember]
        public DeviceCallStates CallState { get; set; }
        [DataMember]
        public bool IsAutoAnswerEnabled { get; set; }
        [DataMember]
        public bool IsDndEnabled { get; set; }
        [DataMember]
        public bool IsOnline { get; set; }
        /**
         * this is true if endpoint is a softphone otherwise false
         */
        [DataMember]
        public bool IsSipSoftPhone { get; set; }

        /**
         * this is true if endpoint is a Minet softphone otherwise false
         */
        [DataMember]
        public bool IsMinetSoftPhone { get; set; }
    }

    /// <summary>
    /// Marked DataContract with EnumMember on every value, so each member travels by its name, and
    /// renaming a member changes its wire form.
    /// </summary>
    [DataContract]
    public enum EndpointType
    {
        [EnumMember]
        DeskPhone,
        [EnumMember]
        SoftPhone,
        [EnumMember]
        PRG,
        [EnumMember]
        EHDU,
        [EnumMember]
        Voicemail,
        [EnumMember]
        MobileExt,
        [EnumMember]
        Other
    }

    /// <summary>
    /// One call-history record, returned singly by the history operations and in lists by the
    /// dialed-number queries of ICallControl.
    /// </summary>
    [DataContract]
    public class CallEntry
    {
        internal CallEntry() { }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Number { get; set; }
        [DataMember]
        public string Subject { get; set; }
        [DataMember]
        public string Notes { get; set; }
        [DataMember]
        public CallType Type { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        /// <summary>
        /// A string, unlike the Int64 Id of DeviceEndpoint, so the two kinds of key can't be
        /// compared without converting one of them.
        /// </summary>
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public bool IsHighPriority { get; set; }
        [DataMember]
        public string Recording { get; set; }
        [DataMember]
        public TimeSpan RecordingLength { get; set; }
        [DataMember]
        public TimeSpan Duration { get; set; }
        [DataMember]
        public string Extension { get; set; }
    }

    public enum CallType
    {
        [EnumMember]
        Incoming,
        [EnumMember]
        Outgoing,
        [EnumMember]
        Missed,
        [EnumMember]
        Unspecified
    }

    /// <summary>
    /// Each value names one forwarding case; SetForwarding takes a list of CallForwardingInfo, so
    /// one device can carry several cases at once, one entry each.
    /// </summary>
    public enum CallForwardingType
    {
        Unconditional,
        BusyExternal,
        BusyInternal,
        NoAnswerExternal,
        NoAnswerInternal
    }

    /// <summary>
    /// Read through PreferentialContact.Condition in the presence contracts.
    /// </summary>
    [DataContract]
    public enum Condition
    {
        [EnumMember]
        Immediately,
        [EnumMember]
        WhenNotAnswered
    }

    [DataContract]
    public class CallForwardingInfo
    {
        /// <summary>
        /// Public, unlike most contract constructors here, so clients can build their own entries
        /// for the list passed to SetForwarding.
        /// </summary>
        public CallForwardingInfo() { }

        [DataMember]
        public CallForwardingType FwdType { get; set; }
        [DataMember]
        public bool ActivateForward { get; set; }
        [DataMember]
        public string FwdNumber { get; set; }
    }

    /// <summary>
    /// Ties one call to the endpoint it is on and to its parties; Parties is a list, so one call
    /// can carry several DeviceCallParty entries.
    /// </summary>
    [DataContract]
    public class DeviceCall
    {
        internal DeviceCall() { }

        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public DeviceEndpoint Endpoint { get; set; }
        [DataMember]
        public IList<DeviceCallParty> Parties { get; set; }
    }

    [DataContract]
    public class DeviceCallParty
    {
        internal DeviceCallParty() { }

        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Number { get; set; }
    }

    /// <summary>
    /// Only Failed has an explicit value, so numbering runs Unknown 0, Delivered 1, Established 2,
    /// then Failed 4, Held 5 and on through ExtensionInUse 14; no member is 3, so casting 3 to this
    /// type yields an unnamed value.
    /// </summary>
    public enum DeviceCallStates
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        Delivered,
        [EnumMember]
        Established,
        [EnumMember]
        Failed = 4,
        [EnumMember]
        Held,
        [EnumMember]
        Idle,
        [EnumMember]
        Originated,
        [EnumMember]
        OutOfService,
        [EnumMember]
        Queued,
        [EnumMember]
        Received,
        [EnumMember]
        Unavailable,
        [EnumMember]
        FeatureDisabled,
        [EnumMember]
        FeatureEnabled,
        [EnumMember]
        ExtensionInUse
    }


    /// <summary>
    /// Fault detail that every ICallControl operation declares; an implementation sends it inside a
    /// FaultException so clients receive Message and, when set, the endpoint concerned.
    /// </summary>
    [DataContract]
    public class ServiceError
    {
        internal ServiceError(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Chains to the message constructor first, then stores the endpoint; the one-argument form
        /// leaves DeviceEndpoint null.
        /// </summary>
        internal ServiceError(string message, DeviceEndpoint devEndpoint)
            : this(message)
        {
            DeviceEndpoint = devEndpoint;
        }

        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public DeviceEndpoint DeviceEndpoint { get; set; }
    }

    [DataContract]
    public class SipSettings
    {
        /// <summary>
        /// Sets VideoBitRate to Bitrate1600kbps only for objects built in code;
        /// DataContractSerializer skips constructors, so a deserialized instance holds whatever
        /// value the stream carries.
        /// </summary>
        public SipSettings()
        {
            VideoBitRate = VideoBitrates.Bitrate1600kbps;
        }

        [DataMember]
        public bool UseTeleworkerForSoftPhone { get; set; }
        [DataMember]
        public string TeleworkerIpAddress { get; set; }
        [DataMember]
        public string SipSoftPhoneUsername { get; set; }
        [DataMember]
        public string SipSoftPhonePassword { get; set; }
        [DataMember]
        public bool IsSipSoftPhoneEnabled { get; set; }
        /// <summary>
        /// The option lists have internal setters, so outside assemblies can only read them, while
        /// the single device choices beside them are publicly settable.
        /// </summary>
        [DataMember]
        public IList<string> MicrophoneOptions { get; internal set; }
        [DataMember]
        public string MicrophoneDevice { get; set; }
        [DataMember]
        public IList<string> SpeakerOptions { get; internal set; }
        [DataMember]
        public string SpeakerDevice { get; set; }
        [DataMember]
        public IList<string> AlertOptions { get; internal set; }
        [DataMember]
        public string AlertsDevice { get; set; }
        [DataMember]
        public IList<string> CameraOptions { get; internal set; }
        [DataMember]
        public string CameraDevice { get; set; }
        [DataMember]
        public VideoBitrates VideoBitRate { get; set; }
        [DataMember]
        public string Ringtone { get; set; }
        [DataMember]
        public bool UsedOnMultipleDevices { get; set; }
        [DataMember]
        public string SipSoftPhoneDn { get; set; }
        [DataMember]
        public IList<string> SipSoftPhoneDns { get; internal set; }
    }

    /// <summary>
    /// In-process event data only: it has no DataContract marks and appears in no operation
    /// signature.
    /// </summary>
    public class CallEventArgs : EventArgs
    {
        public DeviceEndpoint Endpoint { get; set; }
        public String SessionId { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
    }

    public class SoftphoneActivatedEventArgs : EventArgs
    {
        public string SipSoftphoneDn { get; set; }
        public string NewOwnerDescription { get; set; }
    }

    /// <summary>
    /// One shape serves several device notifications: Enabled fits on/off settings, ForwardingInfo
    /// has the same type GetForwarding returns, and Error is a plain string rather than a
    /// ServiceError.
    /// </summary>
    public class DeviceEventArgs : EventArgs
    {
        public DeviceEndpoint Endpoint { get; set; }
        public bool Enabled { get; set; }
        public IList<CallForwardingInfo> ForwardingInfo { get; set; }
        public string Error { get; set; }
    }

    /// <summary>
    /// UserDn has the same form as the userDn argument of HotDeskIn and HotDeskOut, and Error is a
    /// plain string, not a ServiceError.
    /// </summary>
    public class HotDeskEventArgs : EventArgs
    {
        public string UserDn { get; set; }
        public string Error { get; set; }
    }

    /// <summary>
    /// Every operation carries FaultContract(typeof(ServiceError)), so any of them may end in a
    /// typed ServiceError fault that clients should catch.
    /// </summary>
    [ServiceContract]
    public interface ICallControl
    {
        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void SetInlineText(string inlineText);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        IList<DeviceEndpoint> GetEndpoints();

        /// <summary>
        /// Together with GetCallHistoryNextEntry this returns one entry per call and takes no
        /// position argument, so walking the history relies on position kept by the implementation
        /// between calls.
        /// </summary>
        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        CallEntry GetCallHistoryFirstEntry();

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        CallEntry GetCallHistoryNextEntry();

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        IList<CallEntry> GetLast5DialedNumbers();

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        IList<CallEntry> Get5MostFrequentlyDialedNumbers();

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        IList<DeviceCall> GetActiveCalls();

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void ShowCallWindow(string callID);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void CallOnDevice(DeviceEndpoint deviceEndpoint, string number);

        /// <summary>
        /// Unlike CallOnDevice, this takes no endpoint and returns the DeviceEndpoint that was
        /// used.
        /// </summary>
        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        DeviceEndpoint Call(string number);

        /// <summary>
        /// One operation with no flag covers both holding and resuming, so which one happens
        /// depends on call state held by the implementation.
        /// </summary>
        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void HoldUnhold(DeviceEndpoint deviceEndpoint);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void Answer(DeviceEndpoint deviceEndpoint);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void Hangup(DeviceEndpoint deviceEndpoint);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void Transfer(DeviceEndpoint deviceEndpoint, string destination);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        bool GetAutoAnswer(DeviceEndpoint deviceEndpoint);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void SetAutoAnswer(DeviceEndpoint deviceEndpoint, bool enabled);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        bool GetDoNotDisturb(DeviceEndpoint deviceEndpoint);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void SetDoNotDisturb(DeviceEndpoint deviceEndpoint, bool enabled);

        /// <summary>
        /// Takes the whole list in one call; GetForwarding returns the same list type, so entries
        /// read from it can be edited and sent back together.
        /// </summary>
        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void SetForwarding(DeviceEndpoint deviceEndpoint, IList<CallForwardingInfo> callFwdInfoList);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        IList<CallForwardingInfo> GetForwarding(DeviceEndpoint fromDevice);

        /// <summary>
        /// Paired with GetActiveDevice, which returns a DeviceEndpoint in the same form.
        /// </summary>
        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void SetActiveDevice(DeviceEndpoint deviceEndpoint);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        DeviceEndpoint GetActiveDevice();

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        SipSettings GetSipSoftphoneSettings();

        /// <summary>
        /// The option lists can't be set outside this assembly, so a client edits an object
        /// obtained from GetSipSoftphoneSettings rather than building a complete one itself.
        /// </summary>
        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void SetSipSoftphoneSettings(SipSettings sipSettings);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void ActivateSipSoftphone(string sipSoftphoneDn);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void DeactivateSipSoftphone();

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        DeviceCallStates GetCurrentCallState(DeviceEndpoint deviceEndpoint);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        bool GetPromptToEditOutboundNumbers();

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void SetPromptToEditOutboundNumbers(bool prompt);

        /// <summary>
        /// Paired with CachedOutboundDialedNumbersCount, which reports how many numbers are cached
        /// as an int.
        /// </summary>
        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void ClearCachedOutboundDialedNumbers();

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        int CachedOutboundDialedNumbersCount();


        /// <summary>
        /// HotDeskIn takes a pin that HotDeskOut does not; both take the user DN and the base DN.
        /// </summary>
        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void HotDeskIn(string userDn, string pin, string baseDn);

        [FaultContract(typeof(ServiceError))]
        [OperationContract]
        void HotDeskOut(string userDn, string baseDn);
    }
}
