/*
 * Defines how the workflow designer builds and edits the activity that adds a dial-out-of-queue
 * option: creating it with a MediaRecord binding, deciding when the toolbox offers it, and wiring
 * its property grid and context menu. Two static tables drive editing: one maps each shown
 * property to an editor template, the other maps a property plus a string key to a
 * PropertyConfiguration whose action runs. Context menu items carry the same keys, so a menu
 * choice finds its configuration through that second table. Static fields are initialized in
 * textual order, so the PropertyInfo fields and key strings must stay above the tables and
 * configurations that read them.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Media;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.EventBroker;
using Button = Syncfusion.Windows.Forms.ButtonAdv;
using YourSiteExplorer.Properties;



namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Every instance shares the static settings tables below, so changes to them affect each use
    /// of this definition.
    /// </summary>
    public sealed class AddDialOutOfQueueOptionDefinition : ActivityDefinition<AddDialOutOfQueueOptionActivity>
    {
        #region Instance Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AddDialOutOfQueueOptionDefinition" /> class.
        /// </summary>
        public AddDialOutOfQueueOptionDefinition()
        {
        }

        #endregion Instance Constructors

        #region Instance Properties

        /// <summary>
        /// Gets a <see cref="IDictionary{TKey, TValue}"/> containing the settings to use for each property shown in a property grid.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            // Returns the shared static table rather than a per-instance copy.
            get { return mPropertyGridSettings; }
        }

        /// <summary>
        /// GetProperty returns null if the activity has no property of that name; the null would
        /// then be used as a dictionary key below and make type initialization fail.
        /// </summary>
        private static PropertyInfo Digits = typeof(AddDialOutOfQueueOptionActivity).GetProperty("Digits");

        private static PropertyInfo SubroutineName = typeof(AddDialOutOfQueueOptionActivity).GetProperty("SubroutineName");

        /// <summary>
        /// Subroutine has no grid editor entry; it is reached only through the Assign and Open
        /// configurations.
        /// </summary>
        private static PropertyInfo Subroutine = typeof(AddDialOutOfQueueOptionActivity).GetProperty("Subroutine");

        private static PropertyInfo HoldPositionInQueue = typeof(AddDialOutOfQueueOptionActivity).GetProperty("HoldPositionInQueue");

        /// <summary>
        /// Digits and SubroutineName use read-only text boxes, so their values change only through
        /// configuration actions; HoldPositionInQueue is a check box and has no configuration
        /// entry.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            {
                Digits,
                new ObjectEditorSettings(
                    AddDialOutOfQueueOptionDefinition.Digits,
                    ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate)
            },
            {
                SubroutineName,
                new ObjectEditorSettings(
                    AddDialOutOfQueueOptionDefinition.SubroutineName,
                    ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate)
            },
            {
                HoldPositionInQueue,
                new ObjectEditorSettings(
                    AddDialOutOfQueueOptionDefinition.HoldPositionInQueue,
                    ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate)
            }
        };

        /// <summary>
        /// These key strings link the context menu items to the entries in mPropertyConfigSettings;
        /// changing one without the other breaks that lookup.
        /// </summary>
        private static string OpenSubroutineKey = "OpenSubroutineKey";

        private static string AssignSubroutine = "AssignSubroutine";

        private static string EditDigitsKey = "EditDigitsKey";

        /// <summary>
        /// Default configuration for Digits, delegating the edit to
        /// ActivityDefinitionHelper.EditDigits.
        /// </summary>
        private static PropertyConfiguration cEditDigits = PropertyConfiguration.BuildDefaultConfiguration(AddDialOutOfQueueOptionDefinition.Digits, new Action<ModelProperty>(ActivityDefinitionHelper.EditDigits));

        /// <summary>
        /// Default configuration for SubroutineName, so editing the name opens the subroutine
        /// selection dialog rather than allowing free text.
        /// </summary>
        private static PropertyConfiguration cSubroutineName = PropertyConfiguration.BuildDefaultConfiguration(AddDialOutOfQueueOptionDefinition.SubroutineName, new Action<ModelProperty>(UpdateSubroutineProperties));

        /// <summary>
        /// Runs the same selection action as cSubroutineName, but is registered on the Subroutine
        /// property under the AssignSubroutine key for the context menu.
        /// </summary>
        private static PropertyConfiguration cAssignSubroutine = new PropertyConfiguration(AddDialOutOfQueueOptionDefinition.Subroutine, AddDialOutOfQueueOptionDefinition.AssignSubroutine, new Action<ModelProperty>(UpdateSubroutineProperties));

        private static PropertyConfiguration OpenSubroutine = new PropertyConfiguration(AddDialOutOfQueueOptionDefinition.Subroutine, AddDialOutOfQueueOptionDefinition.OpenSubroutineKey, delegate (ModelProperty mp)
        {
            GlobalEventEventArgs globalEventEventArgs = new GlobalEventEventArgs();
            // The activity is read from the property's parent model item to get the stored
            // subroutine reference.
            var addDialOutOfQueueOptionActivity = (mp.Parent.GetCurrentValue() as AddDialOutOfQueueOptionActivity);
            // An empty Guid means no subroutine is assigned yet; in that case an error box is
            // shown instead of opening a page.
            if (addDialOutOfQueueOptionActivity.SubroutineRefId != Guid.Empty)
            {
                // The reference id travels to the page opener as the event data.
                globalEventEventArgs.Data = addDialOutOfQueueOptionActivity.SubroutineRefId;
                ActivityDefinitionHelper.OpenSubroutinePage(null, globalEventEventArgs);
                return;
            }
            System.Windows.Forms.MessageBox.Show(Resources.Error_SelectSubroutine, Resources.ErrorText, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        });

        /// <summary>
        /// Lookup happens in two steps, first by property and then by key; for example, the menu
        /// item ("Digits", EditDigitsKey) resolves to cEditDigits.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            {
                Subroutine,
                new Dictionary<string, PropertyConfiguration>
                {
                    {
                        AddDialOutOfQueueOptionDefinition.AssignSubroutine,
                        AddDialOutOfQueueOptionDefinition.cAssignSubroutine
                    },
                    {
                        AddDialOutOfQueueOptionDefinition.OpenSubroutineKey,
                        AddDialOutOfQueueOptionDefinition.OpenSubroutine
                    }
                }
            },
            {
                SubroutineName,
                new Dictionary<string, PropertyConfiguration>
                {
                    {
                        PropertyConfiguration.DefaultConfigKey,
                        AddDialOutOfQueueOptionDefinition.cSubroutineName
                    }
                }
            },
            {
                Digits,
                new Dictionary<string, PropertyConfiguration>
                {
                    {
                        PropertyConfiguration.DefaultConfigKey,
                        AddDialOutOfQueueOptionDefinition.cEditDigits
                    },
                    {
                        AddDialOutOfQueueOptionDefinition.EditDigitsKey,
                        AddDialOutOfQueueOptionDefinition.cEditDigits
                    }
                }
            }
        };

        /// <summary>
        /// Gets a <see cref="IDictionary{TKey,Dictionary}"/> containing the configuration to use for each property shown in a property grid.
        /// </summary>
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            // Returns the shared static configuration table.
            get { return mPropertyConfigSettings; }
        }

        #endregion Instance Properties

        #region Instance Methods

        /// <summary>
        /// Creates a new instance of the <see cref="Activity"/> for the associated <see cref="Activity"/> type.
        /// </summary>
        /// <param name="target">The object used to obtain the <see cref="TypeRegistry"/> to use when creating the <see cref="Activity"/>.</param>
        /// <returns>The newly created instance.</returns>
        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is bound to a Visual Basic expression naming the variable "MediaRecord",
            // so its value is resolved from the workflow scope when the workflow runs.
            var addDialOutOfQueueOptionActivity = new AddDialOutOfQueueOptionActivity {
                MediaRecord = (InArgument<IMediaRecord>)new VisualBasicValue<IMediaRecord>("MediaRecord")
            };
            Activity activity = addDialOutOfQueueOptionActivity;
            // The display name is set through the helper from the target, before the new activity
            // is returned.
            ActivityDefinitionHelper.SetDisplayName<AddDialOutOfQueueOptionActivity>(target, addDialOutOfQueueOptionActivity);
            return activity;
        }

        /// <summary>
        /// Returns whether the Activity should be shown in the toolbox.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            // Three designer requirements are read from the editing context: the platform, the
            // workflow type and the license.
            PlatformType dataSource = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType dataSource2 = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            LicenseInformation dataSource3 = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            IvrLicenseType licenseType = ActivityDefinitionHelper.GetLicenseType(dataSource3);
            // Shown only when all three hold; for example, platform Select with workflow type
            // Subroutine but a license carrying the Standalone flag gives false.
            return dataSource == PlatformType.Select && dataSource2 == WorkflowType.Subroutine && !licenseType.HasFlag(IvrLicenseType.Standalone);
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // Each item names a model property and a configuration key; the pair must match an
            // entry in mPropertyConfigSettings for the command to run.
            var list = new List<IDynamicObject>
            {
                new ModelPropertyMenuItem("Digits", EditDigitsKey) { Header = WorkflowLocalizationHelper.Conditions.EditDigits },
                new ModelPropertyMenuItem("Subroutine", AssignSubroutine) { Header = WorkflowLocalizationHelper.Assign },
                new ModelPropertyMenuItem("Subroutine", OpenSubroutineKey) { Header = WorkflowLocalizationHelper.Open }
            };
            return list;
        }

        /// <summary>
        /// Updates the Subroutine properties.
        /// </summary>
        /// <param name="mp">The model property.</param>
        private static void UpdateSubroutineProperties(ModelProperty mp)
        {
            // The event args carry the current SubroutineRefId into the selection dialog, and the
            // code reads Data again afterwards as the chosen entity.
            var globalEventEventArgs = new GlobalEventEventArgs();
            var addDialOutOfQueueOptionActivity = (mp.Parent.GetCurrentValue() as AddDialOutOfQueueOptionActivity);
            globalEventEventArgs.Data = addDialOutOfQueueOptionActivity.SubroutineRefId;
            // The name is captured before any change so the header update below can compare old
            // and new names; an empty name falls back to the activity's display name.
            string originalDisplayName = mp.Parent.Properties["SubroutineName"].Value.ToString();
            if (string.IsNullOrEmpty(originalDisplayName))
            {
                originalDisplayName = ActivityDefinitionHelper.GetDisplayName(mp.Parent);
            }
            // The filter keeps subroutines whose EnableValidationRule is true AND whose Type is
            // ServiceRoutingFlow OR InboundRoutingFlow; the group markers bracket the two Or
            // terms.
            var list = new List<WhereInfo>
                {
                   new WhereInfo(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Subroutine.Properties.EnableValidationRule, true, CombinationOperator.And),
                   WhereInfo.BeginGroup(),
                   new WhereInfo(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Subroutine.Properties.Type, WorkflowType.ServiceRoutingFlow, CombinationOperator.Or),
                   new WhereInfo(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Subroutine.Properties.Type, WorkflowType.InboundRoutingFlow, CombinationOperator.Or),
                   WhereInfo.EndGroup()
                };
            // The filtered collection and the shared args are passed to the dialog; only a
            // non-null Data afterwards leads to changes on the model.
            ActivityDefinitionHelper.OpenSubroutineSelectionDialog(mp, new SubroutineCollection().Where(list), globalEventEventArgs);
            if (globalEventEventArgs.Data != null)
            {
                // The ID is written to SubroutineRefId, which the Open action later checks against
                // Guid.Empty, and the Name is written to SubroutineName.
                mp.Parent.Properties["SubroutineRefId"].SetValue((globalEventEventArgs.Data as IEntity).ID); //Id
                mp.Parent.Properties["SubroutineName"].SetValue((globalEventEventArgs.Data as IEntity).Name);
                // The new name, the original name and the current display name are passed so the
                // helper can adjust the activity header to the newly chosen subroutine.
                ActivityDefinitionHelper.SetSmartHeaderValueNoDialogName((globalEventEventArgs.Data as IEntity).Name, originalDisplayName, ActivityDefinitionHelper.GetDisplayName(mp.Parent), mp.Parent);
            }
        }
        #endregion Instance Methods
    }
}
