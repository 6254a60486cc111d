/*
 * Supplies the designer behaviour for a ConnectToCallerActivity. Create builds the activity with
 * its media record binding and two branches. ShowInToolbox gates the activity on platform, license
 * and workflow type. The SubroutineName property is wired to a subroutine selection dialog under
 * two keys, the default one and AssignSubroutine, and the single context-menu item reaches the
 * AssignSubroutine one. All settings are static fields that every instance shares. They are built
 * in textual order, so the SubroutineName lookup has to come before the configurations and
 * dictionaries that use it.
 */
using System.Collections.Generic;
using System.Activities;
using System.Activities.Presentation.Model;
using Microsoft.VisualBasic.Activities;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.EventBroker;
using Elderix.Routing.Workflow.Activities.Inqueue;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using LicenseInformation = jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    public class ConnectToCallerDefinition : ActivityDefinition<ConnectToCallerActivity>
    {
        #region Private Members

        /// <summary>
        /// Reflected SubroutineName property that keys both settings dictionaries; it must be
        /// initialized before any static field below that reads it.
        /// </summary>
        private static System.Reflection.PropertyInfo SubroutineName = typeof(ConnectToCallerActivity).GetProperty(
               "SubroutineName");

        /// <summary>
        /// Default configuration that opens the subroutine selection dialog, seeded with the
        /// activity's current SubroutineRefID and the event name "Inqueue". On a non-null result it
        /// writes the chosen entity's ID and Name into SubroutineRefID and SubroutineName on the
        /// parent model item.
        /// </summary>
        private static PropertyConfiguration SubroutineNameDefault = PropertyConfiguration.BuildDefaultConfiguration(
            SubroutineName, (mp) =>
            {
                var eventArgs = new GlobalEventEventArgs();
                var activity = mp.Parent.GetCurrentValue() as ConnectToCallerActivity;
                eventArgs.Data = activity.SubroutineRefID;
                eventArgs.Name = "Inqueue";
                ActivityDefinitionHelper.OpenSubroutineSelectionDialog(mp, null, eventArgs);
                // When Data comes back null, both properties are left as they were; otherwise Data
                // is read as an IEntity.
                if (eventArgs.Data != null)
                {
                    mp.Parent.Properties["SubroutineRefID"].SetValue((eventArgs.Data as IEntity).ID);
                    mp.Parent.Properties["SubroutineName"].SetValue((eventArgs.Data as IEntity).Name);
                }
            });

        /// <summary>
        /// Same dialog behaviour as the default, stored under the AssignSubroutine key so the
        /// context-menu item resolves to it.
        /// </summary>
        private static PropertyConfiguration SubroutineNameSet = new PropertyConfiguration(
               SubroutineName, Elderix.Routing.Workflow.Presentation.ActivityDesigners.ConnectToCallerDesigner.AssignSubroutine,
               (mp) =>
               {
                   var eventArgs = new GlobalEventEventArgs();
                   var activity = mp.Parent.GetCurrentValue() as ConnectToCallerActivity;
                   eventArgs.Data = activity.SubroutineRefID;
                   eventArgs.Name = "Inqueue";
                   ActivityDefinitionHelper.OpenSubroutineSelectionDialog(mp, null, eventArgs);
                   if (eventArgs.Data != null)
                   {
                       mp.Parent.Properties["SubroutineRefID"].SetValue((eventArgs.Data as IEntity).ID);
                       mp.Parent.Properties["SubroutineName"].SetValue((eventArgs.Data as IEntity).Name);
                   }
               });
        #endregion

        #region Overrides

        /// <summary>
        /// Returns the shared static table, so every instance reports the same editors.
        /// </summary>
        public override IDictionary<System.Reflection.PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        public override IDictionary<System.Reflection.PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        /// <summary>
        /// MediaRecord is bound to a Visual Basic expression naming the workflow variable
        /// "MediaRecord". The NoPortAvailable and Failure branches are built against this new
        /// activity so they attach to it.
        /// </summary>
        public override Activity Create(System.Windows.DependencyObject target)
        {
            var activity = new ConnectToCallerActivity() { MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord") };
            ActivityDefinitionHelper.SetDisplayName(target, activity);

            activity.NoPortAvailableBranch = YourSiteExplorer.Workflow.Definitions.Branches.BranchDefinition.NoPortAvailableBranch(target, activity, WorkflowLocalizationHelper.Branches.NoPortAvailable);
            activity.FailureBranch = YourSiteExplorer.Workflow.Definitions.Branches.BranchDefinition.FailureBranch(target, activity, WorkflowLocalizationHelper.Branches.Failure);

            return activity;
        }

        // Some activities require specific modules or flags set to be
        // available.  This method determines toolbox visibility
        public override bool ShowInToolbox(System.Activities.Presentation.EditingContext context)
        {
            // Returns true only when the platform is Indigo, the license type lacks the Standalone
            // flag, and the workflow is a Call or Inqueue one. For example, Indigo with a
            // Standalone license gives false, whatever the workflow type.
            var platformType = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            LicenseInformation licenseInformation = (LicenseInformation)context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            IvrLicenseType licenseType = ActivityDefinitionHelper.GetLicenseType(licenseInformation);
            if (platformType == PlatformType.Indigo && licenseType.HasFlag(IvrLicenseType.Standalone) == false)
            {
                if (workflowType == WorkflowType.Call || workflowType == WorkflowType.Inqueue)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The single menu item targets SubroutineName with the AssignSubroutine key, which
        /// mPropertyConfigSettings maps to SubroutineNameSet.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            var menu = new System.Collections.Generic.List<IDynamicObject>
            {
                new ModelPropertyMenuItem("SubroutineName",
                    Elderix.Routing.Workflow.Presentation.ActivityDesigners.ConnectToCallerDesigner.AssignSubroutine)
                    { Header = WorkflowLocalizationHelper.Assign }
            };

            return menu;
        }
        #endregion

        /// <summary>
        /// SubroutineName is shown in a read-only text box, so in the grid it changes only through
        /// the selection dialog.
        /// </summary>
        static Dictionary<System.Reflection.PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<System.Reflection.PropertyInfo, ObjectEditorSettings>()
            {
                {SubroutineName, new ObjectEditorSettings(SubroutineName,
                    (ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as System.Windows.DataTemplate))}
            };

        /// <summary>
        /// Both the default key and AssignSubroutine map to configurations that share the same
        /// dialog logic.
        /// </summary>
        static Dictionary<System.Reflection.PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary
            <System.Reflection.PropertyInfo, IDictionary<string, PropertyConfiguration>>()
            {
                {
                    SubroutineName, new Dictionary<string, PropertyConfiguration>()
                    {
                        {PropertyConfiguration.DefaultConfigKey,SubroutineNameDefault},
                        {Elderix.Routing.Workflow.Presentation.ActivityDesigners.ConnectToCallerDesigner.AssignSubroutine,
                            SubroutineNameSet},
                    }
                }
            };
    }
}
