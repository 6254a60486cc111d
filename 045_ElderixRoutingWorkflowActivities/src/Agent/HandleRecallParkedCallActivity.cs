/*
 * Sends the parked call in the media record back to the employee chosen by the EmployeeGuid
 * argument. It does this with a blind transfer to the SIP address that the config provider's
 * entity cache holds for that employee. The transfer task is waited on, so the activity does not
 * finish until the provider responds. Every failure, including a missing config provider, is
 * caught and logged.
 */
namespace Elderix.Routing.Workflow.Activities.Agent
{
    using System;
    using System.Activities;
    using global::Elderix.Routing.Workflow.Activities.Base;
using global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using global::Elderix.Routing.Workflow.Activities.Properties;
    using global::Elderix.Routing.Workflow.Common.Media;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Framework.Common.Logging;

    public sealed class HandleRecallParkedCallActivity : ReportableActivity
    {
        public InArgument<Guid> EmployeeGuid { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // Declares that the host must supply IVoiceActions; Execute fetches it even before
            // calling the base Execute.
            metadata.RequireExtension<IVoiceActions>();

            var employeeGuidArg = new RuntimeArgument("EmployeeGuid", typeof(Guid), ArgumentDirection.In);
            metadata.Bind(EmployeeGuid, employeeGuidArg);
            metadata.AddArgument(employeeGuidArg);
        }

        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                var voiceActionProvider = context.GetExtension<IVoiceActions>();
                base.Execute(context);
                var mediaRecord = MediaRecord.Get<IMediaRecord>(context);
                var configProvider = context.GetExtension<global::Elderix.Routing.Common.Configuration.IConfigProvider>();

                if (configProvider != null)
                {
                    // The employee and SIP address are resolved before any transfer is requested;
                    // the target is whatever address GetSipAddress returns.
                    var employee = configProvider.GetEmployeeById(EmployeeGuid.Get(context));
                    var sEmployeeSipUrl = configProvider.EntityCache.GetSipAddress(employee);
                    Log(context, "HandleRecallParkedCallActivity.Execute - Attempting to recall.");

                    // A blind transfer with 15000 and eight boolean flags passed as given; the
                    // returned task is waited on directly below.
                    var task = voiceActionProvider.Transfer(mediaRecord, TransferTypes.Blind, sEmployeeSipUrl, false, false, 15000, false, false, false, false);
                    task.Wait(); // Must Wait
                }
                else
                {
                    // The general handler below catches this throw, so a missing provider ends as
                    // a logged error, not a fault.
                    throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
                }
            }
            catch (MediaProviderCallAbandonedException)
            {
                Log(context, "HandleRecallParkedCallActivity.Execute - Failed to recall.");
            }
            catch (Exception ex)
            {
                // Task.Wait wraps failures in an AggregateException; unwrapping logs the first
                // inner exception instead of the wrapper.
                var exception = ex is AggregateException ? ex.InnerException : ex;
                Logger.Log(this, exception);
            }
        }
    }
}
