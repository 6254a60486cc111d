/*
 * Edits the name, user name and password of an ODBC database provider and lets the user test its
 * connection. LoadState registers the three text boxes as bound controls on DatabaseProvider
 * property names, each paired with its label. It then shows the driver type when the data source
 * is an ODBCDatabase and clears any earlier test result. The test button hands the data source and
 * the result label to DatabasePageHelper.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    public class OdbcConnectionPage : DataPageBase
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxGeneral;
        private Label lblDSN;
        private Label lblPassword;
        private TextBox txtName;
        private TextBox txtPassword;
        private Label lblUsername;
        private TextBox txtUsername;
        private Label lblDriverValue;
        private Label lblDriverType;
        private Label lblConnectionResult;
        private Button btnTestConnection;

        /// <summary>
        /// One helper per page, used only by the connection test.
        /// </summary>
        private readonly DatabasePageHelper mDatabasePageHelper = new DatabasePageHelper();

        public OdbcConnectionPage()
        {
            InitializeComponent();
        }

        public ODBCDatabase DataSource
        {
            get
            {
                // The as-cast yields null when the base data source is not an ODBCDatabase, so
                // callers must allow for null.
                return base.DataSource as ODBCDatabase;
            }
        }

        #region Public methods

        public override void ResetState()
        {
            base.ResetState();
            // Only the name box is cleared here; the user name and password boxes keep their text.
            txtName.Text = string.Empty;
        }

        public override void FocusFirstControl()
        {
            txtName.Focus();
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            AddBoundControl(new BindingInfo(txtName, DatabaseProvider.Properties.Name.Name, false, true, lblDSN));
            AddBoundControl(new BindingInfo(txtUsername, DatabaseProvider.Properties.Username.Name, false, true, lblUsername));
            AddBoundControl(new BindingInfo(txtPassword, DatabaseProvider.Properties.Password.Name, false, true, lblPassword));
            // If there is no ODBC data source, the driver label keeps whatever text it already
            // had.
            if (DataSource != null)
            {
                lblDriverValue.Text = DataSource.DatabaseType.ToString();
            }
            // Clears the result label so the outcome of a previous test is not shown for the newly
            // loaded provider.
            lblConnectionResult.Text = string.Empty;
            base.LoadState();
        }
        #endregion

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            // The data source passed here may be null when the bound object is not an
            // ODBCDatabase.
            mDatabasePageHelper.TestDatabaseConnection(DataSource, lblConnectionResult);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OdbcConnectionPage));
            txtPassword = new TextBox();
            txtName = new TextBox();
            txtUsername = new TextBox();
            lblDSN = new Label();
            lblUsername = new Label();
            lblPassword = new Label();
            groupBoxGeneral = new GroupBox();
            lblConnectionResult = new Label();
            btnTestConnection = new Button();
            lblDriverValue = new Label();
            lblDriverType = new Label();
            panelContentContainer.SuspendLayout();
            groupBoxGeneral.SuspendLayout();
            SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(kryptonHeader, "kryptonHeader");
            kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            kryptonHeader.Values.Description = Properties.Resources.AnswerByPosition;
            kryptonHeader.Values.Heading = Properties.Resources.AnswerByPosition;
            kryptonHeader.Values.Image = (System.Drawing.Image)resources.GetObject("kryptonHeader.Values.Image");
            // 
            // informationBarControl
            // 
            resources.ApplyResources(informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            panelContentContainer.Controls.Add(groupBoxGeneral);
            resources.ApplyResources(panelContentContainer, "panelContentContainer");
            // 
            // txtPassword
            // 
            resources.ApplyResources(txtPassword, "txtPassword");
            txtPassword.Name = "txtPassword";
            txtPassword.UseSystemPasswordChar = true;
            // 
            // txtName
            // 
            resources.ApplyResources(txtName, "txtName");
            txtName.Name = "txtName";
            // 
            // txtUsername
            // 
            resources.ApplyResources(txtUsername, "txtUsername");
            txtUsername.Name = "txtUsername";
            // 
            // lblDSN
            // 
            resources.ApplyResources(lblDSN, "lblDSN");
            lblDSN.Name = "lblDSN";
            // 
            // lblUsername
            // 
            resources.ApplyResources(lblUsername, "lblUsername");
            lblUsername.Name = "lblUsername";
            // 
            // lblPassword
            // 
            resources.ApplyResources(lblPassword, "lblPassword");
            lblPassword.Name = "lblPassword";
            // 
            // groupBoxGeneral
            // 
            groupBoxGeneral.Controls.Add(lblConnectionResult);
            groupBoxGeneral.Controls.Add(btnTestConnection);
            groupBoxGeneral.Controls.Add(lblDriverValue);
            groupBoxGeneral.Controls.Add(lblDriverType);
            groupBoxGeneral.Controls.Add(lblDSN);
            groupBoxGeneral.Controls.Add(lblPassword);
            groupBoxGeneral.Controls.Add(txtName);
            groupBoxGeneral.Controls.Add(txtPassword);
            groupBoxGeneral.Controls.Add(lblUsername);
            groupBoxGeneral.Controls.Add(txtUsername);
            resources.ApplyResources(groupBoxGeneral, "groupBoxGeneral");
            groupBoxGeneral.Name = "groupBoxGeneral";
            groupBoxGeneral.TabStop = false;
            // 
            // lblConnectionResult
            // 
            resources.ApplyResources(lblConnectionResult, "lblConnectionResult");
            lblConnectionResult.Name = "lblConnectionResult";
            // 
            // btnTestConnection
            // 
            resources.ApplyResources(btnTestConnection, "btnTestConnection");
            btnTestConnection.Name = "btnTestConnection";
            btnTestConnection.UseVisualStyleBackColor = true;
            btnTestConnection.Click += new EventHandler(btnTestConnection_Click);
            // 
            // lblDriverValue
            // 
            resources.ApplyResources(lblDriverValue, "lblDriverValue");
            lblDriverValue.Name = "lblDriverValue";
            // 
            // lblDriverType
            // 
            resources.ApplyResources(lblDriverType, "lblDriverType");
            lblDriverType.Name = "lblDriverType";
            // 
            // OdbcConnectionPage
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "OdbcConnectionPage";
            panelContentContainer.ResumeLayout(false);
            groupBoxGeneral.ResumeLayout(false);
            groupBoxGeneral.PerformLayout();
            ResumeLayout(false);
        }
    }
}
