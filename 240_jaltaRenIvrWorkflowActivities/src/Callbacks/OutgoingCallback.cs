/*
 * Sets up an outbound callback call: dial the agent, play a greeting, run a digit menu, then hang
 * up. InitializeComponent builds the activity tree with default values. The callback request is
 * either assigned or read lazily from the outbound port. Initialize then fills prompts, menu
 * digits, conference settings and timeouts from the request and its callback plan. Execute runs
 * afterwards: it prepares the three database-update activities and the dial destination, then
 * hands control to the base workflow.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Callback;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Ivr.Common.DataContracts;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Cloning;

namespace jaltaRen.Ivr.Workflow.Activities.Callbacks
{
    [Designer(typeof(TelephonyWorkflowDesigner), typeof(IRootDesigner))]
    public partial class OutgoingCallback: TelephonyCallback
    {
        public Guid CallbackRequestId { get; set; }
        [Browsable(false)]
        public CallbackPlan CallbackPlan
        {
            // GetByID is called again on every read, using the request's FKCallbackPlan. With no
            // request, a new plan object is returned instead. Initialize reads this property many
            // times, so each read is a separate lookup call.
            get
            {
                if (CallbackRequest != null)
                {
                    return CallbackPlan.GetByID(CallbackRequest.FKCallbackPlan);
                }
                else
                {
                    return CallbackPlan.New();
                }
            }
        }

        private CallbackRequest m_callbackRequest;
        public CallbackRequest CallbackRequest 
        {
            get
            {
                // The value is taken from the port only while the field is still null and the port
                // is a WFOutboundPort. Otherwise null is returned, and the next read tries the
                // port again.
                if (m_callbackRequest == null && Port is WFOutboundPort)
                {
                    m_callbackRequest = (Port as WFOutboundPort).CallbackRequest;
                }
                return m_callbackRequest;
               
            }
            set { m_callbackRequest = value; }
        }
        /// <summary>
        /// InitializeComponent must run first, because Initialize and Execute use the activity
        /// fields it creates. Name becomes "Outgoing Callflow" through the ToString override.
        /// </summary>
        public OutgoingCallback()
        {
            InitializeComponent();
            Name = ToString();

            WorkflowID = TelephonyHelper.cOutboundCallbackId;
            
        }
      
        /// <summary>
        /// This constructor only passes the name to the base class. It does not call
        /// InitializeComponent or set WorkflowID.
        /// </summary>
        public OutgoingCallback(string name)
            : base(name)
        {
        }

        public override string ToString()
        {
            return "Outgoing Callflow";
        }


        protected override void Initialize(IServiceProvider provider)
        {
            // With no callback request, every activity keeps the default values set by
            // InitializeComponent. These settings are applied before base.Initialize runs.
            if (CallbackRequest != null)
            {
                beforeMenuPlayGreeting.GreetingPromptRefID = CallbackPlan.AgentGreetingPromptId;
                beforeMenuPlayInvalidChoice.GreetingPromptRefID = SystemPromptsConstants.InvalidChoicePrompt.ID;
                beforeMenuPlayNoInput.GreetingPromptRefID = SystemPromptsConstants.NoInputPrompt.ID;

                activityMenuAgent.InstructionPromptRefID = CallbackPlan.AgentInstructionPromptId;
                // A plan value of -1 leaves RepeatInstructionsDigits as the empty array from
                // InitializeComponent. Otherwise only the first character of the enum's string
                // value is used.
                if ((int)CallbackPlan.ReplayInstructionDigit != -1)
                {
                    activityMenuAgent.RepeatInstructionsDigits = new char[] { StringEnum.GetStringValue(CallbackPlan.ReplayInstructionDigit)[0] };
                }

                activityPlayReject.GreetingPromptRefID = SystemCallbackPromptsConstants.CallbackPlanAgentRejectPrompt.ID;
                activityPlayRequeue.GreetingPromptRefID = SystemCallbackPromptsConstants.CallbackPlanAgentRequeuePrompt.ID;
                activityPlayReject.Timeout = 3000;
                activityPlayRequeue.Timeout = 3000;
                activityPlayHangup.GreetingPromptRefID = SystemPromptsConstants.GoodbyePrompt.ID;
                activityPlayHangup.Timeout = 3000;

                // The conference gets a clone of the plan, not the instance that the CallbackPlan
                // getter returned.
                activityConference.CallbackPlan = CallbackPlan.Clone();
                activityConference.CountryCodeID = CallbackRequest.FKCountryCode;
                activityConference.AreaCityCodeID = CallbackRequest.FKAreaCityCode;
                // The TimeSpan is converted to whole milliseconds; for example, 30 seconds gives
                // 30000. Convert.ToInt32 throws OverflowException if the value exceeds
                // int.MaxValue milliseconds.
                activityConference.Timeout = Convert.ToInt32(CallbackPlan.NoAnswerTimeoutAgent.TotalMilliseconds);
                activityConference.LanguageType = CallbackRequest.LanguageType;

                // Each digit branch matches one digit from the plan. The menu checks the branches
                // in the order InitializeComponent added them: caller's message, conference,
                // requeue, reject, then timeout, invalid and fault.
                activityBranchListenToCallerMessage.Condition = new jaltaRen.Ivr.Workflow.Activities.Telephony.Conditions.ConditionDigits() { Digits = new[] { CallbackPlan.CallersMessageDigit } };

                activityBranchRejectDigits.Condition = new jaltaRen.Ivr.Workflow.Activities.Telephony.Conditions.ConditionDigits() { Digits = new[] { CallbackPlan.RejectCallbackDigit } };

                activityBranchRequeueDigits.Condition = new jaltaRen.Ivr.Workflow.Activities.Telephony.Conditions.ConditionDigits() { Digits = new[] { CallbackPlan.RequeueCallbackDigit } };

                activityBranchConferenceDigits.Condition = new jaltaRen.Ivr.Workflow.Activities.Telephony.Conditions.ConditionDigits() { Digits = new[] { CallbackPlan.ConnectPhoneNumberDigit } };

                activityConference.Destination = CallbackRequest.CallerPhoneNumber;

                activityMakeCall.Timeout = Convert.ToInt32(CallbackPlan.NoAnswerTimeoutAgent.TotalMilliseconds);
                activityMakeCall.DestinationType = GetDestinationType(CallbackRequest);

                activityPlayCallersMessage.FileName =  CallbackRequest.RecordedFileName;
                activityPlayCallersMessage.LanguageType = CallbackRequest.LanguageType;

                SetPhoneNumberType();
            }


            base.Initialize(provider);
        }


        private void SetPhoneNumberType()
        {
            // The result is written onto the shared request object. Example: with a minimum of 7,
            // the number "1234" (length 4) is Internal. The number "5551234" (length 7) is
            // External, because 7 > 7 is false.
            CallbackRequest.PhoneNumberType = CallbackPlan.MinNumberDigitExternalCallbacks  > CallbackRequest.CallerPhoneNumber.Length ? PhoneNumberType.Internal : PhoneNumberType.External;
        }

        
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            CallRecord cr = TelephonyActivityHelper.GetCallRecord(executionContext);
            // The call's language variable is always set to US English, whatever LanguageType the
            // request holds.
            cr.UpdateVariableData("<<Language>>", Languages.English_UnitedStates);

            // Each of the three database activities is given its own object from GenericClone,
            // which is then stamped with a status. The requeue and fault paths get Failed with
            // CallbackPlanAgentRequeueOrFailure; the reject path gets Rejected. These lines run
            // before the null check below.
            activityDBCallbackRequestRequeue.CallbackRequest = GenericClone.CloneObjectWithILShallow<CallbackRequest>(CallbackRequest);
            activityDBCallbackRequestRequeue.CallbackRequest.Status = CallbackRequestStatus.Failed;
            activityDBCallbackRequestRequeue.CallbackRequest.Reason = CallbackRequestReason.CallbackPlanAgentRequeueOrFailure;

            activityDBCallbackRequestReject.CallbackRequest = GenericClone.CloneObjectWithILShallow<CallbackRequest>(CallbackRequest);
            activityDBCallbackRequestReject.CallbackRequest.Status = CallbackRequestStatus.Rejected;
            activityDBCallbackRequestReject.CallbackRequest.Reason = CallbackRequestReason.Completed_Rejected_Agent;

            activityDBCallbackRequestFaultRequeue.CallbackRequest = GenericClone.CloneObjectWithILShallow<CallbackRequest>(CallbackRequest);
            activityDBCallbackRequestFaultRequeue.CallbackRequest.Status = CallbackRequestStatus.Failed;
            activityDBCallbackRequestFaultRequeue.CallbackRequest.Reason = CallbackRequestReason.CallbackPlanAgentRequeueOrFailure;


            if (CallbackRequest != null)
            {
                activityMakeCall.Destination = CallbackRequest.DestinationNumber;
                // When the destination is a queue group, IsDestinationVirtualQueue is true, which
                // matches the VirtualQueue type chosen by GetDestinationType.
                activityMakeCall.IsDestinationVirtualQueue = CallbackRequest.FKQueueGroup.HasValue;
                activityMakeCall.DestinationRefId = GetDestinationRefId();

               
            }
            return base.Execute(executionContext);
        }

        /// <summary>
        /// The first non-null key wins, in this order: agent, extension, queue destination, queue
        /// group, variable. Example: if both FKExtension and FKQueueGroup are set, the extension id
        /// is returned. If none is set, Guid.Empty is returned.
        /// </summary>
        private Guid GetDestinationRefId()
        {
            if (CallbackRequest.FKAgent != null)
                return (Guid)CallbackRequest.FKAgent;

            if (CallbackRequest.FKExtension != null)
                return (Guid)CallbackRequest.FKExtension;

            if (CallbackRequest.FKQueueDestination != null)
                return (Guid)CallbackRequest.FKQueueDestination;

            if (CallbackRequest.FKQueueGroup != null)
                return (Guid)CallbackRequest.FKQueueGroup;

            if (CallbackRequest.FKVariable != null)
                return (Guid)CallbackRequest.FKVariable;

            return Guid.Empty;
        }


        /// <summary>
        /// This checks the same order as GetDestinationRefId but reads the CallbackRequest
        /// property. Agent, extension, variable, or no key gives String; a queue destination gives
        /// Queue; a queue group gives VirtualQueue.
        /// </summary>
        public eTransferDestinationType GetDestinationType(CallbackRequest cbRequest)
        {
            if (CallbackRequest.FKAgent != null)
                return eTransferDestinationType.String;

            if (CallbackRequest.FKExtension != null)
                return eTransferDestinationType.String;

            if (CallbackRequest.FKQueueDestination != null)
                return eTransferDestinationType.Queue;

            if (CallbackRequest.FKQueueGroup != null)
                return eTransferDestinationType.VirtualQueue;

            if (CallbackRequest.FKVariable != null)
                return eTransferDestinationType.String;

            return eTransferDestinationType.String;
        }
        
    }
}
