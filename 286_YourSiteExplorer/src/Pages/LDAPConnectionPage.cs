using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Edit page for one LDAP directory: name, server, and the account it is read with, bound to the provider, plus a connection test (as OdbcConnectionPage).
    /// </summary>
    public class LDAPConnectionPage : DataPageBase
    {
        private GroupBox groupBoxGeneral;
        private Label lblName;
        private TextBox txtName;
        private Label lblServerName;
        private TextBox txtServerName;
        private Label lblUsername;
        private TextBox txtUsername;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblDriverType;
        private Label lblDriverValue;
        private Button btnTestConnection;
        private Label lblConnectionResult;

        private readonly DatabasePageHelper mDatabasePageHelper = new DatabasePageHelper();

        public LDAPConnectionPage()
        {
            InitializeComponent();
        }

        public LDAPDatabase DataSource
        {
            get { return base.DataSource as LDAPDatabase; }
        }

        public override void ResetState()
        {
            base.ResetState();
            txtName.Text = string.Empty;
        }

        public override void FocusFirstControl()
        {
            txtName.Focus();
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            AddBoundControl(new BindingInfo(txtName, DatabaseProvider.Properties.Name.Name, false, true, lblName));
            AddBoundControl(new BindingInfo(txtServerName, DatabaseProvider.Properties.ServerName.Name, false, true, lblServerName));
            AddBoundControl(new BindingInfo(txtUsername, DatabaseProvider.Properties.Username.Name, false, true, lblUsername));
            AddBoundControl(new BindingInfo(txtPassword, DatabaseProvider.Properties.Password.Name, false, true, lblPassword));
            if (DataSource != null)
            {
                lblDriverValue.Text = DataSource.DatabaseType.ToString();
            }
            lblConnectionResult.Text = string.Empty;
            base.LoadState();
        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            mDatabasePageHelper.TestDatabaseConnection(DataSource, lblConnectionResult);
        }

        private void InitializeComponent()
        {
            panelContentContainer.SuspendLayout();
            SuspendLayout();
            groupBoxGeneral = new GroupBox { Name = "groupBoxGeneral", Text = "General", Location = new Point(8, 8), Size = new Size(420, 204), TabStop = false };
            txtName = new TextBox { Name = "txtName", Location = new Point(150, 19), Width = 250 };
            lblName = new Label { Name = "lblName", Text = "Name", Location = new Point(12, 22), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblName);
            groupBoxGeneral.Controls.Add(txtName);
            txtServerName = new TextBox { Name = "txtServerName", Location = new Point(150, 47), Width = 250 };
            lblServerName = new Label { Name = "lblServerName", Text = "Server", Location = new Point(12, 50), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblServerName);
            groupBoxGeneral.Controls.Add(txtServerName);
            txtUsername = new TextBox { Name = "txtUsername", Location = new Point(150, 75), Width = 250 };
            lblUsername = new Label { Name = "lblUsername", Text = "Username", Location = new Point(12, 78), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblUsername);
            groupBoxGeneral.Controls.Add(txtUsername);
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(150, 103), Width = 250, UseSystemPasswordChar = true };
            lblPassword = new Label { Name = "lblPassword", Text = "Password", Location = new Point(12, 106), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblPassword);
            groupBoxGeneral.Controls.Add(txtPassword);
            lblDriverType = new Label { Name = "lblDriverType", Text = "Driver", Location = new Point(12, 134), AutoSize = true };
            lblDriverValue = new Label { Name = "lblDriverValue", Location = new Point(150, 134), AutoSize = true };
            btnTestConnection = new Button { Name = "btnTestConnection", Text = "Test connection", Location = new Point(12, 162), Width = 120, UseVisualStyleBackColor = true };
            btnTestConnection.Click += new EventHandler(btnTestConnection_Click);
            lblConnectionResult = new Label { Name = "lblConnectionResult", Location = new Point(150, 167), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblDriverType);
            groupBoxGeneral.Controls.Add(lblDriverValue);
            groupBoxGeneral.Controls.Add(btnTestConnection);
            groupBoxGeneral.Controls.Add(lblConnectionResult);
            kryptonHeader.Values.Description = Properties.Resources.AnswerByPosition;
            kryptonHeader.Values.Heading = Properties.Resources.AnswerByPosition;
            panelContentContainer.Controls.Add(groupBoxGeneral);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "LDAPConnectionPage";
            panelContentContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
