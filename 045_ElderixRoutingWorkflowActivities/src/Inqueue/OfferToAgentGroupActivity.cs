/*
 * Adds designer properties for the answering agent group and the push setting over fields kept in
 * OfferToAgentGroupBase, and reports a validation error when no group is chosen.
 */
using System;
using System.Activities;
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
    public class OfferToAgentGroupActivity : OfferToAgentGroupBase
    {


        [Browsable(true)]
        [Category("Properties")]
        [GlobalizedProperty("AnsweringAgentGroup", Description = "AnsweringAgentGroupDesc", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public Guid AnsweringAgentGroup
        {
            // Reads and writes the base class field directly, so base code that uses
            // mAnsweringAgentGroup sees the value set here.
            get { return mAnsweringAgentGroup; }
            set { mAnsweringAgentGroup = value; }
        }

        [Browsable(true)]
        [Category("Properties")]
        [GlobalizedProperty("PushItemsToAgents", Description = "PushItemsToAgentsDesc", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public Boolean PushItemsToAgents
        {
            // Stored in the base field mPushItemsToAgents, which the base class can read.
            get { return this.mPushItemsToAgents; }
            set { this.mPushItemsToAgents = value; }
        }



        protected override void Validate(NativeActivityMetadata aMetadata)
        {
            base.Validate(aMetadata);

            // Guid.Empty means no group was chosen. The error is tied to the AnsweringAgentGroup
            // property so it points at that property.
            if (AnsweringAgentGroup == Guid.Empty)
            {
                CacheError(aMetadata, GetType().GetProperty("AnsweringAgentGroup"), Resources.OfferToAgentGroupActivity_AnsweringGroup_Validation);
            }


        }



    }
}
