/*
 * Runs a two-page wizard form that updates an enterprise address, either with defaults or with a
 * chosen NIC address, SQL Server and authentication mode. On Load, Initialize fills the
 * authentication list, gives the form to the state as its SynchronizingObject, subscribes to four
 * state events, and runs the selection page's load logic, which starts a server-info query unless
 * the state already holds NIC addresses. Next validates the fields and passes them to the
 * controller's StartUpdateAddress, and the state's started and complete events then drive the
 * cursor, the wizard buttons and the processing page messages. Finish or a confirmed Cancel ends
 * the controller's task, unsubscribes and closes the form.
 */
using System;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.WinForms.Wizards.States;
using jaltaRen.WinForms.Wizards.Controllers;
using jaltaRen.WinForms.Wizards.Properties;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.WinForms.Wizards
{
	public class UpdateAddress : WindowsFormView
	{
		private WizardControl wizardControl1;
		private GradientPanel gradientPanel1;
		private WizardContainer wizardContainer1;
		private WizardControlPage pageSelection;
		private Label label1;
		private Label label2;
		private WizardControlPage pageProcessing;
		private jaltaRen.WinForms.Wizards.Common.ProcessingControl processingControl1;
		private System.ComponentModel.IContainer components;
		#region public Constructors

		public UpdateAddress()
		{
			InitializeComponent();
            ChangeSizeGradient();
		}

		#endregion public Constructors


		#region Properties

		/// <summary>
		/// Uses an `as` cast, so this is null rather than an exception when the base controller is
		/// another type.
		/// </summary>
		public new UpdateAddressController Controller
		{
			get {return base.Controller as UpdateAddressController;}
		}

		/// <summary>
		/// Reads through base.Controller, so a controller must be assigned before Load, and both
		/// hooking and unhooking go through it.
		/// </summary>
		public UpdateAddressState State
		{
			get {return base.Controller.State  as UpdateAddressState;}
		}

		public bool IsDefaultUpdateAddress
		{
			get { return this.radioButton_DefaultUpdateAddress.Checked; }
		}

		public bool IsAdvancedUpdateAddress
		{
			get { return this.radioButton_AdvancedUpdateAddress.Checked; }
		}
		#endregion Properties

	
		private System.Windows.Forms.RadioButton radioButton_AdvancedUpdateAddress;
		private System.Windows.Forms.RadioButton radioButton_DefaultUpdateAddress;
		private System.Windows.Forms.ComboBox comboBox_AvailableSQLServersontheNetwork;
		private System.Windows.Forms.Panel panel_DefaultUpdateAddress;
		private System.Windows.Forms.Panel panel_AdvancedUpdateAddress;
		protected System.Windows.Forms.ComboBox comboBox_AvailableNICAddresses;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox_Password;
		private System.Windows.Forms.TextBox textBox_UserName;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBox_Authentication;
		private System.Windows.Forms.Label label7;

		/// <summary>
		/// Each string is both an item shown in the authentication list and the value compared with
		/// that list's Text, so renaming one changes both.
		/// </summary>
		private const string mWindowsAuthenticationMode = "Windows Authentication";
		private const string mSqlServerAuthenticationMode = "SQL Server Authentication";
		
				

		#region Protected Methods

		/// <summary>
		/// Subscription must come before the page-load call, because that call may start the
		/// server-info query whose Started and Complete events this form handles.
		/// </summary>
		protected virtual void Initialize()
		{
			string[] authenticationModes = new String[]{mWindowsAuthenticationMode, mSqlServerAuthenticationMode};
			comboBox_Authentication.DataSource = authenticationModes;
			State.SynchronizingObject = this;
			hookUpEvents();
			pageSelection_PageLoad(this, System.EventArgs.Empty);
		}
		#endregion Protected Methods

		#region Event Handlers
		private void UpdateAddress_Load(object sender, System.EventArgs e)
		{
			this.Initialize();
		}

		private void pageSelection_PageLoad(object sender, System.EventArgs e)
		{
			// Each page load resets the wizard to default mode, which discards an earlier Advanced
			// choice.
			setDefaultUI(true);
			processGetServerInfo();
		}

		private void processGetServerInfo()
		{
			// Null means no result is stored yet, while a stored empty list is simply bound to the
			// combo boxes.
			if (State.AvailableNICAddresses == null) {
				Controller.StartGetServerInfo();
			}
			else {
				updateComboBoxes();
			}
		}

		private void State_GetServerInfoStarted(object sender, EventArgs e)
		{
			this.showsPageSelectWaiting(true);
		}

		/// <summary>
		/// On error the combo boxes keep their previous data, and the waiting state is cleared in
		/// both cases.
		/// </summary>
		private void State_GetServerInfoComplete(object sender, TaskCompleteEventArgs e)
		{
			if (e.HasErrors)
			{
				MessageBox.Show(Properties.Resources.FailToGetServerInfo, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
			}
			else
			{
				updateComboBoxes();
			}
			showsPageSelectWaiting(false);
		}

		private void updateComboBoxes()
		{
			comboBox_AvailableNICAddresses.DataSource = State.AvailableNICAddresses;
			comboBox_AvailableSQLServersontheNetwork.DataSource = State.AvailableSQLServers;
		}

		private bool isWindowsAuthenticationMode()
		{
			// Returns false in default mode even when the list shows Windows Authentication.
			return (!IsDefaultUpdateAddress) && (mWindowsAuthenticationMode == comboBox_Authentication.Text); 
		}

		private void pageSelection_NextClick(object sender, System.EventArgs e)
		{
			if (isUpdateAddressFormValid())
				processUpdateAddress();	
		}
		

		private void comboBox_Authentication_SelectedValueChanged(object sender, EventArgs e)
		{
			// In default mode the text boxes are left as they are, because the whole advanced
			// panel is disabled anyway.
			if(!IsDefaultUpdateAddress)
				if (isWindowsAuthenticationMode())
				{
					textBox_UserName.Enabled = false;
					textBox_Password.Enabled = false;
				}
				else
				{
					textBox_UserName.Enabled = true;
					textBox_Password.Enabled = true;
				}
				
		}

		private void processUpdateAddress()
		{
			// The third argument is true only in default mode, and the fourth only for Windows
			// authentication, so credentials are passed only for SQL Server authentication.
			if (IsDefaultUpdateAddress)
			{
				Controller.StartUpdateAddress(null, null, true, false, null, null);
			}
			else
			{	
				if (isWindowsAuthenticationMode())
				{
					Controller.StartUpdateAddress(this.comboBox_AvailableNICAddresses.Text,
						this.comboBox_AvailableSQLServersontheNetwork.Text,
						false, true, null, null);
				}
				else
				{   // use SQL Server authentication
					Controller.StartUpdateAddress(this.comboBox_AvailableNICAddresses.Text,
						this.comboBox_AvailableSQLServersontheNetwork.Text,
						false, false, this.textBox_UserName.Text, this.textBox_Password.Text);
				}
			}
		}

		/// <summary>
		/// Locks every processing-page button, so the user cannot leave until the complete event
		/// arrives.
		/// </summary>
		private void State_UpdateAddressStarted(object sender, EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.pageProcessing.NextEnabled = false;
			this.pageProcessing.BackEnabled = false;
			this.pageProcessing.CancelEnabled = false;
			this.processingControl1.Start();
		}

		/// <summary>
		/// The mode is read from the radio button when the task completes. For example, resource
		/// texts R1, R2, R3 with address A and server S produce "R1! R2: A, R3: S.".
		/// </summary>
		private void State_UpdateAddressComplete(object sender, TaskCompleteEventArgs e)
		{
			processingControl1.Stop();
			if (e.HasErrors)
			{
				pageProcessing.Description = "Processing failed";
				processingControl1.SetStatusMessage(string.Format("{0}: {1}", Properties.Resources.TheSystemcoundntaccesssqldatabasePleaseverifyoursqlserversettings, e.Errors));
			}
			else
			{
				pageProcessing.Description = "Processing complete";
				if (IsDefaultUpdateAddress)
				{
					processingControl1.SetStatusMessage(string.Format("{0}: {1}", Properties.Resources.EnterpriseAddressUpdated, State.NewEnterpriseAddress));
				}
				else
				{
					processingControl1.SetStatusMessage(string.Format("{0}! {1}: {2}, {3}: {4}.", Properties.Resources.EnterpriseAndSQLAddresUpdated, 
						Properties.Resources.NewEnterpriseAddress, State.NewEnterpriseAddress, Properties.Resources.NewSqlAdress, State.NewSqlServerName));
				}

			}

			// After either outcome, Finish is the only button left active, and Cancel is hidden.
			this.pageProcessing.FinishEnabled = true;
            this.pageProcessing.FinishVisible = true;
            this.pageProcessing.NextEnabled = false;
			this.pageProcessing.BackEnabled = false;
			this.pageProcessing.CancelVisible = false;
			this.pageProcessing.CancelOverFinish = false;
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// True checks Default and disables the advanced panel, and false does the reverse.
		/// </summary>
		private void setDefaultUI(bool updateEnable)
		{
			radioButton_DefaultUpdateAddress.Checked = updateEnable;
			radioButton_AdvancedUpdateAddress.Checked = !updateEnable;
			panel_AdvancedUpdateAddress.Enabled = !updateEnable;
		}

		private void showsPageSelectWaiting(bool waiting)
		{
			// Only the Advanced radio is disabled while waiting, because default mode needs no
			// server list.
			this.Cursor = (waiting) ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Default ;
			radioButton_AdvancedUpdateAddress.Enabled = !waiting;
			this.showPageSelectionButtonsWaiting(waiting);
		}

		private void wizardControl1_Finish(object sender, System.EventArgs e)
		{
			closeWizard();	
		}

		private void wizardControl1_Cancel(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(Properties.Resources.Areyousureyouwishtocancle, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				closeWizard();						
			}
		}

		private void closeWizard()
		{
			// The controller is finished before the handlers are removed and the form closes.
			Controller.FinishUpdateAddress();
			unHookEvents();
			Close();		
		}

		private void hookUpEvents()
		{
			State.UpdateAddressStarted += new EventHandler(State_UpdateAddressStarted);
			State.UpdateAddressComplete += new UpdateAddressState.TaskCompleteHandler(State_UpdateAddressComplete);
						
			State.GetServerInfoStarted += new EventHandler(State_GetServerInfoStarted);
			State.GetServerInfoComplete += new UpdateAddressState.TaskCompleteHandler(State_GetServerInfoComplete);
		}

		private void unHookEvents()
		{
			// Removal works with new delegate instances because delegates compare equal when the
			// target and the method match.
			State.UpdateAddressStarted -= new EventHandler(State_UpdateAddressStarted);
			State.UpdateAddressComplete -= new UpdateAddressState.TaskCompleteHandler(State_UpdateAddressComplete);

			State.GetServerInfoStarted -= new EventHandler(State_GetServerInfoStarted);
			State.GetServerInfoComplete -= new UpdateAddressState.TaskCompleteHandler(State_GetServerInfoComplete);
		}


		#endregion Event Handlers

		private void radioButton_DefaultUpdateAddress_Click(object sender, EventArgs e)
		{
			// After a click the Default radio is checked, so in practice this passes true.
			setDefaultUI(IsDefaultUpdateAddress);
		}

		private void radioButton_AdvancedUpdateAddress_Click_1(object sender, EventArgs e)
		{
			setDefaultUI(false); // Advanced Update Address
		}

		/// <summary>
		/// Default mode always passes. In advanced mode every check runs, so up to three messages
		/// can appear. The user name is trimmed, and the password is not checked.
		/// </summary>
		private bool isUpdateAddressFormValid()
		{
			bool ret = true;
			Cursor = Cursors.WaitCursor;
			if (!IsDefaultUpdateAddress)
			{
				if (string.IsNullOrEmpty(this.comboBox_AvailableNICAddresses.Text))
				{
					MessageBox.Show(Properties.Resources.YoumustselectEnterpriseIPAddress, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
					ret = false;
				}

				if (string.IsNullOrEmpty(this.comboBox_AvailableSQLServersontheNetwork.Text))
				{
					MessageBox.Show(Properties.Resources.YoumustselectSQLServerName, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
					ret = false;
				}

				if (mSqlServerAuthenticationMode == comboBox_Authentication.Text)
				{
					if (string.IsNullOrEmpty(this.textBox_UserName.Text.Trim()))
					{
						MessageBox.Show(this, Properties.Resources.EntervalueforUserName, "Empty User Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						ret = false;
					}
				}
			}
			Cursor = Cursors.Default;

			return ret;
		}


		/// <summary>
		/// Cancelling keeps the wizard on the selection page.
		/// </summary>
		private void pageSelection_ValidatePage(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (! isUpdateAddressFormValid())
				e.Cancel=true;
		}

		private void showPageSelectionButtonsWaiting(bool waiting)
		{
			pageSelection.NextEnabled = !waiting;
			pageSelection.CancelEnabled = !waiting;
		}

		private void gradientPanel1_BorderStyleChanged(object sender, EventArgs e)
		{
			// Any change to the banner's border style is answered by setting FixedSingle.
			this.gradientPanel1.BorderStyle = BorderStyle.FixedSingle;
		}

		private void comboBox_AvailableSQLServersontheNetwork_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Warns whenever the selection changes and leaves the server text empty.
			if (string.IsNullOrEmpty(comboBox_AvailableSQLServersontheNetwork.Text))
			{
				MessageBox.Show(this, Properties.Resources.SelectorentervalueforSQLServer, "Empty SQL Server Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
        private void gradientPanel1_SizeChanged(object sender, EventArgs e)
        {
            // Pins the banner height to 50 on every resize. ChangeSizeGradient applies the same
            // height right after InitializeComponent.
            gradientPanel1.Height = 50;
        }

        private void ChangeSizeGradient()
        {
            gradientPanel1.Height = 50;
        }

        private void panel_AdvancedUpdateAddress_Paint(object sender, PaintEventArgs e)
        {

        }

        

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// components is created in InitializeComponent, so null is checked before disposal.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls from resources and wires the events that drive the wizard. These
		/// include Load to Initialize, the selection page's PageLoad, NextClick and ValidatePage,
		/// the wizard's Finish and Cancel, and the radio, combo box and banner handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateAddress));
			this.wizardControl1 = new Syncfusion.Windows.Forms.Tools.WizardControl();
			this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
			this.pageSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.panel_DefaultUpdateAddress = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.panel_AdvancedUpdateAddress = new System.Windows.Forms.Panel();
			this.comboBox_Authentication = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox_Password = new System.Windows.Forms.TextBox();
			this.textBox_UserName = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBox_AvailableSQLServersontheNetwork = new System.Windows.Forms.ComboBox();
			this.comboBox_AvailableNICAddresses = new System.Windows.Forms.ComboBox();
			this.radioButton_DefaultUpdateAddress = new System.Windows.Forms.RadioButton();
			this.radioButton_AdvancedUpdateAddress = new System.Windows.Forms.RadioButton();
			this.pageProcessing = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.processingControl1 = new jaltaRen.WinForms.Wizards.Common.ProcessingControl();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).BeginInit();
			this.wizardControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
			this.gradientPanel1.SuspendLayout();
			this.wizardContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageSelection)).BeginInit();
			this.pageSelection.SuspendLayout();
			this.panel_DefaultUpdateAddress.SuspendLayout();
			this.panel_AdvancedUpdateAddress.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).BeginInit();
			this.pageProcessing.SuspendLayout();
			this.SuspendLayout();
			this.wizardControl1.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.BackButton.Anchor")));
			this.wizardControl1.BackButton.Enabled = ((bool)(resources.GetObject("wizardControl1.BackButton.Enabled")));
			this.wizardControl1.BackButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.BackButton.ImeMode")));
			this.wizardControl1.BackButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.BackButton.Location")));
			this.wizardControl1.BackButton.Name = "backButton";
			this.wizardControl1.BackButton.Text = resources.GetString("wizardControl1.BackButton.Text");
			this.wizardControl1.BackColor = System.Drawing.SystemColors.Control;
			this.wizardControl1.Banner = null;
			this.wizardControl1.BannerPanel = this.gradientPanel1;
			this.wizardControl1.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.CancelButton.Anchor")));
			this.wizardControl1.CancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.CancelButton.ImeMode")));
			this.wizardControl1.CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.CancelButton.Location")));
			this.wizardControl1.CancelButton.Name = "cancelButton";
			this.wizardControl1.CancelButton.Text = resources.GetString("wizardControl1.CancelButton.Text");
			this.wizardControl1.Controls.Add(this.wizardContainer1);
			this.wizardControl1.Controls.Add(this.gradientPanel1);
			this.wizardControl1.Description = null;
			resources.ApplyResources(this.wizardControl1, "wizardControl1");
			this.wizardControl1.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.FinishButton.Anchor")));
			this.wizardControl1.FinishButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.FinishButton.ImeMode")));
			this.wizardControl1.FinishButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.FinishButton.Location")));
			this.wizardControl1.FinishButton.Name = "finishButton";
			this.wizardControl1.FinishButton.Text = resources.GetString("wizardControl1.FinishButton.Text");
			this.wizardControl1.FinishButton.Visible = ((bool)(resources.GetObject("wizardControl1.FinishButton.Visible")));
			this.wizardControl1.GridBagLayout.ContainerControl = this.wizardControl1;
			this.wizardControl1.HelpButton.Enabled = ((bool)(resources.GetObject("wizardControl1.HelpButton.Enabled")));
			this.wizardControl1.HelpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.HelpButton.ImeMode")));
			this.wizardControl1.HelpButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.HelpButton.Location")));
			this.wizardControl1.HelpButton.Name = "helpButton";
			this.wizardControl1.HelpButton.Text = resources.GetString("wizardControl1.HelpButton.Text");
			this.wizardControl1.HelpButton.Visible = ((bool)(resources.GetObject("wizardControl1.HelpButton.Visible")));
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.NextButton.Anchor")));
			this.wizardControl1.NextButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.NextButton.ImeMode")));
			this.wizardControl1.NextButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.NextButton.Location")));
			this.wizardControl1.NextButton.Name = "nextButton";
			this.wizardControl1.NextButton.Text = resources.GetString("wizardControl1.NextButton.Text");
			this.wizardControl1.SelectedWizardPage = this.pageSelection;
			this.wizardControl1.Title = null;
			this.wizardControl1.WizardPageContainer = this.wizardContainer1;
			this.wizardControl1.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
        this.pageSelection,
        this.pageProcessing};
			this.wizardControl1.Finish += new System.EventHandler(this.wizardControl1_Finish);
			this.wizardControl1.Cancel += new System.EventHandler(this.wizardControl1_Cancel);
			this.gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.White, System.Drawing.Color.SteelBlue);
			this.gradientPanel1.BorderSingle = System.Windows.Forms.ButtonBorderStyle.None;
			this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gradientPanel1.Controls.Add(this.label1);
			this.gradientPanel1.Controls.Add(this.label2);
			resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.BorderStyleChanged += new System.EventHandler(this.gradientPanel1_BorderStyleChanged);
			this.gradientPanel1.SizeChanged += new System.EventHandler(this.gradientPanel1_SizeChanged);
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Name = "label1";
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			this.wizardContainer1.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.wizardContainer1.Controls.Add(this.pageSelection);
			this.wizardContainer1.Controls.Add(this.pageProcessing);
			resources.ApplyResources(this.wizardContainer1, "wizardContainer1");
			this.wizardContainer1.Name = "wizardContainer1";
			this.pageSelection.BackColor = System.Drawing.SystemColors.Control;
			this.pageSelection.BackEnabled = false;
			this.pageSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(211)))), ((int)(((byte)(243))))));
			this.pageSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pageSelection.Controls.Add(this.panel_DefaultUpdateAddress);
			resources.ApplyResources(this.pageSelection, "pageSelection");
			this.pageSelection.FullPage = false;
			this.pageSelection.HelpEnabled = false;
			this.pageSelection.HelpVisible = false;
			this.pageSelection.LayoutName = "Card1";
			this.pageSelection.Name = "pageSelection";
			this.pageSelection.NextPage = null;
			this.pageSelection.PreviousPage = null;
			this.pageSelection.NextClick += new System.EventHandler(this.pageSelection_NextClick);
			this.pageSelection.ValidatePage += new System.ComponentModel.CancelEventHandler(this.pageSelection_ValidatePage);
			this.pageSelection.PageLoad += new System.EventHandler(this.pageSelection_PageLoad);
			this.panel_DefaultUpdateAddress.BackColor = System.Drawing.Color.Transparent;
			this.panel_DefaultUpdateAddress.Controls.Add(this.label7);
			this.panel_DefaultUpdateAddress.Controls.Add(this.panel_AdvancedUpdateAddress);
			this.panel_DefaultUpdateAddress.Controls.Add(this.radioButton_DefaultUpdateAddress);
			this.panel_DefaultUpdateAddress.Controls.Add(this.radioButton_AdvancedUpdateAddress);
			resources.ApplyResources(this.panel_DefaultUpdateAddress, "panel_DefaultUpdateAddress");
			this.panel_DefaultUpdateAddress.Name = "panel_DefaultUpdateAddress";
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			this.panel_AdvancedUpdateAddress.Controls.Add(this.comboBox_Authentication);
			this.panel_AdvancedUpdateAddress.Controls.Add(this.label10);
			this.panel_AdvancedUpdateAddress.Controls.Add(this.label9);
			this.panel_AdvancedUpdateAddress.Controls.Add(this.label8);
			this.panel_AdvancedUpdateAddress.Controls.Add(this.textBox_Password);
			this.panel_AdvancedUpdateAddress.Controls.Add(this.textBox_UserName);
			this.panel_AdvancedUpdateAddress.Controls.Add(this.label6);
			this.panel_AdvancedUpdateAddress.Controls.Add(this.label5);
			this.panel_AdvancedUpdateAddress.Controls.Add(this.comboBox_AvailableSQLServersontheNetwork);
			this.panel_AdvancedUpdateAddress.Controls.Add(this.comboBox_AvailableNICAddresses);
			resources.ApplyResources(this.panel_AdvancedUpdateAddress, "panel_AdvancedUpdateAddress");
			this.panel_AdvancedUpdateAddress.Name = "panel_AdvancedUpdateAddress";
			this.panel_AdvancedUpdateAddress.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_AdvancedUpdateAddress_Paint);
			this.comboBox_Authentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Authentication.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_Authentication, "comboBox_Authentication");
			this.comboBox_Authentication.Name = "comboBox_Authentication";
			this.comboBox_Authentication.SelectedValueChanged += new System.EventHandler(this.comboBox_Authentication_SelectedValueChanged);
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			resources.ApplyResources(this.textBox_Password, "textBox_Password");
			this.textBox_Password.Name = "textBox_Password";
			this.textBox_Password.UseSystemPasswordChar = true;
			resources.ApplyResources(this.textBox_UserName, "textBox_UserName");
			this.textBox_UserName.Name = "textBox_UserName";
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.comboBox_AvailableSQLServersontheNetwork.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_AvailableSQLServersontheNetwork, "comboBox_AvailableSQLServersontheNetwork");
			this.comboBox_AvailableSQLServersontheNetwork.Name = "comboBox_AvailableSQLServersontheNetwork";
			this.comboBox_AvailableSQLServersontheNetwork.SelectedIndexChanged += new System.EventHandler(this.comboBox_AvailableSQLServersontheNetwork_SelectedIndexChanged);
			this.comboBox_AvailableNICAddresses.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_AvailableNICAddresses, "comboBox_AvailableNICAddresses");
			this.comboBox_AvailableNICAddresses.Name = "comboBox_AvailableNICAddresses";
			resources.ApplyResources(this.radioButton_DefaultUpdateAddress, "radioButton_DefaultUpdateAddress");
			this.radioButton_DefaultUpdateAddress.Name = "radioButton_DefaultUpdateAddress";
			this.radioButton_DefaultUpdateAddress.TabStop = true;
			this.radioButton_DefaultUpdateAddress.UseVisualStyleBackColor = true;
			this.radioButton_DefaultUpdateAddress.Click += new System.EventHandler(this.radioButton_DefaultUpdateAddress_Click);
			resources.ApplyResources(this.radioButton_AdvancedUpdateAddress, "radioButton_AdvancedUpdateAddress");
			this.radioButton_AdvancedUpdateAddress.Name = "radioButton_AdvancedUpdateAddress";
			this.radioButton_AdvancedUpdateAddress.TabStop = true;
			this.radioButton_AdvancedUpdateAddress.UseVisualStyleBackColor = true;
			this.radioButton_AdvancedUpdateAddress.Click += new System.EventHandler(this.radioButton_AdvancedUpdateAddress_Click_1);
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
			this.pageProcessing.PreviousPage = null;
			this.processingControl1.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.processingControl1, "processingControl1");
			this.processingControl1.Name = "processingControl1";
			this.processingControl1.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.wizardControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "UpdateAddress";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.UpdateAddress_Load);
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
			this.wizardControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			this.wizardContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pageSelection)).EndInit();
			this.pageSelection.ResumeLayout(false);
			this.panel_DefaultUpdateAddress.ResumeLayout(false);
			this.panel_DefaultUpdateAddress.PerformLayout();
			this.panel_AdvancedUpdateAddress.ResumeLayout(false);
			this.panel_AdvancedUpdateAddress.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).EndInit();
			this.pageProcessing.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion
    }
}
