using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Edit page for one Excel workbook read through OLE DB: name and the workbook's path, bound to the provider, plus a connection test (as OdbcConnectionPage).
    /// </summary>
    public class OleConnectionPage : DataPageBase
    {
        private GroupBox groupBoxGeneral;
        private Label lblName;
        private TextBox txtName;
        private Label lblServerName;
        private TextBox txtServerName;
        private Label lblDriverType;
        private Label lblDriverValue;
        private Button btnTestConnection;
        private Label lblConnectionResult;

        private readonly DatabasePageHelper mDatabasePageHelper = new DatabasePageHelper();

        public OleConnectionPage()
        {
            InitializeComponent();
        }

        public OleDatabase DataSource
        {
            get { return base.DataSource as OleDatabase; }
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
            groupBoxGeneral = new GroupBox { Name = "groupBoxGeneral", Text = "General", Location = new Point(8, 8), Size = new Size(420, 148), TabStop = false };
            txtName = new TextBox { Name = "txtName", Location = new Point(150, 19), Width = 250 };
            lblName = new Label { Name = "lblName", Text = "Name", Location = new Point(12, 22), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblName);
            groupBoxGeneral.Controls.Add(txtName);
            txtServerName = new TextBox { Name = "txtServerName", Location = new Point(150, 47), Width = 250 };
            lblServerName = new Label { Name = "lblServerName", Text = "File", Location = new Point(12, 50), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblServerName);
            groupBoxGeneral.Controls.Add(txtServerName);
            lblDriverType = new Label { Name = "lblDriverType", Text = "Driver", Location = new Point(12, 78), AutoSize = true };
            lblDriverValue = new Label { Name = "lblDriverValue", Location = new Point(150, 78), AutoSize = true };
            btnTestConnection = new Button { Name = "btnTestConnection", Text = "Test connection", Location = new Point(12, 106), Width = 120, UseVisualStyleBackColor = true };
            btnTestConnection.Click += new EventHandler(btnTestConnection_Click);
            lblConnectionResult = new Label { Name = "lblConnectionResult", Location = new Point(150, 111), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblDriverType);
            groupBoxGeneral.Controls.Add(lblDriverValue);
            groupBoxGeneral.Controls.Add(btnTestConnection);
            groupBoxGeneral.Controls.Add(lblConnectionResult);
            kryptonHeader.Values.Description = Properties.Resources.AnswerByPosition;
            kryptonHeader.Values.Heading = Properties.Resources.AnswerByPosition;
            panelContentContainer.Controls.Add(groupBoxGeneral);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "OleConnectionPage";
            panelContentContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
