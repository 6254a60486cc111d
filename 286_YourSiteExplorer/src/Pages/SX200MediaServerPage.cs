using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Edit page for an SX-200 media server: its connection (address, port, login) on the general
    /// tab, and its inbound and outbound routing workflows on the base page's routing tabs.
    /// </summary>
    public class SX200MediaServerPage : MediaServerBasePage
    {
        private Label lblName;
        private TextBox txtName;
        private Label lblIPAddress;
        private TextBox txtIPAddress;
        private Label lblIPPort;
        private NumericUpDown numIPPort;
        private Label lblUsername;
        private TextBox txtUsername;
        private Label lblPassword;
        private TextBox txtPassword;

        public SX200MediaServerPage()
        {
            InitializeComponent();
        }

        public new SX200MediaServer DataSource
        {
            get { return base.DataSource as SX200MediaServer; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            AddBoundControl(new BindingInfo(txtName, MediaServerBase.Properties.Name.Name, false, true, lblName));
            AddBoundControl(new BindingInfo(txtIPAddress, SX200MediaServer.Properties.IPAddress.Name, false, true, lblIPAddress));
            AddBoundControl(new BindingInfo(numIPPort, SX200MediaServer.Properties.IPPort.Name, false, true, lblIPPort));
            AddBoundControl(new BindingInfo(txtUsername, SX200MediaServer.Properties.Username.Name, false, true, lblUsername));
            AddBoundControl(new BindingInfo(txtPassword, SX200MediaServer.Properties.Password.Name, false, true, lblPassword));
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            txtName.Text = txtIPAddress.Text = txtUsername.Text = txtPassword.Text = string.Empty;
            numIPPort.Value = 0;
        }

        public override void FocusFirstControl()
        {
            txtName.Focus();
        }

        protected override void InitializeWorkflows()
        {
            if (DataSource == null || tabControlMain.SelectedTab == null)
            {
                ClearActiveWorkflows();
            }
            else if (tabControlMain.SelectedTab == tabPageInboundRouting)
            {
                if (DataSource.InboundWorkflow == null || DataSource.InboundWorkflow.ID == Guid.Empty)
                    DataSource.InboundWorkflow = AddNewWorkflow(DataSource.Name, WorkflowType.Voice);
                LoadWorkflowToHostControl(DataSource.InboundWorkflow, WorkflowHelper.GetPlatformType(DataSource), false, InboundDesignSurfaceHost);
            }
            else if (tabControlMain.SelectedTab == tabPageOutboundRouting)
            {
                if (DataSource.OutboundWorkflow == null || DataSource.OutboundWorkflow.ID == Guid.Empty)
                    DataSource.OutboundWorkflow = AddNewWorkflow(DataSource.Name, WorkflowType.Outbound);
                LoadWorkflowToHostControl(DataSource.OutboundWorkflow, WorkflowHelper.GetPlatformType(DataSource), false, OutboundDesignSurfaceHost);
            }
            else
            {
                ClearActiveWorkflows();
            }
        }

        private void InitializeComponent()
        {
            lblName = new Label { Name = "lblName", Text = "Name", Location = new Point(12, 15), AutoSize = true };
            txtName = new TextBox { Name = "txtName", Location = new Point(150, 12), Width = 250 };
            lblIPAddress = new Label { Name = "lblIPAddress", Text = "IP address", Location = new Point(12, 43), AutoSize = true };
            txtIPAddress = new TextBox { Name = "txtIPAddress", Location = new Point(150, 40), Width = 250 };
            lblIPPort = new Label { Name = "lblIPPort", Text = "IP port", Location = new Point(12, 71), AutoSize = true };
            numIPPort = new NumericUpDown { Name = "numIPPort", Location = new Point(150, 68), Maximum = 65535 };
            lblUsername = new Label { Name = "lblUsername", Text = "Username", Location = new Point(12, 99), AutoSize = true };
            txtUsername = new TextBox { Name = "txtUsername", Location = new Point(150, 96), Width = 250 };
            lblPassword = new Label { Name = "lblPassword", Text = "Password", Location = new Point(12, 127), AutoSize = true };
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(150, 124), Width = 250, UseSystemPasswordChar = true, Tag = cPasswordKeyName };
            tabPageGeneral.Controls.AddRange(new Control[] { lblName, txtName, lblIPAddress, txtIPAddress, lblIPPort, numIPPort, lblUsername, txtUsername, lblPassword, txtPassword });
            // An SX-200 routes calls in and out; it has no response or agent greeting workflow.
            tabControlMain.TabPages.Remove(mTabPageResponseRouting);
            tabControlMain.TabPages.Remove(tabPageAgentGreeting);
            tabControlMain.SelectedIndexChanged += (sender, e) => InitializeWorkflows();
            kryptonHeader.Values.Heading = Properties.Resources.MediaServer;
            Name = "SX200MediaServerPage";
        }
    }
}
