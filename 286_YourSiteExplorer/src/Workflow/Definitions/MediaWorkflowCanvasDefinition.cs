/*
 * Tells the workflow designer how to edit and create a MediaWorkflowCanvas. Five reflected
 * properties are matched to editor templates in a static property-grid map, and a second static
 * map stays empty. Create returns a canvas that is always of the Media workflow type with
 * validation enabled, no matter which element it is called for. Both maps are built once when the
 * type is initialized and are shared by all instances.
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
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace YourSiteExplorer.Workflow.Definitions
{
    public class MediaWorkflowCanvasDefinition : ActivityDefinition<MediaWorkflowCanvas>
    {
        /// <summary>
        /// Looked up by exact name on MediaWorkflowCanvas. A missing property gives null here, and
        /// the null key then makes the grid dictionary throw during type initialization.
        /// </summary>
        private static PropertyInfo DisplayName = typeof(MediaWorkflowCanvas).GetProperty("DisplayName");
        private static PropertyInfo SystemName = typeof(MediaWorkflowCanvas).GetProperty("SystemName");
        private static PropertyInfo EnableValidationRule = typeof(MediaWorkflowCanvas).GetProperty("EnableValidationRule");
        private static PropertyInfo LastModifiedBy = typeof(MediaWorkflowCanvas).GetProperty("LastModifiedBy");
        private static PropertyInfo LastModifiedOn = typeof(MediaWorkflowCanvas).GetProperty("LastModifiedOn");
        /// <summary>
        /// Declared after the PropertyInfo fields because static initializers run in textual order.
        /// Entries use Add, so a duplicate key throws. Templates are cast with as, which yields
        /// null for any resource that is not a DataTemplate. Type has no entry, unlike the
        /// context-typed canvases.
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
        /// Left empty, so no per-property configuration is supplied.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
          new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
          {

          };


        /// <summary>
        /// Returns the shared static dictionary, not a copy, so edits through it affect every
        /// instance.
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
        /// Always false; the context is not consulted.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            return false;
        }

        /// <summary>
        /// target is unused. The type is hard-set to Media and validation starts on, so creation
        /// needs no WorkflowDataSource context item.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var canvas = new MediaWorkflowCanvas
            {
                Type = WorkflowType.Media,
                EnableValidationRule = true
            };

            return canvas;
        }
    }
}
