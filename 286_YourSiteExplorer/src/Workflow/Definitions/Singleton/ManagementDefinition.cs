/*
 * Defines how the designer presents a ManagementActivity that points at a subroutine. Two
 * PropertyConfiguration actions are registered on the SubroutineName property under separate keys.
 * The default action opens a selection dialog and writes the chosen entity's ID and Name back into
 * the model item. The openSubroutine action opens the page of the subroutine already assigned. The
 * context menu offers both actions by naming the same property and keys, and Create builds a new
 * activity whose media record is bound to a workflow expression.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.EventBroker;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// The Management Activity Definition.
    /// </summary>
    public sealed class ManagementDefinition : ActivityDefinition<ManagementActivity>
    {
        /// <summary>
        /// Reflected SubroutineName property; the property grid editor and the action dictionary
        /// are both keyed by this same PropertyInfo instance.
        /// </summary>
        private static readonly PropertyInfo Subroutine = typeof(ManagementActivity).GetProperty("SubroutineName");
        /// <summary>
        /// Configuration key of the open action, shared by its dictionary entry and by the Open
        /// context menu item.
        /// </summary>
        private static readonly string OpenSubroutine = "openSubroutine";

        private static readonly PropertyConfiguration AssignSubroutine = new PropertyConfiguration(
            Subroutine,
            PropertyConfiguration.DefaultConfigKey,
            mp =>
            {
                // The dialog receives the current SubroutineId and the activity's display name
                // through these event args, and its choice is read back from Data afterwards.
                var eventArgs = new GlobalEventEventArgs();
                var item = mp.Parent.GetCurrentValue() as ManagementActivity;
                eventArgs.Data = item.SubroutineId;
                eventArgs.Name = ActivityDefinitionHelper.GetDisplayName(mp.Parent);
                // The name before reassignment is kept for the header update below; when no
                // subroutine name is set yet, the display name is used as the old name instead.
                string oldName = mp.Parent.Properties["SubroutineName"].Value.ToString();
                if (String.IsNullOrEmpty(oldName))
                    oldName = ActivityDefinitionHelper.GetDisplayName(mp.Parent);
                ActivityDefinitionHelper.OpenSubroutineSelectionDialog(mp, null, eventArgs);

                // If Data is null after the dialog, nothing is written to the model.
                if (eventArgs.Data != null)
                {
                    // The chosen entity's ID and Name are written through the model item's
                    // properties, and then SetSmartHeaderValueNoDialogName receives the new name,
                    // the old name captured above and the current display name.
                    mp.Parent.Properties["SubroutineId"].SetValue((eventArgs.Data as jaltaRen.Configuration.BusinessObjects.IEntity).ID);
                    mp.Parent.Properties["SubroutineName"].SetValue((eventArgs.Data as jaltaRen.Configuration.BusinessObjects.IEntity).Name);
                    ActivityDefinitionHelper.SetSmartHeaderValueNoDialogName((eventArgs.Data as jaltaRen.Configuration.BusinessObjects.IEntity).Name, oldName,
                        ActivityDefinitionHelper.GetDisplayName(mp.Parent), mp.Parent);
                }
            });


        private static readonly PropertyConfiguration OpenManagement = new PropertyConfiguration(
            Subroutine,
            OpenSubroutine,
            mp =>
            {
                var eventArgs = new GlobalEventEventArgs();
                var item = mp.Parent.GetCurrentValue() as ManagementActivity;
                // Guid.Empty marks an activity with no subroutine assigned; in that case the user
                // gets an error message box instead of the subroutine page.
                if (item.SubroutineId != Guid.Empty)
                {
                    eventArgs.Data = item.SubroutineId;
                    ActivityDefinitionHelper.OpenSubroutinePage(null, eventArgs);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Resources.Error_SelectManagementSubroutine, Resources.ErrorText,
                        System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            });

        /// <summary>
        /// The grid editor for SubroutineName is the ReadOnlyTextBox template from the shared
        /// editor resources.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            { Subroutine,  new ObjectEditorSettings(Subroutine, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate) }
        };
        /// <summary>
        /// Maps SubroutineName to its two actions: DefaultConfigKey runs AssignSubroutine and
        /// openSubroutine runs OpenManagement.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            {Subroutine, new Dictionary<string, PropertyConfiguration>
                {
                    {PropertyConfiguration.DefaultConfigKey, AssignSubroutine},
                    {OpenSubroutine, OpenManagement}
                }
            }

        };

        /// <summary>
        /// Gets the activity propertygrid settings.
        /// </summary>
        /// <value>
        /// The setting.
        /// </value>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        /// <summary>
        /// Gets the activity propertyConfig settings.
        /// </summary>
        /// <value>The config settings.</value>
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        /// <summary>
        /// Creates the specified initial value.
        /// </summary>
        /// <param name="target">The activity being dropped on.</param>
        /// <returns>The created instance of T.</returns>
        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is bound to a Visual Basic expression naming MediaRecord, so its value
            // comes from the workflow scope at run time rather than being set here.
            ManagementActivity managementActivity = new ManagementActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
            };
            // The display name is assigned from the drop target before the activity is returned.
            ActivityDefinitionHelper.SetDisplayName(target, managementActivity);
            return managementActivity;
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // Both items target SubroutineName, and their keys match the entries in
            // mPropertyConfigSettings: Assign uses the default key and Open uses openSubroutine.
            var menuItems = new List<IDynamicObject>();
            menuItems.Add(new ModelPropertyMenuItem("SubroutineName", PropertyConfiguration.DefaultConfigKey) { Header = WorkflowLocalizationHelper.Assign });
            menuItems.Add(new ModelPropertyMenuItem("SubroutineName", OpenSubroutine) { Header = WorkflowLocalizationHelper.Open, ThemeSourceType = typeof(ManagementActivity) });
            return menuItems;
        }
    }
}
