/*
 * Describes the SMS activity for the workflow designer. SMSTemplate appears in the property grid
 * as a text box. A property configuration opens an SMS dialog seeded from the activity's current
 * values and writes the results back through the designer model. That configuration is registered
 * under both the default key and the EditSMSTemplate key. The activity's context menu calls it
 * through the default key. Toolbox visibility depends on a license flag.
 */
namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Linq;
    using System.Activities.Presentation;
    using System.Activities.Presentation.Model;
    using Elderix.Routing.Workflow.Presentation;
    using Elderix.Routing.Workflow.Activities.Base;
    using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
    using Elderix.Routing.Workflow.Presentation.Designer.Toolbox;

    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;

    [ToolboxHint(ToolboxCategory)]
    public class SMSDefinition : ActivityDefinition<SMSActivity>
    {
        /// <summary>
        /// Used both as the configuration's name and as its lookup key in the settings dictionary
        /// below.
        /// </summary>
        private static string EditSMSTemplate = "EditSMSTemplate";

        private static PropertyInfo SMSTemplate = typeof(SMSActivity).GetProperty("SMSTemplate");

        /// <summary>
        /// The delegate receives the SMSTemplate model property and works on its parent, which is
        /// the activity item.
        /// </summary>
        private static PropertyConfiguration pEditSMSTemplate = new PropertyConfiguration(typeof(SMSActivity).GetProperty("SMSTemplate"), EditSMSTemplate, delegate(ModelProperty mp)
        {
            SMSActivity smsActivity = mp.Parent.GetCurrentValue() as SMSActivity;

            // New values are written through the parent ModelItem rather than the raw activity, so
            // the designer model records the change.
            ModelItem context = mp.Parent;

            // If the parent is not an SMSActivity, the delegate does nothing.
            if (smsActivity != null)
            {
                WorkflowType workflowType = ActivityDefinitionHelper.GetWorkflowType(mp);

                // The dialog starts from the current provider number, recipients and message, and
                // the using block disposes it when editing ends.
                using (var dialog = new Dialogs.Ivr.SMSDialog(
                                                                smsActivity.ProviderNumber,
                                                                smsActivity.SendNumbersList,
                                                                smsActivity.Message)
                {
                    WorkflowType = workflowType
                })
                {
                    // Only OK writes anything back; cancelling leaves all four properties
                    // unchanged.
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        context.Properties["ProviderNumber"].SetValue(dialog.From);
                        context.Properties["SendNumbersList"].SetValue(dialog.To);

                        // SMSTemplate holds a summary string: From "100" and To "200,300" give
                        // "100 200,300".
                        context.Properties["SMSTemplate"].SetValue($"{dialog.From} {dialog.To}");
                        context.Properties["Message"].SetValue(dialog.Body);
                    }
                }
            }
        });

        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            { SMSTemplate, new ObjectEditorSettings(SMSTemplate, ActivityDefinitionHelper.EditorSource["StringTextBox"] as System.Windows.DataTemplate) },
        };

        /// <summary>
        /// Both keys point to the same configuration object, so the default action and the named
        /// action open the same dialog.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
            { SMSTemplate, new Dictionary<string, PropertyConfiguration>()
                {
                    { PropertyConfiguration.DefaultConfigKey, pEditSMSTemplate}, //Default is to edit template
                    { EditSMSTemplate, pEditSMSTemplate}, //can call edit template from context menu, too.
                }
            },
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        public override System.Activities.Activity Create(System.Windows.DependencyObject target)
        {
            SMSActivity smsActivity = new SMSActivity
            {
                MediaRecord = new Microsoft.VisualBasic.Activities.VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
            };

            ActivityDefinitionHelper.SetDisplayName(target, smsActivity);

            return smsActivity;
        }

        /// <summary>
        /// The result comes only from the license's IsLicensedForMCC flag, whatever the platform or
        /// workflow type.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            PlatformType platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            LicenseInformation license = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            var licenseType = ActivityDefinitionHelper.GetLicenseType(license);

            return license.IsLicensedForMCC;
        }

        /// <summary>
        /// A new list is built on each call. Its one menu item targets SMSTemplate with the default
        /// key, which runs the edit-template delegate above.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            List<IDynamicObject> list = new List<IDynamicObject>();

            list.Add(new ModelPropertyMenuItem("SMSTemplate", PropertyConfiguration.DefaultConfigKey)
                {
                    Header = WorkflowLocalizationHelper.SMS.EditSMSTemplate
                });

            return list;
        }
    }
}
