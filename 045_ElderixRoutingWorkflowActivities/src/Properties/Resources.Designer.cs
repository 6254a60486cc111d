using System.Globalization;
using System.Resources;

namespace Elderix.Routing.Workflow.Activities.Properties
{
    /// <summary>
    /// The activities' strings (validation messages, process names, designer texts), read from the
    /// embedded Elderix.Routing.Workflow.Activities.Properties.Resources table.
    /// </summary>
    public class Resources
    {
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Elderix.Routing.Workflow.Activities.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string BargeInEnabled => ResourceManager.GetString("BargeInEnabled", Culture);
        public static string Bookmarks_ParentWorkflowBookmark => ResourceManager.GetString("Bookmarks_ParentWorkflowBookmark", Culture);
        public static string CallbackDestinationNotAssigned => ResourceManager.GetString("CallbackDestinationNotAssigned", Culture);
        public static string CallbackInboundSubroutineNotAssigned => ResourceManager.GetString("CallbackInboundSubroutineNotAssigned", Culture);
        public static string CallbackOutboundSubroutineNotAssigned => ResourceManager.GetString("CallbackOutboundSubroutineNotAssigned", Culture);
        public static string CallerID => ResourceManager.GetString("CallerID", Culture);
        public static string CallerNumber => ResourceManager.GetString("CallerNumber", Culture);
        public static string ConditionNotConfigured => ResourceManager.GetString("ConditionNotConfigured", Culture);
        public static string ConnectingToCustomerPromptNotConfigured => ResourceManager.GetString("ConnectingToCustomerPromptNotConfigured", Culture);
        public static string ContinuouslyExecuteEmptyCanvasError => ResourceManager.GetString("ContinuouslyExecuteEmptyCanvasError", Culture);
        public static string CrmService => ResourceManager.GetString("CrmService", Culture);
        public static string DTMFBlank => ResourceManager.GetString("DTMFBlank", Culture);
        public static string DelayNegativeWarning => ResourceManager.GetString("DelayNegativeWarning", Culture);
        public static string DelayZeroWarning => ResourceManager.GetString("DelayZeroWarning", Culture);
        public static string DestinationBlank => ResourceManager.GetString("DestinationBlank", Culture);
        public static string DeviceType => ResourceManager.GetString("DeviceType", Culture);
        public static string DigitsBlank => ResourceManager.GetString("DigitsBlank", Culture);
        public static string DoNotOverflow_OverflowOnNoAgentsLoggedIn => ResourceManager.GetString("DoNotOverflow_OverflowOnNoAgentsLoggedIn", Culture);
        public static string DoNotOverflow_OverflowOnPreferredAgentNotLoggedIn => ResourceManager.GetString("DoNotOverflow_OverflowOnPreferredAgentNotLoggedIn", Culture);
        public static string DoNotOverflow_OverflowTimerSet => ResourceManager.GetString("DoNotOverflow_OverflowTimerSet", Culture);
        public static string EmptyInQueueWorkflow => ResourceManager.GetString("EmptyInQueueWorkflow", Culture);
        public static string EnterAValidEmailAddress => ResourceManager.GetString("EnterAValidEmailAddress", Culture);
        public static string ErrorCollectedDigit_ConfidenceThreshold => ResourceManager.GetString("ErrorCollectedDigit_ConfidenceThreshold", Culture);
        public static string ErrorCollectedDigit_ConfirmSpeechEmpty => ResourceManager.GetString("ErrorCollectedDigit_ConfirmSpeechEmpty", Culture);
        public static string ErrorCollectedDigit_MinMaxDigit => ResourceManager.GetString("ErrorCollectedDigit_MinMaxDigit", Culture);
        public static string ErrorCollectedDigit_SpeechGrammar => ResourceManager.GetString("ErrorCollectedDigit_SpeechGrammar", Culture);
        public static string ErrorCollectedDigit_TerminatingDigit => ResourceManager.GetString("ErrorCollectedDigit_TerminatingDigit", Culture);
        public static string ErrorCollectedDigit_Variable => ResourceManager.GetString("ErrorCollectedDigit_Variable", Culture);
        public static string ErrorDataProviderNotSelected => ResourceManager.GetString("ErrorDataProviderNotSelected", Culture);
        public static string ErrorEmailBccRecipientsAreInvalid => ResourceManager.GetString("ErrorEmailBccRecipientsAreInvalid", Culture);
        public static string ErrorEmailCcRecipientsAreInvalid => ResourceManager.GetString("ErrorEmailCcRecipientsAreInvalid", Culture);
        public static string ErrorEmailFromAddressInvalid => ResourceManager.GetString("ErrorEmailFromAddressInvalid", Culture);
        public static string ErrorEmailRecipientsAreBlank => ResourceManager.GetString("ErrorEmailRecipientsAreBlank", Culture);
        public static string ErrorEmailRecipientsCommonDescription => ResourceManager.GetString("ErrorEmailRecipientsCommonDescription", Culture);
        public static string ErrorEmailSubjectIsBlank => ResourceManager.GetString("ErrorEmailSubjectIsBlank", Culture);
        public static string ErrorEmailToRecipientsAreInvalid => ResourceManager.GetString("ErrorEmailToRecipientsAreInvalid", Culture);
        public static string ErrorNestedOTAG => ResourceManager.GetString("ErrorNestedOTAG", Culture);
        public static string ErrorNoInputVariableProgrammed => ResourceManager.GetString("ErrorNoInputVariableProgrammed", Culture);
        public static string ErrorNoRulesConfigured => ResourceManager.GetString("ErrorNoRulesConfigured", Culture);
        public static string ErrorNoVariableProgrammed => ResourceManager.GetString("ErrorNoVariableProgrammed", Culture);
        public static string ErrorNoVariablesConfigured => ResourceManager.GetString("ErrorNoVariablesConfigured", Culture);
        public static string ErrorOfferToAgentGroupDoNotAllowOverflowSequence => ResourceManager.GetString("ErrorOfferToAgentGroupDoNotAllowOverflowSequence", Culture);
        public static string ErrorOfferToAgentGroupDuplicateAnsweringAgentGroups => ResourceManager.GetString("ErrorOfferToAgentGroupDuplicateAnsweringAgentGroups", Culture);
        public static string ErrorQueryNotSelected => ResourceManager.GetString("ErrorQueryNotSelected", Culture);
        public static string ErrorRecordingInstructionPromptNotConfigured => ResourceManager.GetString("ErrorRecordingInstructionPromptNotConfigured", Culture);
        public static string ErrorRecordingOutputPromptNameIsInvalid => ResourceManager.GetString("ErrorRecordingOutputPromptNameIsInvalid", Culture);
        public static string ErrorRecordingOutputPromptNameNotConfigured => ResourceManager.GetString("ErrorRecordingOutputPromptNameNotConfigured", Culture);
        public static string ErrorSMSFromAddressAreBlank => ResourceManager.GetString("ErrorSMSFromAddressAreBlank", Culture);
        public static string ErrorSMSToRecipientsBlank => ResourceManager.GetString("ErrorSMSToRecipientsBlank", Culture);
        public static string ErrorSMSToRecipientsInValid => ResourceManager.GetString("ErrorSMSToRecipientsInValid", Culture);
        public static string ErrorSmtpServerIsNotAssigned => ResourceManager.GetString("ErrorSmtpServerIsNotAssigned", Culture);
        public static string ErrorSourcePromptNotConfigured => ResourceManager.GetString("ErrorSourcePromptNotConfigured", Culture);
        public static string ErrorTargetPromptNotConfigured => ResourceManager.GetString("ErrorTargetPromptNotConfigured", Culture);
        public static string Error_NoBranchesConfigured => ResourceManager.GetString("Error_NoBranchesConfigured", Culture);
        public static string Executable => ResourceManager.GetString("Executable", Culture);
        public static string ExecuteNoProcess => ResourceManager.GetString("ExecuteNoProcess", Culture);
        public static string ExitCode => ResourceManager.GetString("ExitCode", Culture);
        public static string ExternalCall => ResourceManager.GetString("ExternalCall", Culture);
        public static string GreetingMsgToCustomerPromptNotConfigured => ResourceManager.GetString("GreetingMsgToCustomerPromptNotConfigured", Culture);
        public static string InvalidDTMF => ResourceManager.GetString("InvalidDTMF", Culture);
        public static string InvalidHPiQTimeout => ResourceManager.GetString("InvalidHPiQTimeout", Culture);
        public static string InvalidInQueueWorkflowActivity => ResourceManager.GetString("InvalidInQueueWorkflowActivity", Culture);
        public static string InvalidPhoneNumber => ResourceManager.GetString("InvalidPhoneNumber", Culture);
        public static string InvalidRange => ResourceManager.GetString("InvalidRange", Culture);
        public static string InvalidValueForLength => ResourceManager.GetString("InvalidValueForLength", Culture);
        public static string MakeCallTimeoutDurationLow => ResourceManager.GetString("MakeCallTimeoutDurationLow", Culture);
        public static string MenuInstructionsNotConfigured => ResourceManager.GetString("MenuInstructionsNotConfigured", Culture);
        public static string MenuMultiDigitDelayNotSet => ResourceManager.GetString("MenuMultiDigitDelayNotSet", Culture);
        public static string MenuNoDigitTimeoutNotSet => ResourceManager.GetString("MenuNoDigitTimeoutNotSet", Culture);
        public static string MenuTimeoutTooGreat => ResourceManager.GetString("MenuTimeoutTooGreat", Culture);
        public static string MessagetNotConfigured => ResourceManager.GetString("MessagetNotConfigured", Culture);
        public static string MissingCallflowDevice => ResourceManager.GetString("MissingCallflowDevice", Culture);
        public static string MustContainBranch => ResourceManager.GetString("MustContainBranch", Culture);
        public static string NotAssigned => ResourceManager.GetString("NotAssigned", Culture);
        public static string OfferToAgentGroupActivity_AnsweringGroup_Validation => ResourceManager.GetString("OfferToAgentGroupActivity_AnsweringGroup_Validation", Culture);
        public static string OfferToAgentGroupActivity_IntervalBelowMin => ResourceManager.GetString("OfferToAgentGroupActivity_IntervalBelowMin", Culture);
        public static string OfferToPreferredAgentInvalidInWorkflow => ResourceManager.GetString("OfferToPreferredAgentInvalidInWorkflow", Culture);
        public static string OutputPipeline => ResourceManager.GetString("OutputPipeline", Culture);
        public static string PastDatesAreValid => ResourceManager.GetString("PastDatesAreValid", Culture);
        public static string PathNotUNC_Caption => ResourceManager.GetString("PathNotUNC_Caption", Culture);
        public static string PathNotUNC_Text => ResourceManager.GetString("PathNotUNC_Text", Culture);
        public static string PowerShellScript => ResourceManager.GetString("PowerShellScript", Culture);
        public static string PreConnectPromptNotConfigured => ResourceManager.GetString("PreConnectPromptNotConfigured", Culture);
        public static string Process => ResourceManager.GetString("Process", Culture);
        public static string PromptNotConfigured => ResourceManager.GetString("PromptNotConfigured", Culture);
        public static string SmsActivityDestinationBlank => ResourceManager.GetString("SmsActivityDestinationBlank", Culture);
        public static string SmsActivityMessageBlank => ResourceManager.GetString("SmsActivityMessageBlank", Culture);
        public static string SpaceInEvaluationString => ResourceManager.GetString("SpaceInEvaluationString", Culture);
        public static string SubroutineInboundNotEnabledForValidation => ResourceManager.GetString("SubroutineInboundNotEnabledForValidation", Culture);
        public static string SubroutineNotAssigned => ResourceManager.GetString("SubroutineNotAssigned", Culture);
        public static string SubroutineNotEnabledForValidation => ResourceManager.GetString("SubroutineNotEnabledForValidation", Culture);
        public static string SubroutineOutboundNotEnabledForValidation => ResourceManager.GetString("SubroutineOutboundNotEnabledForValidation", Culture);
        public static string Text_AddAniCondition => ResourceManager.GetString("Text_AddAniCondition", Culture);
        public static string Text_AddBranch => ResourceManager.GetString("Text_AddBranch", Culture);
        public static string Text_AddFromCondition => ResourceManager.GetString("Text_AddFromCondition", Culture);
        public static string Text_AddNewCRM_Executable => ResourceManager.GetString("Text_AddNewCRM_Executable", Culture);
        public static string Text_AddNewPowerShell_Executable => ResourceManager.GetString("Text_AddNewPowerShell_Executable", Culture);
        public static string Text_AddNewProcess_Executable => ResourceManager.GetString("Text_AddNewProcess_Executable", Culture);
        public static string Text_AddNewWebService_Executable => ResourceManager.GetString("Text_AddNewWebService_Executable", Culture);
        public static string Text_AddScheduleCondition => ResourceManager.GetString("Text_AddScheduleCondition", Culture);
        public static string Text_AddVariableCompareCondition => ResourceManager.GetString("Text_AddVariableCompareCondition", Culture);
        public static string Text_EditDataProvider => ResourceManager.GetString("Text_EditDataProvider", Culture);
        public static string Text_EditInstructionsPrompts => ResourceManager.GetString("Text_EditInstructionsPrompts", Culture);
        public static string Text_EditProcess => ResourceManager.GetString("Text_EditProcess", Culture);
        public static string Text_EditQueryDefinition => ResourceManager.GetString("Text_EditQueryDefinition", Culture);
        public static string Text_EditWriteDefinition => ResourceManager.GetString("Text_EditWriteDefinition", Culture);
        public static string Text_InboundCallbackSubroutine => ResourceManager.GetString("Text_InboundCallbackSubroutine", Culture);
        public static string Text_InboundCallbackWorkflow => ResourceManager.GetString("Text_InboundCallbackWorkflow", Culture);
        public static string Text_NewProcess => ResourceManager.GetString("Text_NewProcess", Culture);
        public static string Text_OpenInboundCallbackSubroutine => ResourceManager.GetString("Text_OpenInboundCallbackSubroutine", Culture);
        public static string Text_OpenInboundCallbackWorkflow => ResourceManager.GetString("Text_OpenInboundCallbackWorkflow", Culture);
        public static string Text_OpenOutboundCallbackSubroutine => ResourceManager.GetString("Text_OpenOutboundCallbackSubroutine", Culture);
        public static string Text_OpenOutboundCallbackWorkflow => ResourceManager.GetString("Text_OpenOutboundCallbackWorkflow", Culture);
        public static string Text_OutboundCallbackSubroutine => ResourceManager.GetString("Text_OutboundCallbackSubroutine", Culture);
        public static string Text_OutboundCallbackWorkflow => ResourceManager.GetString("Text_OutboundCallbackWorkflow", Culture);
        public static string Text_PromptWaitingForExecution => ResourceManager.GetString("Text_PromptWaitingForExecution", Culture);
        public static string Text_SelectCampOnBusy => ResourceManager.GetString("Text_SelectCampOnBusy", Culture);
        public static string Text_SelectDestination => ResourceManager.GetString("Text_SelectDestination", Culture);
        public static string Text_SelectExternalTransfer => ResourceManager.GetString("Text_SelectExternalTransfer", Culture);
        public static string Text_SelectInputVariable => ResourceManager.GetString("Text_SelectInputVariable", Culture);
        public static string Text_SelectTransferType => ResourceManager.GetString("Text_SelectTransferType", Culture);
        public static string Text_Target => ResourceManager.GetString("Text_Target", Culture);
        public static string WarningEmailBodyIsBlank => ResourceManager.GetString("WarningEmailBodyIsBlank", Culture);
        public static string WarningTemplatePathIsBlank => ResourceManager.GetString("WarningTemplatePathIsBlank", Culture);
        public static string WebService => ResourceManager.GetString("WebService", Culture);
    }
}
