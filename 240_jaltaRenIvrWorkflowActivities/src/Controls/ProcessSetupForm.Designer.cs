namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    partial class ProcessSetupForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridStyleInfo gridStyleInfo1 = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();
            Syncfusion.Windows.Forms.Grid.GridStyleInfo gridStyleInfo2 = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();
            this.khgProcessSettings = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.tlpCRM_EntityName = new System.Windows.Forms.TableLayoutPanel();
            this.klblCRM_Entity = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cmbEntityName = new System.Windows.Forms.ComboBox();
            this.tlp_Password = new System.Windows.Forms.TableLayoutPanel();
            this.klbl_Password = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.tlp_Username = new System.Windows.Forms.TableLayoutPanel();
            this.klbl_Username = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txt_Username = new System.Windows.Forms.TextBox();
            this.tlpCRM_Domain = new System.Windows.Forms.TableLayoutPanel();
            this.klblCRM_Domain = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtCRM_Domain = new System.Windows.Forms.TextBox();
            this.tlpCRM_OrgName = new System.Windows.Forms.TableLayoutPanel();
            this.klblCRM_Org = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtCRM_Org = new System.Windows.Forms.TextBox();
            this.tlpCRM_Version = new System.Windows.Forms.TableLayoutPanel();
            this.klblCRM_Version = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pnlCRM_Version = new System.Windows.Forms.Panel();
            this.cmbCRM_Version = new System.Windows.Forms.ComboBox();
            this.pnlCRM2011_ServerType = new System.Windows.Forms.Panel();
            this.tlpCRM_URI = new System.Windows.Forms.TableLayoutPanel();
            this.klblCRM_URI = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtCRMURI = new System.Windows.Forms.TextBox();
            this.tlpLoading = new System.Windows.Forms.TableLayoutPanel();
            this.pbaScanning = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.klblSettingsLoading = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tlpWebServiceMethod = new System.Windows.Forms.TableLayoutPanel();
            this.klblWebMethod = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cmbWebMethod = new System.Windows.Forms.ComboBox();
            this.tlpWebServiceType = new System.Windows.Forms.TableLayoutPanel();
            this.klblWebServiceType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cmbWebServiceType = new System.Windows.Forms.ComboBox();
            this.tlpWebServiceURI = new System.Windows.Forms.TableLayoutPanel();
            this.kbtnWebService = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtWebServiceURI = new System.Windows.Forms.TextBox();
            this.klblURL = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tlpProcessTarget = new System.Windows.Forms.TableLayoutPanel();
            this.kbtnGetTarget = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtTarget = new System.Windows.Forms.TextBox();
            this.klblPath = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.bsParameterSource = new System.Windows.Forms.BindingSource(this.components);
            this.tlpIOSettings = new System.Windows.Forms.TableLayoutPanel();
            this.kpnlInput = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tlpInputParams = new System.Windows.Forms.TableLayoutPanel();
            this.gdbgParameters = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
            this.gbcParam = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
            this.gbcValue = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
            this.bsCallVariableSource = new System.Windows.Forms.BindingSource(this.components);
            this.gbcTestValue = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
            this.tsxInput = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.tsbInputAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbInputDelete = new System.Windows.Forms.ToolStripButton();
            this.khInputParameters = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.kpnlOutput = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tlpOutputMappings = new System.Windows.Forms.TableLayoutPanel();
            this.gdbgOutputSettings = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
            this.gbcOutParam = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
            this.bsOutputSource = new System.Windows.Forms.BindingSource(this.components);
            this.gbcMapping = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
            this.khOuputMappings = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.kpnlCommandPreview = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tlpTesting = new System.Windows.Forms.TableLayoutPanel();
            this.pbaExecuting = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.kbtnExecute = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtCommandSummary = new System.Windows.Forms.TextBox();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpInstFormButtons = new System.Windows.Forms.TableLayoutPanel();
            this.kbtnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kbtnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.bwRunTest = new System.ComponentModel.BackgroundWorker();
            this.bwWebServiceScanner = new System.ComponentModel.BackgroundWorker();
            this.kpnlMainBackground = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.bsCallVariableCustomOnly = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.khgProcessSettings)).BeginInit();
            this.khgProcessSettings.Panel.SuspendLayout();
            this.khgProcessSettings.SuspendLayout();
            this.tlpCRM_EntityName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblCRM_Entity)).BeginInit();
            this.tlp_Password.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klbl_Password)).BeginInit();
            this.tlp_Username.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klbl_Username)).BeginInit();
            this.tlpCRM_Domain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblCRM_Domain)).BeginInit();
            this.tlpCRM_OrgName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblCRM_Org)).BeginInit();
            this.tlpCRM_Version.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblCRM_Version)).BeginInit();
            this.pnlCRM_Version.SuspendLayout();
            this.tlpCRM_URI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblCRM_URI)).BeginInit();
            this.tlpLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbaScanning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.klblSettingsLoading)).BeginInit();
            this.tlpWebServiceMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblWebMethod)).BeginInit();
            this.tlpWebServiceType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblWebServiceType)).BeginInit();
            this.tlpWebServiceURI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kbtnWebService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.klblURL)).BeginInit();
            this.tlpProcessTarget.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kbtnGetTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.klblPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsParameterSource)).BeginInit();
            this.tlpIOSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpnlInput)).BeginInit();
            this.kpnlInput.SuspendLayout();
            this.tlpInputParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdbgParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCallVariableSource)).BeginInit();
            this.tsxInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khInputParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpnlOutput)).BeginInit();
            this.kpnlOutput.SuspendLayout();
            this.tlpOutputMappings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdbgOutputSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOutputSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khOuputMappings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpnlCommandPreview)).BeginInit();
            this.kpnlCommandPreview.SuspendLayout();
            this.tlpTesting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbaExecuting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kbtnExecute)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.tlpInstFormButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kbtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kbtnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpnlMainBackground)).BeginInit();
            this.kpnlMainBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsCallVariableCustomOnly)).BeginInit();
            this.SuspendLayout();
            // 
            // khgProcessSettings
            // 
            this.khgProcessSettings.AutoSize = true;
            this.khgProcessSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgProcessSettings.HeaderVisibleSecondary = false;
            this.khgProcessSettings.Location = new System.Drawing.Point(0, 0);
            this.khgProcessSettings.Margin = new System.Windows.Forms.Padding(0);
            this.khgProcessSettings.Name = "khgProcessSettings";
            this.khgProcessSettings.Panel.Controls.Add(this.tlpCRM_EntityName);
            this.khgProcessSettings.Panel.Controls.Add(this.tlp_Password);
            this.khgProcessSettings.Panel.Controls.Add(this.tlp_Username);
            this.khgProcessSettings.Panel.Controls.Add(this.tlpCRM_Domain);
            this.khgProcessSettings.Panel.Controls.Add(this.tlpCRM_OrgName);
            this.khgProcessSettings.Panel.Controls.Add(this.tlpCRM_Version);
            this.khgProcessSettings.Panel.Controls.Add(this.tlpCRM_URI);
            this.khgProcessSettings.Panel.Controls.Add(this.tlpLoading);
            this.khgProcessSettings.Panel.Controls.Add(this.tlpWebServiceMethod);
            this.khgProcessSettings.Panel.Controls.Add(this.tlpWebServiceType);
            this.khgProcessSettings.Panel.Controls.Add(this.tlpWebServiceURI);
            this.khgProcessSettings.Panel.Controls.Add(this.tlpProcessTarget);
            this.khgProcessSettings.Size = new System.Drawing.Size(784, 363);
            this.khgProcessSettings.TabIndex = 9;
            this.khgProcessSettings.Text = "Process Setup";
            this.khgProcessSettings.ValuesPrimary.Description = "[Parent Activity Name]";
            this.khgProcessSettings.ValuesPrimary.Heading = "Process Setup";
            this.khgProcessSettings.ValuesPrimary.Image = null;
            this.khgProcessSettings.ValuesSecondary.Description = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.khgProcessSettings.ValuesSecondary.Heading = "[Process Short Description]";
            this.khgProcessSettings.ValuesSecondary.Image = null;
            // 
            // tlpCRM_EntityName
            // 
            this.tlpCRM_EntityName.AutoSize = true;
            this.tlpCRM_EntityName.BackColor = System.Drawing.Color.Transparent;
            this.tlpCRM_EntityName.ColumnCount = 2;
            this.tlpCRM_EntityName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpCRM_EntityName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCRM_EntityName.Controls.Add(this.klblCRM_Entity, 0, 0);
            this.tlpCRM_EntityName.Controls.Add(this.cmbEntityName, 1, 0);
            this.tlpCRM_EntityName.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpCRM_EntityName.Location = new System.Drawing.Point(0, 305);
            this.tlpCRM_EntityName.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCRM_EntityName.Name = "tlpCRM_EntityName";
            this.tlpCRM_EntityName.RowCount = 1;
            this.tlpCRM_EntityName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCRM_EntityName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpCRM_EntityName.Size = new System.Drawing.Size(782, 27);
            this.tlpCRM_EntityName.TabIndex = 7;
            // 
            // klblCRM_Entity
            // 
            this.klblCRM_Entity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klblCRM_Entity.Location = new System.Drawing.Point(3, 3);
            this.klblCRM_Entity.Name = "klblCRM_Entity";
            this.klblCRM_Entity.Size = new System.Drawing.Size(214, 20);
            this.klblCRM_Entity.TabIndex = 0;
            this.klblCRM_Entity.Text = "Entity Name";
            this.klblCRM_Entity.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klblCRM_Entity.Values.Image = null;
            this.klblCRM_Entity.Values.Text = "Entity Name";
            // 
            // cmbEntityName
            // 
            this.cmbEntityName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbEntityName.DisplayMember = "Value";
            this.cmbEntityName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEntityName.FormattingEnabled = true;
            this.cmbEntityName.Location = new System.Drawing.Point(223, 3);
            this.cmbEntityName.Name = "cmbEntityName";
            this.cmbEntityName.Size = new System.Drawing.Size(556, 21);
            this.cmbEntityName.TabIndex = 1;
            this.cmbEntityName.ValueMember = "Key";
            // 
            // tlp_Password
            // 
            this.tlp_Password.AutoSize = true;
            this.tlp_Password.BackColor = System.Drawing.Color.Transparent;
            this.tlp_Password.ColumnCount = 2;
            this.tlp_Password.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlp_Password.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Password.Controls.Add(this.klbl_Password, 0, 0);
            this.tlp_Password.Controls.Add(this.txt_Password, 1, 0);
            this.tlp_Password.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlp_Password.Location = new System.Drawing.Point(0, 279);
            this.tlp_Password.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Password.Name = "tlp_Password";
            this.tlp_Password.RowCount = 1;
            this.tlp_Password.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Password.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlp_Password.Size = new System.Drawing.Size(782, 26);
            this.tlp_Password.TabIndex = 12;
            // 
            // klbl_Password
            // 
            this.klbl_Password.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klbl_Password.Location = new System.Drawing.Point(3, 3);
            this.klbl_Password.Name = "klbl_Password";
            this.klbl_Password.Size = new System.Drawing.Size(214, 20);
            this.klbl_Password.TabIndex = 0;
            this.klbl_Password.Text = "Password";
            this.klbl_Password.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klbl_Password.Values.Image = null;
            this.klbl_Password.Values.Text = "Password";
            // 
            // txt_Password
            // 
            this.txt_Password.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_Password.Location = new System.Drawing.Point(223, 3);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.PasswordChar = '*';
            this.txt_Password.Size = new System.Drawing.Size(556, 20);
            this.txt_Password.TabIndex = 1;
            // 
            // tlp_Username
            // 
            this.tlp_Username.AutoSize = true;
            this.tlp_Username.BackColor = System.Drawing.Color.Transparent;
            this.tlp_Username.ColumnCount = 2;
            this.tlp_Username.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlp_Username.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Username.Controls.Add(this.klbl_Username, 0, 0);
            this.tlp_Username.Controls.Add(this.txt_Username, 1, 0);
            this.tlp_Username.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlp_Username.Location = new System.Drawing.Point(0, 253);
            this.tlp_Username.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Username.Name = "tlp_Username";
            this.tlp_Username.RowCount = 1;
            this.tlp_Username.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Username.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlp_Username.Size = new System.Drawing.Size(782, 26);
            this.tlp_Username.TabIndex = 11;
            // 
            // klbl_Username
            // 
            this.klbl_Username.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klbl_Username.Location = new System.Drawing.Point(3, 3);
            this.klbl_Username.Name = "klbl_Username";
            this.klbl_Username.Size = new System.Drawing.Size(214, 20);
            this.klbl_Username.TabIndex = 0;
            this.klbl_Username.Text = "Username";
            this.klbl_Username.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klbl_Username.Values.Image = null;
            this.klbl_Username.Values.Text = "Username";
            // 
            // txt_Username
            // 
            this.txt_Username.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_Username.Location = new System.Drawing.Point(223, 3);
            this.txt_Username.Name = "txt_Username";
            this.txt_Username.Size = new System.Drawing.Size(556, 20);
            this.txt_Username.TabIndex = 1;
            // 
            // tlpCRM_Domain
            // 
            this.tlpCRM_Domain.AutoSize = true;
            this.tlpCRM_Domain.BackColor = System.Drawing.Color.Transparent;
            this.tlpCRM_Domain.ColumnCount = 2;
            this.tlpCRM_Domain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpCRM_Domain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCRM_Domain.Controls.Add(this.klblCRM_Domain, 0, 0);
            this.tlpCRM_Domain.Controls.Add(this.txtCRM_Domain, 1, 0);
            this.tlpCRM_Domain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpCRM_Domain.Location = new System.Drawing.Point(0, 227);
            this.tlpCRM_Domain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCRM_Domain.Name = "tlpCRM_Domain";
            this.tlpCRM_Domain.RowCount = 1;
            this.tlpCRM_Domain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCRM_Domain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpCRM_Domain.Size = new System.Drawing.Size(782, 26);
            this.tlpCRM_Domain.TabIndex = 10;
            // 
            // klblCRM_Domain
            // 
            this.klblCRM_Domain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klblCRM_Domain.Location = new System.Drawing.Point(3, 3);
            this.klblCRM_Domain.Name = "klblCRM_Domain";
            this.klblCRM_Domain.Size = new System.Drawing.Size(214, 20);
            this.klblCRM_Domain.TabIndex = 0;
            this.klblCRM_Domain.Text = "Domain";
            this.klblCRM_Domain.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klblCRM_Domain.Values.Image = null;
            this.klblCRM_Domain.Values.Text = "Domain";
            // 
            // txtCRM_Domain
            // 
            this.txtCRM_Domain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCRM_Domain.Location = new System.Drawing.Point(223, 3);
            this.txtCRM_Domain.Name = "txtCRM_Domain";
            this.txtCRM_Domain.Size = new System.Drawing.Size(556, 20);
            this.txtCRM_Domain.TabIndex = 1;
            // 
            // tlpCRM_OrgName
            // 
            this.tlpCRM_OrgName.AutoSize = true;
            this.tlpCRM_OrgName.BackColor = System.Drawing.Color.Transparent;
            this.tlpCRM_OrgName.ColumnCount = 2;
            this.tlpCRM_OrgName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpCRM_OrgName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCRM_OrgName.Controls.Add(this.klblCRM_Org, 0, 0);
            this.tlpCRM_OrgName.Controls.Add(this.txtCRM_Org, 1, 0);
            this.tlpCRM_OrgName.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpCRM_OrgName.Location = new System.Drawing.Point(0, 201);
            this.tlpCRM_OrgName.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCRM_OrgName.Name = "tlpCRM_OrgName";
            this.tlpCRM_OrgName.RowCount = 1;
            this.tlpCRM_OrgName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCRM_OrgName.Size = new System.Drawing.Size(782, 26);
            this.tlpCRM_OrgName.TabIndex = 7;
            // 
            // klblCRM_Org
            // 
            this.klblCRM_Org.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klblCRM_Org.Location = new System.Drawing.Point(3, 3);
            this.klblCRM_Org.Name = "klblCRM_Org";
            this.klblCRM_Org.Size = new System.Drawing.Size(214, 20);
            this.klblCRM_Org.TabIndex = 0;
            this.klblCRM_Org.Text = "Organization Name";
            this.klblCRM_Org.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klblCRM_Org.Values.Image = null;
            this.klblCRM_Org.Values.Text = "Organization Name";
            // 
            // txtCRM_Org
            // 
            this.txtCRM_Org.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCRM_Org.Location = new System.Drawing.Point(223, 3);
            this.txtCRM_Org.Name = "txtCRM_Org";
            this.txtCRM_Org.Size = new System.Drawing.Size(556, 20);
            this.txtCRM_Org.TabIndex = 1;
            // 
            // tlpCRM_Version
            // 
            this.tlpCRM_Version.AutoSize = true;
            this.tlpCRM_Version.BackColor = System.Drawing.Color.Transparent;
            this.tlpCRM_Version.ColumnCount = 2;
            this.tlpCRM_Version.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpCRM_Version.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCRM_Version.Controls.Add(this.klblCRM_Version, 0, 0);
            this.tlpCRM_Version.Controls.Add(this.pnlCRM_Version, 1, 0);
            this.tlpCRM_Version.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpCRM_Version.Location = new System.Drawing.Point(0, 168);
            this.tlpCRM_Version.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCRM_Version.Name = "tlpCRM_Version";
            this.tlpCRM_Version.RowCount = 1;
            this.tlpCRM_Version.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCRM_Version.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tlpCRM_Version.Size = new System.Drawing.Size(782, 33);
            this.tlpCRM_Version.TabIndex = 13;
            // 
            // klblCRM_Version
            // 
            this.klblCRM_Version.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klblCRM_Version.Location = new System.Drawing.Point(3, 6);
            this.klblCRM_Version.Name = "klblCRM_Version";
            this.klblCRM_Version.Size = new System.Drawing.Size(214, 20);
            this.klblCRM_Version.TabIndex = 0;
            this.klblCRM_Version.Text = "CRM Version";
            this.klblCRM_Version.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klblCRM_Version.Values.Image = null;
            this.klblCRM_Version.Values.Text = "CRM Version";
            // 
            // pnlCRM_Version
            // 
            this.pnlCRM_Version.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCRM_Version.Controls.Add(this.cmbCRM_Version);
            this.pnlCRM_Version.Controls.Add(this.pnlCRM2011_ServerType);
            this.pnlCRM_Version.Location = new System.Drawing.Point(223, 3);
            this.pnlCRM_Version.Name = "pnlCRM_Version";
            this.pnlCRM_Version.Size = new System.Drawing.Size(556, 27);
            this.pnlCRM_Version.TabIndex = 1;
            // 
            // cmbCRM_Version
            // 
            this.cmbCRM_Version.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCRM_Version.FormattingEnabled = true;
            this.cmbCRM_Version.Location = new System.Drawing.Point(3, 3);
            this.cmbCRM_Version.Name = "cmbCRM_Version";
            this.cmbCRM_Version.Size = new System.Drawing.Size(178, 21);
            this.cmbCRM_Version.TabIndex = 3;
            // 
            // pnlCRM2011_ServerType
            // 
            this.pnlCRM2011_ServerType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCRM2011_ServerType.Location = new System.Drawing.Point(187, 3);
            this.pnlCRM2011_ServerType.Name = "pnlCRM2011_ServerType";
            this.pnlCRM2011_ServerType.Size = new System.Drawing.Size(361, 27);
            this.pnlCRM2011_ServerType.TabIndex = 2;
            // 
            // tlpCRM_URI
            // 
            this.tlpCRM_URI.AutoSize = true;
            this.tlpCRM_URI.BackColor = System.Drawing.Color.Transparent;
            this.tlpCRM_URI.ColumnCount = 2;
            this.tlpCRM_URI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpCRM_URI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCRM_URI.Controls.Add(this.klblCRM_URI, 0, 0);
            this.tlpCRM_URI.Controls.Add(this.txtCRMURI, 1, 0);
            this.tlpCRM_URI.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpCRM_URI.Location = new System.Drawing.Point(0, 142);
            this.tlpCRM_URI.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCRM_URI.Name = "tlpCRM_URI";
            this.tlpCRM_URI.RowCount = 1;
            this.tlpCRM_URI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCRM_URI.Size = new System.Drawing.Size(782, 26);
            this.tlpCRM_URI.TabIndex = 7;
            // 
            // klblCRM_URI
            // 
            this.klblCRM_URI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klblCRM_URI.Location = new System.Drawing.Point(3, 3);
            this.klblCRM_URI.Name = "klblCRM_URI";
            this.klblCRM_URI.Size = new System.Drawing.Size(214, 20);
            this.klblCRM_URI.TabIndex = 0;
            this.klblCRM_URI.Text = "CRM URI";
            this.klblCRM_URI.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klblCRM_URI.Values.Image = null;
            this.klblCRM_URI.Values.Text = "CRM URI";
            // 
            // txtCRMURI
            // 
            this.txtCRMURI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCRMURI.Location = new System.Drawing.Point(223, 3);
            this.txtCRMURI.Name = "txtCRMURI";
            this.txtCRMURI.Size = new System.Drawing.Size(556, 20);
            this.txtCRMURI.TabIndex = 1;
            // 
            // tlpLoading
            // 
            this.tlpLoading.AutoSize = true;
            this.tlpLoading.BackColor = System.Drawing.Color.Transparent;
            this.tlpLoading.ColumnCount = 2;
            this.tlpLoading.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpLoading.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLoading.Controls.Add(this.pbaScanning, 0, 0);
            this.tlpLoading.Controls.Add(this.klblSettingsLoading, 0, 0);
            this.tlpLoading.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpLoading.Location = new System.Drawing.Point(0, 116);
            this.tlpLoading.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLoading.Name = "tlpLoading";
            this.tlpLoading.RowCount = 1;
            this.tlpLoading.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLoading.Size = new System.Drawing.Size(782, 26);
            this.tlpLoading.TabIndex = 7;
            // 
            // pbaScanning
            // 
            this.pbaScanning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pbaScanning.BackColor = System.Drawing.Color.White;
            this.pbaScanning.BackGradientEndColor = System.Drawing.Color.White;
            this.pbaScanning.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.pbaScanning.BackMultipleColors = new System.Drawing.Color[0];
            this.pbaScanning.BackSegments = false;
            this.pbaScanning.BackTubeEndColor = System.Drawing.Color.White;
            this.pbaScanning.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.pbaScanning.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.pbaScanning.BorderColor = System.Drawing.Color.Black;
            this.pbaScanning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pbaScanning.CustomText = null;
            this.pbaScanning.CustomWaitingRender = false;
            this.pbaScanning.FontColor = System.Drawing.Color.White;
            this.pbaScanning.ForegroundImage = null;
            this.pbaScanning.GradientEndColor = System.Drawing.Color.Green;
            this.pbaScanning.GradientStartColor = System.Drawing.Color.White;
            this.pbaScanning.Location = new System.Drawing.Point(223, 8);
            this.pbaScanning.MultipleColors = new System.Drawing.Color[0];
            this.pbaScanning.Name = "pbaScanning";
            this.pbaScanning.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.WaitingGradient;
            this.pbaScanning.SegmentWidth = 12;
            this.pbaScanning.Size = new System.Drawing.Size(556, 10);
            this.pbaScanning.TabIndex = 2;
            this.pbaScanning.Text = "progressBarAdv1";
            this.pbaScanning.TextVisible = false;
            this.pbaScanning.ThemesEnabled = false;
            this.pbaScanning.TubeEndColor = System.Drawing.Color.Black;
            this.pbaScanning.TubeStartColor = System.Drawing.Color.Red;
            this.pbaScanning.WaitingGradientEnabled = true;
            this.pbaScanning.WaitingGradientInterval = 20;
            this.pbaScanning.WaitingGradientWidth = 600;
            // 
            // klblSettingsLoading
            // 
            this.klblSettingsLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klblSettingsLoading.Location = new System.Drawing.Point(3, 3);
            this.klblSettingsLoading.Name = "klblSettingsLoading";
            this.klblSettingsLoading.Size = new System.Drawing.Size(214, 20);
            this.klblSettingsLoading.TabIndex = 0;
            this.klblSettingsLoading.Text = "Loading ...";
            this.klblSettingsLoading.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klblSettingsLoading.Values.Image = null;
            this.klblSettingsLoading.Values.Text = "Loading ...";
            // 
            // tlpWebServiceMethod
            // 
            this.tlpWebServiceMethod.AutoSize = true;
            this.tlpWebServiceMethod.BackColor = System.Drawing.Color.Transparent;
            this.tlpWebServiceMethod.ColumnCount = 2;
            this.tlpWebServiceMethod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpWebServiceMethod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWebServiceMethod.Controls.Add(this.klblWebMethod, 0, 0);
            this.tlpWebServiceMethod.Controls.Add(this.cmbWebMethod, 1, 0);
            this.tlpWebServiceMethod.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpWebServiceMethod.Location = new System.Drawing.Point(0, 89);
            this.tlpWebServiceMethod.Margin = new System.Windows.Forms.Padding(0);
            this.tlpWebServiceMethod.Name = "tlpWebServiceMethod";
            this.tlpWebServiceMethod.RowCount = 1;
            this.tlpWebServiceMethod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWebServiceMethod.Size = new System.Drawing.Size(782, 27);
            this.tlpWebServiceMethod.TabIndex = 6;
            // 
            // klblWebMethod
            // 
            this.klblWebMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klblWebMethod.Location = new System.Drawing.Point(3, 3);
            this.klblWebMethod.Name = "klblWebMethod";
            this.klblWebMethod.Size = new System.Drawing.Size(214, 20);
            this.klblWebMethod.TabIndex = 0;
            this.klblWebMethod.Text = "Web Method";
            this.klblWebMethod.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klblWebMethod.Values.Image = null;
            this.klblWebMethod.Values.Text = "Web Method";
            // 
            // cmbWebMethod
            // 
            this.cmbWebMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWebMethod.DisplayMember = "Value";
            this.cmbWebMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWebMethod.FormattingEnabled = true;
            this.cmbWebMethod.Location = new System.Drawing.Point(223, 3);
            this.cmbWebMethod.Name = "cmbWebMethod";
            this.cmbWebMethod.Size = new System.Drawing.Size(556, 21);
            this.cmbWebMethod.TabIndex = 1;
            this.cmbWebMethod.ValueMember = "Key";
            // 
            // tlpWebServiceType
            // 
            this.tlpWebServiceType.AutoSize = true;
            this.tlpWebServiceType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpWebServiceType.BackColor = System.Drawing.Color.Transparent;
            this.tlpWebServiceType.ColumnCount = 2;
            this.tlpWebServiceType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpWebServiceType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWebServiceType.Controls.Add(this.klblWebServiceType, 0, 0);
            this.tlpWebServiceType.Controls.Add(this.cmbWebServiceType, 1, 0);
            this.tlpWebServiceType.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpWebServiceType.Location = new System.Drawing.Point(0, 62);
            this.tlpWebServiceType.Margin = new System.Windows.Forms.Padding(0);
            this.tlpWebServiceType.Name = "tlpWebServiceType";
            this.tlpWebServiceType.RowCount = 1;
            this.tlpWebServiceType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWebServiceType.Size = new System.Drawing.Size(782, 27);
            this.tlpWebServiceType.TabIndex = 14;
            // 
            // klblWebServiceType
            // 
            this.klblWebServiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klblWebServiceType.Location = new System.Drawing.Point(3, 3);
            this.klblWebServiceType.Name = "klblWebServiceType";
            this.klblWebServiceType.Size = new System.Drawing.Size(214, 20);
            this.klblWebServiceType.TabIndex = 0;
            this.klblWebServiceType.Text = "Web Service Type";
            this.klblWebServiceType.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klblWebServiceType.Values.Image = null;
            this.klblWebServiceType.Values.Text = "Web Service Type";
            // 
            // cmbWebServiceType
            // 
            this.cmbWebServiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWebServiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWebServiceType.FormattingEnabled = true;
            this.cmbWebServiceType.Location = new System.Drawing.Point(223, 3);
            this.cmbWebServiceType.Name = "cmbWebServiceType";
            this.cmbWebServiceType.Size = new System.Drawing.Size(556, 21);
            this.cmbWebServiceType.TabIndex = 1;
            // 
            // tlpWebServiceURI
            // 
            this.tlpWebServiceURI.AutoSize = true;
            this.tlpWebServiceURI.BackColor = System.Drawing.Color.Transparent;
            this.tlpWebServiceURI.ColumnCount = 3;
            this.tlpWebServiceURI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpWebServiceURI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWebServiceURI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlpWebServiceURI.Controls.Add(this.kbtnWebService, 2, 0);
            this.tlpWebServiceURI.Controls.Add(this.txtWebServiceURI, 1, 0);
            this.tlpWebServiceURI.Controls.Add(this.klblURL, 0, 0);
            this.tlpWebServiceURI.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpWebServiceURI.Location = new System.Drawing.Point(0, 32);
            this.tlpWebServiceURI.Margin = new System.Windows.Forms.Padding(0);
            this.tlpWebServiceURI.Name = "tlpWebServiceURI";
            this.tlpWebServiceURI.RowCount = 1;
            this.tlpWebServiceURI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWebServiceURI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpWebServiceURI.Size = new System.Drawing.Size(782, 30);
            this.tlpWebServiceURI.TabIndex = 8;
            // 
            // kbtnWebService
            // 
            this.kbtnWebService.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kbtnWebService.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.kbtnWebService.Location = new System.Drawing.Point(645, 3);
            this.kbtnWebService.Name = "kbtnWebService";
            this.kbtnWebService.Size = new System.Drawing.Size(134, 24);
            this.kbtnWebService.TabIndex = 5;
            this.kbtnWebService.Text = "Scan ...";
            this.kbtnWebService.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.kbtnWebService.Values.Image = global::jaltaRen.Ivr.Workflow.Activities.MyResource.media_play_green;
            this.kbtnWebService.Values.ImageStates.ImageCheckedNormal = null;
            this.kbtnWebService.Values.ImageStates.ImageCheckedPressed = null;
            this.kbtnWebService.Values.ImageStates.ImageCheckedTracking = null;
            this.kbtnWebService.Values.Text = "Scan ...";
            this.kbtnWebService.Click += new System.EventHandler(this.kbtnWebService_Click);
            // 
            // txtWebServiceURI
            // 
            this.txtWebServiceURI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWebServiceURI.Location = new System.Drawing.Point(223, 5);
            this.txtWebServiceURI.Name = "txtWebServiceURI";
            this.txtWebServiceURI.Size = new System.Drawing.Size(416, 20);
            this.txtWebServiceURI.TabIndex = 4;
            // 
            // klblURL
            // 
            this.klblURL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klblURL.Location = new System.Drawing.Point(3, 5);
            this.klblURL.Name = "klblURL";
            this.klblURL.Size = new System.Drawing.Size(214, 20);
            this.klblURL.TabIndex = 6;
            this.klblURL.Text = "URI";
            this.klblURL.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klblURL.Values.Image = null;
            this.klblURL.Values.Text = "URI";
            // 
            // tlpProcessTarget
            // 
            this.tlpProcessTarget.AutoSize = true;
            this.tlpProcessTarget.BackColor = System.Drawing.Color.Transparent;
            this.tlpProcessTarget.ColumnCount = 3;
            this.tlpProcessTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpProcessTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpProcessTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlpProcessTarget.Controls.Add(this.kbtnGetTarget, 2, 0);
            this.tlpProcessTarget.Controls.Add(this.txtTarget, 1, 0);
            this.tlpProcessTarget.Controls.Add(this.klblPath, 0, 0);
            this.tlpProcessTarget.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpProcessTarget.Location = new System.Drawing.Point(0, 0);
            this.tlpProcessTarget.Name = "tlpProcessTarget";
            this.tlpProcessTarget.RowCount = 1;
            this.tlpProcessTarget.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpProcessTarget.Size = new System.Drawing.Size(782, 32);
            this.tlpProcessTarget.TabIndex = 1;
            this.tlpProcessTarget.Visible = false;
            // 
            // kbtnGetTarget
            // 
            this.kbtnGetTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kbtnGetTarget.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.kbtnGetTarget.Location = new System.Drawing.Point(645, 3);
            this.kbtnGetTarget.Name = "kbtnGetTarget";
            this.kbtnGetTarget.Size = new System.Drawing.Size(134, 26);
            this.kbtnGetTarget.TabIndex = 2;
            this.kbtnGetTarget.Text = "Browse ...";
            this.kbtnGetTarget.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.kbtnGetTarget.Values.Image = null;
            this.kbtnGetTarget.Values.ImageStates.ImageCheckedNormal = null;
            this.kbtnGetTarget.Values.ImageStates.ImageCheckedPressed = null;
            this.kbtnGetTarget.Values.ImageStates.ImageCheckedTracking = null;
            this.kbtnGetTarget.Values.Text = "Browse ...";
            this.kbtnGetTarget.Click += new System.EventHandler(this.SetProcess);
            // 
            // txtTarget
            // 
            this.txtTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTarget.Location = new System.Drawing.Point(223, 6);
            this.txtTarget.Name = "txtTarget";
            this.txtTarget.ReadOnly = true;
            this.txtTarget.Size = new System.Drawing.Size(416, 20);
            this.txtTarget.TabIndex = 3;
            // 
            // klblPath
            // 
            this.klblPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.klblPath.Location = new System.Drawing.Point(3, 6);
            this.klblPath.Name = "klblPath";
            this.klblPath.Size = new System.Drawing.Size(214, 20);
            this.klblPath.TabIndex = 4;
            this.klblPath.Text = "Path";
            this.klblPath.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.klblPath.Values.Image = null;
            this.klblPath.Values.Text = "Path";
            // 
            // tlpIOSettings
            // 
            this.tlpIOSettings.BackColor = System.Drawing.Color.Transparent;
            this.tlpIOSettings.ColumnCount = 1;
            this.tlpIOSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpIOSettings.Controls.Add(this.kpnlInput, 0, 0);
            this.tlpIOSettings.Controls.Add(this.kpnlOutput, 0, 2);
            this.tlpIOSettings.Controls.Add(this.kpnlCommandPreview, 0, 1);
            this.tlpIOSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpIOSettings.Location = new System.Drawing.Point(0, 363);
            this.tlpIOSettings.Margin = new System.Windows.Forms.Padding(0);
            this.tlpIOSettings.Name = "tlpIOSettings";
            this.tlpIOSettings.RowCount = 3;
            this.tlpIOSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpIOSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpIOSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpIOSettings.Size = new System.Drawing.Size(784, 160);
            this.tlpIOSettings.TabIndex = 0;
            // 
            // kpnlInput
            // 
            this.kpnlInput.Controls.Add(this.tlpInputParams);
            this.kpnlInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kpnlInput.Location = new System.Drawing.Point(3, 3);
            this.kpnlInput.Name = "kpnlInput";
            this.kpnlInput.Size = new System.Drawing.Size(778, 47);
            this.kpnlInput.TabIndex = 7;
            // 
            // tlpInputParams
            // 
            this.tlpInputParams.ColumnCount = 1;
            this.tlpInputParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInputParams.Controls.Add(this.gdbgParameters, 0, 2);
            this.tlpInputParams.Controls.Add(this.tsxInput, 0, 1);
            this.tlpInputParams.Controls.Add(this.khInputParameters, 0, 0);
            this.tlpInputParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInputParams.Location = new System.Drawing.Point(0, 0);
            this.tlpInputParams.Name = "tlpInputParams";
            this.tlpInputParams.RowCount = 3;
            this.tlpInputParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpInputParams.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInputParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInputParams.Size = new System.Drawing.Size(778, 47);
            this.tlpInputParams.TabIndex = 0;
            // 
            // gdbgParameters
            // 
            this.gdbgParameters.AllowDragSelectedCols = true;
            this.gdbgParameters.AllowResizeToFit = false;
            this.gdbgParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gdbgParameters.DataMember = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.gdbgParameters.DefaultColWidth = 200;
            this.gdbgParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdbgParameters.EnableAddNew = false;
            this.gdbgParameters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gdbgParameters.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
            this.gbcParam,
            this.gbcValue,
            this.gbcTestValue});
            this.gdbgParameters.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Blue;
            this.gdbgParameters.Location = new System.Drawing.Point(3, 63);
            this.gdbgParameters.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gdbgParameters.Name = "gdbgParameters";
            this.gdbgParameters.OptimizeInsertRemoveCells = true;
            this.gdbgParameters.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
            this.gdbgParameters.ShowDisabledGridAsGray = true;
            this.gdbgParameters.Size = new System.Drawing.Size(772, 1);
            this.gdbgParameters.SmartSizeBox = false;
            this.gdbgParameters.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
            this.gdbgParameters.TabIndex = 2;
            gridStyleInfo1.Font.Bold = false;
            gridStyleInfo1.Font.Facename = "Microsoft Sans Serif";
            gridStyleInfo1.Font.Italic = false;
            gridStyleInfo1.Font.Size = 8.25F;
            gridStyleInfo1.Font.Strikeout = false;
            gridStyleInfo1.Font.Underline = false;
            this.gdbgParameters.TableStyle = gridStyleInfo1;
            this.gdbgParameters.Text = "gridDataBoundGrid1";
            this.gdbgParameters.ThemesEnabled = true;
            this.gdbgParameters.TransparentBackground = true;
            this.gdbgParameters.UseListChangedEvent = true;
            this.gdbgParameters.UseRightToLeftCompatibleTextBox = true;
            // 
            // gbcParam
            // 
            this.gbcParam.HeaderText = "Parameter";
            this.gbcParam.MappingName = "Parameter";
            this.gbcParam.StyleInfo.AllowEnter = false;
            this.gbcParam.StyleInfo.CellType = "ComboBox";
            this.gbcParam.StyleInfo.CellValueType = typeof(string);
            this.gbcParam.StyleInfo.DataSource = this.bsParameterSource;
            this.gbcParam.StyleInfo.DisplayMember = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.gbcParam.StyleInfo.ValueMember = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            // 
            // gbcValue
            // 
            this.gbcValue.HeaderText = "Value";
            this.gbcValue.MappingName = "Value";
            this.gbcValue.StyleInfo.AllowEnter = false;
            this.gbcValue.StyleInfo.CellType = "ComboBox";
            this.gbcValue.StyleInfo.CellValueType = typeof(string);
            this.gbcValue.StyleInfo.DataSource = this.bsCallVariableSource;
            this.gbcValue.StyleInfo.DisplayMember = "Key";
            this.gbcValue.StyleInfo.ValueMember = "Value";
            // 
            // gbcTestValue
            // 
            this.gbcTestValue.HeaderText = "Test Value";
            this.gbcTestValue.MappingName = "TestValue";
            this.gbcTestValue.StyleInfo.CellValueType = typeof(string);
            // 
            // tsxInput
            // 
            this.tsxInput.Dock = System.Windows.Forms.DockStyle.None;
            this.tsxInput.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsxInput.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tsxInput.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsxInput.Image = null;
            this.tsxInput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbInputAdd,
            this.tsbInputDelete});
            this.tsxInput.Location = new System.Drawing.Point(5, 38);
            this.tsxInput.Margin = new System.Windows.Forms.Padding(5, 3, 5, 0);
            this.tsxInput.Name = "tsxInput";
            this.tsxInput.Office12Mode = false;
            this.tsxInput.Size = new System.Drawing.Size(122, 25);
            this.tsxInput.TabIndex = 4;
            this.tsxInput.Text = "toolStripEx1";
            // 
            // tsbInputAdd
            // 
            this.tsbInputAdd.Image = global::jaltaRen.Ivr.Workflow.Activities.MyResource.add;
            this.tsbInputAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInputAdd.Name = "tsbInputAdd";
            this.tsbInputAdd.Size = new System.Drawing.Size(49, 22);
            this.tsbInputAdd.Text = "Add";
            this.tsbInputAdd.Click += new System.EventHandler(this.AddDelete_Parameter);
            // 
            // tsbInputDelete
            // 
            this.tsbInputDelete.Image = global::jaltaRen.Ivr.Workflow.Activities.MyResource.delete;
            this.tsbInputDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInputDelete.Name = "tsbInputDelete";
            this.tsbInputDelete.Size = new System.Drawing.Size(70, 22);
            this.tsbInputDelete.Text = "Remove";
            this.tsbInputDelete.Click += new System.EventHandler(this.AddDelete_Parameter);
            // 
            // khInputParameters
            // 
            this.khInputParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khInputParameters.Location = new System.Drawing.Point(3, 3);
            this.khInputParameters.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.khInputParameters.Name = "khInputParameters";
            this.khInputParameters.Size = new System.Drawing.Size(772, 32);
            this.khInputParameters.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.khInputParameters.TabIndex = 3;
            this.khInputParameters.Text = "Input Parameters";
            this.khInputParameters.Values.Description = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.khInputParameters.Values.Heading = "Input Parameters";
            this.khInputParameters.Values.Image = null;
            // 
            // kpnlOutput
            // 
            this.kpnlOutput.Controls.Add(this.tlpOutputMappings);
            this.kpnlOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kpnlOutput.Location = new System.Drawing.Point(3, 110);
            this.kpnlOutput.Name = "kpnlOutput";
            this.kpnlOutput.Size = new System.Drawing.Size(778, 47);
            this.kpnlOutput.TabIndex = 8;
            // 
            // tlpOutputMappings
            // 
            this.tlpOutputMappings.ColumnCount = 1;
            this.tlpOutputMappings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOutputMappings.Controls.Add(this.gdbgOutputSettings, 0, 2);
            this.tlpOutputMappings.Controls.Add(this.khOuputMappings, 0, 0);
            this.tlpOutputMappings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOutputMappings.Location = new System.Drawing.Point(0, 0);
            this.tlpOutputMappings.Name = "tlpOutputMappings";
            this.tlpOutputMappings.RowCount = 3;
            this.tlpOutputMappings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpOutputMappings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOutputMappings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOutputMappings.Size = new System.Drawing.Size(778, 47);
            this.tlpOutputMappings.TabIndex = 0;
            // 
            // gdbgOutputSettings
            // 
            this.gdbgOutputSettings.AllowDragSelectedCols = true;
            this.gdbgOutputSettings.AllowResizeToFit = false;
            this.gdbgOutputSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gdbgOutputSettings.DefaultColWidth = 300;
            this.gdbgOutputSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdbgOutputSettings.EnableAddNew = false;
            this.gdbgOutputSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gdbgOutputSettings.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
            this.gbcOutParam,
            this.gbcMapping});
            this.gdbgOutputSettings.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Blue;
            this.gdbgOutputSettings.Location = new System.Drawing.Point(3, 35);
            this.gdbgOutputSettings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gdbgOutputSettings.Name = "gdbgOutputSettings";
            this.gdbgOutputSettings.OptimizeInsertRemoveCells = true;
            this.gdbgOutputSettings.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
            this.gdbgOutputSettings.ShowDisabledGridAsGray = true;
            this.gdbgOutputSettings.Size = new System.Drawing.Size(772, 9);
            this.gdbgOutputSettings.SmartSizeBox = false;
            this.gdbgOutputSettings.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
            this.gdbgOutputSettings.TabIndex = 0;
            gridStyleInfo2.Font.Bold = false;
            gridStyleInfo2.Font.Facename = "Microsoft Sans Serif";
            gridStyleInfo2.Font.Italic = false;
            gridStyleInfo2.Font.Size = 8.25F;
            gridStyleInfo2.Font.Strikeout = false;
            gridStyleInfo2.Font.Underline = false;
            this.gdbgOutputSettings.TableStyle = gridStyleInfo2;
            this.gdbgOutputSettings.Text = "gridDataBoundGrid1";
            this.gdbgOutputSettings.ThemesEnabled = true;
            this.gdbgOutputSettings.TransparentBackground = true;
            this.gdbgOutputSettings.UseListChangedEvent = true;
            this.gdbgOutputSettings.UseRightToLeftCompatibleTextBox = true;
            // 
            // gbcOutParam
            // 
            this.gbcOutParam.HeaderText = "Output";
            this.gbcOutParam.MappingName = "Output";
            this.gbcOutParam.ReadOnly = true;
            this.gbcOutParam.StyleInfo.AllowEnter = true;
            this.gbcOutParam.StyleInfo.CellType = "Static";
            this.gbcOutParam.StyleInfo.CellValueType = typeof(string);
            this.gbcOutParam.StyleInfo.DataSource = this.bsOutputSource;
            this.gbcOutParam.StyleInfo.DisplayMember = "Key";
            this.gbcOutParam.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
            this.gbcOutParam.StyleInfo.ValueMember = "Value";
            // 
            // gbcMapping
            // 
            this.gbcMapping.HeaderText = "Mapping";
            this.gbcMapping.MappingName = "Mapping";
            this.gbcMapping.StyleInfo.AllowEnter = true;
            this.gbcMapping.StyleInfo.CellType = "ComboBox";
            this.gbcMapping.StyleInfo.CellValueType = typeof(string);
            this.gbcMapping.StyleInfo.DataSource = this.bsCallVariableCustomOnly;
            this.gbcMapping.StyleInfo.DisplayMember = "Key";
            this.gbcMapping.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
            this.gbcMapping.StyleInfo.ValueMember = "Value";
            // 
            // khOuputMappings
            // 
            this.khOuputMappings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khOuputMappings.Location = new System.Drawing.Point(3, 3);
            this.khOuputMappings.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.khOuputMappings.Name = "khOuputMappings";
            this.khOuputMappings.Size = new System.Drawing.Size(772, 32);
            this.khOuputMappings.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.khOuputMappings.TabIndex = 4;
            this.khOuputMappings.Text = "Output Mappings";
            this.khOuputMappings.Values.Description = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.khOuputMappings.Values.Heading = "Output Mappings";
            this.khOuputMappings.Values.Image = null;
            // 
            // kpnlCommandPreview
            // 
            this.kpnlCommandPreview.AutoSize = true;
            this.kpnlCommandPreview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.kpnlCommandPreview.Controls.Add(this.tlpTesting);
            this.kpnlCommandPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kpnlCommandPreview.Location = new System.Drawing.Point(3, 53);
            this.kpnlCommandPreview.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.kpnlCommandPreview.Name = "kpnlCommandPreview";
            this.kpnlCommandPreview.Size = new System.Drawing.Size(778, 54);
            this.kpnlCommandPreview.TabIndex = 8;
            // 
            // tlpTesting
            // 
            this.tlpTesting.AutoSize = true;
            this.tlpTesting.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpTesting.BackColor = System.Drawing.Color.Transparent;
            this.tlpTesting.ColumnCount = 2;
            this.tlpTesting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTesting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tlpTesting.Controls.Add(this.pbaExecuting, 0, 1);
            this.tlpTesting.Controls.Add(this.kbtnExecute, 1, 1);
            this.tlpTesting.Controls.Add(this.txtCommandSummary, 0, 0);
            this.tlpTesting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTesting.Location = new System.Drawing.Point(0, 0);
            this.tlpTesting.Name = "tlpTesting";
            this.tlpTesting.RowCount = 2;
            this.tlpTesting.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTesting.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTesting.Size = new System.Drawing.Size(778, 54);
            this.tlpTesting.TabIndex = 2;
            // 
            // pbaExecuting
            // 
            this.pbaExecuting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pbaExecuting.BackColor = System.Drawing.Color.White;
            this.pbaExecuting.BackGradientEndColor = System.Drawing.Color.White;
            this.pbaExecuting.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.pbaExecuting.BackMultipleColors = new System.Drawing.Color[0];
            this.pbaExecuting.BackSegments = false;
            this.pbaExecuting.BackTubeEndColor = System.Drawing.Color.White;
            this.pbaExecuting.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.pbaExecuting.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.pbaExecuting.BorderColor = System.Drawing.Color.Black;
            this.pbaExecuting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pbaExecuting.CustomText = null;
            this.pbaExecuting.CustomWaitingRender = false;
            this.pbaExecuting.FontColor = System.Drawing.Color.White;
            this.pbaExecuting.ForegroundImage = null;
            this.pbaExecuting.GradientEndColor = System.Drawing.Color.Green;
            this.pbaExecuting.GradientStartColor = System.Drawing.Color.White;
            this.pbaExecuting.Location = new System.Drawing.Point(3, 35);
            this.pbaExecuting.MultipleColors = new System.Drawing.Color[0];
            this.pbaExecuting.Name = "pbaExecuting";
            this.pbaExecuting.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.WaitingGradient;
            this.pbaExecuting.SegmentWidth = 12;
            this.pbaExecuting.Size = new System.Drawing.Size(664, 10);
            this.pbaExecuting.TabIndex = 1;
            this.pbaExecuting.Text = "progressBarAdv1";
            this.pbaExecuting.TextVisible = false;
            this.pbaExecuting.ThemesEnabled = false;
            this.pbaExecuting.TubeEndColor = System.Drawing.Color.Black;
            this.pbaExecuting.TubeStartColor = System.Drawing.Color.Red;
            this.pbaExecuting.Visible = false;
            this.pbaExecuting.WaitingGradientEnabled = true;
            this.pbaExecuting.WaitingGradientInterval = 20;
            this.pbaExecuting.WaitingGradientWidth = 600;
            // 
            // kbtnExecute
            // 
            this.kbtnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtnExecute.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.kbtnExecute.Location = new System.Drawing.Point(673, 29);
            this.kbtnExecute.Name = "kbtnExecute";
            this.kbtnExecute.Size = new System.Drawing.Size(102, 22);
            this.kbtnExecute.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kbtnExecute.TabIndex = 1;
            this.kbtnExecute.Text = "Execute";
            this.kbtnExecute.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.kbtnExecute.Values.Image = global::jaltaRen.Ivr.Workflow.Activities.MyResource.media_play_green;
            this.kbtnExecute.Values.ImageStates.ImageCheckedNormal = null;
            this.kbtnExecute.Values.ImageStates.ImageCheckedPressed = null;
            this.kbtnExecute.Values.ImageStates.ImageCheckedTracking = null;
            this.kbtnExecute.Values.Text = "Execute";
            this.kbtnExecute.Click += new System.EventHandler(this.RunTest_Click);
            // 
            // txtCommandSummary
            // 
            this.tlpTesting.SetColumnSpan(this.txtCommandSummary, 2);
            this.txtCommandSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtCommandSummary.Location = new System.Drawing.Point(3, 3);
            this.txtCommandSummary.Name = "txtCommandSummary";
            this.txtCommandSummary.ReadOnly = true;
            this.txtCommandSummary.Size = new System.Drawing.Size(772, 20);
            this.txtCommandSummary.TabIndex = 2;
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.khgProcessSettings, 0, 0);
            this.tlpMain.Controls.Add(this.tlpIOSettings, 0, 1);
            this.tlpMain.Controls.Add(this.tlpInstFormButtons, 0, 3);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpMain.Size = new System.Drawing.Size(784, 562);
            this.tlpMain.TabIndex = 4;
            // 
            // tlpInstFormButtons
            // 
            this.tlpInstFormButtons.ColumnCount = 3;
            this.tlpInstFormButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInstFormButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpInstFormButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpInstFormButtons.Controls.Add(this.kbtnCancel, 2, 0);
            this.tlpInstFormButtons.Controls.Add(this.kbtnOK, 1, 0);
            this.tlpInstFormButtons.Location = new System.Drawing.Point(0, 523);
            this.tlpInstFormButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tlpInstFormButtons.Name = "tlpInstFormButtons";
            this.tlpInstFormButtons.RowCount = 1;
            this.tlpInstFormButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInstFormButtons.Size = new System.Drawing.Size(784, 31);
            this.tlpInstFormButtons.TabIndex = 4;
            // 
            // kbtnCancel
            // 
            this.kbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.kbtnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kbtnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.kbtnCancel.Location = new System.Drawing.Point(687, 3);
            this.kbtnCancel.Name = "kbtnCancel";
            this.kbtnCancel.Size = new System.Drawing.Size(94, 25);
            this.kbtnCancel.TabIndex = 2;
            this.kbtnCancel.Text = "Cancel";
            this.kbtnCancel.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.kbtnCancel.Values.Image = null;
            this.kbtnCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.kbtnCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.kbtnCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.kbtnCancel.Values.Text = "Cancel";
            // 
            // kbtnOK
            // 
            this.kbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.kbtnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kbtnOK.Enabled = false;
            this.kbtnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.kbtnOK.Location = new System.Drawing.Point(587, 3);
            this.kbtnOK.Name = "kbtnOK";
            this.kbtnOK.Size = new System.Drawing.Size(94, 25);
            this.kbtnOK.TabIndex = 1;
            this.kbtnOK.Text = "OK";
            this.kbtnOK.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.kbtnOK.Values.Image = null;
            this.kbtnOK.Values.ImageStates.ImageCheckedNormal = null;
            this.kbtnOK.Values.ImageStates.ImageCheckedPressed = null;
            this.kbtnOK.Values.ImageStates.ImageCheckedTracking = null;
            this.kbtnOK.Values.Text = "OK";
            this.kbtnOK.Click += new System.EventHandler(this.kbtnOK_Click);
            // 
            // bwRunTest
            // 
            this.bwRunTest.WorkerSupportsCancellation = true;
            this.bwRunTest.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRunTest_DoWork);
            this.bwRunTest.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRunTest_RunWorkerCompleted);
            // 
            // bwWebServiceScanner
            // 
            this.bwWebServiceScanner.WorkerSupportsCancellation = true;
            this.bwWebServiceScanner.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwWebServiceScanner_DoWork);
            this.bwWebServiceScanner.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWebServiceScanner_RunWorkerCompleted);
            // 
            // kpnlMainBackground
            // 
            this.kpnlMainBackground.Controls.Add(this.tlpMain);
            this.kpnlMainBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kpnlMainBackground.Location = new System.Drawing.Point(0, 0);
            this.kpnlMainBackground.Name = "kpnlMainBackground";
            this.kpnlMainBackground.Size = new System.Drawing.Size(784, 562);
            this.kpnlMainBackground.TabIndex = 5;
            // 
            // ProcessSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.kpnlMainBackground);
            this.Name = "ProcessSetupForm";
            this.ShowIcon = false;
            this.khgProcessSettings.Panel.ResumeLayout(false);
            this.khgProcessSettings.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgProcessSettings)).EndInit();
            this.khgProcessSettings.ResumeLayout(false);
            this.tlpCRM_EntityName.ResumeLayout(false);
            this.tlpCRM_EntityName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblCRM_Entity)).EndInit();
            this.tlp_Password.ResumeLayout(false);
            this.tlp_Password.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klbl_Password)).EndInit();
            this.tlp_Username.ResumeLayout(false);
            this.tlp_Username.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klbl_Username)).EndInit();
            this.tlpCRM_Domain.ResumeLayout(false);
            this.tlpCRM_Domain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblCRM_Domain)).EndInit();
            this.tlpCRM_OrgName.ResumeLayout(false);
            this.tlpCRM_OrgName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblCRM_Org)).EndInit();
            this.tlpCRM_Version.ResumeLayout(false);
            this.tlpCRM_Version.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblCRM_Version)).EndInit();
            this.pnlCRM_Version.ResumeLayout(false);
            this.tlpCRM_URI.ResumeLayout(false);
            this.tlpCRM_URI.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblCRM_URI)).EndInit();
            this.tlpLoading.ResumeLayout(false);
            this.tlpLoading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbaScanning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.klblSettingsLoading)).EndInit();
            this.tlpWebServiceMethod.ResumeLayout(false);
            this.tlpWebServiceMethod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblWebMethod)).EndInit();
            this.tlpWebServiceType.ResumeLayout(false);
            this.tlpWebServiceType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.klblWebServiceType)).EndInit();
            this.tlpWebServiceURI.ResumeLayout(false);
            this.tlpWebServiceURI.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kbtnWebService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.klblURL)).EndInit();
            this.tlpProcessTarget.ResumeLayout(false);
            this.tlpProcessTarget.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kbtnGetTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.klblPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsParameterSource)).EndInit();
            this.tlpIOSettings.ResumeLayout(false);
            this.tlpIOSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpnlInput)).EndInit();
            this.kpnlInput.ResumeLayout(false);
            this.tlpInputParams.ResumeLayout(false);
            this.tlpInputParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdbgParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCallVariableSource)).EndInit();
            this.tsxInput.ResumeLayout(false);
            this.tsxInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khInputParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpnlOutput)).EndInit();
            this.kpnlOutput.ResumeLayout(false);
            this.tlpOutputMappings.ResumeLayout(false);
            this.tlpOutputMappings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdbgOutputSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOutputSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.khOuputMappings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpnlCommandPreview)).EndInit();
            this.kpnlCommandPreview.ResumeLayout(false);
            this.kpnlCommandPreview.PerformLayout();
            this.tlpTesting.ResumeLayout(false);
            this.tlpTesting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbaExecuting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kbtnExecute)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpInstFormButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kbtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kbtnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpnlMainBackground)).EndInit();
            this.kpnlMainBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsCallVariableCustomOnly)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tlpIOSettings;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpInstFormButtons;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnCancel;
        private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid gdbgParameters;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn gbcParam;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn gbcValue;
        private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid gdbgOutputSettings;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn gbcOutParam;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn gbcMapping;
        private System.Windows.Forms.BindingSource bsCallVariableSource;
        private System.Windows.Forms.BindingSource bsParameterSource;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader khInputParameters;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader khOuputMappings;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx tsxInput;
        private System.Windows.Forms.ToolStripButton tsbInputAdd;
        private System.Windows.Forms.ToolStripButton tsbInputDelete;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klblWebMethod;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kpnlInput;
        private System.Windows.Forms.TableLayoutPanel tlpInputParams;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kpnlOutput;
        private System.Windows.Forms.TableLayoutPanel tlpOutputMappings;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kpnlCommandPreview;
        private System.Windows.Forms.TableLayoutPanel tlpTesting;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn gbcTestValue;
        private System.ComponentModel.BackgroundWorker bwRunTest;
        private System.Windows.Forms.BindingSource bsOutputSource;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup khgProcessSettings;
        private System.Windows.Forms.TextBox txtTarget;
        private System.Windows.Forms.TableLayoutPanel tlpProcessTarget;
        private System.Windows.Forms.ComboBox cmbWebMethod;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klblSettingsLoading;
        private System.ComponentModel.BackgroundWorker bwWebServiceScanner;
        private System.Windows.Forms.TextBox txtWebServiceURI;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnWebService;
        private System.Windows.Forms.TableLayoutPanel tlpWebServiceMethod;
        private System.Windows.Forms.TableLayoutPanel tlpWebServiceURI;
        private System.Windows.Forms.TableLayoutPanel tlpLoading;
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv pbaExecuting;
        private System.Windows.Forms.TextBox txtCommandSummary;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnExecute;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kpnlMainBackground;
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv pbaScanning;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klblURL;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klblPath;
        private System.Windows.Forms.TableLayoutPanel tlpCRM_EntityName;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klblCRM_Entity;
        private System.Windows.Forms.ComboBox cmbEntityName;
        private System.Windows.Forms.TableLayoutPanel tlpCRM_OrgName;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klblCRM_Org;
        private System.Windows.Forms.TextBox txtCRM_Org;
        private System.Windows.Forms.TableLayoutPanel tlpCRM_URI;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klblCRM_URI;
        private System.Windows.Forms.TextBox txtCRMURI;
        private System.Windows.Forms.TableLayoutPanel tlp_Password;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klbl_Password;
        private System.Windows.Forms.TextBox txt_Password;
        private System.Windows.Forms.TableLayoutPanel tlp_Username;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klbl_Username;
        private System.Windows.Forms.TextBox txt_Username;
        private System.Windows.Forms.TableLayoutPanel tlpCRM_Domain;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klblCRM_Domain;
        private System.Windows.Forms.TextBox txtCRM_Domain;
        private System.Windows.Forms.TableLayoutPanel tlpCRM_Version;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klblCRM_Version;
        private System.Windows.Forms.Panel pnlCRM_Version;
        private System.Windows.Forms.Panel pnlCRM2011_ServerType;
        private System.Windows.Forms.ComboBox cmbCRM_Version;
        private System.Windows.Forms.TableLayoutPanel tlpWebServiceType;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel klblWebServiceType;
        private System.Windows.Forms.ComboBox cmbWebServiceType;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnGetTarget;
        private System.Windows.Forms.BindingSource bsCallVariableCustomOnly;
    }
}
