/*
 * Describes the set-variables activity to the workflow designer. Its Variables property is edited
 * through one shared action that opens a modal dialog and stores the edited container back into
 * the model. When exactly one variable is set, that action also rewrites the activity's header
 * text. The action can be reached from the property grid's default configuration and from a
 * context-menu item that names the SetVariables key. New instances get a MediaRecord expression
 * and a display name but no branches, and the toolbox offers the activity in every context.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Configuration.BusinessObjects;  
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    public sealed class SetVariablesDefinition : ActivityDefinition<SetVariablesActivity>
    {
        #region Properties
        
        private static PropertyInfo Variables = typeof(SetVariablesActivity).GetProperty(nameof(SetVariablesActivity.Variables));
        /// <summary>
        /// Configuration key shared by pSetVariables and the context-menu item, which is how the
        /// menu finds the dialog action.
        /// </summary>
        private static string SetVariables = "SetVariables";
        /// <summary>
        /// Shared edit action. The dialog's type argument needs the workflow root's content to be a
        /// SequenceActivity, because the as-cast gives null for anything else and reading .Type
        /// would then throw.
        /// </summary>
        private static Action<ModelProperty> aSetVariables = mp =>
        {
            var oldValue = (SetVariableContainer)mp.ComputedValue;
            oldValue.Name = ActivityDefinitionHelper.GetDisplayName(mp.Parent);
            // smartWorkFlow and smartFolder capture the display name and the single-variable text
            // as they were before the dialog opens, and both are passed later alongside the new
            // header.
            var smartWorkFlow = ActivityDefinitionHelper.GetDisplayName(mp.Parent);
            var smartFolder = oldValue.Variables.Length == 1 ? oldValue.Variables[0].ToString() : string.Empty;
            using (var dialog = new SetVariableDialog(oldValue, (mp.Parent.Root.Content.ComputedValue as SequenceActivity).Type))
            {
                dialog.LoadState();
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The model receives a clone of the edited container rather than the instance
                    // the dialog was given.
                    var newValue = oldValue.Clone();
                    mp.SetValue(newValue);

                    var smartHeaderValue = string.Empty;
                    // A header is derived only when exactly one variable is set; with zero or
                    // several variables it stays empty and the display name is left alone.
                    if (oldValue.Variables.Length == 1)
                    {
                        smartHeaderValue = oldValue.Variables[0].ToString();
                        Guid guid;
                        // If the single variable's Action parses as a Guid, that Guid's text in
                        // the header is replaced with the assigned entity's name. Replace matches
                        // only the lowercase hyphenated form that Guid.ToString() produces. When
                        // no entity is found, the raw text is kept.
                        if (Guid.TryParse(oldValue.Variables.First().Action, out guid))
                        {
                            var entity = ActivityDefinitionHelper.GetCallVariableAssignedEntity(oldValue.Variables[0].CallVariableID, guid);
                            if (entity != null)
                            {
                                smartHeaderValue = smartHeaderValue.Replace(guid.ToString(), entity.Name);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(smartHeaderValue))
                    {
                        // The header change runs inside a model editing scope; Complete commits
                        // it, and disposing the scope without Complete would revert the change.
                        using (var modelEditingScope = mp.Parent.BeginEdit("DisplayName"))
                        {
                            ActivityDefinitionHelper.SetSmartHeaderValue(smartHeaderValue, smartWorkFlow, smartFolder, mp.Parent);
                            modelEditingScope.Complete();
                        }
                    }
                }
            }
        };

        /// <summary>
        /// Both configurations wrap the same aSetVariables action: cSetVariable sits under the
        /// default key and pSetVariables under the SetVariables key.
        /// </summary>
        private static PropertyConfiguration cSetVariable = PropertyConfiguration.BuildDefaultConfiguration(Variables, aSetVariables);
        private static PropertyConfiguration pSetVariables = new PropertyConfiguration(typeof(SetVariablesActivity).GetProperty(nameof(SetVariablesActivity.Variables)), SetVariables, aSetVariables);

        /// <summary>
        /// Variables is shown in the property grid through the SetVariableContainerBox template.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            { Variables, new ObjectEditorSettings(Variables, ActivityDefinitionHelper.EditorSource["SetVariableContainerBox"] as DataTemplate) }
        };

        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            { Variables, new Dictionary<string, PropertyConfiguration>{ { PropertyConfiguration.DefaultConfigKey, cSetVariable }, { SetVariables, pSetVariables } } }
        };

        #endregion Properties

        #region Methods

        /// <summary>
        /// Both settings properties return the same static dictionaries on every call, shared by
        /// all instances.
        /// </summary>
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

        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is bound to the VB expression "MediaRecord", resolved at run time.
            // Unlike activities with outcomes, no success or failure branches are attached here.
            var setVariables = new SetVariablesActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
            };
            ActivityDefinitionHelper.SetDisplayName(target, setVariables);

            return setVariables;
        }

        /// <summary>
        /// Returns true for every platform, workflow type and licence, so the activity is always
        /// offered in the toolbox.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            var platformType = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var licenseInformation = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            var licenseType = ActivityDefinitionHelper.GetLicenseType(licenseInformation);
            return true;
        }

        /// <summary>
        /// Defines the Context menu to display for this Activity
        /// </summary>
        /// <param name="target">Activity that defines the context menu</param>
        /// <returns>Returns a list of objects that implement IDynamicObject</returns>
        public override List<IDynamicObject> GetActivityContextMenu(System.Activities.Presentation.Model.ModelItem target)
        {
            var list = new List<IDynamicObject>
            {
                new ModelPropertyMenuItem(nameof(SetVariablesActivity.Variables), SetVariables){ Header = WorkflowLocalizationHelper.Variables.EditVariableSettings }
            };

            return list;
        }
        #endregion Methods
    }
}
