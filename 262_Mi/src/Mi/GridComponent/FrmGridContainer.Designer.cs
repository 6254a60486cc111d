namespace Mi.GridComponent
{
    public partial class FrmGridContainer : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            tsPaging = new System.Windows.Forms.ToolStrip();
            numOfFiles = new System.Windows.Forms.ToolStripLabel();
            btnFirst = new System.Windows.Forms.ToolStripButton();
            btnPrev = new System.Windows.Forms.ToolStripButton();
            pageNumberLabel = new System.Windows.Forms.ToolStripLabel();
            pageNumber = new System.Windows.Forms.ToolStripTextBox();
            totalPagesLabel = new System.Windows.Forms.ToolStripLabel();
            btnNext = new System.Windows.Forms.ToolStripButton();
            btnLast = new System.Windows.Forms.ToolStripButton();
            totalNumOfRecords = new System.Windows.Forms.ToolStripLabel();
            btnUpdate = new System.Windows.Forms.ToolStripButton();
            btnRefresh = new System.Windows.Forms.ToolStripButton();
            BtnVariables = new System.Windows.Forms.ToolStripButton();
            BtnAttachments = new System.Windows.Forms.ToolStripButton();
            BtnQueues = new System.Windows.Forms.ToolStripButton();
            BtnAgents = new System.Windows.Forms.ToolStripButton();
            BtnMediaTypes = new System.Windows.Forms.ToolStripButton();
            BtnContacts = new System.Windows.Forms.ToolStripButton();
            BtnDirectory = new System.Windows.Forms.ToolStripButton();
            BtnNotes = new System.Windows.Forms.ToolStripButton();
            BtnUserNotes = new System.Windows.Forms.ToolStripButton();
            BtnCustom = new System.Windows.Forms.ToolStripButton();
            SavedAnimationLabel = new System.Windows.Forms.ToolStripStatusLabel();
            SearchDescriptionLabel = new System.Windows.Forms.ToolStripLabel();
            SavePBar = new System.Windows.Forms.ToolStripProgressBar();
            searchBtn = new System.Windows.Forms.ToolStripButton();
            searchToolStrip = new System.Windows.Forms.ToolStrip();
            cmbIndexType = new System.Windows.Forms.ToolStripComboBox();
            toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            cmbIndexes = new System.Windows.Forms.ToolStripComboBox();
            searchStripNameLabel = new System.Windows.Forms.ToolStripLabel();
            searchTextBox = new ToolStripSpringTextBox();
            PropertiesCheckList = new System.Windows.Forms.CheckedListBox();
            PropertiesDialog = new System.Windows.Forms.Form();
            PropertiesLabel1 = new System.Windows.Forms.Label();
            OKPropertiesButton = new System.Windows.Forms.Button();
            CANCELPropertiesButton = new System.Windows.Forms.Button();
            PropertyMoveUp = new System.Windows.Forms.Button();
            PropertyMoveDown = new System.Windows.Forms.Button();
            OptionsDialog = new System.Windows.Forms.Form();
            OptionsOKButton = new System.Windows.Forms.Button();
            OptionsCANCELButton = new System.Windows.Forms.Button();
            OptionsPageSizeLabel = new System.Windows.Forms.Label();
            OptionsPageSizeTextBox = new System.Windows.Forms.TextBox();
            ReplaceAllBtn = new System.Windows.Forms.Button();
            ReplaceBtn = new System.Windows.Forms.Button();
            FindBtn = new System.Windows.Forms.Button();
            FindDialog = new System.Windows.Forms.Form();
            SelectColumnLabel = new System.Windows.Forms.Label();
            SelectColumnComboBox = new System.Windows.Forms.ComboBox();
            Find = new System.Windows.Forms.Label();
            FindTextBox = new System.Windows.Forms.TextBox();
            Replace = new System.Windows.Forms.Label();
            ReplaceTextBox = new System.Windows.Forms.TextBox();
            FindReplaceReverseTextButton = new System.Windows.Forms.Button();
            SelectedCellCheckBox = new System.Windows.Forms.CheckBox();
            SelectedCellCheckboxLabel = new System.Windows.Forms.Label();
            UseRegexCheckBox = new System.Windows.Forms.CheckBox();
            UseRegexCheckBoxLabel = new System.Windows.Forms.Label();
            InitialInstructions = new System.Windows.Forms.Label();
            msMenu = new System.Windows.Forms.MenuStrip();
            customizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            searchParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            columnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            findAndReplaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparatorMultimedia = new System.Windows.Forms.ToolStripSeparator();
            rerouteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            archiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editBodyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            updateMsgFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            snapshotManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            indexManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            getAllRecordsInIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            cleanupWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            emailMsgStorageWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            indexArchiveWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            commonQueriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            anyMediaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            anyFailedRoute = new System.Windows.Forms.ToolStripMenuItem();
            anyAllFailedRoute = new System.Windows.Forms.ToolStripMenuItem();
            anyInvalidDestination = new System.Windows.Forms.ToolStripMenuItem();
            anyWorkflowException = new System.Windows.Forms.ToolStripMenuItem();
            anyHardAudit = new System.Windows.Forms.ToolStripMenuItem();
            anyMaxReRingAttempts = new System.Windows.Forms.ToolStripMenuItem();
            anySystemInbox = new System.Windows.Forms.ToolStripMenuItem();
            emailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            emailFailedRoute = new System.Windows.Forms.ToolStripMenuItem();
            emailAllFailedRoute = new System.Windows.Forms.ToolStripMenuItem();
            emailInvalidDestination = new System.Windows.Forms.ToolStripMenuItem();
            emailWorkflowException = new System.Windows.Forms.ToolStripMenuItem();
            emailHardAudit = new System.Windows.Forms.ToolStripMenuItem();
            emailNoMatchingQueueEmail = new System.Windows.Forms.ToolStripMenuItem();
            emailMaxReRingAttempts = new System.Windows.Forms.ToolStripMenuItem();
            emailBounceDetected = new System.Windows.Forms.ToolStripMenuItem();
            emailFailedSend = new System.Windows.Forms.ToolStripMenuItem();
            emailSystemInbox = new System.Windows.Forms.ToolStripMenuItem();
            chatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            chatFailedRoute = new System.Windows.Forms.ToolStripMenuItem();
            chatAllFailedRoute = new System.Windows.Forms.ToolStripMenuItem();
            chatInvalidDestination = new System.Windows.Forms.ToolStripMenuItem();
            chatWorkflowException = new System.Windows.Forms.ToolStripMenuItem();
            chatHardAudit = new System.Windows.Forms.ToolStripMenuItem();
            chatMaxReRingAttempts = new System.Windows.Forms.ToolStripMenuItem();
            chatSystemInbox = new System.Windows.Forms.ToolStripMenuItem();
            sMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            smsFailedRoute = new System.Windows.Forms.ToolStripMenuItem();
            smsAllFailedRoute = new System.Windows.Forms.ToolStripMenuItem();
            smsInvalidDestination = new System.Windows.Forms.ToolStripMenuItem();
            smsWorkflowException = new System.Windows.Forms.ToolStripMenuItem();
            smsHardAudit = new System.Windows.Forms.ToolStripMenuItem();
            smsMaxReRingAttempts = new System.Windows.Forms.ToolStripMenuItem();
            smsSystemInbox = new System.Windows.Forms.ToolStripMenuItem();
            openMediaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            openmediaFailedRoute = new System.Windows.Forms.ToolStripMenuItem();
            openmediaAllFailedRoute = new System.Windows.Forms.ToolStripMenuItem();
            openmediaInvalidDestination = new System.Windows.Forms.ToolStripMenuItem();
            openmediaWorkflowException = new System.Windows.Forms.ToolStripMenuItem();
            openmediaHardAudit = new System.Windows.Forms.ToolStripMenuItem();
            openmediaMaxReRingAttempts = new System.Windows.Forms.ToolStripMenuItem();
            openmediaSystemInbox = new System.Windows.Forms.ToolStripMenuItem();
            selectDateOrIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            datePanelTableLayout = new System.Windows.Forms.TableLayoutPanel();
            panelDateCalender = new System.Windows.Forms.MonthCalendar();
            panelDateTodayBtn = new System.Windows.Forms.Button();
            panelDateYesterdayBtn = new System.Windows.Forms.Button();
            panelDateThisWeekBtn = new System.Windows.Forms.Button();
            panelDateLastWeekBtn = new System.Windows.Forms.Button();
            panelDateThisMonthBtn = new System.Windows.Forms.Button();
            panelDateLastMonthBtn = new System.Windows.Forms.Button();
            panelDateThisYearBtn = new System.Windows.Forms.Button();
            panelDateLastYearBtn = new System.Windows.Forms.Button();
            headToolStrip = new System.Windows.Forms.ToolStrip();
            lblTLS = new System.Windows.Forms.ToolStripLabel();
            btnSettings2 = new System.Windows.Forms.ToolStripButton();
            lblElasticsearch = new System.Windows.Forms.ToolStripLabel();
            bar1 = new System.Windows.Forms.ToolStripSeparator();
            lblCluster = new System.Windows.Forms.ToolStripLabel();
            btnRefreshHealth = new System.Windows.Forms.ToolStripSplitButton();
            refreshManual = new System.Windows.Forms.ToolStripMenuItem();
            refresh1 = new System.Windows.Forms.ToolStripMenuItem();
            refresh5 = new System.Windows.Forms.ToolStripMenuItem();
            refresh10 = new System.Windows.Forms.ToolStripMenuItem();
            refresh30 = new System.Windows.Forms.ToolStripMenuItem();
            refresh60 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            lblLastUpdate = new System.Windows.Forms.ToolStripLabel();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            lblHealth = new System.Windows.Forms.ToolStripLabel();
            tsPaging.SuspendLayout();
            searchToolStrip.SuspendLayout();
            PropertiesDialog.SuspendLayout();
            OptionsDialog.SuspendLayout();
            FindDialog.SuspendLayout();
            msMenu.SuspendLayout();
            datePanelTableLayout.SuspendLayout();
            headToolStrip.SuspendLayout();
            SuspendLayout();
            // 
            // tsPaging
            // 
            tsPaging.Dock = System.Windows.Forms.DockStyle.Bottom;
            tsPaging.Enabled = false;
            tsPaging.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            tsPaging.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { numOfFiles, btnFirst, btnPrev, pageNumberLabel, pageNumber, totalPagesLabel, btnNext, btnLast, totalNumOfRecords, btnUpdate, btnRefresh, BtnVariables, BtnAttachments, BtnQueues, BtnAgents, BtnMediaTypes, BtnContacts, BtnDirectory, BtnNotes, BtnUserNotes, BtnCustom, SavedAnimationLabel, SearchDescriptionLabel, SavePBar });
            tsPaging.Location = new System.Drawing.Point(0, 455);
            tsPaging.Name = "tsPaging";
            tsPaging.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            tsPaging.Size = new System.Drawing.Size(1354, 42);
            tsPaging.TabIndex = 1;
            tsPaging.Text = "Paging";
            // 
            // numOfFiles
            // 
            numOfFiles.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            numOfFiles.ForeColor = System.Drawing.Color.Black;
            numOfFiles.Name = "numOfFiles";
            numOfFiles.Size = new System.Drawing.Size(55, 39);
            numOfFiles.Text = "0 records";
            // 
            // btnFirst
            // 
            btnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnFirst.Image = Properties.Resources.arrow_left_double;
            btnFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnFirst.Name = "btnFirst";
            btnFirst.Size = new System.Drawing.Size(23, 39);
            btnFirst.Text = "First";
            btnFirst.ToolTipText = "Goto First";
            // 
            // btnPrev
            // 
            btnPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnPrev.Image = Properties.Resources.arrow_left;
            btnPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPrev.Name = "btnPrev";
            btnPrev.Size = new System.Drawing.Size(23, 39);
            btnPrev.Text = "Previous";
            btnPrev.ToolTipText = "Goto previous page";
            // 
            // pageNumberLabel
            // 
            pageNumberLabel.ForeColor = System.Drawing.Color.Black;
            pageNumberLabel.Name = "pageNumberLabel";
            pageNumberLabel.Size = new System.Drawing.Size(46, 39);
            pageNumberLabel.Text = "Page # ";
            // 
            // pageNumber
            // 
            pageNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pageNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
            pageNumber.Name = "pageNumber";
            pageNumber.Size = new System.Drawing.Size(64, 42);
            pageNumber.Text = "0";
            pageNumber.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // totalPagesLabel
            // 
            totalPagesLabel.ForeColor = System.Drawing.Color.Black;
            totalPagesLabel.Name = "totalPagesLabel";
            totalPagesLabel.Size = new System.Drawing.Size(48, 39);
            totalPagesLabel.Text = "out of 0";
            // 
            // btnNext
            // 
            btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnNext.Image = Properties.Resources.arrow_right;
            btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(23, 39);
            btnNext.Text = "Next";
            btnNext.ToolTipText = "Goto next page";
            // 
            // btnLast
            // 
            btnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnLast.Image = Properties.Resources.arrow_right_double;
            btnLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnLast.Name = "btnLast";
            btnLast.Size = new System.Drawing.Size(23, 39);
            btnLast.Text = "Last";
            btnLast.ToolTipText = "Goto last page";
            // 
            // totalNumOfRecords
            // 
            totalNumOfRecords.Name = "totalNumOfRecords";
            totalNumOfRecords.Size = new System.Drawing.Size(10, 39);
            totalNumOfRecords.Text = " ";
            // 
            // btnUpdate
            // 
            btnUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnUpdate.Image = Properties.Resources.Save16x16;
            btnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            btnUpdate.Size = new System.Drawing.Size(30, 39);
            btnUpdate.Text = "Update";
            btnUpdate.ToolTipText = "Update Row";
            // 
            // btnRefresh
            // 
            btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnRefresh.Image = Properties.Resources.refresh_button;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(23, 39);
            btnRefresh.Text = "Refresh";
            btnRefresh.ToolTipText = "Refresh Full Grid";
            // 
            // BtnVariables
            // 
            BtnVariables.AutoSize = false;
            BtnVariables.BackColor = System.Drawing.Color.Gray;
            BtnVariables.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnVariables.ForeColor = System.Drawing.Color.White;
            BtnVariables.ImageTransparentColor = System.Drawing.Color.White;
            BtnVariables.Margin = new System.Windows.Forms.Padding(5);
            BtnVariables.Name = "BtnVariables";
            BtnVariables.Size = new System.Drawing.Size(80, 32);
            BtnVariables.Text = "Variables";
            BtnVariables.ToolTipText = "Update Variables";
            // 
            // BtnAttachments
            // 
            BtnAttachments.AutoSize = false;
            BtnAttachments.BackColor = System.Drawing.Color.Gray;
            BtnAttachments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnAttachments.ForeColor = System.Drawing.Color.White;
            BtnAttachments.ImageTransparentColor = System.Drawing.Color.White;
            BtnAttachments.Margin = new System.Windows.Forms.Padding(5);
            BtnAttachments.Name = "BtnAttachments";
            BtnAttachments.Size = new System.Drawing.Size(80, 32);
            BtnAttachments.Text = "Attachments";
            BtnAttachments.ToolTipText = "Edit Attachments";
            // 
            // BtnQueues
            // 
            BtnQueues.AutoSize = false;
            BtnQueues.BackColor = System.Drawing.Color.Gray;
            BtnQueues.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnQueues.ForeColor = System.Drawing.Color.White;
            BtnQueues.ImageTransparentColor = System.Drawing.Color.White;
            BtnQueues.Margin = new System.Windows.Forms.Padding(5);
            BtnQueues.Name = "BtnQueues";
            BtnQueues.Size = new System.Drawing.Size(80, 32);
            BtnQueues.Text = "Queues";
            // 
            // BtnAgents
            // 
            BtnAgents.AutoSize = false;
            BtnAgents.BackColor = System.Drawing.Color.Gray;
            BtnAgents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnAgents.ForeColor = System.Drawing.Color.White;
            BtnAgents.ImageTransparentColor = System.Drawing.Color.White;
            BtnAgents.Margin = new System.Windows.Forms.Padding(5);
            BtnAgents.Name = "BtnAgents";
            BtnAgents.Size = new System.Drawing.Size(80, 32);
            BtnAgents.Text = "Agents";
            // 
            // BtnMediaTypes
            // 
            BtnMediaTypes.AutoSize = false;
            BtnMediaTypes.BackColor = System.Drawing.Color.Gray;
            BtnMediaTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnMediaTypes.ForeColor = System.Drawing.Color.White;
            BtnMediaTypes.ImageTransparentColor = System.Drawing.Color.White;
            BtnMediaTypes.Margin = new System.Windows.Forms.Padding(5);
            BtnMediaTypes.Name = "BtnMediaTypes";
            BtnMediaTypes.Size = new System.Drawing.Size(80, 32);
            BtnMediaTypes.Text = "Media Types";
            // 
            // BtnContacts
            // 
            BtnContacts.AutoSize = false;
            BtnContacts.BackColor = System.Drawing.Color.Gray;
            BtnContacts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnContacts.ForeColor = System.Drawing.Color.White;
            BtnContacts.ImageTransparentColor = System.Drawing.Color.White;
            BtnContacts.Margin = new System.Windows.Forms.Padding(5);
            BtnContacts.Name = "BtnContacts";
            BtnContacts.Size = new System.Drawing.Size(80, 32);
            BtnContacts.Text = "Contacts";
            // 
            // BtnDirectory
            // 
            BtnDirectory.AutoSize = false;
            BtnDirectory.BackColor = System.Drawing.Color.Gray;
            BtnDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnDirectory.ForeColor = System.Drawing.Color.White;
            BtnDirectory.ImageTransparentColor = System.Drawing.Color.White;
            BtnDirectory.Margin = new System.Windows.Forms.Padding(5);
            BtnDirectory.Name = "BtnDirectory";
            BtnDirectory.Size = new System.Drawing.Size(80, 32);
            BtnDirectory.Text = "Directory";
            // 
            // BtnNotes
            // 
            BtnNotes.AutoSize = false;
            BtnNotes.BackColor = System.Drawing.Color.Gray;
            BtnNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnNotes.ForeColor = System.Drawing.Color.White;
            BtnNotes.ImageTransparentColor = System.Drawing.Color.White;
            BtnNotes.Margin = new System.Windows.Forms.Padding(5);
            BtnNotes.Name = "BtnNotes";
            BtnNotes.Size = new System.Drawing.Size(80, 32);
            BtnNotes.Text = "Notes";
            // 
            // BtnUserNotes
            // 
            BtnUserNotes.AutoSize = false;
            BtnUserNotes.BackColor = System.Drawing.Color.Gray;
            BtnUserNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnUserNotes.ForeColor = System.Drawing.Color.White;
            BtnUserNotes.ImageTransparentColor = System.Drawing.Color.White;
            BtnUserNotes.Margin = new System.Windows.Forms.Padding(5);
            BtnUserNotes.Name = "BtnUserNotes";
            BtnUserNotes.Size = new System.Drawing.Size(80, 32);
            BtnUserNotes.Text = "User Notes";
            // 
            // BtnCustom
            // 
            BtnCustom.AutoSize = false;
            BtnCustom.BackColor = System.Drawing.Color.Gray;
            BtnCustom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnCustom.ForeColor = System.Drawing.Color.White;
            BtnCustom.ImageTransparentColor = System.Drawing.Color.White;
            BtnCustom.Margin = new System.Windows.Forms.Padding(5);
            BtnCustom.Name = "BtnCustom";
            BtnCustom.Size = new System.Drawing.Size(80, 32);
            BtnCustom.Text = "Custom";
            // 
            // SavedAnimationLabel
            // 
            SavedAnimationLabel.ForeColor = System.Drawing.Color.Black;
            SavedAnimationLabel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            SavedAnimationLabel.Name = "SavedAnimationLabel";
            SavedAnimationLabel.Size = new System.Drawing.Size(0, 42);
            // 
            // SearchDescriptionLabel
            // 
            SearchDescriptionLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            SearchDescriptionLabel.Name = "SearchDescriptionLabel";
            SearchDescriptionLabel.Size = new System.Drawing.Size(0, 39);
            // 
            // SavePBar
            // 
            SavePBar.Margin = new System.Windows.Forms.Padding(10);
            SavePBar.Name = "SavePBar";
            SavePBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            SavePBar.Size = new System.Drawing.Size(100, 22);
            SavePBar.Step = 1;
            SavePBar.Visible = false;
            // 
            // searchBtn
            // 
            searchBtn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            searchBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            searchBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            searchBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            searchBtn.Name = "searchBtn";
            searchBtn.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            searchBtn.Size = new System.Drawing.Size(27, 22);
            searchBtn.Text = "Go";
            // 
            // searchToolStrip
            // 
            searchToolStrip.CanOverflow = false;
            searchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            searchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { cmbIndexType, toolStripLabel5, cmbIndexes, searchStripNameLabel, searchTextBox, searchBtn });
            searchToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            searchToolStrip.Location = new System.Drawing.Point(0, 64);
            searchToolStrip.Name = "searchToolStrip";
            searchToolStrip.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            searchToolStrip.Size = new System.Drawing.Size(1354, 25);
            searchToolStrip.Stretch = true;
            searchToolStrip.TabIndex = 4;
            searchToolStrip.Text = "Search";
            // 
            // cmbIndexType
            // 
            cmbIndexType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbIndexType.ForeColor = System.Drawing.Color.Blue;
            cmbIndexType.Items.AddRange(new object[] { "Multimedia", "Voice", "Contact", "Case", "Reply template", "Popularity" });
            cmbIndexType.Name = "cmbIndexType";
            cmbIndexType.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            cmbIndexType.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripLabel5
            // 
            toolStripLabel5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            toolStripLabel5.Name = "toolStripLabel5";
            toolStripLabel5.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            toolStripLabel5.Size = new System.Drawing.Size(42, 22);
            toolStripLabel5.Text = "Index:";
            // 
            // cmbIndexes
            // 
            cmbIndexes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbIndexes.ForeColor = System.Drawing.Color.Blue;
            cmbIndexes.Name = "cmbIndexes";
            cmbIndexes.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            cmbIndexes.Size = new System.Drawing.Size(160, 25);
            // 
            // searchStripNameLabel
            // 
            searchStripNameLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            searchStripNameLabel.ForeColor = System.Drawing.Color.Black;
            searchStripNameLabel.Name = "searchStripNameLabel";
            searchStripNameLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            searchStripNameLabel.Size = new System.Drawing.Size(39, 22);
            searchStripNameLabel.Text = "Filter:";
            searchStripNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // searchTextBox
            // 
            searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            searchTextBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            searchTextBox.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            searchTextBox.Name = "searchTextBox";
            searchTextBox.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            searchTextBox.Size = new System.Drawing.Size(916, 25);
            // 
            // PropertiesCheckList
            // 
            PropertiesCheckList.Location = new System.Drawing.Point(10, 30);
            PropertiesCheckList.Margin = new System.Windows.Forms.Padding(10);
            PropertiesCheckList.Name = "PropertiesCheckList";
            PropertiesCheckList.Size = new System.Drawing.Size(220, 244);
            PropertiesCheckList.TabIndex = 7;
            // 
            // PropertiesDialog
            // 
            PropertiesDialog.ClientSize = new System.Drawing.Size(340, 331);
            PropertiesDialog.Controls.Add(PropertiesLabel1);
            PropertiesDialog.Controls.Add(PropertiesCheckList);
            PropertiesDialog.Controls.Add(OKPropertiesButton);
            PropertiesDialog.Controls.Add(CANCELPropertiesButton);
            PropertiesDialog.Controls.Add(PropertyMoveUp);
            PropertiesDialog.Controls.Add(PropertyMoveDown);
            PropertiesDialog.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            PropertiesDialog.Location = new System.Drawing.Point(124, 112);
            PropertiesDialog.MaximizeBox = false;
            PropertiesDialog.MinimizeBox = false;
            PropertiesDialog.Name = "PropertiesDialog";
            PropertiesDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            PropertiesDialog.Text = "Choose Columns";
            PropertiesDialog.Visible = false;
            // 
            // PropertiesLabel1
            // 
            PropertiesLabel1.ForeColor = System.Drawing.Color.Black;
            PropertiesLabel1.Location = new System.Drawing.Point(10, 5);
            PropertiesLabel1.Name = "PropertiesLabel1";
            PropertiesLabel1.Size = new System.Drawing.Size(400, 20);
            PropertiesLabel1.TabIndex = 0;
            PropertiesLabel1.Text = "Select the columns you want to display.";
            // 
            // OKPropertiesButton
            // 
            OKPropertiesButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            OKPropertiesButton.Location = new System.Drawing.Point(67, 285);
            OKPropertiesButton.Margin = new System.Windows.Forms.Padding(20);
            OKPropertiesButton.Name = "OKPropertiesButton";
            OKPropertiesButton.Size = new System.Drawing.Size(75, 23);
            OKPropertiesButton.TabIndex = 8;
            OKPropertiesButton.Text = "OK";
            // 
            // CANCELPropertiesButton
            // 
            CANCELPropertiesButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            CANCELPropertiesButton.Location = new System.Drawing.Point(162, 285);
            CANCELPropertiesButton.Margin = new System.Windows.Forms.Padding(20);
            CANCELPropertiesButton.Name = "CANCELPropertiesButton";
            CANCELPropertiesButton.Size = new System.Drawing.Size(75, 23);
            CANCELPropertiesButton.TabIndex = 9;
            CANCELPropertiesButton.Text = "Cancel";
            // 
            // PropertyMoveUp
            // 
            PropertyMoveUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            PropertyMoveUp.Location = new System.Drawing.Point(250, 50);
            PropertyMoveUp.Margin = new System.Windows.Forms.Padding(20);
            PropertyMoveUp.Name = "PropertyMoveUp";
            PropertyMoveUp.Size = new System.Drawing.Size(75, 23);
            PropertyMoveUp.TabIndex = 10;
            PropertyMoveUp.Text = "Move Up";
            // 
            // PropertyMoveDown
            // 
            PropertyMoveDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            PropertyMoveDown.Location = new System.Drawing.Point(250, 90);
            PropertyMoveDown.Margin = new System.Windows.Forms.Padding(20);
            PropertyMoveDown.Name = "PropertyMoveDown";
            PropertyMoveDown.Size = new System.Drawing.Size(75, 23);
            PropertyMoveDown.TabIndex = 11;
            PropertyMoveDown.Text = "Move Down";
            // 
            // OptionsDialog
            // 
            OptionsDialog.AcceptButton = OptionsOKButton;
            OptionsDialog.CancelButton = OptionsCANCELButton;
            OptionsDialog.ClientSize = new System.Drawing.Size(284, 200);
            OptionsDialog.Controls.Add(OptionsPageSizeLabel);
            OptionsDialog.Controls.Add(OptionsPageSizeTextBox);
            OptionsDialog.Controls.Add(OptionsOKButton);
            OptionsDialog.Controls.Add(OptionsCANCELButton);
            OptionsDialog.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            OptionsDialog.HelpButton = true;
            OptionsDialog.Location = new System.Drawing.Point(124, 112);
            OptionsDialog.MaximizeBox = false;
            OptionsDialog.MinimizeBox = false;
            OptionsDialog.Name = "OptionsDialog";
            OptionsDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            OptionsDialog.Text = "Search Options";
            OptionsDialog.Visible = false;
            // 
            // OptionsOKButton
            // 
            OptionsOKButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            OptionsOKButton.Location = new System.Drawing.Point(67, 165);
            OptionsOKButton.Margin = new System.Windows.Forms.Padding(20);
            OptionsOKButton.Name = "OptionsOKButton";
            OptionsOKButton.Size = new System.Drawing.Size(75, 23);
            OptionsOKButton.TabIndex = 8;
            OptionsOKButton.Text = "OK";
            // 
            // OptionsCANCELButton
            // 
            OptionsCANCELButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            OptionsCANCELButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            OptionsCANCELButton.Location = new System.Drawing.Point(162, 165);
            OptionsCANCELButton.Margin = new System.Windows.Forms.Padding(20);
            OptionsCANCELButton.Name = "OptionsCANCELButton";
            OptionsCANCELButton.Size = new System.Drawing.Size(75, 23);
            OptionsCANCELButton.TabIndex = 9;
            OptionsCANCELButton.Text = "Cancel";
            // 
            // OptionsPageSizeLabel
            // 
            OptionsPageSizeLabel.AutoSize = true;
            OptionsPageSizeLabel.Location = new System.Drawing.Point(10, 10);
            OptionsPageSizeLabel.Name = "OptionsPageSizeLabel";
            OptionsPageSizeLabel.Size = new System.Drawing.Size(58, 13);
            OptionsPageSizeLabel.TabIndex = 0;
            OptionsPageSizeLabel.Text = "Page Size:";
            OptionsPageSizeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // OptionsPageSizeTextBox
            // 
            OptionsPageSizeTextBox.Location = new System.Drawing.Point(140, 10);
            OptionsPageSizeTextBox.Name = "OptionsPageSizeTextBox";
            OptionsPageSizeTextBox.Size = new System.Drawing.Size(100, 20);
            OptionsPageSizeTextBox.TabIndex = 1;
            // 
            // ReplaceAllBtn
            // 
            ReplaceAllBtn.AutoSize = true;
            ReplaceAllBtn.Location = new System.Drawing.Point(70, 140);
            ReplaceAllBtn.Name = "ReplaceAllBtn";
            ReplaceAllBtn.Size = new System.Drawing.Size(75, 23);
            ReplaceAllBtn.TabIndex = 6;
            ReplaceAllBtn.Text = "Replace All";
            // 
            // ReplaceBtn
            // 
            ReplaceBtn.AutoSize = true;
            ReplaceBtn.Location = new System.Drawing.Point(220, 140);
            ReplaceBtn.Name = "ReplaceBtn";
            ReplaceBtn.Size = new System.Drawing.Size(82, 23);
            ReplaceBtn.TabIndex = 7;
            ReplaceBtn.Text = "Replace Next";
            // 
            // FindBtn
            // 
            FindBtn.AutoSize = true;
            FindBtn.Location = new System.Drawing.Point(370, 140);
            FindBtn.Name = "FindBtn";
            FindBtn.Size = new System.Drawing.Size(75, 23);
            FindBtn.TabIndex = 8;
            FindBtn.Text = "Find Next";
            // 
            // FindDialog
            // 
            FindDialog.ClientSize = new System.Drawing.Size(540, 200);
            FindDialog.Controls.Add(SelectColumnLabel);
            FindDialog.Controls.Add(SelectColumnComboBox);
            FindDialog.Controls.Add(Find);
            FindDialog.Controls.Add(FindTextBox);
            FindDialog.Controls.Add(Replace);
            FindDialog.Controls.Add(ReplaceTextBox);
            FindDialog.Controls.Add(ReplaceAllBtn);
            FindDialog.Controls.Add(ReplaceBtn);
            FindDialog.Controls.Add(FindBtn);
            FindDialog.Controls.Add(FindReplaceReverseTextButton);
            FindDialog.Controls.Add(SelectedCellCheckBox);
            FindDialog.Controls.Add(SelectedCellCheckboxLabel);
            FindDialog.Controls.Add(UseRegexCheckBox);
            FindDialog.Controls.Add(UseRegexCheckBoxLabel);
            FindDialog.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            FindDialog.Location = new System.Drawing.Point(124, 112);
            FindDialog.MaximizeBox = false;
            FindDialog.MinimizeBox = false;
            FindDialog.Name = "FindDialog";
            FindDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            FindDialog.Text = "Find and Replace";
            FindDialog.Visible = false;
            // 
            // SelectColumnLabel
            // 
            SelectColumnLabel.AutoSize = true;
            SelectColumnLabel.Location = new System.Drawing.Point(10, 10);
            SelectColumnLabel.Name = "SelectColumnLabel";
            SelectColumnLabel.Size = new System.Drawing.Size(75, 13);
            SelectColumnLabel.TabIndex = 0;
            SelectColumnLabel.Text = "Select Column";
            SelectColumnLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // SelectColumnComboBox
            // 
            SelectColumnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            SelectColumnComboBox.Location = new System.Drawing.Point(100, 10);
            SelectColumnComboBox.Name = "SelectColumnComboBox";
            SelectColumnComboBox.Size = new System.Drawing.Size(200, 21);
            SelectColumnComboBox.TabIndex = 1;
            // 
            // Find
            // 
            Find.AutoSize = true;
            Find.Location = new System.Drawing.Point(10, 50);
            Find.Name = "Find";
            Find.Size = new System.Drawing.Size(27, 13);
            Find.TabIndex = 2;
            Find.Text = "Find";
            // 
            // FindTextBox
            // 
            FindTextBox.Location = new System.Drawing.Point(70, 50);
            FindTextBox.Name = "FindTextBox";
            FindTextBox.Size = new System.Drawing.Size(400, 20);
            FindTextBox.TabIndex = 3;
            // 
            // Replace
            // 
            Replace.AutoSize = true;
            Replace.Location = new System.Drawing.Point(10, 100);
            Replace.Name = "Replace";
            Replace.Size = new System.Drawing.Size(47, 13);
            Replace.TabIndex = 4;
            Replace.Text = "Replace";
            // 
            // ReplaceTextBox
            // 
            ReplaceTextBox.Location = new System.Drawing.Point(70, 100);
            ReplaceTextBox.Name = "ReplaceTextBox";
            ReplaceTextBox.Size = new System.Drawing.Size(400, 20);
            ReplaceTextBox.TabIndex = 5;
            // 
            // FindReplaceReverseTextButton
            // 
            FindReplaceReverseTextButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            FindReplaceReverseTextButton.FlatAppearance.BorderSize = 0;
            FindReplaceReverseTextButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            FindReplaceReverseTextButton.Location = new System.Drawing.Point(475, 65);
            FindReplaceReverseTextButton.Name = "FindReplaceReverseTextButton";
            FindReplaceReverseTextButton.Size = new System.Drawing.Size(25, 30);
            FindReplaceReverseTextButton.TabIndex = 6;
            // 
            // SelectedCellCheckBox
            // 
            SelectedCellCheckBox.AutoSize = true;
            SelectedCellCheckBox.Location = new System.Drawing.Point(70, 170);
            SelectedCellCheckBox.Name = "SelectedCellCheckBox";
            SelectedCellCheckBox.Size = new System.Drawing.Size(15, 14);
            SelectedCellCheckBox.TabIndex = 9;
            // 
            // SelectedCellCheckboxLabel
            // 
            SelectedCellCheckboxLabel.AutoSize = true;
            SelectedCellCheckboxLabel.Location = new System.Drawing.Point(85, 170);
            SelectedCellCheckboxLabel.Name = "SelectedCellCheckboxLabel";
            SelectedCellCheckboxLabel.Size = new System.Drawing.Size(98, 13);
            SelectedCellCheckboxLabel.TabIndex = 10;
            SelectedCellCheckboxLabel.Text = "Selected Cells Only";
            // 
            // UseRegexCheckBox
            // 
            UseRegexCheckBox.AutoSize = true;
            UseRegexCheckBox.Location = new System.Drawing.Point(230, 170);
            UseRegexCheckBox.Name = "UseRegexCheckBox";
            UseRegexCheckBox.Size = new System.Drawing.Size(15, 14);
            UseRegexCheckBox.TabIndex = 11;
            // 
            // UseRegexCheckBoxLabel
            // 
            UseRegexCheckBoxLabel.AutoSize = true;
            UseRegexCheckBoxLabel.Location = new System.Drawing.Point(245, 170);
            UseRegexCheckBoxLabel.Name = "UseRegexCheckBoxLabel";
            UseRegexCheckBoxLabel.Size = new System.Drawing.Size(60, 13);
            UseRegexCheckBoxLabel.TabIndex = 12;
            UseRegexCheckBoxLabel.Text = "Use Regex";
            // 
            // InitialInstructions
            // 
            InitialInstructions.Anchor = System.Windows.Forms.AnchorStyles.None;
            InitialInstructions.AutoSize = true;
            InitialInstructions.BackColor = System.Drawing.Color.Gray;
            InitialInstructions.Font = new System.Drawing.Font("Calibri", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            InitialInstructions.ForeColor = System.Drawing.Color.White;
            InitialInstructions.Location = new System.Drawing.Point(355, 209);
            InitialInstructions.Name = "InitialInstructions";
            InitialInstructions.Size = new System.Drawing.Size(659, 27);
            InitialInstructions.TabIndex = 1;
            InitialInstructions.Text = "Specify Filter text above OR to fetch all records, click Go or press enter.";
            // 
            // msMenu
            // 
            msMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { customizeToolStripMenuItem, editToolStripMenuItem, advancedToolStripMenuItem, commonQueriesToolStripMenuItem });
            msMenu.Location = new System.Drawing.Point(0, 0);
            msMenu.Name = "msMenu";
            msMenu.Size = new System.Drawing.Size(1354, 24);
            msMenu.TabIndex = 3;
            msMenu.Text = "Menu";
            // 
            // customizeToolStripMenuItem
            // 
            customizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { searchParametersToolStripMenuItem, columnsToolStripMenuItem });
            customizeToolStripMenuItem.Name = "customizeToolStripMenuItem";
            customizeToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            customizeToolStripMenuItem.Text = "&Customize";
            // 
            // searchParametersToolStripMenuItem
            // 
            searchParametersToolStripMenuItem.Name = "searchParametersToolStripMenuItem";
            searchParametersToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            searchParametersToolStripMenuItem.Text = "Search Options";
            searchParametersToolStripMenuItem.Click += OptionsBtnClick;
            // 
            // columnsToolStripMenuItem
            // 
            columnsToolStripMenuItem.Name = "columnsToolStripMenuItem";
            columnsToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            columnsToolStripMenuItem.Text = "Columns";
            columnsToolStripMenuItem.Click += SelectPropertiesClick;
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { findAndReplaceToolStripMenuItem, deleteToolStripMenuItem, toolStripSeparatorMultimedia, rerouteToolStripMenuItem, archiveToolStripMenuItem, editBodyToolStripMenuItem, updateMsgFileToolStripMenuItem, editTemplateToolStripMenuItem });
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            editToolStripMenuItem.Text = "&Edit";
            // 
            // findAndReplaceToolStripMenuItem
            // 
            findAndReplaceToolStripMenuItem.Name = "findAndReplaceToolStripMenuItem";
            findAndReplaceToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            findAndReplaceToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            findAndReplaceToolStripMenuItem.Text = "Find and Replace";
            findAndReplaceToolStripMenuItem.Click += FindReplaceClick;
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.ShortcutKeyDisplayString = "";
            deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            deleteToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            deleteToolStripMenuItem.Text = "Delete";
            deleteToolStripMenuItem.Click += DeleteClick;
            // 
            // toolStripSeparatorMultimedia
            // 
            toolStripSeparatorMultimedia.Name = "toolStripSeparatorMultimedia";
            toolStripSeparatorMultimedia.Size = new System.Drawing.Size(180, 6);
            // 
            // rerouteToolStripMenuItem
            // 
            rerouteToolStripMenuItem.Name = "rerouteToolStripMenuItem";
            rerouteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            rerouteToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            rerouteToolStripMenuItem.Text = "Reroute";
            rerouteToolStripMenuItem.Click += RerouteClick;
            // 
            // archiveToolStripMenuItem
            // 
            archiveToolStripMenuItem.Name = "archiveToolStripMenuItem";
            archiveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            archiveToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            archiveToolStripMenuItem.Text = "Archive";
            archiveToolStripMenuItem.Click += ArchiveClick;
            // 
            // editBodyToolStripMenuItem
            // 
            editBodyToolStripMenuItem.Name = "editBodyToolStripMenuItem";
            editBodyToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            editBodyToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            editBodyToolStripMenuItem.Text = "Edit Body";
            editBodyToolStripMenuItem.Click += UpdateBodyClick;
            // 
            // updateMsgFileToolStripMenuItem
            // 
            updateMsgFileToolStripMenuItem.Name = "updateMsgFileToolStripMenuItem";
            updateMsgFileToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            updateMsgFileToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            updateMsgFileToolStripMenuItem.Text = "Update Msg File";
            updateMsgFileToolStripMenuItem.Click += UpdateMsgClick;
            // 
            // editTemplateToolStripMenuItem
            // 
            editTemplateToolStripMenuItem.Name = "editTemplateToolStripMenuItem";
            editTemplateToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F10;
            editTemplateToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            editTemplateToolStripMenuItem.Text = "Edit Template";
            editTemplateToolStripMenuItem.Click += UpdateTemplateClick;
            // 
            // advancedToolStripMenuItem
            // 
            advancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { snapshotManagementToolStripMenuItem, toolStripSeparator1, indexManagementToolStripMenuItem, toolStripSeparator2, getAllRecordsInIndexToolStripMenuItem, cleanupWizardToolStripMenuItem, emailMsgStorageWizardToolStripMenuItem, indexArchiveWizardToolStripMenuItem });
            advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
            advancedToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            advancedToolStripMenuItem.Text = "&Advanced";
            // 
            // snapshotManagementToolStripMenuItem
            // 
            snapshotManagementToolStripMenuItem.Name = "snapshotManagementToolStripMenuItem";
            snapshotManagementToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            snapshotManagementToolStripMenuItem.Text = "Snapshot Management";
            snapshotManagementToolStripMenuItem.Click += snapshotManagementToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(208, 6);
            // 
            // indexManagementToolStripMenuItem
            // 
            indexManagementToolStripMenuItem.Name = "indexManagementToolStripMenuItem";
            indexManagementToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            indexManagementToolStripMenuItem.Text = "Index Management";
            indexManagementToolStripMenuItem.Click += totalRecordCountsToolStripMenuItem_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(208, 6);
            // 
            // getAllRecordsInIndexToolStripMenuItem
            // 
            getAllRecordsInIndexToolStripMenuItem.Name = "getAllRecordsInIndexToolStripMenuItem";
            getAllRecordsInIndexToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            getAllRecordsInIndexToolStripMenuItem.Text = "Documents Cleanup";
            getAllRecordsInIndexToolStripMenuItem.Click += getAllRecordsInIndexToolStripMenuItem_Click;
            // 
            // cleanupWizardToolStripMenuItem
            // 
            cleanupWizardToolStripMenuItem.Name = "cleanupWizardToolStripMenuItem";
            cleanupWizardToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            cleanupWizardToolStripMenuItem.Text = "Cleanup Wizard";
            cleanupWizardToolStripMenuItem.Click += cleanupWizardToolStripMenuItem_Click;
            // 
            // emailMsgStorageWizardToolStripMenuItem
            // 
            emailMsgStorageWizardToolStripMenuItem.Name = "emailMsgStorageWizardToolStripMenuItem";
            emailMsgStorageWizardToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            emailMsgStorageWizardToolStripMenuItem.Text = "Email Msg Storage Wizard";
            emailMsgStorageWizardToolStripMenuItem.Click += emailMsgStorageWizardToolStripMenuItem_Click;
            // 
            // indexArchiveWizardToolStripMenuItem
            // 
            indexArchiveWizardToolStripMenuItem.Name = "indexArchiveWizardToolStripMenuItem";
            indexArchiveWizardToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            indexArchiveWizardToolStripMenuItem.Text = "Index Archive Wizard";
            indexArchiveWizardToolStripMenuItem.Click += indexArchiveWizardToolStripMenuItem_Click;
            // 
            // commonQueriesToolStripMenuItem
            // 
            commonQueriesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { anyMediaToolStripMenuItem, emailToolStripMenuItem, chatToolStripMenuItem, sMSToolStripMenuItem, openMediaToolStripMenuItem, selectDateOrIndexToolStripMenuItem });
            commonQueriesToolStripMenuItem.Name = "commonQueriesToolStripMenuItem";
            commonQueriesToolStripMenuItem.Size = new System.Drawing.Size(104, 20);
            commonQueriesToolStripMenuItem.Text = "Common Filters";
            // 
            // anyMediaToolStripMenuItem
            // 
            anyMediaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { anyFailedRoute, anySystemInbox });
            anyMediaToolStripMenuItem.Name = "anyMediaToolStripMenuItem";
            anyMediaToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            anyMediaToolStripMenuItem.Text = "Any Media";
            // 
            // anyFailedRoute
            // 
            anyFailedRoute.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { anyAllFailedRoute, anyInvalidDestination, anyWorkflowException, anyHardAudit, anyMaxReRingAttempts });
            anyFailedRoute.Name = "anyFailedRoute";
            anyFailedRoute.Size = new System.Drawing.Size(142, 22);
            anyFailedRoute.Text = "FailedRoute";
            // 
            // anyAllFailedRoute
            // 
            anyAllFailedRoute.Name = "anyAllFailedRoute";
            anyAllFailedRoute.Size = new System.Drawing.Size(183, 22);
            anyAllFailedRoute.Text = "All";
            anyAllFailedRoute.Click += CommonFilter_Click;
            // 
            // anyInvalidDestination
            // 
            anyInvalidDestination.Name = "anyInvalidDestination";
            anyInvalidDestination.Size = new System.Drawing.Size(183, 22);
            anyInvalidDestination.Text = "InvalidDestination";
            anyInvalidDestination.Click += CommonFilter_Click;
            // 
            // anyWorkflowException
            // 
            anyWorkflowException.Name = "anyWorkflowException";
            anyWorkflowException.Size = new System.Drawing.Size(183, 22);
            anyWorkflowException.Text = "WorkflowException";
            anyWorkflowException.Click += CommonFilter_Click;
            // 
            // anyHardAudit
            // 
            anyHardAudit.Name = "anyHardAudit";
            anyHardAudit.Size = new System.Drawing.Size(183, 22);
            anyHardAudit.Text = "HardAudit";
            anyHardAudit.Click += CommonFilter_Click;
            // 
            // anyMaxReRingAttempts
            // 
            anyMaxReRingAttempts.Name = "anyMaxReRingAttempts";
            anyMaxReRingAttempts.Size = new System.Drawing.Size(183, 22);
            anyMaxReRingAttempts.Text = "MaxReRingAttempts";
            anyMaxReRingAttempts.Click += CommonFilter_Click;
            // 
            // anySystemInbox
            // 
            anySystemInbox.Name = "anySystemInbox";
            anySystemInbox.Size = new System.Drawing.Size(142, 22);
            anySystemInbox.Tag = "";
            anySystemInbox.Text = "SystemInbox";
            anySystemInbox.Click += CommonFilter_Click;
            // 
            // emailToolStripMenuItem
            // 
            emailToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { emailFailedRoute, emailSystemInbox });
            emailToolStripMenuItem.Name = "emailToolStripMenuItem";
            emailToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            emailToolStripMenuItem.Text = "Email";
            // 
            // emailFailedRoute
            // 
            emailFailedRoute.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { emailAllFailedRoute, emailInvalidDestination, emailWorkflowException, emailHardAudit, emailNoMatchingQueueEmail, emailMaxReRingAttempts, emailBounceDetected, emailFailedSend });
            emailFailedRoute.Name = "emailFailedRoute";
            emailFailedRoute.Size = new System.Drawing.Size(142, 22);
            emailFailedRoute.Text = "FailedRoute";
            // 
            // emailAllFailedRoute
            // 
            emailAllFailedRoute.Name = "emailAllFailedRoute";
            emailAllFailedRoute.Size = new System.Drawing.Size(205, 22);
            emailAllFailedRoute.Text = "All";
            emailAllFailedRoute.Click += CommonFilter_Click;
            // 
            // emailInvalidDestination
            // 
            emailInvalidDestination.Name = "emailInvalidDestination";
            emailInvalidDestination.Size = new System.Drawing.Size(205, 22);
            emailInvalidDestination.Text = "InvalidDestination";
            emailInvalidDestination.Click += CommonFilter_Click;
            // 
            // emailWorkflowException
            // 
            emailWorkflowException.Name = "emailWorkflowException";
            emailWorkflowException.Size = new System.Drawing.Size(205, 22);
            emailWorkflowException.Text = "WorkflowException";
            emailWorkflowException.Click += CommonFilter_Click;
            // 
            // emailHardAudit
            // 
            emailHardAudit.Name = "emailHardAudit";
            emailHardAudit.Size = new System.Drawing.Size(205, 22);
            emailHardAudit.Text = "HardAudit";
            emailHardAudit.Click += CommonFilter_Click;
            // 
            // emailNoMatchingQueueEmail
            // 
            emailNoMatchingQueueEmail.Name = "emailNoMatchingQueueEmail";
            emailNoMatchingQueueEmail.Size = new System.Drawing.Size(205, 22);
            emailNoMatchingQueueEmail.Text = "NoMatchingQueueEmail";
            emailNoMatchingQueueEmail.Click += CommonFilter_Click;
            // 
            // emailMaxReRingAttempts
            // 
            emailMaxReRingAttempts.Name = "emailMaxReRingAttempts";
            emailMaxReRingAttempts.Size = new System.Drawing.Size(205, 22);
            emailMaxReRingAttempts.Text = "MaxReRingAttempts";
            emailMaxReRingAttempts.Click += CommonFilter_Click;
            // 
            // emailBounceDetected
            // 
            emailBounceDetected.Name = "emailBounceDetected";
            emailBounceDetected.Size = new System.Drawing.Size(205, 22);
            emailBounceDetected.Text = "BounceDetected";
            emailBounceDetected.Click += CommonFilter_Click;
            // 
            // emailFailedSend
            // 
            emailFailedSend.Name = "emailFailedSend";
            emailFailedSend.Size = new System.Drawing.Size(205, 22);
            emailFailedSend.Text = "FailedSend";
            emailFailedSend.Click += CommonFilter_Click;
            // 
            // emailSystemInbox
            // 
            emailSystemInbox.Name = "emailSystemInbox";
            emailSystemInbox.Size = new System.Drawing.Size(142, 22);
            emailSystemInbox.Text = "SystemInbox";
            emailSystemInbox.Click += CommonFilter_Click;
            // 
            // chatToolStripMenuItem
            // 
            chatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { chatFailedRoute, chatSystemInbox });
            chatToolStripMenuItem.Name = "chatToolStripMenuItem";
            chatToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            chatToolStripMenuItem.Text = "Chat";
            // 
            // chatFailedRoute
            // 
            chatFailedRoute.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { chatAllFailedRoute, chatInvalidDestination, chatWorkflowException, chatHardAudit, chatMaxReRingAttempts });
            chatFailedRoute.Name = "chatFailedRoute";
            chatFailedRoute.Size = new System.Drawing.Size(142, 22);
            chatFailedRoute.Text = "FailedRoute";
            // 
            // chatAllFailedRoute
            // 
            chatAllFailedRoute.Name = "chatAllFailedRoute";
            chatAllFailedRoute.Size = new System.Drawing.Size(183, 22);
            chatAllFailedRoute.Text = "All";
            chatAllFailedRoute.Click += CommonFilter_Click;
            // 
            // chatInvalidDestination
            // 
            chatInvalidDestination.Name = "chatInvalidDestination";
            chatInvalidDestination.Size = new System.Drawing.Size(183, 22);
            chatInvalidDestination.Text = "InvalidDestination";
            chatInvalidDestination.Click += CommonFilter_Click;
            // 
            // chatWorkflowException
            // 
            chatWorkflowException.Name = "chatWorkflowException";
            chatWorkflowException.Size = new System.Drawing.Size(183, 22);
            chatWorkflowException.Text = "WorkflowException";
            chatWorkflowException.Click += CommonFilter_Click;
            // 
            // chatHardAudit
            // 
            chatHardAudit.Name = "chatHardAudit";
            chatHardAudit.Size = new System.Drawing.Size(183, 22);
            chatHardAudit.Text = "HardAudit";
            chatHardAudit.Click += CommonFilter_Click;
            // 
            // chatMaxReRingAttempts
            // 
            chatMaxReRingAttempts.Name = "chatMaxReRingAttempts";
            chatMaxReRingAttempts.Size = new System.Drawing.Size(183, 22);
            chatMaxReRingAttempts.Text = "MaxReRingAttempts";
            chatMaxReRingAttempts.Click += CommonFilter_Click;
            // 
            // chatSystemInbox
            // 
            chatSystemInbox.Name = "chatSystemInbox";
            chatSystemInbox.Size = new System.Drawing.Size(142, 22);
            chatSystemInbox.Text = "SystemInbox";
            chatSystemInbox.Click += CommonFilter_Click;
            // 
            // sMSToolStripMenuItem
            // 
            sMSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { smsFailedRoute, smsSystemInbox });
            sMSToolStripMenuItem.Name = "sMSToolStripMenuItem";
            sMSToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            sMSToolStripMenuItem.Text = "SMS";
            // 
            // smsFailedRoute
            // 
            smsFailedRoute.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { smsAllFailedRoute, smsInvalidDestination, smsWorkflowException, smsHardAudit, smsMaxReRingAttempts });
            smsFailedRoute.Name = "smsFailedRoute";
            smsFailedRoute.Size = new System.Drawing.Size(142, 22);
            smsFailedRoute.Text = "FailedRoute";
            // 
            // smsAllFailedRoute
            // 
            smsAllFailedRoute.Name = "smsAllFailedRoute";
            smsAllFailedRoute.Size = new System.Drawing.Size(183, 22);
            smsAllFailedRoute.Text = "All";
            smsAllFailedRoute.Click += CommonFilter_Click;
            // 
            // smsInvalidDestination
            // 
            smsInvalidDestination.Name = "smsInvalidDestination";
            smsInvalidDestination.Size = new System.Drawing.Size(183, 22);
            smsInvalidDestination.Text = "InvalidDestination";
            smsInvalidDestination.Click += CommonFilter_Click;
            // 
            // smsWorkflowException
            // 
            smsWorkflowException.Name = "smsWorkflowException";
            smsWorkflowException.Size = new System.Drawing.Size(183, 22);
            smsWorkflowException.Text = "WorkflowException";
            smsWorkflowException.Click += CommonFilter_Click;
            // 
            // smsHardAudit
            // 
            smsHardAudit.Name = "smsHardAudit";
            smsHardAudit.Size = new System.Drawing.Size(183, 22);
            smsHardAudit.Text = "HardAudit";
            smsHardAudit.Click += CommonFilter_Click;
            // 
            // smsMaxReRingAttempts
            // 
            smsMaxReRingAttempts.Name = "smsMaxReRingAttempts";
            smsMaxReRingAttempts.Size = new System.Drawing.Size(183, 22);
            smsMaxReRingAttempts.Text = "MaxReRingAttempts";
            smsMaxReRingAttempts.Click += CommonFilter_Click;
            // 
            // smsSystemInbox
            // 
            smsSystemInbox.Name = "smsSystemInbox";
            smsSystemInbox.Size = new System.Drawing.Size(142, 22);
            smsSystemInbox.Text = "SystemInbox";
            smsSystemInbox.Click += CommonFilter_Click;
            // 
            // openMediaToolStripMenuItem
            // 
            openMediaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { openmediaFailedRoute, openmediaSystemInbox });
            openMediaToolStripMenuItem.Name = "openMediaToolStripMenuItem";
            openMediaToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            openMediaToolStripMenuItem.Text = "Open Media";
            // 
            // openmediaFailedRoute
            // 
            openmediaFailedRoute.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { openmediaAllFailedRoute, openmediaInvalidDestination, openmediaWorkflowException, openmediaHardAudit, openmediaMaxReRingAttempts });
            openmediaFailedRoute.Name = "openmediaFailedRoute";
            openmediaFailedRoute.Size = new System.Drawing.Size(142, 22);
            openmediaFailedRoute.Text = "FailedRoute";
            // 
            // openmediaAllFailedRoute
            // 
            openmediaAllFailedRoute.Name = "openmediaAllFailedRoute";
            openmediaAllFailedRoute.Size = new System.Drawing.Size(183, 22);
            openmediaAllFailedRoute.Text = "All";
            openmediaAllFailedRoute.Click += CommonFilter_Click;
            // 
            // openmediaInvalidDestination
            // 
            openmediaInvalidDestination.Name = "openmediaInvalidDestination";
            openmediaInvalidDestination.Size = new System.Drawing.Size(183, 22);
            openmediaInvalidDestination.Text = "InvalidDestination";
            openmediaInvalidDestination.Click += CommonFilter_Click;
            // 
            // openmediaWorkflowException
            // 
            openmediaWorkflowException.Name = "openmediaWorkflowException";
            openmediaWorkflowException.Size = new System.Drawing.Size(183, 22);
            openmediaWorkflowException.Text = "WorkflowException";
            openmediaWorkflowException.Click += CommonFilter_Click;
            // 
            // openmediaHardAudit
            // 
            openmediaHardAudit.Name = "openmediaHardAudit";
            openmediaHardAudit.Size = new System.Drawing.Size(183, 22);
            openmediaHardAudit.Text = "HardAudit";
            openmediaHardAudit.Click += CommonFilter_Click;
            // 
            // openmediaMaxReRingAttempts
            // 
            openmediaMaxReRingAttempts.Name = "openmediaMaxReRingAttempts";
            openmediaMaxReRingAttempts.Size = new System.Drawing.Size(183, 22);
            openmediaMaxReRingAttempts.Text = "MaxReRingAttempts";
            openmediaMaxReRingAttempts.Click += CommonFilter_Click;
            // 
            // openmediaSystemInbox
            // 
            openmediaSystemInbox.Name = "openmediaSystemInbox";
            openmediaSystemInbox.Size = new System.Drawing.Size(142, 22);
            openmediaSystemInbox.Text = "SystemInbox";
            openmediaSystemInbox.Click += CommonFilter_Click;
            // 
            // selectDateOrIndexToolStripMenuItem
            // 
            selectDateOrIndexToolStripMenuItem.Name = "selectDateOrIndexToolStripMenuItem";
            selectDateOrIndexToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            selectDateOrIndexToolStripMenuItem.Text = "Filter by DateCreated";
            selectDateOrIndexToolStripMenuItem.Click += selectDateOrIndexToolStripMenuItem_Click;
            // 
            // datePanelTableLayout
            // 
            datePanelTableLayout.AutoSize = true;
            datePanelTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 244F));
            datePanelTableLayout.Controls.Add(panelDateCalender);
            datePanelTableLayout.Controls.Add(panelDateTodayBtn);
            datePanelTableLayout.Controls.Add(panelDateYesterdayBtn);
            datePanelTableLayout.Controls.Add(panelDateThisWeekBtn);
            datePanelTableLayout.Controls.Add(panelDateLastWeekBtn);
            datePanelTableLayout.Controls.Add(panelDateThisMonthBtn);
            datePanelTableLayout.Controls.Add(panelDateLastMonthBtn);
            datePanelTableLayout.Controls.Add(panelDateThisYearBtn);
            datePanelTableLayout.Controls.Add(panelDateLastYearBtn);
            datePanelTableLayout.Location = new System.Drawing.Point(0, 76);
            datePanelTableLayout.Name = "datePanelTableLayout";
            datePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            datePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 138F));
            datePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            datePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            datePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            datePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            datePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            datePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            datePanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            datePanelTableLayout.Size = new System.Drawing.Size(244, 357);
            datePanelTableLayout.TabIndex = 2;
            datePanelTableLayout.Visible = false;
            // 
            // panelDateCalender
            // 
            panelDateCalender.Location = new System.Drawing.Point(9, 9);
            panelDateCalender.MaxSelectionCount = 100;
            panelDateCalender.Name = "panelDateCalender";
            panelDateCalender.TabIndex = 0;
            // 
            // panelDateTodayBtn
            // 
            panelDateTodayBtn.BackColor = System.Drawing.Color.LightGray;
            panelDateTodayBtn.FlatAppearance.BorderSize = 0;
            panelDateTodayBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            panelDateTodayBtn.ForeColor = System.Drawing.Color.Black;
            panelDateTodayBtn.Location = new System.Drawing.Point(8, 32);
            panelDateTodayBtn.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            panelDateTodayBtn.Name = "panelDateTodayBtn";
            panelDateTodayBtn.Size = new System.Drawing.Size(192, 20);
            panelDateTodayBtn.TabIndex = 1;
            panelDateTodayBtn.Text = "Today";
            panelDateTodayBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            panelDateTodayBtn.UseVisualStyleBackColor = false;
            // 
            // panelDateYesterdayBtn
            // 
            panelDateYesterdayBtn.BackColor = System.Drawing.Color.LightGray;
            panelDateYesterdayBtn.FlatAppearance.BorderSize = 0;
            panelDateYesterdayBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            panelDateYesterdayBtn.ForeColor = System.Drawing.Color.Black;
            panelDateYesterdayBtn.Location = new System.Drawing.Point(8, 175);
            panelDateYesterdayBtn.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            panelDateYesterdayBtn.Name = "panelDateYesterdayBtn";
            panelDateYesterdayBtn.Size = new System.Drawing.Size(236, 19);
            panelDateYesterdayBtn.TabIndex = 2;
            panelDateYesterdayBtn.Text = "Yesterday";
            panelDateYesterdayBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            panelDateYesterdayBtn.UseVisualStyleBackColor = false;
            // 
            // panelDateThisWeekBtn
            // 
            panelDateThisWeekBtn.BackColor = System.Drawing.Color.LightGray;
            panelDateThisWeekBtn.FlatAppearance.BorderSize = 0;
            panelDateThisWeekBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            panelDateThisWeekBtn.ForeColor = System.Drawing.Color.Black;
            panelDateThisWeekBtn.Location = new System.Drawing.Point(8, 199);
            panelDateThisWeekBtn.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            panelDateThisWeekBtn.Name = "panelDateThisWeekBtn";
            panelDateThisWeekBtn.Size = new System.Drawing.Size(236, 19);
            panelDateThisWeekBtn.TabIndex = 3;
            panelDateThisWeekBtn.Text = "This Week";
            panelDateThisWeekBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            panelDateThisWeekBtn.UseVisualStyleBackColor = false;
            // 
            // panelDateLastWeekBtn
            // 
            panelDateLastWeekBtn.BackColor = System.Drawing.Color.LightGray;
            panelDateLastWeekBtn.FlatAppearance.BorderSize = 0;
            panelDateLastWeekBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            panelDateLastWeekBtn.ForeColor = System.Drawing.Color.Black;
            panelDateLastWeekBtn.Location = new System.Drawing.Point(8, 223);
            panelDateLastWeekBtn.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            panelDateLastWeekBtn.Name = "panelDateLastWeekBtn";
            panelDateLastWeekBtn.Size = new System.Drawing.Size(236, 20);
            panelDateLastWeekBtn.TabIndex = 4;
            panelDateLastWeekBtn.Text = "Last Week";
            panelDateLastWeekBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            panelDateLastWeekBtn.UseVisualStyleBackColor = false;
            // 
            // panelDateThisMonthBtn
            // 
            panelDateThisMonthBtn.BackColor = System.Drawing.Color.LightGray;
            panelDateThisMonthBtn.FlatAppearance.BorderSize = 0;
            panelDateThisMonthBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            panelDateThisMonthBtn.ForeColor = System.Drawing.Color.Black;
            panelDateThisMonthBtn.Location = new System.Drawing.Point(8, 248);
            panelDateThisMonthBtn.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            panelDateThisMonthBtn.Name = "panelDateThisMonthBtn";
            panelDateThisMonthBtn.Size = new System.Drawing.Size(236, 21);
            panelDateThisMonthBtn.TabIndex = 5;
            panelDateThisMonthBtn.Text = "This Month";
            panelDateThisMonthBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            panelDateThisMonthBtn.UseVisualStyleBackColor = false;
            // 
            // panelDateLastMonthBtn
            // 
            panelDateLastMonthBtn.BackColor = System.Drawing.Color.LightGray;
            panelDateLastMonthBtn.FlatAppearance.BorderSize = 0;
            panelDateLastMonthBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            panelDateLastMonthBtn.ForeColor = System.Drawing.Color.Black;
            panelDateLastMonthBtn.Location = new System.Drawing.Point(8, 274);
            panelDateLastMonthBtn.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            panelDateLastMonthBtn.Name = "panelDateLastMonthBtn";
            panelDateLastMonthBtn.Size = new System.Drawing.Size(236, 23);
            panelDateLastMonthBtn.TabIndex = 6;
            panelDateLastMonthBtn.Text = "Last Month";
            panelDateLastMonthBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            panelDateLastMonthBtn.UseVisualStyleBackColor = false;
            // 
            // panelDateThisYearBtn
            // 
            panelDateThisYearBtn.BackColor = System.Drawing.Color.LightGray;
            panelDateThisYearBtn.FlatAppearance.BorderSize = 0;
            panelDateThisYearBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            panelDateThisYearBtn.ForeColor = System.Drawing.Color.Black;
            panelDateThisYearBtn.Location = new System.Drawing.Point(8, 302);
            panelDateThisYearBtn.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            panelDateThisYearBtn.Name = "panelDateThisYearBtn";
            panelDateThisYearBtn.Size = new System.Drawing.Size(236, 20);
            panelDateThisYearBtn.TabIndex = 7;
            panelDateThisYearBtn.Text = "This Year";
            panelDateThisYearBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            panelDateThisYearBtn.UseVisualStyleBackColor = false;
            // 
            // panelDateLastYearBtn
            // 
            panelDateLastYearBtn.BackColor = System.Drawing.Color.LightGray;
            panelDateLastYearBtn.FlatAppearance.BorderSize = 0;
            panelDateLastYearBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            panelDateLastYearBtn.ForeColor = System.Drawing.Color.Black;
            panelDateLastYearBtn.Location = new System.Drawing.Point(8, 327);
            panelDateLastYearBtn.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            panelDateLastYearBtn.Name = "panelDateLastYearBtn";
            panelDateLastYearBtn.Size = new System.Drawing.Size(236, 21);
            panelDateLastYearBtn.TabIndex = 8;
            panelDateLastYearBtn.Text = "Last Year";
            panelDateLastYearBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            panelDateLastYearBtn.UseVisualStyleBackColor = false;
            // 
            // headToolStrip
            // 
            headToolStrip.AutoSize = false;
            headToolStrip.CanOverflow = false;
            headToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            headToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            headToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lblTLS, btnSettings2, lblElasticsearch, bar1, lblCluster, btnRefreshHealth, toolStripSeparator3, lblLastUpdate, toolStripSeparator4, lblHealth });
            headToolStrip.Location = new System.Drawing.Point(0, 24);
            headToolStrip.Name = "headToolStrip";
            headToolStrip.Padding = new System.Windows.Forms.Padding(8);
            headToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            headToolStrip.Size = new System.Drawing.Size(1354, 40);
            headToolStrip.Stretch = true;
            headToolStrip.TabIndex = 2;
            headToolStrip.Text = "Head";
            // 
            // lblTLS
            // 
            lblTLS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            lblTLS.Image = Properties.Resources.tls;
            lblTLS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            lblTLS.Name = "lblTLS";
            lblTLS.Size = new System.Drawing.Size(8, 21);
            lblTLS.ToolTipText = "TLS enabled";
            // 
            // btnSettings2
            // 
            btnSettings2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSettings2.Image = Properties.Resources.settings16x16;
            btnSettings2.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSettings2.Name = "btnSettings2";
            btnSettings2.Size = new System.Drawing.Size(23, 21);
            btnSettings2.ToolTipText = "Elasticsearch Settings";
            btnSettings2.Click += btnSettings_Click;
            // 
            // lblElasticsearch
            // 
            lblElasticsearch.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblElasticsearch.Name = "lblElasticsearch";
            lblElasticsearch.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            lblElasticsearch.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            lblElasticsearch.Size = new System.Drawing.Size(190, 21);
            lblElasticsearch.Text = "Elasticsearch Manager";
            // 
            // bar1
            // 
            bar1.Name = "bar1";
            bar1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            bar1.Size = new System.Drawing.Size(6, 24);
            // 
            // lblCluster
            // 
            lblCluster.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblCluster.Name = "lblCluster";
            lblCluster.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            lblCluster.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            lblCluster.Size = new System.Drawing.Size(77, 21);
            lblCluster.Text = "CLUSTER";
            // 
            // btnRefreshHealth
            // 
            btnRefreshHealth.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            btnRefreshHealth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnRefreshHealth.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { refreshManual, refresh1, refresh5, refresh10, refresh30, refresh60 });
            btnRefreshHealth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnRefreshHealth.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRefreshHealth.Name = "btnRefreshHealth";
            btnRefreshHealth.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            btnRefreshHealth.Size = new System.Drawing.Size(67, 21);
            btnRefreshHealth.Text = "Refresh";
            btnRefreshHealth.ButtonClick += btnRefreshHealth_ButtonClick;
            // 
            // refreshManual
            // 
            refreshManual.Name = "refreshManual";
            refreshManual.Size = new System.Drawing.Size(171, 22);
            refreshManual.Text = "Manual";
            refreshManual.Click += refreshManual_Click;
            // 
            // refresh1
            // 
            refresh1.Name = "refresh1";
            refresh1.Size = new System.Drawing.Size(171, 22);
            refresh1.Text = "Every 1 Second";
            refresh1.Click += refresh1_Click;
            // 
            // refresh5
            // 
            refresh5.Name = "refresh5";
            refresh5.Size = new System.Drawing.Size(171, 22);
            refresh5.Text = "Every 5 Seconds";
            refresh5.Click += refresh5_Click;
            // 
            // refresh10
            // 
            refresh10.Name = "refresh10";
            refresh10.Size = new System.Drawing.Size(171, 22);
            refresh10.Text = "Every 10 Seconds";
            refresh10.Click += refresh10_Click;
            // 
            // refresh30
            // 
            refresh30.Name = "refresh30";
            refresh30.Size = new System.Drawing.Size(171, 22);
            refresh30.Text = "Every 30 Seconds";
            refresh30.Click += refresh30_Click;
            // 
            // refresh60
            // 
            refresh60.Name = "refresh60";
            refresh60.Size = new System.Drawing.Size(171, 22);
            refresh60.Text = "Every 60 Seconds";
            refresh60.Click += refresh60_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 24);
            // 
            // lblLastUpdate
            // 
            lblLastUpdate.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            lblLastUpdate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblLastUpdate.Name = "lblLastUpdate";
            lblLastUpdate.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            lblLastUpdate.Size = new System.Drawing.Size(78, 21);
            lblLastUpdate.Text = "LAST UPDATE";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 24);
            // 
            // lblHealth
            // 
            lblHealth.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            lblHealth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblHealth.Name = "lblHealth";
            lblHealth.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            lblHealth.Size = new System.Drawing.Size(51, 21);
            lblHealth.Text = "HEALTH";
            // 
            // FrmGridContainer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1354, 497);
            Controls.Add(searchToolStrip);
            Controls.Add(headToolStrip);
            Controls.Add(InitialInstructions);
            Controls.Add(datePanelTableLayout);
            Controls.Add(tsPaging);
            Controls.Add(msMenu);
            Icon = Properties.Resources.elderix_blue_logo__2_;
            MainMenuStrip = msMenu;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmGridContainer";
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += FrmGridContainer_FormClosing;
            Load += FrmGridContainer_Load;
            tsPaging.ResumeLayout(false);
            tsPaging.PerformLayout();
            searchToolStrip.ResumeLayout(false);
            searchToolStrip.PerformLayout();
            PropertiesDialog.ResumeLayout(false);
            OptionsDialog.ResumeLayout(false);
            OptionsDialog.PerformLayout();
            FindDialog.ResumeLayout(false);
            FindDialog.PerformLayout();
            msMenu.ResumeLayout(false);
            msMenu.PerformLayout();
            datePanelTableLayout.ResumeLayout(false);
            headToolStrip.ResumeLayout(false);
            headToolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
