/*
 * Specializes the make-call activity for outgoing callbacks. PerformTask runs the base call and
 * reports the callback queue when the destination is a virtual queue. It also counts the agent
 * attempt and keeps a cloned snapshot of the destination queue's statistics. ProcessTaskEvent runs
 * after each response: on cancellation it marks the callback Attempted and may raise an alarm. On
 * a pending-network line state it sends the agent a screen pop and reports the global call id. On
 * a talking state it sets the agent's language and marks the callback captured. HandleTimeout
 * reads the snapshot taken in PerformTask to choose the timeout reason, so that snapshot only
 * exists if PerformTask ran and found queue statistics.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Alarms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.DataContracts;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Common.Performance;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Callback;
using jaltaRen.Ivr.Workflow.Configuration;
using jaltaRen.Lookup;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Reporting;
using Csla;
using jaltaRen.Workflow.ZENVAFEN.Realtime;
using MiTAICallId = Elderix.Routing.Common.Reporting.MiTAICallId;

namespace jaltaRen.Ivr.Workflow.Activities.Callbacks
{
    /// <summary>
    /// Represents and action to attempt to re-contact an end user via phone,
    /// who otherwise could not be reached in a timely manner.
    /// </summary>
    public class ActivityMakeCallWithCallbackRequestState : ActivityMakeCallBackRequest
    {
        #region Fields 
        /// <summary>
        /// An alarm that will be raised when we do not have a valid Correlation Id
        /// </summary>
        private AlarmEventArgs m_InvalidAlarmEventArgs;

        /// <summary>
        /// Container to hold a clone of the target queue stat.
        /// </summary>
        private IQueueStats m_queueStats;

        #endregion // Fields 

        #region Constructor(s)

        /// <summary>
        /// The alarm arguments are created once per instance with System type, Minor severity and
        /// no additional information. ProcessTaskEvent fills in the remaining fields and adjusts
        /// the severity before each send.
        /// </summary>
        public ActivityMakeCallWithCallbackRequestState()
            : base()
        {
            m_InvalidAlarmEventArgs = new AlarmEventArgs(
                AlarmTypes.System,
                AlarmSeverity.Minor,
                false, (List<string>)null);
        }
        #endregion // Constructor(s)

        #region ActivityMakeCall Overrides

        /// <summary>
        /// <see cref="ActivityMakeCall.PerformTask"/>
        /// </summary>
        /// <param name="executionContext"></param>
        /// <returns></returns>
        public override bool PerformTask(ActivityExecutionContext executionContext)
        {
            // The base task runs first, and its result is returned unchanged after the callback
            // bookkeeping below.
            bool result = base.PerformTask(executionContext);

            // The root of the workflow is expected to be an OutgoingCallback. Its CallbackRequest
            // and Port are used throughout this class.
            OutgoingCallback parentActivity = ActivityHelper.RootActivity(executionContext.Activity) as OutgoingCallback;
            ActivityMakeCall makeCallActivity = executionContext.Activity as ActivityMakeCall;

            // Only need to check if destination is a queue.
            if (makeCallActivity != null
                && makeCallActivity.IsDestinationVirtualQueue
                && !String.IsNullOrEmpty(makeCallActivity.Destination))
            {
                // Single quotes in the destination are doubled to escape them in the
                // DataTable.Select filter. For example, A'B becomes the filter Dialable = 'A''B'.
                DataRow[] row = ConfigProviderSingleton.Instance.GetVWMData().tblConfig_Queue.Select(string.Format("Dialable = '{0}'", makeCallActivity.Destination.Replace("'", "''")));

                if ((row != null) && (row.Length > 0))
                {
                    // Only the first matching queue row is used. Its Pkey is reported as the
                    // callback queue, keyed by this port's DN.
                    ReportingProviderSingleton.Instance.SetCallbackQueueId((Guid)row[0]["Pkey"], ((TelephonyWorkflowBase)parentActivity).Port.DeviceID.DN);
                }
            }


            // Counts this agent attempt and stamps it in UTC. Both are updated whether or not the
            // destination was a queue.
            parentActivity.CallbackRequest.AttemptedCallsAgent += 1;
            parentActivity.CallbackRequest.LastAttemptedAgent = DateTime.UtcNow;

            if (null != parentActivity.CallbackRequest.FKQueueDestination)
            {
                // The stats lookup happens only when the request names a destination queue. A null
                // result is logged and leaves m_queueStats as it was.
                var queueStats = QueueStatsProviderSingleton.Instance.GetQueueStats(parentActivity.CallbackRequest.FKQueueDestination.Value);
                if (null != queueStats)
                {
                    Logger.Log(Level.Trace, base.Port.LoggingToken, String.Format(@"{0} - Cloning Queue Stat for Device {1}.", this, parentActivity.CallbackRequest.FKQueueDestination.Value));
                    // The stored value is the Clone() of a second lookup for the same queue.
                    // HandleTimeout later reads this field to choose the requeue reason.
                    m_queueStats = QueueStatsProviderSingleton.Instance.GetQueueStats(parentActivity.CallbackRequest.FKQueueDestination.Value).Clone();
                }
                else
                {
                    Logger.Log(Level.Info, base.Port.LoggingToken, String.Format(@"{0} - Could not find Queue Stat for Device {1}.", this, parentActivity.CallbackRequest.FKQueueDestination.Value));
                }
            }
            return result;
        }


        /// <summary>
        /// Sends Agent the Screenpop Information
        /// </summary>
        /// <param name="callbackRequest"></param>
        /// <param name="callIntitiatedAt"></param>
        /// <param name="callID"></param>
        /// <param name="GlobalCallID"></param>
        private void ScreenPopCallback(CallbackRequest callbackRequest, DateTime callIntitiatedAt, int callID, string GlobalCallID)
        {
            // Without a provider, result stays false and the warning below is logged.
            jaltaRen.Workflow.ZENVAFEN.Realtime.ScreenPopProvider screenPop =
   jaltaRen.Workflow.ZENVAFEN.Realtime.ScreenPopProviderSingleton.Instance;

            bool result = false;
            if (null != screenPop)
            {

                // Finds the extension whose Dialable equals this port's DN. Its media server id is
                // needed for the screen pop.
                var extension = ExtensionCollection.GetAll().FirstOrDefault(p => p.Dialable == DeviceID.DN);
                if (null != extension)
                {
                    // Sends the callback's received time as CallbackInformation. This relies on
                    // callbackRequest.TimeReceived having a value.
                    result = screenPop.SendClientCallDetail(callIntitiatedAt, extension.MediaServerRefId, DeviceID.DN, callID.ToString(), GlobalCallID, CallInfoStreamType.CallbackInformation.ToString(), callbackRequest.TimeReceived.Value.ToString());

                    if (callbackRequest.ClientAvailableFrom != null)
                    {
                        // The result of this second send is combined with the first, so the success log
                        // reflects both the callback information and the client hours detail.
                        // ClientAvailableTo is assumed set whenever ClientAvailableFrom is.
                        result &= screenPop.SendClientCallDetail(callIntitiatedAt, extension.MediaServerRefId, DeviceID.DN, callID.ToString(), GlobalCallID, CallInfoStreamType.CallbackClientHour.ToString(), string.Format(@"{0} - {1}", callbackRequest.ClientAvailableFrom.Value.ToString(), callbackRequest.ClientAvailableTo.Value.ToString()));
                    }
                }
                else
                {
                    Logger.Log(Level.Info, base.Port.LoggingToken, String.Format(@"{0} - Could not find extension for Device {1}.", this, DeviceID.DN));
                }

            }

            // A false result covers three cases: no provider, no extension, or a send that
            // reported failure. All of them end in the warning.
            if (result)
            {
                Logger.Log(Level.Verbose, base.Port.LoggingToken, String.Format(@"{0} - Successfully sent Callback Screenpop Information.", this));
            }
            else
            {
                Logger.Log(Level.Warning, base.Port.LoggingToken, String.Format(@"{0} - Failed sending  callback Screenpop Information.", this));
            }
        }

        /// <summary>
        /// Called to process after the task has been completed, still within workflow.
        /// </summary>
        /// <param name="response"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override ActivityExecutionResult ProcessTaskEvent(Object response, ActivityExecutionContext context)
        {
            // The base result decides which branch runs. The alarm fields are filled first so that
            // every alarm sent below carries this callback's details.
            ActivityExecutionResult result = base.ProcessTaskEvent(response, context);
            jaltaRen.Ivr.Common.Messages.TelephonyResponseLineState stateResponse;
            OutgoingCallback parentActivity = ActivityHelper.RootActivity(context.Activity) as OutgoingCallback;
            CallbackRequest callback = ((WFOutboundPort)((TelephonyWorkflowBase)parentActivity).Port).CallbackRequest;
            CallRecord callrecord = TelephonyActivityHelper.GetCallRecord(context);

            // The additional information reads as "name-destination". For example, callback "CB1"
            // dialing 5551234 gives "CB1-5551234".
            List<string> values = new List<string> { String.Format("{0}-{1}", callback.Name, Destination) };
            m_InvalidAlarmEventArgs.AdditionalInformation = values;
            m_InvalidAlarmEventArgs.Sender = String.Format("{0}: {1}", Resource.Destination, Destination);
            m_InvalidAlarmEventArgs.Data = callback.Pkey;
            m_InvalidAlarmEventArgs.StartTime = System.DateTime.Now;

            #region If Cancelled Response

            // Any cancellation marks the callback Attempted, with a reason that CallbackHelper
            // derives from the response.
            if (result == ActivityExecutionResult.Canceled)
            {
                //Update the callback status to Attempted, since we hit this path
                //due to no agent availabilty or because the customer did not
                //answer.
                CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(context, CallbackRequestStatus.Attempted, CallbackHelper.GetReasonForMakeCall(response));

                if ((bool)(response is jaltaRen.Ivr.Common.Messages.TelephonyResponseLineState))
                {
                    stateResponse = (jaltaRen.Ivr.Common.Messages.TelephonyResponseLineState)response;
                    // For the raw line-state codes -96 and -99 only, the abandon counter is
                    // incremented when the statistic service is available, and a Minor alarm is
                    // sent.
                    if ((int)stateResponse.LineState == -96 || (int)stateResponse.LineState == -99)
                    {
                        CallbackStatisticService svc = context.GetService<CallbackStatisticService>();
                        if (null != svc)
                        {
                            svc.Increment(CallbackCounters.TotalAbandonedByAgentOrNCT);
                        }

                        m_InvalidAlarmEventArgs.Severity = AlarmSeverity.Minor;
                        AlarmProvider.Instance.SendAlarm(m_InvalidAlarmEventArgs);
                    }
                }
            }

            # endregion // If Cancelled Response

            #region IF Talking Response

            else if ((bool)(response is jaltaRen.Ivr.Common.Messages.TelephonyResponseLineState))
            {
                // Reached only when the result is not Canceled and the response is a line-state
                // message. Any other response type returns the base result with no further action.
                stateResponse = (jaltaRen.Ivr.Common.Messages.TelephonyResponseLineState)response;

                // In PendingNet, the global call id from the three call ids is stored on the
                // request, pushed to the agent's screen pop, and reported against this port's DN.
                // An Information-severity alarm is then raised.
                if (stateResponse.LineState == jaltaRen.Ivr.Common.eLineState.PendingNet)
                {
                    MiTAICallId aiCallID = new MiTAICallId(stateResponse.CallInfo.GlobalCallId, stateResponse.CallInfo.PrimaryGlobalCallId, stateResponse.CallInfo.SecondaryGlobalCallId);
                    parentActivity.CallbackRequest.GlobalCallId = aiCallID.GlobalCallId;

                    ScreenPopCallback(parentActivity.CallbackRequest, stateResponse.CallInfo.CallInitiatedAt, Convert.ToInt32(stateResponse.CallInfo.CallID), aiCallID.GlobalCallId);

                    ReportingProviderSingleton.Instance.SetCallbackGlobalId(aiCallID, ((TelephonyWorkflowBase)parentActivity).Port.DeviceID.DN);

                    m_InvalidAlarmEventArgs.Severity = AlarmSeverity.Information;
                    AlarmProvider.Instance.SendAlarm(m_InvalidAlarmEventArgs);
                }
                else if (TelephonyHelper.IsTalking(stateResponse.LineState))
                {
                    //set the language of the telephony session
                    Employee agent = ConfigProviderSingleton.Instance.GetEmployeeAssociatedToDN(callrecord.DN);
                    // The session language follows the agent tied to the call record's DN. Without
                    // a matching agent, a system message is logged and the language is not set.
                    if (null != agent)
                    {
                        Logger.Log(Level.Verbose, base.Port.LoggingToken, string.Format("{0} -Setting the Language to {1}.", this, agent.Language));
                        TelephonyActivityHelper.SetActiveLanguage(context, agent.Language);
                    }
                    else
                    {
                        new ZenvafenSystemMessage("VWM0019", "Callback Agent Language.", Level.Verbose).Log();
                    }

                    //Set the callback status as agent captured to this callback.
                    //We may not be sure that agent is talking agent, but our
                    //decision in exclusively we will mark callback status as captured
                    CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(context, CallbackRequestStatus.CallCapturedbyAgent, CallbackRequestReason.InProgress);
                }
            }
            # endregion // IF Talking Response
            // The base result is returned as is. The branches above only add side effects.
            return result;
        }

        /// <summary>
        /// Completes the current activity and saves state for later events
        /// </summary>
        /// <param name="context">Context for state machine</param>
        public override void CompleteTask(ActivityExecutionContext context, WorkflowQueue queue)
        {
            // Only delegates to the base completion.
            base.CompleteTask(context, queue);
        }

        /// <summary>
        /// Handles a timeout in the event the callback times out.
        /// </summary>
        /// <returns></returns>
        public override ActivityExecutionResult HandleTimeout(ActivityExecutionContext context)
        {
            OutgoingCallback parentActivity = ActivityHelper.RootActivity(context.Activity) as OutgoingCallback;

            // The requeue is reported before the status is chosen, whatever the stats show.
            ReportingProviderSingleton.Instance.SetCallbackRequeue(((TelephonyWorkflowBase)parentActivity).Port.DeviceID.DN);

            // A null snapshot means PerformTask found no destination queue or no stats, and the
            // plain TimeoutCallback reason is used. The checks run in order. With 2 unavailable
            // agents and 0 idle, the reason is AgentsInBreak. With 0 unavailable and 0 logged in,
            // it is the not-logged-in reason. Anything else is TimeoutCallback.
            if (null != m_queueStats)
            {
                //Some agents were in ready state but not idle.
                //The only reason they wouldnot be idle is if they are
                //idle time.
                if (m_queueStats.AgentsUnavailable > 0
                    && ((m_queueStats.AgentsIdle == 0) || (m_queueStats.AgentsAvailable == 0)))
                {
                    CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(context, CallbackRequestStatus.Attempted, CallbackRequestReason.AgentsInBreak);
                }
                else if (m_queueStats.AgentsLoggedIn == 0)
                {
                    CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(context, CallbackRequestStatus.Attempted, CallbackRequestReason.Requeued_NoAnswer_AgentNotLoggedIn);
                }
                else
                    CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(context, CallbackRequestStatus.Attempted, CallbackRequestReason.TimeoutCallback);
            }
            else
                CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(context, CallbackRequestStatus.Attempted, CallbackRequestReason.TimeoutCallback);

            // The base timeout handling runs after the callback status has been written, and its
            // result is returned.
            return base.HandleTimeout(context);
        }

        #endregion // ActivityMakeCall Overrides
    }
}
