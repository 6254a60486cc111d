using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using System.Data;

namespace BackupRestorer.Transformations
{
    partial class Version7_0Transformer : TransformerBase
    {
        /// <summary>
        /// Adds every built-in workflow variable to the restored data set, including System, Voice,
        /// Email, Chat, SMS, Inqueue, callback and UPIQ entries. Every name is wrapped in double
        /// angle brackets, and workflows refer to variables by that exact name, so renaming one
        /// here changes which name they resolve to. The order of calls is kept so each group stays
        /// together, and new variables should go in the block for their category. This method only
        /// adds entries, and whether an entry already present in the backup is replaced or kept is
        /// left to TransformUtil.
        /// </summary>
        private static void CreateSystemCallVariables(DataSet aTransformedData)
        {
            // CreateSystemVariable supplies the System category itself. Only the name, type,
            // description key and either a flag or explicit date/time formats are passed here.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<MediaId>>", VariableType.Text, "MediaIdDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<ContactReceivedTime>>", VariableType.DateTime, "ContactReceivedTimeDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<WorkflowName>>", VariableType.Text, "WorkflowNameDescription", true);
            // TokenId is a System variable, but it is added through the full CreateVariable form
            // rather than CreateSystemVariable. Its group label "System", its default date and
            // time formats and its two trailing flags (true, false) are therefore written out here
            // and not taken from the shorter helper. Keep these arguments in step with the other
            // System entries if that helper's defaults change.
            TransformUtil.CreateVariable(aTransformedData, "<<TokenId>>", VariableType.Text, CategoryType.SYSTEM_VARIABLE, "TokenIdDescription", "System", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // NodeId is a whole number, and every other System identifier here is Text apart from
            // the Queue-typed QueueId.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<NodeId>>", VariableType.NumericWholeNumber, "NodeIdDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<GlobalCallId>>", VariableType.Text, "GlobalCallIdDescription", true);
            // QueueId has VariableType.Queue and not Text, so it holds a queue reference. The Chat
            // DestinationQueue entry uses the same type.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<QueueId>>", VariableType.Queue, "QueueIdDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<LastDataCollected>>", VariableType.Text, "LastDataCollectedDescription", true);
            // ScreenPopOnRinging is the only System variable in this list created with false in
            // the last argument, while every other CreateSystemVariable call with a flag passes
            // true. Check what TransformUtil does with that flag before making it match the
            // others.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<ScreenPopOnRinging>>", VariableType.Text, "ScreenPopOnRingingDescription", false);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<SubroutineName>>", VariableType.Text, "SubroutineNameDescription", true);
            // Now and Today use the overload that takes explicit formats instead of the boolean
            // flag. Now has a custom date format and the default time format, so it carries both a
            // date part and a time part.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<Now>>", VariableType.DateTime, "NowDescription", DateFormatType.CustomDateFormat, TimeFormatType.DEFAULT);
            // Today uses the same custom date format as Now but TimeFormatType.NONE, so only the
            // date part is formatted. Changing this to DEFAULT would make Today show a time of day
            // like Now.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<Today>>", VariableType.DateTime, "TodayDescription", DateFormatType.CustomDateFormat, TimeFormatType.NONE);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<LastException>>", VariableType.Text, "LastExceptionDescription", true);
            // LastQueryResult and LastException are Text, so a workflow reads them as strings.
            TransformUtil.CreateSystemVariable(aTransformedData, "<<LastQueryResult>>", VariableType.Text, "LastQueryResultDescription", true);
            // Voice category
            TransformUtil.CreateVariable(aTransformedData, "<<ANI>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "AniDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // Voice variables are filed under CategoryType.PARTICIPANT_BEHAVIOUR with group label
            // "Voice". The category enum and the label are passed separately, so both must be
            // changed together to move a variable.
            TransformUtil.CreateVariable(aTransformedData, "<<DNIS>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "DnisDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Redirect>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "RedirectDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<HuntGroup>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "HuntGroupDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallerName>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "CallerNameDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // LastRecordingFilename has VariableType.Recording and uses the description key
            // "LastRecordedFilenameDescription", which differs from the variable name. Keep the
            // key as it is, because it is matched by that exact string.
            TransformUtil.CreateVariable(aTransformedData, "<<LastRecordingFilename>>", VariableType.Recording, CategoryType.PARTICIPANT_BEHAVIOUR, "LastRecordedFilenameDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastCollectedDigits>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "LastCollectedDigitsDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastWavePlayedDuration>>", VariableType.NumericWholeNumber, CategoryType.PARTICIPANT_BEHAVIOUR, "LastWavePlayedDurationDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastWaveFilePlayed>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "LastWaveFilePlayedDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastDeviceState>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "LastDeviceStateDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<PortDN>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "PortDNDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // <<Language>> uses the description key "ActiveLanguageDescription" and not
            // "LanguageDescription".
            TransformUtil.CreateVariable(aTransformedData, "<<Language>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "ActiveLanguageDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastMenuCollectedDigits>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "LastMenuCollectedDigitsDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<ManagementCollectedDigits>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "ManagementCollectedDigitsDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // CallbackPreferredDateTime sits in the Voice block but passes false after the group
            // label, like the callback block further down. It is the only entry before that block
            // to do so, apart from CallID.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackPreferredDateTime>>", VariableType.DateTime, CategoryType.PARTICIPANT_BEHAVIOUR, "DateTimeCallbackPreferredDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<PrimaryGlobalCallId>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "PrimaryGlobalCallIdDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<SecondaryGlobalCallId>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "SecondaryGlobalCallIdDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<DeviceName>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "Needs Description", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<AgentId>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "AgentIdDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // CallID is a whole number and passes false after the group label. The other
            // identifiers in this block, such as GlobalCallId, PrimaryGlobalCallId and
            // SecondaryGlobalCallId, are Text and pass true.
            TransformUtil.CreateVariable(aTransformedData, "<<CallID>>", VariableType.NumericWholeNumber, CategoryType.PARTICIPANT_BEHAVIOUR, "CallIDDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // CallReceivedTime is the Voice counterpart of the System ContactReceivedTime. It uses
            // a custom date format with the default time format, whereas ContactReceivedTime is
            // created through the flag overload.
            TransformUtil.CreateVariable(aTransformedData, "<<CallReceivedTime>>", VariableType.DateTime, CategoryType.PARTICIPANT_BEHAVIOUR, "CallReceivedTimeDescription", "Voice", true, DateFormatType.CustomDateFormat, TimeFormatType.DEFAULT, true, false);
            // Email category
            TransformUtil.CreateVariable(aTransformedData, "<<To>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "ToDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<From>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "FromDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Body>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "BodyDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Subject>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "SubjectDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<AttachmentCount>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "AttachmentCountDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<AttachmentNames>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "AttachmentNamesDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CC>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "CCDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<BCC>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "BCCDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<MailServerId>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "MailServerIdDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Priority>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "PriorityDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // DestinationQueues uses the description key "TransferQueueAddressesDescription", so
            // its key does not follow the name-plus-Description pattern used elsewhere.
            TransformUtil.CreateVariable(aTransformedData, "<<DestinationQueues>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "TransferQueueAddressesDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TicketId>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "TicketIdDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TicketIdPrefix>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "TicketIdPrefixDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CaseIdPrefix>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "CaseIdPrefixDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CaseId>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "CaseIdDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<QueuePrimaryEmailAddress>>", VariableType.Text, CategoryType.EMAIL_MESSAGE, "QueuePrimaryEmailAddressDescription", "Email", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // Chat category
            TransformUtil.CreateVariable(aTransformedData, "<<Username>>", VariableType.Text, CategoryType.CHAT_MESSAGE, "UsernameDescription", "Chat", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Room>>", VariableType.Text, CategoryType.CHAT_MESSAGE, "RoomDescription", "Chat", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Topic>>", VariableType.Text, CategoryType.CHAT_MESSAGE, "TopicDescription", "Chat", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // DestinationQueue (Chat) is a single Queue-typed variable. The Email
            // DestinationQueues entry is Text. The two names differ only by the trailing "s", so
            // check which one a workflow refers to.
            TransformUtil.CreateVariable(aTransformedData, "<<DestinationQueue>>", VariableType.Queue, CategoryType.CHAT_MESSAGE, "DestinationQueueDescription", "Chat", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<InviteCode>>", VariableType.Text, CategoryType.CHAT_MESSAGE, "InviteCodeDescription", "Chat", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // RequestChatTranscript is a FlagEnum, so it holds a flag value rather than free text,
            // as does UpiqRoundToNearestMinute.
            TransformUtil.CreateVariable(aTransformedData, "<<RequestChatTranscript>>", VariableType.FlagEnum, CategoryType.CHAT_MESSAGE, "RequestChatTranscriptDescription", "Chat", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Email>>", VariableType.Text, CategoryType.CHAT_MESSAGE, "EmailDescription", "Chat", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastMenuCollectedDigits>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "LastMenuCollectedDigitsDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Transcript>>", VariableType.Text, CategoryType.CHAT_MESSAGE, "TranscriptDescription", "Chat", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TranscriptFromEmailAddress>>", VariableType.Text, CategoryType.CHAT_MESSAGE, "TranscriptFromEmailAddressDescription", "Chat", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // SMS category
            TransformUtil.CreateVariable(aTransformedData, "<<TextTo>>", VariableType.Text, CategoryType.SMS_MESSAGE, "TextToDescription", "SMS", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TextFrom>>", VariableType.Text, CategoryType.SMS_MESSAGE, "TextFromDescription", "SMS", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<Message>>", VariableType.Text, CategoryType.SMS_MESSAGE, "MessageDescription", "SMS", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // Inqueue category
            TransformUtil.CreateVariable(aTransformedData, "<<DurationInQueue>>", VariableType.DateTime, CategoryType.IN_QUEUE_INFORMATION, "DurationInQueueDescription", "Inqueue", true, DateFormatType.NONE, TimeFormatType.CustomTimeFormat, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<DurationInSystem>>", VariableType.DateTime, CategoryType.IN_QUEUE_INFORMATION, "DurationInSystemDescription", "Inqueue", true, DateFormatType.NONE, TimeFormatType.CustomTimeFormat, true, false);
            // PositionInQueue, InqueuePriority and TransferCount are whole numbers and keep the
            // default formats like the other non-date entries.
            TransformUtil.CreateVariable(aTransformedData, "<<PositionInQueue>>", VariableType.NumericWholeNumber, CategoryType.IN_QUEUE_INFORMATION, "PositionInQueueDescription", "Inqueue", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<InqueuePriority>>", VariableType.NumericWholeNumber, CategoryType.IN_QUEUE_INFORMATION, "InqueuePriorityDescription", "Inqueue", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<ServiceLevelCountDown>>", VariableType.DateTime, CategoryType.IN_QUEUE_INFORMATION, "ServiceLevelCountDownDescription", "Inqueue", true, DateFormatType.NONE, TimeFormatType.CustomTimeFormat, true, false);
            // TimeOfferedToQueue and TimeOfferedToSystem are points in time, so unlike the
            // duration entries above they keep the default date and time formats.
            TransformUtil.CreateVariable(aTransformedData, "<<TimeOfferedToQueue>>", VariableType.DateTime, CategoryType.IN_QUEUE_INFORMATION, "TimeOfferedToQueueDescription", "Inqueue", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TimeOfferedToSystem>>", VariableType.DateTime, CategoryType.IN_QUEUE_INFORMATION, "TimeOfferedToSystemDescription", "Inqueue", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<TransferCount>>", VariableType.NumericWholeNumber, CategoryType.IN_QUEUE_INFORMATION, "TransferCountDescription", "Inqueue", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // Callback variables
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackClientNumber>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackClientNumberDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // CallbackClientDate keeps the default date format but uses a custom time format,
            // which differs from CallbackRequestExpiry and CallbackTimeReceived (both
            // default/default). It also differs from CallbackPreferredDateTimeExpiry, which has no
            // date part.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackClientDate>>", VariableType.DateTime, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackClientDateDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.CustomTimeFormat, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackClientName>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackClientNameDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackClientRecording>>", VariableType.Recording, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackClientRecordingDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackDestination>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackDestinationDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackDestinationType>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackDestinationTypeDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackReferenceId>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackReferenceIdDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackCurrentAttemptsAgent>>", VariableType.NumericWholeNumber, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackCurrentAttemptsAgentDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackCurrentAttemptsClient>>", VariableType.NumericWholeNumber, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackCurrentAttemptsClientDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackMaxAttemptsClient>>", VariableType.NumericWholeNumber, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackMaxAttemptsClientDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackType>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackTypeDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackTimeZone>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackTimeZoneDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // CallbackIsValid is stored as a whole number and not as a FlagEnum.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackIsValid>>", VariableType.NumericWholeNumber, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackIsValidDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackReasonCode>>", VariableType.NumericWholeNumber, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackReasonCodeDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackNextRequestInMinutes>>", VariableType.NumericWholeNumber, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackNextRequestInMinutesDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackRequestExpiry>>", VariableType.DateTime, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackRequestExpiryDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // CallbackPreferredDateTimeExpiry is a DateTime with DateFormatType.NONE, so only its
            // time part is formatted. CallbackPreferredDateTime is different, because it keeps the
            // default date and time.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackPreferredDateTimeExpiry>>", VariableType.DateTime, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackPreferredDateTimeExpiryDescription", "Voice", false, DateFormatType.NONE, TimeFormatType.CustomTimeFormat, true, false);
            // CallbackOutboundWorkflowId has VariableType.Workflow, so it refers to a workflow
            // rather than holding a text name. It is passed the same NONE/custom time formats as
            // the entries on either side of it.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackOutboundWorkflowId>>", VariableType.Workflow, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackOutboundWorkflowIdDescription", "Voice", false, DateFormatType.NONE, TimeFormatType.CustomTimeFormat, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackPriority>>", VariableType.NumericWholeNumber, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackPriorityDescription", "Voice", false, DateFormatType.NONE, TimeFormatType.CustomTimeFormat, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackTimeReceived>>", VariableType.DateTime, CategoryType.PARTICIPANT_BEHAVIOUR, "DateTimeCallbackPreferredDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // CallbackCustomerLanguage has VariableType.Language, while the Voice variable
            // <<Language>> is plain Text. The customer's callback language is therefore typed, and
            // the active language is not.
            TransformUtil.CreateVariable(aTransformedData, "<<CallbackCustomerLanguage>>", VariableType.Language, CategoryType.PARTICIPANT_BEHAVIOUR, "CallbackCustomerLanguageDescription", "Voice", true, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // UPIQ variables
            TransformUtil.CreateVariable(aTransformedData, "<<UpiqPrompt>>", VariableType.Text, CategoryType.PARTICIPANT_BEHAVIOUR, "UpiqPromptDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // UpiqPosition and LastPositionReported are both whole numbers, one for the current
            // position and one for the last position reported.
            TransformUtil.CreateVariable(aTransformedData, "<<UpiqPosition>>", VariableType.NumericWholeNumber, CategoryType.PARTICIPANT_BEHAVIOUR, "UpiqPositionDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // UpiqExpectedWaitTime and LastExpectedWaitTimeReported use VariableType.TimeDuration,
            // while the Inqueue durations are DateTime with a time-only format. The two kinds of
            // wait value therefore have different variable types.
            TransformUtil.CreateVariable(aTransformedData, "<<UpiqExpectedWaitTime>>", VariableType.TimeDuration, CategoryType.PARTICIPANT_BEHAVIOUR, "UpiqExpectedWaitTimeDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<UpiqRoundToNearestMinute>>", VariableType.FlagEnum, CategoryType.PARTICIPANT_BEHAVIOUR, "UpiqRoundToNearestMinuteDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastPositionReported>>", VariableType.NumericWholeNumber, CategoryType.PARTICIPANT_BEHAVIOUR, "LastPositionReportedDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            TransformUtil.CreateVariable(aTransformedData, "<<LastExpectedWaitTimeReported>>", VariableType.TimeDuration, CategoryType.PARTICIPANT_BEHAVIOUR, "LastExpectedWaitTimeReportedDescription", "Voice", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
            // PreferredAgent appears among the UPIQ entries but is created in the System category
            // with group label "System". Its category comes from these arguments, not from where
            // the call appears in this list.
            TransformUtil.CreateVariable(aTransformedData, "<<PreferredAgent>>", VariableType.Text, CategoryType.SYSTEM_VARIABLE, "PreferredAgentDescription", "System", false, DateFormatType.DefaultDateFormat, TimeFormatType.DEFAULT, true, false);
        }
    }
}
