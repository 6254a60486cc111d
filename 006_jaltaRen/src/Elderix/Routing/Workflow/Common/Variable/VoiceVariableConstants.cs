using System;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.Routing.Workflow.Common.Variable
{
    /// <summary>
    /// Names of the voice-call variables used by routing workflows, plus a fixed GUID for each. The
    /// names are written as "&lt;&lt;Name&gt;&gt;" tokens. The string value, not the C# field name,
    /// is the key in CallVariableMapping. For example, LastRecordedFilename maps from
    /// "&lt;&lt;LastRecordingFilename&gt;&gt;" and DialOutOfQueuesOptions from
    /// "&lt;&lt;DialOutOfQueueOptions&gt;&gt;".
    /// </summary>
    public static class VoiceVariableConstants
    {
        /// <summary>
        /// Constant holding the category name
        /// </summary>
        public const String Category = "Voice";

        /// <summary>
        /// ANI of the call
        /// </summary>
        public const String Ani = "<<ANI>>";

        /// <summary>
        /// DNIS of the call
        /// </summary>
        public const String Dnis = "<<DNIS>>";

        /// <summary>
        /// Redirect dialed by the caller
        /// </summary>
        public const String Redirect = "<<Redirect>>";

        /// <summary>
        /// The HuntGroup (Translated DNIS) of the call
        /// </summary>
        public const String HuntGroup = "<<HuntGroup>>";
        
        /// <summary>
        /// Caller name of the call based on the setting in the line group span
        /// </summary>
        public const String CallerName = "<<CallerName>>"; 

        /// <summary>
        /// The last filename recorded by a caller
        /// </summary>
        public const String LastRecordedFilename = "<<LastRecordingFilename>>";

        /// <summary>
        /// The last unique recorded file name (Full path if REMRU is valid)
        /// </summary>
        public const String UniqueLastRecordedFileName = "<<UniqueLastRecordedFileName>>";

        /// <summary>
        /// Info regarding the last set of digits detected on the call
        /// </summary>
        public const String LastCollectedDigits = "<<LastCollectedDigits>>";

        /// <summary>
        /// The duration of the last played wave file.
        /// </summary>
        public const String LastWavePlayedDuration = "<<LastWavePlayedDuration>>";

        /// <summary>
        /// Name of the last wavefile played on the call. If a concatenation of several files was played, the name of all of these files will
        /// be interleaved with spaces.
        /// </summary>
        public const String LastWaveFilePlayed = "<<LastWaveFilePlayed>>";

        /// <summary>
        /// The state of the TAPI port the call is on
        /// </summary>
        public const String LastDeviceState = "<<LastDeviceState>>";

        /// <summary>
        /// The DN of the TAPI port the call is on
        /// </summary>
        public const String PortDN = "<<PortDN>>";

        /// <summary>
        /// The conversation variable holding the language currently in use for the call
        /// </summary>
        public const String ActiveLanguage = "<<Language>>";

        /// <summary>
        /// Digits collected from the last call to a menu using the menu's settings
        /// </summary>
        public const String LastMenuCollectedDigits = "<<LastMenuCollectedDigits>>";

        /// <summary>
        /// Input from pressing a digit while in management. Input is persistent. Pressing <g> will reset the collected digits to empty.
        /// While in management this is populated, while collecting input this is empty.
        /// </summary>
        public const String ManagementCollectedDigits = "<<ManagementCollectedDigits>>";

        /// <summary>
        /// The global call id of the inbound/primary call
        /// </summary>
        public const String PrimaryGlobalCallId = "<<PrimaryGlobalCallId>>";

        /// <summary>
        /// The global call id of the consult/new call
        /// </summary>
        public const String SecondaryGlobalCallId = "<<SecondaryGlobalCallId>>";

        /// <summary>
        /// Indicates whether the call is transferred offline
        /// </summary>
        public const String ZENVAFENOnlineStatus = "<<ZENVAFENOnlineStatus>>";
        /// <summary>
        /// Represents the agent DN on the call.
        /// </summary>
        public const String AgentDN = "<<AgentDN>>";
        /// <summary>
        /// Contains the other party call id of the algorithm call when in a conference or consult call
        /// </summary>
        public const string OtherPartyCallId = "<<OtherPartyCallId>>";
        /// <summary>
        /// Contains the third party call id of the algorithm call when in a conference call
        /// </summary>
        public const string ThirdPartyCallId = "<<ThirdPartyCallId>>";

        /// <summary>
        /// Upiq variables carry no summary. Their meaning is not described here, so only the name
        /// and GUID are fixed by this class.
        /// </summary>
        public const string UpiqPrompt = "<<UpiqPrompt>>";

        /// <summary>
        /// UpiqPosition and UpiqExpectedWaitTime sit next to LastPositionReported and
        /// LastExpectedWaitTimeReported, and each of the four has its own GUID in the mapping.
        /// </summary>
        public const string UpiqPosition = "<<UpiqPosition>>";
        public const string UpiqExpectedWaitTime = "<<UpiqExpectedWaitTime>>";
        public const string UpiqRoundToNearestMinute = "<<UpiqRoundToNearestMinute>>";
        public const string LastPositionReported = "<<LastPositionReported>>";
        public const string LastExpectedWaitTimeReported = "<<LastExpectedWaitTimeReported>>";

        /// <summary>
        /// Contains the SIP endpoint ip address if the call did arrive over Sip
        /// </summary>
        public const string EndpointSipAddress = "<<EndpointSipAddress>>";

		/// <summary>
        /// Contains the SIP Endpoint destination type, i.e. if the last Call action was made to a  Work Channel or Work Channel Group boundEndpoint
        /// </summary>
        public const string SipEndpointDestinationType = "<<SipEndpointDestinationType>>";

        /// <summary>
        /// Contains last recognition confidence value, this variable will not be populated when complex recognition is used.
        /// </summary>
        public const string LastRecoginitionConfidence = "<<LastRecoginitionConfidence>>";

        /// <summary>
        /// Has no summary. Like the other constants in the mapping, its GUID must stay stable once
        /// workflows refer to it.
        /// </summary>
        public const string AgentGreetingRecording = "<<AgentGreetingRecording>>";
		
		/// <summary>
		/// Has no summary, but it is mapped to a GUID in the static constructor like the constants
		/// above.
		/// </summary>
		public const string OutboundCallType = "<<OutboundCallType>>";

        /// <summary>
        /// Callback variables. Every one from here to CallbackWasSubmitted is registered in
        /// CallVariableMapping, though not in the order declared.
        /// </summary>
        public const string CallbackClientNumber = "<<CallbackClientNumber>>";
        public const string CallbackClientDate = "<<CallbackClientDate>>";
        public const string CallbackPreferredDateTime = "<<CallbackPreferredDateTime>>";
        public const string CallbackClientName = "<<CallbackClientName>>";
        public const string CallbackClientRecording = "<<CallbackClientRecording>>";
        public const string CallbackDestination = "<<CallbackDestination>>";
        public const string CallbackDestinationType = "<<CallbackDestinationType>>";
        public const string CallbackReferenceId = "<<CallbackReferenceId>>";
        public const string CallbackCurrentAttemptsAgent = "<<CallbackCurrentAttemptsAgent>>";
        public const string CallbackCurrentAttemptsClient = "<<CallbackCurrentAttemptsClient>>";
        public const string CallbackMaxAttemptsClient = "<<CallbackMaxAttemptsClient>>";
        public const string CallbackType = "<<CallbackType>>";
        public const string CallbackTimeZone = "<<CallbackTimeZone>>";
        public const string CallbackIsValid = "<<CallbackIsValid>>";
        public const string CallbackReasonCode = "<<CallbackReasonCode>>";
        public const string CallbackNextRequestInMinutes = "<<CallbackNextRequestInMinutes>>";
        public const string CallbackRequestExpiry = "<<CallbackRequestExpiry>>";
        public const string CallbackOutboundWorkflowId = "<<CallbackOutboundWorkflowId>>";
        public const string CallbackTimeReceived = "<<CallbackTimeReceived>>";
        public const string CallbackCustomerLanguage = "<<CallbackCustomerLanguage>>";
        public const string CallbackPreferredDateTimeExpiry = "<<CallbackPreferredDateTimeExpiry>>";
        public const string CallbackPriority = "<<CallbackPriority>>";
        public const string CallbackWasSubmitted = "<<CallbackWasSubmitted>>";
        /// <summary>
        /// Marks a conversation whose queue the router resyncs; the router clears it once the conversation is removed.
        /// </summary>
        public const string CTXResyncQueue = "<<CTXResyncQueue>>";

        /// <summary>
        /// Contains the last set of digits collected via PressWhileInQueue
        /// </summary>
        public const string DialOutOfQueuesOptions = "<<DialOutOfQueueOptions>>";

        /// <summary>
        /// Contains the state of sip call in sip-first position in queue
        /// </summary>
        public const string SIPHoldPositionInQueueState = "<<SIPHoldPositionInQueueState>>";

        /// <summary>
        /// A system call variable that the upgrade steps create by name (122 Version8_1Transformer).
        /// </summary>
        public sealed class SystemCallVariable
        {
            public SystemCallVariable(string name) { Name = name; }

            public string Name { get; private set; }
        }
        public static readonly SystemCallVariable VarAttachmentCount = new SystemCallVariable(EmailVariableConstants.AttachmentCount);
        public static readonly SystemCallVariable VarTo = new SystemCallVariable("<<To>>");
        public static readonly SystemCallVariable VarFrom = new SystemCallVariable("<<From>>");
        public static readonly SystemCallVariable VarSubject = new SystemCallVariable("<<Subject>>");
        public static readonly SystemCallVariable VarTargetUri = new SystemCallVariable(OpenMediaVariableConstants.TargetUri);
        public static readonly SystemCallVariable VarTargetUriEmbedded = new SystemCallVariable("<<TargetUriEmbedded>>");
        public static readonly SystemCallVariable VarPreviewUrl = new SystemCallVariable(OpenMediaVariableConstants.PreviewUrl);
        public static readonly SystemCallVariable VarHistoryUrl = new SystemCallVariable(OpenMediaVariableConstants.HistoryUrl);
        public static readonly SystemCallVariable VarPhoneNumber = new SystemCallVariable("<<PhoneNumber>>");
        public static readonly SystemCallVariable VarMobilePhoneNumber = new SystemCallVariable("<<MobilePhoneNumber>>");
        public static readonly SystemCallVariable VarEmail = new SystemCallVariable("<<Email>>");
        public static readonly SystemCallVariable VarName = new SystemCallVariable("<<Name>>");
        public static readonly SystemCallVariable VarCallbackPreferredDateTime = new SystemCallVariable(CallbackPreferredDateTime);

        /// <summary>
        /// Maps call variable names to their GUID representation
        /// </summary>
        public static readonly Dictionary<string, Guid> CallVariableMapping;

        /// <summary>
        /// Variables excluded from arithmetic evaluation
        /// </summary>
        public static readonly List<string> ArithmeticEvaluationExclusionListVariables;
        
        /// <summary>
        /// Runs once, before first use of the class. A duplicate key in the Add calls would throw
        /// ArgumentException here. That would surface as TypeInitializationException on every later
        /// access to the class.
        /// </summary>
        static VoiceVariableConstants()
        {
            // Lookup ignores case, so "<<ani>>" and "<<ANI>>" resolve to the same GUID. This also
            // means two names that differ only in case cannot both be added.
            CallVariableMapping = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

            // Only Ani is excluded from arithmetic evaluation. A value such as a leading-zero
            // caller number would otherwise be at risk of being treated as a number.
            ArithmeticEvaluationExclusionListVariables = new List<string>()
            {
                VoiceVariableConstants.Ani
            };

            // Each GUID is the fixed identity of its variable. Changing one detaches any stored
            // reference that uses the old value. Guid parsing ignores case, so mixed-case literals
            // below are equivalent.
            CallVariableMapping.Add(Ani, new Guid("509C0962-412F-448F-83BE-A19833916BE0"));
            CallVariableMapping.Add(Dnis, new Guid("30A21F63-D7CC-4A0A-BCB9-CAD7704CE0F6"));
            CallVariableMapping.Add(Redirect, new Guid("2FA13966-0610-4966-9E0D-6FEAD2CB84DA"));
            CallVariableMapping.Add(HuntGroup, new Guid("472588DC-F33C-4E7D-A45B-E11434598605"));
            CallVariableMapping.Add(CallerName, new Guid("05294304-4F65-4177-8841-D5A88FFF0C07"));
            CallVariableMapping.Add(LastRecordedFilename, new Guid("DD57A04B-3DBF-4A26-BDAC-9B58A4C40DBF"));
            CallVariableMapping.Add(UniqueLastRecordedFileName, new Guid("1A349750-FC0C-4710-94FD-DF721F8A34D8"));
            CallVariableMapping.Add(LastCollectedDigits, new Guid("7EBC1CA3-35AF-407B-AA30-B75A5FE267A5"));
            CallVariableMapping.Add(LastMenuCollectedDigits, new Guid("7745F60C-ED87-4014-9CBD-16CA393AE695"));
            CallVariableMapping.Add(ManagementCollectedDigits, new Guid("3EB9F304-2C80-4562-BE44-373F42BFA6A5"));
            CallVariableMapping.Add(LastWavePlayedDuration, new Guid("43FAB6AF-7C5C-4AB1-8A91-5E44C4285557"));
            CallVariableMapping.Add(LastWaveFilePlayed, new Guid("ecadddb3-8918-4cd5-ab16-9f1772ce213d"));
            CallVariableMapping.Add(LastDeviceState, new Guid("8817634f-9c1e-440f-aaaf-09cf1d1aa707"));
            CallVariableMapping.Add(PortDN, new Guid("dc4b675d-b0eb-4ddb-8644-4db4a25dc75c"));
            CallVariableMapping.Add(ActiveLanguage, new Guid("0F6901AF-BC42-4866-A50A-88F84CA18706"));
            CallVariableMapping.Add(PrimaryGlobalCallId, new Guid("0218e305-642f-4afc-ba2b-fcb8c555ea31"));
            CallVariableMapping.Add(SecondaryGlobalCallId, new Guid("c4ba3db3-9c7c-4d78-bfc2-f38d59dfc044"));
            CallVariableMapping.Add(ZENVAFENOnlineStatus, new Guid("a7b0443a-8ff5-46fe-b458-0f9eccf9b45f"));
            CallVariableMapping.Add(AgentDN, new Guid("a641a433-5924-46d7-ac97-d167c866a208"));
            CallVariableMapping.Add(OtherPartyCallId, new Guid("6AE9F7B7-A8BA-4C8B-A885-67257D54DE97"));
            CallVariableMapping.Add(ThirdPartyCallId, new Guid("8D19ACE7-807A-4E1E-A6A8-51D7AB8A3B28"));
            CallVariableMapping.Add(EndpointSipAddress, new Guid("681039FA-57A8-41FD-A5DA-68B6DE736ECE"));
            CallVariableMapping.Add(SipEndpointDestinationType, new Guid("B5A1745F-72E1-4AC7-9266-C17CC0056C1F"));
            CallVariableMapping.Add(LastRecoginitionConfidence, new Guid("D72BFB84-E06D-4007-A205-3A11196B57BB"));
            CallVariableMapping.Add(AgentGreetingRecording, new Guid("CB6AE6C5-D37A-4B02-B2DE-B766E9B1B166"));
            CallVariableMapping.Add(OutboundCallType, new Guid("6EF151FF-15F4-4B04-8C9A-6218CCF0FC03"));
            CallVariableMapping.Add(CallbackClientNumber, new Guid("7A2CA821-B647-4806-B8CE-735E8BC36353"));
            CallVariableMapping.Add(CallbackClientDate, new Guid("827D2458-91C2-4F50-B2AC-4ED1FE60F7B6"));
            CallVariableMapping.Add(CallbackClientName, new Guid("CF83AF40-901A-4AD5-9549-3CB4E35FBA6C"));
            CallVariableMapping.Add(CallbackClientRecording, new Guid("07325376-F89B-48F4-AAE0-82374489C069"));
            CallVariableMapping.Add(CallbackDestination, new Guid("E7EC0E53-07AF-41F4-BA17-AFF969E7FA6A"));
            CallVariableMapping.Add(CallbackDestinationType, new Guid("D98096FC-D504-47CA-8799-58DBFACFACF7"));
            CallVariableMapping.Add(CallbackReferenceId, new Guid("AA666DCF-298D-402E-B824-3A6D3EEE68B4"));
            CallVariableMapping.Add(CallbackCurrentAttemptsAgent, new Guid("0F7B5E42-7691-48CD-AD6A-903F7EA62FCE"));
            CallVariableMapping.Add(CallbackCurrentAttemptsClient, new Guid("B6C35C19-F413-4C18-B710-E0E391F05D7F"));
            CallVariableMapping.Add(CallbackMaxAttemptsClient, new Guid("B3C91CA3-87AE-4EF7-87A7-5D93CE08C79A"));
            CallVariableMapping.Add(CallbackType, new Guid("E3A7184E-6710-4D9F-8A06-7A065831B9C9"));
            CallVariableMapping.Add(CallbackTimeZone, new Guid("34F3CFAF-175C-4B0B-A18B-3E7EE318BF4D"));
            CallVariableMapping.Add(CallbackIsValid, new Guid("FDA72639-DC05-4E88-9D26-49178A456B31"));
            CallVariableMapping.Add(CallbackReasonCode, new Guid("03F5B1B0-1549-40D9-B6BB-701185D8EAE5"));
            CallVariableMapping.Add(CallbackNextRequestInMinutes, new Guid("A652FE6F-3C53-4326-AF94-B9BB3B7549C8"));
            CallVariableMapping.Add(CallbackRequestExpiry, new Guid("cd85b748-68bd-434a-a671-0761b4eae42b"));
            CallVariableMapping.Add(CallbackOutboundWorkflowId, new Guid("D595FE9F-E545-438D-9FF1-D15DFB2F688E"));
            CallVariableMapping.Add(CallbackPreferredDateTimeExpiry, new Guid("C5FB8B36-9E4E-46DE-85B4-69F1091EDCFE"));
            CallVariableMapping.Add(CallbackPriority, new Guid("DD7E9E97-7778-48DE-BDBE-F16A28B51F03"));
            CallVariableMapping.Add(CallbackTimeReceived, new Guid("3E7A4966-0FBB-4F92-B68F-E06B79109B0B"));
            CallVariableMapping.Add(CallbackCustomerLanguage, new Guid("31428043-C9FD-4FA6-97DA-1E422F6B1E4A"));
            CallVariableMapping.Add(CallbackPreferredDateTime, new Guid("F069C08A-39E3-4D7C-A068-E77EA4078D1E"));
            CallVariableMapping.Add(CallbackWasSubmitted, new Guid("EC608212-4B1C-475B-BF98-D970F47FA305"));
            CallVariableMapping.Add(UpiqExpectedWaitTime, new Guid("29ecd97e-21c9-4a72-9df7-6808311018ac"));
            CallVariableMapping.Add(UpiqRoundToNearestMinute, new Guid("516bec35-0b4d-4414-b26f-03262432eca1"));
            CallVariableMapping.Add(UpiqPrompt, new Guid("4cbd2939-5b2e-4c8f-a34b-4372f6e0a809"));
            CallVariableMapping.Add(UpiqPosition, new Guid("F49B9BED-58D7-4B1E-8DA4-5953B4AC4D92"));
            CallVariableMapping.Add(LastPositionReported, new Guid("77c66fca-86da-4659-bf51-71eccea5c8be"));
            CallVariableMapping.Add(LastExpectedWaitTimeReported, new Guid("b169e36b-4fe7-420c-8883-411c3ae2c250"));
            CallVariableMapping.Add(DialOutOfQueuesOptions, new Guid("f1d3867a-650b-45bb-9a19-4065e9af643e"));
            CallVariableMapping.Add(SIPHoldPositionInQueueState, new Guid("6729a0ca-d701-456a-85ce-78177a7d3ab4"));
        }
    }
}
