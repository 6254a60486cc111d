using System;
using System.Collections.Generic;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Logging;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

namespace jaltaRen.Services.EnterpriseServer
{
    public class Utility
    {
        public static void SetCurrentTime()
        {
            Now = DateTime.Now;
        }

        /// <summary>
        /// Rebuilt on each read from configuration, so changes to RealTimeFlushIntervalSeconds take
        /// effect without a restart.
        /// </summary>
        internal static TimeSpan RealTimeFlushInterval
        {
            get
            {
                return new TimeSpan(0, 0, ELRARIOEnterpriseConfig.RealTimeFlushIntervalSeconds);
            }
        }

        protected Utility()
        {
        }

        /// <summary>
        /// The current bucket list at any given point of time is calculated and returned
        /// </summary>
        /// <param name="emp">Employee for who the bucket list is to be computed</param>
        /// <param name="AgentForWhichWorkItemIsPlanningToBeAssigned">Agent to whom a work item is about to be assigned</param>
        /// <returns>Pre-populates the buckets</returns>
        internal static BucketListForEmployee BuildBucketList(Employee emp, Agent AgentForWhichWorkItemIsPlanningToBeAssigned = null)
        {
            var bucketListForEmployee = new BucketListForEmployee();

            // A null employee yields all-zero buckets rather than an exception.
            if (emp == null)
                return bucketListForEmployee;
            {
                int currentNumberOfVoice = 0, currentNumberOfOutGoing = 0;

                var currentNumberOfChat = GetInboxCount(emp.ChatAgents.Values);
                var currentNumberOfEmail = GetInboxCount(emp.EmailAgents.Values);
                var currentNumberOfOpenMedia = GetInboxCount(emp.OpenMediaAgents.Values);
                var currentNumberOfSMS = GetInboxCount(emp.SMSAgents.Values);

                // NOTE: Because statistics and compliance have not yet coordinated, 
                // the inbox may not reflect the customer work item that caused us to select this agent.
                // So, ensure that we update the numbers accordingly.
                var mccNode = AgentForWhichWorkItemIsPlanningToBeAssigned as MCCAgent;
                // The agent about to get the work item counts as one more item on its customer
                // channel. A chat inbox of 2 is counted as 3, so the workload rules judge the load
                // after assignment.
                if (mccNode != null)
                {
                    switch (mccNode.MediaServer.NodeType)
                    {
                        case NodeTypes.ChatCustomer:
                            currentNumberOfChat++;
                            break;
                        case NodeTypes.EmailCustomer:
                            currentNumberOfEmail++;
                            break;
                        case NodeTypes.OpenMediaCustomer:
                            currentNumberOfOpenMedia++;
                            break;
                        case NodeTypes.SmsCustomer:
                            currentNumberOfSMS++;
                            break;
                    }

                }

                // Counts voice only where the agent and extension point at each other. Dialing
                // lines count as outgoing, and every other non-idle line counts as voice. One
                // agent with 2 lines, one Dialing and one Talking, gives outgoing 1 and voice 1.
                foreach (var ag in emp.VoiceAgents.Values.OfType<VoiceAgent>())
                {
                    if (ag.AssocExtn == null) continue;

                    if (!(ag.AssocExtn is VoiceExtn)) continue;
            
                    var currentvoiceExtn = (VoiceExtn) ag.AssocExtn;
            
                    if (currentvoiceExtn.AssocAgent == null) continue;
            
                    if (currentvoiceExtn.AssocAgent.ID != ag.ID) continue;
            
                    foreach (LineInfo info in currentvoiceExtn.Lines.Values)
                    {
                        if (info.CurrentLineState == LineStates.Dialing)
                        {
                            currentNumberOfOutGoing++;
                        }
                        else if (info.CurrentLineState != LineStates.Idle)
                        {
                            currentNumberOfVoice++;
                        }
                    }
                }

                // A pending-ringing SIP agent adds exactly 1 and its inbox is ignored. In the
                // work-timer overriding state nothing is added. Otherwise each inbox item adds 1,
                // plus 1 more when IsWorkTimer is set.
                foreach (var ag in emp.SIPAgents.Values.OfType<ConvAgent>())
                {
                    // For a SIP agent - if the call is pending ringing, only then do we add track it
                    // Keep in sync with the logic for InboxCount for voice agents
                    if (ag.IsPendingRinging)
                    {
                        currentNumberOfVoice++;
                    }
                    else 
                    {
                        // Note that SIP agents do not have a local inbox for work items. All the work items are the ConvStates for the agent
                        if (ag.GetOverridingState() != AgentStates.WorkTimerState)
                        {
                            currentNumberOfVoice += ag.Inbox.Items.Count;

                            if (ag.IsWorkTimer)
                            {
                                currentNumberOfVoice++;
                            }
                        }
                    }
                }


                bucketListForEmployee.CurrentNumberOfChat = currentNumberOfChat;
                bucketListForEmployee.CurrentNumberOfEmail = currentNumberOfEmail;
                bucketListForEmployee.CurrentNumberOfOpenMedia = currentNumberOfOpenMedia;
                bucketListForEmployee.CurrentNumberOfSMS = currentNumberOfSMS;
                bucketListForEmployee.CurrentNumberOfVoice = currentNumberOfVoice;
                bucketListForEmployee.CurrentNumberOfOutgoing = currentNumberOfOutGoing;
            }
            return bucketListForEmployee;
        }

        /// <summary>
        /// Get the count of the inbox for a particular agent type
        /// </summary>
        /// <param name="agentCollection">Agents whose inbox items are counted</param>
        /// <returns>Total number of inbox items of the MCC agents</returns>
        private static int GetInboxCount(Dictionary<string, Agent>.ValueCollection agentCollection)
        {
            // Only MCCAgent entries are counted, so other agent types in the collection add
            // nothing.
            int count = 0;

            foreach (var ag in agentCollection)
            {
                var agent = ag as MCCAgent;
                if (agent != null)
                    count += agent.Inbox.Items.Count;
            }

            return count;
        }

        /// <summary>
        /// Calculation of weather a to be assigned voice agent should be excluded or not
        /// </summary>
        /// <param name="employee">employee for the agent</param>
        /// <param name="AgentForWhichWorkItemIsPlanningToBeAssigned">The to be assigned agent</param>
        /// <returns>True if voice is excluded for the employee</returns>
        internal static bool ShouldVoiceBeExcluded(Employee employee, Agent AgentForWhichWorkItemIsPlanningToBeAssigned)
        {
            // Unlike OverloadedAgentCheck this has no null check on employee.
            // Missing WorkloadSettings or a null result from Evaluate means not excluded.
            if (employee.WorkloadSettings == null)
                return false;

            var info = employee.WorkloadSettings.Evaluate(BuildBucketList(employee, AgentForWhichWorkItemIsPlanningToBeAssigned));

            return info != null && info.IsExcludedForVoice;
        }

        /// <summary>
        /// Overload Checker for exclusion of agents
        /// </summary>
        /// <param name="employee">The employee for whom overload has to be caculated</param>
        /// <param name="AgentForWhichWorkItemIsPlanningToBeAssigned">The agent to be selected for work allocation</param>
        /// Calculates what channels and employees are overloaded and sets only those channels, the others are reset
        /// Should contain all the work done in the statistics manager to cross check for overloaded agents
        /// In this way, timers or check for overloaded agents will not be repuired
        internal static void OverloadedAgentCheck(EnterpriseServer es, Employee employee, Agent AgentForWhichWorkItemIsPlanningToBeAssigned = null)
        {
            // With no employee, no workload settings or a null evaluation, no agent's overloaded
            // state changes.
            if ((employee != null) && (employee.WorkloadSettings != null))
            {
                var info = employee.WorkloadSettings.Evaluate(BuildBucketList(employee, AgentForWhichWorkItemIsPlanningToBeAssigned));

                if (info != null)
                {
                    // The agent about to receive work is skipped on the chat, email, SMS and open
                    // media channels. Voice and SIP agents all get the flag, and logged-out agents
                    // are skipped only for chat, email and SMS.
                    foreach (var currentChatAgent in employee.ChatAgents.Values.OfType<MCCAgent>().Where(x => x.LoggedIn).Where(x => x != AgentForWhichWorkItemIsPlanningToBeAssigned))
                    {
                        if (Logger.ShouldLog(Level.DEBUG))
                        {
                            Logger.Log(Level.DEBUG, "Chat Agent {0} is getting its overloaded state {1}", currentChatAgent.ID, info.IsExcludedForChat ? "SET" : "REMOVED");
                        }
                        es.BALStateMachine.AdjustOverloaded(currentChatAgent, info.IsExcludedForChat);
                    }

                    foreach (var ag in employee.EmailAgents.Values.OfType<MCCAgent>().Where(x => x.LoggedIn).Where(x => x != AgentForWhichWorkItemIsPlanningToBeAssigned))
                    {
                        // Log only if configured
                        if (Logger.ShouldLog(Level.DEBUG))
                        {
                            Logger.Log(Level.DEBUG, "Email Agent {0} is getting its overloaded state {1}", ag.ID, info.IsExcludedForEmail ? "SET" : "REMOVED");
                        }

                        es.BALStateMachine.AdjustOverloaded(ag, info.IsExcludedForEmail);
                    }

                    foreach (VoiceAgent ag in employee.VoiceAgents.Values.OfType<VoiceAgent>())
                    {
                        if  (Logger.ShouldLog(Level.DEBUG))
                        {
                            Logger.Log(Level.DEBUG, "Voice Agent {0} is getting its overloaded state {1}", ag.ID, info.IsExcludedForVoice ? "SET" : "REMOVED");
                        }
                        es.BALStateMachine.AdjustOverloaded(ag, info.IsExcludedForVoice);
                    }


                    foreach (var ag in employee.SMSAgents.Values.OfType<MCCAgent>().Where(x => x.LoggedIn).Where(x => x != AgentForWhichWorkItemIsPlanningToBeAssigned))
                    {
                        // Log only if configured
                        if (Logger.ShouldLog(Level.DEBUG))
                        {
                            Logger.Log(Level.DEBUG, "SMS Agent {0} is getting its overloaded state {1}", ag.ID, info.IsExcludedForSMS ? "SET" : "REMOVED");
                        }

                        es.BALStateMachine.AdjustOverloaded(ag, info.IsExcludedForSMS);
                    }


                    // The direct cast to MCCAgent assumes every open media entry is one. Any other
                    // type throws InvalidCastException.
                    foreach (MCCAgent currentOpenMediaAgent in employee.OpenMediaAgents.Values.Where(x => x != AgentForWhichWorkItemIsPlanningToBeAssigned))
                    {
                        // Log only if configured
                        if (Logger.ShouldLog(Level.DEBUG))
                        {
                            Logger.Log(Level.DEBUG, "OpenMedia Agent {0} is getting its overloaded state {1}", currentOpenMediaAgent.ID, info.IsExcludedForOpenMedia ? "SET" : "REMOVED");
                        }
                        es.BALStateMachine.AdjustOverloaded(currentOpenMediaAgent, info.IsExcludedForOpenMedia);
                    }


                    // SIP agents follow the voice exclusion flag, and the cast assumes every entry
                    // is a ConvAgent.
                    foreach (ConvAgent currentSIPAgent in employee.SIPAgents.Values)
                    {
                        // SIP agents follow the voice exclusion
                        if (Logger.ShouldLog(Level.DEBUG))
                        {
                            Logger.Log(Level.DEBUG, "SIP Agent {0} is getting its overloaded state {1}", currentSIPAgent.ID, info.IsExcludedForVoice ? "SET" : "REMOVED");
                        }
                        es.BALStateMachine.AdjustOverloaded(currentSIPAgent, info.IsExcludedForVoice);
                    }
                }
            }
        }

        // Keep in sync with the code in MCCEventTranslator::getDateTimePicked

        internal static DateTime getDateTimeQueued(DateTime eventTime, string conversationID, DateTime recordTime, EnterpriseServer enterpriseServer)
        {
            // Fallback order for the queued time: the TimeEnteredQueue metadata, then the call's
            // creation time, then recordTime. An unknown conversation returns eventTime.
            DateTime dateTimeQueued = DateTime.MinValue;

            var convMetadata = enterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCall(conversationID);

            if (convMetadata == null)
            {
                Logger.Log(Level.INFO, "MCCEventTranslator::getDateTimePicked - messageID[{0}] not found...  Will use the current time as a workaround", conversationID);
                return eventTime;
            }

            // A missing or unparsable value leaves MinValue, which triggers the next fallback.
            DateTime.TryParse(convMetadata.GetData("TimeEnteredQueue"), out dateTimeQueued);

            if (dateTimeQueued == DateTime.MinValue)
            {
                dateTimeQueued = convMetadata.TimeCreated;
            }

            if (dateTimeQueued == DateTime.MinValue)
            {
                dateTimeQueued = recordTime;
            }

            return dateTimeQueued;
        }

        internal static TimeSpan OneSecond = new TimeSpan(0, 0, 1);
        internal static TimeSpan TwoSeconds = new TimeSpan(0, 0, 2);
        internal static TimeSpan ThreeSeconds = new TimeSpan(0, 0, 3);
        internal static TimeSpan FiveSeconds = new TimeSpan(0, 0, 5);
        internal static TimeSpan TenSeconds = new TimeSpan(0, 0, 10);
        internal static TimeSpan FifteenSeconds = new TimeSpan(0, 0, 15);
        internal static TimeSpan ThirtySeconds = new TimeSpan(0, 0, 30);
        internal static TimeSpan SixtySeconds = new TimeSpan(0, 0, 60);
        internal static TimeSpan NintySeconds = new TimeSpan(0, 0, 90);
        internal static TimeSpan ZeroTime = new TimeSpan(0, 0, 0);
        internal static TimeSpan OneHour = new TimeSpan(1, 0, 0);
        internal static TimeSpan FifteenMinutes = new TimeSpan(0, 15, 0);
        internal static DateTime Time1970 = new DateTime(1970, 1, 1);
        /// <summary>
        /// Set once when the class loads and refreshed only through SetCurrentTime, so readers see
        /// the last refresh, not the wall clock.
        /// </summary>
        internal static DateTime Now = DateTime.Now;

    }
}
