/*
 * Offers a conversation through the conversation router's OfferToAgentGroup with pushing always
 * forced on. It adds a designer warning when the no-overflow and overflow-on-logout settings are
 * both set.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel.Design.Serialization;
using System.Xaml;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;

namespace Elderix.Routing.Workflow.Activities.Inqueue
{
    /// <summary>
    /// This activity's purpose in life is strictly to offer conversations to a preferred agent, 
    /// and do nothing else (i.e. a 1:1 copy of the <see cref="OfferToAgentGroupActivity"/>, only it doesn't allow you
    /// to specify options to send to a group.
    /// </summary>
    public class OfferToPreferredAgentActivity : OfferToAgentGroupBase
    {
        /// <summary>
        /// Backing field passed as the last argument of the router's OfferToAgentGroup call.
        /// </summary>
        protected Boolean mOnlyOfferToAgentsAnsweringForThisQueue;

        /// <summary>
        /// Passed to the router as its overflow-when-logged-out flag. Setting it together with
        /// mDoNotAllowOverflow only raises a warning.
        /// </summary>
        [Browsable(true)]
        [Category("Properties")]
        [GlobalizedProperty("OverflowWhenPreferredAgentLoggedOut", Description = "OverflowWhenPreferredAgentLoggedOutDesc", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public Boolean OverflowWhenAgentsLoggedOut { get; set; }


        [Browsable(true)]
        [Category("Properties")]
        [GlobalizedProperty("OnlyOfferToAgentsAnsweringForThisQueue", Description = "OnlyOfferToAgentsAnsweringForThisQueueDesc", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public Boolean OnlyOfferToAgentsAnsweringForThisQueue
        {
            get { return this.mOnlyOfferToAgentsAnsweringForThisQueue; }
            set { this.mOnlyOfferToAgentsAnsweringForThisQueue = value; }
        }


        /// <summary>
        /// Base validation runs first, then this adds its own check.
        /// </summary>
        protected override void Validate(NativeActivityMetadata aMetadata)
        {
            base.Validate(aMetadata);
            // Both settings can be saved together. This is a warning, not an error, so validation
            // still passes.
            if (mDoNotAllowOverflow && OverflowWhenAgentsLoggedOut)
            {
                CacheWarning(aMetadata, Resources.DoNotOverflow_OverflowOnPreferredAgentNotLoggedIn);
            }
        }

        protected override void OfferToAgentGroup(NativeActivityContext context)
        {
            var router = context.GetExtension<IConversationRouterExtension>();
            // The field is overwritten on every run, so any value set beforehand never reaches the
            // router.
            mPushItemsToAgents = true; //we always push to agents now
            // The media record and the Queue argument are read from the context. The remaining
            // values come from base fields and this activity's properties.
            router.OfferToAgentGroup(context.WorkflowInstanceId, context.ActivityInstanceId, MediaRecord.Get(context), Queue.Get(context), mAnsweringAgentGroup, mPushItemsToAgents, OverflowWhenAgentsLoggedOut, OverflowTime,
                                     mDoNotAllowOverflow, mOnlyOfferToAgentsAnsweringForThisQueue);
        }
    }
}
