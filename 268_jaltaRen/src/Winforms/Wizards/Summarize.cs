/*
 * Drives a two-page summarize wizard built on WindowsFormView. The selection page asks the
 * controller for media servers and lists them. It then checks the chosen date range. The
 * processing page sends the listed server Uids, the dates and the checkbox flag to the controller.
 * It then shows status text from the State events until Finish is enabled. Initialize must set
 * State.SynchronizingObject before the first selection-page load starts the fetch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

using Microsoft.ApplicationBlocks.UIProcess;
using Syncfusion.Windows.Forms.Tools;


using jaltaRen.WinForms.Wizards.Controllers;
using jaltaRen.WinForms.Wizards.States;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;

namespace jaltaRen.WinForms.Wizards
{
	public class Summarize : WindowsFormView
	{
		private Syncfusion.Windows.Forms.Tools.WizardControl wizardControl1;
		private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
		private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pageProcessing;
		private jaltaRen.WinForms.Wizards.Common.ProcessingControl processingControl1;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage pageSelection;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Syncfusion.Windows.Forms.Tools.DateTimePickerAdv dateTimePickerAdv_Enddate;
		private Syncfusion.Windows.Forms.Tools.DateTimePickerAdv dateTimePickerAdv_Startdate;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.CheckBox checkBoxOAISummary;
		private System.Windows.Forms.Label label5;
		private System.ComponentModel.IContainer components;

		public Summarize()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ChangeSizeGradient();

			// These run after InitializeComponent, so the pickers take the current UI culture
			// instead of the designer's invariant calendar culture.
			dateTimePickerAdv_Startdate.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			dateTimePickerAdv_Enddate.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
		}

		#region Native form properties ...
		public SummarizeController Controller
		{
			// Because of the "as" cast, this returns null when the base controller is not a
			// SummarizeController.
			get { return base.Controller as SummarizeController; }
		}
		public SummarizeState State
		{
			// Reads through base.Controller, so a controller must be assigned before any State
			// access.
			get { return base.Controller.State as SummarizeState; }
		}
		#endregion

		#region Clean up ...
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Selection events ...
		private void pageSelection_PageLoad(object sender, EventArgs e)
		{
			// A null list means the servers have not been fetched yet. The fetch is started and
			// the buttons stay disabled until State_GetEnterpriseDataComplete runs. Otherwise the
			// cached list is shown at once.
			if (State.MediaServers == null)
			{
				Cursor = Cursors.WaitCursor;

				State.GetMediaServers += new EventHandler(State_GetEnterpriseDataComplete);
				pageSelection.NextEnabled = false;
				pageSelection.BackEnabled = false;
				pageSelection.CancelEnabled = false;

				// Setting the start date also fires its ValueChanged handler, which copies the
				// same value into the end picker.
				dateTimePickerAdv_Startdate.Value = DateTime.Now;
				dateTimePickerAdv_Enddate.Value = DateTime.Now;

				Controller.StartGetMediaServers();
			}
			else
			{
				// The handler never reads its EventArgs, so passing null is harmless here.
				State_GetEnterpriseDataComplete(this, null);
			}
		}
		#endregion

		#region Processing events ...
		private void pageProcessing_PageLoad(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			pageProcessing.NextEnabled = false;
			pageProcessing.BackEnabled = false;
			pageProcessing.CancelEnabled = false;
			pageProcessing.CancelVisible = false;

			processingControl1.TextAlignment = ContentAlignment.MiddleLeft;
			processingControl1.Start();

			// The handlers are subscribed only when the processing page loads, so status updates
			// are received only from this point on.
			State.SummarizeComplete += new SummarizeState.SummarizeCompleteHandler(State_SummarizeComplete);
			State.SummarizeStatusUpdate += new SummarizeState.SummarizeStatusUpdateHandler(State_SummarizeStatusUpdate);

			Guid oaiServerGuid = new Guid("31930290-B22D-44E6-BA78-D36062B4FA19");
            // Takes every listed server and drops Guid.Empty Uids. For example, [A, Empty, B]
            // becomes [A, B], and the fixed Guid is then appended to give [A, B, fixed]. If the
            // fixed Guid is already present, it is not added again.
            List<Guid> enterpriseServerUids = listBox1.Items.OfType<MediaServer>().Where(server => server.Uid != Guid.Empty).Select(server => server.Uid).ToList();
            if (!enterpriseServerUids.Contains(oaiServerGuid))
            {
                // just need to add it to the list for summary.
                enterpriseServerUids.Add(oaiServerGuid);
            }
            // The full DateTime values go out with their time of day, although validation compared
            // only the dates.
            Controller.StartSummarize(enterpriseServerUids.ToArray(), dateTimePickerAdv_Startdate.Value, dateTimePickerAdv_Enddate.Value, checkBoxOAISummary.Checked);
		}
		#endregion

		#region Validation for: selection page ...
		private bool validateForm()
		{
			Cursor = Cursors.WaitCursor;
			// Only the Date parts are compared. So start 14:00 and end 09:00 on the same day pass,
			// and only a later start day fails.
			bool isRangeOk = ((!dateTimePickerAdv_Startdate.IsNullDate) && (!dateTimePickerAdv_Enddate.IsNullDate));
			if (isRangeOk == true)
			{
				if (dateTimePickerAdv_Startdate.Value.Date > dateTimePickerAdv_Enddate.Value.Date)
				{
					isRangeOk = false;
					System.Windows.Forms.MessageBox.Show(Properties.Resources.Startdatecannotbegreaterthanenddate, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(Properties.Resources.Mustselectavalidstartandenddate, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// The cursor is restored on every path before returning.
			Cursor = Cursors.Default;
			return isRangeOk;
		}
		private void pageSelection_ValidatePage(object sender, CancelEventArgs e)
		{
			if (!validateForm())
			{
				// Cancelling keeps the wizard on the selection page.
				e.Cancel = true;
			}
		}
		#endregion

		private void gradientPanel1_BorderStyleChanged(object sender, System.EventArgs e)
		{
			// Any change to the border style is forced back to FixedSingle.
			gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}

		private void wizardControl1_CancelButton_Click(object sender, System.EventArgs e)
		{
			// Only a Yes answer stops the run. CancelSummarize is called before Close so the work
			// is told to stop while the form still exists.
			if (MessageBox.Show(Properties.Resources.Areyousureyouwishtocancle, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Tell IT to stop:
				Controller.CancelSummarize();
				// Clean up the form:
				Close();
			}
		}

		#region Thread callback events ...
		private void State_GetEnterpriseDataComplete(object sender, EventArgs e)
		{
			bool hasOai = false;

			// The list is cleared first so a repeated call does not add each server twice.
			listBox1.Items.Clear();
			if(State.MediaServers != null)
			{
				foreach(MediaServer mediaServer in State.MediaServers)
				{
					listBox1.Items.Add(mediaServer);
					// The match is case-insensitive on the "inter" prefix. The checkbox shows if
					// at least one server matches.
					if(mediaServer.Name.ToLower().StartsWith("inter"))
					{
						hasOai = true;
					}
				}
			}

			checkBoxOAISummary.Visible = hasOai;

			// Back to standard processing path ... 
			pageSelection.NextEnabled = true;
			pageSelection.CancelEnabled = true;
			Cursor = Cursors.Default;
		}

		private void State_SummarizeComplete(object sender, SummarizeCompleteEventArgs e)
		{
			processingControl1.Stop();

			if (e.HasErrors == true)
			{
				// A run with no data for the range gets the NoDataForDay text. Any other error
				// gets a message pointing to DataProcessor.log.
				string errorDescription = e.HadNoDataForTimerange ? Properties.Resources.NoDataForDay : Properties.Resources.CompletedWithError + ". " + Properties.Resources.Pleasesee + " DataProcessor.log " + Properties.Resources.filefordetail;
				processingControl1.SetStatusMessage(errorDescription, true);
			}
			else
			{
				processingControl1.SetStatusMessage(String.Empty);
			}

			// Only Finish is left usable. Its handler closes the form.
			pageProcessing.FinishEnabled = true;
			pageProcessing.FinishVisible = true;
			pageProcessing.NextEnabled = false;
			pageProcessing.BackEnabled = false;
			pageProcessing.CancelVisible = false;
			pageProcessing.CancelOverFinish = false;

			Cursor = Cursors.Default;
		}

		private void State_SummarizeStatusUpdate(object sender, SummarizeStatusUpdateEventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			// Only InProgress and Pending produce text. Any other status sends an empty string to
			// the control.
			if (e.CheckStatusResponse.ItemStatus == WorkItemStatus.InProgress)
			{
				sb.Append(Properties.Resources.StartTime).Append(" : ");
				sb.AppendLine(e.CheckStatusResponse.CreatedTime.ToShortTimeString());

				sb.Append(Properties.Resources.Duration).Append(" : ");
				// The seconds become a TimeSpan, so 3725 prints as 01:02:05.
				sb.AppendLine(TimeSpan.FromSeconds(e.CheckStatusResponse.OverallProcessingTimeSeconds).ToString());

				sb.Append(Properties.Resources.Type).Append(" : ");
				// TypeDescriptor's converter turns the enum value into its display text.
				TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(SummarizeType));
				string description = typeConverter.ConvertToString(e.CheckStatusResponse.SummarizeType);
				sb.AppendLine(description);

				sb.Append(Properties.Resources.CurrentOperation).Append(" : ");
				TypeConverter taskTypeConverter = TypeDescriptor.GetConverter(typeof(SummarizeTask));
				string taskDescription = taskTypeConverter.ConvertToString(e.CheckStatusResponse.CurrentTask);
				sb.AppendLine(taskDescription);

				// DateTime.MinValue means there is no current day, so that line is left out.
				if (e.CheckStatusResponse.CurrentTime != DateTime.MinValue)
				{
					sb.Append(Properties.Resources.CurrentDay).Append(" : ");
					sb.Append(e.CheckStatusResponse.CurrentTime.ToString());
				}
			}
			else if (e.CheckStatusResponse.ItemStatus == WorkItemStatus.Pending)
			{
				sb.Append(Properties.Resources.SummarizePending);
			}
			processingControl1.SetStatusMessage(sb.ToString());
		}
		#endregion

		private void Summarize_Load(object sender, EventArgs e)
		{
			Initialize();
		}
		
		protected virtual void Initialize() 
		{
			gradientPanel1.BorderStyle = BorderStyle.FixedSingle;
			State.SynchronizingObject = this;
			// The first page load is started directly from here. Initialize is virtual, so a
			// derived form can change this start-up.
			pageSelection_PageLoad(this, EventArgs.Empty);
		}

		private void dateTimePickerAdv_Startdate_ValueChanged(object sender, System.EventArgs e)
		{
			// The end date follows each start change. The user can move it afterwards, and
			// validation then checks the order.
			dateTimePickerAdv_Enddate.Value = dateTimePickerAdv_Startdate.Value;
		}
		private void gradientPanel1_SizeChanged(object sender, System.EventArgs e)
		{
			// The banner height is pinned to 50 on every resize, matching ChangeSizeGradient in
			// the constructor.
			gradientPanel1.Height = 50;
		}

		private void ChangeSizeGradient()
		{
			gradientPanel1.Height = 50;
		}


		private void wizardControl1_Finish(object sender, System.EventArgs e)
		{
			this.closeWizard();
		}
		private void closeWizard()
		{
			this.Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The listBox uses SelectionMode.None, so the list is display-only and every listed server
		/// is summarized. The pickers' designer values are replaced when the selection page first
		/// loads.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Summarize));
			this.wizardControl1 = new Syncfusion.Windows.Forms.Tools.WizardControl();
			this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
			this.pageSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.dateTimePickerAdv_Enddate = new Syncfusion.Windows.Forms.Tools.DateTimePickerAdv();
			this.dateTimePickerAdv_Startdate = new Syncfusion.Windows.Forms.Tools.DateTimePickerAdv();
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.checkBoxOAISummary = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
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
			((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdv_Enddate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdv_Enddate.Calendar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdv_Startdate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdv_Startdate.Calendar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).BeginInit();
			this.pageProcessing.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizardControl1
			// 
			this.wizardControl1.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.BackButton.Anchor")));
			this.wizardControl1.BackButton.Enabled = ((bool)(resources.GetObject("wizardControl1.BackButton.Enabled")));
			this.wizardControl1.BackButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.BackButton.ImeMode")));
			this.wizardControl1.BackButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.BackButton.Location")));
			this.wizardControl1.BackButton.Name = "backButton";
			this.wizardControl1.BackButton.Text = resources.GetString("wizardControl1.BackButton.Text");
			this.wizardControl1.Banner = null;
			this.wizardControl1.BannerPanel = this.gradientPanel1;
			this.wizardControl1.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.CancelButton.Anchor")));
			this.wizardControl1.CancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.CancelButton.ImeMode")));
			this.wizardControl1.CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.CancelButton.Location")));
			this.wizardControl1.CancelButton.Name = "cancelButton";
			this.wizardControl1.CancelButton.Text = resources.GetString("wizardControl1.CancelButton.Text");
			this.wizardControl1.CancelButton.Click += new System.EventHandler(this.wizardControl1_CancelButton_Click);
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
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.SteelBlue);
			this.gradientPanel1.BorderSingle = System.Windows.Forms.ButtonBorderStyle.None;
			this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gradientPanel1.Controls.Add(this.label1);
			this.gradientPanel1.Controls.Add(this.label2);
			resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.BorderStyleChanged += new System.EventHandler(this.gradientPanel1_BorderStyleChanged);
			this.gradientPanel1.SizeChanged += new System.EventHandler(this.gradientPanel1_SizeChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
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
			this.pageSelection.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pageSelection.BackEnabled = false;
			this.pageSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.FromArgb(201, 211, 243));
			this.pageSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pageSelection.Controls.Add(this.dateTimePickerAdv_Enddate);
			this.pageSelection.Controls.Add(this.dateTimePickerAdv_Startdate);
			this.pageSelection.Controls.Add(this.label8);
			this.pageSelection.Controls.Add(this.label3);
			this.pageSelection.Controls.Add(this.listBox1);
			this.pageSelection.Controls.Add(this.checkBoxOAISummary);
			this.pageSelection.Controls.Add(this.label5);
			this.pageSelection.Controls.Add(this.label7);
			this.pageSelection.Controls.Add(this.label6);
			resources.ApplyResources(this.pageSelection, "pageSelection");
			this.pageSelection.FullPage = false;
			this.pageSelection.HelpEnabled = false;
			this.pageSelection.HelpVisible = false;
			this.pageSelection.LayoutName = "Card1";
			this.pageSelection.Name = "pageSelection";
			this.pageSelection.NextPage = null;
			this.pageSelection.PreviousPage = null;
			this.pageSelection.ValidatePage += new System.ComponentModel.CancelEventHandler(this.pageSelection_ValidatePage);
			this.pageSelection.PageLoad += new System.EventHandler(this.pageSelection_PageLoad);
			// 
			// dateTimePickerAdv_Enddate
			// 
			this.dateTimePickerAdv_Enddate.BackColor = System.Drawing.Color.Transparent;
			this.dateTimePickerAdv_Enddate.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.dateTimePickerAdv_Enddate.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.dateTimePickerAdv_Enddate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dateTimePickerAdv_Enddate.Calendar.AllowMultipleSelection = false;
			this.dateTimePickerAdv_Enddate.Calendar.BottomHeight = 0;
			this.dateTimePickerAdv_Enddate.Calendar.Culture = new System.Globalization.CultureInfo("");
			this.dateTimePickerAdv_Enddate.Calendar.DaysFont = new System.Drawing.Font("Verdana", 8F);
			this.dateTimePickerAdv_Enddate.Calendar.DaysHeaderInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
			this.dateTimePickerAdv_Enddate.Calendar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.Dock")));
			this.dateTimePickerAdv_Enddate.Calendar.Font = ((System.Drawing.Font)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.Font")));
			this.dateTimePickerAdv_Enddate.Calendar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dateTimePickerAdv_Enddate.Calendar.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid;
			this.dateTimePickerAdv_Enddate.Calendar.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dateTimePickerAdv_Enddate.Calendar.HeaderHeight = 20;
			this.dateTimePickerAdv_Enddate.Calendar.HeaderStartColor = System.Drawing.Color.FromArgb(254, 128, 62);
			this.dateTimePickerAdv_Enddate.Calendar.Iso8601CalenderFormat = false;
			this.dateTimePickerAdv_Enddate.Calendar.Location = ((System.Drawing.Point)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.Location")));
			this.dateTimePickerAdv_Enddate.Calendar.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.dateTimePickerAdv_Enddate.Calendar.Name = "monthCalendar";
			this.dateTimePickerAdv_Enddate.Calendar.ScrollButtonSize = new System.Drawing.Size(24, 24);
			this.dateTimePickerAdv_Enddate.Calendar.SelectedDates = new System.DateTime[0];
			this.dateTimePickerAdv_Enddate.Calendar.Size = ((System.Drawing.Size)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.Size")));
			this.dateTimePickerAdv_Enddate.Calendar.SizeToFit = true;
			this.dateTimePickerAdv_Enddate.Calendar.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
			this.dateTimePickerAdv_Enddate.Calendar.TabIndex = ((int)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.TabIndex")));
			this.dateTimePickerAdv_Enddate.Calendar.WeekFont = new System.Drawing.Font("Verdana", 8F);
			this.dateTimePickerAdv_Enddate.Calendar.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
			// 
			// 
			// 
			this.dateTimePickerAdv_Enddate.Calendar.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
			this.dateTimePickerAdv_Enddate.Calendar.NoneButton.BackColor = System.Drawing.Color.Transparent;
			this.dateTimePickerAdv_Enddate.Calendar.NoneButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.NoneButton.ImeMode")));
			this.dateTimePickerAdv_Enddate.Calendar.NoneButton.Location = ((System.Drawing.Point)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.NoneButton.Location")));
			this.dateTimePickerAdv_Enddate.Calendar.NoneButton.Size = ((System.Drawing.Size)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.NoneButton.Size")));
			this.dateTimePickerAdv_Enddate.Calendar.NoneButton.Text = resources.GetString("dateTimePickerAdv_Enddate.Calendar.NoneButton.Text");
			this.dateTimePickerAdv_Enddate.Calendar.NoneButton.UseVisualStyle = true;
			this.dateTimePickerAdv_Enddate.Calendar.NoneButton.Visible = ((bool)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.NoneButton.Visible")));
			// 
			// 
			// 
			this.dateTimePickerAdv_Enddate.Calendar.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
			this.dateTimePickerAdv_Enddate.Calendar.TodayButton.BackColor = System.Drawing.Color.Transparent;
			this.dateTimePickerAdv_Enddate.Calendar.TodayButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.TodayButton.ImeMode")));
			this.dateTimePickerAdv_Enddate.Calendar.TodayButton.Location = ((System.Drawing.Point)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.TodayButton.Location")));
			this.dateTimePickerAdv_Enddate.Calendar.TodayButton.Size = ((System.Drawing.Size)(resources.GetObject("dateTimePickerAdv_Enddate.Calendar.TodayButton.Size")));
			this.dateTimePickerAdv_Enddate.Calendar.TodayButton.Text = resources.GetString("dateTimePickerAdv_Enddate.Calendar.TodayButton.Text");
			this.dateTimePickerAdv_Enddate.Calendar.TodayButton.UseVisualStyle = true;
			this.dateTimePickerAdv_Enddate.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dateTimePickerAdv_Enddate.CalendarSize = new System.Drawing.Size(189, 176);
			this.dateTimePickerAdv_Enddate.CalendarTitleBackColor = System.Drawing.Color.FromArgb(254, 128, 62);
			this.dateTimePickerAdv_Enddate.DropDownImage = null;
			this.dateTimePickerAdv_Enddate.EnableNullDate = false;
			this.dateTimePickerAdv_Enddate.EnableNullKeys = false;
			resources.ApplyResources(this.dateTimePickerAdv_Enddate, "dateTimePickerAdv_Enddate");
			this.dateTimePickerAdv_Enddate.MinValue = new System.DateTime(((long)(0)));
			this.dateTimePickerAdv_Enddate.Name = "dateTimePickerAdv_Enddate";
			this.dateTimePickerAdv_Enddate.ShowCheckBox = false;
			this.dateTimePickerAdv_Enddate.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
			this.dateTimePickerAdv_Enddate.Value = new System.DateTime(2006, 4, 3, 12, 10, 46, 31);
			// 
			// dateTimePickerAdv_Startdate
			// 
			this.dateTimePickerAdv_Startdate.BackColor = System.Drawing.Color.Transparent;
			this.dateTimePickerAdv_Startdate.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.dateTimePickerAdv_Startdate.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.dateTimePickerAdv_Startdate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dateTimePickerAdv_Startdate.Calendar.AllowMultipleSelection = false;
			this.dateTimePickerAdv_Startdate.Calendar.BottomHeight = 0;
			this.dateTimePickerAdv_Startdate.Calendar.Culture = new System.Globalization.CultureInfo("");
			this.dateTimePickerAdv_Startdate.Calendar.DaysFont = new System.Drawing.Font("Verdana", 8F);
			this.dateTimePickerAdv_Startdate.Calendar.DaysHeaderInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
			this.dateTimePickerAdv_Startdate.Calendar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.Dock")));
			this.dateTimePickerAdv_Startdate.Calendar.Font = ((System.Drawing.Font)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.Font")));
			this.dateTimePickerAdv_Startdate.Calendar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dateTimePickerAdv_Startdate.Calendar.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid;
			this.dateTimePickerAdv_Startdate.Calendar.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dateTimePickerAdv_Startdate.Calendar.HeaderHeight = 20;
			this.dateTimePickerAdv_Startdate.Calendar.HeaderStartColor = System.Drawing.Color.FromArgb(254, 128, 62);
			this.dateTimePickerAdv_Startdate.Calendar.Iso8601CalenderFormat = false;
			this.dateTimePickerAdv_Startdate.Calendar.Location = ((System.Drawing.Point)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.Location")));
			this.dateTimePickerAdv_Startdate.Calendar.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.dateTimePickerAdv_Startdate.Calendar.Name = "monthCalendar";
			this.dateTimePickerAdv_Startdate.Calendar.ScrollButtonSize = new System.Drawing.Size(24, 24);
			this.dateTimePickerAdv_Startdate.Calendar.SelectedDates = new System.DateTime[0];
			this.dateTimePickerAdv_Startdate.Calendar.Size = ((System.Drawing.Size)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.Size")));
			this.dateTimePickerAdv_Startdate.Calendar.SizeToFit = true;
			this.dateTimePickerAdv_Startdate.Calendar.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
			this.dateTimePickerAdv_Startdate.Calendar.TabIndex = ((int)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.TabIndex")));
			this.dateTimePickerAdv_Startdate.Calendar.WeekFont = new System.Drawing.Font("Verdana", 8F);
			this.dateTimePickerAdv_Startdate.Calendar.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
			// 
			// 
			// 
			this.dateTimePickerAdv_Startdate.Calendar.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
			this.dateTimePickerAdv_Startdate.Calendar.NoneButton.BackColor = System.Drawing.Color.Transparent;
			this.dateTimePickerAdv_Startdate.Calendar.NoneButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.NoneButton.ImeMode")));
			this.dateTimePickerAdv_Startdate.Calendar.NoneButton.Location = ((System.Drawing.Point)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.NoneButton.Location")));
			this.dateTimePickerAdv_Startdate.Calendar.NoneButton.Size = ((System.Drawing.Size)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.NoneButton.Size")));
			this.dateTimePickerAdv_Startdate.Calendar.NoneButton.Text = resources.GetString("dateTimePickerAdv_Startdate.Calendar.NoneButton.Text");
			this.dateTimePickerAdv_Startdate.Calendar.NoneButton.UseVisualStyle = true;
			this.dateTimePickerAdv_Startdate.Calendar.NoneButton.Visible = ((bool)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.NoneButton.Visible")));
			// 
			// 
			// 
			this.dateTimePickerAdv_Startdate.Calendar.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
			this.dateTimePickerAdv_Startdate.Calendar.TodayButton.BackColor = System.Drawing.Color.Transparent;
			this.dateTimePickerAdv_Startdate.Calendar.TodayButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.TodayButton.ImeMode")));
			this.dateTimePickerAdv_Startdate.Calendar.TodayButton.Location = ((System.Drawing.Point)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.TodayButton.Location")));
			this.dateTimePickerAdv_Startdate.Calendar.TodayButton.Size = ((System.Drawing.Size)(resources.GetObject("dateTimePickerAdv_Startdate.Calendar.TodayButton.Size")));
			this.dateTimePickerAdv_Startdate.Calendar.TodayButton.Text = resources.GetString("dateTimePickerAdv_Startdate.Calendar.TodayButton.Text");
			this.dateTimePickerAdv_Startdate.Calendar.TodayButton.UseVisualStyle = true;
			this.dateTimePickerAdv_Startdate.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dateTimePickerAdv_Startdate.CalendarSize = new System.Drawing.Size(189, 176);
			this.dateTimePickerAdv_Startdate.CalendarTitleBackColor = System.Drawing.Color.FromArgb(254, 128, 62);
			this.dateTimePickerAdv_Startdate.DropDownImage = null;
			this.dateTimePickerAdv_Startdate.EnableNullDate = false;
			this.dateTimePickerAdv_Startdate.EnableNullKeys = false;
			resources.ApplyResources(this.dateTimePickerAdv_Startdate, "dateTimePickerAdv_Startdate");
			this.dateTimePickerAdv_Startdate.MinValue = new System.DateTime(((long)(0)));
			this.dateTimePickerAdv_Startdate.Name = "dateTimePickerAdv_Startdate";
			this.dateTimePickerAdv_Startdate.ShowCheckBox = false;
			this.dateTimePickerAdv_Startdate.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
			this.dateTimePickerAdv_Startdate.Value = new System.DateTime(2006, 4, 3, 12, 9, 26, 218);
			this.dateTimePickerAdv_Startdate.ValueChanged += new System.EventHandler(this.dateTimePickerAdv_Startdate_ValueChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// listBox1
			// 
			this.listBox1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.listBox1.FormattingEnabled = true;
			resources.ApplyResources(this.listBox1, "listBox1");
			this.listBox1.Name = "listBox1";
			this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.None;
			// 
			// checkBoxOAISummary
			// 
			resources.ApplyResources(this.checkBoxOAISummary, "checkBoxOAISummary");
			this.checkBoxOAISummary.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxOAISummary.Name = "checkBoxOAISummary";
			this.checkBoxOAISummary.UseVisualStyleBackColor = false;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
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
			this.pageProcessing.PreviousPage = null;
			this.pageProcessing.PageLoad += new System.EventHandler(this.pageProcessing_PageLoad);
			// 
			// processingControl1
			// 
			this.processingControl1.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.processingControl1, "processingControl1");
			this.processingControl1.Name = "processingControl1";
			this.processingControl1.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// Summarize
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.wizardControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Summarize";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.Summarize_Load);
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
			this.wizardControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			this.wizardContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pageSelection)).EndInit();
			this.pageSelection.ResumeLayout(false);
			this.pageSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdv_Enddate.Calendar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdv_Enddate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdv_Startdate.Calendar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimePickerAdv_Startdate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).EndInit();
			this.pageProcessing.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
