using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Edit page for one server (computer) of the enterprise: its names, addresses and the service intervals it runs with, bound to the entity's properties.
    /// </summary>
    public class ServerPage : DataPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxGeneral;
        private Label lblName;
        private TextBox txtName;
        private Label lblFullName;
        private TextBox txtFullName;
        private Label lblDomain;
        private TextBox txtDomain;
        private Label lblIPAddress;
        private TextBox txtIPAddress;
        private Label lblMitaiBindingIP;
        private TextBox txtMitaiBindingIP;
        private Label lblExchangeRouterInboundPort;
        private NumericUpDown numExchangeRouterInboundPort;
        private Label lblCallsWaitingIntervalSeconds;
        private NumericUpDown numCallsWaitingIntervalSeconds;
        private Label lblPollingDelayMilliseconds;
        private NumericUpDown numPollingDelayMilliseconds;
        private Label lblDiagnosticsIntervalMinutes;
        private NumericUpDown numDiagnosticsIntervalMinutes;
        private Label lblMaxAllowedConcurrentUpdateDownloaders;
        private NumericUpDown numMaxAllowedConcurrentUpdateDownloaders;

        public ServerPage()
        {
            InitializeComponent();
        }

        public Computer DataSource
        {
            get { return base.DataSource as Computer; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            AddBoundControl(new BindingInfo(txtName, Computer.Properties.Name.Name, false, true, lblName));
            AddBoundControl(new BindingInfo(txtFullName, Computer.Properties.FullName.Name, false, true, lblFullName));
            AddBoundControl(new BindingInfo(txtDomain, Computer.Properties.Domain.Name, false, true, lblDomain));
            AddBoundControl(new BindingInfo(txtIPAddress, Computer.Properties.IPAddress.Name, false, true, lblIPAddress));
            AddBoundControl(new BindingInfo(txtMitaiBindingIP, Computer.Properties.MitaiBindingIP.Name, false, true, lblMitaiBindingIP));
            AddBoundControl(new BindingInfo(numExchangeRouterInboundPort, Computer.Properties.ExchangeRouterInboundPort.Name, false, true, lblExchangeRouterInboundPort));
            AddBoundControl(new BindingInfo(numCallsWaitingIntervalSeconds, Computer.Properties.CallsWaitingIntervalSeconds.Name, false, true, lblCallsWaitingIntervalSeconds));
            AddBoundControl(new BindingInfo(numPollingDelayMilliseconds, Computer.Properties.PollingDelayMilliseconds.Name, false, true, lblPollingDelayMilliseconds));
            AddBoundControl(new BindingInfo(numDiagnosticsIntervalMinutes, Computer.Properties.DiagnosticsIntervalMinutes.Name, false, true, lblDiagnosticsIntervalMinutes));
            AddBoundControl(new BindingInfo(numMaxAllowedConcurrentUpdateDownloaders, Computer.Properties.MaxAllowedConcurrentUpdateDownloaders.Name, false, true, lblMaxAllowedConcurrentUpdateDownloaders));
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            txtName.Text = string.Empty;
            txtFullName.Text = string.Empty;
            txtDomain.Text = string.Empty;
            txtIPAddress.Text = string.Empty;
            txtMitaiBindingIP.Text = string.Empty;
            numExchangeRouterInboundPort.Value = 0;
            numCallsWaitingIntervalSeconds.Value = 0;
            numPollingDelayMilliseconds.Value = 0;
            numDiagnosticsIntervalMinutes.Value = 0;
            numMaxAllowedConcurrentUpdateDownloaders.Value = 0;
        }

        public override void FocusFirstControl()
        {
            txtName.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panelContentContainer.SuspendLayout();
            SuspendLayout();
            groupBoxGeneral = new GroupBox { Name = "groupBoxGeneral", Text = "General", Location = new Point(8, 8), Size = new Size(470, 312), TabStop = false };
            txtName = new TextBox { Name = "txtName", Location = new Point(200, 19), Width = 250 };
            lblName = new Label { Name = "lblName", Text = "Name", Location = new Point(12, 22), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblName);
            groupBoxGeneral.Controls.Add(txtName);
            txtFullName = new TextBox { Name = "txtFullName", Location = new Point(200, 47), Width = 250 };
            lblFullName = new Label { Name = "lblFullName", Text = "Full name", Location = new Point(12, 50), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblFullName);
            groupBoxGeneral.Controls.Add(txtFullName);
            txtDomain = new TextBox { Name = "txtDomain", Location = new Point(200, 75), Width = 250 };
            lblDomain = new Label { Name = "lblDomain", Text = "Domain", Location = new Point(12, 78), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblDomain);
            groupBoxGeneral.Controls.Add(txtDomain);
            txtIPAddress = new TextBox { Name = "txtIPAddress", Location = new Point(200, 103), Width = 250 };
            lblIPAddress = new Label { Name = "lblIPAddress", Text = "IP address", Location = new Point(12, 106), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblIPAddress);
            groupBoxGeneral.Controls.Add(txtIPAddress);
            txtMitaiBindingIP = new TextBox { Name = "txtMitaiBindingIP", Location = new Point(200, 131), Width = 250 };
            lblMitaiBindingIP = new Label { Name = "lblMitaiBindingIP", Text = "MiTAI binding IP", Location = new Point(12, 134), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblMitaiBindingIP);
            groupBoxGeneral.Controls.Add(txtMitaiBindingIP);
            numExchangeRouterInboundPort = new NumericUpDown { Name = "numExchangeRouterInboundPort", Location = new Point(200, 159), Width = 100, Maximum = int.MaxValue };
            lblExchangeRouterInboundPort = new Label { Name = "lblExchangeRouterInboundPort", Text = "Exchange router inbound port", Location = new Point(12, 162), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblExchangeRouterInboundPort);
            groupBoxGeneral.Controls.Add(numExchangeRouterInboundPort);
            numCallsWaitingIntervalSeconds = new NumericUpDown { Name = "numCallsWaitingIntervalSeconds", Location = new Point(200, 187), Width = 100, Maximum = int.MaxValue };
            lblCallsWaitingIntervalSeconds = new Label { Name = "lblCallsWaitingIntervalSeconds", Text = "Calls waiting interval (s)", Location = new Point(12, 190), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblCallsWaitingIntervalSeconds);
            groupBoxGeneral.Controls.Add(numCallsWaitingIntervalSeconds);
            numPollingDelayMilliseconds = new NumericUpDown { Name = "numPollingDelayMilliseconds", Location = new Point(200, 215), Width = 100, Maximum = int.MaxValue };
            lblPollingDelayMilliseconds = new Label { Name = "lblPollingDelayMilliseconds", Text = "Polling delay (ms)", Location = new Point(12, 218), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblPollingDelayMilliseconds);
            groupBoxGeneral.Controls.Add(numPollingDelayMilliseconds);
            numDiagnosticsIntervalMinutes = new NumericUpDown { Name = "numDiagnosticsIntervalMinutes", Location = new Point(200, 243), Width = 100, Maximum = int.MaxValue };
            lblDiagnosticsIntervalMinutes = new Label { Name = "lblDiagnosticsIntervalMinutes", Text = "Diagnostics interval (min)", Location = new Point(12, 246), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblDiagnosticsIntervalMinutes);
            groupBoxGeneral.Controls.Add(numDiagnosticsIntervalMinutes);
            numMaxAllowedConcurrentUpdateDownloaders = new NumericUpDown { Name = "numMaxAllowedConcurrentUpdateDownloaders", Location = new Point(200, 271), Width = 100, Maximum = int.MaxValue };
            lblMaxAllowedConcurrentUpdateDownloaders = new Label { Name = "lblMaxAllowedConcurrentUpdateDownloaders", Text = "Concurrent update downloads", Location = new Point(12, 274), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblMaxAllowedConcurrentUpdateDownloaders);
            groupBoxGeneral.Controls.Add(numMaxAllowedConcurrentUpdateDownloaders);
            panelContentContainer.Controls.Add(groupBoxGeneral);
            kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.Server;
            kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.Server;
            kryptonHeader.Values.Image = null;
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ServerPage";
            panelContentContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
