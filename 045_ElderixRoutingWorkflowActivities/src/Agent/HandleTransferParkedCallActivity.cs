/*
 * Checks that the config provider extension is present and logs that the parked caller was
 * transferred; Execute itself issues no voice action. A missing config provider raises an
 * InvalidOperationException, which the general catch logs, so the activity does not fault either
 * way.
 */
namespace Elderix.Routing.Workflow.Activities.Agent
{
    using System;
    using System.Activities;
    using global::Elderix.Routing.Workflow.Activities.Base;
using global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using global::Elderix.Routing.Workflow.Activities.Properties;
    using global::Elderix.Routing.Workflow.Common.Media;

    public sealed class HandleTransferParkedCallActivity : ReportableActivity
    {
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // Makes the host supply IVoiceActions; Execute fetches it before calling the base
            // Execute.
            metadata.RequireExtension<IVoiceActions>();
        }

        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                // get the extension
                var voiceActionProvider = context.GetExtension<IVoiceActions>();
                base.Execute(context);
                var mediaRecord = MediaRecord.Get<IMediaRecord>(context);
                var configProvider = context.GetExtension<global::Elderix.Routing.Common.Configuration.IConfigProvider>();

                // The only condition checked is that the extension exists; when it does, the
                // method just logs the success message.
                if (configProvider != null)
                {
                    Log(context, "HandleTransferParkedCallActivity.Execute - Transfer parked caller successful.");   
                }
                else
                {
                    // The general handler below catches this and logs it through Logger instead of
                    // faulting.
                    throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
                }
            }
            catch (MediaProviderCallAbandonedException)
            {
                Log(context, "HandleTransferParkedCallActivity.Execute - Failed to transfer parked caller.");
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, ex);
            }
        }
    }
}
