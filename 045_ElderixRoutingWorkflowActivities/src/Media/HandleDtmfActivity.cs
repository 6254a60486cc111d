/*
 * Handles keys pressed while a call waits in queue by matching them against the dial-out-of-queue
 * table built by AddDialOutOfQueueOptionActivity. On a match it ends the current workflow and
 * aborts media subroutines. It then stops audio and applies the hold-position state. Next it
 * interflows the call, blocking until that finishes, and resets the queue-reporting variables.
 * Last, it starts the chosen subroutine on the conversation's media record. Digits with no entry
 * are only logged, and any exception is logged and swallowed, so the activity never faults the
 * workflow.
 */
using Magnum.Extensions;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Activities;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Activities.Media
{
	public class HandleDtmfActivity : ReportableActivity
	{
		public InArgument<string> Dtmf { get; set; }

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			base.CacheMetadata(metadata);
			metadata.RequireExtension<IVoiceActions>();
			RuntimeArgument runtimeArgument = new RuntimeArgument("Dtmf", typeof(string), ArgumentDirection.In);
			metadata.Bind(this.Dtmf, runtimeArgument);
			metadata.AddArgument(runtimeArgument);
		}

		public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
		{
			throw new NotImplementedException();
		}

		protected override void Execute(NativeActivityContext context)
		{
			try
			{
				IVoiceActions voiceActions = context.GetExtension<IVoiceActions>();
				base.Execute(context);
				IConversationRouterExtension conversationRouter = context.GetExtension<IConversationRouterExtension>();
				IMediaRecord mediaRecord = MediaRecord.Get(context);
				// This is the same runtime variable AddDialOutOfQueueOptionActivity fills. When no
				// options were added, its data is null and the empty table below is used.
				object data = mediaRecord.CreateOrGetRuntimeVariable("<<DialOutOfQueueOptions>>").Data;
				Dictionary<string, Tuple<Guid, bool>> options = new Dictionary<string, Tuple<Guid, bool>>();
				string conversationId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
				WorkflowType workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
				IAcdConversation conversation = conversationRouter.GetConversation(conversationId);
				if (data != null)
				{
					options = data.CastAs<Dictionary<string, Tuple<Guid, bool>>>();
				}
				string digits = this.Dtmf.Get(context);
				string workflowId = mediaRecord.GetVariableData<string>("<<WorkflowId>>");
				// The whole received string is the lookup key. If "1" and "2" were added
				// separately, a received "12" matches nothing and falls to the else branch.
				if (options.ContainsKey(digits))
				{
					IWorkflowProvider workflowProvider = context.GetExtension<IWorkflowProvider>();
					base.Log(context, Level.Info, string.Format("DialOutOfQueue ConversationID: [{0}] - User provided digit: [{1}] - Terminating WfInstance [{2}]", conversationId, digits, context.WorkflowInstanceId));
					// The current workflow is terminated first, and media subroutines are aborted
					// next, before any audio or routing changes.
					base.TerminateWorkflow(context, string.Empty);
					CommonHelper.AbortMediaWorkflowSubroutines(conversation, workflowProvider);
					// Hold-position options mark the conversation as Set here; further down a Set
					// state becomes Resumed just before interflow. This is skipped when no
					// conversation was found.
					if (options[digits].Item2 && conversation != null)
					{
						conversation.HPiQState = HoldPositionInQueueState.Set;
						Logger.Log(Level.Info, "{0} - HPiQSipTrace - HPiQ Record - ConversationID: [{1}] - HPiQState: [{2}]", new object[]
						{
							this,
							conversationId,
							conversation.HPiQState.ToString()
						});
					}
					// Linking the dial-out leg applies only to conversations that this helper
					// identifies by their origin. It is skipped when no conversation was found.
					if (conversation != null && CommonHelper.IsCallOriginatedFromWebignite(conversation))
					{
						CommonHelper.SetDialOutOfQueueLinkedLeg(conversationRouter, conversation);
					}
					context.GetExtension<IVoiceActions>().DisableMoh(mediaRecord);
					context.GetExtension<IVoiceActions>().StopAudioPlayback(mediaRecord);
					context.GetExtension<IVoiceActions>().DisablePlayPrompt(mediaRecord);
					Guid subroutineId = options[digits].Item1;
					Subroutine subroutine = mediaRecord.GetEntityCache().GetDevice<Subroutine>(subroutineId);
					// The four extensions are collected so the subroutine workflow started at the
					// end receives them.
					List<object> parms = new List<object>
					{
						context.GetExtension<IVoiceActions>(),
						context.GetExtension<IRealtimeProvider>(),
						context.GetExtension<IReportingProvider>(),
						context.GetExtension<IConversationRouterExtension>()
					};
					// For offboard voice conversations in a media workflow, the id of the workflow
					// being abandoned is recorded on the conversation.
					if (conversation != null && workflowType == WorkflowType.Media && conversation.IsOffboardVoiceConversation)
					{
						conversation.AbortedMediaWorkflowApplicationIDDueToDialOutOfQueue = workflowId;
						Logger.Log(Level.Warning, "CallID: [{0}] - Received Digits: [{1}] - Dialing Out Of Queue for Media wfID: [{2}] - wfName: [{3}]", new object[]
						{
							mediaRecord.GetVariableData<string>("<<GlobalCallId>>"),
							digits,
							workflowId,
							mediaRecord.GetVariableData<string>("<<WorkflowName>>")
						});
					}
					if (conversation != null)
					{
						if (conversation.HPiQState == HoldPositionInQueueState.Set)
						{
							conversation.HPiQState = HoldPositionInQueueState.Resumed;
							Logger.Log(Level.Info, "{0} - HPiQSipTrace - HPiQ Record - ConversationID: [{1}] - HPiQState: [{2}]", new object[]
							{
								this,
								conversationId,
								conversation.HPiQState.ToString()
							});
						}
					}
					else
					{
						Logger.Log(Level.Error, "{0} - Could NOT find conversation for ID: [{1}]", new object[]
						{
							this,
							conversationId
						});
					}
					string call_CliddigitsReceived = string.Format("{0} XML {1}", "9999999999", "public");
					// Wait blocks until the interflow completes, so the variable updates and the
					// subroutine start below happen only after the call has moved.
					conversationRouter.InterflowItem(mediaRecord, call_CliddigitsReceived, false, OutQueueEventCause.DialOutOfQueue, AcdConversationState.ReservedOffered).Wait();
					// Queue reporting is reset to position 1 and an expected wait of one minute.
					// The call is then marked as interflown and as a voice workflow.
					mediaRecord.UpdateVariableData(VoiceVariableConstants.CallVariableMapping["<<LastPositionReported>>"], 1, null, false);
					mediaRecord.UpdateVariableData(VoiceVariableConstants.CallVariableMapping["<<LastExpectedWaitTimeReported>>"], new TimeSpan(0, 1, 0), null, false);
					mediaRecord.UpdateVariableData("<<DeliverToQueueCause>>", InQueueEventCause.Interflown, false);
					mediaRecord.UpdateVariableData("<<WorkflowType>>", WorkflowType.Voice, false);
					IConversationRouterExtension router = context.GetExtension<IConversationRouterExtension>();
					if (router != null)
					{
						// These updates must happen before this copy, because the conversation's
						// own media record takes all current variables here and then replaces the
						// local record used to start the subroutine.
						IAcdConversation currentConversation = router.GetConversation(mediaRecord.GetVariableData<string>("<<GlobalCallId>>"));
						if (currentConversation != null && currentConversation.MediaRecord != null)
						{
							currentConversation.MediaRecord.InitializeVariables(mediaRecord.Variables.Values);
							mediaRecord = currentConversation.MediaRecord;
						}
					}
					// The extension list is wrapped in a one-element array so it reaches the
					// workflow as a single argument. The returned task is not waited on, unlike
					// the interflow.
					workflowProvider.RunWorkflow(mediaRecord, new ExecutingWorkflow(subroutine), new object[]
					{
						parms
					}).LogExceptions();
				}
				else
				{
					base.Log(context, Level.Info, string.Format("Conversation ID:[{0}] - User provided digits {1} did not match any valid options", conversationId, digits));
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
			}
		}
	}
}
