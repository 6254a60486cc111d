/*
 * Tells the workflow designer how to edit and create the general WorkflowCanvas, and registers it
 * through a Definition attribute. Six reflected properties are paired with editor templates in a
 * static map. Type gets the WorkflowTypeEnumConverter template, whereas the Inqueue and Outbound
 * canvases show it with StringLabel. Create takes the workflow type from the WorkflowDataSource
 * context item of the element it receives. Both maps are built once, in declaration order, and
 * shared by all instances.
 */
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
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Metadata;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace YourSiteExplorer.Workflow.Definitions
{
    /// <summary>
    /// Pairs WorkflowCanvas with WorkflowCanvasDesigner. The three arrays are empty, the visibility
    /// combines the Licensed and Contextual flags, and three resource keys name the display text,
    /// description and icon.
    /// </summary>
    [Definition(typeof(WorkflowCanvas),
        typeof(WorkflowCanvasDesigner),
        new object[]
        {
        },
        new WorkflowType[]
        {
        },
        new PlatformType[]
        {
        },
        WorkflowToolboxVisibility.Licensed | WorkflowToolboxVisibility.Contextual, @"WorkflowCanvas_DisplayName", @"WorkflowCanvas_Description", @"Icon_WorkflowCanvas")]
    public class WorkflowCanvasDefinition : ActivityDefinition<WorkflowCanvas>
    {
        // Each property is found by exact name on WorkflowCanvas. A null result would become a
        // null key, and the dictionary initializer would throw during type initialization.
        private static PropertyInfo DisplayName = typeof(WorkflowCanvas).GetProperty("DisplayName");
        private static PropertyInfo SystemName = typeof(WorkflowCanvas).GetProperty("SystemName");
        private static PropertyInfo Type = typeof(WorkflowCanvas).GetProperty("Type");
        private static PropertyInfo EnableValidationRule = typeof(WorkflowCanvas).GetProperty("EnableValidationRule");
        private static PropertyInfo LastModifiedBy = typeof(WorkflowCanvas).GetProperty("LastModifiedBy");
        private static PropertyInfo LastModifiedOn = typeof(WorkflowCanvas).GetProperty("LastModifiedOn");
        // Placed after the PropertyInfo fields because static initializers run in order. Type is
        // the only entry using the WorkflowTypeEnumConverter template. Each template comes from
        // EditorSource by key and is cast with as, giving null if it is not a DataTemplate. A
        // duplicate key throws from Add.
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<PropertyInfo, ObjectEditorSettings>()
                {
                    { DisplayName, new ObjectEditorSettings(DisplayName, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate) },
                    { SystemName, new ObjectEditorSettings(SystemName, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate) },
                    { Type, new ObjectEditorSettings(Type, ActivityDefinitionHelper.EditorSource["WorkflowTypeEnumConverter"] as DataTemplate) },
                    { EnableValidationRule, new ObjectEditorSettings(EnableValidationRule, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) },
                    { LastModifiedBy, new ObjectEditorSettings(LastModifiedBy, ActivityDefinitionHelper.EditorSource["StringLabel"] as DataTemplate) },
                    { LastModifiedOn, new ObjectEditorSettings(LastModifiedOn, ActivityDefinitionHelper.EditorSource["StringLabel"] as DataTemplate) }
                };

        // Empty, so no property is given extra configuration.
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
          new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
          {
          };


        // Returns the shared static dictionary rather than a copy, so modifications through it
        // affect every instance.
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

        // Always false, whatever the context.
        public override bool ShowInToolbox(EditingContext context)
        {
            return false;
        }

        // Fetches the WorkflowDataSource item for target and unboxes its "WorkflowType" entry into
        // the new canvas; a null entry throws. EnableValidationRule is left at the WorkflowCanvas
        // default, unlike in the Agent and Media definitions.
        public override Activity Create(DependencyObject target)
        {
            var canvas = new WorkflowCanvas
            {
                Type = (WorkflowType)ActivityDefinitionHelper.GetContextItem<WorkflowDataSource>(target)["WorkflowType"],
            };

            return canvas;
        }
    }
}
