/*
 * Writes a value into the media record variable identified by a GUID. When that GUID is the one
 * mapped to the case ID, it also publishes an UpdateCaseNumber message on the workflow's
 * IServiceBus extension. Both the GUID and the value come from workflow arguments bound in
 * CacheMetadata.
 */
using System;
using System.Activities;
using jaltaRen.Framework.Common;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Server.Messaging;
using MassTransit;
using System.Activities.Validation;
using Elderix.Routing.Workflow.Common;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public sealed class SetVariableActivity : RoutingActivity
    {
        public InArgument<Guid> Variable { get; set; }
        public InArgument<object> Value { get; set; }

        public SetVariableActivity()
        {
            IsAsync = false;
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // Binding registers each argument with the runtime so that Get(context) can read it in
            // Execute.
            BindArgument(metadata, new RuntimeArgument("Variable", typeof(Guid), ArgumentDirection.In), Variable);
            BindArgument(metadata, new RuntimeArgument("Value", typeof(object), ArgumentDirection.In), Value);
        }


        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context); // Must call Base Class Execute first
            
            var mediaRecord = MediaRecord.Get(context);
            // The variable is written before the case-ID check, so it is updated whether or not a
            // message is published.
            mediaRecord.UpdateVariableData(Variable.Get(context), Value.Get(context));
            // The case-ID GUID is looked up in CallVariableMapping by the CaseId name and compared
            // with the target variable.
            if (Variable.Get(context) == SystemVariableConstants.CallVariableMapping[SystemVariableConstants.CaseId])
            {
                // The bus comes from the extensions registered with the workflow host.
                var bus = context.GetExtension<IServiceBus>();
                // The message is keyed by the call ID, falling back to the global call ID when the
                // call ID is null. A null Value is published as a null case number.
                var message = new UpdateCaseNumber(
                    (mediaRecord.GetVariableData<string>(SystemVariableConstants.CallID) ??
                     mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId)), Value.Get(context)?.ToString(), context.WorkflowInstanceId);
                // The published message also carries the workflow instance ID alongside the call
                // key and case number.
                bus.Publish(message);
            }
        }
    }
}
