/*
 * Shows the records that failed a quick setup run. PopulateListView writes the failed and total
 * counts into the status label and adds one list row per failed record, with device, name,
 * reporting and error columns. The error text is chosen by the type of the record exception's
 * innermost (base) exception. The two constraint helpers turn a constraint hashtable into
 * comma-joined names and values for the duplicate-entry messages. Closing through the OK button or
 * any other route leaves DialogResult at OK.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Messages;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace YourSiteExplorer
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public class QuickSetupFailureForm : Form
    {
        #region Constructor
        public QuickSetupFailureForm()
        {
            InitializeComponent();
            
            
        }
        #endregion

        #region Method

        /// <summary>
        /// Clears earlier rows before adding new ones, so calling it again replaces the list rather
        /// than appending to it. BeginUpdate and EndUpdate hold back redrawing while the rows are
        /// added.
        /// </summary>
        public void PopulateListView(QuickSetUpResponse response)
        {
            lblMessage.Text = string.Format(Resources.ErrorQuickSetup, response.FailedRecordCount, response.TotalRecordCount);
            lvQuickSetup.Items.Clear();
            lvQuickSetup.BeginUpdate();

            foreach (FailedRecord record in response.FailedRecord)
            {
                // The device column shows the resource string whose key is the record's
                // DeviceName, not the raw name; ResourceManager.GetString gives null when no such
                // key exists.
                ListViewItem item = new ListViewItem(Resources.ResourceManager.GetString(record.DeviceName));
                item.Tag = "deviceName";

                ListViewItem.ListViewSubItem nameSubItem = new ListViewItem.ListViewSubItem();
                nameSubItem.Tag = "Name";
                nameSubItem.Text = record.Name;
                item.SubItems.Add(nameSubItem);

                ListViewItem.ListViewSubItem reportingSubItem = new ListViewItem.ListViewSubItem();
                reportingSubItem.Tag = "reportingNumber";
                reportingSubItem.Text = record.Reporting;
                item.SubItems.Add(reportingSubItem);

                ListViewItem.ListViewSubItem errorSubItem = new ListViewItem.ListViewSubItem();
                errorSubItem.Tag = "Error";
                // The type checks run in order on the base exception and the first match wins, so
                // a subtype must be tested before any type it derives from.
                if (record.Exception.GetBaseException() is UniqueConstraintException)
                {
                    UniqueConstraintException exception = (UniqueConstraintException)record.Exception.GetBaseException();
                    errorSubItem.Text = string.Format(Resources.ErrorDuplicateEntry, GetConstraintNames(exception.Constraints), GetConstraintValues(exception.Constraints));
                }
                else if (record.Exception.GetBaseException() is ValidationException)
                {
                    // Uses the outer exception's Message, not the base exception's, after the
                    // localized warning prefix.
                    errorSubItem.Text = Resources.WarningValidation +" "+ record.Exception.Message;
                }
                else
                    if (record.Exception.GetBaseException() is RemoteServerExceededLicenseException)
                    {
                        RemoteServerExceededLicenseException exception = (RemoteServerExceededLicenseException)record.Exception.GetBaseException();
                        errorSubItem.Text = Resources.ErrorExceedRemoteServerLicenses;
                    }
                    else
                        if (record.Exception.GetBaseException() is PortVirtualIdentifierExceededException)
                        {
                            PortVirtualIdentifierExceededException exception = (PortVirtualIdentifierExceededException)record.Exception.GetBaseException();
                            errorSubItem.Text = Resources.ErrorExceedPortVirtualIdentifier;
                        }
                        else
                            if (record.Exception.GetBaseException() is MediaServerUniquenessException)
                            {
                                MediaServerUniquenessException exception = (MediaServerUniquenessException)record.Exception.GetBaseException();

                                errorSubItem.Text = string.Format(Resources.ErrorMediaServerUniqueness, GetConstraintNames(exception.Constraints), GetConstraintValues(exception.Constraints));
                            }
                            else
                                if (record.Exception.GetBaseException() is ConfigException)
                                {
                                    ConfigException exception = (ConfigException)record.Exception.GetBaseException();
                                    errorSubItem.Text = exception.GetFriendlyErrorMessage();
                                }
                                else
                                {
                                    // Any base exception type not matched above gets this generic
                                    // save-failed text.
                                    errorSubItem.Text = Resources.ErrorSaveFailed;
                                }

                // Sub-items are added in device, name, reporting, error order, which matches the
                // column order set in InitializeComponent.
                item.SubItems.Add(errorSubItem);
                lvQuickSetup.Items.Add(item);

            }
            lvQuickSetup.EndUpdate();
        }

        /// <summary>
        /// Joins the hashtable's values with commas and drops the trailing comma. For example,
        /// entries {A: "x", B: "y"} give "x,y" or "y,x", because Hashtable enumeration order is not
        /// defined. A null or empty table gives the empty string. A null value adds an empty entry,
        /// and a value that is not a string throws on the cast.
        /// </summary>
        public string GetConstraintValues(Hashtable pair)
        {
            string values = string.Empty;
            if (pair == null)
                return values;
            foreach (string key in pair.Keys)
            {
                values += (string)pair[key] + ",";
            }
            if (values != string.Empty)
                values = values.Substring(0, values.Length - 1);
            return values;
        }

        /// <summary>
        /// Like GetConstraintValues, but each key is replaced by its localized resource string. A
        /// key with no resource adds an empty entry, because GetString returns null. A null or
        /// empty table gives the empty string.
        /// </summary>
        public string GetConstraintNames(Hashtable pair)
        {
            string names = string.Empty;
            if (pair == null)
                return names;
            foreach (string key in pair.Keys)
            {
                names += Resources.ResourceManager.GetString(key) + ",";
            }
            if (names != string.Empty)
                names = names.Substring(0, names.Length - 1);
            return names;
        }
        #endregion

        #region EventHandler

        private void OnBtnOkClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Sets OK on every close, including the title-bar close button, so ShowDialog callers
        /// always get OK.
        /// </summary>
        private void QuickSetupFailureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Overrides

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvQuickSetup;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private System.Windows.Forms.ColumnHeader deviceHeader;
        private System.Windows.Forms.ColumnHeader reportingHeader;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ColumnHeader nameHeader;
        private System.Windows.Forms.ColumnHeader errorHeader;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Builds a details-view list with four columns inside a gradient panel, with the OK button
        /// docked in a second panel and the message label in a third. Sizes, positions and header
        /// texts come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickSetupFailureForm));
            this.lvQuickSetup = new System.Windows.Forms.ListView();
            this.deviceHeader = new System.Windows.Forms.ColumnHeader();
            this.nameHeader = new System.Windows.Forms.ColumnHeader();
            this.reportingHeader = new System.Windows.Forms.ColumnHeader();
            this.errorHeader = new System.Windows.Forms.ColumnHeader();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.gradientPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvQuickSetup
            // 
            this.lvQuickSetup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.deviceHeader,
            this.nameHeader,
            this.reportingHeader,
            this.errorHeader});
            resources.ApplyResources(this.lvQuickSetup, "lvQuickSetup");
            this.lvQuickSetup.GridLines = true;
            this.lvQuickSetup.Name = "lvQuickSetup";
            this.lvQuickSetup.UseCompatibleStateImageBehavior = false;
            this.lvQuickSetup.View = System.Windows.Forms.View.Details;
            // 
            // deviceHeader
            // 
            resources.ApplyResources(this.deviceHeader, "deviceHeader");
            // 
            // nameHeader
            // 
            resources.ApplyResources(this.nameHeader, "nameHeader");
            // 
            // reportingHeader
            // 
            resources.ApplyResources(this.reportingHeader, "reportingHeader");
            // 
            // errorHeader
            // 
            resources.ApplyResources(this.errorHeader, "errorHeader");
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.SystemColors.Info;
            this.gradientPanel1.Border3DStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel1.Controls.Add(this.lvQuickSetup);
            this.gradientPanel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.btnOk);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnBtnOkClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.Controls.Add(this.lblMessage);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // QuickSetupFailureForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.panel1);
            this.Name = "QuickSetupFailureForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickSetupFailureForm_FormClosing);
            this.gradientPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
