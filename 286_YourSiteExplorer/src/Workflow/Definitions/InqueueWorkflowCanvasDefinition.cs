/*
 * Tells the workflow designer how to edit and create an InqueueWorkflowCanvas, and registers it
 * through a Definition attribute. Six reflected properties are paired with editor templates in a
 * static property-grid map, and the configuration map is empty. Unlike the Agent and Media
 * canvases, the workflow type is not fixed here. Create reads it from the WorkflowDataSource
 * context item attached to the designer element it receives. The static fields are protected, so
 * derived definitions can reuse the same PropertyInfo keys and maps.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Metadata;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Attributes;
using Elderix.Routing.Workflow.Presentation;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Presentation.Properties;

namespace YourSiteExplorer.Workflow.Definitions
{
    /// <summary>
    /// Pairs InqueueWorkflowCanvas with WorkflowCanvasDesigner. The three arrays are empty, the
    /// visibility combines the Licensed and Contextual flags, and the last three strings are
    /// resource keys for the display name, the description and the icon.
    /// </summary>
    [Definition(
        typeof(InqueueWorkflowCanvas),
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
    public class InqueueWorkflowCanvasDefinition : ActivityDefinition<InqueueWorkflowCanvas>
    {
        // Lookups use exact property names, and a null result would make the grid dictionary throw
        // at type initialization. Because the fields are protected, derived definitions share
        // these same instances.
        protected static PropertyInfo DisplayName = typeof(InqueueWorkflowCanvas).GetProperty("DisplayName");
        protected static PropertyInfo SystemName = typeof(InqueueWorkflowCanvas).GetProperty("SystemName");
        // Resolved on WorkflowCanvas rather than on InqueueWorkflowCanvas, so the key is the
        // PropertyInfo declared for that type.
        protected static PropertyInfo Type = typeof(WorkflowCanvas).GetProperty("Type");
        protected static PropertyInfo EnableValidationRule = typeof(InqueueWorkflowCanvas).GetProperty("EnableValidationRule");
        protected static PropertyInfo LastModifiedBy = typeof(InqueueWorkflowCanvas).GetProperty("LastModifiedBy");
        protected static PropertyInfo LastModifiedOn = typeof(InqueueWorkflowCanvas).GetProperty("LastModifiedOn");
        // Must follow the PropertyInfo fields, since static initializers run top to bottom. Type
        // is shown with the same StringLabel template as the two LastModified fields.
        // WorkflowCanvasDefinition uses its enum template for Type instead.
        protected static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<PropertyInfo, ObjectEditorSettings>()
                {
                    { DisplayName, new ObjectEditorSettings(DisplayName, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate) },
                    { SystemName, new ObjectEditorSettings(SystemName, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate) },
                    { Type, new ObjectEditorSettings(Type, ActivityDefinitionHelper.EditorSource["StringLabel"] as DataTemplate) },
                    { EnableValidationRule, new ObjectEditorSettings(EnableValidationRule, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) },
                    { LastModifiedBy, new ObjectEditorSettings(LastModifiedBy, ActivityDefinitionHelper.EditorSource["StringLabel"] as DataTemplate) },
                    { LastModifiedOn, new ObjectEditorSettings(LastModifiedOn, ActivityDefinitionHelper.EditorSource["StringLabel"] as DataTemplate) }
                };
        // Empty, so no property gets extra configuration.
        protected static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
          new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
          {
          };

        // Always false, whatever the editing context.
        public override bool ShowInToolbox(EditingContext context)
        {
            return false;
        }

        // Hands out the shared static instance, so changes through it reach every instance and
        // every derived definition that uses the same field.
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

        // Gets the WorkflowDataSource item for target, reads its "WorkflowType" entry and unboxes
        // it. A null entry throws NullReferenceException. EnableValidationRule is not set here, so
        // it keeps whatever default InqueueWorkflowCanvas gives it.
        public override Activity Create(DependencyObject target)
        {
            var canvas = new InqueueWorkflowCanvas
            {
                Type = (WorkflowType)ActivityDefinitionHelper.GetContextItem<WorkflowDataSource>(target)["WorkflowType"],
            };

            return canvas;
        }
    }
}
