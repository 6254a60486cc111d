namespace Elderix.PlatformGateway.Freeswitch
{
    /// <summary>
    /// This class returns the list of Freeswitch event keys
    /// </summary>
    public class FreeSwitchEventKeys
    {
        /// <summary>
        /// Gets ExecutedDialPlan
        /// </summary>
        public static string ExecutedDialPlan
        {
            // Event keys are matched after ParseFSEvent upper-cases names. The mixed-case values
            // here only match where callers upper-case them or use them on maps built with a
            // case-insensitive comparer.
            get { return "CHANNEL-HIT-DIALPLAN"; }
        }

        /// <summary>
        /// Gets ANI
        /// </summary>
        public static string AniVariable
        {
            get { return "Caller-ANI"; }
        }

        /// <summary>
        /// Gets Original Caller Name
        /// </summary>
        public static string AniName
        {
            get { return "Caller-Orig-Caller-Name"; }
        }

        /// <summary>
        /// Gets DNIS
        /// </summary>
        public static string DnisVariable
        {
            // Same value as CallerDnis, so both properties read the same field.
            get { return "CALLER-RDNIS"; }
        }

        /// <summary>
        /// Gets User Agent
        /// </summary>
        public static string SipUserAgent
        {
            // Header name as a channel variable. It has the same "VARIABLE_" form that
            // AppendVariable produces.
            get { return "VARIABLE_SIP_USER_AGENT"; }
        }

        /// <summary>
        /// Gets Caller Party Name
        /// </summary>
        public static string CallerName
        {
            get { return "Caller-Caller-ID-Name"; }
        }

        /// <summary>
        /// Gets Caller Party Number
        /// </summary>
        public static string CallerNumber
        {
            get { return "Caller-Caller-ID-Number"; }
        }

        /// <summary>
        /// Gets Callee Name
        /// </summary>
        public static string CalleeName
        {
            get { return "CALLER-CALLEE-ID-NAME"; }
        }

        /// <summary>
        /// Gets Callee Number
        /// </summary>
        public static string CalleeNumber
        {
            get { return "CALLER-CALLEE-ID-NUMBER"; }
        }


        /// <summary>
        /// Gets Caller Destination Number
        /// </summary>
        public static string CallerDestinationNumber
        {
            get { return "CALLER-DESTINATION-NUMBER"; }
        }

        /// <summary>
        /// Gets Orginal Caller Number 
        /// </summary>
        public static string OriginalCallerNumber
        { 
            get { return "CALLER-ORIG-CALLER-ID-NUMBER"; }
        }

        /// <summary>
        /// Gets Originator Call Id
        /// </summary>
        public static string OriginatorCallId
        {
            get { return "Channel-Call-UUID"; }
        }

        /// <summary>
        /// Gets Active Party Call Id
        /// </summary>
        public static string ActivePartyCallId
        {
            get { return "Caller-Unique-ID"; }
        }

        /// <summary>
        /// Gets Other Party Call Id
        /// </summary>
        public static string OtherPartyCallId
        {
            get { return "OTHER-LEG-UNIQUE-ID"; }
        }

        /// <summary>
        /// Gets Other Leg Direction
        /// </summary>
        public static string OtherLegDirection
        {
            get { return "OTHER-LEG-DIRECTION"; }
        }

        /// <summary>
        /// Gets Other Party Name
        /// </summary>
        public static string OtherPartyName
        {
            get { return "Other-Leg-Caller-ID-Name"; }
        }

        /// <summary>
        /// Gets Other Party Number
        /// </summary>
        public static string OtherPartyNumber
        {
            get { return "Other-Leg-Caller-ID-Number"; }
        }

        /// <summary>
        /// Gets Other Leg Destination Number
        /// </summary>
        public static string OtherLegDestinationNumber
        {
            get { return "OTHER-LEG-DESTINATION-NUMBER"; }
        }

        /// <summary>
        /// Gets Calling Name On Bridge
        /// </summary>
        public static string CallingNameOnBridge
        {
            get { return "Other-Leg-Callee-ID-Name"; }
        }

        /// <summary>
        /// Gets Calling Number On Bridge
        /// </summary>
        public static string CallingNumberOnBridge
        {
            get { return "Other-Leg-Callee-ID-Number"; }
        }

        /// <summary>
        /// Gets Destination Number
        /// </summary>
        public static string DestinationNumber
        {
            get { return "Caller-Destination-Number"; }
        }

        /// <summary>
        /// Gets Channel Call State
        /// </summary>
        public static string ChannelCallState
        {
            get { return "Channel-Call-State"; }
        }

        /// <summary>
        /// Gets Dtmf Digit
        /// </summary>
        public static string DtmfDigit
        {
            get { return "DTMF-Digit"; }
        }

        /// <summary>
        /// Gets Caller DNIS
        /// </summary>
        public static string CallerDnis
        {
            get { return "CALLER-RDNIS"; }
        }

        /// <summary>
        /// Gets Caller Direction
        /// </summary>
        public static string CallerDirection
        {
            get { return "Caller-Direction"; }
        }

        /// <summary>
        /// Gets Other Leg Uuid
        /// </summary>
        /// <value>
        /// The other loopback uuid.
        /// </value>
        public static string OtherLoopbackLegUuid
        {
            // Lower-case "variable_" names match parsed event keys only after upper-casing.
            get { return "variable_other_loopback_leg_uuid"; }
        }

        /// <summary>
        /// Gets Freeswitch Originating call id
        /// </summary>
        /// <value>
        /// The freeswitch originating call id.
        /// </value>
        public static string FreeSwitchOriginatingCallid
        {
            get { return "variable_FreeSwitchOriginatingCallid"; }
        }

        /// <summary>
        /// Gets Caller Network Address
        /// </summary>
        public static string CallerNetworkAddress
        {
            get { return "CALLER-NETWORK-ADDR"; }
        }


        /// <summary>
        /// Gets EVENT-DATE-TIMESTAMP
        /// </summary>
        /// <value>
        /// The event date timestamp.
        /// </value>
        public static string EventDateTimestamp
        {
            get { return "EVENT-DATE-TIMESTAMP"; }
        }

        /// <summary>
        /// Gets EVENT-Subclass
        /// </summary>
        /// <value>
        /// The event subclass.
        /// </value>
        public static string EventSubclass
        {
            get { return "EVENT-SUBCLASS"; }
        }

        /// <summary>
        /// Gets DETECT-SPEECH-RESULT
        /// </summary>
        /// <value>
        /// The Detect speech result.
        /// </value>
        public static string DetectSpeechResult
        {
            get { return "DETECT-SPEECH-RESULT"; }
        }

		/// <summary>
		/// Gets VARIABLE_DETECT_SPEECH_RESULT
		/// </summary>
		/// <value>
		/// The Detect speech result variable.
		/// </value>
		public static string VariableDetectSpeechResult
		{
			get { return "VARIABLE_DETECT_SPEECH_RESULT"; }
		}

		/// <summary>
		/// Gets SPEECH-TYPE
		/// </summary>
		/// <value>
		/// The Speech Type.
		/// </value>
		public static string SpeechType
		{
			get { return "SPEECH-TYPE"; }
		}

		/// <summary>
		/// Gets ASR-COMPLETION-CAUSE
		/// </summary>
		/// <value>
		/// The Speech completion cause.
		/// </value>
		public static string SpeechCompletionCause
		{
			get { return "ASR-COMPLETION-CAUSE"; }
		}

        /// <summary>
		/// Gets JOB-UUID
		/// </summary>
		/// <value>
		/// The Job Uuid.
		/// </value>
		public static string JobUuid
        {
            get { return "JOB-UUID"; }
        }

        /// <summary>
		/// Gets JOB-COMMAND
		/// </summary>
		/// <value>
		/// The Job Command name.
		/// </value>
		public static string JobCommand
        {
            get { return "JOB-COMMAND"; }
        }

        /// <summary>
		/// Gets JOB-COMMAND-ARG
		/// </summary>
		/// <value>
		/// The Job Command Arg.
		/// </value>
		public static string JobCommandArg
        {
            get { return "JOB-COMMAND-ARG"; }
        }

        /// <summary>
		/// Gets COMMANDSTATUS
		/// </summary>
		/// <value>
		/// The Command Check/Set result OK/ERROR.
		/// </value>
		public static string CommandStatus
        {
            // Synthetic keys that ParseFSEvent adds for "+OK" and "-ERR" lines, not fields sent by
            // the switch.
            get { return "COMMANDSTATUS"; }
        }

        /// <summary>
		/// Gets COMMANDRESULT
		/// </summary>
		/// <value>
		/// The Full Event Or Command Response.
		/// </value>
		public static string CommandResult
        {
            // Holds the whole "+OK" or "-ERR" line as received.
            get { return "COMMANDRESULT"; }
        }

        /// <summary>
		/// Gets EVENT-NAME
		/// </summary>
		/// <value>
		/// The Event Type Character Format.
		/// </value>
		public static string EventName
        {
            get { return "EVENT-NAME"; }
        }

        /// <summary>
		/// Gets ANSWER-STATE
		/// </summary>
		/// <value>
		/// The Answer State Text.
		/// </value>
		public static string AnswerState
        {
            get { return "ANSWER-STATE"; }
        }

        /// <summary>
		/// Gets HANGUP-CAUSE
		/// </summary>
		/// <value>
		/// The Hangup Cause Text.
		/// </value>
		public static string HangupCause
        {
            get { return "HANGUP-CAUSE"; }
        }

        /// <summary>
		/// Gets APPLICATION
		/// </summary>
		/// <value>
		/// The Application Name.
		/// </value>
		public static string Application
        {
            get { return "APPLICATION"; }
        }

        /// <summary>
		/// Gets APPLICATION-RESPONSE
		/// </summary>
		/// <value>
		/// The Application Response.
		/// </value>
		public static string ApplicationResponse
        {
            get { return "APPLICATION-RESPONSE"; }
        }

        /// <summary>
        /// Gets APPLICATION-DATA
        /// </summary>
        /// <value>
        /// The Application Data.
        /// </value>
        public static string ApplicationData
        {
            get { return "APPLICATION-DATA"; }
        }

        /// <summary>
		/// Gets VARIABLE_MEDIA_WEBRTC
		/// </summary>
		/// <value>
		/// The Web Rtc value.
		/// </value>
		public static string WebRtcValue
        {
            get { return "VARIABLE_MEDIA_WEBRTC"; }
        }

        /// <summary>
		/// Gets VARIABLE_DIALED_USER
		/// </summary>
		/// <value>
		/// The Web Rtc dialed user.
		/// </value>
		public static string WebRtcDialedUser
        {
            get { return "VARIABLE_DIALED_USER"; }
        }

        /// <summary>
		/// Gets VARIABLE_DIALED_DOMAIN
		/// </summary>
		/// <value>
		/// The web Rtc dialer domain.
		/// </value>
		public static string WebRtcDialedDomain
        {
            get { return "VARIABLE_DIALED_DOMAIN"; }
        }

        /// <summary>
		/// Gets BRIDGE-A-UNIQUE-ID
		/// </summary>
		/// <value>
		/// The Uuid
		/// </value>
		public static string BridgeAUniqueId
        {
            get { return "BRIDGE-A-UNIQUE-ID"; }
        }

        /// <summary>
		/// Gets BRIDGE-B-UNIQUE-ID
		/// </summary>
		/// <value>
		/// The Uuid
		/// </value>
		public static string BridgeBUniqueId
        {
            get { return "BRIDGE-B-UNIQUE-ID"; }
        }

        /// <summary>
		/// Gets VARIABLE_CURRENT_APPLICATION_DATA
		/// </summary>
		/// <value>
		/// Current Executed Application & and parameter
		/// </value>
		public static string CurrentApplication
        {
            get { return "VARIABLE_CURRENT_APPLICATION_DATA"; }
        }

        /// <summary>
        /// Gets VARIABLE_CURRENT_APPLICATION_RESPONSE
        /// </summary>
        /// <value>
        /// Current Executed Application & response
        /// </value>
        public static string CurrentApplicationResponse
        {
            get { return "VARIABLE_CURRENT_APPLICATION_RESPONSE"; }
        }

        /// <summary>
		/// Gets VARIABLE_X-ELDERIX-CALLSTATE
		/// </summary>
		/// <value>
		/// Elderix Original Call State
		/// </value>
		public static string VariableElderixCustomVariableState
        {
            get { return "VARIABLE_X-ELDERIX-CALLSTATE"; }
        }

        /// <summary>
        /// Gets VARIABLE_HOLD_MUSIC
        /// </summary>
        /// <value>
        /// Music:File / Stream (Plays Continuously)
        /// </value>
        public static string VariableHoldMusic
        {
            get { return "VARIABLE_HOLD_MUSIC"; }
        }

        /// <summary>
        /// Gets hold_music
        /// </summary>
        /// <value>
        /// Music:File / Stream (Plays Continuously)
        /// </value>
        public static string HoldMusic
        {
            // Bare channel variable name, used when setting the variable rather than reading it
            // from a parsed event.
            get { return "hold_music"; }
        }

        /// <summary>
        /// Gets CHANNEL-NAME
        /// </summary>
        /// <value>
        /// Freeswitch Channel Name
        /// </value>
        public static string ChannelName
        {
            get { return "CHANNEL-NAME"; }
        }

        /// <summary>
        /// Gets VARIABLE_SIP_TO_HOST
        /// </summary>
        /// <value>
        /// Destination Host for SipProfile
        /// </value>
        public static string SipToHost
        {
            get { return "VARIABLE_SIP_TO_HOST"; }
        }

        /// <summary>
        /// Gets VARIABLE_SIP_FROM_HOST
        /// </summary>
        /// <value>
        /// Source Host for SipProfile
        /// </value>
        public static string SipFromHost
        {
            get { return "VARIABLE_SIP_FROM_HOST"; }
        }

        /// <summary>
        /// Gets CONFERENCE-NAME
        /// </summary>
        /// <value>
        /// Conference channel name
        /// </value>
        public static string ConferenceID
        {
            get { return "CONFERENCE-NAME"; }
        }

        /// <summary>
        /// Gets CALLER-CHANNEL-NAME
        /// </summary>
        /// <value>
        /// Conferenced party channel name
        /// </value>
        public static string ConferencedParty
        {
            get { return "CALLER-CHANNEL-NAME"; }
        }

        /// <summary>
        /// Gets ACTION
        /// </summary>
        /// <value>
        /// Conference action(join/leave)
        /// </value>
        public static string ConferenceAction
        {
            get { return "ACTION"; }
        }

        /// <summary>
        /// Gets FILE
        /// </summary>
        /// <value>
        /// File name and path
        /// </value>
        public static string ConferenceFile
        {
            get { return "FILE"; }
        }

        /// <summary>
        /// Gets ERROR
        /// </summary>
        /// <value>
        /// error
        /// </value>
        public static string ConferenceError
        {
            // A generic key. It can collide with any other "ERROR" field in the same map, and the
            // first one wins.
            get { return "ERROR"; }
        }

        /// <summary>
        /// Gets CALLER-CONTEXT
        /// </summary>
        /// <value>
        /// caller context
        /// </value>
        public static string CallerContext
        {
            get { return "CALLER-CONTEXT"; }
        }

        /// <summary>
        /// Gets VARIABLE_CURRENT_APPLICATION
        /// </summary>
        /// <value>
        /// VARIABLE_CURRENT_APPLICATION
        /// </value>
        public static string CurrentApplication2
        {
            get { return "VARIABLE_CURRENT_APPLICATION"; }
        }

        /// <summary>
        /// Gets execute_on_orphaned_bleg
        /// </summary>
        /// <value>
        /// execute_on_orphaned_bleg
        /// </value>
        public static string ExecuteOnOrphanedBLeg
        {
            get { return "execute_on_orphaned_bleg"; }
        }

        /// <summary>
        /// Gets MEMBER-ID
        /// </summary>
        /// <value>
        /// Conference member Id
        /// </value>
        public static string ConferenceMemberId
        {
            get { return "MEMBER-ID"; }
        }

        /// <summary>
        /// Gets original_caller_id_name
        /// </summary>
        /// <value>
        /// original_caller_id_name
        /// </value>
        public static string VariableOriginalCallerName
        {
            get { return "original_caller_id_name"; }
        }

        /// <summary>
        /// Gets playback_terminators
        /// </summary>
        /// <value>
        /// playback_terminators
        /// </value>
        public static string DisablePlaybackTerminators
        {
            // Holds a whole "name value" pair, not a key, so it is meant to be sent as set-command
            // data.
            get { return "playback_terminators none"; }
        }

        /// <summary>
        /// Gets X-Elderix-ISINITIALDIRECTIONOUTBOUND
        /// </summary>
        /// <value>
        /// Elderix Custom X-Elderix-ISINITIALDIRECTIONOUTBOUND
        /// </value>
        public static string ElderixCustomVariableIsInitialDirectionOutbound
        {
            // Custom X- header names keep mixed case. A parsed event holds them as "VARIABLE_"
            // plus the upper-cased name.
            get { return "X-Elderix-ISINITIALDIRECTIONOUTBOUND"; }
        }
        

        public static string ElderixCustomVariableHangup
        {
            get { return "X-ELDERIX-FORCEHANGUP"; }
        }

        public static string FSHostIP
        {
            get { return "freeswitch-ipv4"; }
        }
        /// <summary>
        /// Gets X-ELDERIX-InitialCallId
        /// </summary>
        /// <value>
        /// Elderix Custom X-ELDERIX-InitialCallId
        /// </value>
        public static string ElderixCustomVariableInitialCallId
        {
            get { return "X-ELDERIX-InitialCallId"; }
        }

        /// <summary>
        /// Gets X-ELDERIX-BridgeConsulationCallTo: the call that a consultation leg is bridged to
        /// </summary>
        public static string ElderixCustomVariableBridgeConsulationCallTo
        {
            get { return "X-ELDERIX-BridgeConsulationCallTo"; }
        }

        /// <summary>
        /// Gets X-ELDERIX-TransferringDeviceNumber
        /// </summary>
        /// <value>
        /// Elderix Custom X-ELDERIX-TransferringDeviceNumber
        /// </value>
        public static string ElderixCustomVariableTransferringDeviceNumber
        {
            get { return "X-ELDERIX-TransferringDeviceNumber"; }
        }

        /// <summary>
        /// Gets X-Elderix-CallState
        /// </summary>
        /// <value>
        /// Elderix Custom X-Elderix-CallState
        /// </value>
        public static string ElderixCustomVariableState
        {
            get { return "X-Elderix-CallState"; }
        }

        /// <summary>
        /// Gets X-Elderix-IsACD
        /// </summary>
        /// <value>
        /// Elderix Custom X-Elderix-IsACD
        /// </value>
        public static string ElderixCustomVariableIsAcd
        {
            get { return "X-Elderix-IsACD"; }
        }

        /// <summary>
        /// Gets X-Elderix-QueueId
        /// </summary>
        /// <value>
        /// Elderix Custom X-Elderix-QueueId
        /// </value>
        public static string ElderixCustomVariableQueueId
        {
            get { return "X-Elderix-QueueId"; }
        }

        /// <summary>
        /// Gets X-Elderix-HoldingDevice
        /// </summary>
        /// <value>
        /// Elderix Custom X-Elderix-HoldingDevice
        /// </value>
        public static string ElderixCustomVariableHoldingDevice
        {
            get { return "X-Elderix-HoldingDevice"; }
        }

        /// <summary>
        /// Gets X-Elderix-CALLEDDEVICETYPE
        /// </summary>
        /// <value>
        /// Elderix Custom X-Elderix-CALLEDDEVICETYPE
        /// </value>
        public static string ElderixCustomVariableCalledDeviceType
        {
            get { return "X-Elderix-CALLEDDEVICETYPE"; }
        }

        /// <summary>
        /// Gets SIP_H_X-ELDERIX-CONFERENCEID
        /// </summary>
        /// <value>
        /// Elderix Custom SIP_H_X-ELDERIX-CONFERENCEID
        /// </value>
        public static string ElderixCustomVariableIsInConference
        {
            // The "SIP_H_" prefix marks a header to be sent on the outgoing SIP leg rather than a
            // plain channel variable.
            get { return "SIP_H_X-ELDERIX-CONFERENCEID"; }
        }

        /// <summary>
        /// Gets X-Elderix-Silent-Monitor-Agent-CallId
        /// </summary>
        public static string ElderixSilentMonitorAgentCallId
        { 
             get { return "X-Elderix-Silent-Monitor-Agent-CallId";}
        }

        /// <summary>
        /// Gets X-Elderix-Silent-Monitor-Supervisor-CallId
        /// </summary>
        public static string ElderixSilentMonitorSupervisorCallId
        {
            get { return "X-Elderix-Silent-Monitor-Supervisor-CallId"; }
        }

        /// <summary>
        /// Gets X-Elderix-IsNative
        /// </summary>
        /// <value>
        /// Elderix Custom X-Elderix-IsNative
        /// </value>
        public static string ElderixCustomVariableIsNative
        {
            get { return "X-Elderix-IsNative"; }
        }

        /// <summary>
        /// Gets X-Elderix-OverrideCalledDevice
        /// </summary>
        /// <value>
        ///  Elderix Custom X-Elderix-OverrideCalledDevice
        /// </value>
        public static string ElderixCustomVariableOverrideCalledDevice
        {
            get { return "X-Elderix-OverrideCalledDevice"; }
        }

        /// <summary>
        /// Gets X-ELDERIX-OverrideCallingDevice
        /// </summary>
        /// <value>
        /// Elderix Custom X-ELDERIX-OverrideCallingDevice
        /// </value>
        public static string ElderixCustomVariableOverrideCallingDevice
        {
            get { return "X-ELDERIX-OverrideCallingDevice"; }
        }

        /// <summary>
        /// X-Elderix-Silent-Monitor-Level:
        /// </summary>
        public static string ElderixSilentMonitorLevel
        {
            get { return "X-Elderix-Silent-Monitor-Level"; }
        }

        public static string ElderixCustomIsRemovingHold
        {
            get { return "X-ELDERIX-IsRemovingHold"; }
        }

        public static string ElderixCustomConsulationTransfer
        {
            get { return "X-Elderix-ConsulationTransfer"; }
        }

        public static string ElderixCustomIgnoreBridgeClear
        {
            get { return "X-Elderix-IgnoreBridgeClear"; }
        }

        /// <summary>
        /// Gets X-Elderix-ConsulationCallingCallId
        /// </summary>
        /// <value>
        /// Elderix Custom X-Elderix-ConsulationCallingCallId
        /// </value>
        public static string ElderixCustomCallingCallId
        {
            get { return "X-Elderix-ConsulationCallingCallId"; }
        }

        /// <summary>
        /// Gets X-Elderix-SwaperCallId
        /// </summary>
        /// <value>
        /// Elderix Custom X-Elderix-SwaperCallId
        /// </value>
        public static string ElderixCustomVariableSwaper
        {
            get { return "X-Elderix-SwaperCallId"; }
        }

        /// <summary>
        /// Gets X-ELDERIX-CallerNameAndNumber
        /// </summary>
        /// <value>
        /// Elderix Custom X-ELDERIX-CallerNameAndNumber
        /// </value>
        public static string ElderixCustomUseCallerNameAndNumber 
        { 
            get { return "X-ELDERIX-CallerNameAndNumber"; } 
        }

        /// <summary>
        /// Gets X-ELDERIX-ElderixCallBackRequestCallerNumber
        /// </summary>
        /// <value>
        /// Elderix Custom X-ELDERIX-ElderixCallBackRequestCallerNumber
        /// </value>
        public static string ElderixCallBackRequestCallerNumber
        {
            get { return "X-ELDERIX-ElderixCallBackRequestCallerNumber"; }
        }

        /// <summary>
        /// Gets X-ELDERIX-ElderixHPiQState
        /// </summary>
        /// <value>
        /// Elderix Custom X-ELDERIX-ElderixHPiQState
        /// </value>
        public static string ElderixHPiQState
        {
            get { return "X-ELDERIX-ElderixHPiQState"; }
        }
    }
}
