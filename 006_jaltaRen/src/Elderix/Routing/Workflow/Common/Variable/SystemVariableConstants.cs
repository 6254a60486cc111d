/*
 * Defines the names of the workflow's built-in variables as string constants of the form
 * "<<Name>>", and maps registered names to fixed Guids. The static constructor fills
 * CallVariableMapping, first with literal Guids and then with Guids copied from
 * VoiceVariableConstants.CallVariableMapping for the voice-related names. It also fills a smaller
 * table that ties five names to CallInfoStreamType member names. Both tables are filled before any
 * static field of the class is first read; the constants are inlined by the compiler and need no
 * initialization. Not every constant declared here has a Guid entry.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Lookup;

namespace Elderix.Routing.Workflow.Common.Variable
{
    /// <summary>
    /// Lookups by name go through CallVariableMapping; for a constant never added there, such as
    /// ListenToDtmfForCallID, ReportingId or CaseMediaType, the dictionary indexer throws
    /// KeyNotFoundException and TryGetValue returns false.
    /// </summary>
    public class SystemVariableConstants
    {
        //---Prefix and Suffix---
        public const string SysPrefix = "<<";
        /// <summary>
        /// Each variable-name constant below is written out with these two markers already included
        /// rather than built from them, so changing SysPrefix or SysSuffix does not change any
        /// existing name.
        /// </summary>
        public const string SysSuffix = ">>";

        //---Category---
        public const string CategorySystem = "System";

        /// <summary>
        /// Keys compare with OrdinalIgnoreCase, so "&lt;&lt;callid&gt;&gt;" and
        /// "&lt;&lt;CALLID&gt;&gt;" both find the CallID entry; two names differing only in letter
        /// case could not both be added, and Add would throw during static initialization.
        /// </summary>
        public static Dictionary<string, Guid> CallVariableMapping = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// This table uses the default, case-sensitive comparer, so "&lt;&lt;ani&gt;&gt;" finds
        /// nothing here even though it matches Ani in CallVariableMapping.
        /// </summary>
        public static Dictionary<string, string> CallVariableToMediaRecordStreamTypeMapping = new Dictionary<string, string>();

        /// <summary>
        /// The text, not the field name, is the dictionary key. ListenToDtmfForCallID is declared
        /// here but never added to either table.
        /// </summary>
        public const string LastQueryResult = "<<LastQueryResult>>", CallID = "<<CallID>>", CallReceivedTime = "<<CallReceivedTime>>", GlobalCallId = "<<GlobalCallId>>", ListenToDtmfForCallID = "<<ListenToDtmfForCallID>>",
                            TicketId = "<<TicketId>>", CaseId = "<<CaseId>>", TicketIdPrefix = "<<TicketIdPrefix>>", CaseIdPrefix = "<<CaseIdPrefix>>", Now = "<<Now>>", Today = "<<Today>>", LastException = "<<LastException>>", CallflowName = "<<CallflowName>>", NodeId = "<<NodeId>>", TokenId = "<<TokenId>>", 
                            DeviceName = "<<DeviceName>>";

        /// <summary>
        /// Neither of these two names is added to CallVariableMapping by the static constructor.
        /// </summary>
        public const string DeliverToQueueCauseVariableName = "<<DeliverToQueueCause>>", ResyncConversationVariableName = "<<ResyncQueue>>" ;

        /// <summary>
        /// Queue holds "&lt;&lt;QueueId&gt;&gt;", so code that looks the variable up by its text
        /// must use QueueId, not Queue.
        /// </summary>
        public const string MediaId = "<<MediaId>>", ContactReceivedTime = "<<ContactReceivedTime>>", WorkflowName = "<<WorkflowName>>", SubroutineName = "<<SubroutineName>>", Queue = "<<QueueId>>",
                            LastDataCollected = "<<LastDataCollected>>", PreferredAgent = "<<PreferredAgent>>", ScreenPopOnRinging = "<<ScreenPopOnRinging>>", AgentId = "<<AgentId>>", WorkflowType = "<<WorkflowType>>", MediaRecord = "<<MediaRecord>>",
                            AgentReporting = "<<AgentReporting>>", QueueReporting = "<<QueueReporting>>", PlatformType = "<<PlatformType>>", MediaIPAddress = "<<MediaIPAddress>>", LastQueryRowCountResult = "<<LastQueryRowCountResult>>";

        public const string SiteId = "<<SiteId>>";

        public const string EmployeeId = "<<EmployeeId>>";

        /// <summary>
        /// A Guid cannot be a const, so this fixed value is static readonly and created when the
        /// type initializes; it is not stored in CallVariableMapping.
        /// </summary>
        public static readonly Guid WorkflowEmployeeId = new Guid("9d3b8e05-9eb0-4c6b-8a52-9dc407c6f08b");

        public const string SalesforceId = "<<SalesforceId>>", SalesforceUrl = "<<SalesforceUrl>>";

        public const string WorkflowId = "<<WorkflowId>>";

        public const string PresenceState = "<<PresenceState>>", PresenceReason = "<<PresenceReason>>";

        public const string ActiveWorkFlowId = "<<ActiveWorkflowId>>";

        /// <summary>
        /// ConferenceMemberCallIds has no entry in either table.
        /// </summary>
        public const string ConferenceMemberCallIds = "<<ConferenceMemberCallIds>>";

        /// <summary>The media type a conversation's case was opened with (MediaType's name).</summary>
        public const string CaseMediaType = "<<CaseMediaType>>";

        /// <summary>
        /// ReportingId and IsWorkflowRestarted, declared in this group, are not added to
        /// CallVariableMapping; the other names here are.
        /// </summary>
        public const string To = "<<To>>", From = "<<From>>", Subject = "<<Subject>>", PhoneNumber = "<<PhoneNumber>>", MobilePhoneNumber = "<<MobilePhoneNumber>>",
                            Email = "<<Email>>", Name = "<<Name>>", ReportingId = "<<ReportingId>>", IsWorkflowRestarted = "<<IsWorkflowRestarted>>", EmployeeName = "<<EmployeeName>>",
                            EmployeeFirstName = "<<EmployeeFirstName>>", EmployeeLastName = "<<EmployeeLastName>>", TargetUri = "<<TargetUri>>", TargetUriEmbedded = "<<TargetUriEmbedded>>", PreviewUrl = "<<PreviewUrl>>", HistoryUrl = "<<HistoryUrl>>", OpenMediaPropertyBag = "<<OpenMediaPropertyBag>>",
                            OpenMediaDestinationQueue = "<<OpenMediaDestinationQueue>>", CreateNewCase = "<<CreateNewCase>>", BusinessTimeZone = "<<BusinessTimeZone>>";

        /// <summary>
        /// ActiveLanguage holds "&lt;&lt;Language&gt;&gt;" and LastRecordedFilename holds
        /// "&lt;&lt;LastRecordingFilename&gt;&gt;"; this group gets its Guids from
        /// VoiceVariableConstants rather than from literals.
        /// </summary>
        public const string Ani = "<<ANI>>", Dnis = "<<DNIS>>", Redirect = "<<Redirect>>", HuntGroup = "<<HuntGroup>>", CallerName = "<<CallerName>>", LastRecordedFilename = "<<LastRecordingFilename>>",
                            LastCollectedDigits = "<<LastCollectedDigits>>", ActiveLanguage = "<<Language>>", LastMenuCollectedDigits = "<<LastMenuCollectedDigits>>", UpiqPrompt = "<<UpiqPrompt>>", UpiqPosition = "<<UpiqPosition>>",
                            ManagementCollectedDigits = "<<ManagementCollectedDigits>>", CallbackPreferredDateTime = "<<CallbackPreferredDateTime>>", LastWavePlayedDuration = "<<LastWavePlayedDuration>>", LastWaveFilePlayed = "<<LastWaveFilePlayed>>";

        /// <summary>
        /// The static field initializers for both dictionaries run before this body, so both exist
        /// when Add is called. Add throws ArgumentException on a repeated key, and any exception
        /// here surfaces as TypeInitializationException on every later use of the class's static
        /// fields.
        /// </summary>
        static SystemVariableConstants()
        {
            // Guid parsing ignores letter case, so the mixed upper- and lower-case literals below
            // do not affect the stored values.
            CallVariableMapping.Add(LastQueryResult, new Guid("36A98C47-DBF5-4F1D-A439-B52CA28B6E88"));
            CallVariableMapping.Add(CallID, new Guid("EB90C417-3B35-4891-A905-DCEFF2D7D5B0"));
            CallVariableMapping.Add(CallReceivedTime, new Guid("5DC378C0-BF8C-431F-818C-CAA3B3DBEB38"));
            CallVariableMapping.Add(GlobalCallId, new Guid("35F8193E-1833-4B65-87F1-6E5E4951A937"));
            CallVariableMapping.Add(TicketId, new Guid("7549e597-31e3-41f0-b714-4b992a510a45"));
            CallVariableMapping.Add(Now, new Guid("79072940-E60F-4879-9546-D24E3FEC21B8"));
            CallVariableMapping.Add(Today, new Guid("46884750-961D-4ED4-97E1-CBCA87AF117A"));
            CallVariableMapping.Add(LastException, new Guid("70d218ec-89f0-40f0-82cd-d62de2604bd8"));
            CallVariableMapping.Add(CallflowName, new Guid("a9e9f10d-1ce6-4af3-995f-6e403862b536"));
            CallVariableMapping.Add(NodeId, new Guid("765502d9-bb0f-45e4-9ce8-41159f10735d"));
            CallVariableMapping.Add(TokenId, new Guid("7003523b-397a-4b31-81a9-d1bb2e21c6e7"));
            CallVariableMapping.Add(TicketIdPrefix, new Guid("2D8FB40B-5F76-45B0-8190-14A4DE3B4009"));
            CallVariableMapping.Add(CaseIdPrefix, new Guid("08B2CF52-7592-4EE3-98A2-60596307AF95"));

            CallVariableMapping.Add(MediaId, new Guid("6A5C568E-7443-4282-A967-1A806D2AD6FF"));
            CallVariableMapping.Add(ContactReceivedTime, new Guid("6B8A7659-5B84-494F-AE1A-90DEFA7D01D3"));
            CallVariableMapping.Add(WorkflowName, new Guid("F59C0BA6-DE7E-45C0-A8EA-7A9629F48B82"));
            CallVariableMapping.Add(SubroutineName, new Guid("6308c90e-388b-49fd-8bde-906d290fefd2"));
            CallVariableMapping.Add(Queue, new Guid("58032503-00FE-4330-B21D-AE5291DA6F87"));
            CallVariableMapping.Add(CaseId, new Guid("e7bb2b1a-4754-4bce-b5f0-5be7b4604862"));
            CallVariableMapping.Add(LastDataCollected, new Guid("f0cf026d-0523-492c-9e55-61a7ec60e487"));
            CallVariableMapping.Add(DeviceName, new Guid("a7c18c0f-cf01-4d6a-8746-1e797d8c4392"));
            CallVariableMapping.Add(PreferredAgent, new Guid("9D563358-5CF1-4E27-ADDD-BBCA2DFA32AD"));
            CallVariableMapping.Add(AgentId, new Guid("4E0E2C2B-FDAE-424C-9A32-53199B71BD90"));
            CallVariableMapping.Add(ScreenPopOnRinging, new Guid("E6E443BB-A4A7-4831-AC01-D46913E142DF"));
            CallVariableMapping.Add(PlatformType, new Guid("ada7bfa0-49e0-4865-9123-7b068725ebbc"));

            CallVariableMapping.Add(AgentReporting, new Guid("3D0E5562-34C5-45BC-BBD9-DE1BC29BE0E8"));
            CallVariableMapping.Add(QueueReporting, new Guid("D5652F5B-FB14-4679-A934-D6F025F6F29C"));
            CallVariableMapping.Add(MediaRecord, new Guid("BA2089F5-04F5-46AD-BD07-4FCCE1F706AC"));
            CallVariableMapping.Add(MediaIPAddress, new Guid("89088bf7-5033-4342-824d-aaca6f6928f4"));
            CallVariableMapping.Add(LastQueryRowCountResult, new Guid("58F4E657-CBCE-4966-A491-43B8F0441C47"));

            CallVariableMapping.Add(EmployeeId, new Guid("946f8db0-acc7-4b93-b6a4-51ba431a5985"));
            CallVariableMapping.Add(SiteId, new Guid("895f93b5-3953-4f9f-b59a-4f37531c4c5a"));
            CallVariableMapping.Add(SalesforceId, new Guid("D8652AC3-4FC8-45DB-B25D-380F96BFECC5"));
            CallVariableMapping.Add(SalesforceUrl, new Guid("FC6BDBD5-B2E3-4DF0-89E4-09070FC16782"));
            CallVariableMapping.Add(WorkflowId, new Guid("1BDC62EA-C8AC-43C6-8E3C-F0D7F2524DF3"));
            CallVariableMapping.Add(WorkflowType, new Guid("4E6FB395-EBB9-4DE6-93EE-039343A67180"));
            CallVariableMapping.Add(PresenceState, new Guid("21F16854-FBEC-422F-BD9E-5D8C6FDAA81B"));
            CallVariableMapping.Add(PresenceReason, new Guid("6A95A6E0-7CAA-4669-80EC-FB5DEE7FA973"));
            CallVariableMapping.Add(ActiveWorkFlowId, new Guid("9EE662F1-BFD9-4E58-93B7-74314CC014AA"));

            CallVariableMapping.Add(To, new Guid("650A3938-DE87-4F16-AC00-3FBCFC45E700"));
            CallVariableMapping.Add(From, new Guid("C91AEC75-4D88-4477-A84E-7F0CBC499F13"));
            CallVariableMapping.Add(Subject, new Guid("FF9BF50A-1F73-456C-8590-AE7D40BEFFA6"));
            CallVariableMapping.Add(PhoneNumber, new Guid("A45596EC-4627-4E58-AD25-4AB3CFB92D7C"));
            CallVariableMapping.Add(MobilePhoneNumber, new Guid("49FCACCF-95E9-443C-889C-91B6E153A479"));
            CallVariableMapping.Add(Email, new Guid("91628C32-B582-4C1B-9628-A0EEE01E40E7"));
            CallVariableMapping.Add(Name, new Guid("FBFD0677-3091-44A5-8714-894F5F07F21A"));
            CallVariableMapping.Add(EmployeeName, new Guid("15067A3E-34CE-42DD-9C2B-C4B69FE74D26"));
            CallVariableMapping.Add(EmployeeFirstName, new Guid("08777109-AFDB-4549-9E06-12E76004AAA7"));
            CallVariableMapping.Add(EmployeeLastName, new Guid("1679A219-862E-4B0D-84AF-6852F9EBAACB"));
            CallVariableMapping.Add(TargetUri, new Guid("CF9A1B1C-DD79-410B-9692-ACF8CDF59900"));
            CallVariableMapping.Add(TargetUriEmbedded, new Guid("18D4F0C8-EF9E-42D2-838D-0F29E27D7899"));
            CallVariableMapping.Add(PreviewUrl, new Guid("8E140248-AEEA-4860-ABF9-B45D744EBA8B"));
            CallVariableMapping.Add(HistoryUrl, new Guid("DCAD2555-831F-4EAC-B728-38F176BC3B83"));
            CallVariableMapping.Add(OpenMediaPropertyBag, new Guid("299be49f-85be-4f23-a0f3-f34c9ab55694"));
            CallVariableMapping.Add(CreateNewCase, new Guid("301064F4-4FAE-4D5B-9F40-ECA5868A5993"));
            CallVariableMapping.Add(OpenMediaDestinationQueue, new Guid("5CDBB683-6E47-4CD4-8955-B732B08016E9"));
            CallVariableMapping.Add(BusinessTimeZone, new Guid("B0B8272D-2025-439C-841E-0AA3913D9154"));
            // HttpReferrer and ChatPropertyBag are declared further down; as constants they are
            // fixed at compile time, so their position after this constructor does not matter.
            CallVariableMapping.Add(HttpReferrer, new Guid("22FD25F3-D3ED-4F89-A07A-8CEA44FF65F5"));
            CallVariableMapping.Add(ChatPropertyBag, new Guid("19EE41D2-8719-417C-AB74-95BD956CCC09"));


            // The indexer on VoiceVariableConstants.CallVariableMapping throws
            // KeyNotFoundException for a missing name, so each name here must already be
            // registered in that table under the same text for this class to initialize. Reading
            // it also runs that class's own static initialization first.
            CallVariableMapping.Add(Ani, VoiceVariableConstants.CallVariableMapping[Ani]);
            CallVariableMapping.Add(Dnis, VoiceVariableConstants.CallVariableMapping[Dnis]);
            CallVariableMapping.Add(Redirect, VoiceVariableConstants.CallVariableMapping[Redirect]);
            CallVariableMapping.Add(HuntGroup, VoiceVariableConstants.CallVariableMapping[HuntGroup]);
            CallVariableMapping.Add(CallerName, VoiceVariableConstants.CallVariableMapping[CallerName]);
            CallVariableMapping.Add(LastRecordedFilename, VoiceVariableConstants.CallVariableMapping[LastRecordedFilename]);
            CallVariableMapping.Add(LastCollectedDigits, VoiceVariableConstants.CallVariableMapping[LastCollectedDigits]);
            CallVariableMapping.Add(LastMenuCollectedDigits, VoiceVariableConstants.CallVariableMapping[LastMenuCollectedDigits]);
            CallVariableMapping.Add(UpiqPrompt, VoiceVariableConstants.CallVariableMapping[UpiqPrompt]);
            CallVariableMapping.Add(UpiqPosition, VoiceVariableConstants.CallVariableMapping[UpiqPosition]);
            CallVariableMapping.Add(ManagementCollectedDigits, VoiceVariableConstants.CallVariableMapping[ManagementCollectedDigits]);
            CallVariableMapping.Add(CallbackPreferredDateTime, VoiceVariableConstants.CallVariableMapping[CallbackPreferredDateTime]);
            CallVariableMapping.Add(LastWavePlayedDuration, VoiceVariableConstants.CallVariableMapping[LastWavePlayedDuration]);
            CallVariableMapping.Add(LastWaveFilePlayed, VoiceVariableConstants.CallVariableMapping[LastWaveFilePlayed]);
            // LastDeviceState, PortDN, PrimaryGlobalCallId, SecondaryGlobalCallId and
            // ZENVAFENOnlineStatus come from the constants at the end of the class.
            CallVariableMapping.Add(LastDeviceState, VoiceVariableConstants.CallVariableMapping[LastDeviceState]);
            CallVariableMapping.Add(PortDN, VoiceVariableConstants.CallVariableMapping[PortDN]);
            CallVariableMapping.Add(ActiveLanguage, VoiceVariableConstants.CallVariableMapping[ActiveLanguage]);
            CallVariableMapping.Add(PrimaryGlobalCallId, VoiceVariableConstants.CallVariableMapping[PrimaryGlobalCallId]);
            CallVariableMapping.Add(SecondaryGlobalCallId, VoiceVariableConstants.CallVariableMapping[SecondaryGlobalCallId]);
            CallVariableMapping.Add(ZENVAFENOnlineStatus, VoiceVariableConstants.CallVariableMapping[ZENVAFENOnlineStatus]);

            // Each value is a CallInfoStreamType member name as text; for example, the Ani key
            // maps to "PFANI". Only these five variables have a stream type.
            CallVariableToMediaRecordStreamTypeMapping.Add(Ani, CallInfoStreamType.PFANI.ToString());
            CallVariableToMediaRecordStreamTypeMapping.Add(Dnis, CallInfoStreamType.PFDNIS.ToString());
            CallVariableToMediaRecordStreamTypeMapping.Add(CallerName, CallInfoStreamType.PFCALLERNAME.ToString());
            CallVariableToMediaRecordStreamTypeMapping.Add(LastCollectedDigits, CallInfoStreamType.PFVERIFIEDCOLLECTEDDIGITS.ToString());
            CallVariableToMediaRecordStreamTypeMapping.Add(LastQueryResult, CallInfoStreamType.PFCOLLECTEDINFO.ToString());
        }

        /// <summary>
        /// Declared after the static constructor but, being constants, already usable there.
        /// </summary>
        public const string LastDeviceState = "<<LastDeviceState>>", PortDN = "<<PortDN>>", ZENVAFENOnlineStatus = "<<ZENVAFENOnlineStatus>>";
        
        /// <summary>
        /// OtherPartyCallId, ThirdPartyCallId and IsContinuingCase have no entry in either table,
        /// unlike the two global call IDs declared alongside them.
        /// </summary>
        public const string PrimaryGlobalCallId = "<<PrimaryGlobalCallId>>", SecondaryGlobalCallId = "<<SecondaryGlobalCallId>>", OtherPartyCallId = "<<OtherPartyCallId>>", ThirdPartyCallId = "<<ThirdPartyCallId>>", IsContinuingCase = "<<IsContinuingCase>>";

        /// <summary>
        /// HttpReferrer holds "&lt;&lt;HTTPReferrer&gt;&gt;"; the case-insensitive mapping also
        /// accepts "&lt;&lt;HttpReferrer&gt;&gt;".
        /// </summary>
        public const string HttpReferrer = "<<HTTPReferrer>>", ChatPropertyBag = "<<ChatPropertyBag>>";
    }
}
