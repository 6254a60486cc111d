using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Edit page for one online data source (CRM, spreadsheet and mail services): name, account and its OAuth settings, bound to the provider, plus a connection test (as OdbcConnectionPage).
    /// </summary>
    public class RSSBusConnectionPage : DataPageBase
    {
        private GroupBox groupBoxGeneral;
        private Label lblName;
        private TextBox txtName;
        private Label lblUsername;
        private TextBox txtUsername;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblSecurityToken;
        private TextBox txtSecurityToken;
        private Label lblUrl;
        private TextBox txtUrl;
        private Label lblClientId;
        private TextBox txtClientId;
        private Label lblClientSecret;
        private TextBox txtClientSecret;
        private Label lblCallbackUrl;
        private TextBox txtCallbackUrl;
        private Label lblTenantId;
        private TextBox txtTenantId;
        private Label lblDriverType;
        private Label lblDriverValue;
        private Button btnTestConnection;
        private Label lblConnectionResult;

        private readonly DatabasePageHelper mDatabasePageHelper = new DatabasePageHelper();

        public RSSBusConnectionPage()
        {
            InitializeComponent();
        }

        public RSSBusDatabase DataSource
        {
            get { return base.DataSource as RSSBusDatabase; }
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
            AddBoundControl(new BindingInfo(txtUsername, DatabaseProvider.Properties.Username.Name, false, true, lblUsername));
            AddBoundControl(new BindingInfo(txtPassword, DatabaseProvider.Properties.Password.Name, false, true, lblPassword));
            AddBoundControl(new BindingInfo(txtSecurityToken, DatabaseProvider.Properties.SecurityToken.Name, false, true, lblSecurityToken));
            AddBoundControl(new BindingInfo(txtUrl, DatabaseProvider.Properties.Url.Name, false, true, lblUrl));
            AddBoundControl(new BindingInfo(txtClientId, DatabaseProvider.Properties.ClientId.Name, false, true, lblClientId));
            AddBoundControl(new BindingInfo(txtClientSecret, DatabaseProvider.Properties.ClientSecret.Name, false, true, lblClientSecret));
            AddBoundControl(new BindingInfo(txtCallbackUrl, DatabaseProvider.Properties.CallbackUrl.Name, false, true, lblCallbackUrl));
            AddBoundControl(new BindingInfo(txtTenantId, DatabaseProvider.Properties.TenantId.Name, false, true, lblTenantId));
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
            groupBoxGeneral = new GroupBox { Name = "groupBoxGeneral", Text = "General", Location = new Point(8, 8), Size = new Size(420, 344), TabStop = false };
            txtName = new TextBox { Name = "txtName", Location = new Point(150, 19), Width = 250 };
            lblName = new Label { Name = "lblName", Text = "Name", Location = new Point(12, 22), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblName);
            groupBoxGeneral.Controls.Add(txtName);
            txtUsername = new TextBox { Name = "txtUsername", Location = new Point(150, 47), Width = 250 };
            lblUsername = new Label { Name = "lblUsername", Text = "Username", Location = new Point(12, 50), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblUsername);
            groupBoxGeneral.Controls.Add(txtUsername);
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(150, 75), Width = 250, UseSystemPasswordChar = true };
            lblPassword = new Label { Name = "lblPassword", Text = "Password", Location = new Point(12, 78), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblPassword);
            groupBoxGeneral.Controls.Add(txtPassword);
            txtSecurityToken = new TextBox { Name = "txtSecurityToken", Location = new Point(150, 103), Width = 250 };
            lblSecurityToken = new Label { Name = "lblSecurityToken", Text = "Security token", Location = new Point(12, 106), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblSecurityToken);
            groupBoxGeneral.Controls.Add(txtSecurityToken);
            txtUrl = new TextBox { Name = "txtUrl", Location = new Point(150, 131), Width = 250 };
            lblUrl = new Label { Name = "lblUrl", Text = "URL", Location = new Point(12, 134), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblUrl);
            groupBoxGeneral.Controls.Add(txtUrl);
            txtClientId = new TextBox { Name = "txtClientId", Location = new Point(150, 159), Width = 250 };
            lblClientId = new Label { Name = "lblClientId", Text = "Client ID", Location = new Point(12, 162), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblClientId);
            groupBoxGeneral.Controls.Add(txtClientId);
            txtClientSecret = new TextBox { Name = "txtClientSecret", Location = new Point(150, 187), Width = 250, UseSystemPasswordChar = true };
            lblClientSecret = new Label { Name = "lblClientSecret", Text = "Client secret", Location = new Point(12, 190), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblClientSecret);
            groupBoxGeneral.Controls.Add(txtClientSecret);
            txtCallbackUrl = new TextBox { Name = "txtCallbackUrl", Location = new Point(150, 215), Width = 250 };
            lblCallbackUrl = new Label { Name = "lblCallbackUrl", Text = "Callback URL", Location = new Point(12, 218), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblCallbackUrl);
            groupBoxGeneral.Controls.Add(txtCallbackUrl);
            txtTenantId = new TextBox { Name = "txtTenantId", Location = new Point(150, 243), Width = 250 };
            lblTenantId = new Label { Name = "lblTenantId", Text = "Tenant ID", Location = new Point(12, 246), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblTenantId);
            groupBoxGeneral.Controls.Add(txtTenantId);
            lblDriverType = new Label { Name = "lblDriverType", Text = "Driver", Location = new Point(12, 274), AutoSize = true };
            lblDriverValue = new Label { Name = "lblDriverValue", Location = new Point(150, 274), AutoSize = true };
            btnTestConnection = new Button { Name = "btnTestConnection", Text = "Test connection", Location = new Point(12, 302), Width = 120, UseVisualStyleBackColor = true };
            btnTestConnection.Click += new EventHandler(btnTestConnection_Click);
            lblConnectionResult = new Label { Name = "lblConnectionResult", Location = new Point(150, 307), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblDriverType);
            groupBoxGeneral.Controls.Add(lblDriverValue);
            groupBoxGeneral.Controls.Add(btnTestConnection);
            groupBoxGeneral.Controls.Add(lblConnectionResult);
            kryptonHeader.Values.Description = Properties.Resources.AnswerByPosition;
            kryptonHeader.Values.Heading = Properties.Resources.AnswerByPosition;
            panelContentContainer.Controls.Add(groupBoxGeneral);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "RSSBusConnectionPage";
            panelContentContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
