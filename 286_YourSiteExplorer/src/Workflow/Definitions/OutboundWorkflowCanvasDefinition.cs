/*
 * Tells the workflow designer how to edit and create an OutboundWorkflowCanvas, and registers it
 * through a Definition attribute. It maps eight reflected properties to editor templates. One of
 * them, ContinuouslyExecute, carries a predicate over the editing context that is false for
 * Campaign workflows. Create takes the workflow type from the WorkflowDataSource context item of
 * the element it is given, instead of fixing it. All fields are static and are set up in
 * declaration order on first use, so the predicate and PropertyInfo fields have to sit above the
 * dictionary that reads them.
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
using System.Reflection;
using System.Windows;

namespace YourSiteExplorer.Workflow.Definitions
{
    /// <summary>
    /// Pairs OutboundWorkflowCanvas with WorkflowCanvasDesigner. The three arrays are empty, the
    /// visibility is Licensed combined with Contextual, and the trailing strings are resource keys
    /// for name, description and icon.
    /// </summary>
    [Definition(
        typeof(OutboundWorkflowCanvas),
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
    public class OutboundWorkflowCanvasDefinition : ActivityDefinition<OutboundWorkflowCanvas>
    {
        // Each lookup needs the exact property name. If it returns null, the grid dictionary's Add
        // throws at type initialization. These fields are protected, so derived definitions share
        // them.
        protected static PropertyInfo DisplayName = typeof(OutboundWorkflowCanvas).GetProperty("DisplayName");
        protected static PropertyInfo SystemName = typeof(OutboundWorkflowCanvas).GetProperty("SystemName");
        // Resolved on WorkflowCanvas rather than OutboundWorkflowCanvas, so this key is the
        // base-type PropertyInfo.
        protected static PropertyInfo Type = typeof(WorkflowCanvas).GetProperty("Type");
        protected static PropertyInfo EnableValidationRule = typeof(OutboundWorkflowCanvas).GetProperty("EnableValidationRule");
        // ContinuouslyExecute and SimultaneousCalls are the two properties this canvas adds beyond
        // the set the other canvas definitions use.
        protected static PropertyInfo ContinuouslyExecute = typeof(OutboundWorkflowCanvas).GetProperty("ContinuouslyExecute");
        protected static PropertyInfo LastModifiedBy = typeof(OutboundWorkflowCanvas).GetProperty("LastModifiedBy");
        protected static PropertyInfo LastModifiedOn = typeof(OutboundWorkflowCanvas).GetProperty("LastModifiedOn");
        protected static PropertyInfo SimultaneousCalls = typeof(OutboundWorkflowCanvas).GetProperty("SimultaneousCalls");
        // Passed as the third argument of the ContinuouslyExecute editor settings. It asks
        // ActivityDefinitionHelper for the context's workflow type and returns false only for
        // Campaign. For example, a Campaign context gives false and any other type gives true.
        private static Func<EditingContext, bool> showContinuouslyExecuteFunc = c => ActivityDefinitionHelper.GetWorkflowType(c) != WorkflowType.Campaign;
        // Must stay below the PropertyInfo fields and showContinuouslyExecuteFunc. If it were
        // moved above, the static initializer would read null for them. ContinuouslyExecute is the
        // only entry given a context predicate. SimultaneousCalls uses the NumericUpDownBasic
        // template, and a duplicate key would throw from Add.
        protected static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<PropertyInfo, ObjectEditorSettings>()
                {
                    { DisplayName, new ObjectEditorSettings(DisplayName, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate) },
                    { SystemName, new ObjectEditorSettings(SystemName, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate) },
                    { Type, new ObjectEditorSettings(Type,ActivityDefinitionHelper.EditorSource["StringLabel"] as DataTemplate) },
                    { EnableValidationRule, new ObjectEditorSettings(EnableValidationRule, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) },
                    { ContinuouslyExecute, new ObjectEditorSettings(ContinuouslyExecute, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate, showContinuouslyExecuteFunc) },
                    { LastModifiedBy, new ObjectEditorSettings(LastModifiedBy, ActivityDefinitionHelper.EditorSource["StringLabel"] as DataTemplate) },
                    { LastModifiedOn, new ObjectEditorSettings(LastModifiedOn, ActivityDefinitionHelper.EditorSource["StringLabel"] as DataTemplate) },
                    { SimultaneousCalls, new ObjectEditorSettings(SimultaneousCalls, ActivityDefinitionHelper.EditorSource["NumericUpDownBasic"] as DataTemplate) }
                };
        // Empty, so no property gets additional configuration.
        protected static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
          new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
          {
             
          };


        // Returns the shared static instance, so a change made through it is visible to every
        // instance.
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

        // Always false, for any context.
        public override bool ShowInToolbox(EditingContext context)
        {
            return false;
        }

        // Reads the "WorkflowType" entry of the WorkflowDataSource item for target and unboxes it;
        // a null entry throws. EnableValidationRule is not set and keeps the canvas's own default.
        public override Activity Create(DependencyObject target)
        {
            var canvas = new OutboundWorkflowCanvas
            {
                Type = (WorkflowType)ActivityDefinitionHelper.GetContextItem<WorkflowDataSource>(target)["WorkflowType"],
            };

            return canvas;
        }
    }
}
