/*
 * Describes the DTMF-press activity for the workflow designer. The DTMF property is edited in a
 * plain string text box, and no custom configuration actions are registered. Create binds the
 * media record expression and names the activity. ShowInToolbox shows it only in Inqueue workflows
 * whose internal toolbox items are visible, on either Windows or Linux.
 */
namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Linq;
    using System.Activities.Presentation;
    using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using Elderix.Routing.Workflow.Activities.Base;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
    using Elderix.Routing.Workflow.Presentation.Designer.Toolbox;
    
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;

    [ToolboxHint(ToolboxCategory, "PromptTouchtone")]
    public sealed class PressDTMFDefinition : ActivityDefinition<PressDTMFActivity>
    {
        /// <summary>
        /// Resolved once by name. A name that matches no property gives null, and a null key makes
        /// the dictionary initializer below throw.
        /// </summary>
        private static PropertyInfo DTMF = typeof(PressDTMFActivity).GetProperty("DTMF");

        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            { DTMF, new ObjectEditorSettings(DTMF, ActivityDefinitionHelper.EditorSource["StringTextBox"] as System.Windows.DataTemplate) },
        };

        /// <summary>
        /// Left empty, so this definition offers no extra edit actions or context-menu
        /// configurations for its properties.
        /// </summary>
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

        public override System.Activities.Activity Create(System.Windows.DependencyObject target)
        {
            // MediaRecord is a Visual Basic expression naming the workflow variable "MediaRecord".
            // It is resolved when the workflow runs, so that variable must be in scope wherever
            // the activity is dropped.
            PressDTMFActivity pressDTMFActivity = new PressDTMFActivity
            {
                MediaRecord = new Microsoft.VisualBasic.Activities.VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
            };

            ActivityDefinitionHelper.SetDisplayName(target, pressDTMFActivity);

            return pressDTMFActivity;
        }

        public override bool ShowInToolbox(EditingContext context)
        {
            // Each requirement is read from the editing context's items. The designer host is
            // expected to have published all three before the toolbox is built.
            PlatformType platform     = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            InternalToolboxItemVisibility designerVisibility = context.Items.GetValue<WorkflowDesignerRequirement<InternalToolboxItemVisibility>>().DataSource;

            // Both platform cases test the same thing, and any other platform value returns false.
            // For example, Linux with an Inqueue workflow and Visible returns true, while Windows
            // with an Attendant workflow returns false.
            switch (platform)
            {
                case jaltaRen.Configuration.BusinessObjects.IntelligentQueue.PlatformType.Windows:
                    return new[] { WorkflowType.Inqueue }.Contains(workflowType) && designerVisibility == InternalToolboxItemVisibility.Visible;

                case jaltaRen.Configuration.BusinessObjects.IntelligentQueue.PlatformType.Linux:
                    return new[] { WorkflowType.Inqueue }.Contains(workflowType) && designerVisibility == InternalToolboxItemVisibility.Visible;
            }
            return false;
        }
    }
}
