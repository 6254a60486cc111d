using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;

using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;
using jaltaRen.Ivr.Workflow.Callback;

namespace jaltaRen.Ivr.Workflow.Activities.Callbacks
{
    public partial class OutgoingCallback : TelephonyCallback
    {
        private ActivityBranchFaultBase activityMenuBranchFaultBase;
        private jaltaRen.Ivr.Workflow.Activities.Branch.ActivityBranchTimeoutBase activityMenuBranchTimeoutBase;
        private jaltaRen.Ivr.Workflow.Activities.Branch.ActivityBranchInvalidBase activityMenuBranchInvalidBase;
        private jaltaRen.Ivr.Workflow.Activities.Telephony.Branch.ActivityBranchDigits activityBranchRejectDigits;
        private jaltaRen.Ivr.Workflow.Activities.Telephony.Branch.ActivityBranchDigits activityBranchRequeueDigits;
        private jaltaRen.Ivr.Workflow.Activities.Telephony.Branch.ActivityBranchDigits activityBranchConferenceDigits;
        private jaltaRen.Ivr.Workflow.Activities.Telephony.Branch.ActivityBranchDigits activityBranchListenToCallerMessage;
        private ActivityMenu activityMenuAgent;
        private jaltaRen.Ivr.Workflow.Activities.Branch.ActivityBranchFaultBase activityBranchFaultBase3;
        private jaltaRen.Ivr.Workflow.Activities.Branch.ActivityBranchFaultBase activityBranchFaultBase2;
        private jaltaRen.Ivr.Workflow.Activities.Branch.ActivityBranchBase activityBranchBase1;
        private ActivityDBCallbackRequest activityDBCallbackRequestRequeue;
        private ActivityDBCallbackRequest activityDBCallbackRequestFaultRequeue;
        private ActivityDBCallbackRequest activityDBCallbackRequestReject;
        private ActivityConference activityConference;
        private ActivityPlay activityPlayCallersMessage;
        private ActivityHangup activityHangup;
        private ActivityMakeCallWithCallbackRequestState activityMakeCall;
        private ActivityPlay activityPlayReject;
        private ActivityPlay activityPlayRequeue;
        private ActivityPlay activityPlayHangup;
        private ActivityGoto activityGotoMenuFromCallersMessage;
        private ActivityGoto activityGotoMenuFromTimeout;
        private ActivityGoto activityGotoMenuFromInvalid;
        private ActivityPlay beforeMenuPlayNoInput;
        private ActivityPlay beforeMenuPlayInvalidChoice;
        private ActivityPlay beforeMenuPlayGreeting;
       

        /// <summary>
        /// Initializes the component.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            this.activityBranchFaultBase3 = new ActivityBranchFaultBase();
            this.activityBranchFaultBase2 = new ActivityBranchFaultBase();
            this.activityBranchBase1 = new ActivityBranchBase();
            this.activityDBCallbackRequestRequeue = new ActivityDBCallbackRequest();
            this.activityDBCallbackRequestFaultRequeue = new ActivityDBCallbackRequest();
            this.activityDBCallbackRequestReject = new ActivityDBCallbackRequest();
            this.activityConference = new ActivityConference();
            this.activityPlayCallersMessage = new ActivityPlay();
            this.activityMenuBranchFaultBase = new ActivityBranchFaultBase();

            this.activityMenuBranchTimeoutBase = new jaltaRen.Ivr.Workflow.Activities.Branch.ActivityBranchTimeoutBase();
            this.activityMenuBranchInvalidBase = new jaltaRen.Ivr.Workflow.Activities.Branch.ActivityBranchInvalidBase();
            this.activityBranchRejectDigits = new jaltaRen.Ivr.Workflow.Activities.Telephony.Branch.ActivityBranchDigits();
            this.activityBranchRequeueDigits = new jaltaRen.Ivr.Workflow.Activities.Telephony.Branch.ActivityBranchDigits();
            this.activityBranchConferenceDigits = new jaltaRen.Ivr.Workflow.Activities.Telephony.Branch.ActivityBranchDigits();
            this.activityHangup = new ActivityHangup();
            this.activityMenuAgent = new ActivityMenu();
            this.activityMakeCall = new ActivityMakeCallWithCallbackRequestState();
            this.activityPlayReject = new ActivityPlay();
            this.activityPlayRequeue = new ActivityPlay();
            this.activityPlayHangup = new ActivityPlay();
            this.activityBranchListenToCallerMessage = new jaltaRen.Ivr.Workflow.Activities.Telephony.Branch.ActivityBranchDigits();
            this.beforeMenuPlayGreeting = new ActivityPlay();
            this.beforeMenuPlayNoInput = new ActivityPlay();
            this.beforeMenuPlayInvalidChoice = new ActivityPlay();
            this.activityGotoMenuFromCallersMessage = new ActivityGoto();
            this.activityGotoMenuFromCallersMessage.ActivityName = "activityMenu";
            this.activityGotoMenuFromCallersMessage.Name = "activityGotoMenuFromCallersMessage";
            this.activityGotoMenuFromInvalid = new ActivityGoto();
            this.activityGotoMenuFromInvalid.ActivityName = "activityMenu";
            this.activityGotoMenuFromInvalid.Name = "activityGotoMenuFromInvalid";
            this.activityGotoMenuFromTimeout = new ActivityGoto();
            this.activityGotoMenuFromTimeout.ActivityName = "activityMenu";
            this.activityGotoMenuFromTimeout.Name = "activityGotoMenuFromTimeout";
            // 
            // beforeMenuPlayNoInput
            // 
            this.beforeMenuPlayNoInput.Name = "beforeMenuPlayNoInput";
            this.beforeMenuPlayNoInput.GreetingPromptRefID = new System.Guid("10000000-0000-0000-0000-000000000000");
            // 
            // beforeMenuPlayInvalidChoice
            // 
            this.beforeMenuPlayInvalidChoice.Name = "beforeMenuPlayInvalidChoice";
            this.beforeMenuPlayInvalidChoice.GreetingPromptRefID = new System.Guid("10000000-0000-0000-0000-000000000000");
            // 
            // beforeMenuPlayGreeting
            // 
            this.beforeMenuPlayGreeting.Name = "beforeMenuPlayGreeting";
            this.beforeMenuPlayGreeting.GreetingPromptRefID = new System.Guid("10000000-0000-0000-0000-000000000000");
            // 
            // activityPlayReject
            // 
            this.activityPlayReject.Name = "activityPlayReject";
            this.activityPlayReject.GreetingPromptRefID = new System.Guid("10000000-0000-0000-0000-000000000000");
            // 
            // activityPlayRequeue
            // 
            this.activityPlayRequeue.Name = "activityPlayRequeue";
            this.activityPlayRequeue.GreetingPromptRefID = new System.Guid("10000000-0000-0000-0000-000000000000");
            // 
            // activityPlayHangup
            // 
            this.activityPlayHangup.Name = "activityPlayHangup";
            // 
            // activityBranchFaultBase3
            // 

            this.activityBranchFaultBase3.FriendlyName = "Default";
            this.activityBranchFaultBase3.Name = "activityBranchFaultBase3";
            // 
            // activityBranchFaultBase2
            // 

            this.activityBranchFaultBase2.FriendlyName = "Default";
            this.activityBranchFaultBase2.Name = "activityBranchFaultBase2";
            // 
            // activityBranchBase1
            // 
            this.activityBranchBase1.FriendlyName = "Success path";
            this.activityBranchBase1.Name = "activityBranchBase1";
            // 
            // activityDBCallbackRequestRequeue
            // 
            this.activityDBCallbackRequestRequeue.CallbackRequest = null;
            this.activityDBCallbackRequestRequeue.FriendlyName = "Callback Request DB";
            this.activityDBCallbackRequestRequeue.IsDirty = false;
            this.activityDBCallbackRequestRequeue.Name = "activityDBCallbackRequest3";
            // 
            // activityDBCallbackRequestReject
            // 
            this.activityDBCallbackRequestReject.CallbackRequest = null;
            this.activityDBCallbackRequestReject.FriendlyName = "Callback Request DB";
            this.activityDBCallbackRequestReject.IsDirty = false;
            this.activityDBCallbackRequestReject.Name = "activityDBCallbackRequest2";
            // 
            // activityConference
            // 
            this.activityConference.Activities.Add(this.activityBranchFaultBase3);
            this.activityConference.Description = "Conference description";
            this.activityConference.Destination = "";
            this.activityConference.FriendlyName = "Conference";
            this.activityConference.ID = System.Guid.NewGuid();
            this.activityConference.IsDirty = false;
            this.activityConference.Name = "activityConference1";
            this.activityConference.Timeout = 30000;
            // 
            // activityMenuBranchFaultBase
            // 
            this.activityMenuBranchFaultBase.Activities.Add(this.activityDBCallbackRequestFaultRequeue);
            this.activityMenuBranchFaultBase.Activities.Add(this.activityPlayHangup);
            this.activityPlayHangup.GreetingPromptRefID = new System.Guid("10000000-0000-0000-0000-000000000000");
            this.activityMenuBranchFaultBase.FriendlyName = "Failure";
            this.activityMenuBranchFaultBase.Name = "activityBranchFaultBase1";
            // 
            // activityMenuBranchTimeoutBase
            // 
            this.activityMenuBranchTimeoutBase.Condition = new ConditionActivityReturnCode(new List<eActivityReturns>() { eActivityReturns.Timeout });
            this.activityMenuBranchTimeoutBase.Activities.Add(this.beforeMenuPlayNoInput);

            this.activityMenuBranchTimeoutBase.Activities.Add(this.activityGotoMenuFromTimeout);
            this.activityMenuBranchTimeoutBase.FriendlyName = "Timeout";
            this.activityMenuBranchTimeoutBase.Name = "activityMenuBranchTimeoutBase1";
            // 
            // activityMenuBranchInvalidBase
            // 
          
            this.activityMenuBranchInvalidBase.Condition = new ConditionActivityReturnCode(new List<eActivityReturns>() { eActivityReturns.Invalid });
            this.activityMenuBranchInvalidBase.Activities.Add(this.beforeMenuPlayInvalidChoice);
            this.activityMenuBranchInvalidBase.Activities.Add(this.activityGotoMenuFromInvalid);
            this.activityMenuBranchInvalidBase.FriendlyName = "Invalid";
            this.activityMenuBranchInvalidBase.Name = "activityMenuBranchInvalidBase1";
            // 
            // activityBranchRejectDigits
            // 
            this.activityBranchRejectDigits.Activities.Add(this.activityDBCallbackRequestReject);
            this.activityBranchRejectDigits.Name = "activityBranchDigits4";
            this.activityBranchRejectDigits.Activities.Add(this.activityPlayReject);
            // 
            // activityBranchRequeueDigits
            // 
            this.activityBranchRequeueDigits.Activities.Add(this.activityDBCallbackRequestRequeue);
            this.activityBranchRequeueDigits.Name = "activityBranchDigits3";
            this.activityBranchRequeueDigits.Activities.Add(this.activityPlayRequeue);
            // 
            // activityBranchConferenceDigits
            // 
            this.activityBranchConferenceDigits.Activities.Add(this.activityConference);
            this.activityBranchConferenceDigits.Name = "activityBranchDigits2";
            // 
            // activityHangup
            // 
            this.activityHangup.FriendlyName = "Hangup";
            this.activityHangup.IsDirty = false;
            this.activityHangup.Name = "activityHangup";
            this.activityHangup.Timeout = 3000;
            // 
            // activityBranchListenToCallerMessage
            // 
          
            this.activityBranchListenToCallerMessage.Activities.Add(this.activityPlayCallersMessage);
            this.activityBranchListenToCallerMessage.Activities.Add(this.activityGotoMenuFromCallersMessage);
            this.activityBranchListenToCallerMessage.Name = "activityBranchDigits1";
            // 
            // activityPlayCallersMessage
            // 

            this.activityPlayCallersMessage.FriendlyName = "Play Callers Message";
            this.activityPlayCallersMessage.IsDirty = false;
            this.activityPlayCallersMessage.Name = "activityPlayCallersMessage";
            this.activityPlayCallersMessage.Timeout = 0;
            this.activityPlayCallersMessage.FileName = "FileName";
            // 
            // activityMenu
            // 
            this.activityMenuAgent.Activities.Add(this.activityBranchListenToCallerMessage);
            this.activityMenuAgent.Activities.Add(this.activityBranchConferenceDigits);
            this.activityMenuAgent.Activities.Add(this.activityBranchRequeueDigits);
            this.activityMenuAgent.Activities.Add(this.activityBranchRejectDigits);
            this.activityMenuAgent.Activities.Add(this.activityMenuBranchTimeoutBase);
            this.activityMenuAgent.Activities.Add(this.activityMenuBranchInvalidBase);
            this.activityMenuAgent.Activities.Add(this.activityMenuBranchFaultBase);
            this.activityMenuAgent.FriendlyName = "Menu";
            this.activityMenuAgent.InstructionPromptName = null;
            this.activityMenuAgent.InstructionPromptRefID = new System.Guid("10000000-0000-0000-0000-000000000000");
            this.activityMenuAgent.IsDirty = false;
            this.activityMenuAgent.Name = "activityMenu";
            this.activityMenuAgent.RepeatInstructionsDigits = new char[] { };
            this.activityMenuAgent.Timeout = 5000;
            this.activityMenuAgent.Attempts = 99;
            // 
            // activityMakeCall
            // 
            this.activityMakeCall.Description = "Make call description";
            this.activityMakeCall.Destination = "2";
            this.activityMakeCall.FriendlyName = "Make Call";
            this.activityMakeCall.ID = new System.Guid("0fb81219-98ee-4c71-9ef5-ca9052b799b9");
            this.activityMakeCall.IsDirty = false;
            this.activityMakeCall.Name = "activityMakeCall";
            this.activityMakeCall.Timeout = 8000;
            this.activityMakeCall.ExternalCall = false;
            // 
            // Workflow1
            // 
            this.Activities.Add(this.activityMakeCall);
            this.Activities.Add(this.beforeMenuPlayGreeting);
            this.Activities.Add(this.activityMenuAgent);
            this.Activities.Add(this.activityHangup);
            this.Name = "Workflow1";
            this.CanModifyActivities = false;
        }
    }
}
