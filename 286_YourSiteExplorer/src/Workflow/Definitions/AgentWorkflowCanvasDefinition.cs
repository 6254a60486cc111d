/*
 * Tells the workflow designer how to edit and create an AgentWorkflowCanvas. Five reflected canvas
 * properties are paired with editor templates in a static property-grid map, and a second static
 * map is left empty. Create builds a canvas that is always of the Agent workflow type with
 * validation switched on. The static fields are built once, in declaration order, when the class
 * is first used, and every instance hands out the same two maps.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Attributes;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace YourSiteExplorer.Workflow.Definitions
{
    public class AgentWorkflowCanvasDefinition : ActivityDefinition<AgentWorkflowCanvas>
    {
        /// <summary>
        /// Each lookup matches the exact property name on AgentWorkflowCanvas. If a property is
        /// renamed, GetProperty returns null, and that null key makes the dictionary initializer
        /// below throw while the type is being initialized.
        /// </summary>
        private static PropertyInfo DisplayName = typeof(AgentWorkflowCanvas).GetProperty("DisplayName");
        private static PropertyInfo SystemName = typeof(AgentWorkflowCanvas).GetProperty("SystemName");
        private static PropertyInfo EnableValidationRule = typeof(AgentWorkflowCanvas).GetProperty("EnableValidationRule");
        private static PropertyInfo LastModifiedBy = typeof(AgentWorkflowCanvas).GetProperty("LastModifiedBy");
        private static PropertyInfo LastModifiedOn = typeof(AgentWorkflowCanvas).GetProperty("LastModifiedOn");
        /// <summary>
        /// This must stay below the PropertyInfo fields, because static initializers run in textual
        /// order and would otherwise read them while they are still null. Entries are added through
        /// Add, so a repeated key throws. Each template is fetched by key and cast with as, which
        /// yields null when the resource is not a DataTemplate. Type has no entry here, so it gets
        /// no editor from this map.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<PropertyInfo, ObjectEditorSettings>()
                {
                    { DisplayName, new ObjectEditorSettings(DisplayName, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate) },
                    { SystemName, new ObjectEditorSettings(SystemName, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate)},
                    { EnableValidationRule, new ObjectEditorSettings(EnableValidationRule, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) },
                    { LastModifiedBy, new ObjectEditorSettings(LastModifiedBy, ActivityDefinitionHelper.EditorSource["StringLabel"] as DataTemplate) },
                    { LastModifiedOn, new ObjectEditorSettings(LastModifiedOn, ActivityDefinitionHelper.EditorSource["StringLabel"] as DataTemplate) }
                };
        /// <summary>
        /// Left empty, so this definition supplies no extra configuration for any property.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
          new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
          {

          };


        /// <summary>
        /// Returns the shared static dictionary itself, not a copy, so any change made through it
        /// is seen by every instance.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        /// <summary>
        /// Ignores the context and always answers false.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            return false;
        }

        /// <summary>
        /// target is never read. The workflow type is fixed to Agent and validation starts enabled,
        /// so a new canvas does not depend on designer state.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var canvas = new AgentWorkflowCanvas
            {
                Type = WorkflowType.Agent,
                EnableValidationRule = true
            };

            return canvas;
        }
    }
}
