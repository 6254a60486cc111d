/*
 * Tells the workflow designer how to create, edit and offer a go-to activity. Reflected handles
 * for TargetActivity and ResetRepeatCount key two tables: one picks each property's grid editor
 * template, the other attaches a named configuration that opens a bookmark picker and writes the
 * choice back inside an edit scope. The activity context menu asks for that configuration by the
 * same key. The static GoTo helper reuses Create and then points the new activity at a given
 * activity's bookmark.
 */
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Microsoft.VisualBasic.Activities;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;

using System;
using System.Collections.Generic;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Activities;
using Lookup = jaltaRen.Lookup;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;

using System.Linq;


using IQTYPES = jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    public sealed class GoToDefinition : Elderix.Routing.Workflow.Presentation.Designer.Interfaces.ActivityDefinition<GoToActivity>
    {
        /// <summary>
        /// This is the key that registers the bookmark-picker configuration in
        /// mPropertyConfigSettings, and the context-menu item asks for it by the same key, so both
        /// must carry the same string.
        /// </summary>
        private static String SelectTargetActivity = "SelectTargetActivity";

        #region PropertyMappings-PropertyInfo

        /// <summary>
        /// Static fields initialize in declaration order, so these handles must stay above the
        /// configuration and the dictionaries that read them. Otherwise they are still null there,
        /// and a null dictionary key throws ArgumentNullException.
        /// </summary>
        private static PropertyInfo TargetActivity = typeof(GoToActivity).GetProperty("TargetActivity");

        private static PropertyInfo ResetRepeatCount = typeof(GoToActivity).GetProperty("ResetRepeatCount");

        #endregion

        #region PropertyConfigurations

        /// <summary>
        /// Opens the picker seeded with the property's current value. The as-cast gives null when
        /// that value is not an IBookmarkExtension, so the dialog then starts with nothing
        /// selected.
        /// </summary>
        private static PropertyConfiguration pSelectTargetActivity = new PropertyConfiguration(TargetActivity, SelectTargetActivity, mp =>
        {
            Elderix.Routing.Workflow.Presentation.Dialogs.BookmarkSelectionDialog dlg = new Elderix.Routing.Workflow.Presentation.Dialogs.BookmarkSelectionDialog()
            {
                Context = mp.Parent.GetEditingContext(),
                SelectedValue = (mp.ComputedValue as Elderix.Routing.Workflow.Activities.Extensions.IBookmarkExtension)
            };

            // ShowDialog returns bool?, so a false or a null result leaves the property unchanged.
            // An OK with no selection also leaves it unchanged.
            if (dlg.ShowDialog() == true && dlg.SelectedValue != null)
            {
                // The write runs inside a scope so it becomes one undoable change. If SetValue
                // throws before Complete, disposing the scope reverts it.
                using (ModelEditingScope editScope = mp.Parent.BeginEdit("Bookmark"))
                {
                    // Stores what Clone returns rather than the selected object. The cast throws
                    // InvalidCastException if the selection is not ICloneable.
                    mp.SetValue(((System.ICloneable)dlg.SelectedValue).Clone());
                    editScope.Complete();
                }
            }
        });

        #endregion

        #region PropertyGridSettings

        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            {TargetActivity,     new ObjectEditorSettings(TargetActivity, ActivityDefinitionHelper.EditorSource["GotoActivityComboBox"] as DataTemplate) },
            {ResetRepeatCount,   new ObjectEditorSettings(ResetRepeatCount, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) },
        };
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }

        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
            {TargetActivity, new Dictionary<string, PropertyConfiguration>{ {SelectTargetActivity, pSelectTargetActivity}} },
        };

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }

        #endregion

        /// <summary>
        /// Every new go-to starts with MediaRecord bound to the expression text MediaRecord.
        /// TargetActivity stays unset until someone chooses it.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            GoToActivity newAct = new GoToActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
            };

            ActivityDefinitionHelper.SetDisplayName(target, newAct);
            return newAct;
        }

        /// <summary>
        /// Always returns true. The platform, workflow type and license values read below play no
        /// part in the result.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            // Determines what shows up in the toolbox for a workflow.
            
            IQTYPES.PlatformType platformtype = context.Items.GetValue<WorkflowDesignerRequirement<IQTYPES.PlatformType>>().DataSource;
            IQTYPES.WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<IQTYPES.WorkflowType>>().DataSource;
            LicenseInformation license = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;

            IvrLicenseType licenseType = ActivityDefinitionHelper.GetLicenseType(license);

            // This activity shows in all queue and all platform types.
            return true;
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // Uses the same property name and configuration key as mPropertyConfigSettings. If
            // Menu.Target were "Target", the header would read "Target...".
            return new List<IDynamicObject>()
            {
                new ModelPropertyMenuItem("TargetActivity",SelectTargetActivity)
                {
                        Header = String.Format("{0}...", WorkflowLocalizationHelper.Menu.Target)
                },
            };
        }

        public override List<IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            return new List<IDynamicObject>();
        }

        public static GoToActivity GoTo<T>(DependencyObject target, T activity) where T : Activity, Elderix.Routing.Workflow.Activities.Extensions.IBookmarkable
        {
            GoToActivity act = new GoToDefinition().Create(target) as GoToActivity;
            // Clone is called on activity.Bookmark directly, so a null Bookmark raises
            // NullReferenceException. The as-cast leaves TargetActivity null if the clone is not
            // an IBookmarkExtension.
            act.TargetActivity = ((System.ICloneable)activity.Bookmark).Clone() as Elderix.Routing.Workflow.Activities.Extensions.IBookmarkExtension;

            // SetDisplayName runs a second time, now with TargetActivity holding the cloned
            // bookmark. Create already called it once before any target was set.
            ActivityDefinitionHelper.SetDisplayName(target, act);

            return act;
        }
    }
}
