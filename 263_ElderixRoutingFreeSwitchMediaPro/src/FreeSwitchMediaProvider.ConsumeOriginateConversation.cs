/*
 * Handles an OriginateConversation bus message for the FreeSwitch voice provider. It finds the
 * requesting employee's SIP agent and SIP media server, rewrites the message's From and To into
 * dialable strings in place, and then calls OriginateConversation with the rewritten values.
 * Attempts that fail with MediaProviderInvalidDestinationException are retried through a Polly
 * policy, and SIPTrunkIPMgr sets the retry count for that media server. A Polly Context flag tells
 * the final attempt that it is the last one. Setup failures are answered with an
 * OriginateConversationResponse, while failures from the originate attempts are only logged.
 */
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using System;
using System.Diagnostics;
using System.Linq;
using MassTransit;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

using agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
using queueMember = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember;
using jaltaRen.Configuration.BusinessObjects;
using Elderix.PlatformGateway;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.FreeSwitch;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Server.Messaging;
using Polly;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider,
        IFreeSwitchActions,
        IVoiceActions,
        IInteractiveActions,
        IRoutingActions,
        Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context,
        Consumes<Dtmf>.All
    {
        /// <summary>
        /// EmployeeId may name either an agent or an employee, so both lookups are made and at
        /// least one must succeed.
        /// </summary>
        public void Consume(IConsumeContext<OriginateConversation> context)
        {
            int maxRetryCount;
            // This is the key under which the retry callback marks the Polly Context, so that the
            // next execution knows it is the final attempt.
            string cIsLastException = "IsLastRetry";
            SIPMediaServer mediaServer;

            Guid agentDestinationId;

            var message = context.Message;
            string hostIPToUse = string.Empty;
            // The Guid parse and both cache lookups run before the try, so a malformed EmployeeId
            // throws out of Consume and no response is sent.
            var agentId = new Guid(message.EmployeeId);

            agent agent = mEntityCache.GetDevice<agent>(agentId);
            var employee = mEntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.Employee>(agentId);

            try
            {
                Logger.Log(Level.INFO, "Consume OriginateConversation - From: [{0}] - To: [{1}]",
                    message.From, message.To);

                // When both lookups are null, the throw is caught by the outer catch, which
                // replies with reason Unknown.
                if (null == agent && null == employee)
                {
                    // Probably deleted.
                    throw new Exception($"Consume OriginateConversation - Could not find Agent/Employee: [{message.EmployeeId}]");
                }

                // EmployeeId was an employee, so the employee's first agent whose media server is
                // of type SIP is used instead.
                if (null == agent)
                {
                    // Multiple media? Since queue membership
                    // doesn't carry over to every media server, we may need to search
                    // employee agents and find the applicable node type(s)

                    agent = mEntityCache.GetAgentsForEmployee(agentId).FirstOrDefault(a => a.GetMediaServer().MediaServerType == NodeTypes.SIP);
                    if (agent == null)
                    {
                        throw new Exception(
                        $"Consume OriginateConversation - Could not find SIP Agent - message.EmployeeId: [{message.EmployeeId}]");
                    }
                }

                // Get Employee's Contact Destination
                mediaServer = agent.GetMediaServer() as SIPMediaServer;
                // Only SIP media servers are accepted; the error message includes the actual
                // server type, or "NULL" when the agent has no server.
                if (null == mediaServer)
                {
                    throw new Exception(
                        $"Consume OriginateConversation - Could not find MediaServer" +
                        $" Type: [{(agent.GetMediaServer() != null ? agent.GetMediaServer().MediaServerType.ToString() : "NULL")}]" +
                        $" - message.EmployeeId: [{message.EmployeeId}]");
                }


                // This covers the case where EmployeeId named an agent, so the employee comes from
                // that agent.
                if (null == employee)
                {
                    employee = mEntityCache.GetEmployeeFor(agent.ID);
                }

                // This is supporting the scenario where client does not specify FROM 
                // Then it defaults to LineURI as FROM 
                if (String.IsNullOrEmpty(message.From))
                {
                    message.From = employee.LineURI;
                }
                // If From parses as a Guid but is not an employee, it is left unchanged as the
                // Guid text.
                if (Guid.TryParse(message.From, out Guid messageFromResult))
                {   // there's a bug when they send in a guid of an EMPLOYEE for the from. Account for that.

                    var messageFromEmployee = mEntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.Employee>(messageFromResult);

                    if (null != messageFromEmployee)
                    {   // then the Guid they supplied as "the From" is actually an employee.
                        message.From = messageFromEmployee.LineURI; // use the employee's LineURI
                    }
                }

                // It stays empty unless To resolves to an employee or an agent; queue, endpoint
                // and non-Guid destinations leave it empty.
                agentDestinationId = Guid.Empty; // Guid.Empty means 'not provided' here.

                // A To that is not a Guid is passed through untouched, and messageToResult is then
                // Guid.Empty. A Guid is tried in order as an employee, a queue, an agent and
                // finally an endpoint, and the first match rewrites To.
                if (Guid.TryParse(message.To, out Guid messageToResult))
                {
                    var employeeByLineUri = mEntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.Employee>(messageToResult);

                    if (null != employeeByLineUri)
                    {
                        message.To = employeeByLineUri.LineURI;

                        // Choose the first SIP agent.
                        agentDestinationId = mEntityCache.GetAgentsFor(employeeByLineUri)
                            .FirstOrDefault(a => a.MediaServerType == NodeTypes.SIP).ID;
                    }
                    else
                    {
                        var queue = mEntityCache.GetDevice<QueueBase>(messageToResult);

                        if (null != queue)
                        {
                            message.To = queue.Dialable;
                        }
                        else
                        {
                            var agentById = mEntityCache.GetDevice<agent>(messageToResult);

                            if (null != agentById)
                            {
                                // An agent Guid is dialled through its employee's LineURI, but the
                                // originate is still aimed at this exact agent.
                                employeeByLineUri = mEntityCache.GetEmployeeFor(agentById.ID);

                                message.To = employeeByLineUri.LineURI;
                                agentDestinationId = agentById.ID; // In this scenario - we have an AGENT to tell FreeSwitch to "originate to". So agentDestinationId needs to be filled in.
                            }
                            else
                            {
                                var endpoint = mEntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.OCS.Endpoint>(messageToResult);
                                if (endpoint != null)
                                {
                                    message.To = endpoint.Dialable;
                                }
                            }
                        }
                    }
                }

                cIsLastException = "IsLastRetry";
                
                // A count of zero or less skips Polly entirely and makes a single attempt.
                maxRetryCount = SIPTrunkIPMgr.GetRetryCount(mediaServer.ID);

                if (maxRetryCount > 0)
                {
                    // Only an invalid-destination exception, thrown directly or as the
                    // InnerException, is retried. Other exceptions escape on the first attempt and
                    // are logged below. The delay is a fixed 500 ms for every retry.
                    var retryPolicy = Policy
                        .Handle<Exception>(ex => ex.InnerException != null && (ex.InnerException is MediaProviderInvalidDestinationException) || (ex is MediaProviderInvalidDestinationException))
                        .WaitAndRetry(
                            maxRetryCount,
                            retryAttempt => TimeSpan.FromMilliseconds(500),
                            (exception, timeSpan, retryCount, ct) =>
                            {
                                // Polly calls this before each retry with retryCount from 1 to
                                // maxRetryCount. For example, with maxRetryCount 2, the second
                                // failure sets the flag, so the third and final execution runs
                                // with isLastException true.
                                if (retryCount == maxRetryCount && !ct.ContainsKey(cIsLastException))
                                {
                                    // mark as last retry
                                    ct.Add(cIsLastException, true);
                                }

                                // Each retryable failure is recorded against this media server,
                                // which allows SIPTrunkIPMgr to track the trunk's failures.
                                SIPTrunkIPMgr.UpdateLastFailureTime(mediaServer.ID, exception);

                                Logger.Log(Level.TRACE, "Consume OriginateConversation message - " +
                                    "Polly RetryCount: [{0}] of {1} - IsLastRetry: [{2}] - AgentDestination: [{3}] - MessageID: [{4}] - CorrelationId: [{5}] ",
                                    retryCount, maxRetryCount, retryCount == maxRetryCount, agentDestinationId, message.MessageID, context.CorrelationId);
                            });

                    try
                    {
                        // Each execution reads the flag from the shared Context and passes a fresh
                        // Guid string, so every attempt carries its own identifier.
                        retryPolicy.Execute(ct =>
                        {
                            var isLastException = false;

                            if (ct.ContainsKey(cIsLastException) == true)
                            {
                                isLastException = true;
                            }

                            OriginateConversation(context, mediaServer, agent, employee, agentId, hostIPToUse, messageToResult, agentDestinationId, Guid.NewGuid().ToString(), isLastException);
                        }, new Context());
                    }
                    catch (Exception ex)
                    {
                        // When the retries are exhausted, the last exception is logged here and no
                        // response is sent from this method.
                        Logger.Log(ex);
                    }
                }
                else
                {
                    try
                    {
                        // With no retries configured, the single attempt is also the last one, so
                        // it is passed true.
                        OriginateConversation(context, mediaServer, agent, employee, agentId, hostIPToUse, messageToResult, agentDestinationId, Guid.NewGuid().ToString(), true);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0}\n{1}", ex.Message, ex.StackTrace);
                // The reply echoes the message's CorrelationId and MessageID. TimedOut is true
                // only when the caught exception is a System.TimeoutException.
                context.Respond(new OriginateConversationResponse(message.CorrelationId, message.MessageID, global::Elderix.Routing.Workflow.Common.Telephony.OriginateResponseReason.Unknown)
                {
                    TimedOut = ex is System.TimeoutException,
                    Exception = ex
                });
            }
        }
    }
}
