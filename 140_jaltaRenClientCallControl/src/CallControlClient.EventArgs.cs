using System;
using System.Runtime.InteropServices;

using jaltaRen.CallControl.Events;

namespace jaltaRen.Client.CallControl
{
    /// <summary>
    /// Forwarding Infomration Structure.  Holds destination a enable/disable infomration about a forwarding
    /// configuration for a device that suppors forwarding
    /// </summary>
    public struct ForwardingInfo
    {
        
        /// <summary>
        /// Initialize a Forwarding Information structure with the default valuses
        /// </summary>
        static ForwardingInfo()
        {
            // Empty is a static readonly struct, so only the static constructor may set its
            // fields. Without this, its destinations would be null, not "".
            Empty.NAExtDestination = String.Empty;
            Empty.NAExtEnabled = false;
            Empty.NAIntDestination = String.Empty;
            Empty.NAIntEnabled = false;
            Empty.BusyExtDestination = String.Empty;
            Empty.BusyExtEnabled = false;
            Empty.BusyIntDestination = String.Empty;
            Empty.BusyIntEnabled = false;
            Empty.AlwaysDestination = String.Empty;
            Empty.AlwaysEnabled = false;
        }
        /// <summary>
        /// Forwarding information structure for those that do not have forwarding enabled
        /// </summary>
        public static readonly ForwardingInfo Empty;
        /// <summary>
        /// NoAnswerExternal Forwarding - Used when no answer is made on an outside line
        /// </summary>
        public string NAExtDestination;
        /// <summary>
        /// Flag if NoAnswerExternal forwarding is enabled
        /// </summary>
        public bool NAExtEnabled;
        /// <summary>
        /// NoAnswerInternal Forwarding - Used when No Answer is answered on internal extension line
        /// </summary>
        public string NAIntDestination;
        /// <summary>
        /// Flag if NoAnswerInternal forwarding is enabled
        /// </summary>
        public bool NAIntEnabled;
        /// <summary>
        /// BusyExternal Forwarding - Used when busy is answered on an outside line
        /// </summary>
        public string BusyExtDestination;
        /// <summary>
        /// Flag if BusyExternail forwarding is enabled
        /// </summary>
        public bool BusyExtEnabled;
        /// <summary>
        /// BusyIternal Forwarding - Used when busy is answered on internal extension line
        /// </summary>
        public string BusyIntDestination;
        /// <summary>
        /// Flag if BusyInternal forwarding is enabled
        /// </summary>
        public bool BusyIntEnabled;
        /// <summary>
        /// Always Forwarding - Used with all calls
        /// </summary>
        public string AlwaysDestination;
        /// <summary>
        /// Flag if Always forwarding is enabled
        /// </summary>
        public bool AlwaysEnabled;

        /// <summary>
        /// Standard ToString Method
        /// </summary>
        /// <returns>A string with all values of the Forwarding Information</returns>
        public override string ToString()
        {
            // Lists the pairs in the order Always, BusyInt, BusyExt, NAInt, NAExt as
            // (enabled,destination), e.g. "[Always(True,2001), BusyInternal(False,), ...]".
            return string.Format("[Always({0},{1}), BusyInternal({2},{3}), BusyExternal({4},{5}), NoAnswerInternal({6},{7}), NoAnswerExternal({8},{9})]", 
                this.AlwaysEnabled, this.AlwaysDestination,
                this.BusyIntEnabled, this.BusyIntDestination,
                this.BusyExtEnabled, this.BusyExtDestination,
                this.NAIntEnabled, this.NAIntDestination,
                this.NAExtEnabled, this.NAExtDestination);
        }
    }

    /// <summary>
    /// EventArgs for Call Control events that are share a common event signiture
    /// </summary>
    public class CallControlEventArgs : EventArgs
    {
        /// <summary>
        /// Stays 0 when the single-argument constructor is used, so a 0 here can mean "not
        /// supplied".
        /// </summary>
        public int NodeID;
        public BaseCallControlEvent CallControlEvent;

        /// <summary>
        /// Constuctor to only share the Call Control Event - use this if the eventargs is not related to a call id
        /// For example, AgentStatus or AcdGroupStatus changes
        /// </summary>
        /// <param name="callControlEvent">The underlying MiTAI Xml event data</param>
        public CallControlEventArgs(BaseCallControlEvent callControlEvent)
        {
            CallControlEvent = callControlEvent;
        }

        /// <summary>
        /// Shortcut to Constructor to Share the callcontrol event and the node id
        /// </summary>
        /// <param name="callControlEvent">The underlying MiTAI Xml event data</param>
        /// <param name="NodeID">The Node ID</param>
        public CallControlEventArgs(BaseCallControlEvent callControlEvent, int NodeID)
            : this(callControlEvent)
        {
            this.NodeID = NodeID;
        }

    }

    /// <summary>
    /// CallEventArgs for Call Control events that are share a common event signiture
    /// </summary>
    public class CallEventArgs : EventArgs
    {
        private BaseCallControlEvent m_eventData;

        /// <summary>
        /// Unique identifier for the call across all nodes in the network.
        /// This will be populated with an empty string if the MiTAI engine returns
        /// a NULL GlobalCallId.
        /// </summary>
        public string GlobalCallId { get; private set; }

        /// <summary>
        /// PrimaryGlobalCallId
        /// </summary>
        public string PrimaryGlobalCallId { get; private set; }

        /// <summary>
        /// SecondaryGlobalCallId
        /// </summary>
        public string SecondaryGlobalCallId { get; private set; }

        /// <summary>
        /// Constructor to only need to share the Call Control Event
        /// </summary>
        /// <param name="eventData">The underlying MiTAI Xml event data</param>
        public CallEventArgs(BaseCallControlEvent eventData)
        {
            m_eventData = eventData;
            // Every id starts as "" so that consumers never see null, even when the event carries
            // no global call id or the lookup below throws.
            GlobalCallId = PrimaryGlobalCallId = SecondaryGlobalCallId = string.Empty;
            // Must run after m_eventData is assigned, because it reads the ids from that event.
            SetGlobalCallIds();
        }

        /// <summary>
        /// Property to expose the underlying MiTAI Xml event data
        /// </summary>
        public BaseCallControlEvent CallEventData
        {
            get { return m_eventData; }
        }

        /// <summary>
        /// This helper method sets the global call ids appropriately.
        /// </summary>
        private void SetGlobalCallIds()
        {
            try  
            {
                // Only CallEvent instances carry global call ids. For any other event type the
                // three ids stay "".
                CallEvent callEvent = m_eventData as CallEvent; // Not object oriented, but not sure if they want all events to have a function on them
                if(callEvent != null)
                {
                    MiTAIGlobalCallId miTaiGlobalCallId = callEvent.GlobalCallId;
                    // A missing MiTAIGlobalCallId leaves the defaults in place. An id inside a
                    // present one may still come back null, because it is copied as is.
                    if(miTaiGlobalCallId != null)
                    {
                        this.GlobalCallId = miTaiGlobalCallId.GlobalCallId;
                        this.PrimaryGlobalCallId = miTaiGlobalCallId.PrimaryGlobalCallId;
                        this.SecondaryGlobalCallId = miTaiGlobalCallId.SecondaryGlobalCallId;
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures are logged rather than thrown, so building the event args never fails
                // because of the call id lookup.
                jaltaRen.Framework.Common.Logging.Logger.Log( Framework.Common.Logging.Level.Error, "Failed to set GlobalCallIds:  {0}", ex );
            }
        }
    }

    /// <summary>
    /// CallEventArgs For MonitorSet Events
    /// </summary>
    public class MonitorSetEventArgs : CallEventArgs
    {
        private EventState m_monitorState;

        /// <summary>
        /// Constructor for MonitorSetEventArgs
        /// </summary>
        /// <param name="eventData">MonitorSetEvent Event</param>
        public MonitorSetEventArgs(MonitorSetEvent eventData)
            : base(eventData)
        {
            // This value is copied once at construction. The other subclasses read their
            // properties live from the event each time.
            m_monitorState = eventData.EventState;
        }

        /// <summary>
        /// Exposes the Monitor Status (State start or stop)
        /// </summary>
        public EventState MonitorState
        {
            get { return m_monitorState; }
        }
    }

    /// <summary>
    /// CallEventArgs for AccountCodeSet events
    /// </summary>
    public class AccountCodeSetEventArgs : CallEventArgs
    {
        private string m_strLine;
        private AccountCodeSetEvent m_event;

        /// <summary>
        /// Constructor for AccountCodeSetEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Account Code Set Event</param>
        public AccountCodeSetEventArgs(string _strLine, AccountCodeSetEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }
        
        /// <summary>
        /// Line (appearance) that the AccountCodeSet happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }

        /// <summary>
        /// Cause of the AccountCodeSet
        /// </summary>
        public AccountCodeSetCause Cause
        {
            // This and the other properties delegate to the wrapped event on every read, so later
            // changes to that event object show through.
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// Account Code used by the AccountCodeSet
        /// </summary>
        public string AcctCode
        {
            get { return m_event.AccountCode; }
        }

        /// <summary>
        /// Flag of AccountCode was verified for the AccountCodeSet
        /// </summary>
        public bool Verified
        {
            get { return m_event.AccountCodeVerified; }
        }

        /// <summary>
        /// Call ID for the AccountCodeSet
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the AccountCodeSet
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }
    }

    /// <summary>
    /// CallEventArgs for ExtensionInUse events
    /// </summary>
    public class ExtensionInUseEventArgs : CallEventArgs
    {
        private string m_strLine;
        private ExtensionInUseEvent m_event;

        /// <summary>
        /// Constructor for ExtensionInUseEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Extension In Use Event</param>
        public ExtensionInUseEventArgs(string _strLine, ExtensionInUseEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }

        /// <summary>
        /// Line (appearance) that the ExtensionInUse happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }

        /// <summary>
        /// The device that is using the extension
        /// </summary>
        public BaseDevice UsingDevice
        {
            get { return m_event.UsingDevice; }
        }

        /// <summary>
        /// State (Start or Stop) for the ExtensionInUse
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }
    }

    /// <summary>
    /// CallEventArgs for CallQueued events
    /// </summary>
    public class CallQueuedEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallQueuedEvent m_event;

        /// <summary>
        /// Constructor for CallQueuedEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Call Queued Event</param>
        public CallQueuedEventArgs(string _strLine, CallQueuedEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }

        /// <summary>
        /// Line (appearance) that the CallQueued happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }

        /// <summary>
        /// Cause of the CallQueued
        /// </summary>
        public CallQueuedCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// The device that is waiting for resources
        /// </summary>
        public BaseDevice WaitingDevice
        {
            get { return m_event.WaitingDevice; }
        }

        /// <summary>
        /// CallID for the CallQueued
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the CallQueued
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }
    }

    /// <summary>
    /// CallEventArgs for CallRecieved events
    /// </summary>
    public class CallReceivedEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallReceivedEvent m_event;

        /// <summary>
        /// Constructor for CallReceivedEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Call Received Event</param>
        public CallReceivedEventArgs(string _strLine, CallReceivedEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }

        /// <summary>
        /// Line (appearance) that the CallRecieved happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }

        /// <summary>
        /// Cause of the CallRecieved
        /// </summary>
        public CallReceivedCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// The device that is calling the recieving device
        /// </summary>
        public BaseDevice CallingDevice
        {
            get { return m_event.CallingDevice; }
        }

        /// <summary>
        /// The original destination for the call
        /// </summary>
        public BaseDevice OriginalDest
        {
            get { return m_event.OriginalDestinationDevice; }
        }

        /// <summary>
        /// The digits the calling device dialed for the call
        /// </summary>
        public string DialedDigits
        {
            get { return m_event.DialedDigits; }
        }

        /// <summary>
        /// The ACDAgent Group for the call - only should be filled with a call cause receipt of ACDQueued or Transfer
        /// </summary>
        public BaseDevice ACDAgentGroup
        {
            get { return m_event.AcdAgentGroup; }
        }

        /// <summary>
        /// CallID for the CallRecieved
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the CallRecieved
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }


    }


    /// <summary>
    /// CallEventArgs for CallTransferred events
    /// </summary>
    public class CallTransferredEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallTransferredEvent m_event;

        /// <summary>
        /// Constructor for CallTransferredEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Call Transferred Event</param>
        public CallTransferredEventArgs(string _strLine, CallTransferredEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }

        /// <summary>
        /// Line (appearance) that the CallTransferred happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }

        /// <summary>
        /// Flag if the transfer was a WorkTransfer (private work with one or more caller on device
        /// </summary>
        public bool IsWorkTimerActive
        {
            get { return m_event.IsWorkTimerActive; }
        }

        /// <summary>
        /// CallID for the CallTransferred
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the Transfer
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }
    }

    /// <summary>
    /// CallEventArgs for ConferencedHeld events
    /// </summary>
    public class ConferenceHeldEventArgs : CallEventArgs
    {
        private string m_strLine;
        private ConferenceHeldEvent m_event;

        /// <summary>
        /// Constructor for ConferenceHeldEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Conference Held Event</param>
        public ConferenceHeldEventArgs(string _strLine, ConferenceHeldEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }

        /// <summary>
        /// Line (appearance) that the ConferenceHeld happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }
        /// <summary>
        /// Cause of the ConferenceHeld.
        /// This is always NormalHeld.
        /// </summary>
        public ConferenceHeldCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// The device that is holding the conference
        /// </summary>
        public BaseDevice HoldingDevice
        {
            get { return m_event.HoldingDevice; }
        }

        /// <summary>
        /// CallID for the ConferenceHeld
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the Conference
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }
    }

    /// <summary>
    /// CallEventArgs for DeviceDropped events
    /// </summary>
    public class DeviceDroppedEventArgs : CallEventArgs
    {
        private string m_strLine;
        private DeviceDroppedEvent m_event;

        /// <summary>
        /// Constructor for DeviceDroppedEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Device Dropped Event</param>
        public DeviceDroppedEventArgs(string _strLine, DeviceDroppedEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }
        /// <summary>
        /// Line (appearance) that the DeviceDropped happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }

        /// <summary>
        /// Cause of the DeviceDropped.
        /// </summary>
        public DeviceDroppedCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// Flag if the work transfer was private (after a call transfer where the transferring device is still on the call with the transferee
        /// </summary>
        public bool IsWorkTimerActive
        {
            get { return m_event.IsWorkTimerActive; }
        }

        /// <summary>
        /// The device that is dropped
        /// </summary>
        public BaseDevice DroppedDevice
        {
            get { return m_event.DroppedDevice; }
        }

        /// <summary>
        /// CallID for the DeviceDropped
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the DeviceDropped
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }
    }

    /// <summary>
    /// CallEventArgs for RemotePartyUpdated events
    /// </summary>
    public class RemotePartyUpdatedEventArgs : CallEventArgs
    {
        
        private string m_strLine;
        private RemotePartyUpdateEvent m_event;


        /// <summary>
        /// Constructor for RemotePartyUpdatedEventArgs.
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Remote Paryt Update Event</param>
        public RemotePartyUpdatedEventArgs(string _strLine, RemotePartyUpdateEvent eventData)
            :base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }


        /// <summary>
        /// Line (appearance) that the RemotePartyUpdated happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }

        /// <summary>
        /// The device for the other endpoint that has updated information
        /// </summary>
        public BaseDevice ConnectedDevice
        {
            get { return m_event.ConnectedDevice; }
        }

        /// <summary>
        /// CallID for the RemotePartyUpdated
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the Remote Party Updated Event
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }


    }

    /// <summary>
    /// CallEventArgs for CallDiverted vents
    /// </summary>
    public class CallDivertedEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallDivertedEvent m_event;

        /// <summary>
        /// Constructor for CallDivertedEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Call Diverted Event</param>
        public CallDivertedEventArgs(string _strLine, CallDivertedEvent eventData)
            :base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }

        /// <summary>
        /// Line (appearance) that the CallDiverted happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }

        /// <summary>
        /// Cause of the CallDiverted
        /// </summary>
        public CallDivertedCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// The final destination for the call
        /// </summary>
        public BaseDevice NewDestination
        {
            get { return m_event.DestinationDevice; }
        }

        /// <summary>
        /// CallID for the CallDiverted
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the CallDiverted
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }
    }

    /// <summary>
    /// CallEventArgs for ForwardingChanged events
    /// </summary>
    public class ForwardingChangedEventArgs : CallEventArgs
    {
        private ForwardFeatureEvent m_event;

        /// <summary>
        /// Constructor for ForwardingChangedEventsArgs
        /// </summary>
        /// <param name="eventData">Forwarding Changed Event</param>
        public ForwardingChangedEventArgs(ForwardFeatureEvent eventData)
            :base(eventData)
        {
            m_event = eventData;
        }

        /// <summary>
        /// Flag if the forwarding action was enabled
        /// </summary>
        public bool Enabled
        {
            // True only for FeatureStateOn. Every other FeatureState reads as disabled.
            get { return m_event.State == FeatureState.FeatureEnabled; }
        }

        /// <summary>
        /// Type of forwarding that was changed
        /// </summary>
        public CallForwardFeatureType ForwardingType
        {
            get { return m_event.FeatureType; }
        }

        /// <summary>
        /// Forward destination if the forwarding type is still enabled
        /// </summary>
        public string Destination
        {
            // Passed through unchanged, so it may still hold a value when forwarding is disabled.
            // Check Enabled first.
            get { return m_event.ForwardDestination; }
        }        

    }

    /// <summary>
    /// CallEventArgs for ACD Agent Events
    /// </summary>
    public class ACDAgentEventArgs : CallEventArgs
    {
        private ACDAgentFeatureEvent m_event;

        /// <summary>
        /// Constructor for ACDAgentEventArgs
        /// </summary>
        /// <param name="eventData">ACD Agent Event</param>
        public ACDAgentEventArgs(ACDAgentFeatureEvent eventData)
            :base(eventData)
        {
            m_event = eventData;
        }

        /// <summary>
        /// Agent associated with the event
        /// </summary>
        public string ACDAgent
        {
            get { return m_event.AgentID; }
        }

        /// <summary>
        /// Flag if the agent is logged in or out
        /// </summary>
        public bool AgentLoggedIn
        {
            // Any state other than FeatureStateOn reads as logged out.
            get { return m_event.State == FeatureState.FeatureEnabled; }
        }

        /// <summary>
        /// The agent feature type reported by the event, passed through unchanged.
        /// </summary>
        public AgentFeatureType FeatureType
        {
            get { return m_event.FeatureType; }
        }

    }

    /// <summary>
    /// CallEventArgs for Call Conferenced events
    /// </summary>
    public class CallConferencedEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallConferencedEvent m_event;

        /// <summary>
        /// Constructor for CallConferencedEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Call Conferenced Event</param>
        public CallConferencedEventArgs(string _strLine, CallConferencedEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }

        /// <summary>
        /// Line (appearance) that the CallConferenced happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }
        /// <summary>
        /// Cause of the CallConferenced
        /// </summary>
        public CallConferencedCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// The total count of number of active call party members in the conference.
        /// The count parameter gives the total number of active end points that are
        /// currently participants in the conference. The count values will
        /// change as parties are added or removed from the conference, but it
        /// will always represent the current number of active conference members.
        /// A value of 0 is valid if there are no active parties in a conference.
        /// Some of the parties identified using the ofTheseDevices array parameter
        /// may have been removed from the conference. These dropped parties will
        /// have a Connection State of either CONNECTION_STATE_DISCONNECTED,
        /// CONNECTION_STATE_FAILED, or CONNECTION_STATE_IDLE.
        /// </summary>
        public int MembersCount
        {
            get { return m_event.PartyMemberCount; }
        }

        /// <summary>
        /// Array of ConferenceMemberInformation that identifies the active
        /// conference members.  Only valid members set for up to MiTAI_MAX_PARTIES_CONFERENCE.
        /// </summary>
        public ConferenceMember[] Members
        {
            // Builds the array from the event on every read, so cache the result instead of
            // indexing this property in a loop.
            get { return m_event.GetConferenceMemberArray(); }
        }

        /// <summary>
        /// Flag if this event indicates that some or all of the party members of
        /// the conference could not be provided because a data overflow occurred
        /// in the MiTAI engine. If case dataLost is true, then the ConferenceMember array
        /// parameter may not contain all parties, thus only presenting a subset of the
        /// overall conference party members.
        /// </summary>
        public bool MemberDataLost
        {
            // Any nonzero DataLost value counts as true, so 0 means false and 1 or 2 mean true.
            get { return (m_event.DataLost == 0) ? false : true; }
        }

        /// <summary>
        /// CallID for the CallConferenced
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the CallConferenced Event
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }


    }


    /// <summary>
    /// CallEventArgs for ActivateFeature events
    /// </summary>
    public class ActivateFeatureEventArgs : CallEventArgs
    {
        private ActivateFeatureEvent m_event;

        /// <summary>
        /// Constructor for ActivateFeatureEventArgs
        /// </summary>
        /// <param name="eventData">Activate Feature Event</param>
        public ActivateFeatureEventArgs(ActivateFeatureEvent eventData)
            :base(eventData)
        {
            m_event = eventData;
        }

        /// <summary>
        /// The Activate feature type associated with the event
        /// </summary>
        public ActivateFeatureType Feature
        {
            get { return m_event.FeatureType; }
        }

        /// <summary>
        /// Flag if the action was enabled or diabled
        /// </summary>
        public bool Enabled
        {
            // True only for FeatureStateOn.
            get { return m_event.State == FeatureState.FeatureEnabled; }
        }

        /// <summary>
        /// The make busy code is used if the user enabled the make busy feature.
        /// This is used only to specify the predefined make busy reason corresponding
        /// to the configured PBX make busy codes.
        /// </summary>
        public string MKBCode
        {
            // Turned into a string with ToString, so a numeric code such as 3 reads as "3".
            get {return m_event.MakeBusyCode.ToString(); }
        }

    }

    /// <summary>
    /// CallEventArgs for CallHeldn Events
    /// </summary>
    public class CallHeldEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallHeldEvent m_event;

        /// <summary>
        /// Constructor for CallHeldEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Call Held Event</param>
        public CallHeldEventArgs(string _strLine, CallHeldEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }

        /// <summary>
        /// Line (appearance) that the CallHeld happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }
        /// <summary>
        /// Cause of the CallHeld
        /// </summary>
        public CallHeldCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// CallID for the CallHeld
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the CallHeld Event
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }
    
    }

    /// <summary>
    /// CallEventArgs for Call Cleareds Events
    /// </summary>
    public class CallClearedEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallClearedEvent m_event;

        /// <summary>
        /// Constructor for CallClearedEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Cell Cleared Event</param>
        public CallClearedEventArgs(string _strLine, CallClearedEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }
        /// <summary>
        /// Line (appearance) that the CallCleared happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }
        /// <summary>
        /// Cause of the CallCleared
        /// </summary>
        public CallClearedCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// Flag if the work transfer was private (after a call transfer where the transferring device is still on the call with the transferee
        /// </summary>
        public bool IsWorkTimerActive
        {
            get { return m_event.IsWorkTimerActive; }
        }

        /// <summary>
        /// CallID for the CallCleared
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the CallCleared event
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }

    
    }

    /// <summary>
    /// CallEventArgs for CallOriginated events
    /// </summary>
    public class CallOriginatedEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallOriginatedEvent m_event;

        /// <summary>
        /// Constructor for CallOriginatedEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Call Originated Event</param>
        public CallOriginatedEventArgs(string _strLine, CallOriginatedEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }

        /// <summary>
        /// Line (appearance) that the  CallOriginated happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }

        /// <summary>
        /// Cause of the CallOriginated
        /// </summary>
        public CallOriginatedCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// CallID for the CallOriginated
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the CallOriginated event
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }


    }

    /// <summary>
    /// CallEventsArgs for Call Delivered events
    /// </summary>
    public class CallDeliveredEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallDeliveredEvent m_event;

        /// <summary>
        /// Constructor for CallDeliveredEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Call Delivered Event</param>
        public CallDeliveredEventArgs(string _strLine, CallDeliveredEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }

        /// <summary>
        /// Line (appearance) that the CallDelivered happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }
        /// <summary>
        /// Cause of the CallDelivered
        /// </summary>
        public CallDeliveredCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// The device that is ringing
        /// </summary>
        public BaseDevice RingingParty
        {
            get { return m_event.CalledDevice; }
        }

        /// <summary>
        /// The original destination for the call
        /// </summary>
        public BaseDevice OriginalDestination
        {
            get { return m_event.OriginalDestinationDevice; }
        }

        /// <summary>
        /// The digits the calling device dilaed for the call
        /// </summary>
        public string DialedDigits
        {
            get { return m_event.DialedDigits; }
        }

        /// <summary>
        /// CallID for the CallDelivered
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the CallDelivered
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }


    }

    /// <summary>
    /// CallEventArgs for Call Established events
    /// </summary>
    public class CallEstablishedEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallEstablishedEvent m_event;
        /// <summary>
        /// Constructor for CallEstablishedEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Call Established Event</param>
        public CallEstablishedEventArgs(string _strLine, CallEstablishedEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }
        /// <summary>
        /// Line (appearance) that the CallEstablished happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }
        /// <summary>
        /// Cause of the CallEstablished
        /// </summary>
        public CallEstablishedCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// The device that connected to start the call
        /// </summary>
        public BaseDevice ConnectedDevice
        {
            get { return m_event.ConnectedDevice; }
        }

        /// <summary>
        /// The device that controlled the call establishiment (wsho answered the call)
        /// </summary>
        public BaseDevice ControllerDevice
        {
            get { return m_event.ControllerDevice; }
        }

        /// <summary>
        /// CallID for the CallEstablished
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the CallEstablished Event
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }


    }

    /// <summary>
    /// CallEventArgs for Call Failed events
    /// </summary>
    public class CallFailedEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallFailedEvent m_event;
        /// <summary>
        /// Constructor for CallFailedEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Call Failed Event</param>
        public CallFailedEventArgs(string _strLine, CallFailedEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }
        /// <summary>
        /// Line (appearance) that the CallFailed happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }
        /// <summary>
        /// Cause of the CallFailed
        /// </summary>
        public CallFailedCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// The device that the call failed on
        /// </summary>
        public BaseDevice CalledDevice
        {
            get { return m_event.CalledDevice; }
        }

        /// <summary>
        /// CallID for the CallFailed
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the CallFailed Event
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }

        
    }

    /// <summary>
    /// CallEventArgs for CallRetrieved events
    /// </summary>
    public class CallRetreivedEventArgs : CallEventArgs
    {
        private string m_strLine;
        private CallRetrievedEvent m_event;

        /// <summary>
        /// Constructor for CallRetreivedEventArgs
        /// </summary>
        /// <param name="_strLine">Line Appearance</param>
        /// <param name="eventData">Call Retrieved Event</param>
        public CallRetreivedEventArgs(string _strLine, CallRetrievedEvent eventData)
            : base(eventData)
        {
            m_strLine = _strLine;
            m_event = eventData;
        }
        /// <summary>
        /// Line (appearance) that the  CallRetreived happened on
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }
        /// <summary>
        /// Cause of the CallRetrieved
        /// </summary>
        public CallRetreivedCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// The device the connected to retrieve the call
        /// </summary>
        public BaseDevice ConnectedDevice
        {
            get { return m_event.ConnectedDevice; }
        }

        /// <summary>
        /// The ACD Agent Group of the retrieved call
        /// </summary>
        public BaseDevice AgentGroup
        {
            get { return m_event.AcdAgentGroup; }
        }

        /// <summary>
        /// CallID for the CallRetreived
        /// </summary>
        public CallID CallID
        {
            get { return m_event.CallID; }
        }

        /// <summary>
        /// State (Start or Stop) for the CallRetreived
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }

    }


    /// <summary>
    /// CallEventArgs for UserID events
    /// </summary>
    public class UserIDEventArgs : CallEventArgs
    {
        private UserIDFeatureEvent m_event;

        /// <summary>
        /// Constructor for UserIDEventArgs
        /// </summary>
        /// <param name="eventData">User ID Event</param>
        public UserIDEventArgs(UserIDFeatureEvent eventData)
            :base(eventData)
        {
            m_event = eventData;
        }

        /// <summary>
        /// The hot desking user info associated with the device
        /// </summary>
        public string HotDeskingUser
        {
            get { return m_event.HotDeskingUser; }
        }

        /// <summary>
        /// The registration DN associated with the device (if the device is provisioned in Studio)
        /// </summary>
        public string RegistrationDN
        {
            get { return m_event.RegistrationDN; }
        }

        /// <summary>
        /// The state of the UserID
        /// </summary>
        public FeatureState State
        {
            // The raw FeatureState is exposed here, unlike the bool Enabled flags on the other
            // feature event args.
            get { return m_event.State; }
        }

    }

    /// <summary>
    /// CallEventArgs for ResilientDevice events
    /// </summary>
    public class ResilientDeviceEventArgs : CallEventArgs
    {
        private ResilientDeviceEvent m_event;

        /// <summary>
        /// Constructor for ResilientDeviceEventArgs
        /// </summary>
        /// <param name="eventData">Resilient Device Event</param>
        public ResilientDeviceEventArgs(ResilientDeviceEvent eventData)
            : base(eventData)
        {
            m_event = eventData;
        }

        /// <summary>
        /// Cause of the ResilientDevice
        /// </summary>
        public ResilientDeviceCause Cause
        {
            get { return m_event.EventCause; }
        }

        /// <summary>
        /// State (Start or Stop) for the ResilientDevice Event
        /// </summary>
        public EventState EventState
        {
            get { return m_event.EventState; }
        }
    }
}
