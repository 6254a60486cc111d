/*
 * Supplies the workflow designer with everything it needs for a query activity, which has a data
 * provider, a read command ("QueryDefinition") and a write command ("WriteDefinition"). Three
 * static editor callbacks each open a dialog and write the result back into the activity's model
 * item. Two lookup tables tie each property to its grid template and to those callbacks under two
 * keys. The context menu, the property grid, Create and ShowInToolbox then reach the editors only
 * through these tables. Both command editors need a data provider to be chosen first, because they
 * read DataProviderId and refuse to open while it is Guid.Empty.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Dialogs.Ivr.Query;
using YourSiteExplorer.Workflow.Definitions.Branches;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    using Resources = Elderix.Routing.Workflow.Presentation.Properties.Resources;
    /// <summary>
    /// Designer definition for QueryActivity; every table and editor is static, so all designer
    /// instances share one set.
    /// </summary>
    public sealed class QueryDefinition : ActivityDefinition<QueryActivity>
    {
        #region Private/Protected Members


        /// <summary>
        /// Keys that name each editor inside mPropertyConfigSettings, next to
        /// PropertyConfiguration.DefaultConfigKey.
        /// </summary>
        static string EditDatabaseProviderKey = "EditDatabaseProvider";
        static string EditQueryDefinitionKey = "EditQueryDefinition";
        static string EditWriteDefinitionKey = "EditWriteDefinition";


        /// <summary>
        /// Reflection handles for the three edited properties, used as dictionary keys below; they
        /// must be declared before the static editors and tables that read them, since static
        /// fields initialize in textual order.
        /// </summary>
        static PropertyInfo pQueryDefinition = typeof(QueryActivity).GetProperty("QueryDefinition");
        static PropertyInfo WriteDefinition = typeof(QueryActivity).GetProperty("WriteDefinition");
        static PropertyInfo DataProviderName = typeof(QueryActivity).GetProperty("DataProviderName");



        /// <summary>
        /// Editor for DataProviderName: lets the user pick one database connection and stores both
        /// its ID and name on the activity.
        /// </summary>
        static PropertyConfiguration EditDatabaseProvider = new PropertyConfiguration(DataProviderName, EditDatabaseProviderKey,
        (mp) =>
        {
            var activity = mp.Parent.GetCurrentValue() as QueryActivity;
            // Works out the title the header would have shown for the old provider: the plain
            // Query_DisplayName when the name is null or empty, else for a provider named "Sales"
            // it is Query_DisplayName + " - Sales".
            var defaultTitle = activity.DataProviderName != null ? (activity.DataProviderName == "" ? Resources.Query_DisplayName : Resources.Query_DisplayName + " - " + (activity.DataProviderName)) : Resources.Query_DisplayName;

            using (var dialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectConnectionTitle, new[] { DatabaseProvider.Properties.Name.FieldName }, true, false, false, null, new YourSiteExplorer.Controls.DatabaseMenuAddControl(), false, null))
            {
                MSSQLDatabase databaseprovider = MSSQLDatabase.New();
                // Fills the browse dialog with DatabaseProvider records through an empty
                // MSSQLDatabase instance and a new DatabaseCollection.
                dialog.SetDataSource<DatabaseCollection, DatabaseProvider>(databaseprovider, new DatabaseCollection());

                // Only one provider may be chosen, since a single ID and name are stored.
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // DataProviderId is written on the parent model item and the name on this
                    // property, so the two command editors, which check DataProviderId, see the
                    // selection.
                    mp.Parent.Properties["DataProviderId"].SetValue(dialog.GetSelectedRecord().ID);
                    mp.SetValue(dialog.GetSelectedRecord().Name);

                    var title = Resources.Query_DisplayName + " - " + dialog.GetSelectedRecord().Name;
                    // Passes the new title, the current display name and the previous default
                    // title, so the header helper can tell whether the header still carries a
                    // generated title.
                    ActivityDefinitionHelper.SetSmartHeaderValue(title, ActivityDefinitionHelper.GetDisplayName(mp.Parent), defaultTitle, mp.Parent);
                }
            }
        });

        /// <summary>
        /// Grid templates per property, served from the shared static table.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }


        /// <summary>
        /// Editor callbacks per property and key, served from the shared static table.
        /// </summary>
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }


        /// <summary>
        /// Editor for the read command: checks that a provider is set and reachable, then opens
        /// DatabaseForm in Query mode.
        /// </summary>
        static PropertyConfiguration EditQueryDefinition = new PropertyConfiguration(pQueryDefinition, EditQueryDefinitionKey,
        (mp) =>
        {
            var Activity = mp.Parent.GetCurrentValue() as QueryActivity;

            if (Activity != null)
            {

                // Without a provider ID the dialog would have no database to work against, so the
                // user is told to pick one and nothing changes.
                if (Activity.DataProviderId == Guid.Empty)
                {
                    System.Windows.Forms.MessageBox.Show(YourSiteExplorer.Properties.Resources.Error_SelectDataProviderText, YourSiteExplorer.Properties.Resources.ErrorText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }


                var activedataprovider = Activity.GetDataProvider();
                // The provider's credentials are tested before the form opens; a false result
                // shows the credentials error and leaves the property untouched.
                var testcredentials = QuerySettings.TestCredentials(activedataprovider);

                if (testcredentials == true)
                {

                    // Reuses the stored settings when there are any, otherwise starts from a new
                    // QuerySettings.
                    var currentsetting = mp.ComputedValue as QuerySettings;

                    if (currentsetting == null)
                        currentsetting = new QuerySettings();

                    currentsetting.DatabaseProvider = activedataprovider;
                    currentsetting.DatabaseProviderID = Activity.DataProviderId;
                    // Provider, ID and command type are always set from the activity, so the form
                    // works against the currently chosen provider even when the stored settings
                    // name another.
                    currentsetting.CommandType = jaltaRen.Ivr.Workflow.Activities.CommandType.Query;

                    using (var setQueryDialog = new DatabaseForm(currentsetting))
                    {
                        if (setQueryDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // Only on OK is the property replaced with the settings built by the
                            // form's active control; cancelling leaves the stored value as it was.
                            currentsetting = setQueryDialog.ActiveUserControl.GetQuerySetting();
                            mp.SetValue(currentsetting);

                        }
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(YourSiteExplorer.Properties.Resources.Error_DBCredentialsText, YourSiteExplorer.Properties.Resources.ErrorText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        });

        /// <summary>
        /// Editor for the write command: same steps as EditQueryDefinition plus a check that the
        /// provider can write, with the form opened in Write mode.
        /// </summary>
        static PropertyConfiguration EditWriteDefinition = new PropertyConfiguration(WriteDefinition, EditWriteDefinitionKey,
        (mp) =>
        {
            var Activity = mp.Parent.GetCurrentValue() as QueryActivity;

            if (Activity != null)
            {

                if (Activity.DataProviderId == Guid.Empty)
                {
                    System.Windows.Forms.MessageBox.Show(YourSiteExplorer.Properties.Resources.Error_SelectDataProviderText, YourSiteExplorer.Properties.Resources.ErrorText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }


                var activedataprovider = Activity.GetDataProvider();
                var testcredentials = QuerySettings.TestCredentials(activedataprovider);

                if (testcredentials == true)
                {
                    // Providers for which SupportWrite returns false get an error message and no
                    // form.
                    if (activedataprovider.SupportWrite() == true)
                    {

                        var currentsetting = mp.ComputedValue as QuerySettings;

                        if (currentsetting == null)
                            currentsetting = new QuerySettings();



                        currentsetting.DatabaseProvider = activedataprovider;
                        currentsetting.DatabaseProviderID = Activity.DataProviderId;
                        currentsetting.CommandType = jaltaRen.Ivr.Workflow.Activities.CommandType.Write;

                        using (var setQueryDialog = new DatabaseForm(currentsetting))
                        {
                            if (setQueryDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                currentsetting = setQueryDialog.ActiveUserControl.GetQuerySetting();
                                mp.SetValue(currentsetting);

                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(YourSiteExplorer.Properties.Resources.Error_SelectDataProviderNoWriteSupport, YourSiteExplorer.Properties.Resources.ErrorText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return;

                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(YourSiteExplorer.Properties.Resources.Error_DBCredentialsText, YourSiteExplorer.Properties.Resources.ErrorText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        });


        /// <summary>
        /// Both command properties share the "QuerySettingsEntity" grid template; the provider name
        /// gets the "ReadOnlyTextBox" template, so it can be changed only through its editor.
        /// </summary>
        static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            {
                pQueryDefinition, new ObjectEditorSettings (pQueryDefinition, ActivityDefinitionHelper.EditorSource["QuerySettingsEntity"] as DataTemplate )
                },
                {
                WriteDefinition, new ObjectEditorSettings (WriteDefinition, ActivityDefinitionHelper.EditorSource["QuerySettingsEntity"] as DataTemplate )
                },
                {DataProviderName, new ObjectEditorSettings (DataProviderName, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate )},

        };

        /// <summary>
        /// Each property maps both DefaultConfigKey and its own key to the same editor, so a lookup
        /// by either key, such as the context menu's DefaultConfigKey, opens the same dialog.
        /// </summary>
        static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
        {DataProviderName, new Dictionary<string, PropertyConfiguration> ()
            {
            { PropertyConfiguration.DefaultConfigKey, EditDatabaseProvider },
            { EditDatabaseProviderKey, EditDatabaseProvider },
            }
        },

        {pQueryDefinition, new Dictionary<string, PropertyConfiguration> ()
            {
            { PropertyConfiguration.DefaultConfigKey, EditQueryDefinition },
            { EditQueryDefinitionKey, EditQueryDefinition },
            }
        },

        {WriteDefinition, new Dictionary<string, PropertyConfiguration> ()
            {
            { PropertyConfiguration.DefaultConfigKey, EditWriteDefinition },
            { EditWriteDefinitionKey, EditWriteDefinition },
            }
        },

        };
        #endregion

        /// <summary>
        /// Builds a new QueryActivity whose MediaRecord is a Visual Basic expression reading the
        /// workflow variable named "MediaRecord".
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var newInstance = new QueryActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
            };

            var activity = newInstance;

            ActivityDefinitionHelper.SetDisplayName(target, activity);

            // Success and Failure branches are made here so each new activity starts with both
            // outlets.
            activity.SuccessBranch = BranchDefinition.SuccessBranch(target, activity, WorkflowLocalizationHelper.Branches.Success);
            activity.FailureBranch = BranchDefinition.FailureBranch(target, activity, WorkflowLocalizationHelper.Branches.Failure);

            return activity;
        }

        /// <summary>
        /// Decides from the designer's platform and license whether the query activity appears in
        /// the toolbox; the workflow type is read but does not affect the result.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            var data_platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var data_workflowtype = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var data_licensemanager = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            var supportedLicense = ActivityDefinitionHelper.GetLicenseType(data_licensemanager);

            // On VoI and Hybrid platforms the activity needs the Ivr flag in the license type.
            if (data_platform == PlatformType.VoI)
            {
                return (supportedLicense.HasFlag(IvrLicenseType.Ivr)) ? true : false;
            }
            else if (data_platform == PlatformType.Hybrid)
            {
                return (supportedLicense.HasFlag(IvrLicenseType.Ivr)) ? true : false;
            }
            else if (data_platform == PlatformType.QIP || data_platform == PlatformType.UCUC || data_platform == PlatformType.Remote || data_platform == PlatformType.UCUCI3)
            {
                // QIP, UCUC, Remote and UCUCI3 show it regardless of license.
                return true;
            }
            // Any other platform hides the activity.
            return false;
        }

        /// <summary>
        /// One menu entry per editor, each looked up by property name and DefaultConfigKey in
        /// mPropertyConfigSettings.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            var menu = new List<IDynamicObject>();

            menu.Add(new ModelPropertyMenuItem("DataProviderName", PropertyConfiguration.DefaultConfigKey) { Header = WorkflowLocalizationHelper.Menu.EditDatabaseProvider });
            menu.Add(new ModelPropertyMenuItem("QueryDefinition", PropertyConfiguration.DefaultConfigKey) { Header = WorkflowLocalizationHelper.Menu.EditQueryDefinition });
            menu.Add(new ModelPropertyMenuItem("WriteDefinition", PropertyConfiguration.DefaultConfigKey) { Header = WorkflowLocalizationHelper.Menu.EditWriteDefinition });

            return menu;
        }
    }
}
