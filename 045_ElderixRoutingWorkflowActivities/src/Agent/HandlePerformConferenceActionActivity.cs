/*
 * Applies a conference action, given as a ConferenceActionType, to one named conference member on
 * the call in the media record. CacheMetadata registers both inputs as runtime arguments, so
 * Execute can read them from the context. The action is sent only when the voice action provider
 * also implements IFreeSwitchActions; otherwise a message is logged. Any exception is logged
 * instead of faulting the activity.
 */
namespace Elderix.Routing.Workflow.Activities.Agent
{
    using System;
    using System.Activities;
    using global::Elderix.Routing.Workflow.Activities.Base;
    using global::Elderix.Routing.Workflow.Activities.Properties;
    using global::Elderix.Routing.Workflow.Common;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.Telephony;
    using jaltaRen.Framework.Common.Logging;

    /// <summary>
    /// Perform Conference Action for the specified conference member.
    /// </summary>
    public sealed class HandlePerformConferenceActionActivity : ReportableActivity
    {
        /// <summary>
        /// Conference member for actions.
        /// </summary>
        public InArgument<string> ConferenceMember { get; set; }

        /// <summary>
        /// Gets or sets the conference action to perform.
        /// </summary>
        public InArgument<ConferenceActionType> ConferenceAction { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // Declares that the host must supply an IVoiceActions extension, which Execute later
            // fetches with GetExtension.
            metadata.RequireExtension<IVoiceActions>();

            var conferenceMemberArgument = new System.Activities.RuntimeArgument("ConferenceMember", typeof(string), ArgumentDirection.In);
            // Binding links the public InArgument to a named runtime argument, so
            // ConferenceMember.Get(context) returns the value the workflow passes in.
            metadata.Bind(this.ConferenceMember, conferenceMemberArgument);
            metadata.AddArgument(conferenceMemberArgument);

            var conferenceActionArgument = new System.Activities.RuntimeArgument("ConferenceAction", typeof(ConferenceActionType), ArgumentDirection.In);
            metadata.Bind(this.ConferenceAction, conferenceActionArgument);
            metadata.AddArgument(conferenceActionArgument);
        }

        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                base.Execute(context);
                var voiceActionProvider = context.GetExtension<IVoiceActions>();
                var mediaRecord = this.MediaRecord.Get<IMediaRecord>(context);
                var conferenceMember = this.ConferenceMember.Get(context);
                var conferenceAction = this.ConferenceAction.Get(context);

                // Only providers that also implement IFreeSwitchActions expose
                // PerformConferenceAction; the last argument is passed as null.
                if (voiceActionProvider is IFreeSwitchActions)
                {
                    (voiceActionProvider as IFreeSwitchActions).PerformConferenceAction(mediaRecord, conferenceAction, conferenceMember, null);
                }
                else
                {
                    Log(context, string.Format("{0} - Cannot perform conference actions.  Actions is of type FreeSwitch Actions.", this));
                }
            }
            catch (Exception ex)
            {
                // Because every exception is caught and logged under this activity, Execute
                // returns normally even when the action fails.
                Logger.Log(this, ex);
            }
        }
    }
}
