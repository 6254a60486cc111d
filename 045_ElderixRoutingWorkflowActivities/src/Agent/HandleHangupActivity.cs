/*
 * When an agent's workflow terminates, this finds the agent whose ID is stored in the call's media
 * record. If that agent's media server is a workflow media server, it starts the response routing
 * workflow configured on that server for the same media record. Any lookup that finds nothing ends
 * the method without error, and an invalid workflow file path is logged as an error. The closing
 * log line sits in a finally block, so it is written even when a lookup throws.
 */
using System;
using System.Activities;
using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    public class HandleHangupActivity : TerminateActivity
    {
        /// <summary>
        /// Adds nothing to the base begin step; the context, callback and state pass through
        /// unchanged.
        /// </summary>
        protected override System.IAsyncResult BeginExecute(NativeActivityContext context, System.AsyncCallback callback, object state)
        {
            return base.BeginExecute(context, callback, state);
        }

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);
            Logger.Log(this, Level.Info, "Agent Workflow terminating");
            // This read is outside the try, so a failure here skips the closing "terminated" log.
            var mediaRecord = MediaRecord.Get(context);

            try
            {
                var workflowProvider = context.GetExtension<IWorkflowProvider>();
                var configProvider = context.GetExtension<IConfigProvider>();
                var alarmProvider = context.GetExtension<IAlarmProvider>();
                // The agent ID variable is read again for each agent compared; with no match,
                // agent stays null and nothing further runs.
                var agent = configProvider.Agents.Query(q => q.FirstOrDefault(a => a.ID == mediaRecord.GetVariableData<Guid>("<<AgentId>>")));
                if (agent != null)
                {
                    Logger.Log(this, Level.Info, "Agent Workflow terminating ->for Agent {0}", agent.Name);
                    var ms = agent.GetMediaServer();
                    if (ms is jaltaRen.Configuration.BusinessObjects.MediaServers.IWorkFlowMediaServer)
                    {
                        // The response workflow is found by the media server's
                        // ResponseRoutingWorkflowRefID, not by anything on the agent.
                        var worfklow = configProvider.Workflows.Query(cfs => cfs.FirstOrDefault(cf => cf.ID == (ms as jaltaRen.Configuration.BusinessObjects.MediaServers.IWorkFlowMediaServer).ResponseRoutingWorkflowRefID));
                        if (worfklow != null)
                        {
                            var response = new ExecutingWorkflow(worfklow);
                            // The label passed to IsValidXamlPath is the workflow name plus
                            // "-Response WF", e.g. "Sales-Response WF", together with the alarm
                            // provider.
                            if (global::Elderix.Routing.Common.CommonHelper.IsValidXamlPath(response.FilePath, string.Format("{0}-Response WF", worfklow.Name), alarmProvider))
                            {
                                Logger.Log(this, Level.Info, "Running Response workflow {0} for Media Server {1}", response, ms.Name);
                                // The returned task is not waited on; LogExceptions is chained
                                // onto it, so this method can return while the response workflow
                                // is still running.
                                workflowProvider.RunWorkflow(mediaRecord, response).LogExceptions();
                            }
                            else
                            {
                                Logger.Log(this, Level.Error, "Failed to Start Workflow - FilePath is Null or Empty - WorkflowRefId: [{0}].", worfklow.ID);
                            }
                        }
                    }
                }
            }
            finally
            {
                Logger.Log(this, Level.Info, "Agent Workflow terminated");
            }
        }
    }
}
