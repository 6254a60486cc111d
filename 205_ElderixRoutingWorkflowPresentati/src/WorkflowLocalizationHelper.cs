/*
 * Exposes localized display text for workflow designer menus, prompts, branches and settings as
 * static strings, plus converters that turn enum values and entities into display text. Each
 * string is read from a resource class once, when its declaring class initializes its static
 * fields, so later culture changes do not update it. The enum converters instead build a resource
 * key from the type name and the value name each time their lambda runs.
 */
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;

namespace Elderix.Routing.Workflow.Presentation
{
    public static class WorkflowLocalizationHelper
    {
        #region Activity properties

        /// <summary>
        /// Reading a field returns the text captured at type initialization, and assigning to one
        /// replaces it for every later reader in the process.
        /// </summary>
        public static string Assign = Resources.Text_Assign;
        public static string Configure = Resources.Text_Configure;
        public static string Open = Resources.Text_Open;
        public static string Destination = Resources.Text_Destination;

        /// <summary>
        /// The key is the enum type name, an underscore and the value name, so a value named X is
        /// looked up as Languages_X. ResourceManager.GetString returns null when that key is
        /// missing.
        /// </summary>
        public static DisplayConverter<Languages> LanguageConverter = new DisplayConverter<Languages>(
            b => Resources.ResourceManager.GetString(typeof(Languages).Name.ToString() + "_" + b.ToString()));

        /// <summary>
        /// Same key scheme and resource class as above, giving keys such as eDigitNoDefault_X.
        /// </summary>
        public static DisplayConverter<eDigitNoDefault> DigitConverter = new DisplayConverter<eDigitNoDefault>(
            b => Resources.ResourceManager.GetString(typeof(eDigitNoDefault).Name.ToString() + "_" + b.ToString()));

        /// <summary>
        /// No resource lookup happens here: the displayed text is the entity's own Name.
        /// </summary>
        public static DisplayConverter<IEntity> IEntityConverter = new DisplayConverter<IEntity>(ientity => ientity.Name);

        /// <summary>
        /// Same key scheme as the enum converters above, but looked up in
        /// Common.Properties.Resource, so the CallLeg entries must exist in that resource set.
        /// </summary>
        public static DisplayConverter<CallLeg> CallLegConverter = new DisplayConverter<CallLeg>(
            b => Common.Properties.Resource.ResourceManager.GetString(typeof(CallLeg).Name.ToString() + "_" + b.ToString()));

        #region Prompts

        /// <summary>
        /// Each nested class is its own type and initializes its fields independently of the outer
        /// class and of the other nested classes.
        /// </summary>
        public static class Prompts
        {
            public static string AddNew = Resources.Text_AddNewPrompts;
            public static string AddVariable = Resources.Text_AddVariableToPrompt;
            public static string Clear = Resources.Text_ClearPrompts;
            public static string QuickAdd = Resources.Text_QuickAddPrompts;
            public static string AddExisting = Resources.Text_ExistingPrompts;
            public static string AddText = Resources.Text_AddText;
            public static string PlayPrompt = Resources.Text_Play;
            public static string EditPrompts = Resources.Text_EditPrompts;
            /// <summary>
            /// EditInstructionPrompts here and EditInstructionsPrompts below are distinct fields.
            /// The latter is the only prompt text read from Activities.Properties.Resources.
            /// </summary>
            public static string EditInstructionPrompts = Resources.Text_EditInstructionPrompts;
            public static string EditConfirmationPrompts = Resources.Text_EditConfirmationPrompts;
            public static string SelectBargeEnabled = Resources.Text_SelectBargeEnable;
            public static string SelectConfirmInputDigit = Resources.Text_SelectConfirmInput;
            public static string EditInstructionsPrompts = Activities.Properties.Resources.Text_EditInstructionsPrompts;
            public static string PreconnectPrompt = Resources.Text_PreconnectPrompt;
            public static string ConnectingToCustomerPrompt = Resources.Text_ConnectingToCustomerPrompt;
            public static string GreetingMsgToCustomerPrompt = Resources.Text_GreetingMsgToCustomerPrompt;
        }

        #endregion Prompts

        #region Branches

        /// <summary>
        /// Branch captions use keys ending in _DisplayName, except the two SayMessage fields, which
        /// read the _SayMessage entries for the same branches.
        /// </summary>
        public static class Branches
        {
            public static string Timeout = Resources.BranchTimeout_DisplayName;
            public static string TimeoutSayMessage = Resources.BranchTimeout_SayMessage;
            public static string Invalid = Resources.BranchInvalid_DisplayName;
            public static string InvalidDestination = Resources.BranchInvalidDestination_DisplayName;

            public static string NoMatch = Resources.BranchNoMatch_DisplayName;
            public static string NoMatchSayMessage = Resources.BranchNoMatch_SayMessage;
            public static string NoAnswer = Resources.BranchNoAnswer_DisplayName;
            public static string ClientDisconnected = Resources.BranchClientDisconnected_DisplayName;
            public static string AgentDisconnected = Resources.BranchAgentDisconnected_DisplayName;
            public static string DestinationBusy = Resources.BranchDestinationBusy_DisplayName;
            public static string Pending = Resources.BranchPending_DisplayName;
            public static string Failure = Resources.BranchFailure_DisplayName;
            public static string Success = Resources.BranchSuccess_DisplayName;
            public static string NoPortAvailable = Resources.BranchNoPortAvailable_DisplayName;
            /// <summary>
            /// The field name Abandonded is spelled differently from its resource key
            /// BranchAbandoned_DisplayName, so code must use the field name exactly as written.
            /// </summary>
            public static string Abandonded = Resources.BranchAbandoned_DisplayName;
            public static string Normal = Resources.BranchNormal_DisplayName;
            public static string Emergency = Resources.BranchEmergency_DisplayName;
            /// <summary>
            /// These two keys have no Branch prefix and no _DisplayName suffix, unlike the rest of
            /// this class.
            /// </summary>
            public static string MoveBranchRight = Resources.MoveBranchRight;
            public static string MoveBranchLeft = Resources.MoveBranchLeft;
        }

        #endregion Branches

        #region Conditions

        /// <summary>
        /// Condition editing captions, all read from Resources.
        /// </summary>
        public static class Conditions
        {
            public static string EditDigits = Resources.Text_EditDigits;
            public static string EditCondition = Resources.Text_EditCondition;
            public static string AddCondition = Resources.Text_AddCondition;
            public static string ExportCondition = Resources.Text_ExportCondition;
            public static string ImportCondition = Resources.Text_ImportCondition;
        }

        #endregion Conditions

        #region Language

        /// <summary>
        /// Caption only; the display text for Languages values comes from LanguageConverter.
        /// </summary>
        public static class Language
        {
            public static string SelectLanguage = Resources.Text_SelectLanguage;
        }

        #endregion Language

        #region Email

        /// <summary>
        /// Captions for editing mail and fax server settings and their templates.
        /// </summary>
        public static class Email
        {
            public static string EditSmtpServer = Resources.Text_EditSmtpServer;
            public static string EditFaxSmtpServer = Resources.Text_EditFaxSmtpServer;
            public static string EditEmailTemplate = Resources.Text_EditEmailTemplate;
            public static string EditFaxTemplate = Resources.Text_EditFaxTemplate;
        }

        #endregion Email

        #region SMS

        /// <summary>
        /// One caption, for SMS template editing.
        /// </summary>
        public static class SMS
        {
            public static string EditSMSTemplate = Resources.Text_EditSMSTemplate;
        }

        #endregion SMS

        #region Menu

        /// <summary>
        /// Almost all menu captions are read from Activities.Properties.Resources; AddToCondition
        /// is the exception and reads Properties.Resources.
        /// </summary>
        public static class Menu
        {
            public static string AddCompareVariableCond = Activities.Properties.Resources.Text_AddVariableCompareCondition;
            public static string AddAniCond = Activities.Properties.Resources.Text_AddAniCondition;
            public static string AddBranch = Activities.Properties.Resources.Text_AddBranch;
            public static string ExternalCall = Activities.Properties.Resources.ExternalCall;
            public static string ExecuteScript = Activities.Properties.Resources.Executable;
            public static string ExecutePowerShell = Activities.Properties.Resources.PowerShellScript;
            /// <summary>
            /// The Execute fields use short resource keys such as CrmService, while the matching
            /// AddExecute fields use Text_AddNew..._Executable keys.
            /// </summary>
            public static string ExecuteMSCRM = Activities.Properties.Resources.CrmService;
            public static string ExecuteWebService = Activities.Properties.Resources.WebService;
            public static string WaitingPrompt = Activities.Properties.Resources.Text_PromptWaitingForExecution;
            public static string EditProcess = Activities.Properties.Resources.Text_EditProcess;
            public static string AddExecuteScript = Activities.Properties.Resources.Text_AddNewProcess_Executable;
            public static string AddExecutePowerShell = Activities.Properties.Resources.Text_AddNewPowerShell_Executable;
            public static string AddExecuteMSCRM = Activities.Properties.Resources.Text_AddNewCRM_Executable;
            public static string AddExecuteWebService = Activities.Properties.Resources.Text_AddNewWebService_Executable;
            public static string ExternalTransfer = Activities.Properties.Resources.Text_SelectExternalTransfer;
            /// <summary>
            /// This is not the outer Destination field: it reads Text_SelectDestination from
            /// Activities.Properties.Resources, while the outer one reads Text_Destination from
            /// Resources.
            /// </summary>
            public static string Destination = Activities.Properties.Resources.Text_SelectDestination;
            public static string BargeIn = Activities.Properties.Resources.BargeInEnabled;
            public static string EditDatabaseProvider = Activities.Properties.Resources.Text_EditDataProvider;
            public static string EditQueryDefinition = Activities.Properties.Resources.Text_EditQueryDefinition;
            public static string EditWriteDefinition = Activities.Properties.Resources.Text_EditWriteDefinition;
            public static string CampOn = Activities.Properties.Resources.Text_SelectCampOnBusy;
            public static string TransferType = Activities.Properties.Resources.Text_SelectTransferType;
            /// <summary>
            /// Four captions for selecting callback workflows and subroutines, followed by four
            /// matching Open captions, each with its own key.
            /// </summary>
            public static string InboundWorkflow = Activities.Properties.Resources.Text_InboundCallbackWorkflow;
            public static string OutboundWorkflow = Activities.Properties.Resources.Text_OutboundCallbackWorkflow;
            public static string InboundSubroutine = Activities.Properties.Resources.Text_InboundCallbackSubroutine;
            public static string OutboundSubroutine = Activities.Properties.Resources.Text_OutboundCallbackSubroutine;
            public static string OpenInboundWorkflow = Activities.Properties.Resources.Text_OpenInboundCallbackWorkflow;
            public static string OpenOutboundWorkflow = Activities.Properties.Resources.Text_OpenOutboundCallbackWorkflow;
            public static string OpenInboundSubroutine = Activities.Properties.Resources.Text_OpenInboundCallbackSubroutine;
            public static string OpenOutboundSubroutine = Activities.Properties.Resources.Text_OpenOutboundCallbackSubroutine;

            public static string NewProcess = Activities.Properties.Resources.Text_NewProcess;

            public static string AddFromCondition = Activities.Properties.Resources.Text_AddFromCondition;
            public static string AddToCondition = Properties.Resources.Text_AddToCondition;
            public static string AddScheduleCondition = Activities.Properties.Resources.Text_AddScheduleCondition;
            public static string DeviceType = Activities.Properties.Resources.DeviceType;
            public static string SelectInputVariable = Activities.Properties.Resources.Text_SelectInputVariable;
            public static string Target = Activities.Properties.Resources.Text_Target;

            public static string PastDatesAreValid = Activities.Properties.Resources.PastDatesAreValid;
            public static string CallerID = Activities.Properties.Resources.CallerID;
        }

        #endregion Menu

        #region Variables

        /// <summary>
        /// Single caption for editing variable settings.
        /// </summary>
        public static class Variables
        {
            public static string EditVariableSettings = Resources.Text_EditVariableSettings;
        }

        #endregion Variables

        #region Broadcast

        /// <summary>
        /// Broadcast and Rules read from Common.Properties.Resource, the same resource class that
        /// CallLegConverter uses.
        /// </summary>
        public static class Broadcast
        {
            public static string BroadcastTo = Common.Properties.Resource.Text_BroadcastTo;
        }

        #endregion Broadcast

        #region Rules

        /// <summary>
        /// Caption for the option to stop evaluating rules after the first match, as its resource
        /// key states.
        /// </summary>
        public static class Rules
        {
            public static string StopAtFirstMatch = Common.Properties.Resource.Text_StopEvaluatingAtFirstMatch;
        }

        #endregion Rules

        #endregion Activity properties
    }
}
