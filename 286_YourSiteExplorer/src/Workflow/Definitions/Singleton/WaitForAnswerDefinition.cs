/*
 * Tells the designer how to build the wait-for-answer activity. Its property-grid and
 * property-configuration tables are empty, so no property gets a custom editor or configuration
 * action here. Create makes a WaitForAnswerActivity bound to the MediaRecord expression and named
 * from the target, and attaches no branches.
 */
using Elderix.Routing.Workflow.Activities.Agent;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using static Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper;
using Microsoft.VisualBasic.Activities;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    public sealed class WaitForAnswerDefinition : ActivityDefinition<WaitForAnswerActivity>
    {
        /// <summary>
        /// Both tables are empty but not null, so anything reading the two overrides below gets an
        /// empty dictionary rather than null.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
        };

        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;

        /// <summary>
        /// Like the other definitions, Create sets MediaRecord to a Visual Basic expression
        /// evaluated when the workflow runs. ShowInToolbox is not overridden here, so toolbox
        /// visibility follows the ActivityDefinition base class.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var activity = new WaitForAnswerActivity
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),

            };

            var waitForAnswerActivity = activity;

            ActivityDefinitionHelper.SetDisplayName(target, waitForAnswerActivity);

            return waitForAnswerActivity;
        }
    }
}
