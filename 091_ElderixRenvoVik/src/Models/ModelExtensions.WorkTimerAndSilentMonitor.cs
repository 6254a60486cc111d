using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System.Text;
using jaltaRen.Common;

namespace Elderix.RenvoVik.Models
{
    // Mappings of ModelExtensions.QueueStateAndReasonCodeModels.cs that name members written for them (docs/NOTES.md), in a file of their own.
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Works out how long after-call work should run for this conversation: queue wrap-up time,
        /// overridden by a matching agent/queue pair from the supplemental details, with the
        /// agent's COS timer as the fallback.
        /// </summary>
        private static TimeSpan SetWorkTimerValue(IDictionary<string, IDictionary<string, string>> suppDetails, IObservableEntityCache entityCache, AcdConversation conversation)
        {
            // Collected up front but written out only if the method ends with a zero timer while
            // the conversation is in the work-timer state.
            StringBuilder loggerBuilder = new StringBuilder();
            loggerBuilder.Append($"ModelExtensions -> SetWorkTimerValue() is returning TimeSpan.Zero for Conversation [{conversation.ConversationId}]\n");

            var queue = GetQueue(conversation, entityCache);           
            // Starting value: the queue's wrap-up time if enabled, otherwise zero. It may be
            // replaced below by an agent/queue override from the supplemental details.
            var workTimerValue = queue?.IsWrapUpTimeEnabled == true ? queue.WrapUpTimerValue : TimeSpan.Zero;
            Guid agentId = conversation.AgentId;

            loggerBuilder.Append($"Is Queue Null?[{queue == null}], ");
            if (queue != null)
            {
                loggerBuilder.Append($"Is Queue Wrap Up Time Enabled? [{queue.IsWrapUpTimeEnabled}], ");
                loggerBuilder.Append($"Queue Wrap Up Time is: [{queue.WrapUpTimerValue}], ");
            }


            // Stays zero unless the conversation's queue has wrap-up disabled and sits on an
            // MCD425 or MCD426 media server; in that case it is the last-resort value used at the
            // end of the method.
            TimeSpan agentCosWorkTimer = TimeSpan.Zero;

            Agent agent = entityCache.GetDevice<Agent>(agentId);

            // On MCD425/MCD426 servers with queue wrap-up disabled, the work timer comes from the
            // agent's class of service rather than the queue.
            if (queue != null && !queue.IsWrapUpTimeEnabled && (queue.MediaServerType == NodeTypes.MCD426 || queue.MediaServerType == NodeTypes.MCD425))
            {
                // agent comes from the cache by AgentId and is not null-checked before CosRefID is
                // read, so a missing agent or COS entry throws out of this method.
                agentCosWorkTimer = entityCache.GetDevice<COS>(agent.CosRefID).WorkTimer;
            }

            // Extract the supplemental Details
            if (suppDetails.ContainsKey(mSupplementalDetailsValue))
            {
                IDictionary<string, string> valuePair = suppDetails[mSupplementalDetailsValue];

                // Add agent queue pair for overriding work timer
                if (valuePair.ContainsKey(AgentAndAnsweringQueue))
                {
                    loggerBuilder.Append("Found Agent and Answering Queue pairs in suppDetails, ");
                    Logger.Log(Level.Info, "Found Agent and Answering Queue pairs in suppDetails, ");
                    string agentQueue = valuePair[AgentAndAnsweringQueue];
                    string[] agentQueuePairsInString = agentQueue.Split('|');
                    int noOfPairs = agentQueuePairsInString.Count();

                    if (noOfPairs > 0)
                    {
                        var expectedAgentId = Guid.Empty;
                        var expectedQueueId = Guid.Empty;

                        // Going in reverse means we take the last match
                        for (int i = noOfPairs - 1; i >= 0; i--)
                        {
                            string pair = agentQueuePairsInString[i];

                            // check if there is actual string value stored
                            if (!string.IsNullOrEmpty(pair))
                            {
                                string[] agentQueuePair = pair.Split(';');

                                // [SR-31200] Only process intended format
                                if (agentQueuePair.Length == 2 && Guid.TryParse(agentQueuePair[0], out expectedAgentId) && expectedAgentId != Guid.Empty)
                                {
                                    if (expectedAgentId == agentId)
                                    {
                                        // new Guid throws FormatException when the queue part is
                                        // not a valid guid, and unlike the agent part this one is
                                        // not checked with TryParse, so a malformed queue part for
                                        // this agent ends the whole method with an exception.
                                        if (conversation.QueueId == new Guid(agentQueuePair[1]))
                                        {
                                            expectedQueueId = new Guid(agentQueuePair[1]);


                                            loggerBuilder.Append($"AgentQueue pair found: [{agentQueuePair[0]}|{agentQueuePair[1]}], ");

                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Only a pair whose agent matches this conversation's agent and whose
                        // queue matches its QueueId sets this; a pair whose queue part matches
                        // stays Guid.Empty and the queue found by GetQueue keeps deciding the
                        // timer.
                        if (expectedQueueId != Guid.Empty)
                        {
                            // The queue is re-read from the cache by the matched id; if the cache
                            // has no entry, queue becomes null here and the workTimerValue
                            // computed earlier from GetQueue is kept.
                            queue = entityCache.GetDevice<QueueBase>(expectedQueueId);

                            if (queue != null)
                            {
                                Logger.Log(Level.Info, "SetWorkTimerValue found queue {0} setting worktime value", queue.Name);

                                workTimerValue = queue.IsWrapUpTimeEnabled ? queue.WrapUpTimerValue : TimeSpan.Zero;

                                if (expectedAgentId != Guid.Empty)
                                {
                                    agent = entityCache.GetDevice<Agent>(expectedAgentId);
                                    if (!queue.IsWrapUpTimeEnabled)
                                    {
                                        if (queue.MediaServerType == NodeTypes.MCD426 || queue.MediaServerType == NodeTypes.MCD425)
                                        {
                                            workTimerValue = entityCache.GetDevice<COS>(agent.CosRefID).WorkTimer;                                           
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (queue != null)
            {
                if (queue.MediaServerType == NodeTypes.MCD426 || queue.MediaServerType == NodeTypes.MCD425)
                {
                    Logger.Log(Level.Info, "Did not find Agent and Answering Queue pairs in suppDetails");
                }
            }

            // Falls back to the agent's class-of-service timer only when the conversation is
            // currently in the work-timer state and every queue path produced zero. The buffered
            // diagnostics are only written in that case, so a zero timer in other states is not
            // logged at error level.
            if (workTimerValue == TimeSpan.Zero && conversation.ToConversationState() == ConversationState.WorkTimer)
            {
                Logger.Log(Level.Error, loggerBuilder.ToString());

                Logger.Log(Level.Error, "Using known Agent COS Worktimer Value of [{0}] instead", agentCosWorkTimer);
                workTimerValue = agentCosWorkTimer;
            }

            Logger.Log(Level.Info, "SetWorkTimerValue returning worktimerValue = {0}", workTimerValue);
            return workTimerValue;   
        }

        /// <summary>
        /// Tags the conversation model with the agent and employee being silently monitored. It
        /// does nothing unless the call is a normal, coaching or whisper monitor call, and any
        /// failure is logged instead of thrown, so the tags may be left partly set.
        /// </summary>
        private static void SetSilentMonitorProperties(IObservableEntityCache entityCache, ConversationModel conv, AcdConversation data)
        {
            if (data == null || conv == null || !IsSilentMonitoredCall(data))
            {
                return;
            }

            try
            {
                string agentReporting = data.ToAddress;

                Employee employee = Employee.Empty;
                Agent agent = Agent.Empty;

                // Cisco agents are found through the employee whose LineURI matches the monitored
                // address; which end is the monitored party depends on the call direction.
                if (data.MediaServerType == NodeTypes.Cisco)
                {
                    agentReporting = data.ConversationType == ConversationType.Inbound ? data.ToAddress : data.FromAddress;

                    var ciscoEmployee = entityCache.GetDevices<Employee>(e => e.LineURI == agentReporting);
                    if (ciscoEmployee.Any())
                    {
                        // If several employees share the line URI, the first one returned is used.
                        employee = ciscoEmployee.First();
                        conv.TaggedSilentMonitoredEmployeeId = employee.ID;
                        conv.TaggedSilentMonitoredEmployeeLineUri = employee.LineURI;

                        var agents = entityCache.GetDevices<Agent>(a => a.MediaServerType == NodeTypes.Cisco && a.EmployeeRefId == employee.ID);
                        if (agents.Any())
                        {
                            agent = agents.First();
                            conv.TaggedSilentMonitoredAgentReporting = agent.Reporting;
                            conv.TaggedSilentMonitoredAgentId = agent.ID;
                        }
                        else
                        {
                            Logger.Log(Level.Exception, mToken, "Could not get agent from entityCache using employeeRefId[{0}]", employee.ID);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Exception, mToken, "Could not get employee from entityCache using lineURI[{0}]", agentReporting);
                    }
                }
                else
                {
                    // For non-Cisco servers the reporting number is tagged even when no
                    // MCD425/MCD426 agent with that reporting number is found.
                    conv.TaggedSilentMonitoredAgentReporting = agentReporting;

                    var agents = entityCache.GetDevicesByReporting<Agent>(agentReporting).Where(a => a.MediaServerType == NodeTypes.MCD425 || a.MediaServerType == NodeTypes.MCD426);
                    if (agents.Any())
                    {
                        agent = agents.First();
                        conv.TaggedSilentMonitoredAgentId = agent.ID;

                        var emps = entityCache.GetDevices<Employee>(e => e.ID == agent.EmployeeRefId);
                        if (emps.Any())
                        {
                            conv.TaggedSilentMonitoredEmployeeId = emps.First().ID;
                        }
                        else
                        {
                            Logger.Log(Level.Exception, mToken, "Could not get employee from entityCache using employeeRefId[{0}]", agent.EmployeeRefId);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Exception, mToken, "Could not get agent from entityCache using agentReporting[{0}]", agentReporting);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, mToken, "Failed to SetSilentMonitorProperties. {0}", e.Message);
            }
        }

        /// <summary>
        /// True only when OutboundCallType in the supplemental details parses to Normal, Coaching
        /// or Whisper; a missing key or an error gives false.
        /// </summary>
        private static bool IsSilentMonitoredCall(AcdConversation data)
        {
            try
            {
                MatchedPair<string> outboundCallType;
                if (data.SupplementalDetails.TryGetValue("OutboundCallType", out outboundCallType))
                {
                    SilentMonitorLevel type;
                    // The TryParse result is ignored. On a failed parse type is left at the enum's
                    // default value, which still counts as monitored if that value is one of the
                    // three listed.
                    Enum.TryParse(outboundCallType.Second, out type);
                    return type == SilentMonitorLevel.Normal || type == SilentMonitorLevel.Coach || type == SilentMonitorLevel.Whisper;
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, mToken, "Error in IsSilentMonitoredCall. {0}", ex.Message);
                return false;
            }
        }
    }
}
