/*
 * Supplies the designer setup for the email activity. EmailTemplate, SMTPServerRefId and
 * OnlySendOneAutoResponse get property grid editors. The first two also get PropertyConfiguration
 * actions that open WinForms dialogs and write the chosen values back. The context menu refers to
 * those same two properties by name and DefaultConfigKey, and that pair matches the keys in the
 * configuration table. GetEmailFromField lets the dialog show a server's sender address when the
 * activity has none. All of these are static fields that depend on one another, so they must keep
 * their textual order: IDs and PropertyInfo first, then configurations, then tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.Reflection;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Attributes;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Dialogs.Ivr;
using System.Activities.Presentation.Metadata;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using static ActivityDefinitionHelper;

    /// <summary>
    /// Email Definition
    /// This is used to set up the objects and properties for this activity and to control how it is used in the workflow
    /// </summary>
    public sealed class EmailDefinition : ActivityDefinition<EmailActivity>
    {
        #region Fields

        #region Context Menu IDs

        /// <summary>
        /// Each ID is used twice, as a configuration's name and as a key in its property's
        /// configuration table.
        /// </summary>
        private static string EditEmailTemplate = "EditEmailTemplate";
        private static string EditSMTPServer = "EditSMTPServer";

        #endregion

        #region Property Info

        private static PropertyInfo EmailTemplate = typeof(EmailActivity).GetProperty("EmailTemplate");
        private static PropertyInfo SMTPServerRefId = typeof(EmailActivity).GetProperty("SMTPServerRefId");
        private static PropertyInfo OnlySendOneAutoResponse = typeof(EmailActivity).GetProperty("OnlySendOneAutoResponse");

        #endregion

        #region Property Configuration Individual PropertyConfiguration Object Instances
        /// <summary>
        /// The action receives the model property. It reads the current values from the underlying
        /// EmailActivity, then writes changes through the parent ModelItem's properties so the
        /// designer model sees them.
        /// </summary>
        private static PropertyConfiguration pEditEmailTemplate = new PropertyConfiguration(typeof(EmailActivity).GetProperty("EmailTemplate"), EditEmailTemplate,
  mp =>
  {
      //Get the email activity
      EmailActivity email = mp.Parent.GetCurrentValue() as EmailActivity;
      ModelItem model = mp.Parent;
      // If the parent item is not an EmailActivity, the action does nothing.
      if (email != null)
      {
          //Keep track of the subject before we get it set to the template variable
          string oldSubject = email.Subject;

          //Create the dialog and populate it from the email activity
          string attachments = email.Attachments == null ? "" : string.Join(";", email.Attachments);
          // The workflow type is passed on to the dialog as its WorkflowType.
          WorkflowType wfType = GetWorkflowType(mp);
          // GetEmailFromField is called first, so an empty From field appears in the dialog filled
          // with the sender address of the referenced SMTP server. The using block disposes the
          // dialog on every path.
          using (EmailDialog emailDialog = new EmailDialog(GetEmailFromField(email.FromField, email.SMTPServerRefId), email.ToField, email.CcField, email.BccField, email.Subject, email.BodyText, email.Priority, attachments, email.UseTemplate, email.TemplatePath) { WorkflowType = wfType })
          {

              // Any other result, such as a cancel, leaves the model untouched.
              if (emailDialog.ShowDialog() == DialogResult.OK)
              {
                  //Set the properties on the activity based on the values in the dialog
                  model.Properties["FromField"].SetValue(emailDialog.From);
                  model.Properties["ToField"].SetValue(emailDialog.To);
                  model.Properties["CcField"].SetValue(emailDialog.Cc);
                  model.Properties["BccField"].SetValue(emailDialog.Bcc);
                  model.Properties["Subject"].SetValue(emailDialog.Subject);
                  // An empty subject makes the template text "{To} {Cc} {Bcc}". For example, To
                  // "a", Cc "" and Bcc "b" give "a  b", with two spaces.
                  model.Properties["EmailTemplate"].SetValue(string.IsNullOrEmpty(emailDialog.Subject) ? string.Format("{0} {1} {2}", emailDialog.To, emailDialog.Cc, emailDialog.Bcc) : emailDialog.Subject);
                  model.Properties["BodyText"].SetValue(emailDialog.Body);
                  model.Properties["Priority"].SetValue(emailDialog.Priority);
                  // Attachments go into the dialog as one ";"-joined string, such as
                  // "x.txt;y.pdf", but come back from GetAttachments and are stored as a list.
                  model.Properties["Attachments"].SetValue(emailDialog.GetAttachments().ToList());
                  model.Properties["UseTemplate"].SetValue(emailDialog.UseTemplate);
                  model.Properties["TemplatePath"].SetValue(emailDialog.TemplatePath);
                  // Headers take the form "DisplayName - Subject", or just the resource display
                  // name when the subject is empty.
                  string newHeaderValue = string.IsNullOrEmpty(emailDialog.Subject) ? Elderix.Routing.Workflow.Presentation.Properties.Resources.Email_DisplayName : string.Format("{0} - {1}", Elderix.Routing.Workflow.Presentation.Properties.Resources.Email_DisplayName, emailDialog.Subject);
                  string oldHeaderValue = string.IsNullOrEmpty(oldSubject) ? Elderix.Routing.Workflow.Presentation.Properties.Resources.Email_DisplayName : string.Format("{0} - {1}", Elderix.Routing.Workflow.Presentation.Properties.Resources.Email_DisplayName, oldSubject);
                  // The new header, the current display name and the header the old subject would
                  // have produced are all passed, so the update can take the prior header into
                  // account.
                  SetSmartHeaderValue(newHeaderValue, GetDisplayName(model), oldHeaderValue, model);
              }
          }
      }
  }
  );

        /// <summary>
        /// Opens a picker for SMTP servers. Any exception inside it is caught and logged, so it
        /// does not propagate into the designer.
        /// </summary>
        private static PropertyConfiguration pEditSMTPServer = new PropertyConfiguration(typeof(EmailActivity).GetProperty("SMTPServerRefId"), EditSMTPServer,
  mp =>
  {
      try
      {
          if (mp.Parent.GetCurrentValue() is EmailActivity emailActivity)
          {
              // The grid shows the Name, FromName and FromEmailAddress columns of SMTPServer.
              using (var selectDialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectSmtpServerDialogTitle,
                  new string[]
                  {
                      SMTPServer.Properties.Name.Name,
                      SMTPServer.Properties.FromName.Name,
                      SMTPServer.Properties.FromEmailAddress.Name
                  }, true, true, new Pages.SMTPServerPage()))
              {
                  // The data source is set up with a new SMTPServer and an empty
                  // SMTPServerCollection.
                  selectDialog.SetDataSource<SMTPServerCollection, SMTPServer>(SMTPServer.New(), new SMTPServerCollection());
                  selectDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                  // Single selection means GetSelectedRecord returns at most the one chosen
                  // record.
                  selectDialog.GroupingFilteredpagedList.AllowMultiSelect = false;
                  if (selectDialog.ShowDialog() == DialogResult.OK)
                  {
                      if (selectDialog.GetSelectedRecord() is SMTPServer server)
                      {
                          // Only a selected SMTPServer writes a value. The server's ID is set
                          // straight through the configured model property.
                          mp.SetValue(server.ID);
                      }
                  }
              }
          }
      }
      catch (Exception ex)
      {
          // On failure the exception is logged at Error level and the property keeps its previous
          // value.
          Logger.Log(Level.Error, "Error adding SMTP server to email activity: {0}", ex);
      }
  }
  );
        #endregion

        #region Property Grid Settings
        /// <summary>
        /// The keys are the PropertyInfo fields declared above, so these entries need those fields
        /// to be initialized already.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
      {
        {EmailTemplate, new ObjectEditorSettings(EmailTemplate, EditorSource["StringTextBox"] as System.Windows.DataTemplate) },
        { SMTPServerRefId, new ObjectEditorSettings(SMTPServerRefId, EditorSource["SMTPServerBox"] as System.Windows.DataTemplate) },
        { OnlySendOneAutoResponse, new ObjectEditorSettings(OnlySendOneAutoResponse, EditorSource["BoolCheckBox"] as System.Windows.DataTemplate) },
      };

        #endregion

        #region Property Configuration Settings
        /// <summary>
        /// Each configurable property maps both DefaultConfigKey and its own ID to the same
        /// configuration, so a lookup by either key runs the same action.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, System.Collections.Generic.IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, System.Collections.Generic.IDictionary<string, PropertyConfiguration>>()
    {
      {EmailTemplate, new Dictionary<string,PropertyConfiguration>(){{PropertyConfiguration.DefaultConfigKey, pEditEmailTemplate}, {EditEmailTemplate, pEditEmailTemplate}} },
      { SMTPServerRefId, new Dictionary<string, PropertyConfiguration>(){{PropertyConfiguration.DefaultConfigKey, pEditSMTPServer}, {EditSMTPServer,pEditSMTPServer}}},
    };
        #endregion
        #endregion

        #region Methods

        #region Get Properties

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                // Returns the shared static table.
                return mPropertyGridSettings;
            }
        }

        public override IDictionary<PropertyInfo, System.Collections.Generic.IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                // Returns the shared static table, read by the property grid and context menu
                // lookups.
                return mPropertyConfigSettings;
            }
        }
        #endregion

        #region Create Instance

        public override Activity Create(System.Windows.DependencyObject target)
        {
            // MediaRecord is a run-time expression that resolves a variable or argument named
            // MediaRecord in the workflow.
            EmailActivity lagent = new EmailActivity() { MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord") };
            SetDisplayName(target, lagent);
            return lagent;
        }
        #endregion

        #region Show in Toolbox

        /// <summary>
        /// Returns true whatever platform, workflow type or license it reads, so the email activity
        /// always appears in the toolbox.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            PlatformType platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType workflow = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var licenseInfo = context.Items.GetValue<WorkflowDesignerRequirement<jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation>>().DataSource;
            var license = GetLicenseType(licenseInfo);
            return true;
        }
        #endregion

        #region Get From field for workflow

        /// <summary>
        /// A non-empty fromField is returned as given, and the server table is never consulted.
        /// Only a null or empty value triggers a lookup of the server by ID.
        /// </summary>
        public static string GetEmailFromField(string fromField, Guid smtpServerRefId)
        {
            string resultFromField = fromField;

            if (string.IsNullOrEmpty(resultFromField))
            {
                SMTPServer server = LookUpManager.SMTPServers[smtpServerRefId];
                // If no server is found, the original null or empty value is returned unchanged.
                if (server != null)
                {
                    resultFromField = server.FromEmailAddress;
                }
            }

            return resultFromField;
        }

        #endregion

        #region Override Context Menu
        /// <summary>
        /// Builds a new list on every call, with the SMTP server item first and the template item
        /// second.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            List<IDynamicObject> menu = new List<IDynamicObject>();

            // The property name and DefaultConfigKey here match the keys in
            // mPropertyConfigSettings, which link the item to pEditSMTPServer.
            ModelPropertyMenuItem editSMTPServer = new ModelPropertyMenuItem(nameof(EmailActivity.SMTPServerRefId), PropertyConfiguration.DefaultConfigKey)
            {
                Header = Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Email.EditSmtpServer
            };
            menu.Add(editSMTPServer);

            // Uses the same key pairing as above, which links this item to pEditEmailTemplate.
            ModelPropertyMenuItem editEmailTemplate = new ModelPropertyMenuItem(nameof(EmailActivity.EmailTemplate), PropertyConfiguration.DefaultConfigKey)
            {
                Header = Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Email.EditEmailTemplate
            };

            menu.Add(editEmailTemplate);

            return menu;
        }
        #endregion

        #endregion
    }
}
