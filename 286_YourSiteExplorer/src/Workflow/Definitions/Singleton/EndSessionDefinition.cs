/*
 * Tells the workflow designer how to create an end-session activity. It registers no grid editors
 * and no property actions, so these tables offer nothing to edit.
 */
namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Activities;
    using System.Windows;
    using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
    using Elderix.Routing.Workflow.Activities.Base;
    using Microsoft.VisualBasic.Activities;

    public sealed class EndSessionDefinition : ActivityDefinition<EndSessionActivity>
    {
        private static PropertyInfo Message = typeof(EndSessionActivity).GetProperty("Message");
        /// <summary>
        /// Empty and static, so every instance shares the same dictionary through
        /// PropertyGridSettings.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
            {               
            };
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings { get { return mPropertyGridSettings; } }

        /// <summary>
        /// No property has any action key, so a menu entry pointing at this activity would find
        /// nothing here.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
            {
            };

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        

        /// <summary>
        /// MediaRecord is bound to a Visual Basic expression that resolves the variable or argument
        /// named MediaRecord in scope. The display name is then taken from the drop target.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var activity = new EndSessionActivity()
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord")
            };

            ActivityDefinitionHelper.SetDisplayName(target, activity);
            return activity;
        }
    }
}
