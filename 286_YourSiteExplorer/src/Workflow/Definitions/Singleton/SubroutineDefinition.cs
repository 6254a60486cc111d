/*
 * Tells the workflow designer how to handle a subroutine-calling activity: its property grid
 * editors, keyed property actions, context menu, creation and toolbox visibility. Context menu
 * items name the Subroutine property plus a string key, and those keys are matched against the
 * per-property action tables to run either the subroutine selection dialog or the page of the
 * chosen subroutine. All state is static and built by field initializers, which C# runs in textual
 * order, so the PropertyInfo and key fields must stay above the configurations and dictionaries
 * that read them.
 */
#region

using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Activities.Presentation.Model;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Dialogs;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Presentation;
using jaltaRen.Framework.Common.EventBroker;

#endregion

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Holds no per-instance state; every instance exposes the same static tables, so changing a
    /// table's contents affects every use of this definition.
    /// </summary>
    public sealed class SubroutineDefinition : ActivityDefinition<SubroutineActivity>
    {
        #region Properties

        /// <summary>
        /// Looked up by name through reflection; GetProperty returns null if the name does not
        /// match, and a null key would make the dictionary initializers below throw.
        /// </summary>
        private static PropertyInfo SubroutineName = typeof(SubroutineActivity).GetProperty("SubroutineName");
        private static PropertyInfo ResetRepeatCount = typeof(SubroutineActivity).GetProperty("ResetRepeatCount");
        private static PropertyInfo Subroutine = typeof (SubroutineActivity).GetProperty("Subroutine");
        private static PropertyInfo TargetActivity = typeof(SubroutineActivity).GetProperty("TargetActivity");

        #endregion

        #region keys
        /// <summary>
        /// Lookup keys that join the context menu items to entries in mPropertyConfigSettings; the
        /// string values, not the field names, must match on both sides.
        /// </summary>
        private static string OpenSubroutineKey = "OpenSubroutineKey";
        private static string SelectTargetActivityKey = "SelectTargetActivity";

        private static string AssignSubroutine = "AssignSubroutine";
        #endregion

        #region Editors

        /// <summary>
        /// Default action for SubroutineName; because the grid shows that name read-only, choosing
        /// a subroutine goes through this dialog rather than typing.
        /// </summary>
        private static PropertyConfiguration cSubroutineName = PropertyConfiguration.BuildDefaultConfiguration(SubroutineName,
                                                                                mp =>
                                                                                {
                                                                                    UpdateSubroutineProperties(mp);
                                                                                });


        /// <summary>
        /// Same dialog as the SubroutineName action, registered on the Subroutine property under
        /// the Assign key used by the context menu.
        /// </summary>
        private static PropertyConfiguration pAssignSubroutine = new PropertyConfiguration(Subroutine, AssignSubroutine,
                                                                                           (mp) =>
                                                                                           {
                                                                                               UpdateSubroutineProperties(mp);
                                                                                           });
        /// <summary>
        /// Opens the page of the subroutine already chosen on this activity, or shows an error box
        /// when none is chosen.
        /// </summary>
        private static PropertyConfiguration OpenSubroutine = new PropertyConfiguration(Subroutine,OpenSubroutineKey,(mp) =>
                                                                                                                      {
                                                                                                                        GlobalEventEventArgs e = new GlobalEventEventArgs();
                                                                                                                        
                                                                                                                        var sub = mp.Parent.GetCurrentValue() as SubroutineActivity;
                                                                                                                        // An empty Guid means no subroutine has been
                                                                                                                        // assigned yet, so there is nothing to open.
                                                                                                                        if (sub.SubroutineId != System.Guid.Empty)
                                                                                                                        {
                                                                                                                            e.Data = sub.SubroutineId;
                                                                                                                        
                                                                                                                            // The id travels in the event data; the sender is
                                                                                                                            // passed as null.
                                                                                                                            ActivityDefinitionHelper.OpenSubroutinePage(null, e);
                                                                                                                        }
                                                                                                                        else
                                                                                                                            System.Windows.Forms.MessageBox.Show(Resources.Error_SelectSubroutine,Resources.ErrorText,System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);

                                                                                                                      });

        /// <summary>
        /// Lets the user pick a bookmark as the jump target and writes it back to the
        /// TargetActivity property.
        /// </summary>
        private static PropertyConfiguration SelectTargetActivity =
            new PropertyConfiguration(TargetActivity, SelectTargetActivityKey,
                                      (mp) =>
                                          {
                                              // The dialog is seeded with the current value; if
                                              // that value is not an IBookmarkExtension the cast
                                              // yields null and the dialog starts with no
                                              // selection.
                                              var dialog = new BookmarkSelectionDialog { Context = mp.Parent.GetEditingContext(), SelectedValue = mp.ComputedValue as IBookmarkExtension };
                                              // ShowDialog returns a nullable bool, so comparing
                                              // with true treats both false and null as a cancel;
                                              // an empty selection is ignored as well.
                                              if (dialog.ShowDialog() == true
                                                  && dialog.SelectedValue != null)
                                              {
                                                  // The edit scope groups the change into one designer
                                                  // edit named "Bookmark"; only Complete commits it,
                                                  // so a throw before that line leaves the model
                                                  // unchanged.
                                                  using (var editscope = mp.Parent.BeginEdit("Bookmark"))
                                                  {
                                                      mp.SetValue(dialog.SelectedValue.Clone());
                                                      
                                                      editscope.Complete();
                                                  }
                                              }
                                          });



        #endregion
        /// <summary>
        /// Only these three properties get custom grid editors; the templates come from
        /// EditorSource by key, and the as casts give null if a resource is not a DataTemplate.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings
            = new Dictionary<PropertyInfo, ObjectEditorSettings>
                  {

                      {SubroutineName,new ObjectEditorSettings(SubroutineName, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate)},
                      {TargetActivity,new ObjectEditorSettings(TargetActivity, ActivityDefinitionHelper.EditorSource["GotoActivityComboBox"] as DataTemplate)},
                      {ResetRepeatCount, new ObjectEditorSettings(ResetRepeatCount,ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as System.Windows.DataTemplate)}
                  };

        /// <summary>
        /// Subroutine has two actions (assign and open), SubroutineName uses the default key, and
        /// TargetActivity has its bookmark picker.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
       new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
           {
               {Subroutine,new Dictionary<string, PropertyConfiguration> {{AssignSubroutine, pAssignSubroutine},{OpenSubroutineKey, OpenSubroutine}}}, 
               {SubroutineName,new Dictionary<string, PropertyConfiguration> {{PropertyConfiguration.DefaultConfigKey, cSubroutineName}}},
               {TargetActivity,new Dictionary<string, PropertyConfiguration> {{SelectTargetActivityKey, SelectTargetActivity}}}
           };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }
        /// <summary>
        /// Shared by both subroutine-assign actions: runs the selection dialog, then writes the
        /// chosen entity's id and name back through the model and refreshes the header text.
        /// </summary>
        private static void UpdateSubroutineProperties(System.Activities.Presentation.Model.ModelProperty mp)
        {
            var e = new GlobalEventEventArgs();
            var activity = mp.Parent.GetCurrentValue() as SubroutineActivity;
            // Before the dialog call the event data holds the current subroutine id; afterwards
            // any non-null data is read as the chosen entity.
            e.Data = activity.SubroutineId;
            // Read through the model item rather than the activity so the value reflects pending
            // designer edits; a null value is treated as empty.
            var subroutineNameItem = mp.Parent.Properties["SubroutineName"].Value;
            var subroutineName = subroutineNameItem == null ? null : subroutineNameItem.ToString();
            // With no stored name the activity's display name is used as the previous name, so the
            // header update below still has a value to compare against.
            if (string.IsNullOrEmpty(subroutineName)) subroutineName = ActivityDefinitionHelper.GetDisplayName(mp.Parent);
            // Candidates are limited to subroutines with EnableValidationRule true and a Type
            // equal to that of the root sequence, so the root content must be a SequenceActivity.
            ActivityDefinitionHelper.OpenSubroutineSelectionDialog(mp,
                                                                   new SubroutineCollection()
                                                                       .Where(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Subroutine.Properties.EnableValidationRule,
                                                                              true).Where(
                                                                                  jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Subroutine.Properties.Type,
                                                                                  (mp.Parent.Root.Content.ComputedValue as
                                                                                   SequenceActivity).Type), e);
            // Null data after the dialog leaves the activity untouched.
            if (e.Data != null)
            {
                // Values are set through model properties rather than on the activity object so
                // the designer records them as edits.
                mp.Parent.Properties["SubroutineId"].SetValue((e.Data as jaltaRen.Configuration.BusinessObjects.IEntity).ID);
                mp.Parent.Properties["SubroutineName"].SetValue((e.Data as jaltaRen.Configuration.BusinessObjects.IEntity). Name);
                // Passes the new name, the previous name and the current display name so the
                // helper can work out the header text.
                ActivityDefinitionHelper.SetSmartHeaderValueNoDialogName((e.Data as jaltaRen.Configuration.BusinessObjects.IEntity).Name, subroutineName, ActivityDefinitionHelper.GetDisplayName(mp.Parent), mp.Parent);
            }
        }
        #region Instantiation

        /// <summary>
        /// Builds a fresh activity each time it is dropped from the toolbox.
        /// </summary>
        public override System.Activities.Activity Create(DependencyObject target)
        {
            // MediaRecord is bound to the Visual Basic expression "MediaRecord", which is resolved
            // against whatever variable of that name is in scope when the workflow runs.
            var subroutine = new SubroutineActivity { MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord") };

            ActivityDefinitionHelper.SetDisplayName(target, subroutine);

            return subroutine;
        }

        /// <summary>
        /// Decides per platform and license whether the activity appears in the toolbox.
        /// </summary>
        public override bool ShowInToolbox(System.Activities.Presentation.EditingContext context)
        {
            var platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;

            var licenseInformation = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            var license = ActivityDefinitionHelper.GetLicenseType(licenseInformation);

            // The conditional operator binds looser than ||, so the four-platform test is the
            // condition. For example, CampaignManager shows the item only when IsLicensedForMCC is
            // set; IntelligentRouterPlatform with only the MessagingAndRouting flag returns true;
            // any platform not named here returns false.
            return
                platform == PlatformType.CampaignManager
                || platform == PlatformType.ChatPlatform
                || platform == PlatformType.EmailPlatform
                || platform == PlatformType.DocumentPlatform
                ? licenseInformation.IsLicensedForMCC
                : (platform == PlatformType.IntelligentQueuePlatform
                   && (license.HasFlag(IvrLicenseType.Ivr) || license.HasFlag(IvrLicenseType.MessagingAndRouting)))
                  || (platform == PlatformType.IntelligentRouterPlatform
                      && (license.HasFlag(IvrLicenseType.Ivr) || license.HasFlag(IvrLicenseType.MessagingAndRouting)));
        }
        #endregion
        /// <summary>
        /// Returns a new list on each call with two items bound to the Subroutine property; their
        /// keys pick the assign and open actions from mPropertyConfigSettings.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(System.Activities.Presentation.Model.ModelItem target)
        {
            List<IDynamicObject> contextmenu =
                new List<IDynamicObject>()
                    {
                        new ModelPropertyMenuItem("Subroutine",AssignSubroutine)
                        {
                            Header =
                                WorkflowLocalizationHelper
                                .Assign
                        },
                        new ModelPropertyMenuItem("Subroutine", OpenSubroutineKey)
                        {
                            Header = WorkflowLocalizationHelper.Open
                        }
                    };
            return contextmenu;
        }
    }
}
