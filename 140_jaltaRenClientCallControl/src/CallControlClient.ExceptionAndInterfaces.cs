using jaltaRen.CallControl.Events;
using jaltaRen.Client.CallControl.Mitai;
using jaltaRen.Client.CallControl.Realtime;
using jaltaRen.Common;
using jaltaRen.Framework;
using jaltaRen.Framework.Common;
using jaltaRen.RTStream.Softphone;
using System;
using System.Collections;
using System.Collections.Generic;

namespace jaltaRen.Client.CallControl {
    /// <summary>
    /// Exception thrown by the Call Control client
    /// </summary>
    public class CallControlClientException : Exception {
        /// <summary>
        /// Protected so derived exceptions can set the code directly. It stays 0 when one of the
        /// constructors without a return code is used, so 0 is the value that means no MiTAI code
        /// came with the failure.
        /// </summary>
        protected int m_mitaiReturnCode;

        /// <summary>
        /// Gets/sets the MiTAI return code, if available (or 0, if not)
        /// </summary>
        public int MitaiReturnCode {
            // Handlers should treat 0 as "no code available", not as a success code. Every
            // constructor that takes no code leaves the field at 0.
            get { return this.m_mitaiReturnCode; }
            // The setter is public, so code that catches this exception can attach or change the
            // return code after it is built, for example before rethrowing it.
            set { this.m_mitaiReturnCode = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CallControlClientException() : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">String containing an exception message.</param>
        public CallControlClientException(string message) : base(message) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">String containing an exception message.</param>
        /// <param name="mitaiReturnCode">MiTAI return code, if available (or 0, if not)</param>
        public CallControlClientException(string message, int mitaiReturnCode) : base(message) {
            // Only the message and the return code are stored here. InnerException stays null on
            // this path, so the code is the only detail of the failure that travels with the
            // exception.
            this.m_mitaiReturnCode = mitaiReturnCode;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">String containing an exception message.</param>
        /// <param name="innerException">Exception nested inside this exception.</param>
        public CallControlClientException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">String containing an exception message.</param>
        /// <param name="innerException">Exception nested inside this exception.</param>
        /// <param name="mitaiReturnCode">MiTAI return code, if available (or 0, if not)</param>
        public CallControlClientException(string message, Exception innerException, int mitaiReturnCode) : base(message, innerException) {
            // Stores the return code alongside the nested exception, so a caller can read both the
            // underlying cause and the MiTAI code from one exception.
            this.m_mitaiReturnCode = mitaiReturnCode;
        }
    }

    /// <summary>
    /// Call Control Client state, used when checking connection state.
    /// </summary>
    public enum CallControlConnectionState {
        /// <summary>
        /// Client is offline or not connected to the Server service. 
        /// </summary>
        Offline = 0,

        /// <summary>
        /// Client is online and connected to the Call Control DataStore service. 
        /// </summary>
        Online = 1,

        /// <summary>
        /// Client isn't presently connected to the Server service; it is attempting to re-connect.
        /// </summary>
        Reconnecting = 2,
        Connected = 3,
        Disconnected = 4,
    }

    /// <summary>
    /// Interface to a provider of call control client services.
    /// </summary>
    public interface ICallControlClient : IDisposable {
        /// <summary>
        /// Provides an instance of a <see cref="IMonitoredDevice"/> interface for the indicated phone instrument. 
        /// Enables monitoring of related operations and events prior to such operations. 
        /// Only one instance of a <see cref="IMonitoredDevice"/> interface can be used per phone, per client instance.
        /// </summary>
        /// <param name="nodeID">PBX NodeID of phone the client shall monitor.</param>
        /// <param name="DNnumber">the device number (aka "extension") of the phone the client shall monitor.</param>
        IMonitoredDevice AddPhoneMonitor(int nodeID, string DNnumber);

        /// <summary>
        /// Provides an instance of a <see cref="IMonitoredQueue"/> interface for the indicated ACD/Queue.
        /// Enables monitoring of related operations and events prior to such operations.
        /// Only one instance of a <see cref="IMonitoredQueue"/> interface can be used per queue, per client instance.
        /// </summary>
        /// <param name="nodeID">PBX NodeID of queue the client shall monitor.</param>
        /// <param name="DNnumber">the queueing number (extension) of the queue the client shall monitor (not the device number, however).</param>
        IMonitoredQueue AddQueueMonitor(int nodeID, string DNnumber);


        /// <summary>
        /// Returns a <see cref="ServerSnapShotInfoDeviceMessage"/> instance with call information for the indicated phone instrument.
        /// Enables monitoring of phone status (related to live calls).
        /// </summary>
        /// <param name="nodeID">PBX NodeID of phone the client shall monitor.</param>
        /// <param name="line">the device number (aka "extension") of the phone the client shall monitor.</param>
        ServerSnapShotInfoDeviceMessage GetSnapShotInfoDevice(int nodeID, string line);

        /// <summary>
        /// Closes an existing connection between this client instance and a Call Control DataStore server; use this method after a successful call to <see cref="ICallControlClient.Connect"/>.
        /// </summary>
        void Close();

        /// <summary>
        /// Connects this client instance to a Call Control DataStore service instance on the indicated server; use this method to connect the client.
        /// This method call can only be executed once per client, and throws a <see cref="CallControlClientException"/> exception if attempted on a client already opened.
        /// </summary>
        /// <param name="address">FQDN address of Call Control DataStore service.</param>
        /// <param name="Port">Port (number) of Call Control DataStore service.</param>
        bool Connect(string address, int Port);

        /// <summary>
        /// Initializes the underlying client service; use this method after initial instantiation.
        /// </summary>
        /// <param name="initializationParameters">See <see cref="ClientInitializationParameters"/> class for details on object values, or references to this method for examples.</param>
        void Initialize(object initializationParameters);

        /// <summary>
        /// Returns an array containing all lines (line number/line display) known at the indicated device. The line number is used in every control 
        /// function to identify the line the control shall take place at.
        /// </summary>
        KeyValuePair<string, int>[] GetDeviceLineInformation(string DNNumber, int NodeID);

        /// <summary>
        /// Removes a phone from monitoring.
        /// </summary>
        /// <param name="nodeID">PBX NodeID of phone to remove.</param>
        /// <param name="DNnumber">the device number (aka "extension") of the phone to remove.</param>
        void RemovePhoneMonitor(int nodeID, string DNnumber, bool ForceRemove = false);

        /// <summary>
        /// Event received when the connection status with the Call Control DataStore service changes.
        /// </summary>
        event EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged;

        /// <summary>
        /// Event received when a device call information has been received from the Call Control DataStore service.
        /// </summary>
        event EventHandler<CallControlEventArgs> CallControlEventReceived;
    }

    /// <summary>
    /// Interface to all call control clients that can receive asynchronous update messages from
    /// Call Control Datastore
    /// </summary>
    internal interface ICallControlEventReceiver {
        /// <summary>
        /// Receives the event as one raw string. Parsing it into typed events is left to the
        /// implementing client. The interface is internal, so only types in this assembly can
        /// receive these updates.
        /// </summary>
        void ReceiveCallControlEvent(string strEventData);
    }

    /// <summary>
    /// Interface to a provider of Call Control Client information for client applications.
    /// </summary>
    public interface ICallDisplayConnector {
        /// <summary>
        /// Looks up by a plain int call id, unlike the device operations, which take a CallID
        /// instance.
        /// </summary>
        CallDisplayInfo GetCallInfoDisplay(int callID);
    }

    /// <summary>
    /// Interface to a provider of feature control capabilities on specific device.
    /// </summary>
    public interface IMonitoredDevice {
        #region prEvent (input) events

        /// <summary>
        /// Event received when an account code has been set on a device/line.
        /// </summary>
        event EventHandler<AccountCodeSetEventArgs> AccountCodeSet;
        
        #endregion
        #region Basic Attributes

        /// <summary>
        /// Returns the PBX NodeID of the phone instrument monitored by the interface, as configured in the 
        /// DataStore service settings.
        /// </summary>
        int NodeID { get; }

        /// <summary>
        /// Returns the device number (aka "extension") of the phone instrument monitored by the interface, as configured in the
        /// DataStore service settings.
        /// </summary>
        string ACDAgent { get; }

        /// <summary>
        /// Returns the device number (aka "extension") of the hot-desk user (if currently active) when the monitored
        /// phone is operating in resilient operating mode on behalf of an attendant console. If empty, the monitored phone
        /// is not currently activated with a hot-desk user identity.
        /// </summary>
        string HotDeskingUserID { get; }

        /// <summary>
        /// Returns the device number (aka "extension") of the device monitored by the DataStore server for Call Control.
        /// </summary>
        string RegistrationDN { get; }
                

        /// <summary>
        /// Event received when indication is received that an ACD agent state has been changed.
        /// Indicates new state of agent.
        /// </summary>
        event EventHandler<ACDAgentEventArgs> ACDAgentStateChanged;

        
        /// <summary>
        /// Returns the Manual Busy Key (MBK) code that is active on the monitored phone, if any.
        /// Returns an empty string, if none.
        /// </summary>
        string ActiveMKBCode { get; }

        #endregion

        #region Forwarding

        /// <summary>
        /// Applies new settings for forwarding feature on the monitored device.
        /// </summary>
        /// <param name="newInfo">See <see cref="ForwardingInfo"/> class for details.</param>
        void AlterForwardingInfo(ForwardingInfo newInfo);

        #endregion

        #region Call Control

        /// <summary>
        /// Performs a call alternate operation on the indicated call at the monitored device and line.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void AlternateCall(string Line, CallID callID);

        /// <summary>
        /// Performs a call answer operation on the indicated call on a ringing line.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void AnswerCall(string Line, CallID callID);

        /// <summary>
        /// True, if auto-answer feature is active on the monitored device.
        /// </summary>
        bool AutoAnswer { get; }

        
        #endregion

        #region prEvent (input) events
        /// <summary>
        /// Event received when a call has cleared and will no longer remain at the device.
        /// </summary>
        event EventHandler<CallClearedEventArgs> CallCleared;

        /// <summary>
        /// Event received when a call conference has been completed successfully.
        /// </summary>
        event EventHandler<CallConferencedEventArgs> CallConferenced;

        /// <summary>
        /// Event received when a call has been successfully diverted to a new destination from the device.
        /// </summary>
        event EventHandler<CallDivertedEventArgs> CallDiverted;

        /// <summary>
        /// Event received when a call is delivered (or routed to) a device.
        /// </summary>
        event EventHandler<CallDeliveredEventArgs> CallDelivered;

        /// <summary>
        /// Event received when party has answered an incoming call, and the call has been connected from end to end.
        /// </summary>
        event EventHandler<CallEstablishedEventArgs> CallEstablished;

        /// <summary>
        /// Event received when a call has failed for some reason, such as network congestion.
        /// </summary>
        event EventHandler<CallFailedEventArgs> CallFailed;

        /// <summary>
        /// Event received when an established (connected) call has been placed on hold.
        /// </summary>
        event EventHandler<CallHeldEventArgs> CallHeld;

        /// <summary>
        /// Event received when call has been dialled and/or is being alerted on a device (but is not yet answered).
        /// </summary>
        event EventHandler<CallOriginatedEventArgs> CallOriginated;

        /// <summary>
        /// Event received when a call has been queued due to Call Center logic.
        /// </summary>
        event EventHandler<CallQueuedEventArgs> CallQueued;

        /// <summary>
        /// Event received when an incoming call is alerting at the device.
        /// </summary>
        event EventHandler<CallReceivedEventArgs> CallReceived;

        /// <summary>
        /// Event received when a call has been retreived from hold at the device.
        /// </summary>
        event EventHandler<CallRetreivedEventArgs> CallRetreived;

        /// <summary>
        /// Event received when a call has been transferred between parties.
        /// </summary>
        event EventHandler<CallTransferredEventArgs> CallTransferred;

        #endregion

        #region Call Control

        /// <summary>
        /// Performs a call camp-on operation.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void CamponCall(string Line, CallID callID);

        /// <summary>
        /// Performs a call considation cancel operation on the indicated line.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void CancelConsCall(string Line, CallID callID);

        /// <summary>
        /// Requests termination of the "work timer" feature on the monitored device.
        /// </summary>
        void CancelWorkTimer();

        /// <summary>
        /// Requests clearing of the indicated call.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void ClearCall(string Line, CallID callID);

        /// <summary>
        /// Requests a call conference of the indicated call. 
        /// Monitored device shall be associated with the consulted call at the time of the request.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void ConferenceCall(string Line, CallID callID);

        #endregion

        #region prEvent (input) events

        /// <summary>
        /// Event received when hold participant of a conferenced call party joins the conference.
        /// </summary>
        event EventHandler<ConferenceHeldEventArgs> ConferenceHeld;

        #endregion

        #region Call Control

        /// <summary>
        /// Consults (transfers) a call from the monitored device to another destination.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="NumberToCall">Destination number to perform the request on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        /// <param name="callerName">Display name to be associated with the redirection, if any.</param>
        /// <param name="callerNumber">Number to be associated with the redirection, if any.</param>
        void ConsultationCall(string Line, string NumberToCall, CallID callID, string callerName = "", string callerNumber = "");

        #endregion
        #region prEvent (input) events

        /// <summary>
        /// Event received when a Device Dropped Indication is received.
        /// </summary>
        event EventHandler<DeviceDroppedEventArgs> DeviceDropped;

        /// <summary>
        /// Event received when an Extension In Use Indication is received; usually a reply to a request to become resilient.
        /// </summary>
        event EventHandler<ExtensionInUseEventArgs> ExtensionInUse;

        /// <summary>
        /// Event received when a device feature activation state potentially changes status (e.g., DND, MKB, etc.)
        /// 
        /// NOTE: status is not considered automatically verified (understood) unless verified by additional methods on the interface.
        /// </summary>
        event EventHandler<ActivateFeatureEventArgs> FeatureActivationChanged;

        #endregion

        #region Forwarding

        /// <summary>
        /// Returns the current forwarding info state of the monitored device.
        /// </summary>
        ForwardingInfo Forwarding { get; }

        /// <summary>
        /// Event received when the forwarding settings of a monitored device has changed.
        /// </summary>
        event EventHandler<ForwardingChangedEventArgs> ForwardingChanged;

        #endregion

        #region Call Control

        /// <summary>
        /// Requests hold of the indicated call on the monitored device.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void HoldCall(string Line, CallID callID);

        #endregion

        #region prEvent (input) events

        /// <summary>
        /// Event received when device goes into service from out-of-service condition.
        /// </summary>
        event EventHandler<CallEventArgs> InService;

        #endregion

        #region Call Control

        /// <summary>
        /// Requests intruding an in-progress call.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void IntrudeCall(string Line, CallID callID);

        #endregion

        #region Basic Attributes

        /// <summary>
        /// Returns the DND (do not disturb) state of monitored phone.
        /// </summary>
        bool IsDNDActive { get; }

        /// <summary>
        /// Returns the Manual Busy (MBK) state of the monitored phone.
        /// </summary>
        bool IsMKBActive { get; }

        /// <summary>
        /// Returns the message waiting state of the monitored phone.
        /// </summary>
        bool IsMsgWaiting { get; }

        /// <summary>
        /// Returns the current set of lines on the monitored device (and their updated status), See <see cref="KeyValuePair{Key,Value}"/> class for line/state descriptions.
        /// </summary>
        KeyValuePair<string, int>[] Lines { get; }
        #endregion

        #region Call Control

        /// <summary>
        /// Requests "listen in" of the indicated call on the given line. Device shall listen to the indicated line in silent mode,
        /// meaning the device does not send out a MIC1 audio stream (the device's MIC is disconnected).
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="SupervisorNumber">Device number (device number of the supervisor) of the device the indicated call shall be transferred to.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void ListenInCall(string Line, string SupervisorNumber, CallID callID);

        /// <summary>
        /// Requests "coach" of the indicated call on the given line. Device shall coach in mode defined with the "mode" parameter.
        /// Device will hear full audio from the call that was parked, but will UNIDIRECTIONAL communication between the supervisor and 
        /// the agent on the initiating line.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="mode">Supervisor coaching mode, same as the four digits used for supervisor coaching</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void CoachCall(string Line, int mode, CallID callID);

        /// <summary>
        /// Requests "coach" of the indicated call on the given line. Device shall coach in mode defined with the "mode" parameter.
        /// Device will hear full audio from the call that was parked, but will UNIDIRECTIONAL communication between the supervisor and 
        /// BOTH THE AGENT AND CALLER on the initiating line.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="mode">Supervisor coaching mode, same as the four digits used for supervisor coaching</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void CoachAll(string Line, int mode, CallID callID);

        /// <summary>
        /// Makes a new call on the monitored device and line, with the indicated number (parameters).
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="NumberToCall">Destination number to perform the request on.</param>
        /// <param name="AccountCode">Account code to be associated with the call, if any.</param>
        /// <param name="callerName">Display name to be associated with the redirection, if any.</param>
        /// <param name="callerNumber">Number to be associated with the redirection, if any.</param>
        void MakeCall(string Line, string NumberToCall, string AccountCode, string callerName = "", string callerNumber = "");

        /// <summary>
        /// Requests preparation of a new call on the indicated line on the monitored device.
        /// Use for cases where the call is not available yet (e.g., for attempting a next call).
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void NewCall(string Line, CallID callID);
        #endregion

        #region prEvent (input) events

        /// <summary>
        /// Event received when device goes out of service (normal or emergency).
        /// </summary>
        event EventHandler<CallEventArgs> OutOfService;

        #endregion

        #region Call Control

        /// <summary>
        /// To request pickup of a call ringing at another device (a directed pick up).
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="RingingNumber">Number of ringing party to perform the pickup the request on.</param>
        void PickupCall(string Line, string RingingNumber);

        /// <summary>
        /// To request redirection of a ringing call to a new destination (i.e, redirect on no answer operation).
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="NewDestination">Destination number to perform the request on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void RedirectCall(string Line, string NewDestination, CallID callID);

        #endregion

        #region prEvent (input) events

        /// <summary>
        /// Event received when a party update is received.
        /// </summary>
        event EventHandler<RemotePartyUpdatedEventArgs> RemotePartyUpdated;
        
        #endregion

        #region Call Control

        /// <summary>
        /// Requests retreival of a held call at the monitored device.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="HoldNumber">Held number to perform the request on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void RetreiveCall(string Line, string HoldNumber, CallID callID);

        /// <summary>
        /// Requests registration of a callback request for extension or hot-desk user acquisition at a specific destination.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void SendCallbackMessage(string Line, CallID callID);

        /// <summary>
        /// Requests terminal emulation of indicated DTMF digit string on the indicated line.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="Digits">See remarks in the Errors section for valid digits.</param>
        void SendDigits(string Line, string Digits);

        /// <summary>
        /// Requests setting an account code on the indicated line.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="AccountCode">Account code to set, if any.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void SetAccountCode(string Line, string AccountCode, CallID callID);

        /// <summary>
        /// Requests login or logout of an ACD/CCD agent login on the monitored device and line.
        /// </summary>
        /// <param name="nodeID">PBX NodeID of Agent group to log into/out of.</param>
        /// <param name="AgentID">Agent ID of the agent to log in or out as.</param>
        /// <param name="Enable">True if log in is being performed, false if log out is being performed.</param>
        void SetACDLoginStatus(int nodeID, string AgentID, bool Enable, string pin, string baseExtension);

        /// <summary>
        /// Requests login or logout of a hot-desk user on the monitored device.
        /// </summary>
        /// <param name="UserDN">User DN of hot-desk user to log in or out as.</param>
        /// <param name="UserPIN">User PIN of hot-desk user to log in or out as.</param>
        /// <param name="Enable">True if log in is being performed, false if log out is being performed.</param>
        void SetHotDskUsrLoginStatus(string UserDN, string UserPIN, bool Enable);

        /// <summary>
        /// Sets the monitored device node to be the login device for an external node device
        /// </summary>
        void SetExternalAgentLoginStatus(string UserDN, bool Enable);

        /// <summary>
        /// Takes the same user DN, PIN and enable flag as SetHotDskUsrLoginStatus. Enable set to
        /// true logs the user in and false logs them out, following that sibling's contract.
        /// </summary>
        void SetExternalHotDskUsrLoginStatus(string UserDN, string UserPIN, bool Enable);

        /// <summary>
        /// Requests turning on or off the auto answer feature on the monitored device.
        /// </summary>
        /// <param name="Enable">True if activation is desired, otherwise false.</param>
        void SetAutoAnswerStatus(bool Enable);

        /// <summary>
        /// Requests activation of call back notify on busy feature on the monitored device.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        void SetCallMeBack(string Line, CallID callID);

        /// <summary>
        /// Requests activation of DND (do not disturb) feature on the monitored device.
        /// </summary>
        /// <param name="Enable">True if activation is desired, otherwise false.</param>
        void SetDNDStatus(bool Enable);

        /// <summary>
        /// Requests login or logout of a Manual Busy Key code on the monitored device.
        /// </summary>
        /// <param name="MKBCode">Manual Busy Key (MBK) code to log in or out as.</param>
        /// <param name="Enable">True if log in is being performed, false if log out is being performed.</param>
        void SetMKBStatus(string MKBCode, bool Enable);

        /// <summary>
        /// Requests splitting a conferenced call into individual calls again.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void SplitConferenceCall(string Line, CallID callID);

        /// <summary>
        /// Takes only a line number and no CallID. The calls to trade between are identified by the
        /// line alone, so the caller has no way to name a specific call here.
        /// </summary>
        void TradeCall(string Line);

        /// <summary>
        /// Requests transfer of a call consulted from the monitored device to another destination.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void TransferCall(string Line, CallID callID);
        #endregion

        #region Basic Attributes

        /// <summary>
        /// Requests extension information for the monitored device.
        /// </summary>
        void GetExtensionInfo();

        /// <summary>
        /// Attempts to cancel a re-seize timer for a no-longer-active agent recently hosting a settop hot-desking user.
        /// </summary>
        void CancelReseizeTimer(string UserDN);

        /// <summary>
        /// Requests verification of hot-desk user credentials on monitored device.
        /// </summary>
        /// <param name="HotDeskDeviceDN">Device number of the hot desk user device to verify the PIN of.</param>
        /// <param name="UserPIN">User PIN (aka password) of hot-desk user to verify.</param>
        void HotDskUsrTestPin(string HotDeskDeviceDN, string UserPIN);
        #endregion

        #region Basic Attributes

        /// <summary>
        /// True if the agent work timer feature is active, otherwise false.
        /// </summary>
        bool WorkTimerActive { get; }
        #endregion

        #region prEvent (input) events

        /// <summary>
        /// Event received when an agent work timer has expired.
        /// </summary>
        event EventHandler<CallEventArgs> WorkTimerExpired;

        /// <summary>
        /// Event received when a device call information has been received (and parsed) from the Call Control DataStore service.
        /// </summary>
        event EventHandler<CallControlEventArgs> CallControlEventReceived;

        
        /// <summary>
        /// Event received when the monitored device has been associated with or disassociated from the indicated RegOrb type and reg Orb number.
        /// </summary>
        event EventHandler<MonitorSetEventArgs> MonitorSet;

        /// <summary>
        /// Event received when the User ID has been updated for a monitored device.
        /// </summary>
        event EventHandler<UserIDEventArgs> UserIDChanged;

        /// <summary>
        /// Event received when the monitored device has entered or left resilient operating mode, with the indicated
        /// device number of the hot-desk user, if any.
        /// </summary>
        event EventHandler<ResilientDeviceEventArgs> ResilientDevice;
        #endregion

        #region Basic Attributes

        /// <summary>
        /// Returns a dictionary of currently monitored events at the device.
        /// </summary>
        IDictionary<string, EventState> MonitorState {get;}
        
        /// <summary>
        /// Asks the device to join (member) the indicated agent groups.
        /// </summary>
        /// <param name="id">PBX NodeID of group to join (member).</param>
        /// <param name="groups">PBX NodeIDs of groups to join (member).</param>
        void AgentJoinGroups(string id, string[] groups);

        /// <summary>
        /// Asks the device to leave (un-member) the indicated agent groups.
        /// </summary>
        /// <param name="id">PBX NodeID of group to leave (un-member).</param>
        /// <param name="groups">PBX NodeIDs of groups to leave (un-member).</param>
        void AgentLeaveGroups(string id, string[] groups);

        /// <summary>
        /// Returns or sets the current hot-desk user type on the monitored device (when acting on behalf of a hot-desk user).
        /// </summary>
        HotDeskUserType HotDeskUserType { get; set; }

        /// <summary>
        /// True if monitored device is an external hot-desk user, otherwise false.
        /// </summary>
        bool IsExtHotDeskUser { get; }

        /// <summary>
        /// True if monitored device is operating as an external hot-desk user agent, otherwise false.
        /// </summary>
        bool IsExtHotDeskAgent { get; }

        
        /// <summary>
        /// True if re-seize timer is active, otherwise false.
        /// </summary>
        bool IsReseizeTimerActive { get; }

        #endregion
    }

    /// <summary>
    /// Interface to a provider of feature control capabilities on specific device.
    /// </summary>
    public interface IMonitoredQueue {
        #region Basic Attributes

        /// <summary>
        /// Returns the PBX NodeID of the queue monitored by the interface, as configured in the 
        /// DataStore service settings.
        /// </summary>
        int NodeID { get; }

        /// <summary>
        /// Returns if the monitored queue is currently in DND do not queue state.
        /// </summary>
        bool isDND { get; }
        #endregion

        #region Call Control functions

        /// <summary>
        /// Requests activation of DND (do not queue) feature on the monitored queue.
        /// </summary>
        /// <param name="status">True if activation is desired, otherwise false.</param>
        void SetQueueDNDStatus(bool status);

        /// <summary>
        /// Requests activation of tap and monitor feature on the indicated number/call from the monitored queue.
        /// </summary>
        /// <param name="QueueDN">The queue DN number that the tap and monitor shall be tapped from.</param>
        /// <param name="NumberToTap">Destination number to perform the request on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void TapCall(string QueueDN, string NumberToTap, CallID callID);

        /// <summary>
        /// Requests activation of tap and callback feature on the indicated number/call from the monitored queue.
        /// </summary>
        /// <param name="QueueDN">The queue DN number that the tap and callback shall be tapped from.</param>
        /// <param name="NumberToTap">Destination number to perform the request on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        /// <param name="setup">True if setting up tap and callback, false if removing</param>
        void TapCallBack(string QueueDN, string NumberToTap, CallID callID, bool setup);

        /// <summary>
        /// Requests redirection of a queued call.
        /// </summary>
        /// <param name="Line">Line number of line to perform the operation on.</param>
        /// <param name="NewDestination">Destination number to perform the request on.</param>
        /// <param name="callID">Instance of <see cref="CallID"/> with call information.</param>
        void RedirectCall(string Line, string NewDestination, CallID callID);
        #endregion

        #region Call Control events

        /// <summary>
        /// Event received when a call control event has been received for a queued call.
        /// </summary>
        event EventHandler<CallControlEventArgs> QueueEventReceived;

        #endregion //Call Control events
    }
}
