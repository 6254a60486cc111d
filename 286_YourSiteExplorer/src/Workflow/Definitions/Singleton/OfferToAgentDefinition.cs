/*
 * Builds the designer's definition of an OfferToAgentActivity, giving the requeue time an HH:MM:SS
 * editor in the property grid. Create assembles a new activity with named success and failure
 * branches. It picks the default requeue time from the workflow type found in the drop target's
 * designer context, and places a terminate activity in the success branch.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inqueue;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// The OfferToAgent Activity Definition.
    /// </summary>
    public sealed class OfferToAgentDefinition : ActivityDefinition<OfferToAgentActivity>
    {
        /// <summary>
        /// Reflected RequeueTime property, used as the key of its property grid editor.
        /// </summary>
        private static readonly PropertyInfo RequeueTime = typeof(OfferToAgentActivity).GetProperty("RequeueTime");

        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            { RequeueTime, new ObjectEditorSettings(RequeueTime, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate) }

        };

        /// <summary>
        /// Gets the activity pagepropertygrid settings.
        /// </summary>
        /// <value>
        /// The setting.
        /// </value>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        /// <summary>
        /// Creates the specified initial value.
        /// </summary>
        /// <param name ="target">The initial value.</param>
        /// <returns> OfferToAgent Activity </returns>
        public override Activity Create(DependencyObject target)
        {
            // Starts from a 15-minute requeue time, which the workflow type check below may
            // shorten; each branch is an ActivityAction whose handler is a Branch with a localized
            // display name.
            var activity = new OfferToAgentActivity
            {
                RequeueTime = TimeSpan.FromMinutes(15),
                MediaRecord = new Microsoft.VisualBasic.Activities.VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
                DisplayName = Resources.OfferToAgentDisplayName,
                FailureBranch = new System.Activities.ActivityAction
                {
                    Handler = new Branch
                        {
                            DisplayName = Resources.BranchFailure_DisplayName
                        }
                },
                SuccessBranch = new System.Activities.ActivityAction
                {
                    Handler = new Branch
                        {
                            DisplayName = Resources.BranchSuccess_DisplayName
                        }
                }
            };

            // The workflow type is read from the WorkflowDataSource item in the drop target's
            // designer context, so target has to be a WorkflowViewElement here.
            var type = (WorkflowType)(target as System.Activities.Presentation.WorkflowViewElement).Context.Items.GetValue<WorkflowDataSource>()["Type"];
            // Example: a Response workflow gets 2 minutes, a voice type gets 30 seconds, and any
            // other type keeps the 15 minutes.
            if (type == WorkflowType.Response)
            {
                activity.RequeueTime = TimeSpan.FromMinutes(2);
            }
            else if (type.IsVoice())
            {
                activity.RequeueTime = TimeSpan.FromSeconds(30);
            }

            (activity.SuccessBranch.Handler as Branch).Activities.Add(new TerminateDefinition().Create(target));

            // When returned, the success branch already holds the activity that
            // TerminateDefinition creates for the same target.
            return activity;
        }
    }
}
