/*
 * Defines how the designer builds a no-reply email activity. It registers no property grid editors
 * and no preset configurations. Create returns a new activity whose MediaRecord is bound to the
 * workflow variable named MediaRecord, with its display name set by the shared helper. It follows
 * the same pattern as the junk email definition.
 */
using System.Collections.Generic;
using System.Windows;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using System.Reflection;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using jaltaRen.Configuration.BusinessObjects;
using Elderix.Routing.Workflow.Presentation.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Presentation.Designer.Toolbox;
using System.Activities.Presentation;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    public sealed class NoReplyEmailDefinition : ActivityDefinition<NoReplyEmailActivity>
    {
        #region Properties
        
        /// <summary>
        /// Both tables are empty and are returned as they are by the overriding properties, so no
        /// property of this activity gets a custom editor or preset.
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
        /// <summary>
        /// The MediaRecord argument is a Visual Basic expression that is resolved against a
        /// variable named MediaRecord in the enclosing workflow scope.
        /// </summary>
        public override System.Activities.Activity Create(DependencyObject target)
        {
            NoReplyEmailActivity transfer = new NoReplyEmailActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
            };

            // The display name is assigned by ActivityDefinitionHelper from the target instead of
            // being set in the initializer.
            ActivityDefinitionHelper.SetDisplayName(target, transfer);

            return transfer;
        }

        #endregion
    }
}
