/*
 * Supplies the workflow designer with a default preferred-agent offer activity and the
 * property-grid editors for it. Create builds the outer activity with one-hour overflow and
 * interval times and four named branches. It adds a GoTo back to the outer activity in the
 * interval branch and a terminate in the completed branch. It then builds a nested offer-to-agent
 * activity, sets its requeue time by platform, and sends its failure branch back to the outer
 * activity through another GoTo. The nested activity goes into the success branch. The editor
 * settings are static and shared by every instance of this definition.
 */
namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Activities;
    using System.Activities.Presentation;
    using Elderix.Routing.Workflow.Activities.Inqueue;
    using Elderix.Routing.Workflow.Activities.Base;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;

    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

    [ToolboxHint(ToolboxCategory, "Work-group-icon")]
    public class OfferToPreferredAgentDefinition : ActivityDefinition<OfferToPreferredAgentActivity>
    {
        /// <summary>
        /// Each PropertyInfo is looked up once, by name, through reflection on
        /// OfferToAgentGroupActivity. A name that matches no property gives null, and a null key
        /// makes the dictionary initializer below throw when the type is first used.
        /// </summary>
        private static PropertyInfo mOverflowTime = typeof(OfferToAgentGroupActivity).GetProperty(@"OverflowTime");

        private static PropertyInfo mIntervalTime = typeof(OfferToAgentGroupActivity).GetProperty(@"IntervalTime");

        private static readonly PropertyInfo mOverflowWhenAgentsLoggedOut = typeof(OfferToAgentGroupActivity).GetProperty("OverflowWhenAgentsLoggedOut");

        private static readonly PropertyInfo mDoNotAllowOverflow = typeof(OfferToAgentGroupActivity).GetProperty("DoNotAllowOverflow");

        /// <summary>
        /// Unlike the fields above, this property is read from OfferToPreferredAgentActivity
        /// itself.
        /// </summary>
        private static PropertyInfo mOnlyOfferToAgentsAnsweringForThisQueue = typeof(OfferToPreferredAgentActivity).GetProperty("OnlyOfferToAgentsAnsweringForThisQueue");

        /// <summary>
        /// Maps each property to the editor template found under its key in the shared editor
        /// source: time spans get a text box and flags get a check box. The `as` cast yields a null
        /// template if the resource is not a DataTemplate.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            { mOverflowTime, new ObjectEditorSettings(mOverflowTime, ActivityDefinitionHelper.EditorSource["TimeSpanTextBox"] as System.Windows.DataTemplate)},
            { mIntervalTime, new ObjectEditorSettings(mIntervalTime, ActivityDefinitionHelper.EditorSource["TimeSpanTextBox"] as System.Windows.DataTemplate)},
            { mOverflowWhenAgentsLoggedOut, new ObjectEditorSettings(mOverflowWhenAgentsLoggedOut, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as System.Windows.DataTemplate) },
            { mDoNotAllowOverflow, new ObjectEditorSettings(mDoNotAllowOverflow, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as System.Windows.DataTemplate) },
            { mOnlyOfferToAgentsAnsweringForThisQueue, new ObjectEditorSettings(mOnlyOfferToAgentsAnsweringForThisQueue, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as System.Windows.DataTemplate) },
        };

        /// <summary>
        /// Returns the static dictionary itself, so any change a caller makes is seen by every
        /// instance.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        public override Activity Create(System.Windows.DependencyObject target)
        {
            // Requires target to be a WorkflowViewElement: any other object makes the cast null
            // and reading Context throws.
            PlatformType platformType = ActivityDefinitionHelper.GetPlatformType((target as WorkflowViewElement).Context);

            OfferToPreferredAgentActivity offerToPreferredAgentActivity = new OfferToPreferredAgentActivity
            {
                OverflowTime = System.TimeSpan.FromHours(1),
                IntervalTime = System.TimeSpan.FromHours(1),

                MediaRecord = new Microsoft.VisualBasic.Activities.VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
                TimeoutBranch = new ActivityAction { Handler = new Branch { DisplayName = Properties.Resources.BranchOverflowed_DisplayName } },
                SuccessBranch = new ActivityAction { Handler = new Branch { DisplayName = Properties.Resources.BranchOfferToAgentDisplayName } },
                IntervalBranch = new ActivityAction { Handler = new Branch { DisplayName = Properties.Resources.BranchIntervalDisplayName } },
                CompletedBranch = new ActivityAction { Handler = new Branch { DisplayName = Properties.Resources.BranchCompleted_DisplayName } },
            };

            // The display name is set before the branches are filled, so the GoTo calls below
            // receive an already named activity.
            ActivityDefinitionHelper.SetDisplayName(target, offerToPreferredAgentActivity);

            ((offerToPreferredAgentActivity.IntervalBranch.Handler as Branch).Activities as ICollection<Activity>).Add(GoToDefinition.GoTo(target, offerToPreferredAgentActivity));
            ((offerToPreferredAgentActivity.CompletedBranch.Handler as Branch).Activities as ICollection<Activity>).Add(new TerminateDefinition().Create(target));

            // Each Create call builds a fresh nested offer-to-agent activity. Its requeue time is
            // 30 seconds on Linux and 15 minutes on any other platform.
            Activity offerToPreferredAgentDefinition = new OfferToAgentDefinition().Create(target);                                                                                        

            (offerToPreferredAgentDefinition as OfferToAgentActivity).RequeueTime = platformType == jaltaRen.Configuration.BusinessObjects.IntelligentQueue.PlatformType.Linux ? System.TimeSpan.FromSeconds(30) : System.TimeSpan.FromMinutes(15);

            ((((offerToPreferredAgentDefinition as OfferToAgentActivity).FailureBranch.Handler as Branch).Activities as ICollection<Activity>)).Add(GoToDefinition.GoTo(target, offerToPreferredAgentActivity));
            ((((((offerToPreferredAgentActivity as OfferToPreferredAgentActivity).SuccessBranch.Handler) as Branch).Activities) as ICollection<Activity>)).Add(offerToPreferredAgentDefinition);

            // The nested activity is reachable only through the outer activity's success branch.
            return offerToPreferredAgentActivity;
        }
    }
}
