/*
 * Edits a gateway media server object on a WinForms data page. The constructor builds the designer
 * layout and then makes the port spinner enforce its bounds while the user types. LoadState binds
 * each edit control, with its caption label, to a named property of the object, hands over to the
 * base LoadState, and then shows only the settings panel that matches the server's type. Name,
 * domain and port sit in one table, and the two type-specific tables are stacked in a flow panel
 * below it.
 */
using jaltaRen.Configuration.BusinessObjects;

using System.Windows.Forms;

namespace YourSiteExplorer.Pages
{
	public class GatewayMediaServerPage
		: DataPageBase
	{
		#region Constructors ----------------------------------------------------

		public GatewayMediaServerPage()
		{
			// This must run first because it creates numericUpDownServerPort, which the helper
			// call below receives.
			InitializeComponent( );

			YourSiteExplorer.Utils.UIComponentHelper.EnforceMinMaxOnTyping( this.numericUpDownServerPort );
		}
		#endregion Constructors

		#region Properties ------------------------------------------------------

		// This is a convient cast. The property enables you to use the base class'
		//  DataSource property and still get this class' data type.
		public GatewayMediaServer DataSource
		{
			// The `as` cast yields null when the base data source is not a GatewayMediaServer.
			// LoadState reads ServerType through it, so a GatewayMediaServer must be assigned
			// before LoadState runs.
			get { return base.DataSource as GatewayMediaServer; }
		}
		#endregion Properties

		public override void LoadState()
		{
			// The flag is raised before any binding is registered, so every registration below is
			// made while binding is suspended.
			this.BindingSuspended = true;
		
			// Basic
			//
            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                        this.textBoxName,
                        GatewayMediaServer.Properties.Name.Name,
                        false,
                        true,
                        this.labelName ) );

			// Each binding follows the same pattern. It passes the control, the property name
			// taken from the GatewayMediaServer.Properties descriptor rather than a literal
			// string, the same false/true flags, and the label paired with the control.
			this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
						this.textBoxServerDomain,
						GatewayMediaServer.Properties.ServerDomain.Name,
						false,
						true,
						this.labelServerDomain ) );

            // The spinner's designer bounds are 1 to 65535, with a starting value of 5063 until
            // the ServerPort value is bound.
            this.AddBoundControl(new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                        this.numericUpDownServerPort,
                        GatewayMediaServer.Properties.ServerPort.Name,
                        false,
                        true,
                        this.labelServerPort));

            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                        this.textBoxConsumerId,
                        GatewayMediaServer.Properties.ConsumerId.Name,
                        false,
                        true,
                        this.labelConsumerId ) );

            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                        this.textBoxSharedSecret,
                        GatewayMediaServer.Properties.SharedSecret.Name,
                        false,
                        true,
                        this.labelSharedSecret ) );

            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                        this.textBoxAdminUsername,
                        GatewayMediaServer.Properties.AdminUsername.Name,
                        false,
                        true,
                        this.labelAdminUsername ) );

            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                        this.textBoxAdminPassword,
                        GatewayMediaServer.Properties.AdminPassword.Name,
                        false,
                        true,
                        this.labelAdminPassword ) );

            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                        this.checkBoxWriteBackToServer,
                        GatewayMediaServer.Properties.WriteBack.Name,
                        false,
                        true,
                        this.labelWriteBackToServer ) );

            // Every binding is registered whatever the server type, including the ones inside
            // whichever panel ends up hidden.
            this.AddBoundControl( new YourSiteExplorer.ObjectModel.Types.BindingInfo(
                        this.textBoxJwtIssuer,
                        GatewayMediaServer.Properties.JwtIssuer.Name,
                        false,
                        true,
                        this.labelJwtIssuer ) );

			// This runs only after all the bound controls above have been added.
			base.LoadState();

            // Show the section that matches the server type
            if( this.DataSource.ServerType == GatewayMediaServerType.Mbg )
            {
                // Each branch sets both panels, so a page reloaded for a different type never
                // leaves the old panel showing. For any other ServerType value, neither branch
                // runs and both panels keep their current visibility, which is visible after
                // construction.
                this.tableLayoutPanelMbg.Visible = true;
                this.tableLayoutPanelOpenScape.Visible = false;
            }
            else if( this.DataSource.ServerType == GatewayMediaServerType.OpenScape )
            {
                this.tableLayoutPanelOpenScape.Visible = true;
                this.tableLayoutPanelMbg.Visible = false;
            }
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose( );
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		/// <summary>
		/// The flow panel stacks the Mbg table above the OpenScape table. Hiding one lets the other
		/// move up, and their zero bottom and top margins keep them flush.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GatewayMediaServerPage));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelName = new System.Windows.Forms.Label();
            this.labelServerDomain = new System.Windows.Forms.Label();
            this.labelServerPort = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxServerDomain = new System.Windows.Forms.TextBox();
            this.numericUpDownServerPort = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanelMbg = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxWriteBackToServer = new System.Windows.Forms.CheckBox();
            this.labelWriteBackToServer = new System.Windows.Forms.Label();
            this.labelConsumerId = new System.Windows.Forms.Label();
            this.labelSharedSecret = new System.Windows.Forms.Label();
            this.textBoxConsumerId = new System.Windows.Forms.TextBox();
            this.textBoxSharedSecret = new System.Windows.Forms.TextBox();
            this.labelAdminUsername = new System.Windows.Forms.Label();
            this.labelAdminPassword = new System.Windows.Forms.Label();
            this.textBoxAdminUsername = new System.Windows.Forms.TextBox();
            this.textBoxAdminPassword = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanelOpenScape = new System.Windows.Forms.TableLayoutPanel();
            this.labelJwtIssuer = new System.Windows.Forms.Label();
            this.textBoxJwtIssuer = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPort)).BeginInit();
            this.tableLayoutPanelMbg.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelOpenScape.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.AutoSize = false;
            this.kryptonHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonHeader.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeader.Margin = new System.Windows.Forms.Padding(0);
            this.kryptonHeader.MinimumSize = new System.Drawing.Size(0, 25);
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.Size = new System.Drawing.Size(805, 53);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.TabIndex = 3;
            this.kryptonHeader.Values.Description = "Sync Completed435435";
            this.kryptonHeader.Values.Heading = "";
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            this.informationBarControl.Size = new System.Drawing.Size(805, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.flowLayoutPanel1);
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel1);
            this.panelContentContainer.Size = new System.Drawing.Size(805, 368);
            // 
            // panelBaseHeader
            // 
            this.panelBaseHeader.Size = new System.Drawing.Size(805, 53);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelServerDomain, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelServerPort, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxServerDomain, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDownServerPort, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(20, 18);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(439, 78);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelName
            // 
            this.labelName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 26);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelServerDomain
            // 
            this.labelServerDomain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelServerDomain.AutoSize = true;
            this.labelServerDomain.Location = new System.Drawing.Point(3, 26);
            this.labelServerDomain.Name = "labelServerDomain";
            this.labelServerDomain.Size = new System.Drawing.Size(114, 26);
            this.labelServerDomain.TabIndex = 1;
            this.labelServerDomain.Text = "IP address/DNS name";
            this.labelServerDomain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelServerPort
            // 
            this.labelServerPort.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelServerPort.AutoSize = true;
            this.labelServerPort.Location = new System.Drawing.Point(3, 52);
            this.labelServerPort.Name = "labelServerPort";
            this.labelServerPort.Size = new System.Drawing.Size(60, 26);
            this.labelServerPort.TabIndex = 2;
            this.labelServerPort.Text = "Server Port";
            this.labelServerPort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxName.Location = new System.Drawing.Point(134, 3);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(300, 20);
            this.textBoxName.TabIndex = 5;
            // 
            // textBoxServerDomain
            // 
            this.textBoxServerDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxServerDomain.Location = new System.Drawing.Point(134, 29);
            this.textBoxServerDomain.Name = "textBoxServerDomain";
            this.textBoxServerDomain.Size = new System.Drawing.Size(300, 20);
            this.textBoxServerDomain.TabIndex = 6;
            // 
            // numericUpDownServerPort
            // 
            this.numericUpDownServerPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.numericUpDownServerPort.Location = new System.Drawing.Point(134, 55);
            this.numericUpDownServerPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownServerPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownServerPort.Name = "numericUpDownServerPort";
            this.numericUpDownServerPort.Size = new System.Drawing.Size(300, 20);
            this.numericUpDownServerPort.TabIndex = 12;
            this.numericUpDownServerPort.Value = new decimal(new int[] {
            5063,
            0,
            0,
            0});
            // 
            // tableLayoutPanelMbg
            // 
            this.tableLayoutPanelMbg.ColumnCount = 2;
            this.tableLayoutPanelMbg.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelMbg.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanelMbg.Controls.Add(this.checkBoxWriteBackToServer, 1, 4);
            this.tableLayoutPanelMbg.Controls.Add(this.labelWriteBackToServer, 0, 4);
            this.tableLayoutPanelMbg.Controls.Add(this.labelConsumerId, 0, 0);
            this.tableLayoutPanelMbg.Controls.Add(this.labelSharedSecret, 0, 1);
            this.tableLayoutPanelMbg.Controls.Add(this.textBoxConsumerId, 1, 0);
            this.tableLayoutPanelMbg.Controls.Add(this.textBoxSharedSecret, 1, 1);
            this.tableLayoutPanelMbg.Controls.Add(this.labelAdminUsername, 0, 2);
            this.tableLayoutPanelMbg.Controls.Add(this.labelAdminPassword, 0, 3);
            this.tableLayoutPanelMbg.Controls.Add(this.textBoxAdminUsername, 1, 2);
            this.tableLayoutPanelMbg.Controls.Add(this.textBoxAdminPassword, 1, 3);
            this.tableLayoutPanelMbg.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelMbg.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableLayoutPanelMbg.Name = "tableLayoutPanelMbg";
            this.tableLayoutPanelMbg.RowCount = 5;
            this.tableLayoutPanelMbg.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMbg.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMbg.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMbg.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMbg.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMbg.Size = new System.Drawing.Size(439, 129);
            this.tableLayoutPanelMbg.TabIndex = 1;
            // 
            // checkBoxWriteBackToServer
            // 
            this.checkBoxWriteBackToServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxWriteBackToServer.AutoSize = true;
            this.checkBoxWriteBackToServer.Location = new System.Drawing.Point(134, 103);
            this.checkBoxWriteBackToServer.Name = "checkBoxWriteBackToServer";
            this.checkBoxWriteBackToServer.Size = new System.Drawing.Size(15, 23);
            this.checkBoxWriteBackToServer.TabIndex = 1;
            this.checkBoxWriteBackToServer.UseVisualStyleBackColor = true;
            // 
            // labelWriteBackToServer
            // 
            this.labelWriteBackToServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelWriteBackToServer.AutoSize = true;
            this.labelWriteBackToServer.Location = new System.Drawing.Point(3, 100);
            this.labelWriteBackToServer.Name = "labelWriteBackToServer";
            this.labelWriteBackToServer.Size = new System.Drawing.Size(110, 29);
            this.labelWriteBackToServer.TabIndex = 0;
            this.labelWriteBackToServer.Text = "Write Back To Server";
            this.labelWriteBackToServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelConsumerId
            // 
            this.labelConsumerId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelConsumerId.AutoSize = true;
            this.labelConsumerId.Location = new System.Drawing.Point(3, 0);
            this.labelConsumerId.Name = "labelConsumerId";
            this.labelConsumerId.Size = new System.Drawing.Size(68, 25);
            this.labelConsumerId.TabIndex = 0;
            this.labelConsumerId.Text = "Consumer ID";
            this.labelConsumerId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSharedSecret
            // 
            this.labelSharedSecret.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSharedSecret.AutoSize = true;
            this.labelSharedSecret.Location = new System.Drawing.Point(3, 25);
            this.labelSharedSecret.Name = "labelSharedSecret";
            this.labelSharedSecret.Size = new System.Drawing.Size(75, 25);
            this.labelSharedSecret.TabIndex = 1;
            this.labelSharedSecret.Text = "Shared Secret";
            this.labelSharedSecret.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxConsumerId
            // 
            this.textBoxConsumerId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxConsumerId.Location = new System.Drawing.Point(134, 3);
            this.textBoxConsumerId.Name = "textBoxConsumerId";
            this.textBoxConsumerId.Size = new System.Drawing.Size(300, 20);
            this.textBoxConsumerId.TabIndex = 2;
            // 
            // textBoxSharedSecret
            // 
            this.textBoxSharedSecret.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxSharedSecret.Location = new System.Drawing.Point(134, 28);
            this.textBoxSharedSecret.Name = "textBoxSharedSecret";
            this.textBoxSharedSecret.Size = new System.Drawing.Size(300, 20);
            this.textBoxSharedSecret.TabIndex = 3;
            // 
            // labelAdminUsername
            // 
            this.labelAdminUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelAdminUsername.AutoSize = true;
            this.labelAdminUsername.Location = new System.Drawing.Point(3, 50);
            this.labelAdminUsername.Name = "labelAdminUsername";
            this.labelAdminUsername.Size = new System.Drawing.Size(87, 25);
            this.labelAdminUsername.TabIndex = 4;
            this.labelAdminUsername.Text = "Admin Username";
            this.labelAdminUsername.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAdminPassword
            // 
            this.labelAdminPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelAdminPassword.AutoSize = true;
            this.labelAdminPassword.Location = new System.Drawing.Point(3, 75);
            this.labelAdminPassword.Name = "labelAdminPassword";
            this.labelAdminPassword.Size = new System.Drawing.Size(85, 25);
            this.labelAdminPassword.TabIndex = 5;
            this.labelAdminPassword.Text = "Admin Password";
            this.labelAdminPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxAdminUsername
            // 
            this.textBoxAdminUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAdminUsername.Location = new System.Drawing.Point(134, 53);
            this.textBoxAdminUsername.Name = "textBoxAdminUsername";
            this.textBoxAdminUsername.Size = new System.Drawing.Size(300, 20);
            this.textBoxAdminUsername.TabIndex = 6;
            // 
            // textBoxAdminPassword
            // 
            this.textBoxAdminPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAdminPassword.Location = new System.Drawing.Point(134, 78);
            this.textBoxAdminPassword.Name = "textBoxAdminPassword";
            this.textBoxAdminPassword.Size = new System.Drawing.Size(300, 20);
            this.textBoxAdminPassword.TabIndex = 7;
            this.textBoxAdminPassword.UseSystemPasswordChar = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanelMbg);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanelOpenScape);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(16, 97);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(446, 171);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // tableLayoutPanelOpenScape
            // 
            this.tableLayoutPanelOpenScape.ColumnCount = 2;
            this.tableLayoutPanelOpenScape.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelOpenScape.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanelOpenScape.Controls.Add(this.labelJwtIssuer, 0, 0);
            this.tableLayoutPanelOpenScape.Controls.Add(this.textBoxJwtIssuer, 1, 0);
            this.tableLayoutPanelOpenScape.Location = new System.Drawing.Point(3, 132);
            this.tableLayoutPanelOpenScape.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tableLayoutPanelOpenScape.Name = "tableLayoutPanelOpenScape";
            this.tableLayoutPanelOpenScape.RowCount = 1;
            this.tableLayoutPanelOpenScape.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOpenScape.Size = new System.Drawing.Size(440, 26);
            this.tableLayoutPanelOpenScape.TabIndex = 2;
            // 
            // labelJwtIssuer
            // 
            this.labelJwtIssuer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelJwtIssuer.AutoSize = true;
            this.labelJwtIssuer.Location = new System.Drawing.Point(3, 0);
            this.labelJwtIssuer.Name = "labelJwtIssuer";
            this.labelJwtIssuer.Size = new System.Drawing.Size(61, 26);
            this.labelJwtIssuer.TabIndex = 0;
            this.labelJwtIssuer.Text = "JWT Issuer";
            this.labelJwtIssuer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxJwtIssuer
            // 
            this.textBoxJwtIssuer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxJwtIssuer.Location = new System.Drawing.Point(135, 3);
            this.textBoxJwtIssuer.Name = "textBoxJwtIssuer";
            this.textBoxJwtIssuer.Size = new System.Drawing.Size(299, 20);
            this.textBoxJwtIssuer.TabIndex = 1;
            // 
            // GatewayMediaServerPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GatewayMediaServerPage";
            this.Size = new System.Drawing.Size(805, 421);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPort)).EndInit();
            this.tableLayoutPanelMbg.ResumeLayout(false);
            this.tableLayoutPanelMbg.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanelOpenScape.ResumeLayout(false);
            this.tableLayoutPanelOpenScape.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion Component Designer generated code

		#region Fields (member data) required by the Component Designer 'glue'

		/// <summary>
		/// Dispose releases this container only when it is non-null and disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelServerDomain;
        private System.Windows.Forms.Label labelServerPort;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxServerDomain;
        private System.Windows.Forms.NumericUpDown numericUpDownServerPort;
        /// <summary>
        /// LoadState shows this panel only when ServerType is Mbg.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMbg;
        private System.Windows.Forms.Label labelConsumerId;
        private System.Windows.Forms.Label labelSharedSecret;
        private System.Windows.Forms.TextBox textBoxConsumerId;
        private System.Windows.Forms.TextBox textBoxSharedSecret;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label labelAdminUsername;
        private System.Windows.Forms.Label labelAdminPassword;
        private System.Windows.Forms.TextBox textBoxAdminUsername;
        private System.Windows.Forms.TextBox textBoxAdminPassword;
        private System.Windows.Forms.Label labelWriteBackToServer;
        private System.Windows.Forms.CheckBox checkBoxWriteBackToServer;
        /// <summary>
        /// LoadState shows this panel only when ServerType is OpenScape.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOpenScape;
        private System.Windows.Forms.Label labelJwtIssuer;
        private System.Windows.Forms.TextBox textBoxJwtIssuer;
		#endregion Fields (member data) required by the Component Designer 'glue'
	}
}
