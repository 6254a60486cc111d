/*
 * Builds the standard set of call variables in a transformed backup DataSet by passing each
 * variable's name, data type, category, description text and flag values to TransformUtil.
 * TransformUtil does the actual writing into the DataSet that is passed in. A single static method
 * makes one hundred calls in a fixed sequence, grouped by channel: system, voice, email, chat,
 * SMS, in-queue, callback and UPIQ. The method keeps no state of its own, so everything it
 * produces ends up in its DataSet argument. It does not look for existing entries first, so
 * whatever happens when a name is already present is decided by TransformUtil.
 */
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using System.Data;

namespace BackupRestorer.Transformations
{
    partial class Version7_0Transformer : TransformerBase
    {
        /// <summary>
        /// Makes no decisions and has no return value: every call is unconditional and in a fixed
        /// order, so the same DataSet content always gets the same calls. Each name is wrapped in
        /// double angle brackets, and a new variable should follow the same form to match the rest.
        /// The category is given twice in the full CreateVariable form, once as a CategoryType
        /// value and once as text. A new call should keep both in step, as the existing calls do.
        /// </summary>
        private static void CreateSystemCallVariables(DataSet aTransformedData)
        {
            // This short CreateSystemVariable overload takes a name, type, description text and
            // one bool, with no category. Any category for these rows therefore has to come from
            // inside TransformUtil, unlike the full CreateVariable calls further down, which name
            // theirs. Eleven of the system calls use this overload.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<MediaId>>", VariableType.String, "MediaIdDescription", true);
            // DateTime through the short overload gives no date or time format here, unlike
            // <<Now>> and <<Today>> below, which go through the format-taking overload.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<ContactReceivedTime>>", VariableType.DateTime, "ContactReceivedTimeDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<WorkflowName>>", VariableType.String, "WorkflowNameDescription", true);
            // TokenId is the one variable in the system group that uses the full CreateVariable
            // form. It states CategoryType.System with the matching text "System" and passes true,
            // None, None, true, false in the trailing positions, the same as the voice calls.
            TransformUtil.CreateVariable(aTransformedData, "<<TokenId>>", VariableType.String, CategoryType.System, "TokenIdDescription", "System", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<NodeId>>", VariableType.Integer, "NodeIdDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<GlobalCallId>>", VariableType.String, "GlobalCallIdDescription", true);
            // QueueId is typed as VariableType.Queue, not String, so it holds a queue reference.
            // The chat group's <<DestinationQueue>> uses the same type.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<QueueId>>", VariableType.Queue, "QueueIdDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<LastDataCollected>>", VariableType.String, "LastDataCollectedDescription", true);
            // ScreenPopOnRinging is the only short-overload system variable that passes false in
            // the trailing bool; every other one in this group passes true.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<ScreenPopOnRinging>>", VariableType.String, "ScreenPopOnRingingDescription", false);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<SubroutineName>>", VariableType.String, "SubroutineNameDescription", true);
            // Now and Today use a second CreateSystemVariable overload that takes a DateFormatType
            // and a TimeFormatType in place of the bool. Both pass CustomDateFormat with no time
            // format, so these two rows get a date format and no time format.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<Now>>", VariableType.DateTime, "NowDescription", DateFormatType.CustomDateFormat, TimeFormatType.None);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<Today>>", VariableType.DateTime, "TodayDescription", DateFormatType.CustomDateFormat, TimeFormatType.None);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<LastException>>", VariableType.String, "LastExceptionDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<LastQueryResult>>", VariableType.String, "LastQueryResultDescription", true);
            // Voice category
            TransformUtil.CreateVariable(aTransformedData, "<<ANI>>", VariableType.String, CategoryType.Voice, "AniDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<DNIS>>", VariableType.String, CategoryType.Voice, "DnisDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Redirect>>", VariableType.String, CategoryType.Voice, "RedirectDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<HuntGroup>>", VariableType.String, CategoryType.Voice, "HuntGroupDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallerName>>", VariableType.String, CategoryType.Voice, "CallerNameDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            // VariableType.Recording marks this as a recording value, not plain text. The callback
            // client recording below uses the same type.
            TransformUtil.CreateVariable(aTransformedData, "<<LastRecordingFilename>>", VariableType.Recording, CategoryType.Voice, "LastRecordedFilenameDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastCollectedDigits>>", VariableType.String, CategoryType.Voice, "LastCollectedDigitsDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            // Typed Integer, not Duration, so this value is a whole number, unlike the UPIQ
            // wait-time variables, which use VariableType.Duration.
            TransformUtil.CreateVariable(aTransformedData, "<<LastWavePlayedDuration>>", VariableType.Integer, CategoryType.Voice, "LastWavePlayedDurationDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastWaveFilePlayed>>", VariableType.String, CategoryType.Voice, "LastWaveFilePlayedDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastDeviceState>>", VariableType.String, CategoryType.Voice, "LastDeviceStateDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<PortDN>>", VariableType.String, CategoryType.Voice, "PortDNDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Language>>", VariableType.String, CategoryType.Voice, "ActiveLanguageDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastMenuCollectedDigits>>", VariableType.String, CategoryType.Voice, "LastMenuCollectedDigitsDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<ManagementCollectedDigits>>", VariableType.String, CategoryType.Voice, "ManagementCollectedDigitsDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            // One of only two voice-block calls passing false in the first bool; CallID below is
            // the other. The rest of the block passes true.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackPreferredDateTime>>", VariableType.DateTime, CategoryType.Voice, "DateTimeCallbackPreferredDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<PrimaryGlobalCallId>>", VariableType.String, CategoryType.Voice, "PrimaryGlobalCallIdDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<SecondaryGlobalCallId>>", VariableType.String, CategoryType.Voice, "SecondaryGlobalCallIdDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            // The description argument is stored as given, with the same description text as the
            // other call variables.
            TransformUtil.CreateVariable(aTransformedData, "<<DeviceName>>", VariableType.String, CategoryType.Voice, "Needs Description", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<AgentId>>", VariableType.String, CategoryType.Voice, "AgentIdDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            // CallID is typed Integer and, like CallbackPreferredDateTime above, passes false in
            // the first bool.
            TransformUtil.CreateVariable(aTransformedData, "<<CallID>>", VariableType.Integer, CategoryType.Voice, "CallIDDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            // CallReceivedTime is the only voice-block variable with CustomDateFormat. For
            // example, a DateTime voice variable with None, None, like CallbackPreferredDateTime,
            // gets no format at all.
            TransformUtil.CreateVariable(aTransformedData, "<<CallReceivedTime>>", VariableType.DateTime, CategoryType.Voice, "CallReceivedTimeDescription", "Voice", true, DateFormatType.CustomDateFormat, TimeFormatType.None, true, false);
            // Email category
            TransformUtil.CreateVariable(aTransformedData, "<<To>>", VariableType.String, CategoryType.Email, "ToDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<From>>", VariableType.String, CategoryType.Email, "FromDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Body>>", VariableType.String, CategoryType.Email, "BodyDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Subject>>", VariableType.String, CategoryType.Email, "SubjectDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            // AttachmentCount is created as String even though it holds a count, so downstream
            // code that reads it sees text, not VariableType.Integer.
            TransformUtil.CreateVariable(aTransformedData, "<<AttachmentCount>>", VariableType.String, CategoryType.Email, "AttachmentCountDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<AttachmentNames>>", VariableType.String, CategoryType.Email, "AttachmentNamesDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CC>>", VariableType.String, CategoryType.Email, "CCDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<BCC>>", VariableType.String, CategoryType.Email, "BCCDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<MailServerId>>", VariableType.String, CategoryType.Email, "MailServerIdDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Priority>>", VariableType.String, CategoryType.Email, "PriorityDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            // DestinationQueues in the email group is a String. The chat group's DestinationQueue
            // is a Queue, so the two differ in both name and type.
            TransformUtil.CreateVariable(aTransformedData, "<<DestinationQueues>>", VariableType.String, CategoryType.Email, "TransferQueueAddressesDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TicketId>>", VariableType.String, CategoryType.Email, "TicketIdDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TicketIdPrefix>>", VariableType.String, CategoryType.Email, "TicketIdPrefixDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CaseIdPrefix>>", VariableType.String, CategoryType.Email, "CaseIdPrefixDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CaseId>>", VariableType.String, CategoryType.Email, "CaseIdDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<QueuePrimaryEmailAddress>>", VariableType.String, CategoryType.Email, "QueuePrimaryEmailAddressDescription", "Email", true, DateFormatType.None, TimeFormatType.None, true, false);
            // Chat category
            TransformUtil.CreateVariable(aTransformedData, "<<Username>>", VariableType.String, CategoryType.Chat, "UsernameDescription", "Chat", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Room>>", VariableType.String, CategoryType.Chat, "RoomDescription", "Chat", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Topic>>", VariableType.String, CategoryType.Chat, "TopicDescription", "Chat", true, DateFormatType.None, TimeFormatType.None, true, false);
            // Typed VariableType.Queue, matching the system <<QueueId>>, so this value holds a
            // queue reference and not free text.
            TransformUtil.CreateVariable(aTransformedData, "<<DestinationQueue>>", VariableType.Queue, CategoryType.Chat, "DestinationQueueDescription", "Chat", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<InviteCode>>", VariableType.String, CategoryType.Chat, "InviteCodeDescription", "Chat", true, DateFormatType.None, TimeFormatType.None, true, false);
            // VariableType.FlagEnum is used here and for <<UpiqRoundToNearestMinute>>, marking
            // values drawn from a set of flags.
            TransformUtil.CreateVariable(aTransformedData, "<<RequestChatTranscript>>", VariableType.FlagEnum, CategoryType.Chat, "RequestChatTranscriptDescription", "Chat", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Email>>", VariableType.String, CategoryType.Chat, "EmailDescription", "Chat", true, DateFormatType.None, TimeFormatType.None, true, false);
            // This call passes CategoryType.Voice with "Voice" text and the same description text
            // as the voice-block LastMenuCollectedDigits. Its category comes from those arguments,
            // not from its place in the chat block.
            TransformUtil.CreateVariable(aTransformedData, "<<LastMenuCollectedDigits>>", VariableType.String, CategoryType.Voice, "LastMenuCollectedDigitsDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Transcript>>", VariableType.String, CategoryType.Chat, "TranscriptDescription", "Chat", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TranscriptFromEmailAddress>>", VariableType.String, CategoryType.Chat, "TranscriptFromEmailAddressDescription", "Chat", true, DateFormatType.None, TimeFormatType.None, true, false);
            // SMS category
            TransformUtil.CreateVariable(aTransformedData, "<<TextTo>>", VariableType.String, CategoryType.Sms, "TextToDescription", "SMS", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TextFrom>>", VariableType.String, CategoryType.Sms, "TextFromDescription", "SMS", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Message>>", VariableType.String, CategoryType.Sms, "MessageDescription", "SMS", true, DateFormatType.None, TimeFormatType.None, true, false);
            // Inqueue category
            TransformUtil.CreateVariable(aTransformedData, "<<DurationInQueue>>", VariableType.DateTime, CategoryType.Inqueue, "DurationInQueueDescription", "Inqueue", true, DateFormatType.None, TimeFormatType.CustomTimeFormat, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<DurationInSystem>>", VariableType.DateTime, CategoryType.Inqueue, "DurationInSystemDescription", "Inqueue", true, DateFormatType.None, TimeFormatType.CustomTimeFormat, true, false);
            // PositionInQueue and InqueuePriority are plain Integer values with no formats. Their
            // formatting arguments are None, None, like every non-DateTime call in the earlier
            // groups.
            TransformUtil.CreateVariable(aTransformedData, "<<PositionInQueue>>", VariableType.Integer, CategoryType.Inqueue, "PositionInQueueDescription", "Inqueue", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<InqueuePriority>>", VariableType.Integer, CategoryType.Inqueue, "InqueuePriorityDescription", "Inqueue", true, DateFormatType.None, TimeFormatType.None, true, false);
            // ServiceLevelCountDown follows the same DateTime plus CustomTimeFormat pattern as the
            // two duration variables above it.
            TransformUtil.CreateVariable(aTransformedData, "<<ServiceLevelCountDown>>", VariableType.DateTime, CategoryType.Inqueue, "ServiceLevelCountDownDescription", "Inqueue", true, DateFormatType.None, TimeFormatType.CustomTimeFormat, true, false);
            // The TimeOffered pair are DateTime values with None, None formats, unlike the three
            // time-formatted in-queue variables.
            TransformUtil.CreateVariable(aTransformedData, "<<TimeOfferedToQueue>>", VariableType.DateTime, CategoryType.Inqueue, "TimeOfferedToQueueDescription", "Inqueue", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TimeOfferedToSystem>>", VariableType.DateTime, CategoryType.Inqueue, "TimeOfferedToSystemDescription", "Inqueue", true, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TransferCount>>", VariableType.Integer, CategoryType.Inqueue, "TransferCountDescription", "Inqueue", true, DateFormatType.None, TimeFormatType.None, true, false);
            // Callback variables
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackClientNumber>>", VariableType.String, CategoryType.Voice, "CallbackClientNumberDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            // CallbackClientDate pairs a DateTime type with CustomTimeFormat, the same formatting
            // as the in-queue durations.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackClientDate>>", VariableType.DateTime, CategoryType.Voice, "CallbackClientDateDescription", "Voice", false, DateFormatType.None, TimeFormatType.CustomTimeFormat, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackClientName>>", VariableType.String, CategoryType.Voice, "CallbackClientNameDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackClientRecording>>", VariableType.Recording, CategoryType.Voice, "CallbackClientRecordingDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackDestination>>", VariableType.String, CategoryType.Voice, "CallbackDestinationDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackDestinationType>>", VariableType.String, CategoryType.Voice, "CallbackDestinationTypeDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackReferenceId>>", VariableType.String, CategoryType.Voice, "CallbackReferenceIdDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            // The attempt counters and CallbackMaxAttemptsClient are Integer values with no
            // formats and false in the first bool.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackCurrentAttemptsAgent>>", VariableType.Integer, CategoryType.Voice, "CallbackCurrentAttemptsAgentDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackCurrentAttemptsClient>>", VariableType.Integer, CategoryType.Voice, "CallbackCurrentAttemptsClientDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackMaxAttemptsClient>>", VariableType.Integer, CategoryType.Voice, "CallbackMaxAttemptsClientDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackType>>", VariableType.String, CategoryType.Voice, "CallbackTypeDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackTimeZone>>", VariableType.String, CategoryType.Voice, "CallbackTimeZoneDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            // CallbackIsValid and CallbackReasonCode are Integers, not FlagEnum or String, so the
            // values they store are whole numbers.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackIsValid>>", VariableType.Integer, CategoryType.Voice, "CallbackIsValidDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackReasonCode>>", VariableType.Integer, CategoryType.Voice, "CallbackReasonCodeDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            // CallbackNextRequestInMinutes is an Integer count of minutes, not a Duration value
            // like the UPIQ wait times below.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackNextRequestInMinutes>>", VariableType.Integer, CategoryType.Voice, "CallbackNextRequestInMinutesDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackRequestExpiry>>", VariableType.DateTime, CategoryType.Voice, "CallbackRequestExpiryDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            // CallbackPreferredDateTimeExpiry uses CustomTimeFormat. CallbackRequestExpiry just
            // above uses None, so the two expiry values get different time formatting.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackPreferredDateTimeExpiry>>", VariableType.DateTime, CategoryType.Voice, "CallbackPreferredDateTimeExpiryDescription", "Voice", false, DateFormatType.None, TimeFormatType.CustomTimeFormat, true, false);
            // VariableType.Workflow is used only here, so this variable holds a workflow
            // reference. Like the next call, it still passes CustomTimeFormat in the time-format
            // position.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackOutboundWorkflowId>>", VariableType.Workflow, CategoryType.Voice, "CallbackOutboundWorkflowIdDescription", "Voice", false, DateFormatType.None, TimeFormatType.CustomTimeFormat, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackPriority>>", VariableType.Integer, CategoryType.Voice, "CallbackPriorityDescription", "Voice", false, DateFormatType.None, TimeFormatType.CustomTimeFormat, true, false);
            // CallbackTimeReceived passes the description text
            // DateTimeCallbackPreferredDescription, the same text used for
            // <<CallbackPreferredDateTime>> in the voice block.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackTimeReceived>>", VariableType.DateTime, CategoryType.Voice, "DateTimeCallbackPreferredDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            // VariableType.Language is used only here. The true in the first bool makes this the
            // one callback variable that differs from the rest of its block.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackCustomerLanguage>>", VariableType.Language, CategoryType.Voice, "CallbackCustomerLanguageDescription", "Voice", true, DateFormatType.None, TimeFormatType.None, true, false);
            // UPIQ variables
            TransformUtil.CreateVariable(aTransformedData, "<<UpiqPrompt>>", VariableType.String, CategoryType.Voice, "UpiqPromptDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<UpiqPosition>>", VariableType.Integer, CategoryType.Voice, "UpiqPositionDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            // UpiqExpectedWaitTime and LastExpectedWaitTimeReported use VariableType.Duration,
            // while UpiqPosition and LastPositionReported are Integers.
            TransformUtil.CreateVariable(aTransformedData, "<<UpiqExpectedWaitTime>>", VariableType.Duration, CategoryType.Voice, "UpiqExpectedWaitTimeDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            // UpiqRoundToNearestMinute is a FlagEnum, the same type as the chat transcript
            // request.
            TransformUtil.CreateVariable(aTransformedData, "<<UpiqRoundToNearestMinute>>", VariableType.FlagEnum, CategoryType.Voice, "UpiqRoundToNearestMinuteDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastPositionReported>>", VariableType.Integer, CategoryType.Voice, "LastPositionReportedDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastExpectedWaitTimeReported>>", VariableType.Duration, CategoryType.Voice, "LastExpectedWaitTimeReportedDescription", "Voice", false, DateFormatType.None, TimeFormatType.None, true, false);
            // PreferredAgent is the last call and the only one after TokenId that uses the full
            // form with CategoryType.System and "System" text. It passes false in the first bool,
            // where TokenId passes true.
            TransformUtil.CreateVariable(aTransformedData, "<<PreferredAgent>>", VariableType.String, CategoryType.System, "PreferredAgentDescription", "System", false, DateFormatType.None, TimeFormatType.None, true, false);
        }
    }
}
