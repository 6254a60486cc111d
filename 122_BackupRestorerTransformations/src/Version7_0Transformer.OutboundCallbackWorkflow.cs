/*
 * Converts one legacy callback plan row into a new outbound subroutine workflow, saves it, and
 * registers it in the transformed data. Top-level activities run in this order: set the retry and
 * attempt variables, an optional hours check, an optional migrated subroutine call, an optional
 * agent-availability check, and then a call to the queue held in <<CallbackDestination>>. When the
 * agent answers, a digit menu runs whose options are built from the plan's digit columns; a value
 * of "-1" in a column leaves that option out. Each outcome branch records a callback request with
 * a reason code. The caller supplies the schedule-id remapping dictionary and the
 * inbound-to-outbound mapping dictionary, and this method adds to the mapping.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Data;
using BackupRestorer.Properties;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace BackupRestorer.Transformations
{
    internal partial class Version7_0Transformer : TransformerBase
    {
        /// <summary>
        /// Builds the workflow for a single plan row. oldToNewScheduleID is only read.
        /// inboundToOutboundCallbackMapping gains an entry unless inboundCallbackId already has
        /// one.
        /// </summary>
        private static void UpgradeCallbackPlanToOutboundCallbackWorkflow(DataRow callbackPlan, DataSet aRawData, DataSet aTransformedData, Guid inboundCallbackId, Dictionary<Guid, Guid> oldToNewScheduleID, Dictionary<Guid, Guid> inboundToOutboundCallbackMapping)
        {
            // A null plan returns before any subroutine is created, saved or mapped.
            if (callbackPlan == null)
                return;

            // The subroutine takes the plan's name with "_Outbound" appended, so a plan named
            // "Sales" becomes "Sales_Outbound".
            Subroutine subroutine = Subroutine.New();
            subroutine.Type = WorkflowType.Outbound;
            subroutine.Name = callbackPlan["Name"] + "_Outbound";

            // Activities added below hang off this builder's implementation canvas, and
            // SaveWorkflow receives the same builder at the end.
            var activityBuilder = WorkflowEntityDataSource.GenerateNewBuilder(subroutine);

            // The cast throws InvalidCastException if the generated implementation is not a
            // WorkflowCanvasBase.
            WorkflowCanvasBase canvas = (WorkflowCanvasBase)activityBuilder.Implementation;
            // The canvas and every activity created below bind MediaRecord to the same VB
            // expression "MediaRecord".
            canvas.MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord");
            var prrVariables = new VariableCollection();
            // The maximum number of client attempts is copied as the column's text, with no
            // conversion.
            prrVariables.Add(CreateBusinessObjectVariable("<<CallbackMaxAttemptsClient>>", callbackPlan["NumberAttemptToContactClientRouting"].ToString()));
            // The retry interval is stored in ticks and converted to minutes. For example,
            // 18,000,000,000 ticks is 1,800 seconds, so the variable is set to "30". A column that
            // is not numeric throws FormatException.
            prrVariables.Add(CreateBusinessObjectVariable("<<CallbackNextRequestInMinutes>>", TimeSpan.FromTicks(Convert.ToInt64(callbackPlan["RetryIntervalAttemptsInMinutesRouting"].ToString())).TotalMinutes.ToString()));
            // This single set-variable activity is the first one added to the canvas, so both
            // variables are set before any other step runs.
            Activity setVariableActivities = CreateSetVariable(prrVariables, BackupRestorer.Properties.Resources.SetRetryInvertalAndClientAttempts);
            canvas.Activities.Add(setVariableActivities);

            // Stays null when the plan has no schedule. The placement logic further down uses that
            // null to choose between the canvas and this branch.
            BranchSchedule scheduleBranch = null;

            //Optional
            if (callbackPlan["FKScheduleRouting"] != DBNull.Value)
            {
                // The column's text is parsed as a GUID. A value that does not parse throws
                // FormatException and aborts the conversion of this plan.
                Guid scheduleId = new Guid(callbackPlan["FKScheduleRouting"].ToString());

                //Callback schedule ids may have changed if the schedule was associated with multiple campaigns
                if (oldToNewScheduleID.ContainsKey(scheduleId))
                    scheduleId = oldToNewScheduleID[scheduleId];

                // The hours check has one child branch that matches while the current time is
                // within the schedule. Any other time goes to the no-match handler.
                var scheduleActivity = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.ScheduleActivity { MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord") };

                scheduleBranch = new BranchSchedule
                {
                    DisplayName = Properties.Resources.OpenForBusiness,
                    Condition = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionSchedule(BackupRestorer.Properties.Resources.CheckHours, new List<Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionScheduleMember> { new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionScheduleMember(jaltaRen.Common.ScheduleConditionType.Within, BackupRestorer.Properties.Resources.CheckHours, scheduleId) })
                };

                // Later steps add the migrated subroutine call, the queue check and the agent call
                // to this open-for-business branch, so they run only during scheduled hours.
                scheduleActivity.ChildBranches.Add(scheduleBranch);

                var closedBranch = new Branch { DisplayName = Properties.Resources.Closed };
                Branch closedBranchHandler = closedBranch;
                // Outside the schedule, the only step is saving a callback request with reason
                // ClosedForBusiness. No call is placed.
                closedBranchHandler.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.ClosedForBusiness));

                scheduleActivity.NoMatchBranch.Handler = closedBranchHandler;

                // The AgentAcquired save is placed on the canvas ahead of the hours check, so it
                // runs whether the schedule then matches or not. It is added only when a schedule
                // exists.
                canvas.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.AgentAcquired));
                canvas.Activities.Add(scheduleActivity);
            }

            Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.QueueActivity queueActivity = null;
            Elderix.Routing.Workflow.Activities.Base.BranchQueue agentCheckBranch = null;

            // The callback type is compared as text. Only "2" adds the agent-availability check,
            // and the same value later also removes the recording playback option.
            if (callbackPlan["CallbackType"].ToString() == "2")
            {
                // The queue check has one condition branch that the agent call is meant to go
                // into, and a no-match handler that hangs up.
                queueActivity = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.QueueActivity
                {
                    MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
                };

                agentCheckBranch = new Elderix.Routing.Workflow.Activities.Base.BranchQueue
                {
                    DisplayName = Properties.Resources.AgentGreaterThan0
                };

                var queueConditionCollection = new QueueConditionCollection();
                // A single condition, true when the number of available agents is greater than
                // zero, paired with the expression text "AGENTS_AVAILABLE > 0".
                jaltaRen.Configuration.BusinessObjects.QueueCondition q = jaltaRen.Configuration.BusinessObjects.QueueCondition.New();
                q.StatType = jaltaRen.Common.eQueueStatType.AgentsAvailable;
                q.Operator = jaltaRen.Common.eOperator.GreaterThan;
                q.ValueToEvaluate = "0";
                // Each converted plan gets a new random id for its condition, so converting the
                // same data twice gives different ids.
                q.QueueConditionId = Guid.NewGuid();
                queueConditionCollection.Add(q);
                agentCheckBranch.Condition = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionQueue(queueConditionCollection, new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions.QueueExpression("AGENTS_AVAILABLE > 0"));

                ((Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionQueue)agentCheckBranch.Condition).QueueEntity =
                    new Elderix.Routing.Workflow.Activities.EntityReferences.QueueFromVariableReference(Elderix.Routing.Workflow.Common.Variable.VoiceVariableConstants.CallVariableMapping["<<CallbackDestination>>"]);

                // The queue being checked is not fixed. It is taken at run time from the variable
                // mapped to <<CallbackDestination>>, the same variable the agent call dials.
                agentCheckBranch.Condition.ConditionName = Properties.Resources.AgentAvailableCheck;

                queueActivity.ChildBranches.Add(agentCheckBranch);

                var agentNotLoggedInBranch = new Elderix.Routing.Workflow.Activities.Base.Branch
                {
                    DisplayName = Properties.Resources.NoAgentsLoggedIn
                };

                // When no agent is available, the request is saved with reason AgentNotLoggedIn
                // and then the call is hung up, so the agent call is never attempted.
                agentNotLoggedInBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.AgentNotLoggedIn));
                agentNotLoggedInBranch.Activities.Add(new Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.HangUpActivity { MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord") });

                queueActivity.NoMatchBranch.Handler = agentNotLoggedInBranch;
            }

            // When legacy queue callback condition data exists, every outbound workflow first runs
            // the shared migrated subroutine. It runs after the hours check and before the agent
            // call, because activities run in the order they are added: with a schedule it goes
            // first into the open-for-business branch, which also holds the agent call.
            if (HasLegacyQueueCallbackConditionData(aRawData))
            {
                // The subroutine is referenced by the fixed id cMigratedQueueCallbackWorkflowId
                // and its resource name. HasLegacyQueueCallbackConditionData looks only at
                // aRawData and not at this plan, so for a given raw data set either every
                // converted plan gets this call or none does.
                var resposeGroup = new Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.SubroutineActivity
                {
                    MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
                    DisplayName = Properties.Resources.MigratedQueueCallbackWorkflow,
                    SubroutineName = Properties.Resources.MigratedQueueCallbackWorkflow,
                    SubroutineId = cMigratedQueueCallbackWorkflowId
                };
                if (scheduleBranch != null)
                    scheduleBranch.Activities.Add(resposeGroup);
                else
                    canvas.Activities.Add(resposeGroup);
            }
                
            // Dials the queue named by <<CallbackDestination>>. SwitchTimeout, like the retry
            // interval, is read from a tick count, so 300,000,000 ticks gives 30 seconds. Unlike
            // the other columns, this value is converted without a ToString step.
            Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.MakeCallActivity callAgentActivity = new Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.MakeCallActivity
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
                DisplayName = Properties.Resources.CallQueue,
                Destination = "<<CallbackDestination>>",
                DestinationType = Elderix.Routing.Workflow.Common.TransferDestinationType.Queue,
                DestinationRefId = Elderix.Routing.Workflow.Common.Variable.VoiceVariableConstants.CallVariableMapping["<<CallbackDestination>>"],
                SwitchTimeout = TimeSpan.FromTicks(Convert.ToInt64(callbackPlan["NoAnswerTimeoutAgent"]))
            };


            // Filled in below with the AgentConnected save and the agent menu, and then set as the
            // call's success handler.
            var agentSuccessBranch = new Branch
            {
                DisplayName = Properties.Resources.Success
            };

            // Reason NumberOverload is saved immediately before the agent is dialed. Both of these
            // activities are added exactly once, to whichever container the cases below choose.
            Activity overPhoneSaveActivity = CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.NumberOverload);
            // No schedule, queue check present: the save and the call go inside the
            // agents-available branch, and the queue check itself goes on the canvas.
            if (queueActivity != null)
            {
                if (scheduleBranch == null)
                {
                    agentCheckBranch.Activities.Add(overPhoneSaveActivity);
                    agentCheckBranch.Activities.Add(callAgentActivity);
                    canvas.Activities.Add(queueActivity);
                }
                else
                {
                    scheduleBranch.Activities.Add(queueActivity);
                }
            }
            // With a schedule, the save and the call always end up in the open-for-business
            // branch. agentCheckBranch is non-null only when queueActivity is too.
            if (scheduleBranch != null)
            {
                if (queueActivity != null)
                {
                    scheduleBranch.Activities.Add(overPhoneSaveActivity);
                    scheduleBranch.Activities.Add(callAgentActivity);
                }
                else if (agentCheckBranch != null)
                {
                    agentCheckBranch.Activities.Add(overPhoneSaveActivity);
                    agentCheckBranch.Activities.Add(callAgentActivity);
                }
                else
                {
                    scheduleBranch.Activities.Add(overPhoneSaveActivity);
                    scheduleBranch.Activities.Add(callAgentActivity);
                }
            }

            // No schedule and no queue check: the save and the call go straight onto the canvas
            // after the set-variable step and any migrated subroutine call.
            if (scheduleBranch == null && queueActivity == null)
            {
                canvas.Activities.Add(overPhoneSaveActivity);
                canvas.Activities.Add(callAgentActivity);
            }

            // The menu the agent hears after answering. It plays the instruction prompt whose id
            // is in FKInstructionPromptAgent, waits 5 seconds for a digit, and allows up to 99
            // timeout and 99 invalid-digit attempts.
            Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.MenuActivity acceptAgentBranch = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.MenuActivity
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
                InstructionPromptRefID = new Guid(callbackPlan["FKInstructionPromptAgent"].ToString()),
                AttemptsTimeout = 99,
                NoDigitTimeout = TimeSpan.FromSeconds(5),
                AttemptsInvalidDigit = 99
            };

            // On a timeout the agent hears the no-input system prompt, and the call then jumps
            // back into the same menu.
            var agentTimeoutBranch = new Branch();
            agentTimeoutBranch.Activities.Add(CreatePlayMessageActivity(BackupRestorer.Properties.Resources.Timeout, Elderix.Routing.Workflow.Common.Prompt.SystemPromptsConstants.NoInputPrompt.ID));
            agentTimeoutBranch.Activities.Add(CreateGotoBackToMenuActivity(acceptAgentBranch));

            agentTimeoutBranch.DisplayName = Properties.Resources.Timeout;

            // A menu failure saves reason AgentPromptForwardDisconnect and does not go back to the
            // menu.
            var agentFailureBranch = new Branch();
            agentFailureBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.AgentPromptForwardDisconnect));

            agentFailureBranch.DisplayName = Properties.Resources.Failure;

            // The no-match and invalid handlers are built the same way: play the invalid-choice
            // system prompt, then go back to the menu.
            var agentNoMatchBranch = new Branch();
            agentNoMatchBranch.Activities.Add(CreatePlayMessageActivity(BackupRestorer.Properties.Resources.Invalid, Elderix.Routing.Workflow.Common.Prompt.SystemPromptsConstants.InvalidChoicePrompt.ID));
            agentNoMatchBranch.Activities.Add(CreateGotoBackToMenuActivity(acceptAgentBranch));

            agentNoMatchBranch.DisplayName = Properties.Resources.Invalid;

            var agentInvalidBranch = new Branch();
            agentInvalidBranch.Activities.Add(CreatePlayMessageActivity(BackupRestorer.Properties.Resources.Invalid, Elderix.Routing.Workflow.Common.Prompt.SystemPromptsConstants.InvalidChoicePrompt.ID));
            agentInvalidBranch.Activities.Add(CreateGotoBackToMenuActivity(acceptAgentBranch));

            agentInvalidBranch.DisplayName = Properties.Resources.Invalid;

            acceptAgentBranch.TimeoutBranch.Handler = agentTimeoutBranch;
            acceptAgentBranch.FailureBranch.Handler = agentFailureBranch;
            acceptAgentBranch.NoMatchBranch.Handler = agentNoMatchBranch;
            acceptAgentBranch.InvalidBranch.Handler = agentInvalidBranch;

            // Once the agent answers, AgentConnected is saved before the menu runs, so the reason
            // is recorded even if the agent never presses a key.
            agentSuccessBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.AgentConnected));
            agentSuccessBranch.Activities.Add(acceptAgentBranch);

            callAgentActivity.SuccessBranch.Handler = agentSuccessBranch;

            // The remaining call outcomes each save one reason: busy saves AgentBlocked, timeout
            // saves AgentNoAnswer, failure saves AnsweringMachine, and invalid destination saves
            // Other.
            var agentDestinationBusyBranch = new Branch
            {
                DisplayName = Properties.Resources.DestinaionBusy
            };

            agentDestinationBusyBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.AgentBlocked));

            callAgentActivity.DestinationBusyBranch.Handler = agentDestinationBusyBranch;

            var agentNoAnswerBranch = new Branch
            {
                DisplayName = Properties.Resources.NoAnswer
            };

            agentNoAnswerBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.AgentNoAnswer));

            callAgentActivity.TimeoutBranch.Handler = agentNoAnswerBranch;

            var agentFailureCallBranch = new Branch
            {
                DisplayName = Properties.Resources.Failure
            };

            agentFailureCallBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.AnsweringMachine));

            callAgentActivity.FailureBranch.Handler = agentFailureCallBranch;

            var agentInvalidDestBranch = new Branch
            {
                DisplayName = Properties.Resources.InvalidDestination
            };

            agentInvalidDestBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.Other));

            callAgentActivity.InvalidBranch.Handler = agentInvalidDestBranch;

            CreateGotoBackToMenuActivity(acceptAgentBranch);

            // Digit columns are compared as text. "-1" means the option is left out of the menu.
            // Any other value is turned into the pattern text by GetStringValueForDigit.
            string playRrecordingAgentDigit = callbackPlan["CallersMessageDigitAgent"].ToString();

            // For callback type "2" the recording option is always dropped, whatever the column
            // holds.
            if (callbackPlan["CallbackType"].ToString() == "2")
                playRrecordingAgentDigit = "-1";

            if (playRrecordingAgentDigit != "-1")
            {
                // Plays the client's recording, whose prompt id comes from the variable mapped to
                // <<CallbackClientRecording>>.
                var playRecordingActivity = new Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.PlayMessageActivity
                {
                    MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
                    PromptType = Elderix.Routing.Workflow.Common.Prompt.PromptTypes.StaticCustomRecording,
                    GreetingPromptRefID = Elderix.Routing.Workflow.Common.Variable.VoiceVariableConstants.CallVariableMapping["<<CallbackClientRecording>>"]
                };

                // Matches the configured digit against <<LastMenuCollectedDigits>>. The branch's
                // display name is the text of its own condition.
                var playRecordingBranch = new Elderix.Routing.Workflow.Activities.Base.BranchPattern
                {
                    Condition = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionDigitPattern(new List<string> { GetStringValueForDigit(playRrecordingAgentDigit) }) { VariableToCompareAgainst = "<<LastMenuCollectedDigits>>" }
                };
                playRecordingBranch.DisplayName = playRecordingBranch.Condition.ToString();

                playRecordingBranch.Activities.Add(playRecordingActivity);
                // After the recording plays, the call returns to the menu so the agent can choose
                // another option.
                playRecordingBranch.Activities.Add(CreateGotoBackToMenuActivity(acceptAgentBranch));

                acceptAgentBranch.ChildBranches.Add(playRecordingBranch);
            }

            // The connect option saves ClientConnected and then conferences in the number held in
            // <<CallbackClientNumber>>.
            string connectCustomerDigit = callbackPlan["ConnectPhoneNumberDigitAgent"].ToString();
            if (connectCustomerDigit != "-1")
            {
                var connectConditionCollection = new List<string>() { { GetStringValueForDigit(connectCustomerDigit) } };
                var connectToCustomerBranch = new Elderix.Routing.Workflow.Activities.Base.BranchPattern
                {
                    Condition = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionDigitPattern(connectConditionCollection) { VariableToCompareAgainst = "<<LastMenuCollectedDigits>>" },
                    SystemName = "connectToCustomerBranch"
                };
                connectToCustomerBranch.DisplayName = connectToCustomerBranch.Condition.ToString();

                var connectCustomerSuccessBranch = new Branch
                {
                    DisplayName = Properties.Resources.Success
                };
                // Reaching the conference's success handler is the only path in this workflow that
                // saves reason CallbackCompleted.
                connectCustomerSuccessBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.CallbackCompleted));

                // Each of the four prompt columns is parsed as a GUID, and a value that does not
                // parse throws FormatException. The client answer timeout is read from ticks, the
                // same way as the agent call's timeout.
                var conferenceActivity = new Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ConferenceActivity
                {
                    MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
                    DisplayName = "Conference with Customer",
                    Destination = "<<CallbackClientNumber>>",
                    DestinationRefId = Elderix.Routing.Workflow.Common.Variable.VoiceVariableConstants.CallVariableMapping["<<CallbackClientNumber>>"],
                    DestinationType = Elderix.Routing.Workflow.Common.TransferDestinationType.Queue,
                    ConnectingToCustomerPromptRefID = new Guid(callbackPlan["FKConnectionPromptAgent"].ToString()),
                    PreConnectPromptRefID = new Guid(callbackPlan["FKPreConnectPromptAgent"].ToString()),
                    GreetingMsgToCustomerPromptRefID = new Guid(callbackPlan["FKClientGreetingPromptAgent"].ToString()),
                    SwitchTimeout = TimeSpan.FromTicks(Convert.ToInt64(callbackPlan["NoAnswerTimeoutClient"]))
                };
                connectToCustomerBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.ClientConnected));
                connectToCustomerBranch.Activities.Add(conferenceActivity);

                conferenceActivity.SuccessBranch.Handler = connectCustomerSuccessBranch;

                // Each conference failure handler except the agent-disconnect one plays the prompt
                // from FKClientFailurePromptAgent and then saves its reason.
                var clientDisconnectBranch = new Branch
                {
                    DisplayName = Properties.Resources.ClientDisconnect
                };
                clientDisconnectBranch.Activities.Add(CreatePlayMessageActivity("Client Failure Message", new Guid(callbackPlan["FKClientFailurePromptAgent"].ToString())));
                clientDisconnectBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.ClientDisconnectDialogFailure));

                conferenceActivity.ClientDisconnectedBranch.Handler = clientDisconnectBranch;

                var agentDisconnectBranch = new Branch
                {
                    DisplayName = Properties.Resources.AgentDisconnect
                };
                // When the agent hangs up, no prompt is played and reason AgentNoAnswer is saved,
                // the same reason the timeout handler uses.
                agentDisconnectBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.AgentNoAnswer));

                conferenceActivity.AgentDisconnectedBranch.Handler = agentDisconnectBranch;

                var timeoutBranch = new Branch
                {
                    DisplayName = Properties.Resources.Timeout
                };
                timeoutBranch.Activities.Add(CreatePlayMessageActivity("Client Failure Message", new Guid(callbackPlan["FKClientFailurePromptAgent"].ToString())));
                timeoutBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.AgentNoAnswer));

                conferenceActivity.TimeoutBranch.Handler = timeoutBranch;

                var destBusyBranch = new Branch
                {
                    DisplayName = Properties.Resources.DestinaionBusy
                };
                destBusyBranch.Activities.Add(CreatePlayMessageActivity("Client Failure Message", new Guid(callbackPlan["FKClientFailurePromptAgent"].ToString())));
                destBusyBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.DestinationBusy));

                conferenceActivity.DestinationBusyBranch.Handler = destBusyBranch;

                var invalidBranch = new Branch
                {
                    DisplayName = Properties.Resources.Invalid
                };
                invalidBranch.Activities.Add(CreatePlayMessageActivity("Client Failure Message", new Guid(callbackPlan["FKClientFailurePromptAgent"].ToString())));
                invalidBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.InvalidDestination));

                conferenceActivity.InvalidBranch.Handler = invalidBranch;

                var conferenceFailureBranch = new Branch
                {
                    DisplayName = Properties.Resources.Failure
                };
                conferenceFailureBranch.Activities.Add(CreatePlayMessageActivity("Client Failure Message", new Guid(callbackPlan["FKClientFailurePromptAgent"].ToString())));
                conferenceFailureBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.SystemError));

                conferenceActivity.FailureBranch.Handler = conferenceFailureBranch;

                // Menu options are matched in the order they are added: recording, connect,
                // requeue, reject, replay.
                acceptAgentBranch.ChildBranches.Add(connectToCustomerBranch);
            }

            // Requeue plays the prompt from FKRequeuePromptAgent, saves reason
            // AgentPromptForwardDisconnect (the same reason as a menu failure), and does not
            // return to the menu.
            string requeueCallbackRequestDigit = callbackPlan["RequeueCallbackDigitAgent"].ToString();
            if (requeueCallbackRequestDigit != "-1")
            {
                var requeueBranch = new Elderix.Routing.Workflow.Activities.Base.BranchPattern
                {
                    Condition = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionDigitPattern(new List<string>() { { GetStringValueForDigit(requeueCallbackRequestDigit) } }) { VariableToCompareAgainst = "<<LastMenuCollectedDigits>>" }
                };
                requeueBranch.DisplayName = requeueBranch.Condition.ToString();

                requeueBranch.Activities.Add(CreatePlayMessageActivity(Properties.Resources.Requeue, new Guid(callbackPlan["FKRequeuePromptAgent"].ToString())));
                requeueBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.AgentPromptForwardDisconnect));

                acceptAgentBranch.ChildBranches.Add(requeueBranch);
            }

            // Reject plays the prompt from FKRejectedPromptAgent, saves reason NotePlaced, and
            // does not return to the menu.
            string rejectCallbackRequestDigit = callbackPlan["RejectCallbackDigitAgent"].ToString();
            if (rejectCallbackRequestDigit != "-1")
            {
                var rejectBranch = new Elderix.Routing.Workflow.Activities.Base.BranchPattern
                {
                    Condition = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionDigitPattern(new List<string>() { { GetStringValueForDigit(rejectCallbackRequestDigit) } }) { VariableToCompareAgainst = "<<LastMenuCollectedDigits>>" }
                };

                rejectBranch.DisplayName = rejectBranch.Condition.ToString();

                rejectBranch.Activities.Add(CreatePlayMessageActivity(Properties.Resources.Reject, new Guid(callbackPlan["FKRejectedPromptAgent"].ToString())));
                rejectBranch.Activities.Add(CreateSaveCallbackRequest(jaltaRen.Common.CallbackRequestReason.NotePlaced));

                acceptAgentBranch.ChildBranches.Add(rejectBranch);
            }

            // Replay only jumps back to the menu, which plays the instruction prompt again.
            string replayInstructionDigit = callbackPlan["ReplayInstructionDigitAgent"].ToString();
            if (replayInstructionDigit != "-1")
            {
                var replayBranch = new Elderix.Routing.Workflow.Activities.Base.BranchPattern
                {
                    Condition = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionDigitPattern(new List<string>() { { GetStringValueForDigit(replayInstructionDigit) } }) { VariableToCompareAgainst = "<<LastMenuCollectedDigits>>" }
                };
                replayBranch.DisplayName = replayBranch.Condition.ToString();

                replayBranch.Activities.Add(CreateGotoBackToMenuActivity(acceptAgentBranch));

                acceptAgentBranch.ChildBranches.Add(replayBranch);
            }

            // Saving comes after every branch has been attached, so the saved workflow contains
            // the complete activity tree.
            SaveWorkflow(subroutine, activityBuilder);

            // If inboundCallbackId is already mapped, the existing entry is kept. This subroutine
            // is still saved and registered below, but it is not mapped to that id.
            if(!inboundToOutboundCallbackMapping.ContainsKey(inboundCallbackId))
                inboundToOutboundCallbackMapping.Add(inboundCallbackId, subroutine.ID);

            // Adds a default workflow entry for the new subroutine, under cSubroutineTable in
            // aTransformedData, with the outbound type and the "_Outbound" name set above.
            TransformerChain.CreateDefaultWorkflow(aTransformedData, subroutine.ID, subroutine.Name, WorkflowType.Outbound, cSubroutineTable);
        }

    }
}
