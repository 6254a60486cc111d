/*
 * Keeps the real-time ApplicationData tables in step with incoming events and configuration edits.
 * Queued call records are copied into visual-queue rows, and their XML details become a
 * display-name dictionary through the VWM variables table. Agent inbox events insert, update or
 * delete AcdConversation rows keyed by conversation and agent; both event handlers log first and
 * then pass the work through Invoke. Once AddConfigListeners has subscribed, workload and workload
 * media type row changes recompute maximum workload for the affected agents' state rows, and
 * UpdateImPresence drains three pending key sets into IM state columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Application.Data.RealTime.Utils;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.RTClient;
using System.Xml.Linq;

namespace jaltaRen.Application.Data.RealTime
{
    internal partial class RealTimeStateUpdater : IRealTimeStateUpdater
    {
        /// <summary>
        /// Fills one visual-queue row from a queued call record plus the queue and node
        /// configuration, and returns true when the row had no position yet or its stored position
        /// differs from positionInQueue. For example, a row holding position 3 that is given 2
        /// returns true, and one given 3 again returns false.
        /// </summary>
        private bool PopulateVisualQueueDataRow(Guid queueId, int positionInQueue, BaseRecord record,
            ApplicationData.VisualQueueRow conversationRow, ApplicationData.QueueNowRow queueNowRow)
        {
            // The queue is looked up by key and its fields are read straight away, so queueId must
            // exist in tblConfig_Queue.
            ApplicationData.tblConfig_QueueRow queue = mConfig.tblConfig_Queue.FindByPkey(queueId);
            // A record without an ID is shown with the call ID "0".
            conversationRow.CallID = record.ID == null ? "0" : record.ID.ID;
            conversationRow.QueueId = queueId;
            conversationRow.QueueName = queue.Name;
            conversationRow.QueueDialable = queue.Dialable;
            conversationRow.QueueReporting = queue.Reporting;
            conversationRow.QueueMediaServerId = queue.FKNode;
            // The media server type is not on the queue row; it comes from the node row that the
            // queue's FKNode points to.
            conversationRow.QueueMediaServerType =
                ((ApplicationData.tblEnterpriseConfig_NodeRow)mConfig.tblEnterpriseConfig_Node.FindByPkey(queue.FKNode))
                .FKNodeType;
            // Service_Level is held as seconds; a value of 20 becomes a 20-second target.
            conversationRow.TargetTimeForServiceLevel = TimeSpan.FromSeconds(queue.Service_Level);
            conversationRow.ClassificationCodeRequired = queue.IsClassificationCodeMandatory;
            conversationRow.ConversationId = GetConversationId(record);
            conversationRow.Dialable = record.CallerInfo.Dn;
            conversationRow.Name = record.CallerInfo.Name;
            // Computed before UpdatePosition runs, so it compares the row's existing Position with
            // the new one rather than with the value just written.
            bool hasPositionChanged = conversationRow.IsPositionNull() || !(conversationRow.Position == positionInQueue);
            UpdatePosition(conversationRow, positionInQueue, queueNowRow);

            conversationRow.State = (int)record.State;
            conversationRow.TimeOffered = record.TimeOfferedToQueue;
            conversationRow.TransferCount = record.TransferCount;
            conversationRow.Priority = record.Priority;
            conversationRow.OriginalTimeOffered = record.TimeOfferedToSystem;

            // Always assigned, even for empty details, because ConvertToDictionary returns an
            // empty dictionary rather than null.
            conversationRow.SupplementalDetailsDictionary = ConvertToDictionary(record.Details);

            // init call detail which will help us set necessary fields.
            if (!String.IsNullOrEmpty(record.Details))
            {
                CallRecordDetail detail = new CallRecordDetail(record.Details);
                conversationRow.DNISNumber = detail.Dnis;
                conversationRow.DNISName = detail.DnisName;
                conversationRow.CollectedDigits = detail.CollectedDigits;
                conversationRow.CollectedInfo = detail.CollectedInfo;
                // A record counts as a callback when its details carry a callback received time or
                // it is an HPiQ record.
                conversationRow.IsCallback = !String.IsNullOrEmpty(detail.CallbackTimeReceived) || record.IsHPiQRecord;
                conversationRow.IsHPiQ = record.IsHPiQRecord;
            }
            // For abandoned calls, IsCallback is recomputed from the VWM abandon-callback flag and
            // the callback time, replacing the value set above.
            if (record.State == CallState.Abandoned)
            {
                CallRecordDetail detail = new CallRecordDetail(record.Details);
                conversationRow.TimeAbandoned = record.TimeAbandoned;
                conversationRow.IsCallback = record.IsVWMAbandonCallback || !String.IsNullOrEmpty(detail.CallbackTimeReceived);
                // DateTime.MinValue marks a call that has had no callback, so both callback
                // columns are set to null instead of storing that sentinel.
                if (record.LastCallbackTime == DateTime.MinValue)
                {
                    conversationRow.SetLastCallbackTimeNull();
                    conversationRow.SetLastCallbackEmployeeNull();
                }
                else
                {
                    conversationRow.LastCallbackTime = record.LastCallbackTime;
                    conversationRow.LastCallbackEmployee = record.LastCallbackEmployee;
                }
            }
            return hasPositionChanged;
        }

        /// <summary>
        /// Writes every identifying field of a call that has a negative queue position to the Fine
        /// log, so that skipped calls can still be traced.
        /// </summary>
        private void LogNegativePositionCallRecord(int positionInQueue, BaseRecord callRecord)
        {
            Logger.Log(this, Level.Fine,
                String.Format(
                    "Call position is negative. Not displaying this call.\r\n | CallID {0} | State | {1} | DN | {2} | Name | {3} | Position | {4} | Queue | {5} | TimeOfferedToQueue | {6} | TimeOfferedToSystem | {7} | TransferCount | {8}",
                    GetConversationId(callRecord),
                    callRecord.State,
                    callRecord.CallerInfo.Dn,
                    callRecord.CallerInfo.Name,
                    positionInQueue,
                    callRecord.Queue,
                    callRecord.TimeOfferedToQueue,
                    callRecord.TimeOfferedToSystem,
                    callRecord.TransferCount));
        }

        /// <summary>
        /// Logs the agent key and item count as the inbox event arrives, then hands the row updates
        /// to Invoke.
        /// </summary>
        private void InvokeAcdConversationData(object sender, AgentInboxChangedEventArgs args)
        {
            Logger.Log(this, Level.Finer, "AgentConversationData for {0} with {1} records", args.Stats.AgentPkey,
                args.Stats.Items.Count);

            Invoke(new Action(() => OnAcdConverstaionData(args)));
        }

        /// <summary>
        /// Turns an XML fragment of details into a dictionary keyed by each child element's local
        /// name. Each value pairs a display name with the element's text. For
        /// &lt;Account&gt;42&lt;/Account&gt;, the VWM variables row named "&lt;&lt;Account&gt;&gt;"
        /// supplies ScreenPopDisplayName, and the element name is used when that row or its display
        /// name is missing.
        /// </summary>
        IDictionary<string, MatchedPair<string>> ConvertToDictionary(string conversationDetails)
        {
            if (!String.IsNullOrEmpty(conversationDetails))
            {
                try
                {
                    ApplicationData.tblConfig_VWM_VariablesDataTable variablesTable = mConfig.tblConfig_VWM_Variables;
                    // ToDictionary throws on two child elements with the same name, just as Parse
                    // throws on malformed XML; both cases land in the catch below.
                    return XElement.Parse(conversationDetails).Elements().ToDictionary(
                        element => element.Name.LocalName,
                        element =>
                        {
                            string displayName = element.Name.LocalName;
                            ApplicationData.tblConfig_VWM_VariablesRow variablesRow =
                                (ApplicationData.tblConfig_VWM_VariablesRow)variablesTable
                                .SelectByColumn(variablesTable.NameColumn, String.Format("<<{0}>>", displayName))
                                .FirstOrDefault();
                            return new MatchedPair<string>(
                                (variablesRow == null || variablesRow.IsScreenPopDisplayNameNull())
                                    ? displayName
                                    : variablesRow.ScreenPopDisplayName,
                                element.Value);
                        });
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error,
                        "Error occurred attempting to parse conversationDetails.  Details received:  {0}.  Exception that occurred:  {1}.",
                        conversationDetails, e);
                }
            }
            // Reached for null or empty input and after any parse or lookup failure, so callers
            // always get a dictionary, possibly empty.
            return new Dictionary<string, MatchedPair<string>>();
        }

        /// <summary>
        /// Applies one batch of inbox items to the AcdConversation table, one row per conversation
        /// ID and agent key pair.
        /// </summary>
        private void OnAcdConverstaionData(AgentInboxChangedEventArgs args)
        {
            // A snapshot replaces the agent's whole inbox, so existing items are cleared first and
            // conversations missing from the snapshot do not linger.
            if (args.Stats.IsSnapshot)
            {
                ClearInboxItemsForAgent(args.Stats.AgentPkey);
            }

            foreach (IAgentInboxItem item in args.Stats.Items)
            {
                string id = item.MessageID;
                var itemstate = item.State.ToConversationState();

                ApplicationData.AcdConversationDataTable table = mConfig.AcdConversation;
                ApplicationData.AcdConversationRow row = table.FindByConversationIdAgentId(id, args.Stats.AgentPkey);

                // Ended and abandoned items are removed. An item in either state that has no row
                // is ignored rather than added.
                if (itemstate == ConversationState.Ended || itemstate == ConversationState.Abandoned)
                {
                    if (row != null)
                    {
                        row.CurrentState = (int)itemstate;
                        // Delete followed by SafeAcceptChanges removes the row from the table
                        // instead of leaving it in the Deleted state.
                        row.Delete();
                        row.SafeAcceptChanges();
                    }
                }
                else
                {
                    // An item not yet known for this agent gets a new row, added to the table
                    // before the edit block fills it.
                    if (row == null)
                    {
                        row = table.NewAcdConversationRow();
                        row.ConversationId = id;
                        row.AgentId = args.Stats.AgentPkey;
                        table.Rows.Add(row);
                    }

                    // All field writes sit between BeginEdit and EndEdit, so the row change is
                    // raised once for the whole update rather than once per column.
                    row.BeginEdit();
                    row.CurrentState = (int)itemstate;
                    row.TimeOfLastTransition = item.TimeOfLastTransition;
                    row.Direction = (int)item.State.ToConversationDirection();
                    row.Type = (int)item.State.ToConversationType();
                    row.FromAddress = item.FromAddress;
                    row.FromName = item.FromName;
                    row.ToAddress = item.ToAddress;
                    row.ToName = item.ToName;
                    row.CollectedInfo = item.CollectedInfo;

                    row.TransferCount = item.TransferCount;
                    row.Subject = item.Subject;
                    row.ClassificationCodeRequired = item.ClassCodeRequired;

                    // Agent details come from tblConfig_Agent and its node row; the agent key must
                    // be present there.
                    ApplicationData.tblConfig_AgentRow agentRow = mConfig.tblConfig_Agent.FindByPkey(args.Stats.AgentPkey);
                    row.AgentFirstName = agentRow.FirstName;
                    row.AgentLastName = agentRow.LastName;
                    row.AgentReporting = agentRow.Reporting;
                    row.AgentMediaServerId = agentRow.FKNode;
                    row.AgentMediaServerType = agentRow.tblEnterpriseConfig_NodeRow.FKNodeType;
                    // An item whose queue key is not in the configuration gets an empty GUID and
                    // empty strings for the queue fields.
                    ApplicationData.tblConfig_QueueRow queueRow = mConfig.tblConfig_Queue.FindByPkey(item.QueueID);
                    if (queueRow != null)
                    {
                        row.QueueId = queueRow.Pkey;
                        row.QueueName = queueRow.Name;
                        row.QueueReporting = queueRow.Reporting;
                        row.QueueDialable = queueRow.Dialable;
                        row.TargetDurationForServiceLevel = TimeSpan.FromSeconds(queueRow.Service_Level);
                    }
                    else
                    {
                        row.QueueId = Guid.Empty;
                        row.QueueName = String.Empty;
                        row.QueueReporting = String.Empty;
                        row.QueueDialable = String.Empty;
                    }

                    row.TimeOfferedToAgent = item.TimeOfferedToAgent;
                    row.TimeOfferedToQueue = item.TimeOfferedToQueue;
                    // Uses the two values just copied, so it must follow them. With offered to
                    // queue at 10:02 and to agent at 10:05 this gives 3 minutes; an item offered
                    // to the agent before the queue gives a negative span.
                    row.DurationInQueue = row.TimeOfferedToAgent - row.TimeOfferedToQueue;
                    row.TimeOfferedToSystem = item.TimeOfferedToSystem;
                    row.TimeOfLastAgentResponse = item.TimeOfLastAgentResponse;
                    row.TimeOfLastCustomerResponse = item.TimeOfLastCustomerResponse;

                    row.MediaSpecificInfo = item.MediaSpecificInfo;

                    row.SupplementalDetailsDictionary = ConvertToDictionary(item.ClientInfo);

                    row.Native = item.Native;
                    row.UiState = item.UiState;

                    row.EndEdit();
                    row.SafeAcceptChanges();
                }
            }
        }

        /// <summary>
        /// Subscribes the two workload handlers to row changes in the workload and workload media
        /// type tables.
        /// </summary>
        private void AddConfigListeners()
        {
            mConfig.tblConfig_WorkLoad.RowChanged += OnWorkLoadChanged;
            mConfig.tblConfig_WorkLoadMediaType.RowChanged += OnWorkLoadMediaTypeChanged;
        }


        /// <summary>
        /// Turns a media type change into a workload change by finding the workload rows whose key
        /// equals the media type row's WorkLoadID. It then calls OnWorkLoadChanged for each with
        /// the same action.
        /// </summary>
        private void OnWorkLoadMediaTypeChanged(object sender, DataRowChangeEventArgs args)
        {
            if (args.Action.IsChange() && args.Row.IsAccessible())
            {
                mConfig.tblConfig_WorkLoad.SelectByColumn(mConfig.tblConfig_WorkLoad.PkeyColumn,
                    ((ApplicationData.tblConfig_WorkLoadMediaTypeRow)args.Row).WorkLoadID).ForEach(row =>
                        OnWorkLoadChanged(sender, new DataRowChangeEventArgs(row, args.Action)));
            }
        }

        /// <summary>
        /// For a changed workload, walks from the employees whose FKWorkLoad points at it to each
        /// of their agent rows. It recomputes the maximum workload only for agents that already
        /// have a state row.
        /// </summary>
        private void OnWorkLoadChanged(object sender, DataRowChangeEventArgs args)
        {
            if (args.Action.IsChange() && args.Row.IsAccessible())
            {
                ApplicationData.tblConfig_EmployeeDataTable employeeTable = mConfig.tblConfig_Employee;
                employeeTable.SelectByColumn(employeeTable.FKWorkLoadColumn,
                        ((ApplicationData.tblConfig_WorkLoadRow)args.Row).Pkey).Cast<ApplicationData.tblConfig_EmployeeRow>()
                    .SelectMany(row => row.GettblConfig_AgentRows()).ForEach(agentRow =>
                    {
                        ApplicationData.AgentStateRow stateRow = agentRow.GetStateRow();
                        if (stateRow != null)
                        {
                            // The inbound flag is passed by reference as required, but its
                            // resulting value is not read here.
                            bool inbound = false;
                            UpdateMaxAgentWorkLoad(stateRow, agentRow, ref inbound);
                        }
                    });
            }
        }

        /// <summary>
        /// Returns an empty string for a null record; otherwise returns the record's MiTAIGlobalId.
        /// </summary>
        private static string GetConversationId(BaseRecord callRecord)
        {
            if (callRecord == null)
            {
                return "";
            }

            return callRecord.MiTAIGlobalId;
        }

        /// <summary>
        /// Refreshes the IM state of every employee, extension and agent key queued in the three
        /// presence sets, then empties the sets.
        /// </summary>
        private void UpdateImPresence()
        {
            foreach (Guid employeePkey in mEmployeePresenceGuids)
            {
                // Each employee is handled in its own try block, so a failing lookup is logged and
                // the remaining employees are still updated.
                try
                {
                    Logger.Log(Level.Fine, "Updating Employee presence for: {0}", employeePkey);

                    ApplicationData.EmployeeStateRow employeeState = mConfig.EmployeeState.FindByPkey(employeePkey);
                    employeeState.BeginEdit();
                    employeeState.IMState = IMStateProvider.Instance.GetIMStateForEmployeeID(employeePkey);
                    employeeState.EndEdit();
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                }
            }

            foreach (Guid extensionKey in mExtensionPresenceGuids)
            {
                Logger.Log(Level.Fine, "Updating Extension presence for: {0}", extensionKey);

                ApplicationData.ExtensionStateRow extensionState = mConfig.ExtensionState.FindByPkey(extensionKey);
                extensionState.BeginEdit();
                // Extensions are resolved through GetIMStateForExtension with Guid.Empty as its
                // second argument.
                extensionState.IMState = GetIMStateForExtension(extensionKey, Guid.Empty);
                extensionState.EndEdit();
            }

            foreach (Guid agentKey in mAgentPresenceGuids)
            {
                Logger.Log(Level.Fine, "Updating Agent presence for: {0}", agentKey);

                // The agent's IM state is taken from its employee, so the agent key is used to
                // reach the agent row and from there the employee key.
                ApplicationData.tblConfig_AgentRow agentKeyRow = mConfig.tblConfig_Agent.FindByPkey(agentKey);
                ApplicationData.AgentStateRow agentState = mConfig.AgentState.FindByPkey(agentKey);
                ApplicationData.tblConfig_EmployeeRow employeeRow = agentKeyRow.tblConfig_EmployeeRow;

                agentState.BeginEdit();
                agentState.IMState = IMStateProvider.Instance.GetIMStateForEmployeeID(employeeRow.Pkey);
                agentState.EndEdit();
            }

            // The sets are cleared only after all three loops finish, so each key is processed
            // once for each call.
            mEmployeePresenceGuids.Clear();
            mExtensionPresenceGuids.Clear();
            mAgentPresenceGuids.Clear();
        }

        /// <summary>
        /// Logs the snapshot's device key and records, then passes the snapshot through Invoke to
        /// OnVisualQueueSnapShot.
        /// </summary>
        private void InvokeVisualQueueSnapshot(object sender, VisualQueueSnapshotEventArgs args)
        {
            LogVisualQueueDataReceived("VisualQueueSnapshot", args.DevicePKey, args.RecordsInQueue);
            Invoke(new Action(() => OnVisualQueueSnapShot(args)));
        }
    }
}
