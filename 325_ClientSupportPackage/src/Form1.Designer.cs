namespace ClientSupportPackage
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.wizControl = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.wizContainer = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.wizPage1 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.lblWelcomeClickNext = new System.Windows.Forms.Label();
            this.lblWelcomeDescription = new System.Windows.Forms.Label();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.picBanner = new System.Windows.Forms.PictureBox();
            this.wizPageSelectPacakgeOptions = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.pnlPackageOptions = new System.Windows.Forms.Panel();
            this.lblPackageOptionsDescription = new System.Windows.Forms.Label();
            this.lblPackageOptionsTitle = new System.Windows.Forms.Label();
            this.lblSelectAvailableOptions = new System.Windows.Forms.Label();
            this.chkListBoxOptions = new System.Windows.Forms.CheckedListBox();
            this.lblAreYouAdmin = new System.Windows.Forms.Label();
            this.lblAdminStatus = new System.Windows.Forms.Label();
            this.picAdminStatus = new System.Windows.Forms.PictureBox();
            this.lblSelectPackageOptions = new System.Windows.Forms.Label();
            this.wizPageNotes = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnBrowseUserFiles = new System.Windows.Forms.Button();
            this.lstUserFiles = new System.Windows.Forms.ListBox();
            this.lblAddUserFiles = new System.Windows.Forms.Label();
            this.pnlAddNotes = new System.Windows.Forms.Panel();
            this.lblAddNotesDescription = new System.Windows.Forms.Label();
            this.lblAddNotesTitle = new System.Windows.Forms.Label();
            this.txtUserNotes = new System.Windows.Forms.TextBox();
            this.lblUserNotes = new System.Windows.Forms.Label();
            this.wizPageOutputOptions = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.pnlOutputOptions = new System.Windows.Forms.Panel();
            this.lblOutputOptionsDescription = new System.Windows.Forms.Label();
            this.lblOutputOptionsTitle = new System.Windows.Forms.Label();
            this.txtFTPFileName = new System.Windows.Forms.TextBox();
            this.chkFTP = new System.Windows.Forms.CheckBox();
            this.lblAskFTP = new System.Windows.Forms.Label();
            this.lblClickNextToCreatePackage = new System.Windows.Forms.Label();
            this.picExistingFileWarning = new System.Windows.Forms.PictureBox();
            this.lblExistingPackageWarning = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtPackageFolder = new System.Windows.Forms.TextBox();
            this.lblSelectPackageDirectory = new System.Windows.Forms.Label();
            this.wizPageCreatePackage = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.pnlCreatePackage = new System.Windows.Forms.Panel();
            this.lblCreatePackageDescription = new System.Windows.Forms.Label();
            this.lblCreatePackageTitle = new System.Windows.Forms.Label();
            this.Unknown = new System.Windows.Forms.Label();
            this.picUnknown = new System.Windows.Forms.PictureBox();
            this.lblProcessing = new System.Windows.Forms.Label();
            this.lblSkipped = new System.Windows.Forms.Label();
            this.lblFailed = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblPass = new System.Windows.Forms.Label();
            this.picProcessing = new System.Windows.Forms.PictureBox();
            this.picSkipped = new System.Windows.Forms.PictureBox();
            this.picFail = new System.Windows.Forms.PictureBox();
            this.picWarning = new System.Windows.Forms.PictureBox();
            this.picPass = new System.Windows.Forms.PictureBox();
            this.lstTasksProgress = new System.Windows.Forms.ListView();
            this.colImage = new System.Windows.Forms.ColumnHeader();
            this.colTaskName = new System.Windows.Forms.ColumnHeader();
            this.imgIcons = new System.Windows.Forms.ImageList(this.components);
            this.lblPackageBeingCreated = new System.Windows.Forms.Label();
            this.wizPageFinish = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.lblCompleteNextSteps = new System.Windows.Forms.Label();
            this.lnkViewLogFile = new System.Windows.Forms.LinkLabel();
            this.lbkOpenPackageFolder = new System.Windows.Forms.LinkLabel();
            this.lnkLaunchReport = new System.Windows.Forms.LinkLabel();
            this.lblPackageStateMsg = new System.Windows.Forms.Label();
            this.picPackageState = new System.Windows.Forms.PictureBox();
            this.lblPackageComplete = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.imgProjectImages = new System.Windows.Forms.ImageList(this.components);
            this.bgPackageCreator = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ofdUserFiles = new System.Windows.Forms.OpenFileDialog();
            this.fldBrwsePackageLocation = new System.Windows.Forms.FolderBrowserDialog();
            this.wizControl.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            this.wizContainer.SuspendLayout();
            this.wizPage1.SuspendLayout();
            this.wizPageSelectPacakgeOptions.SuspendLayout();
            this.pnlPackageOptions.SuspendLayout();
            this.wizPageNotes.SuspendLayout();
            this.pnlAddNotes.SuspendLayout();
            this.wizPageOutputOptions.SuspendLayout();
            this.pnlOutputOptions.SuspendLayout();
            this.wizPageCreatePackage.SuspendLayout();
            this.pnlCreatePackage.SuspendLayout();
            this.wizPageFinish.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizControl
            // 
            this.wizControl.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.wizControl.BackButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            this.wizControl.BackButton.Location = new System.Drawing.Point(295, 357);
            this.wizControl.BackButton.Name = "backButton";
            this.wizControl.BackButton.Text = "<< Back";
            this.wizControl.Banner = null;
            this.wizControl.BannerPanel = this.gradientPanel1;
            this.wizControl.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.wizControl.CancelButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            this.wizControl.CancelButton.Location = new System.Drawing.Point(455, 357);
            this.wizControl.CancelButton.Name = "cancelButton";
            this.wizControl.CancelButton.Text = "Cancel";
            this.wizControl.CancelButton.Click += new System.EventHandler(this.wizControl_CancelButton_Click);
            this.wizControl.Controls.Add(this.wizContainer);
            this.wizControl.Controls.Add(this.gradientPanel1);
            this.wizControl.Description = null;
            this.wizControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizControl.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.wizControl.FinishButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            this.wizControl.FinishButton.Enabled = false;
            this.wizControl.FinishButton.Location = new System.Drawing.Point(450, 357);
            this.wizControl.FinishButton.Name = "finishButton";
            this.wizControl.FinishButton.Text = "Finish";
            this.wizControl.FinishButton.Visible = false;
            this.wizControl.FinishButton.Click += new System.EventHandler(this.wizControl_FinishButton_Click);
            this.wizControl.GridBagLayout.ContainerControl = this.wizControl;
            this.wizControl.HelpButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            this.wizControl.HelpButton.Enabled = false;
            this.wizControl.HelpButton.Location = new System.Drawing.Point(450, 357);
            this.wizControl.HelpButton.Name = "helpButton";
            this.wizControl.HelpButton.Text = "Help";
            this.wizControl.HelpButton.Visible = false;
            this.wizControl.Location = new System.Drawing.Point(0, 0);
            this.wizControl.Name = "wizControl";
            this.wizControl.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.wizControl.NextButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            this.wizControl.NextButton.Location = new System.Drawing.Point(370, 357);
            this.wizControl.NextButton.Name = "nextButton";
            this.wizControl.NextButton.Text = "Next >>";
            this.wizControl.SelectedWizardPage = this.wizPageCreatePackage;
            this.wizControl.Size = new System.Drawing.Size(530, 385);
            this.wizControl.TabIndex = 0;
            this.wizControl.Title = null;
            this.wizControl.WizardPageContainer = this.wizContainer;
            this.wizControl.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
            this.wizPage1,
            this.wizPageSelectPacakgeOptions,
            this.wizPageNotes,
            this.wizPageOutputOptions,
            this.wizPageCreatePackage,
            this.wizPageFinish};
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.White;
            this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(530, 70);
            this.gradientPanel1.TabIndex = 12;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(562, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(170, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Create Client Support Package";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.Location = new System.Drawing.Point(20, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(228, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "The Client Support Package is being created...";
            // 
            // wizContainer
            // 
            this.wizContainer.Controls.Add(this.wizPage1);
            this.wizContainer.Controls.Add(this.wizPageSelectPacakgeOptions);
            this.wizContainer.Controls.Add(this.wizPageNotes);
            this.wizContainer.Controls.Add(this.wizPageOutputOptions);
            this.wizContainer.Controls.Add(this.wizPageCreatePackage);
            this.wizContainer.Controls.Add(this.wizPageFinish);
            this.wizContainer.Location = new System.Drawing.Point(0, 0);
            this.wizContainer.Name = "wizContainer";
            this.wizContainer.Size = new System.Drawing.Size(530, 344);
            this.wizContainer.TabIndex = 1;
            // 
            // wizPage1
            // 
            this.wizPage1.BackColor = System.Drawing.Color.White;
            this.wizPage1.BackEnabled = false;
            this.wizPage1.BackVisible = false;
            this.wizPage1.BorderColor = System.Drawing.Color.Black;
            this.wizPage1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizPage1.Controls.Add(this.lblWelcomeClickNext);
            this.wizPage1.Controls.Add(this.lblWelcomeDescription);
            this.wizPage1.Controls.Add(this.lblWelcome);
            this.wizPage1.Controls.Add(this.picBanner);
            this.wizPage1.Description = "Welcome to the jaltaRen Contact Center Solutions Client Support Package Wizard" +
                ".  Please select the tasks which you would like to perform from the list below.";
            this.wizPage1.FinishEnabled = false;
            this.wizPage1.FinishVisible = false;
            this.wizPage1.FullPage = true;
            this.wizPage1.HelpEnabled = false;
            this.wizPage1.HelpVisible = false;
            this.wizPage1.LayoutName = "Card1";
            this.wizPage1.Location = new System.Drawing.Point(0, 0);
            this.wizPage1.Name = "wizPage1";
            this.wizPage1.NextPage = this.wizPageSelectPacakgeOptions;
            this.wizPage1.PreviousPage = null;
            this.wizPage1.Size = new System.Drawing.Size(530, 344);
            this.wizPage1.TabIndex = 0;
            this.wizPage1.Title = "bla";
            // 
            // lblWelcomeClickNext
            // 
            this.lblWelcomeClickNext.AutoSize = true;
            this.lblWelcomeClickNext.Location = new System.Drawing.Point(13, 161);
            this.lblWelcomeClickNext.Name = "lblWelcomeClickNext";
            this.lblWelcomeClickNext.Size = new System.Drawing.Size(446, 13);
            this.lblWelcomeClickNext.TabIndex = 3;
            this.lblWelcomeClickNext.Text = "Please click the Next button below to take the first step in creating a Client Su" +
                "pport Package.";
            // 
            // lblWelcomeDescription
            // 
            this.lblWelcomeDescription.Location = new System.Drawing.Point(13, 115);
            this.lblWelcomeDescription.Name = "lblWelcomeDescription";
            this.lblWelcomeDescription.Size = new System.Drawing.Size(505, 31);
            this.lblWelcomeDescription.TabIndex = 2;
            this.lblWelcomeDescription.Text = "This tool is designed to capture critical logs and information about a client wor" +
                "kstation for use by jaltaRen and jaltaRen Customer Support Technicians.";
            // 
            // lblWelcome
            // 
            this.lblWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcome.Location = new System.Drawing.Point(12, 45);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(506, 57);
            this.lblWelcome.TabIndex = 1;
            this.lblWelcome.Text = "Welcome to the jaltaRen Contact Center Solutions Client Support Package Wizard" +
                "";
            // 
            // picBanner
            // 
            this.picBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.picBanner.Image = ((System.Drawing.Image)(resources.GetObject("picBanner.Image")));
            this.picBanner.Location = new System.Drawing.Point(0, 0);
            this.picBanner.Name = "picBanner";
            this.picBanner.Size = new System.Drawing.Size(530, 32);
            this.picBanner.TabIndex = 0;
            this.picBanner.TabStop = false;
            // 
            // wizPageSelectPacakgeOptions
            // 
            this.wizPageSelectPacakgeOptions.BorderColor = System.Drawing.Color.Black;
            this.wizPageSelectPacakgeOptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizPageSelectPacakgeOptions.Controls.Add(this.pnlPackageOptions);
            this.wizPageSelectPacakgeOptions.Controls.Add(this.lblSelectAvailableOptions);
            this.wizPageSelectPacakgeOptions.Controls.Add(this.chkListBoxOptions);
            this.wizPageSelectPacakgeOptions.Controls.Add(this.lblAreYouAdmin);
            this.wizPageSelectPacakgeOptions.Controls.Add(this.lblAdminStatus);
            this.wizPageSelectPacakgeOptions.Controls.Add(this.picAdminStatus);
            this.wizPageSelectPacakgeOptions.Controls.Add(this.lblSelectPackageOptions);
            this.wizPageSelectPacakgeOptions.Description = "Select Client Support Package options";
            this.wizPageSelectPacakgeOptions.FinishEnabled = false;
            this.wizPageSelectPacakgeOptions.FinishVisible = false;
            this.wizPageSelectPacakgeOptions.FullPage = true;
            this.wizPageSelectPacakgeOptions.HelpEnabled = false;
            this.wizPageSelectPacakgeOptions.HelpVisible = false;
            this.wizPageSelectPacakgeOptions.LayoutName = "Card2";
            this.wizPageSelectPacakgeOptions.Location = new System.Drawing.Point(0, 0);
            this.wizPageSelectPacakgeOptions.Name = "wizPageSelectPacakgeOptions";
            this.wizPageSelectPacakgeOptions.NextPage = this.wizPageNotes;
            this.wizPageSelectPacakgeOptions.PreviousPage = this.wizPage1;
            this.wizPageSelectPacakgeOptions.Size = new System.Drawing.Size(530, 344);
            this.wizPageSelectPacakgeOptions.TabIndex = 1;
            this.wizPageSelectPacakgeOptions.Title = "Client Support Package Options";
            // 
            // pnlPackageOptions
            // 
            this.pnlPackageOptions.BackColor = System.Drawing.Color.White;
            this.pnlPackageOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPackageOptions.Controls.Add(this.lblPackageOptionsDescription);
            this.pnlPackageOptions.Controls.Add(this.lblPackageOptionsTitle);
            this.pnlPackageOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPackageOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlPackageOptions.Name = "pnlPackageOptions";
            this.pnlPackageOptions.Size = new System.Drawing.Size(530, 66);
            this.pnlPackageOptions.TabIndex = 6;
            // 
            // lblPackageOptionsDescription
            // 
            this.lblPackageOptionsDescription.AutoSize = true;
            this.lblPackageOptionsDescription.Location = new System.Drawing.Point(22, 36);
            this.lblPackageOptionsDescription.Name = "lblPackageOptionsDescription";
            this.lblPackageOptionsDescription.Size = new System.Drawing.Size(189, 13);
            this.lblPackageOptionsDescription.TabIndex = 1;
            this.lblPackageOptionsDescription.Text = "Select Client Support Package options";
            // 
            // lblPackageOptionsTitle
            // 
            this.lblPackageOptionsTitle.AutoSize = true;
            this.lblPackageOptionsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPackageOptionsTitle.Location = new System.Drawing.Point(13, 13);
            this.lblPackageOptionsTitle.Name = "lblPackageOptionsTitle";
            this.lblPackageOptionsTitle.Size = new System.Drawing.Size(188, 13);
            this.lblPackageOptionsTitle.TabIndex = 0;
            this.lblPackageOptionsTitle.Text = "Client Support Package Options";
            // 
            // lblSelectAvailableOptions
            // 
            this.lblSelectAvailableOptions.AutoSize = true;
            this.lblSelectAvailableOptions.Location = new System.Drawing.Point(22, 210);
            this.lblSelectAvailableOptions.Name = "lblSelectAvailableOptions";
            this.lblSelectAvailableOptions.Size = new System.Drawing.Size(412, 13);
            this.lblSelectAvailableOptions.TabIndex = 5;
            this.lblSelectAvailableOptions.Text = "Please select the options you would like to be included in the Client Support Pa" +
                "ckage:";
            // 
            // chkListBoxOptions
            // 
            this.chkListBoxOptions.CheckOnClick = true;
            this.chkListBoxOptions.FormattingEnabled = true;
            this.chkListBoxOptions.Location = new System.Drawing.Point(22, 229);
            this.chkListBoxOptions.Name = "chkListBoxOptions";
            this.chkListBoxOptions.Size = new System.Drawing.Size(484, 109);
            this.chkListBoxOptions.TabIndex = 4;
            this.chkListBoxOptions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkListBoxOptions_ItemCheck);
            // 
            // lblAreYouAdmin
            // 
            this.lblAreYouAdmin.AutoSize = true;
            this.lblAreYouAdmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAreYouAdmin.Location = new System.Drawing.Point(22, 140);
            this.lblAreYouAdmin.Name = "lblAreYouAdmin";
            this.lblAreYouAdmin.Size = new System.Drawing.Size(373, 13);
            this.lblAreYouAdmin.TabIndex = 3;
            this.lblAreYouAdmin.Text = "Is your Windows account a local administrator on this computer?";
            // 
            // lblAdminStatus
            // 
            this.lblAdminStatus.Location = new System.Drawing.Point(60, 160);
            this.lblAdminStatus.Name = "lblAdminStatus";
            this.lblAdminStatus.Size = new System.Drawing.Size(458, 41);
            this.lblAdminStatus.TabIndex = 2;
            this.lblAdminStatus.Text = "<admin_statusMessage>";
            // 
            // picAdminStatus
            // 
            this.picAdminStatus.Location = new System.Drawing.Point(22, 160);
            this.picAdminStatus.Name = "picAdminStatus";
            this.picAdminStatus.Size = new System.Drawing.Size(32, 32);
            this.picAdminStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picAdminStatus.TabIndex = 1;
            this.picAdminStatus.TabStop = false;
            // 
            // lblSelectPackageOptions
            // 
            this.lblSelectPackageOptions.Location = new System.Drawing.Point(22, 85);
            this.lblSelectPackageOptions.Name = "lblSelectPackageOptions";
            this.lblSelectPackageOptions.Size = new System.Drawing.Size(496, 45);
            this.lblSelectPackageOptions.TabIndex = 0;
            this.lblSelectPackageOptions.Text = resources.GetString("lblSelectPackageOptions.Text");
            // 
            // wizPageNotes
            // 
            this.wizPageNotes.BorderColor = System.Drawing.Color.Black;
            this.wizPageNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizPageNotes.Controls.Add(this.btnClear);
            this.wizPageNotes.Controls.Add(this.btnDelete);
            this.wizPageNotes.Controls.Add(this.btnBrowseUserFiles);
            this.wizPageNotes.Controls.Add(this.lstUserFiles);
            this.wizPageNotes.Controls.Add(this.lblAddUserFiles);
            this.wizPageNotes.Controls.Add(this.pnlAddNotes);
            this.wizPageNotes.Controls.Add(this.txtUserNotes);
            this.wizPageNotes.Controls.Add(this.lblUserNotes);
            this.wizPageNotes.Description = "Add notes for use by the customer support technician";
            this.wizPageNotes.FinishEnabled = false;
            this.wizPageNotes.FinishVisible = false;
            this.wizPageNotes.FullPage = true;
            this.wizPageNotes.HelpEnabled = false;
            this.wizPageNotes.HelpVisible = false;
            this.wizPageNotes.LayoutName = "Card3";
            this.wizPageNotes.Location = new System.Drawing.Point(0, 0);
            this.wizPageNotes.Name = "wizPageNotes";
            this.wizPageNotes.NextPage = this.wizPageOutputOptions;
            this.wizPageNotes.PreviousPage = this.wizPageSelectPacakgeOptions;
            this.wizPageNotes.Size = new System.Drawing.Size(530, 344);
            this.wizPageNotes.TabIndex = 2;
            this.wizPageNotes.Title = "Add Notes";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(432, 289);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 12;
            this.btnClear.Text = "&Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(432, 260);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnBrowseUserFiles
            // 
            this.btnBrowseUserFiles.Location = new System.Drawing.Point(432, 231);
            this.btnBrowseUserFiles.Name = "btnBrowseUserFiles";
            this.btnBrowseUserFiles.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseUserFiles.TabIndex = 10;
            this.btnBrowseUserFiles.Text = "&Browse...";
            this.btnBrowseUserFiles.UseVisualStyleBackColor = true;
            this.btnBrowseUserFiles.Click += new System.EventHandler(this.btnBrowseUserFiles_Click);
            // 
            // lstUserFiles
            // 
            this.lstUserFiles.FormattingEnabled = true;
            this.lstUserFiles.Location = new System.Drawing.Point(26, 231);
            this.lstUserFiles.Name = "lstUserFiles";
            this.lstUserFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstUserFiles.Size = new System.Drawing.Size(400, 108);
            this.lstUserFiles.TabIndex = 9;
            // 
            // lblAddUserFiles
            // 
            this.lblAddUserFiles.AutoSize = true;
            this.lblAddUserFiles.Location = new System.Drawing.Point(23, 214);
            this.lblAddUserFiles.Name = "lblAddUserFiles";
            this.lblAddUserFiles.Size = new System.Drawing.Size(423, 13);
            this.lblAddUserFiles.TabIndex = 8;
            this.lblAddUserFiles.Text = "Select any additional files which you would like to include in the Client Suppor" +
                "t Package.";
            // 
            // pnlAddNotes
            // 
            this.pnlAddNotes.BackColor = System.Drawing.Color.White;
            this.pnlAddNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddNotes.Controls.Add(this.lblAddNotesDescription);
            this.pnlAddNotes.Controls.Add(this.lblAddNotesTitle);
            this.pnlAddNotes.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAddNotes.Location = new System.Drawing.Point(0, 0);
            this.pnlAddNotes.Name = "pnlAddNotes";
            this.pnlAddNotes.Size = new System.Drawing.Size(530, 66);
            this.pnlAddNotes.TabIndex = 7;
            // 
            // lblAddNotesDescription
            // 
            this.lblAddNotesDescription.AutoSize = true;
            this.lblAddNotesDescription.Location = new System.Drawing.Point(22, 36);
            this.lblAddNotesDescription.Name = "lblAddNotesDescription";
            this.lblAddNotesDescription.Size = new System.Drawing.Size(348, 13);
            this.lblAddNotesDescription.TabIndex = 1;
            this.lblAddNotesDescription.Text = "Add notes and additional files for use by the customer support technician";
            // 
            // lblAddNotesTitle
            // 
            this.lblAddNotesTitle.AutoSize = true;
            this.lblAddNotesTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddNotesTitle.Location = new System.Drawing.Point(13, 13);
            this.lblAddNotesTitle.Name = "lblAddNotesTitle";
            this.lblAddNotesTitle.Size = new System.Drawing.Size(121, 13);
            this.lblAddNotesTitle.TabIndex = 0;
            this.lblAddNotesTitle.Text = "Add Notes and Files";
            // 
            // txtUserNotes
            // 
            this.txtUserNotes.Location = new System.Drawing.Point(26, 121);
            this.txtUserNotes.MaxLength = 500;
            this.txtUserNotes.Multiline = true;
            this.txtUserNotes.Name = "txtUserNotes";
            this.txtUserNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtUserNotes.Size = new System.Drawing.Size(475, 81);
            this.txtUserNotes.TabIndex = 1;
            // 
            // lblUserNotes
            // 
            this.lblUserNotes.Location = new System.Drawing.Point(23, 83);
            this.lblUserNotes.Name = "lblUserNotes";
            this.lblUserNotes.Size = new System.Drawing.Size(478, 35);
            this.lblUserNotes.TabIndex = 0;
            this.lblUserNotes.Text = "Please add any notes or contact information which you feel will be beneficial to " +
                "the customer support technician working on this case.  The maximum allowed chara" +
                "cters is 500.";
            // 
            // wizPageOutputOptions
            // 
            this.wizPageOutputOptions.BorderColor = System.Drawing.Color.Black;
            this.wizPageOutputOptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizPageOutputOptions.Controls.Add(this.pnlOutputOptions);
            this.wizPageOutputOptions.Controls.Add(this.txtFTPFileName);
            this.wizPageOutputOptions.Controls.Add(this.chkFTP);
            this.wizPageOutputOptions.Controls.Add(this.lblAskFTP);
            this.wizPageOutputOptions.Controls.Add(this.lblClickNextToCreatePackage);
            this.wizPageOutputOptions.Controls.Add(this.picExistingFileWarning);
            this.wizPageOutputOptions.Controls.Add(this.lblExistingPackageWarning);
            this.wizPageOutputOptions.Controls.Add(this.btnBrowse);
            this.wizPageOutputOptions.Controls.Add(this.txtPackageFolder);
            this.wizPageOutputOptions.Controls.Add(this.lblSelectPackageDirectory);
            this.wizPageOutputOptions.Description = "Select Output Options for the Client Support Pacakge";
            this.wizPageOutputOptions.FinishEnabled = false;
            this.wizPageOutputOptions.FinishVisible = false;
            this.wizPageOutputOptions.FullPage = true;
            this.wizPageOutputOptions.HelpEnabled = false;
            this.wizPageOutputOptions.HelpVisible = false;
            this.wizPageOutputOptions.LayoutName = "Card4";
            this.wizPageOutputOptions.Location = new System.Drawing.Point(0, 0);
            this.wizPageOutputOptions.Name = "wizPageOutputOptions";
            this.wizPageOutputOptions.NextPage = this.wizPageCreatePackage;
            this.wizPageOutputOptions.PreviousPage = this.wizPageNotes;
            this.wizPageOutputOptions.Size = new System.Drawing.Size(530, 344);
            this.wizPageOutputOptions.TabIndex = 2;
            this.wizPageOutputOptions.Title = "Select Output Options";
            // 
            // pnlOutputOptions
            // 
            this.pnlOutputOptions.BackColor = System.Drawing.Color.White;
            this.pnlOutputOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlOutputOptions.Controls.Add(this.lblOutputOptionsDescription);
            this.pnlOutputOptions.Controls.Add(this.lblOutputOptionsTitle);
            this.pnlOutputOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOutputOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlOutputOptions.Name = "pnlOutputOptions";
            this.pnlOutputOptions.Size = new System.Drawing.Size(530, 66);
            this.pnlOutputOptions.TabIndex = 9;
            // 
            // lblOutputOptionsDescription
            // 
            this.lblOutputOptionsDescription.AutoSize = true;
            this.lblOutputOptionsDescription.Location = new System.Drawing.Point(22, 36);
            this.lblOutputOptionsDescription.Name = "lblOutputOptionsDescription";
            this.lblOutputOptionsDescription.Size = new System.Drawing.Size(259, 13);
            this.lblOutputOptionsDescription.TabIndex = 1;
            this.lblOutputOptionsDescription.Text = "Select Output Options for the Client Support Pacakge";
            // 
            // lblOutputOptionsTitle
            // 
            this.lblOutputOptionsTitle.AutoSize = true;
            this.lblOutputOptionsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutputOptionsTitle.Location = new System.Drawing.Point(13, 13);
            this.lblOutputOptionsTitle.Name = "lblOutputOptionsTitle";
            this.lblOutputOptionsTitle.Size = new System.Drawing.Size(132, 13);
            this.lblOutputOptionsTitle.TabIndex = 0;
            this.lblOutputOptionsTitle.Text = "Select Output Options";
            // 
            // txtFTPFileName
            // 
            this.txtFTPFileName.Enabled = false;
            this.txtFTPFileName.Location = new System.Drawing.Point(83, 281);
            this.txtFTPFileName.Name = "txtFTPFileName";
            this.txtFTPFileName.ReadOnly = true;
            this.txtFTPFileName.Size = new System.Drawing.Size(373, 20);
            this.txtFTPFileName.TabIndex = 8;
            // 
            // chkFTP
            // 
            this.chkFTP.Checked = true;
            this.chkFTP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFTP.Location = new System.Drawing.Point(83, 227);
            this.chkFTP.Name = "chkFTP";
            this.chkFTP.Size = new System.Drawing.Size(373, 48);
            this.chkFTP.TabIndex = 7;
            this.chkFTP.Text = "Yes, try to send the package to jaltaRen using FTP.  For your reference, the C" +
                "lient Support Package will be saved on the FTP server with the filename below:";
            this.chkFTP.UseVisualStyleBackColor = true;
            this.chkFTP.CheckedChanged += new System.EventHandler(this.chkFTP_CheckedChanged);
            // 
            // lblAskFTP
            // 
            this.lblAskFTP.Location = new System.Drawing.Point(25, 173);
            this.lblAskFTP.Name = "lblAskFTP";
            this.lblAskFTP.Size = new System.Drawing.Size(436, 41);
            this.lblAskFTP.TabIndex = 6;
            this.lblAskFTP.Text = "Would you like to upload the Client Support Package to jaltaRen?  Note, the Fi" +
                "le Transfer Protocol (FTP) is used to upload the file, the operation will fail i" +
                "f this computer is unable to use FTP.";
            // 
            // lblClickNextToCreatePackage
            // 
            this.lblClickNextToCreatePackage.AutoSize = true;
            this.lblClickNextToCreatePackage.Location = new System.Drawing.Point(25, 313);
            this.lblClickNextToCreatePackage.Name = "lblClickNextToCreatePackage";
            this.lblClickNextToCreatePackage.Size = new System.Drawing.Size(233, 13);
            this.lblClickNextToCreatePackage.TabIndex = 5;
            this.lblClickNextToCreatePackage.Text = "Click Next to create the Client Support Package";
            // 
            // picExistingFileWarning
            // 
            this.picExistingFileWarning.Image = ((System.Drawing.Image)(resources.GetObject("picExistingFileWarning.Image")));
            this.picExistingFileWarning.Location = new System.Drawing.Point(50, 123);
            this.picExistingFileWarning.Name = "picExistingFileWarning";
            this.picExistingFileWarning.Size = new System.Drawing.Size(24, 24);
            this.picExistingFileWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExistingFileWarning.TabIndex = 4;
            this.picExistingFileWarning.TabStop = false;
            // 
            // lblExistingPackageWarning
            // 
            this.lblExistingPackageWarning.Location = new System.Drawing.Point(80, 124);
            this.lblExistingPackageWarning.Name = "lblExistingPackageWarning";
            this.lblExistingPackageWarning.Size = new System.Drawing.Size(376, 35);
            this.lblExistingPackageWarning.TabIndex = 3;
            this.lblExistingPackageWarning.Text = "Warning: If a previous Client Support Package file exists in this folder, then it" +
                " will deleted when the new package is created.";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(462, 95);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(29, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtPackageFolder
            // 
            this.txtPackageFolder.Location = new System.Drawing.Point(25, 97);
            this.txtPackageFolder.Name = "txtPackageFolder";
            this.txtPackageFolder.ReadOnly = true;
            this.txtPackageFolder.Size = new System.Drawing.Size(431, 20);
            this.txtPackageFolder.TabIndex = 1;
            // 
            // lblSelectPackageDirectory
            // 
            this.lblSelectPackageDirectory.AutoSize = true;
            this.lblSelectPackageDirectory.Location = new System.Drawing.Point(22, 80);
            this.lblSelectPackageDirectory.Name = "lblSelectPackageDirectory";
            this.lblSelectPackageDirectory.Size = new System.Drawing.Size(394, 13);
            this.lblSelectPackageDirectory.TabIndex = 0;
            this.lblSelectPackageDirectory.Text = "Please select the folder where you would like the Client Support Package created" +
                ":";
            // 
            // wizPageCreatePackage
            // 
            this.wizPageCreatePackage.BackEnabled = false;
            this.wizPageCreatePackage.BorderColor = System.Drawing.Color.Black;
            this.wizPageCreatePackage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizPageCreatePackage.Controls.Add(this.pnlCreatePackage);
            this.wizPageCreatePackage.Controls.Add(this.Unknown);
            this.wizPageCreatePackage.Controls.Add(this.picUnknown);
            this.wizPageCreatePackage.Controls.Add(this.lblProcessing);
            this.wizPageCreatePackage.Controls.Add(this.lblSkipped);
            this.wizPageCreatePackage.Controls.Add(this.lblFailed);
            this.wizPageCreatePackage.Controls.Add(this.lblWarning);
            this.wizPageCreatePackage.Controls.Add(this.lblPass);
            this.wizPageCreatePackage.Controls.Add(this.picProcessing);
            this.wizPageCreatePackage.Controls.Add(this.picSkipped);
            this.wizPageCreatePackage.Controls.Add(this.picFail);
            this.wizPageCreatePackage.Controls.Add(this.picWarning);
            this.wizPageCreatePackage.Controls.Add(this.picPass);
            this.wizPageCreatePackage.Controls.Add(this.lstTasksProgress);
            this.wizPageCreatePackage.Controls.Add(this.lblPackageBeingCreated);
            this.wizPageCreatePackage.Description = "The Client Support Package is being created...";
            this.wizPageCreatePackage.FinishEnabled = false;
            this.wizPageCreatePackage.FinishVisible = false;
            this.wizPageCreatePackage.FullPage = true;
            this.wizPageCreatePackage.HelpEnabled = false;
            this.wizPageCreatePackage.HelpVisible = false;
            this.wizPageCreatePackage.LayoutName = "Card5";
            this.wizPageCreatePackage.Location = new System.Drawing.Point(0, 0);
            this.wizPageCreatePackage.Name = "wizPageCreatePackage";
            this.wizPageCreatePackage.NextEnabled = false;
            this.wizPageCreatePackage.NextPage = this.wizPageFinish;
            this.wizPageCreatePackage.PreviousPage = this.wizPageOutputOptions;
            this.wizPageCreatePackage.Size = new System.Drawing.Size(530, 344);
            this.wizPageCreatePackage.TabIndex = 3;
            this.wizPageCreatePackage.Title = "Create Client Support Package";
            this.wizPageCreatePackage.PageLoad += new System.EventHandler(this.wizPageCreatePackage_PageLoad);
            // 
            // pnlCreatePackage
            // 
            this.pnlCreatePackage.BackColor = System.Drawing.Color.White;
            this.pnlCreatePackage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCreatePackage.Controls.Add(this.lblCreatePackageDescription);
            this.pnlCreatePackage.Controls.Add(this.lblCreatePackageTitle);
            this.pnlCreatePackage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCreatePackage.Location = new System.Drawing.Point(0, 0);
            this.pnlCreatePackage.Name = "pnlCreatePackage";
            this.pnlCreatePackage.Size = new System.Drawing.Size(530, 66);
            this.pnlCreatePackage.TabIndex = 14;
            // 
            // lblCreatePackageDescription
            // 
            this.lblCreatePackageDescription.AutoSize = true;
            this.lblCreatePackageDescription.Location = new System.Drawing.Point(22, 36);
            this.lblCreatePackageDescription.Name = "lblCreatePackageDescription";
            this.lblCreatePackageDescription.Size = new System.Drawing.Size(228, 13);
            this.lblCreatePackageDescription.TabIndex = 1;
            this.lblCreatePackageDescription.Text = "The Client Support Package is being created...";
            // 
            // lblCreatePackageTitle
            // 
            this.lblCreatePackageTitle.AutoSize = true;
            this.lblCreatePackageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreatePackageTitle.Location = new System.Drawing.Point(13, 13);
            this.lblCreatePackageTitle.Name = "lblCreatePackageTitle";
            this.lblCreatePackageTitle.Size = new System.Drawing.Size(182, 13);
            this.lblCreatePackageTitle.TabIndex = 0;
            this.lblCreatePackageTitle.Text = "Create Client Support Package";
            // 
            // Unknown
            // 
            this.Unknown.AutoSize = true;
            this.Unknown.Location = new System.Drawing.Point(384, 318);
            this.Unknown.Name = "Unknown";
            this.Unknown.Size = new System.Drawing.Size(53, 13);
            this.Unknown.TabIndex = 13;
            this.Unknown.Text = "Unknown";
            // 
            // picUnknown
            // 
            this.picUnknown.Image = ((System.Drawing.Image)(resources.GetObject("picUnknown.Image")));
            this.picUnknown.Location = new System.Drawing.Point(362, 316);
            this.picUnknown.Name = "picUnknown";
            this.picUnknown.Size = new System.Drawing.Size(16, 16);
            this.picUnknown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picUnknown.TabIndex = 12;
            this.picUnknown.TabStop = false;
            // 
            // lblProcessing
            // 
            this.lblProcessing.AutoSize = true;
            this.lblProcessing.Location = new System.Drawing.Point(384, 296);
            this.lblProcessing.Name = "lblProcessing";
            this.lblProcessing.Size = new System.Drawing.Size(59, 13);
            this.lblProcessing.TabIndex = 11;
            this.lblProcessing.Text = "Processing";
            // 
            // lblSkipped
            // 
            this.lblSkipped.AutoSize = true;
            this.lblSkipped.Location = new System.Drawing.Point(225, 318);
            this.lblSkipped.Name = "lblSkipped";
            this.lblSkipped.Size = new System.Drawing.Size(46, 13);
            this.lblSkipped.TabIndex = 10;
            this.lblSkipped.Text = "Skipped";
            // 
            // lblFailed
            // 
            this.lblFailed.AutoSize = true;
            this.lblFailed.Location = new System.Drawing.Point(225, 296);
            this.lblFailed.Name = "lblFailed";
            this.lblFailed.Size = new System.Drawing.Size(35, 13);
            this.lblFailed.TabIndex = 9;
            this.lblFailed.Text = "Failed";
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.Location = new System.Drawing.Point(47, 318);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(47, 13);
            this.lblWarning.TabIndex = 8;
            this.lblWarning.Text = "Warning";
            // 
            // lblPass
            // 
            this.lblPass.AutoSize = true;
            this.lblPass.Location = new System.Drawing.Point(47, 296);
            this.lblPass.Name = "lblPass";
            this.lblPass.Size = new System.Drawing.Size(42, 13);
            this.lblPass.TabIndex = 7;
            this.lblPass.Text = "Passed";
            // 
            // picProcessing
            // 
            this.picProcessing.Image = ((System.Drawing.Image)(resources.GetObject("picProcessing.Image")));
            this.picProcessing.Location = new System.Drawing.Point(362, 294);
            this.picProcessing.Name = "picProcessing";
            this.picProcessing.Size = new System.Drawing.Size(16, 16);
            this.picProcessing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picProcessing.TabIndex = 6;
            this.picProcessing.TabStop = false;
            // 
            // picSkipped
            // 
            this.picSkipped.Image = ((System.Drawing.Image)(resources.GetObject("picSkipped.Image")));
            this.picSkipped.Location = new System.Drawing.Point(203, 316);
            this.picSkipped.Name = "picSkipped";
            this.picSkipped.Size = new System.Drawing.Size(16, 16);
            this.picSkipped.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSkipped.TabIndex = 5;
            this.picSkipped.TabStop = false;
            // 
            // picFail
            // 
            this.picFail.Image = ((System.Drawing.Image)(resources.GetObject("picFail.Image")));
            this.picFail.Location = new System.Drawing.Point(203, 294);
            this.picFail.Name = "picFail";
            this.picFail.Size = new System.Drawing.Size(16, 16);
            this.picFail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFail.TabIndex = 4;
            this.picFail.TabStop = false;
            // 
            // picWarning
            // 
            this.picWarning.Image = ((System.Drawing.Image)(resources.GetObject("picWarning.Image")));
            this.picWarning.Location = new System.Drawing.Point(25, 316);
            this.picWarning.Name = "picWarning";
            this.picWarning.Size = new System.Drawing.Size(16, 16);
            this.picWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWarning.TabIndex = 3;
            this.picWarning.TabStop = false;
            // 
            // picPass
            // 
            this.picPass.Image = ((System.Drawing.Image)(resources.GetObject("picPass.Image")));
            this.picPass.Location = new System.Drawing.Point(25, 294);
            this.picPass.Name = "picPass";
            this.picPass.Size = new System.Drawing.Size(16, 16);
            this.picPass.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPass.TabIndex = 2;
            this.picPass.TabStop = false;
            // 
            // lstTasksProgress
            // 
            this.lstTasksProgress.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colImage,
            this.colTaskName});
            this.lstTasksProgress.Location = new System.Drawing.Point(25, 117);
            this.lstTasksProgress.Name = "lstTasksProgress";
            this.lstTasksProgress.Size = new System.Drawing.Size(485, 170);
            this.lstTasksProgress.SmallImageList = this.imgIcons;
            this.lstTasksProgress.TabIndex = 1;
            this.lstTasksProgress.UseCompatibleStateImageBehavior = false;
            this.lstTasksProgress.View = System.Windows.Forms.View.Details;
            // 
            // colImage
            // 
            this.colImage.Text = "";
            this.colImage.Width = 22;
            // 
            // colTaskName
            // 
            this.colTaskName.Text = "Operation";
            this.colTaskName.Width = 527;
            // 
            // imgIcons
            // 
            this.imgIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgIcons.ImageStream")));
            this.imgIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgIcons.Images.SetKeyName(0, "arrow_right_green.ico");
            this.imgIcons.Images.SetKeyName(1, "check.ico");
            this.imgIcons.Images.SetKeyName(2, "error.ico");
            this.imgIcons.Images.SetKeyName(3, "warning.ico");
            this.imgIcons.Images.SetKeyName(4, "unknown.ico");
            this.imgIcons.Images.SetKeyName(5, "forbidden.ico");
            this.imgIcons.Images.SetKeyName(6, "nav_plain_red.ico");
            // 
            // lblPackageBeingCreated
            // 
            this.lblPackageBeingCreated.Location = new System.Drawing.Point(22, 83);
            this.lblPackageBeingCreated.Name = "lblPackageBeingCreated";
            this.lblPackageBeingCreated.Size = new System.Drawing.Size(496, 31);
            this.lblPackageBeingCreated.TabIndex = 0;
            this.lblPackageBeingCreated.Text = "The Client Support Package is now being created.  You may click the Cancel button" +
                " at any time to stop the process.";
            // 
            // wizPageFinish
            // 
            this.wizPageFinish.BackEnabled = false;
            this.wizPageFinish.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            this.wizPageFinish.BackVisible = false;
            this.wizPageFinish.BorderColor = System.Drawing.Color.Black;
            this.wizPageFinish.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizPageFinish.CancelEnabled = false;
            this.wizPageFinish.CancelOverFinish = false;
            this.wizPageFinish.CancelVisible = false;
            this.wizPageFinish.Controls.Add(this.lblCompleteNextSteps);
            this.wizPageFinish.Controls.Add(this.lnkViewLogFile);
            this.wizPageFinish.Controls.Add(this.lbkOpenPackageFolder);
            this.wizPageFinish.Controls.Add(this.lnkLaunchReport);
            this.wizPageFinish.Controls.Add(this.lblPackageStateMsg);
            this.wizPageFinish.Controls.Add(this.picPackageState);
            this.wizPageFinish.Controls.Add(this.lblPackageComplete);
            this.wizPageFinish.Controls.Add(this.pictureBox2);
            this.wizPageFinish.Description = "Client Support Package creation complete";
            this.wizPageFinish.FullPage = true;
            this.wizPageFinish.HelpEnabled = false;
            this.wizPageFinish.HelpVisible = false;
            this.wizPageFinish.LayoutName = "Card6";
            this.wizPageFinish.Location = new System.Drawing.Point(0, 0);
            this.wizPageFinish.Name = "wizPageFinish";
            this.wizPageFinish.NextEnabled = false;
            this.wizPageFinish.NextPage = null;
            this.wizPageFinish.NextVisible = false;
            this.wizPageFinish.PreviousPage = this.wizPageCreatePackage;
            this.wizPageFinish.Size = new System.Drawing.Size(530, 344);
            this.wizPageFinish.TabIndex = 4;
            this.wizPageFinish.Title = "Client Support Package Created";
            this.wizPageFinish.PageLoad += new System.EventHandler(this.wizPageFinish_PageLoad);
            // 
            // lblCompleteNextSteps
            // 
            this.lblCompleteNextSteps.AutoSize = true;
            this.lblCompleteNextSteps.BackColor = System.Drawing.Color.White;
            this.lblCompleteNextSteps.Location = new System.Drawing.Point(89, 135);
            this.lblCompleteNextSteps.Name = "lblCompleteNextSteps";
            this.lblCompleteNextSteps.Size = new System.Drawing.Size(283, 13);
            this.lblCompleteNextSteps.TabIndex = 8;
            this.lblCompleteNextSteps.Text = "Please take one of the actions below or click Finish to exit.";
            // 
            // lnkViewLogFile
            // 
            this.lnkViewLogFile.AutoSize = true;
            this.lnkViewLogFile.BackColor = System.Drawing.Color.White;
            this.lnkViewLogFile.Location = new System.Drawing.Point(89, 210);
            this.lnkViewLogFile.Name = "lnkViewLogFile";
            this.lnkViewLogFile.Size = new System.Drawing.Size(214, 13);
            this.lnkViewLogFile.TabIndex = 7;
            this.lnkViewLogFile.TabStop = true;
            this.lnkViewLogFile.Text = "View Client Support Package Wizard log file";
            this.lnkViewLogFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkViewLogFile_LinkClicked);
            // 
            // lbkOpenPackageFolder
            // 
            this.lbkOpenPackageFolder.AutoSize = true;
            this.lbkOpenPackageFolder.BackColor = System.Drawing.Color.White;
            this.lbkOpenPackageFolder.Location = new System.Drawing.Point(89, 185);
            this.lbkOpenPackageFolder.Name = "lbkOpenPackageFolder";
            this.lbkOpenPackageFolder.Size = new System.Drawing.Size(177, 13);
            this.lbkOpenPackageFolder.TabIndex = 6;
            this.lbkOpenPackageFolder.TabStop = true;
            this.lbkOpenPackageFolder.Text = "Open Client Support Package folder";
            this.lbkOpenPackageFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbkOpenPackageFolder_LinkClicked);
            // 
            // lnkLaunchReport
            // 
            this.lnkLaunchReport.AutoSize = true;
            this.lnkLaunchReport.BackColor = System.Drawing.Color.White;
            this.lnkLaunchReport.Location = new System.Drawing.Point(89, 160);
            this.lnkLaunchReport.Name = "lnkLaunchReport";
            this.lnkLaunchReport.Size = new System.Drawing.Size(180, 13);
            this.lnkLaunchReport.TabIndex = 5;
            this.lnkLaunchReport.TabStop = true;
            this.lnkLaunchReport.Text = "View Client Support Package Report";
            this.lnkLaunchReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLaunchReport_LinkClicked);
            // 
            // lblPackageStateMsg
            // 
            this.lblPackageStateMsg.BackColor = System.Drawing.Color.White;
            this.lblPackageStateMsg.Location = new System.Drawing.Point(89, 75);
            this.lblPackageStateMsg.Name = "lblPackageStateMsg";
            this.lblPackageStateMsg.Size = new System.Drawing.Size(406, 44);
            this.lblPackageStateMsg.TabIndex = 4;
            this.lblPackageStateMsg.Text = "label3";
            // 
            // picPackageState
            // 
            this.picPackageState.BackColor = System.Drawing.Color.White;
            this.picPackageState.Location = new System.Drawing.Point(67, 75);
            this.picPackageState.Name = "picPackageState";
            this.picPackageState.Size = new System.Drawing.Size(16, 16);
            this.picPackageState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picPackageState.TabIndex = 3;
            this.picPackageState.TabStop = false;
            // 
            // lblPackageComplete
            // 
            this.lblPackageComplete.AutoSize = true;
            this.lblPackageComplete.BackColor = System.Drawing.Color.White;
            this.lblPackageComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPackageComplete.Location = new System.Drawing.Point(30, 49);
            this.lblPackageComplete.Name = "lblPackageComplete";
            this.lblPackageComplete.Size = new System.Drawing.Size(246, 13);
            this.lblPackageComplete.TabIndex = 2;
            this.lblPackageComplete.Text = "Client Support Package creation complete";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(530, 32);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // imgProjectImages
            // 
            this.imgProjectImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgProjectImages.ImageStream")));
            this.imgProjectImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imgProjectImages.Images.SetKeyName(0, "application_error.png");
            this.imgProjectImages.Images.SetKeyName(1, "application_ok.png");
            this.imgProjectImages.Images.SetKeyName(2, "application_warning.png");
            this.imgProjectImages.Images.SetKeyName(3, "check.png");
            this.imgProjectImages.Images.SetKeyName(4, "error.png");
            this.imgProjectImages.Images.SetKeyName(5, "warning.png");
            // 
            // bgPackageCreator
            // 
            this.bgPackageCreator.WorkerReportsProgress = true;
            this.bgPackageCreator.WorkerSupportsCancellation = true;
            this.bgPackageCreator.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgPackageCreator_DoWork);
            this.bgPackageCreator.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgPackageCreator_RunWorkerCompleted);
            this.bgPackageCreator.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgPackageCreator_ProgressChanged);
            // 
            // ofdUserFiles
            // 
            this.ofdUserFiles.DefaultExt = "*.*";
            this.ofdUserFiles.FileName = "openFileDialog1";
            this.ofdUserFiles.InitialDirectory = "Desktop";
            this.ofdUserFiles.Multiselect = true;
            this.ofdUserFiles.Title = "Select files";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 385);
            this.Controls.Add(this.wizControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "jaltaRen Contact Center Solutions Client Support Package Wizard";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.wizControl.ResumeLayout(false);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.wizContainer.ResumeLayout(false);
            this.wizPage1.ResumeLayout(false);
            this.wizPage1.PerformLayout();
            this.wizPageSelectPacakgeOptions.ResumeLayout(false);
            this.wizPageSelectPacakgeOptions.PerformLayout();
            this.pnlPackageOptions.ResumeLayout(false);
            this.pnlPackageOptions.PerformLayout();
            this.wizPageNotes.ResumeLayout(false);
            this.wizPageNotes.PerformLayout();
            this.pnlAddNotes.ResumeLayout(false);
            this.pnlAddNotes.PerformLayout();
            this.wizPageOutputOptions.ResumeLayout(false);
            this.wizPageOutputOptions.PerformLayout();
            this.pnlOutputOptions.ResumeLayout(false);
            this.pnlOutputOptions.PerformLayout();
            this.wizPageCreatePackage.ResumeLayout(false);
            this.wizPageCreatePackage.PerformLayout();
            this.pnlCreatePackage.ResumeLayout(false);
            this.pnlCreatePackage.PerformLayout();
            this.wizPageFinish.ResumeLayout(false);
            this.wizPageFinish.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.WizardControl wizControl;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Syncfusion.Windows.Forms.Tools.WizardContainer wizContainer;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizPage1;
        private System.Windows.Forms.PictureBox picBanner;
        private System.Windows.Forms.Label lblWelcomeDescription;
        private System.Windows.Forms.Label lblWelcome;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizPageSelectPacakgeOptions;
        private System.Windows.Forms.PictureBox picAdminStatus;
        private System.Windows.Forms.Label lblSelectPackageOptions;
        private System.Windows.Forms.ImageList imgProjectImages;
        private System.Windows.Forms.Label lblAdminStatus;
        private System.Windows.Forms.Label lblAreYouAdmin;
        private System.Windows.Forms.Label lblSelectAvailableOptions;
        private System.Windows.Forms.CheckedListBox chkListBoxOptions;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizPageOutputOptions;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtPackageFolder;
        private System.Windows.Forms.Label lblSelectPackageDirectory;
        private System.Windows.Forms.Label lblExistingPackageWarning;
        private System.Windows.Forms.PictureBox picExistingFileWarning;
        private System.Windows.Forms.Label lblClickNextToCreatePackage;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizPageCreatePackage;
        private System.Windows.Forms.ListView lstTasksProgress;
        private System.Windows.Forms.ColumnHeader colTaskName;
        private System.Windows.Forms.Label lblPackageBeingCreated;
        private System.Windows.Forms.ImageList imgIcons;
        private System.Windows.Forms.ColumnHeader colImage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizPageFinish;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.ComponentModel.BackgroundWorker bgPackageCreator;
        private System.Windows.Forms.Label lblPackageComplete;
        private System.Windows.Forms.Label lblPackageStateMsg;
        private System.Windows.Forms.PictureBox picPackageState;
        private System.Windows.Forms.Label lblCompleteNextSteps;
        private System.Windows.Forms.LinkLabel lnkViewLogFile;
        private System.Windows.Forms.LinkLabel lbkOpenPackageFolder;
        private System.Windows.Forms.LinkLabel lnkLaunchReport;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox picProcessing;
        private System.Windows.Forms.PictureBox picSkipped;
        private System.Windows.Forms.PictureBox picFail;
        private System.Windows.Forms.PictureBox picWarning;
        private System.Windows.Forms.PictureBox picPass;
        private System.Windows.Forms.Label lblProcessing;
        private System.Windows.Forms.Label lblSkipped;
        private System.Windows.Forms.Label lblFailed;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.Label lblPass;
        private System.Windows.Forms.Label Unknown;
        private System.Windows.Forms.PictureBox picUnknown;
        private System.Windows.Forms.OpenFileDialog ofdUserFiles;
        private System.Windows.Forms.Label lblAskFTP;
        private System.Windows.Forms.CheckBox chkFTP;
        private System.Windows.Forms.TextBox txtFTPFileName;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizPageNotes;
        private System.Windows.Forms.Label lblUserNotes;
        private System.Windows.Forms.TextBox txtUserNotes;
        private System.Windows.Forms.Panel pnlPackageOptions;
        private System.Windows.Forms.Label lblPackageOptionsDescription;
        private System.Windows.Forms.Label lblPackageOptionsTitle;
        private System.Windows.Forms.Panel pnlAddNotes;
        private System.Windows.Forms.Label lblAddNotesDescription;
        private System.Windows.Forms.Label lblAddNotesTitle;
        private System.Windows.Forms.Panel pnlOutputOptions;
        private System.Windows.Forms.Label lblOutputOptionsDescription;
        private System.Windows.Forms.Label lblOutputOptionsTitle;
        private System.Windows.Forms.Panel pnlCreatePackage;
        private System.Windows.Forms.Label lblCreatePackageDescription;
        private System.Windows.Forms.Label lblCreatePackageTitle;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnBrowseUserFiles;
        private System.Windows.Forms.ListBox lstUserFiles;
        private System.Windows.Forms.Label lblAddUserFiles;
        private System.Windows.Forms.Label lblWelcomeClickNext;
        private System.Windows.Forms.FolderBrowserDialog fldBrwsePackageLocation;
    }
}
