/*
 * Defines how the designer shows and builds a listen activity. Its one customized property,
 * SilenceDuration, is edited with a shared hours-minutes-seconds time span template, and no preset
 * configurations are registered. Create returns an activity whose MediaRecord is bound to the
 * workflow variable named MediaRecord and whose display name is set by the shared helper.
 * ShowInToolbox decides from three designer requirements in the editing context whether the
 * activity is offered in the toolbox.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Microsoft.VisualBasic.Activities;
using System.Reflection;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Common.Media;
using System.Windows;
using System.Activities.Presentation;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Toolbox;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    public sealed class ListenDefinition : ActivityDefinition<ListenActivity>
    {
        #region Properties

        /// <summary>
        /// Reflection handle for the edited property; it must be declared above
        /// mPropertyGridSettings, because static initializers run in textual order.
        /// </summary>
        private static readonly PropertyInfo SilenceDuration = typeof(ListenActivity).GetProperty("SilenceDuration");

        #endregion

        #region Setup

        /// <summary>
        /// The template is fetched by the key "TimeSpanEditor_HHMMSS". If the resource is not a
        /// DataTemplate, the as-cast passes null to the settings.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            { SilenceDuration, new ObjectEditorSettings(SilenceDuration, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate) }
        };

        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
            
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        public override System.Activities.Activity Create(DependencyObject target)
        {
            ListenActivity transfer = new ListenActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
            };

            ActivityDefinitionHelper.SetDisplayName(target, transfer);
            return transfer;
        }

        public override bool ShowInToolbox(EditingContext context)
        {
            // Reads the platform, workflow type and toolbox visibility that the designer host
            // placed in the editing context's items.
            PlatformType platformType = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            InternalToolboxItemVisibility visibility = context.Items.GetValue<WorkflowDesignerRequirement<InternalToolboxItemVisibility>>().DataSource;

            // Voice is the only supported workflow type.
            var supportedWorkflowTypes = new[] { WorkflowType.Voice };
            // Asterisk and Elderix apply the same rule: the activity shows only for a Voice
            // workflow with Internal visibility. For example, Elderix with Voice and Internal
            // returns true, while Elderix with Voice and any other visibility returns false. Any
            // other platform reaches the final return false.
            switch(platformType)
            {
                case PlatformType.Asterisk:
                    return supportedWorkflowTypes.Contains(workflowType) && visibility == InternalToolboxItemVisibility.Internal;

                case PlatformType.Elderix:
                    return supportedWorkflowTypes.Contains(workflowType) && visibility == InternalToolboxItemVisibility.Internal;
            }

            return false;
        }
        #endregion
    }
}
