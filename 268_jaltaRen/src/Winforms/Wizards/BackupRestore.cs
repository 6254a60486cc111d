/*
 * Runs a two-page backup/restore wizard. The selection page gathers backup or restore, lab or live
 * restore type, and a source: a local file or a server-side backup from a list. The processing
 * page hands that choice to the controller. On Load, Initialize points the shared
 * BackupRestoreState at this form, subscribes to its events and starts fetching the server file
 * list. The state's start and completion events then drive the cursor, the processing display and
 * which wizard buttons are usable. Closing the form tells the controller to finish and detaches
 * those handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForms.Wizards.Common;
using jaltaRen.WinForms.Wizards.Controllers;
using jaltaRen.WinForms.Wizards.Properties;
using jaltaRen.WinForms.Wizards.States;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.WinForms.Wizards
{
	public class BackupRestore : WindowsFormView
	{
		public BackupRestore()
		{
			InitializeComponent();
			liveRestore_RadioButton.CheckedChanged += liveRestore_RadioButton_CheckedChanged;
		}

		private WizardControl wizardControl1;

		private GradientPanel gradientPanel1;

		private WizardContainer wizardContainer1;

		private WizardControlPage pageProcessing;

		private ProcessingControl processingControl1;

		private WizardControlPage pageSelection;

		private RadioButton radioButton_Backup;

		private RadioButton radioButton_Restore;

		private SaveFileDialog saveFileDialog1;

		private OpenFileDialog openFileDialog1;

		private Label mBlankLabel;

		private RadioButton labRestore_RadioButton;

		private RadioButton liveRestore_RadioButton;

		private GroupBox typeGroupBox;

		private GroupBox sourceGroupBox;

		private RadioButton mRestoreLocalRadioButton;

		private TextBox textBox_RestoreFile;

		private Label label1;

		private Button button_RestoreBrowse;

		private TextBox txtIPAddress;

		private RadioButton radioButton_RestoreServer;

		private ListBox listBox_RestoreFiles;

		private CheckBox checkBox_Sync;

		private LinkLabel linkLabel2;

		private LinkLabel linkLabel1;

		private System.ComponentModel.IContainer components;

		public BackupRestoreController Controller
		{
			get
			{
				// The `as` cast yields null when the base controller is of another type, so
				// callers depend on the form being wired to a BackupRestoreController.
				return base.Controller as BackupRestoreController;
			}
		}

		public BackupRestoreState State
		{
			get
			{
				return base.Controller.State as BackupRestoreState;
			}
		}

		public bool IsBackup
		{
			get
			{
				return radioButton_Backup.Checked;
			}
		}

		public bool IsRestore
		{
			get
			{
				return radioButton_Restore.Checked;
			}
		}

		public bool IsRestoreLocal
		{
			get
			{
				// The source radio buttons keep their checked state while Backup is selected, so
				// the IsRestore test stops a stale local choice from counting.
				return IsRestore && mRestoreLocalRadioButton.Checked;
			}
		}

		public bool IsRestoreServer
		{
			get
			{
				return IsRestore && radioButton_RestoreServer.Checked;
			}
		}

		/// <summary>
		/// Runs on form Load. Handlers are attached before the file-list fetch starts, so the
		/// completion event cannot be missed.
		/// </summary>
		protected virtual void Initialize()
		{
			gradientPanel1.BorderStyle = BorderStyle.FixedSingle;
			State.SynchronizingObject = this;
			hookUpEvents();
			pageSelection_PageLoad(this, EventArgs.Empty);

			// Restore is offered only on a server whose enterprise IP matches the authenticated
			// server IP; otherwise only backup can be chosen.
			radioButton_Restore.Enabled = (jaltaRen.BAL.Settings.Common.IsServer && (jaltaRen.BAL.Settings.Common.EnterpriseIPAddress == Authentication.Instance.ServerIPAddress));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void wizardControl1_Load(object sender, EventArgs e)
		{
			// Forces backup mode on wizard load, which also disables the restore type and source
			// group boxes.
			switchBackupRestoreMode(true);
		}

		private void radioButton_Backup_CheckedChanged(object sender, EventArgs e)
		{
			switchBackupRestoreMode(radioButton_Backup.Checked);
		}

		private void liveRestore_RadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// If the user answers No, checking the lab button unchecks the live one in the same
			// group box. That raises this handler again with Checked false, so the warning does
			// not repeat.
			if (liveRestore_RadioButton.Checked)
			{
				DialogResult result = MessageBox.Show(Properties.Resources.PacifyLegalWarningText,
					 Properties.Resources.PacifyLegalWarningCaption,
					 MessageBoxButtons.YesNo,
					 MessageBoxIcon.Exclamation);
				if (result == DialogResult.No)
				{
					labRestore_RadioButton.Checked = true;
				}
				else
				{
					Logger.Log(Level.Verbose, "User accepted the liability warning and wants to proceed with the Live Restore.");
				}
			}
		}

		private void button_RestoreBrowse_Click(object sender, EventArgs e)
		{
			// Cancel leaves the current path untouched. Otherwise a non-empty path replaces it,
			// and the click on the local radio makes IsRestoreLocal pick that path.
			if (openFileDialog1.ShowDialog(this) != DialogResult.Cancel)
			{
				var filePath = openFileDialog1.FileName;
				if (!String.IsNullOrEmpty(filePath))
					textBox_RestoreFile.Text = filePath;

				mRestoreLocalRadioButton.PerformClick();
			}
		}

		private void switchBackupRestoreMode(bool aBackupMode)
		{
			// Setting Checked raises the radio handlers, which call back into this method with the
			// same value. The calls stop because re-setting an unchanged Checked value raises no
			// event.
			radioButton_Backup.Checked = aBackupMode;
			sourceGroupBox.Enabled = !aBackupMode;
			typeGroupBox.Enabled = !aBackupMode;
		}

		private void BackupRestore_Load(object sender, EventArgs e)
		{
			Initialize();
		}

		private void State_RetreivedBackupFileListComplete(object sender, EventArgs e)
		{
			// Binds the fetched list, re-enables the page, and returns the wizard to backup mode
			// as its default.
			listBox_RestoreFiles.DataSource = State.BackupFileList;

			showPageSelectionWaiting(false);

			radioButton_Backup.PerformClick();
			switchBackupRestoreMode(true);

		}

		private void pageSelection_PageLoad(object sender, EventArgs e)
		{
			// Fetches only while the list is null, so the page shows a waiting state just until
			// the first result arrives.
			if (State.BackupFileList == null)
			{
				showPageSelectionWaiting(true);
				Controller.StartGetServerBackupFiles();
			}
		}

		private void pageProcessing_PageLoad(object sender, EventArgs e)
		{
			processBackupRestore();
		}
		// Process Logic
		private void processBackupRestore()
		{
			// Runs when the processing page loads. Neither branch runs if no mode radio is
			// checked.
			if (IsBackup)
				Controller.StartBackup();
			else if (IsRestore)
				StartRestore();
		}

		private void StartRestore()
		{
			// The final argument is true for a lab restore and false for a live one. The IP text
			// is passed whether or not sync is checked.
			if (IsRestoreLocal)
				Controller.StartRestore(textBox_RestoreFile.Text, checkBox_Sync.Checked, txtIPAddress.Text, labRestore_RadioButton.Checked);
			else if (IsRestoreServer)
				Controller.StartRestore(listBox_RestoreFiles.SelectedValue.ToString(), checkBox_Sync.Checked, txtIPAddress.Text, labRestore_RadioButton.Checked);
		}

		private void State_BackupOrRestoreStarted(object sender, EventArgs e)
		{
			// Shared by both start events. Navigation and cancel stay disabled until a completion
			// handler enables Finish.
			Cursor = Cursors.WaitCursor;

			pageProcessing.NextEnabled = false;
			pageProcessing.BackEnabled = false;
			pageProcessing.CancelEnabled = false;

			processingControl1.Start();
		}

		private void State_BackupComplete(object sender, TaskCompleteEventArgs e)
		{
			Logger.Log(Level.Verbose, "BackupRestore:BackupComplete");

			processingControl1.Stop();

			// Errors are only shown in the processing control's status text. Afterwards Finish
			// becomes the only usable button.
			if (e.HasErrors)
				processingControl1.SetStatusMessage(string.Format("{0}: {1}", Properties.Resources.CompletedWithError, e.Errors));

			pageProcessing.FinishEnabled = true;
			pageProcessing.FinishVisible = true;

			pageProcessing.NextEnabled = false;
			pageProcessing.BackEnabled = false;
			pageProcessing.CancelVisible = false;
			pageProcessing.CancelOverFinish = false;
			Cursor = Cursors.Default;
		}

		private void State_RestoreComplete(object sender, TaskCompleteEventArgs e)
		{
			processingControl1.Stop();

			// Errors take precedence: warnings are reported only when there are no errors, and
			// then both in a message box and in the status text.
			if (e.HasErrors)
				processingControl1.SetStatusMessage(string.Format("{0}. {1}", Properties.Resources.CompletedWithError, e.Errors));
			else if (!string.IsNullOrEmpty(e.Warnings))
			{
				MessageBox.Show(this, Properties.Resources.RestoreWarnings + Environment.NewLine + e.Warnings, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				processingControl1.SetStatusMessage(Properties.Resources.RestoreWarnings + Environment.NewLine + e.Warnings);
			}

			pageProcessing.FinishEnabled = true;
			pageProcessing.FinishVisible = true;

			pageProcessing.NextEnabled = false;
			pageProcessing.BackEnabled = false;
			pageProcessing.CancelVisible = false;
			pageProcessing.CancelOverFinish = false;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Backup is always valid. A restore needs a lab or live choice, then a local or server
		/// source, then a non-empty path or a selected list item. For example, restore, lab and
		/// server with nothing selected shows one warning and returns false. Each failing path
		/// shows exactly one message.
		/// </summary>
		private bool validateForm()
		{
			var ret = false;
			Cursor = Cursors.WaitCursor;

			if (IsBackup)
			{
				ret = true;
			}

			else if (IsRestore)
			{
				// Validate that a restore option was selected.
				if (labRestore_RadioButton.Checked || liveRestore_RadioButton.Checked)
				{
					ret = IsRestoreLocal || IsRestoreServer;
					if (ret)
					{
						if (IsRestoreLocal)
						{
							if (textBox_RestoreFile.Text.Length == 0)
							{
								ret = false;
								MessageBox.Show(this, Properties.Resources.Youmustselectafiletorestore, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
						else if (IsRestoreServer)
						{
							if (listBox_RestoreFiles.SelectedItem == null)
							{
								ret = false;
								MessageBox.Show(this, Properties.Resources.Youmustselectafiletorestore, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
					}
					else
					{
						MessageBox.Show(this, Properties.Resources.Youmustselectavalidrestoreoption, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					MessageBox.Show(this, Properties.Resources.YouMustSelectLabOrLiveRestore, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			Cursor = Cursors.Default;
			return ret;
		}

		private void pageSelection_ValidatePage(object sender, CancelEventArgs e)
		{
			// Cancelling the validation keeps the wizard on the selection page.
			if (!validateForm())
				e.Cancel = true;
		}

		private void gradientPanel1_BorderStyleChanged(object sender, EventArgs e)
		{
			gradientPanel1.BorderStyle = BorderStyle.FixedSingle; // Force edge here, and don't let wizardcontrol mess with it
		}

		private void wizardControl1_CancelButton_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(Properties.Resources.Areyousureyouwishtocancle, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				this.Close();
			}
		}

		private void showPageSelectionWaiting(bool waiting)
		{
			// The Restore radio is not touched here, so it keeps the enablement Initialize
			// computed.
			Cursor = waiting ? Cursors.WaitCursor : Cursors.Default;
			pageSelection.NextEnabled = !waiting;
			pageSelection.CancelEnabled = !waiting;

			radioButton_Backup.Enabled = !waiting;

			mRestoreLocalRadioButton.Enabled = !waiting;
			radioButton_RestoreServer.Enabled = !waiting;
			textBox_RestoreFile.Enabled = !waiting;
			button_RestoreBrowse.Enabled = !waiting;

			listBox_RestoreFiles.Enabled = !waiting;
		}

		private void wizardControl1_FinishButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void listBox_RestoreFiles_Click(object sender, EventArgs e)
		{
			// Clicking a backup in the list also selects the server source, so StartRestore uses
			// the list item.
			radioButton_RestoreServer.PerformClick();
		}

		private void hookUpEvents()
		{
			Logger.Log(Level.Trace, "BackupRestore:HookEvents");
			// Both start events share one handler. unHookEvents removes exactly this set when the
			// form closes.
			State.BackupStarted += State_BackupOrRestoreStarted;
			State.RestoreStarted += State_BackupOrRestoreStarted;
			State.RetreivedBackupFileListComplete += State_RetreivedBackupFileListComplete;
			State.BackupComplete += State_BackupComplete;
			State.RestoreComplete += State_RestoreComplete;
		}

		private void unHookEvents()
		{
			Logger.Log(Level.Trace, "BackupRestore:UnHookEvents");
			State.BackupStarted -= State_BackupOrRestoreStarted;
			State.RestoreStarted -= State_BackupOrRestoreStarted;
			State.RetreivedBackupFileListComplete -= State_RetreivedBackupFileListComplete;
			State.BackupComplete -= State_BackupComplete;
			State.RestoreComplete -= State_RestoreComplete;
		}

		private void gradientPanel1_SizeChanged(object sender, EventArgs e)
		{
			// Pins the banner height at 50 whenever it is resized.
			this.gradientPanel1.Height = 50;
		}

		private void checkBox_Sync_CheckedChanged(object sender, EventArgs e)
		{
			// The IP box is editable only while sync is checked.
			txtIPAddress.Enabled = checkBox_Sync.Checked;
		}

		private void BackupRestore_FormClosing(object sender, FormClosingEventArgs e)
		{
			// ensure the state no longer has any records pointing at the controller
			this.Controller.FinishBackupRestore();

			// The controller is told to finish before the handlers are removed.
			unHookEvents();
		}

		private void radioButton_Restore_CheckedChanged(object sender, EventArgs e)
		{
			// Checking Restore passes false, which unchecks Backup and enables the restore group
			// boxes.
			switchBackupRestoreMode(!radioButton_Restore.Checked);
		}

		private void LabRestoreLink_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Both link labels open the same web page through the shell's default handler.
			System.Diagnostics.Process.Start("https://support.example/app/answers/answer_view/a_id/1002655");
		}

		private void LiveRestoreLink_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("https://support.example/app/answers/answer_view/a_id/1002655");
		}

		/// <summary>
		/// Builds the controls, mostly from the form's resources. It chains pageSelection to
		/// pageProcessing, starts with Backup checked, and wires the page load, validation, button
		/// and link events used above.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(jaltaRen.WinForms.Wizards.BackupRestore));
            this.wizardControl1 = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.mBlankLabel = new System.Windows.Forms.Label();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.pageSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.typeGroupBox = new System.Windows.Forms.GroupBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.liveRestore_RadioButton = new System.Windows.Forms.RadioButton();
            this.labRestore_RadioButton = new System.Windows.Forms.RadioButton();
            this.sourceGroupBox = new System.Windows.Forms.GroupBox();
            this.mRestoreLocalRadioButton = new System.Windows.Forms.RadioButton();
            this.textBox_RestoreFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_RestoreBrowse = new System.Windows.Forms.Button();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.radioButton_RestoreServer = new System.Windows.Forms.RadioButton();
            this.listBox_RestoreFiles = new System.Windows.Forms.ListBox();
            this.checkBox_Sync = new System.Windows.Forms.CheckBox();
            this.radioButton_Backup = new System.Windows.Forms.RadioButton();
            this.radioButton_Restore = new System.Windows.Forms.RadioButton();
            this.pageProcessing = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.processingControl1 = new jaltaRen.WinForms.Wizards.Common.ProcessingControl();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).BeginInit();
            this.wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            this.wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageSelection)).BeginInit();
            this.pageSelection.SuspendLayout();
            this.typeGroupBox.SuspendLayout();
            this.sourceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).BeginInit();
            this.pageProcessing.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1.BackButton
            // 
            this.wizardControl1.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.BackButton.Anchor")));
            this.wizardControl1.BackButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.BackButton.ImeMode")));
            this.wizardControl1.BackButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.BackButton.Location")));
            this.wizardControl1.BackButton.Name = "backButton";
            this.wizardControl1.BackButton.Text = resources.GetString("wizardControl1.BackButton.Text");
            this.wizardControl1.BackColor = System.Drawing.SystemColors.Control;
            this.wizardControl1.Banner = null;
            this.wizardControl1.BannerPanel = this.gradientPanel1;
            // 
            // wizardControl1.CancelButton
            // 
            this.wizardControl1.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.CancelButton.Anchor")));
            this.wizardControl1.CancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.CancelButton.ImeMode")));
            this.wizardControl1.CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.CancelButton.Location")));
            this.wizardControl1.CancelButton.Name = "cancelButton";
            this.wizardControl1.CancelButton.Text = resources.GetString("wizardControl1.CancelButton.Text");
            this.wizardControl1.CancelButton.Click += new System.EventHandler(this.wizardControl1_CancelButton_Click);
            this.wizardControl1.Controls.Add(this.wizardContainer1);
            this.wizardControl1.Controls.Add(this.gradientPanel1);
            this.wizardControl1.Description = this.mBlankLabel;
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            // 
            // wizardControl1.FinishButton
            // 
            this.wizardControl1.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.FinishButton.Anchor")));
            this.wizardControl1.FinishButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.FinishButton.ImeMode")));
            this.wizardControl1.FinishButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.FinishButton.Location")));
            this.wizardControl1.FinishButton.Name = "finishButton";
            this.wizardControl1.FinishButton.Text = resources.GetString("wizardControl1.FinishButton.Text");
            this.wizardControl1.FinishButton.Visible = ((bool)(resources.GetObject("wizardControl1.FinishButton.Visible")));
            this.wizardControl1.FinishButton.Click += new System.EventHandler(this.wizardControl1_FinishButton_Click);
            this.wizardControl1.GridBagLayout.ContainerControl = this.wizardControl1;
            // 
            // wizardControl1.HelpButton
            // 
            this.wizardControl1.HelpButton.Enabled = ((bool)(resources.GetObject("wizardControl1.HelpButton.Enabled")));
            this.wizardControl1.HelpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.HelpButton.ImeMode")));
            this.wizardControl1.HelpButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.HelpButton.Location")));
            this.wizardControl1.HelpButton.Name = "helpButton";
            this.wizardControl1.HelpButton.Text = resources.GetString("wizardControl1.HelpButton.Text");
            this.wizardControl1.HelpButton.Visible = ((bool)(resources.GetObject("wizardControl1.HelpButton.Visible")));
            this.wizardControl1.Name = "wizardControl1";
            // 
            // wizardControl1.NextButton
            // 
            this.wizardControl1.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.NextButton.Anchor")));
            this.wizardControl1.NextButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.NextButton.ImeMode")));
            this.wizardControl1.NextButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.NextButton.Location")));
            this.wizardControl1.NextButton.Name = "nextButton";
            this.wizardControl1.NextButton.Text = resources.GetString("wizardControl1.NextButton.Text");
            this.wizardControl1.SelectedWizardPage = this.pageSelection;
            this.wizardControl1.Title = this.mBlankLabel;
            this.wizardControl1.WizardPageContainer = this.wizardContainer1;
            this.wizardControl1.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
        this.pageSelection,
        this.pageProcessing};
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.White, System.Drawing.Color.SteelBlue);
            this.gradientPanel1.BorderSingle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gradientPanel1.Controls.Add(this.mBlankLabel);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.BorderStyleChanged += new System.EventHandler(this.gradientPanel1_BorderStyleChanged);
            this.gradientPanel1.SizeChanged += new System.EventHandler(this.gradientPanel1_SizeChanged);
            // 
            // mBlankLabel
            // 
            resources.ApplyResources(this.mBlankLabel, "mBlankLabel");
            this.mBlankLabel.Name = "mBlankLabel";
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.wizardContainer1.Controls.Add(this.pageSelection);
            this.wizardContainer1.Controls.Add(this.pageProcessing);
            resources.ApplyResources(this.wizardContainer1, "wizardContainer1");
            this.wizardContainer1.Name = "wizardContainer1";
            // 
            // pageSelection
            // 
            this.pageSelection.BackColor = System.Drawing.SystemColors.Control;
            this.pageSelection.BackEnabled = false;
            this.pageSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(211)))), ((int)(((byte)(243))))));
            this.pageSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageSelection.Controls.Add(this.typeGroupBox);
            this.pageSelection.Controls.Add(this.sourceGroupBox);
            this.pageSelection.Controls.Add(this.radioButton_Backup);
            this.pageSelection.Controls.Add(this.radioButton_Restore);
            resources.ApplyResources(this.pageSelection, "pageSelection");
            this.pageSelection.FullPage = false;
            this.pageSelection.HelpEnabled = false;
            this.pageSelection.HelpVisible = false;
            this.pageSelection.LayoutName = "Card1";
            this.pageSelection.Name = "pageSelection";
            this.pageSelection.NextPage = this.pageProcessing;
            this.pageSelection.PreviousPage = null;
            this.pageSelection.PageLoad += new System.EventHandler(this.pageSelection_PageLoad);
            this.pageSelection.ValidatePage += new System.ComponentModel.CancelEventHandler(this.pageSelection_ValidatePage);
            // 
            // typeGroupBox
            // 
            this.typeGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.typeGroupBox.Controls.Add(this.linkLabel2);
            this.typeGroupBox.Controls.Add(this.linkLabel1);
            this.typeGroupBox.Controls.Add(this.liveRestore_RadioButton);
            this.typeGroupBox.Controls.Add(this.labRestore_RadioButton);
            resources.ApplyResources(this.typeGroupBox, "typeGroupBox");
            this.typeGroupBox.Name = "typeGroupBox";
            this.typeGroupBox.TabStop = false;
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LiveRestoreLink_Clicked);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LabRestoreLink_Clicked);
            // 
            // liveRestore_RadioButton
            // 
            resources.ApplyResources(this.liveRestore_RadioButton, "liveRestore_RadioButton");
            this.liveRestore_RadioButton.Name = "liveRestore_RadioButton";
            this.liveRestore_RadioButton.UseVisualStyleBackColor = true;
            // 
            // labRestore_RadioButton
            // 
            resources.ApplyResources(this.labRestore_RadioButton, "labRestore_RadioButton");
            this.labRestore_RadioButton.Name = "labRestore_RadioButton";
            this.labRestore_RadioButton.UseVisualStyleBackColor = true;
            // 
            // sourceGroupBox
            // 
            this.sourceGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.sourceGroupBox.Controls.Add(this.mRestoreLocalRadioButton);
            this.sourceGroupBox.Controls.Add(this.textBox_RestoreFile);
            this.sourceGroupBox.Controls.Add(this.label1);
            this.sourceGroupBox.Controls.Add(this.button_RestoreBrowse);
            this.sourceGroupBox.Controls.Add(this.txtIPAddress);
            this.sourceGroupBox.Controls.Add(this.radioButton_RestoreServer);
            this.sourceGroupBox.Controls.Add(this.listBox_RestoreFiles);
            this.sourceGroupBox.Controls.Add(this.checkBox_Sync);
            resources.ApplyResources(this.sourceGroupBox, "sourceGroupBox");
            this.sourceGroupBox.Name = "sourceGroupBox";
            this.sourceGroupBox.TabStop = false;
            // 
            // mRestoreLocalRadioButton
            // 
            resources.ApplyResources(this.mRestoreLocalRadioButton, "mRestoreLocalRadioButton");
            this.mRestoreLocalRadioButton.Name = "mRestoreLocalRadioButton";
            // 
            // textBox_RestoreFile
            // 
            this.textBox_RestoreFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBox_RestoreFile, "textBox_RestoreFile");
            this.textBox_RestoreFile.Name = "textBox_RestoreFile";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button_RestoreBrowse
            // 
            resources.ApplyResources(this.button_RestoreBrowse, "button_RestoreBrowse");
            this.button_RestoreBrowse.Name = "button_RestoreBrowse";
            this.button_RestoreBrowse.Click += new System.EventHandler(this.button_RestoreBrowse_Click);
            // 
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            // 
            // radioButton_RestoreServer
            // 
            resources.ApplyResources(this.radioButton_RestoreServer, "radioButton_RestoreServer");
            this.radioButton_RestoreServer.Name = "radioButton_RestoreServer";
            // 
            // listBox_RestoreFiles
            // 
            resources.ApplyResources(this.listBox_RestoreFiles, "listBox_RestoreFiles");
            this.listBox_RestoreFiles.Name = "listBox_RestoreFiles";
            this.listBox_RestoreFiles.Click += new System.EventHandler(this.listBox_RestoreFiles_Click);
            // 
            // checkBox_Sync
            // 
            resources.ApplyResources(this.checkBox_Sync, "checkBox_Sync");
            this.checkBox_Sync.Name = "checkBox_Sync";
            this.checkBox_Sync.UseVisualStyleBackColor = true;
            this.checkBox_Sync.CheckedChanged += new System.EventHandler(this.checkBox_Sync_CheckedChanged);
            // 
            // radioButton_Backup
            // 
            this.radioButton_Backup.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_Backup.Checked = true;
            resources.ApplyResources(this.radioButton_Backup, "radioButton_Backup");
            this.radioButton_Backup.Name = "radioButton_Backup";
            this.radioButton_Backup.TabStop = true;
            this.radioButton_Backup.UseVisualStyleBackColor = false;
            this.radioButton_Backup.CheckedChanged += new System.EventHandler(this.radioButton_Backup_CheckedChanged);
            // 
            // radioButton_Restore
            // 
            this.radioButton_Restore.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioButton_Restore, "radioButton_Restore");
            this.radioButton_Restore.Name = "radioButton_Restore";
            this.radioButton_Restore.UseVisualStyleBackColor = false;
            this.radioButton_Restore.CheckedChanged += new System.EventHandler(this.radioButton_Restore_CheckedChanged);
            // 
            // pageProcessing
            // 
            this.pageProcessing.BackColor = System.Drawing.Color.White;
            this.pageProcessing.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageProcessing.Controls.Add(this.processingControl1);
            resources.ApplyResources(this.pageProcessing, "pageProcessing");
            this.pageProcessing.FullPage = false;
            this.pageProcessing.HelpEnabled = false;
            this.pageProcessing.HelpVisible = false;
            this.pageProcessing.LayoutName = "Card2";
            this.pageProcessing.Name = "pageProcessing";
            this.pageProcessing.NextPage = null;
            this.pageProcessing.PreviousPage = this.pageSelection;
            this.pageProcessing.PageLoad += new System.EventHandler(this.pageProcessing_PageLoad);
            // 
            // processingControl1
            // 
            this.processingControl1.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.processingControl1, "processingControl1");
            this.processingControl1.Name = "processingControl1";
            this.processingControl1.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "zip";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // jaltaRen.WinForms.Wizards.BackupRestore
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "BackupRestore";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BackupRestore_FormClosing);
            this.Load += new System.EventHandler(this.BackupRestore_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pageSelection)).EndInit();
            this.pageSelection.ResumeLayout(false);
            this.typeGroupBox.ResumeLayout(false);
            this.typeGroupBox.PerformLayout();
            this.sourceGroupBox.ResumeLayout(false);
            this.sourceGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).EndInit();
            this.pageProcessing.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
