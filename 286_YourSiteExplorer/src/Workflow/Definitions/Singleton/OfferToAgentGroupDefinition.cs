/*
 * Defines how the workflow designer creates, edits and offers menu entries for an
 * offer-to-agent-group activity. Reflection handles for six activity properties key two static
 * tables. The first maps each property to a property-grid editor template. The second maps the
 * answering agent group to a browse dialog that lists only agent groups enabled for the media of
 * the workflow being edited. Create builds a new activity with preset times and four named
 * branches: the interval branch and the nested offer's failure branch both jump back to the new
 * activity, and the completed branch terminates.
 */
using Csla;
using Csla.Core;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inqueue;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Pages;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    public sealed class OfferToAgentGroupDefinition : ActivityDefinition<OfferToAgentGroupActivity>
    {
        /// <summary>
        /// Properties are looked up by name, so GetProperty returns null if a name no longer
        /// matches, and adding that null key to the dictionaries below throws while the type
        /// initializes.
        /// </summary>
        static readonly PropertyInfo mAnsweringAgentGroup = typeof(OfferToAgentGroupActivity).GetProperty("AnsweringAgentGroup");
        static readonly PropertyInfo mOverflowTime = typeof(OfferToAgentGroupActivity).GetProperty("OverflowTime");
        static readonly PropertyInfo mIntervalTime = typeof(OfferToAgentGroupActivity).GetProperty("IntervalTime");
        static readonly PropertyInfo mPushItemsToAgents = typeof(OfferToAgentGroupActivity).GetProperty("PushItemsToAgents");
        static readonly PropertyInfo mOverflowWhenAgentsLoggedOut = typeof(OfferToAgentGroupActivity).GetProperty("OverflowWhenAgentsLoggedOut");
        static readonly PropertyInfo mDoNotAllowOverflow = typeof(OfferToAgentGroupActivity).GetProperty("DoNotAllowOverflow");

        /// <summary>
        /// Both time spans share the hours-minutes-seconds editor and the three booleans share the
        /// checkbox template; the `as` cast gives a null template if a resource is not a
        /// DataTemplate.
        /// </summary>
        static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            { mAnsweringAgentGroup, new ObjectEditorSettings(mAnsweringAgentGroup, ActivityDefinitionHelper.EditorSource["QueueAgentGroupLookup"] as DataTemplate) },
            { mOverflowTime, new ObjectEditorSettings(mOverflowTime, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate) },
            { mIntervalTime, new ObjectEditorSettings(mIntervalTime, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate) },
            { mPushItemsToAgents, new ObjectEditorSettings(mPushItemsToAgents, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) },
            { mOverflowWhenAgentsLoggedOut, new ObjectEditorSettings(mOverflowWhenAgentsLoggedOut, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) },
            { mDoNotAllowOverflow, new ObjectEditorSettings(mDoNotAllowOverflow, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) }
        };

        /// <summary>
        /// Turns the workflow's media type into a filter that keeps only agent groups enabled for
        /// that media; for example, TrafficFlowSms yields IsEnabledForSMS equal to true.
        /// </summary>
        static WhereInfo GetAgentGroupTypeWhereInfo(WorkflowType type)
        {
            switch (type)
            {
                case WorkflowType.TrafficFlowEmailVoicemail:
                    return new WhereInfo(AgentGroup.Properties.IsEnabledForEmail, true);
                case WorkflowType.TrafficFlowChatOpenMedia:
                    return new WhereInfo(AgentGroup.Properties.IsEnabledForChat, true);
                case WorkflowType.TrafficFlowOpenMedia:
                    return new WhereInfo(AgentGroup.Properties.IsEnabledForOpenMedia, true);
                case WorkflowType.TrafficFlowSms:
                    return new WhereInfo(AgentGroup.Properties.IsEnabledForSMS, true);
                case WorkflowType.TrafficFlowVoice:
                    return new WhereInfo(AgentGroup.Properties.IsEnabledForVoice, true);
                // Any other workflow type throws, so the agent group dialog cannot open for it.
                default:
                    throw new ArgumentException("WorkflowType is invalid for GetAgentGroupTypeWhereInfo method");
            }
        }

        /// <summary>
        /// The callback receives the model property being edited and writes the chosen group's ID
        /// into it.
        /// </summary>
        static readonly PropertyConfiguration mSelectAgentGroup = new PropertyConfiguration(mAnsweringAgentGroup, "AnsweringAgentGroup", mp =>
        {
            using (var dialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectAgentGroupTitle, new[] { AgentGroup.Properties.Name.Name, AgentGroup.Properties.Reporting.Name }, true, true, new AgentGroupPage()))
            {
                // Walks from the property's parent to the model root and reads the workflow type
                // from the canvas there; if the root's value is not a WorkflowCanvasBase, the cast
                // gives null and reading Type throws.
                var agentGroupWhere = GetAgentGroupTypeWhereInfo(((mp.Parent.Root.Content.ComputedValue as SequenceActivity) as WorkflowCanvasBase).Type);
                dialog.SetDataSource<AgentGroupCollection, AgentGroup>(Entity<AgentGroup>.New(), new List<WhereInfo> { agentGroupWhere });
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                // Single selection means GetSelectedRecord yields one group, which is cast to
                // AgentGroup below.
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                // Only an OK result changes the property; cancelling leaves the previous agent
                // group in place.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    mp.SetValue(((AgentGroup)dialog.GetSelectedRecord()).ID);
            }
        });

        /// <summary>
        /// Only AnsweringAgentGroup gets a custom configuration, stored under the default key that
        /// the context menu item also names.
        /// </summary>
        static readonly Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            { mAnsweringAgentGroup, new Dictionary<string, PropertyConfiguration> { { PropertyConfiguration.DefaultConfigKey, mSelectAgentGroup } } }
        };

        /// <summary>
        /// Both overrides return the same static dictionaries, so every instance of this definition
        /// shares them.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings { get { return mPropertyGridSettings; } }
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings { get { return mPropertyConfigSettings; } }

        /// <summary>
        /// The target is expected to be a WorkflowViewElement, whose designer context supplies the
        /// platform type.
        /// </summary>
        public override System.Activities.Activity Create(DependencyObject target)
        {
            var platform = ActivityDefinitionHelper.GetPlatformType((target as System.Activities.Presentation.WorkflowViewElement).Context);
            // New activities start with one-hour interval and overflow times and push items to
            // agents, and each branch gets its own display name.
            var root = new OfferToAgentGroupActivity
            {
                IntervalTime = TimeSpan.FromHours(1),
                OverflowTime = TimeSpan.FromHours(1),
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
                DisplayName = Properties.Resources.OfferToAgentGroupDisplayName,
                PushItemsToAgents = true,
                TimeoutBranch = new ActivityAction { Handler = new Branch { DisplayName = Properties.Resources.BranchOverflowed_DisplayName } },
                SuccessBranch = new ActivityAction { Handler = new Branch { DisplayName = Properties.Resources.BranchOfferToAgentDisplayName } },
                IntervalBranch = new ActivityAction { Handler = new Branch { DisplayName = Properties.Resources.BranchIntervalDisplayName } },
                CompletedBranch = new ActivityAction { Handler = new Branch { DisplayName = Properties.Resources.BranchCompleted_DisplayName } }
            };

            // The interval branch loops back to this activity, and the completed branch ends the
            // workflow through a terminate step.
            ActivityDefinitionHelper.SetDisplayName(target, root);
            (root.IntervalBranch.Handler as Branch).Activities.Add(GoToDefinition.GoTo(target, root));
            (root.CompletedBranch.Handler as Branch).Activities.Add(new TerminateDefinition().Create(target));
            // The nested offer's requeue time depends on the platform: 2 minutes for OpenMedia, 30
            // seconds for Email, and 15 minutes for any other platform.
            var newOfferActivity = new OfferToAgentDefinition().Create(target);
            if (platform == PlatformType.OpenMedia)
            {
                ((OfferToAgentActivity)newOfferActivity).RequeueTime = TimeSpan.FromMinutes(2);
            }
            else if (platform == PlatformType.Email)
            {
                ((OfferToAgentActivity)newOfferActivity).RequeueTime = TimeSpan.FromSeconds(30);
            }else
            {
                ((OfferToAgentActivity)newOfferActivity).RequeueTime = TimeSpan.FromMinutes(15);
            }
            (((OfferToAgentActivity)newOfferActivity).FailureBranch.Handler as Branch).Activities.Add(GoToDefinition.GoTo(target, root));
            (root.SuccessBranch.Handler as Branch).Activities.Add(newOfferActivity);
            // The returned activity already holds all of its nested steps.
            return root;
        }

        /// <summary>
        /// The single menu entry uses the same property name and default key as the configuration
        /// table, so choosing it opens the agent group dialog.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            return new List<IDynamicObject>
            {
                new ModelPropertyMenuItem("AnsweringAgentGroup", PropertyConfiguration.DefaultConfigKey) { Header = Properties.Resources.AgentGroup }
            };
        }
    }
}
