/*
 * Routes a call that reaches a flow control point according to what its destination resolves to. A
 * call whose destination is a native phone with a matching queue enters that queue's workflow. A
 * call whose destination is a workflow runs the inbound workflow configured for the media. Every
 * other destination, including a native phone with no queue, gets an outbound call carrying the
 * caller name, ANI and the record's exported variables.
 */
using MassTransit;
using Elderix.Routing.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elderix.Routing.Workflow.Common.Variable;


namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    /// <summary>
    /// Media Provider will provider the layer to interact with the flows from the real back end.
    /// </summary>
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions, 
        Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context,
        Consumes<Dtmf>.All       
    {
        public async Task HandleAtV2FlowControlPointAsync(IMediaRecord mediaRecord, string destination)
        {

            IAcdConversation conv = mConversationMgr.GetConversation(mediaRecord, false);
            // With no conversation the method returns before any branch runs, even though the two
            // workflow branches never use it.
            if (conv == null)
            {
                return;
            }
            Guid mediaId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);
            QueueBase queue = mConfigProvider.GetQueueBasedOnDialable(destination, mediaId);
            DeviceTypes deviceType;
            // Only the out device type is used; the returned address is discarded.
            GetFreeSwitchDestinationAddress(mediaRecord, destination, out deviceType, true, false);
            // A native phone destination with no matching queue skips this branch and, not being a
            // workflow, falls through to the outbound call.
            if (deviceType == DeviceTypes.NativePhone && queue != null)
            {
                WorkflowApplication workflowApplication = null;
                await mWorkflowProvider.RunInqueueWorkflow(mediaRecord, queue.ID, out workflowApplication, new object[] { this });
            }
            else if (deviceType == DeviceTypes.Workflow)
            {
                // The as cast yields null when the configured workflow is not a Callflow, which is
                // then logged as critical like a missing one.
                var inboundWorkflow = mConfigProvider.GetInboundWorkflowFromMediaServer(mediaId, true) as jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow;
                if (inboundWorkflow != null)
                {
                    var executingWorkflow = new ExecutingWorkflow(inboundWorkflow);                    
                    await mWorkflowProvider.RunWorkflow(mediaRecord, executingWorkflow, new object[] { this });
                }
                else
                {
                    Logger.Log(this, Level.Critical, "Could not find workflow for mediaID [{0}]", mediaId);
                }
            }
            else
            {
                Logger.Log(this, Level.Info, "Callback interflows to [{0}]", destination);
                var custData = mediaRecord.GetVariableData<List<string>>("VariablesToExport");

                // The exported variable list is read here and passed on unchanged.
                await conv.VoiceActions.MakeCall(mediaRecord, destination, false, 60000, mediaRecord.GetVariableData<string>(SystemVariableConstants.CallerName), mediaRecord.GetVariableData<string>(SystemVariableConstants.Ani), true, custData, false);
            }
        }
    }
}
