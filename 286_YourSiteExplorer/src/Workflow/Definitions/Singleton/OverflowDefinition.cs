/*
 * Tells the workflow designer how to create an overflow activity. Both the grid editor table and
 * the property action table are empty, so creation is the only behaviour here.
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
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

    public sealed class OverflowDefinition : ActivityDefinition<OverflowActivity>
    {
        /// <summary>
        /// Static and shared; PropertyGridSettings returns this same dictionary, so an entry added
        /// to it would apply to every overflow activity.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
            {
            };
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings { get { return mPropertyGridSettings; }}

        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
            {
            };

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        
        /// <summary>
        /// MediaRecord is bound to the Visual Basic expression MediaRecord, which names a variable
        /// or argument in the workflow's scope. The display name is then set from the drop target.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var activity = new OverflowActivity()
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord")
            };

            ActivityDefinitionHelper.SetDisplayName(target, activity);

            return activity;
        }
    }
}
