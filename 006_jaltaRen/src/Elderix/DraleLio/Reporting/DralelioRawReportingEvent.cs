using jaltaRen.CallControl.Events;
using System;
using System.Collections.Generic;

namespace Elderix.DraleLio.Reporting
{
    /// <summary>
    /// This is a flat holder for one raw reporting event. Fields that a given event does not carry
    /// keep their default values.
    /// </summary>
    public class DralelioRawReportingEvent : IDralelioRawReportingEvent
    {
        public DralelioRawReportingEvent()
        {
        }

        #region Event Header

        /// <summary>
        /// Raw Reporting Event (CSTA XML Message)
        /// </summary>
        public string RawEvent { get; set; }

        /// <summary>
        /// CSTA Sequence Number (performance event logging)
        /// </summary>
        public int SequenceNumber { get; set; }

        /// <summary>
        /// Event Timestamp (UTC)
        /// </summary>
        public DateTime EventTime { get; set; }

        /// <summary>
        /// Event Timezone Hour Offset
        /// </summary>
        public int EventTimeHourUtcOffSet { get; set; }

        /// <summary>
        /// Event Timezone Minute Offset
        /// </summary>
        public int EventTimeMinuteUtcOffSet { get; set; }

        /// <summary>
        /// Current Server Time (UTC)
        /// </summary>
        public DateTime ServerTime { get; set; }

        /// <summary>
        /// Opera gNode ID
        /// </summary>
        public int NodeID { get; set; }

        /// <summary>
        /// MonitoredDN
        /// </summary>
        public string MonitoredDN { get; set; }

        /// <summary>
        /// CSTA Event Class & Type
        /// </summary>
        public EventClass Class { get; set; }

        /// <summary>
        /// CSTA Event Class & Type
        /// </summary>
        public EventType Type { get; set; }

        /// <summary>
        /// Event Cause
        /// </summary>
        public EventCause Cause { get; set; }

        /// <summary>
        /// This is the event state that goes with Class, Type and Cause in the header.
        /// </summary>
        public EventState State { get; set; }

        #endregion

        #region Call Identifiers

        /// <summary>
        /// Call Identifier returned by BIP (used for call control purposes)
        /// </summary>
        public string GlobalCallID { get; set; }

        /// <summary>
        /// Call Identifiers returned by follow-on Link events
        /// </summary>
        public string CallID { get; set; }

        /// <summary>
        /// This is the call id from the primary leg. It pairs with SecondaryCallID the same way
        /// ConversationLinkageData pairs PId and SId.
        /// </summary>
        public string PrimaryCallID { get; set; }

        public string SecondaryCallID { get; set; }

        #endregion

        #region Participant Information

        /// <summary>
        /// Actionee (Initiating party / performer of an action)
        /// </summary>
        public string Actionee { get; set; }

        /// <summary>
        /// Other Party DN (After Transfer, Redirect or Conf)
        /// </summary>
        public string BridgedParty { get; set; }
        
        /// <summary>
        /// Agent DN
        /// </summary>
        public string AgentDN { get; set; }

        /// <summary>
        /// Agent Name
        /// </summary>
        public string AgentName { get; set; }

        /// <summary>
        /// Calling Party Name
        /// </summary>
        public string CallerName { get; set; }

        /// <summary>
        /// Calling Party Number
        /// </summary>
        public string CallerNumber { get; set; }

        /// <summary>
        /// Called Party Name
        /// </summary>
        public string CalledName { get; set; }

        /// <summary>
        /// Called Party Number
        /// </summary>
        public string CalledNumber { get; set; }

        /// <summary>
        /// Connected Party Name
        /// </summary>
        public string ConnectedName { get; set; }

        /// <summary>
        /// Connected Party Number
        /// </summary>
        public string ConnectedNumber { get; set; }

        /// <summary>
        /// Controller Party Number
        /// </summary>
        public string ControllerNumber { get; set; }

        /// <summary>
        /// Controller Party Name
        /// </summary>
        public string ControllerName { get; set; }

        /// <summary>
        /// Destination Device DN
        /// </summary>
        public string DestinationDeviceNumber { get; set; }

        /// <summary>
        /// Destination Device Name
        /// </summary>
        public string DestinationDeviceName { get; set; }

        /// <summary>
        /// Dialed Digits Name
        /// </summary>
        public string DigitsDialed { get; set; }

        /// <summary>
        /// Held Party Name
        /// </summary>
        public string HoldingDevice { get; set; }

        /// <summary>
        /// Last Agent Extension
        /// </summary>
        public string LastAgent { get; set; }
        /// <summary>
        /// This is the device type of LastAgent, kept as raw text.
        /// </summary>
        public string LastHandledDeviceType { get; set; }

        /// <summary>
        /// Last In Queue Device (Agent Affiliation)
        /// </summary>
        public string LastID { get; set; }

        /// <summary>
        /// Manual Out-dial Number
        /// </summary>
        public string OtherPartyDN { get; set; }
        
        /// <summary>
        /// Manual Out-dial Name
        /// </summary>
        public string OtherPartyName { get; set; }

        /// <summary>
        /// Third Party Device Name
        /// </summary>
        public string ThirdPartyName { get; set; }

        /// <summary>
        /// Third Party Device DN
        /// </summary>
        public string ThirdPartyDN { get; set; }

        /// <summary>
        /// Terminating Party Name
        /// </summary>
        public string WaitingDevice { get; set; }

        /// <summary>
        /// Device terminating call in Hunt Group
        /// </summary>
        public string GroupMember { get; set; }

        /// <summary>
        /// Group Dialed Number
        /// </summary>
        public string GroupNumber { get; set; }

        /// <summary>
        /// Dropped Device Number
        /// </summary>
        public string DroppedDevice { get; set; }

        #endregion

        #region User State Information

        /// <summary>
        /// Device State Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Code setting Timestamp
        /// </summary>
        public DateTime CodeSetTime { get; set; }

        /// <summary>
        /// Code setting status (irregularity)
        /// </summary>
        public bool IsCodeVerified { get; set; }

        /// <summary>
        /// HospitalityCallWorkTimer Included
        /// </summary>
        public bool IsWorktimerActive { get; set; }

        #endregion

        #region ACD Group Queue

        /// <summary>
        ///  ACD Number
        /// </summary>
        public string AcdAgentGroupNumber { get; set; }

        /// <summary>
        /// ACD Name
        /// </summary>
        public string AcdAgentGroupName { get; set; }

        /// <summary>
        /// Queue Number
        /// </summary>
        public string QueueNumber { get; set; }

        /// <summary>
        /// Queue Name
        /// </summary>
        public string QueueName { get; set; }

        /// <summary>
        /// Time call enetered ACD Queue
        /// </summary>
        public DateTime QueuedAtTime { get; set; }

        /// <summary>
        /// Time call was answered
        /// </summary>
        public DateTime AnsweredTime { get; set; }

        /// <summary>
        /// Time call was originally offered
        /// </summary>
        public DateTime OriginalOfferedTime { get; set; }

        /// <summary>
        /// QueueExitDevice Number
        /// </summary>
        public string QueueExitDeviceNumber { get; set; }

        /// <summary>
        /// QueueExitDevice Name
        /// </summary>
        public string QueueExitDeviceName { get; set; }

        /// <summary>
        /// Unavailable Answer Point
        /// </summary>
        public string QueueUnavailableAnswerPointNumber { get; set; }

        /// <summary>
        /// Unavailable Answer Point
        /// </summary>
        public string QueueUnavailableAnswerPointName { get; set; }

        /// <summary>
        /// Queue Interflow Destination
        /// </summary>
        public string QueueInterflowNumber { get; set; }

        /// <summary>
        /// Queue Interflow Destination
        /// </summary>
        public string QueueInterflowName { get; set; }

        /// <summary>
        /// Position In Queue
        /// </summary>
        public string PositionInQueue { get; set; }

        #endregion

        #region CONFERENCE

        /// <summary>
        /// Conferenced Party (Conference)
        /// </summary>
        public string ConferencedPartyNumber { get; set; }

        /// <summary>
        /// Conferenced Party (Conference)
        /// </summary>
        public string ConferencedPartyName { get; set; }

        /// <summary>
        /// Conferencing Device Number (Conference)
        /// </summary>
        public string ConferencingNumber { get; set; }
        /// <summary>
        /// Conferencing Device Name (Conference)
        /// </summary>
        public string ConferencingName { get; set; }

        /// <summary>
        /// Conference Party Count
        /// </summary>
        public int ConferencePartyCount { get; set; }

        #endregion

        #region Forwarding

        /// <summary>
        /// Forwarding Device Number
        /// </summary>
        public string ForwardingNumber { get; set; }

        /// <summary>
        /// Forwarding Device Name
        /// </summary>
        public string ForwardingName { get; set; }

        /// <summary>
        /// Forward Destination Number
        /// </summary>
        public string ForwardDestination { get; set; }

        /// <summary>
        /// OverFlow Destination Number
        /// </summary>
        public string OverFlowDestination { get; set; }

        #endregion

        #region ECM Case Information

        /// <summary>
        /// ECM Case Number
        /// </summary>
        public string CaseID { get; set; }

        /// <summary>
        /// ECM Case Subject
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// ECM Case Status
        /// </summary>
        public string CaseHandleStatus { get; set; }

        /// <summary>
        /// MediaClassMsg State (detail)
        /// </summary>
        public string MsgHandleStatus { get; set; }

        /// <summary>
        /// Agent sending email
        /// </summary>
        public string CausingName { get; set; }

        #endregion

        #region TO / FROM Leg Information

        /// <summary>
        /// These are the names and addresses of the from leg and the to leg, kept as plain text.
        /// </summary>
        public string FromName { get; set; }

        public string FromAddress { get; set; }

        public string ToName { get; set; }

        public string ToAddress { get; set; }

        /// <summary>
        /// This is the queue DN that goes with the to-leg device.
        /// </summary>
        public string QueueDN { get; set; }

        public string ToDevice { get; set; }

        public string ToDeviceType { get; set; }

        #endregion

        #region EMERGENCY

        /// <summary>
        /// Emergency State (Start/Stop)
        /// </summary>
        public FeatureState FeatureState { get; set; }

        /// <summary>
        /// Emergency Type
        /// </summary>
        public FeatureType FeatureType { get; set; }

        #endregion

        #region BRIDGE PARTY

        /// <summary>
        /// This is the bridge status of the bridged party in this event.
        /// </summary>
        public BridgeStatus BridgeStatus { get; set; }

        #endregion

        #region TRANSFER / REDIRECT / SILENT MONITORING

        /// <summary>
        /// These are the transfer source and target devices, plus the routing device for redirects.
        /// </summary>
        public string TransferringDevice { get; set; }
        public string TransferredToDevice { get; set; }

        public string RoutingDevice { get; set; }

        #endregion                                          

        #region REGISTER / UNREGISTER

        /// <summary>
        /// This is the registering DN and the hot-desking user, if any.
        /// </summary>
        public string RegistrationDN { get; set; }

        public string HotDeskingUser { get; set; }

        public HotDeskUserType UserType { get; set; }

        #endregion

        #region RAD

        /// <summary>
        /// This is the RAD device that is involved in the event.
        /// </summary>
        public string RadDevice { get; set; }

        #endregion

        #region IE

        /// <summary>
        /// This is trunk and line identification, plus the device domain.
        /// </summary>
        public string TrunkNumber { get; set; }
        public string TrunkName { get; set; }
        public string Line { get; set; }

        public DeviceDomain Domain { get; set; }

        #endregion

        #region QUERY DEVICE INFO


        /// <summary>
        /// New element introduced into queryDeviceInfoResponse
        /// if the extension (a device id) in use by other elements of the PBX.
        /// </summary>
        public string ExtensionInUseUsingDeviceNumber { get; set; }


        /// <summary>
        /// New element introduced into queryDeviceInfoResponse
        /// if the extension (a device id) in use by other elements of the PBX and
        /// this is the device that is using it.
        /// </summary>
        public string ExtensionInUseUsingDeviceName { get; set; }

        #endregion

    }
}
