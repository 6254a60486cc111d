/*
 * Defines how the designer builds a junk email activity. It registers no property grid editors and
 * no preset configurations. Create returns a new activity whose MediaRecord is bound to the
 * workflow variable named MediaRecord, with its display name set by the shared helper.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    public sealed class JunkEmailDefinition : ActivityDefinition<JunkEmailActivity>
    {
        #region Properties
        
        /// <summary>
        /// Both tables stay empty, so the property grid and configuration lookups find no entries
        /// for this activity.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
        };
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
        };

        #endregion

        #region Setup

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
            JunkEmailActivity transfer = new JunkEmailActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
            };

            // The display name comes from ActivityDefinitionHelper using the target, not from a
            // fixed resource string as in InterflowDefinition.
            ActivityDefinitionHelper.SetDisplayName(target, transfer);

            return transfer;
        }

        #endregion
    }
}
