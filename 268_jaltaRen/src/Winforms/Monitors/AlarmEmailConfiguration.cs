/*
 * A dialog that edits one EmailAction: its recipients and its subject and body. There are three
 * recipient kinds: a contact group, a single contact, or a typed address. The constructor loads
 * contact groups, plus contacts and employees that have an email address, into two ContactInfo
 * lists bound to the combo boxes. It then fills the controls from the given action, or creates a
 * blank action for the device. The checkbox, selection and text handlers enable the matching input
 * and call enableSave. Save_Click writes the controls back into the same EmailAction object and
 * closes with OK; callers read it through the EmailAction property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.Application.Data.Configuration;

using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForms.Monitors
{
    public class AlarmEmailConfiguration : System.Windows.Forms.Form
    {
        private EmailAction m_emailAction;
        private readonly List<ContactInfo> m_contactGroups;
        /// <summary>
        /// Holds both contact rows and employee rows, each keyed by its Pkey, so a single combo box
        /// lists both kinds.
        /// </summary>
        private readonly List<ContactInfo> m_contacts;
        private IContainer components;
        private TextBox SubjectTextBox;
        private TextBox BodyTextBox;
        private Button Cancel;
        private Button Save;
        private CheckBox ContactGroupCheckBox;
        private CheckBox ContactCheckBox;
        private GroupBox groupBox1;
        private ComboBox ContactComboBox;
        private ComboBox ContactGroupComboBox;
        private CheckBox EmailAddressCheckBox;
        private TextBox EmailAddressTextBox;
        private GroupBox groupBox2;
        private Label label1;
        public EmailAction EmailAction
        {
            get { return m_emailAction; }
            set { m_emailAction = value; }
        }

        public AlarmEmailConfiguration(EmailAction emailAction, Guid deviceID)
        {
            InitializeComponent();

            m_contactGroups = new List<ContactInfo>();
            m_contacts = new List<ContactInfo>();
            ApplicationData data = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
            // Every group is listed, whether or not it has members or addresses.
            foreach (ApplicationData.tblConfig_ContactGroupRow contactGroup in data.tblConfig_ContactGroup)
            {
                ContactInfo contact = new ContactInfo(contactGroup.Pkey, contactGroup.Name);
                m_contactGroups.Add(contact);

            }

            foreach (ApplicationData.tblConfig_ContactRow contact in data.tblConfig_Contact)
            {
                // Entries without an address are skipped. The display text takes the form "First
                // Last <address>".
                if (! String.IsNullOrEmpty(contact.EmailAddress))
                {
                    ContactInfo tmpContact = new ContactInfo(contact.Pkey, String.Format("{0} {1} <{2}>",
                                                                                      contact.FirstName,
                                                                                      contact.LastName,
                                                                                      contact.EmailAddress));
                    m_contacts.Add(tmpContact);
                }
            }

            foreach (ApplicationData.tblConfig_EmployeeRow emp in data.tblConfig_Employee)
            {
                if (!String.IsNullOrEmpty(emp.EmailAddress))
                {
                    ContactInfo tmpContact = new ContactInfo(emp.Pkey, String.Format("{0} {1} <{2}>",
                                                                                      emp.FirstName,
                                                                                      emp.LastName,
                                                                                      emp.EmailAddress));
                    m_contacts.Add(tmpContact);
                }
            }

            ContactGroupComboBox.DataSource = m_contactGroups;
            ContactGroupComboBox.DisplayMember = "Name";
            // These names must match the ContactInfo property names. ValueMember "PKey" makes
            // SelectedValue a Guid, which Save_Click casts.
            ContactGroupComboBox.ValueMember = "PKey";

            ContactComboBox.DataSource = m_contacts;
            ContactComboBox.DisplayMember = "Name";
            ContactComboBox.ValueMember = "PKey";

            if (emailAction != null)
            {
                m_emailAction = emailAction;
                // Setting Checked raises the CheckedChanged handlers. These enable the matching
                // input and recompute the Save button state.
                if (m_emailAction.ContactGroup != Guid.Empty)
                {
                    ContactGroupCheckBox.Checked = true;
                    ContactGroupComboBox.SelectedValue = m_emailAction.ContactGroup;
                }
                if (m_emailAction.Contact != Guid.Empty)
                {
                    ContactCheckBox.Checked = true;
                    ContactComboBox.SelectedValue = m_emailAction.Contact;
                }
                if (m_emailAction.EmailAddress != String.Empty)
                {
                    EmailAddressCheckBox.Checked = true;
                    EmailAddressTextBox.Text = m_emailAction.EmailAddress;
                }
                SubjectTextBox.Text = m_emailAction.Subject;
                BodyTextBox.Text = m_emailAction.Body;
            }
            else
            {   // create a new EmailAction
                // A new action has the device ID and empty recipients and text. Save_Click fills
                // it in only if the user saves.
                m_emailAction = new EmailAction(deviceID, Guid.Empty, Guid.Empty, String.Empty, String.Empty, String.Empty);
            }
        }
        /// <summary>
        /// An immutable key-and-label pair. It exposes properties, not fields, because the combo
        /// box binding reads DisplayMember and ValueMember by property name.
        /// </summary>
        struct ContactInfo
        {
            private readonly Guid m_Pkey;
            public Guid PKey { get { return m_Pkey; } }
            private readonly string m_name;
            public string Name { get { return m_name; } }
            public ContactInfo(Guid pKey, string name)
            {
                m_Pkey = pKey;
                m_name = name;
            }
        }

        /// <summary>
        /// Each recipient kind's input is enabled only while its checkbox is ticked.
        /// </summary>
        private void ContactGroupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ContactGroupComboBox.Enabled = ContactGroupCheckBox.Checked;
            enableSave();
        }

        private void ContactCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ContactComboBox.Enabled = ContactCheckBox.Checked;
            enableSave();
        }

        private void EmailAddressCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EmailAddressTextBox.Enabled = EmailAddressCheckBox.Checked;
            enableSave();
        }

        private void ContactGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableSave();
        }

        private void ContactComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableSave();
        }

        private void EmailAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            enableSave();
        }

        private void Save_Click(object sender, EventArgs e)
        {
            m_emailAction.Subject = SubjectTextBox.Text;
            m_emailAction.Body = BodyTextBox.Text;
            // A ticked combo box with no selection is saved as empty;
            // unticked kinds are saved as empty.
            m_emailAction.ContactGroup = ContactGroupCheckBox.Checked && ContactGroupComboBox.SelectedValue != null ? (Guid) ContactGroupComboBox.SelectedValue : Guid.Empty;
            m_emailAction.Contact = ContactCheckBox.Checked && ContactComboBox.SelectedValue != null ? (Guid) ContactComboBox.SelectedValue : Guid.Empty;
            // An unticked address is stored as empty even if the text box still holds text.
            m_emailAction.EmailAddress = EmailAddressCheckBox.Checked ? EmailAddressTextBox.Text : String.Empty;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Save is enabled when at least one ticked kind has a value. For example, a ticked group
        /// with SelectedIndex -1 and a ticked address with text "x" gives true through the third
        /// test. Three ticked but empty kinds give false.
        /// </summary>
        private void enableSave()
        {
            bool canSave = ContactGroupCheckBox.Checked && ContactGroupComboBox.SelectedIndex > -1;
            canSave = canSave || (ContactCheckBox.Checked && ContactComboBox.SelectedIndex > -1);
            canSave = canSave || (EmailAddressCheckBox.Checked && EmailAddressTextBox.Text.Length > 0);
            Save.Enabled = canSave;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, positions and sizes come from the form's resources. Cancel closes through its
        /// DialogResult without touching the action.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmEmailConfiguration));
            this.SubjectTextBox = new System.Windows.Forms.TextBox();
            this.BodyTextBox = new System.Windows.Forms.TextBox();
            this.Cancel = new System.Windows.Forms.Button();
            this.Save = new System.Windows.Forms.Button();
            this.ContactGroupCheckBox = new System.Windows.Forms.CheckBox();
            this.ContactCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.EmailAddressTextBox = new System.Windows.Forms.TextBox();
            this.ContactComboBox = new System.Windows.Forms.ComboBox();
            this.ContactGroupComboBox = new System.Windows.Forms.ComboBox();
            this.EmailAddressCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // SubjectTextBox
            // 
            resources.ApplyResources(this.SubjectTextBox, "SubjectTextBox");
            this.SubjectTextBox.Name = "SubjectTextBox";
            // 
            // BodyTextBox
            // 
            resources.ApplyResources(this.BodyTextBox, "BodyTextBox");
            this.BodyTextBox.Name = "BodyTextBox";
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // Save
            // 
            resources.ApplyResources(this.Save, "Save");
            this.Save.Name = "Save";
            this.Save.UseVisualStyleBackColor = true;
            this.Save.Click += new System.EventHandler(this.Save_Click);
            // 
            // ContactGroupCheckBox
            // 
            resources.ApplyResources(this.ContactGroupCheckBox, "ContactGroupCheckBox");
            this.ContactGroupCheckBox.Name = "ContactGroupCheckBox";
            this.ContactGroupCheckBox.UseVisualStyleBackColor = true;
            this.ContactGroupCheckBox.CheckedChanged += new System.EventHandler(this.ContactGroupCheckBox_CheckedChanged);
            // 
            // ContactCheckBox
            // 
            resources.ApplyResources(this.ContactCheckBox, "ContactCheckBox");
            this.ContactCheckBox.Name = "ContactCheckBox";
            this.ContactCheckBox.UseVisualStyleBackColor = true;
            this.ContactCheckBox.CheckedChanged += new System.EventHandler(this.ContactCheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.EmailAddressTextBox);
            this.groupBox1.Controls.Add(this.ContactComboBox);
            this.groupBox1.Controls.Add(this.ContactGroupComboBox);
            this.groupBox1.Controls.Add(this.EmailAddressCheckBox);
            this.groupBox1.Controls.Add(this.ContactGroupCheckBox);
            this.groupBox1.Controls.Add(this.ContactCheckBox);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // EmailAddressTextBox
            // 
            resources.ApplyResources(this.EmailAddressTextBox, "EmailAddressTextBox");
            this.EmailAddressTextBox.Name = "EmailAddressTextBox";
            this.EmailAddressTextBox.TextChanged += new System.EventHandler(this.EmailAddressTextBox_TextChanged);
            // 
            // ContactComboBox
            // 
            resources.ApplyResources(this.ContactComboBox, "ContactComboBox");
            this.ContactComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ContactComboBox.FormattingEnabled = true;
            this.ContactComboBox.Name = "ContactComboBox";
            this.ContactComboBox.SelectedIndexChanged += new System.EventHandler(this.ContactComboBox_SelectedIndexChanged);
            // 
            // ContactGroupComboBox
            // 
            resources.ApplyResources(this.ContactGroupComboBox, "ContactGroupComboBox");
            this.ContactGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ContactGroupComboBox.FormattingEnabled = true;
            this.ContactGroupComboBox.Name = "ContactGroupComboBox";
            this.ContactGroupComboBox.SelectedIndexChanged += new System.EventHandler(this.ContactGroupComboBox_SelectedIndexChanged);
            // 
            // EmailAddressCheckBox
            // 
            resources.ApplyResources(this.EmailAddressCheckBox, "EmailAddressCheckBox");
            this.EmailAddressCheckBox.Name = "EmailAddressCheckBox";
            this.EmailAddressCheckBox.UseVisualStyleBackColor = true;
            this.EmailAddressCheckBox.CheckedChanged += new System.EventHandler(this.EmailAddressCheckBox_CheckedChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.SubjectTextBox);
            this.groupBox2.Controls.Add(this.BodyTextBox);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // AlarmEmailConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Save);
            this.Controls.Add(this.Cancel);
            this.Name = "AlarmEmailConfiguration";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
