/*
 * Edits a single SIP Gateway with text boxes for name, username, password and proxy, plus a pair
 * of TCP/UDP radio buttons. LoadState registers each control with its property and label, and
 * base.LoadState applies the bindings. After that it checks TCP whenever the gateway is not UDP.
 */
namespace YourSiteExplorer.Pages
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.Properties;

    using Csla;
    using jaltaRen.Configuration.BusinessObjects.SIP;

    /// <summary>
    /// Represents the settings of a gateway
    /// </summary>
    public class GatewayPage : DataPageBase
    {
        #region Fields (14)

        /// <summary>
        /// Nothing in this class assigns this container, so Dispose skips it while it stays null.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tlpGeneral;
        private Label lblName;
        private Label lblUsername;
        private Label lblPassword;

        private TextBox txtName;
        private TextBox txtUsername;
        private TextBox txtPassword;
        private Label lblProxy;
        private Label lblProtocolType;
        private TextBox txtProxy;
        private Panel pnlProctolTypes;
        private RadioButton rdoProtcolTypeTCP;
        private RadioButton rdoProtocolTypeUDP;



        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="GatewayPage"/> class.
        /// </summary>
        public GatewayPage()
            : base()
        {
            InitializeComponent();

        }

        #endregion Constructors

        #region Properties and Indexers (1)

        /// <summary>
        /// Gets the DataSource bound to this page.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.SIP.Gateway DataSource
        {
            get
            {
                // The as cast yields null when the bound object is not a Gateway.
                return base.DataSource as jaltaRen.Configuration.BusinessObjects.SIP.Gateway;
            }
        }

        #endregion Properties

        #region Methods (6)

        /// <summary>
        /// Focus First Control.
        /// </summary>
        public override void FocusFirstControl()
        {
            // Focus always goes to the name box first.
            this.txtName.Focus();
        }

        /// <summary>
        /// Load State.
        /// </summary>
        public override void LoadState()
        {
            // Each BindingInfo pairs a control with a Gateway property name, two flags and its
            // label. All of them are registered before base.LoadState binds them.
            this.BindingSuspended = true;

            AddBoundControl(new ObjectModel.Types.BindingInfo(this.txtName, jaltaRen.Configuration.BusinessObjects.SIP.Gateway.Properties.Name.Name, false, true, this.lblName));
            AddBoundControl(new ObjectModel.Types.BindingInfo(this.txtUsername, Gateway.Properties.Username.Name, false, true, this.lblUsername));
            AddBoundControl(new ObjectModel.Types.BindingInfo(this.txtPassword, Gateway.Properties.Password.Name, false, true, this.lblPassword));

            AddBoundControl(new ObjectModel.Types.BindingInfo(this.txtProxy, Gateway.Properties.Proxy.Name, false, true, this.lblProxy));

            // Only the UDP radio is bound, to IsProtocolUDP, while TCP is registered with no
            // property. The TCP state is therefore set by hand below.
            AddBoundControl(new ObjectModel.Types.BindingInfo(this.rdoProtcolTypeTCP));
            AddBoundControl(new ObjectModel.Types.BindingInfo(this.rdoProtocolTypeUDP, Gateway.Properties.IsProtocolUDP.Name));

            base.LoadState();

            // Both radios sit in pnlProctolTypes, so checking TCP clears UDP. For example,
            // IsProtocolUDP false changes the designer default of UDP to TCP.
            if (!DataSource.IsProtocolUDP)
                rdoProtcolTypeTCP.Checked = true;
        }

        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: name, username and password go in rows 0 to 2, proxy and protocol in
        /// rows 5 and 6, and the password box masks its input.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GatewayPage));
            this.lblName = new System.Windows.Forms.Label();
            this.tlpGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblProxy = new System.Windows.Forms.Label();
            this.lblProtocolType = new System.Windows.Forms.Label();
            this.txtProxy = new System.Windows.Forms.TextBox();
            this.pnlProctolTypes = new System.Windows.Forms.Panel();
            this.rdoProtcolTypeTCP = new System.Windows.Forms.RadioButton();
            this.rdoProtocolTypeUDP = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tlpGeneral.SuspendLayout();
            this.pnlProctolTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = global::ComponentFactory.Krypton.Toolkit.PaletteImageStyle.LinearVertical;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.tlpGeneral);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblName.Name = "lblName";
            // 
            // tlpGeneral
            // 
            resources.ApplyResources(this.tlpGeneral, "tlpGeneral");
            this.tlpGeneral.Controls.Add(this.lblName, 0, 0);
            this.tlpGeneral.Controls.Add(this.lblUsername, 0, 1);
            this.tlpGeneral.Controls.Add(this.lblPassword, 0, 2);
            this.tlpGeneral.Controls.Add(this.txtName, 1, 0);
            this.tlpGeneral.Controls.Add(this.txtUsername, 1, 1);
            this.tlpGeneral.Controls.Add(this.txtPassword, 1, 2);
            this.tlpGeneral.Controls.Add(this.lblProxy, 0, 5);
            this.tlpGeneral.Controls.Add(this.lblProtocolType, 0, 6);
            this.tlpGeneral.Controls.Add(this.txtProxy, 1, 5);
            this.tlpGeneral.Controls.Add(this.pnlProctolTypes, 1, 6);
            this.tlpGeneral.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpGeneral.Name = "tlpGeneral";
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // txtUsername
            // 
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblProxy
            // 
            resources.ApplyResources(this.lblProxy, "lblProxy");
            this.lblProxy.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProxy.Name = "lblProxy";
            // 
            // lblProtocolType
            // 
            resources.ApplyResources(this.lblProtocolType, "lblProtocolType");
            this.lblProtocolType.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProtocolType.Name = "lblProtocolType";
            // 
            // txtProxy
            // 
            resources.ApplyResources(this.txtProxy, "txtProxy");
            this.txtProxy.Name = "txtProxy";
            // 
            // pnlProctolTypes
            // 
            this.pnlProctolTypes.Controls.Add(this.rdoProtcolTypeTCP);
            this.pnlProctolTypes.Controls.Add(this.rdoProtocolTypeUDP);
            resources.ApplyResources(this.pnlProctolTypes, "pnlProctolTypes");
            this.pnlProctolTypes.Name = "pnlProctolTypes";
            // 
            // rdoProtcolTypeTCP
            // 
            resources.ApplyResources(this.rdoProtcolTypeTCP, "rdoProtcolTypeTCP");
            this.rdoProtcolTypeTCP.Name = "rdoProtcolTypeTCP";
            this.rdoProtcolTypeTCP.TabStop = true;
            this.rdoProtcolTypeTCP.UseVisualStyleBackColor = true;
            // 
            // rdoProtocolTypeUDP
            // 
            resources.ApplyResources(this.rdoProtocolTypeUDP, "rdoProtocolTypeUDP");
            this.rdoProtocolTypeUDP.Checked = true;
            this.rdoProtocolTypeUDP.Name = "rdoProtocolTypeUDP";
            this.rdoProtocolTypeUDP.TabStop = true;
            this.rdoProtocolTypeUDP.UseVisualStyleBackColor = true;
            // 
            // GatewayPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GatewayPage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.tlpGeneral.ResumeLayout(false);
            this.tlpGeneral.PerformLayout();
            this.pnlProctolTypes.ResumeLayout(false);
            this.pnlProctolTypes.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Methods
    }
}
