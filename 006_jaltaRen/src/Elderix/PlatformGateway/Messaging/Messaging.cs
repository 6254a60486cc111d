using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Elderix.PlatformGateway.Messaging
{
    /// <summary>
    /// Header names and fixed strings shared by the gateway and its resources. Renaming a value
    /// breaks matching against messages already in flight.
    /// </summary>
    public class Constants
    {
        public const string ELDERIX_ORIGINAL_CALL_ID = "X-Elderix-CustomerCallId";
        public const string ELDERIX_TO_CONFERENCE_ID = "X-Elderix-ToConferenceId";
        public const string ELDERIX_FROM_CONFERENCE_ID = "X-Elderix-FromConferenceId";
        public const string ELDERIX_CALLBACK_REQUEST_ID = "X-Elderix-CallBackRequestId";
        public const string ELDERIX_SILENT_MONITOR_ID = "X-Elderix-SilentMonitorId";
        public const string CALLER_NAME_ACD_TAG = " - (ACD)";
        public const string EVENT_TYPE = "EventType";
        public const string EVENT_TYPE_QUEUED = "Queued";
    }

    public class ConnectionId
    {
        /// <summary>
        /// The short JSON names keep serialized events compact. Changing one breaks exchange with
        /// any peer that still uses the old name.
        /// </summary>
        [JsonProperty("CId")]
        public string CallId { get; set; }

        [JsonProperty("DId")]
        public string DeviceId { get; set; }

        [JsonProperty("DPkey")]
        public Guid DevicePkey { get; set; }
    }

    public class DeviceId
    {
        [JsonProperty("DT")]
        public DeviceType DeviceType { get; set; }

        public string Id { get; set; }

        public string CLID { get; set; }

        public string DeviceCallid { get; set; }

        public Guid DevicePkey { get; set; }

        public string Dialable { get; set; }
    
        public DeviceId() { }

        /// <summary>
        /// The CLID and the device call id default to empty strings here, not null.
        /// </summary>
        public DeviceId(DeviceType type, string id) : this(type, id, string.Empty, string.Empty) { }

        /// <summary>
        /// Id and Dialable both start out as id, so a later change to one leaves the other as it
        /// was.
        /// </summary>
        public DeviceId(DeviceType type, string id, string clid, string callid, Guid devicePkey = default(Guid))
        {
            DeviceType = type;
            Id = Dialable = id;
            CLID = clid;
            DeviceCallid = callid;
            DevicePkey = devicePkey;
        }
    }

    public class ConversationLinkageData
    {
        [JsonProperty("GCId")]
        public string GlobalCallId { get; set; }  // Designation used by DraleLio

        [JsonProperty("PId")]
        public string PrimaryCallId { get; set; } // The call id from the inbound resource.  Used in signaling both inbound and outbound calls.

        [JsonProperty("SId")]
        public string SecondaryCallId { get; set; } // The call id from the outbound resource.  Used in signaling only outbound calls.

        /// <summary>
        /// This is true if the id equals any of the three linkage ids. A null callId matches when
        /// any of those ids is also null.
        /// </summary>
        public bool IsMatch(string callId)
        {
            return (callId == GlobalCallId || callId == PrimaryCallId || callId == SecondaryCallId);
        }
    }

    public class MessageInfoItem
    {
        [JsonProperty("CTSt")]
        public string ContentTypeAndSubtype { get; set; }

        [JsonProperty("CT")]
        public string Contents { get; set; }

        [JsonProperty("CTLn")]
        public string ContentsLength { get; set; }
    }

    /// <summary>
    /// Contains informaton about the execution of a background job
    /// </summary>
    public class BackgroundJobResponse
    {
        public string JobID { get; set; }

        public string JobCommand { get; set; }

        public string JobArg { get; set; }

        public JobStatus JobStatus { get; set; }

        public string JobResult { get; set; }

        /// <summary>
        /// This only formats the fields, so a null command, argument or job id shows up as empty
        /// text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1} - JobId: {2}", JobCommand, JobArg, JobID);
        }
    }

    public class DTMF
    {
        public string dtmfChar;

        public DTMF()
        {
        }
    }

    public class SpeechItem
    {
        public string Item;
        public Double Confidence;

        public SpeechItem()
        {
        }
    }
    /// <summary>
    /// Represents conversation events flowing from the conversation manager and resources.
    /// </summary>
    public class ConversationEvent
    {
        // Controls the count of the HPiQ Muliplex DTMFs the HPiQ resource will detect until triggering the action.
        [JsonProperty("HPiQState")]
        public string HPiQState;

        /// <summary>
        /// Every property carries a short JSON name because ToJson sends events as compact JSON.
        /// The names must stay the same on both ends.
        /// </summary>
        [JsonProperty("T")]
        public DateTime Time { get; set; }

        [JsonProperty("ET")]
        public EventType EventType { get; set; }

        public DTMF Dtmf;

        /// <summary>
        /// Is present when StreamState == AudioMediaStatus.Started or AudioMediaStatus.Stopped
        /// </summary>
        [JsonProperty("AMS")]
        public AudioMediaStatus AudioMediaState;

        /// <summary>
        /// This has no JsonProperty, so it serializes under its full name.
        /// </summary>
        public EventCause Cause { get; set; }

        [JsonProperty("CLD")]
        public ConversationLinkageData CallLinkageData { get; set; }

        [JsonProperty("CId")]
        public ConnectionId ConnectionID { get; set; }

        [JsonProperty("CIds")]
        public List<ConnectionId> ConnectionIDs { get; set; }

        [JsonProperty("DIds")]
        public List<DeviceId> DeviceIds { get; set; }

        [JsonProperty("DS")]
        public DeviceState DeviceState { get; set; }

        [JsonProperty("CD")]
        public CallDirection CallDirection { get; set; }

        [JsonProperty("EX")]
        public bool IsExternal { get; set; }

        public bool IsInternalEvent { get; set; }

        public bool IsNative;           // If true, this was a conversation that originated from a native participant.

        public bool IsRemovingHold;

        public bool IgnoreEvent;        // If true, the Conversation Manager received this event from a resource in an apparently unexpected way
                                        // Therefore, we should ignore this one as we have already processed one and are waiting for another.

        /// <summary>
        /// Represents the call originating in freeswitch.
        /// Is null if the conversation is has no media 
        /// acceleration in place.
        /// </summary>
        [JsonProperty("FSCId")] // FreeSwitchOriginatingCallId
        public string FreeSwitchOriginatingCallid { get; set; }

        [JsonProperty("OLLU")]
        public string OtherLoopbackLegUuid { get; set; }

        [JsonProperty("IsACD")]
        public bool IsAcdCall { get; set; }

        public bool IsCallback { get; set; }

        public object CorrelatorData { get; set; }   // This generic data is used to correlate a activity call to a real call to allow us to counter the call when/if the real call is answered.

        public BackgroundJobResponse BgApiResponse { get; set; }      // Contains the information about the background job that was executed

        /// <summary>
        /// Used to convey any user-definable data that is affiliated with this event.
        /// </summary>
        [JsonProperty("UD")]
        public object UserData { get; set; }

        [JsonProperty("M")]
        public MediaFamilyType Media { get; set; }

        [JsonProperty("SOC")]
        public string SubjectOfCall { get; set; }  // In the case of a email this would contain the email subject.

        /// <summary>
        /// Most often used for SMS Text Messaging.  Carries the Content-Type (MIME type) and Content-Length (size of the content)                    
        /// </summary>
        [JsonProperty("MI")]
        public List<MessageInfoItem> MessageInfo { get; set; } 

        /// <summary>
        /// The IPAddress of the originating device.  
        /// Currently used to pass along the IPAddress of the source of a SMS message.
        /// </summary>
        [JsonProperty("OIP")]
        public string OriginatingIPAddress { get; set; }
        
        [JsonProperty("MT")]
        public MediaType MediaType { get; set; }

        [JsonProperty("SS")]
        public StreamState StreamState { get; set; }     // Calls have a real time stream, while messaging (text or email) is considered a non-real time media.

        [JsonProperty("MKB")]
        public string MKBCode { get; set; }

        /// <summary>
        /// Identifies the type of DND processing that is being requested.
        /// </summary>
        [JsonProperty("DND")]
        public string DNDCode { get; set; }

        [JsonProperty("GRP")]
        public string[] Groups { get; set; }    // These are attribute groups which are appended to the created conversation.

        public string StatusCode { get; set; }     // This is a catch all for a status code that the conversation manager has detected that one of its resources is unable to handle.

        /// <summary>
        ///  Used to indicate the UniqueId of the other channel of the bridge.
        /// </summary>
        [JsonProperty("BridgeAId")]
        public string BridgeAUniqueId { get; set; }

        /// <summary>
        /// Used to indicate the UniqueId of the other channel of the bridge.
        /// </summary>
        [JsonProperty("BridgeBId")]
        public string BridgeBUniqueId { get; set; }

        public string PlaybackFilePath { get; set; }

        public string ConferenceID { get; set; }

        public string ConferencedParty { get; set; }
        /// <summary>
        /// Identifier that links the active call with the active silent monitor.
        /// </summary>
        [JsonProperty("SMACId")]
        public string ElderixSilentMonitorAgentCallId { get; set; }

        [JsonProperty("HostIP")]
        public string HostIP { get; set; }

        public Guid SiteId { get; set; }

        public string ConfMemberId { get; set; }

        public List<Elderix.Routing.Workflow.Common.MRCP.SpeechInterpretation> Speech { get; set; }

        /// <summary>
        /// RealTime is set here so that a new event defaults to a call stream. Deserialization
        /// keeps this value unless the JSON carries "SS".
        /// </summary>
        public ConversationEvent()
        {
            StreamState = StreamState.RealTime;
        }

        [JsonProperty("SPNE")]
        public bool SurpressProcessingNativeEvent { get; set; }

        /// <summary>
        /// This is left out of the JSON, so it never crosses the wire and is always null after
        /// MakeConversationEvent.
        /// </summary>
        [JsonIgnore]
        public IDictionary<string, string> PropertyBag { get; set; }

        /// <summary>
        /// Property names are matched through the JsonProperty names.
        /// </summary>
        public static ConversationEvent MakeConversationEvent(string serialized)
        {
            return JsonConvert.DeserializeObject<ConversationEvent>(serialized);
        }

        public string ToJson()
        {
            // Nulls and default values are left out to keep messages small. A field that is zero,
            // false or an empty Guid is therefore absent from the JSON. If the type's default
            // differs from the enum's zero value, the value the type sets is what the receiver
            // ends up with, as with StreamState.
            var result = JsonConvert.SerializeObject(this, Formatting.None, 
                new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DefaultValueHandling = DefaultValueHandling.Ignore
                }
            );

            return result;
        }

        public string ToStringShort()
        {
            // This shows both the enum name and its numeric value, for example "Answered(3)". The
            // name is null if the value is not defined.
            return string.Format("Conversation Event type {0}({1:D}) received {2}", Enum.GetName(typeof(EventType), EventType), EventType, Time);
        }
    }
}
