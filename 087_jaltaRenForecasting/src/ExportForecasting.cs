/*
 * A Windows Forms dialog that exports five channels of forecasting data, either to server-side
 * forecast storage or to an Excel workbook. Array positions 0 to 4 stand for voice, email, chat,
 * SMS and open media in every array the class uses. The constructor binds one schedule combo to
 * each channel's SchedNameCode table and records which channels may be exported. Event handlers
 * keep the date range ordered, keep the combos from sharing a selected position, and recompute
 * whether Export is enabled. Export_Click either expands weekly adjusted agent counts into dated
 * ForecastedData rows and stores them, or copies each dataset, adds a property bag and builds a
 * workbook; then the dialog closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Forecasting.ReportBuilder;

namespace jaltaRen.Forecasting
{
	/// <summary>
	/// Summary description for ExportForecasting.
	/// </summary>
	public class ExportForecasting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton ExportTo6120;
		private System.Windows.Forms.Button Export;
		private System.Windows.Forms.Button Cancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Indexed by channel 0 to 4; the constructor and Export_Click read all five entries, so
		/// the array must hold at least five datasets.
		/// </summary>
		private DSForecasting[] m_DataToExport;										// This is the data to export
		private IForecastingServer m_ForecastingServer;

		// The calling program has previously checked to see if the schedule is available and sent us bools
		// saying what we can export.  Consequently, we store these values and use them throughout this class.
		private bool[] m_shouldExport;

		/**
		 * Device Name
		 */
		private string m_device;
		private System.Windows.Forms.MonthCalendar ExistingForecast;
		private System.Windows.Forms.ComboBox ScheduleVoice;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker ExportTo6120FromDate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker ExportTo6120ToDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton ExportToExcel;
		/// <summary>
		/// Written into each report's property bag as StartDateString; EndDateString is always
		/// written as an empty string.
		/// </summary>
		private string m_timeSpans;
		/// <summary>
		/// Supplies the localized title and text of the message shown when the Excel build fails.
		/// </summary>
		private ResourceManager messagesRM = new ResourceManager("jaltaRen.Forecasting.Messages", Assembly.GetExecutingAssembly());
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox ScheduleEmail;
		private System.Windows.Forms.ComboBox ScheduleChat;
		private System.Windows.Forms.ComboBox ScheduleSMS;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox ScheduleOpenMedia;

		public ExportForecasting(bool bIs6120Licenced, DSForecasting[] dataToExport, IForecastingServer serverInterface, string device, string timeSpans,
			bool exportVoice, bool exportEmail, bool exportChat, bool exportSMS, bool exportOpenMedia)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_ForecastingServer = serverInterface;

			ExportTo6120.Enabled = bIs6120Licenced;
			m_DataToExport = dataToExport;
			m_device = device;
			m_timeSpans = timeSpans;

			// set the default forecast date to today
			DateTime now = DateTime.Now;
			// The time of day is zeroed so that the day loop in
			// createForecastedDataFromForecastingData steps from midnight to midnight.
			ExportTo6120FromDate.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
			ExportTo6120ToDate.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);

			// The value member holds the schedule Guid; Export_Click and
			// ExportTo6120_CheckedChanged cast SelectedValue to Guid.
			ScheduleVoice.DataSource = m_DataToExport[0].SchedNameCode;
			ScheduleVoice.DisplayMember = "LABELTEXT";
			ScheduleVoice.ValueMember = "SCHEDNAMECODE";
			ScheduleVoice.SelectedIndexChanged += new EventHandler(Schedule_SelectedIndexChanged);

			ScheduleEmail.DataSource = m_DataToExport[1].SchedNameCode;
			ScheduleEmail.DisplayMember = "LABELTEXT";
			ScheduleEmail.ValueMember = "SCHEDNAMECODE";
			ScheduleEmail.SelectedIndexChanged += new EventHandler(Schedule_SelectedIndexChanged);

			ScheduleChat.DataSource = m_DataToExport[2].SchedNameCode;
			ScheduleChat.DisplayMember = "LABELTEXT";
			ScheduleChat.ValueMember = "SCHEDNAMECODE";
			ScheduleChat.SelectedIndexChanged += new EventHandler(Schedule_SelectedIndexChanged);

			ScheduleSMS.DataSource = m_DataToExport[3].SchedNameCode;
			ScheduleSMS.DisplayMember = "LABELTEXT";
			ScheduleSMS.ValueMember = "SCHEDNAMECODE";
			ScheduleSMS.SelectedIndexChanged += new EventHandler(Schedule_SelectedIndexChanged);

			ScheduleOpenMedia.DataSource = m_DataToExport[4].SchedNameCode;
			ScheduleOpenMedia.DisplayMember = "LABELTEXT";
			ScheduleOpenMedia.ValueMember = "SCHEDNAMECODE";
			ScheduleOpenMedia.SelectedIndexChanged += new EventHandler(Schedule_SelectedIndexChanged);

			// Load the licenced information
			ExportTo6120.Enabled = serverInterface.Is6120Licensed();

			// The guard is needed because setting SelectedIndex to 0 on an empty ComboBox throws
			// ArgumentOutOfRangeException.
			if (ScheduleVoice.Items.Count > 0)
			{
				ScheduleVoice.SelectedIndex = 0;
			}

			if (ScheduleEmail.Items.Count > 0)
			{
				ScheduleEmail.SelectedIndex = 0;
			}

			if (ScheduleChat.Items.Count > 0)
			{
				ScheduleChat.SelectedIndex = 0;
			}

			if (ScheduleSMS.Items.Count > 0)
			{
				ScheduleSMS.SelectedIndex = 0;
			}

			if (ScheduleOpenMedia.Items.Count > 0)
			{
				ScheduleOpenMedia.SelectedIndex = 0;
			}

			// This is assigned last; the only handler that can fire earlier in the constructor is
			// Schedule_SelectedIndexChanged, and it does not read this array.
			m_shouldExport = new bool[] { exportVoice, exportEmail, exportChat, exportSMS, exportOpenMedia };
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForecasting));
			this.Export = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.ExportTo6120 = new System.Windows.Forms.RadioButton();
			this.ExistingForecast = new System.Windows.Forms.MonthCalendar();
			this.ScheduleVoice = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ExportTo6120FromDate = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.ExportTo6120ToDate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.ExportToExcel = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.ScheduleEmail = new System.Windows.Forms.ComboBox();
			this.ScheduleChat = new System.Windows.Forms.ComboBox();
			this.ScheduleSMS = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.ScheduleOpenMedia = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// Export
			// 
			resources.ApplyResources(this.Export, "Export");
			this.Export.Name = "Export";
			this.Export.Click += new System.EventHandler(this.Export_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.Cancel, "Cancel");
			this.Cancel.Name = "Cancel";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// ExportTo6120
			// 
			resources.ApplyResources(this.ExportTo6120, "ExportTo6120");
			this.ExportTo6120.Name = "ExportTo6120";
			this.ExportTo6120.CheckedChanged += new System.EventHandler(this.ExportTo6120_CheckedChanged);
			// 
			// ExistingForecast
			// 
			resources.ApplyResources(this.ExistingForecast, "ExistingForecast");
			this.ExistingForecast.MaxSelectionCount = 1;
			this.ExistingForecast.Name = "ExistingForecast";
			this.ExistingForecast.ShowToday = false;
			this.ExistingForecast.ShowTodayCircle = false;
			// 
			// ScheduleVoice
			// 
			this.ScheduleVoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.ScheduleVoice, "ScheduleVoice");
			this.ScheduleVoice.Name = "ScheduleVoice";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// ExportTo6120FromDate
			// 
			resources.ApplyResources(this.ExportTo6120FromDate, "ExportTo6120FromDate");
			this.ExportTo6120FromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ExportTo6120FromDate.Name = "ExportTo6120FromDate";
			this.ExportTo6120FromDate.Value = new System.DateTime(2003, 11, 19, 0, 0, 0, 0);
			this.ExportTo6120FromDate.ValueChanged += new System.EventHandler(this.ExportTo6120FromDate_ValueChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// ExportTo6120ToDate
			// 
			resources.ApplyResources(this.ExportTo6120ToDate, "ExportTo6120ToDate");
			this.ExportTo6120ToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ExportTo6120ToDate.Name = "ExportTo6120ToDate";
			this.ExportTo6120ToDate.Value = new System.DateTime(2003, 11, 19, 0, 0, 0, 0);
			this.ExportTo6120ToDate.ValueChanged += new System.EventHandler(this.ExportTo6120ToDate_ValueChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// ExportToExcel
			// 
			this.ExportToExcel.Checked = true;
			resources.ApplyResources(this.ExportToExcel, "ExportToExcel");
			this.ExportToExcel.Name = "ExportToExcel";
			this.ExportToExcel.TabStop = true;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// ScheduleEmail
			// 
			this.ScheduleEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.ScheduleEmail, "ScheduleEmail");
			this.ScheduleEmail.Name = "ScheduleEmail";
			// 
			// ScheduleChat
			// 
			this.ScheduleChat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.ScheduleChat, "ScheduleChat");
			this.ScheduleChat.Name = "ScheduleChat";
			// 
			// ScheduleSMS
			// 
			this.ScheduleSMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.ScheduleSMS, "ScheduleSMS");
			this.ScheduleSMS.Name = "ScheduleSMS";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// ScheduleOpenMedia
			// 
			this.ScheduleOpenMedia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.ScheduleOpenMedia, "ScheduleOpenMedia");
			this.ScheduleOpenMedia.Name = "ScheduleOpenMedia";
			// 
			// ExportForecasting
			// 
            resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.ScheduleOpenMedia);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.ScheduleSMS);
			this.Controls.Add(this.ScheduleChat);
			this.Controls.Add(this.ScheduleEmail);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.ExportToExcel);
			this.Controls.Add(this.ScheduleVoice);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.ExportTo6120FromDate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ExportTo6120ToDate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ExportTo6120);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Export);
			this.Controls.Add(this.ExistingForecast);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ExportForecasting";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Position 0 in each combo is treated as "none". For example, with Excel unchecked and all
		/// five combos at 0, the result is false and Export is disabled.
		/// </summary>
		private bool CanExport
		{
			get
			{
				return this.ExportToExcel.Checked || ScheduleVoice.SelectedIndex > 0 || ScheduleEmail.SelectedIndex > 0 ||
					ScheduleChat.SelectedIndex > 0 || ScheduleSMS.SelectedIndex > 0 || ScheduleOpenMedia.SelectedIndex > 0;
			}
		}

		/// <summary>
		/// A combo is enabled only when the storage option is checked and its channel is flagged in
		/// m_shouldExport. The date pickers and the calendar follow the radio button alone.
		/// </summary>
		private void ExportTo6120_CheckedChanged(object sender, System.EventArgs e)
		{
			ScheduleVoice.Enabled = this.ExportTo6120.Checked && m_shouldExport[0];
			ScheduleEmail.Enabled = this.ExportTo6120.Checked && m_shouldExport[1];
			ScheduleChat.Enabled = this.ExportTo6120.Checked && m_shouldExport[2];
			ScheduleSMS.Enabled = this.ExportTo6120.Checked && m_shouldExport[3];
			ScheduleOpenMedia.Enabled = this.ExportTo6120.Checked && m_shouldExport[4];
			this.ExportTo6120FromDate.Enabled = this.ExportTo6120.Checked;
			this.ExportTo6120ToDate.Enabled = this.ExportTo6120.Checked;
			this.ExistingForecast.Enabled = this.ExportTo6120.Checked;

			// Only the voice schedule's stored-forecast days are bolded, and only when a non-first
			// entry is selected.
			if (this.ExportTo6120.Checked && ScheduleVoice.SelectedIndex > 0)
			{
				this.ExistingForecast.BoldedDates = m_ForecastingServer.GetDaysWithStoredForecastDataForSchedule((Guid)ScheduleVoice.SelectedValue);
			}

			Export.Enabled = CanExport;
		}

		/// <summary>
		/// Raises the end date to match the start date. For example, a From of the 10th with a To
		/// of the 8th sets To to the 10th. The ToDate handler then runs but finds nothing to
		/// change, so the two handlers do not loop.
		/// </summary>
		private void ExportTo6120FromDate_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.ExportTo6120FromDate.Value > this.ExportTo6120ToDate.Value)
			{
				this.ExportTo6120ToDate.Value = this.ExportTo6120FromDate.Value;
			}
		}

		/// <summary>
		/// Mirrors the FromDate handler by lowering the start date to the end date, so that From is
		/// never later than To.
		/// </summary>
		private void ExportTo6120ToDate_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.ExportTo6120FromDate.Value > this.ExportTo6120ToDate.Value)
			{
				this.ExportTo6120FromDate.Value = this.ExportTo6120ToDate.Value;
			}
		}

		/// <summary>
		/// All five combos share this handler. It also recomputes CanExport after any selection,
		/// including a change back to "none".
		/// </summary>
		private void Schedule_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The user has selected a new value for something
			ComboBox changed = sender as ComboBox;

			// Make sure it's not the 'None' selection
			if (changed != null && changed.SelectedIndex > 0)
			{
				foreach (ComboBox box in new ComboBox[] { ScheduleVoice, ScheduleEmail, ScheduleChat, ScheduleSMS, ScheduleOpenMedia })
				{
					// The check compares list positions, not schedule values, so any other box at
					// the same position is reset to "none".
					if (changed != box && changed.SelectedIndex == box.SelectedIndex)
					{
						// The handler is detached so that resetting this box does not re-enter the
						// handler for it, and it is reattached straight after.
						box.SelectedIndexChanged -= new EventHandler(Schedule_SelectedIndexChanged);
						box.SelectedIndex = 0;
						box.SelectedIndexChanged += new EventHandler(Schedule_SelectedIndexChanged);
					}
				}
			}

			Export.Enabled = CanExport;
		}

		private void Export_Click(object sender, System.EventArgs e)
		{
			// A wait cursor is shown while data is stored or the workbook is built; the default
			// cursor is restored before the dialog closes.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			if (ExportTo6120.Checked) 
			{
				// Guids are kept in channel order to match m_DataToExport. A Guid.Empty entry
				// makes the conversion skip that channel.
				Guid[] schedules = new Guid[] { (Guid)ScheduleVoice.SelectedValue, (Guid)ScheduleEmail.SelectedValue, (Guid)ScheduleChat.SelectedValue, 
					(Guid)ScheduleSMS.SelectedValue, (Guid)ScheduleOpenMedia.SelectedValue };
				// The conversion yields one dataset per channel per calendar week, and each is
				// stored with its own server call.
				foreach (DSForecasting data in createForecastedDataFromForecastingData(m_DataToExport, schedules, 
					ExportTo6120FromDate.Value, ExportTo6120ToDate.Value))
				{
					m_ForecastingServer.StoreForecastData(data);
				}
			} 
			else if (ExportToExcel.Checked)
			{
				// All five channels are converted here, but only the flagged ones are added to
				// EnterpriseReportData below.
				DataSet voiceOutputDataSet = createReportDataFromForecastingData(m_DataToExport[0]);
				DataSet emailOutputDataSet = createReportDataFromForecastingData(m_DataToExport[1]);
				DataSet chatOutputDataSet = createReportDataFromForecastingData(m_DataToExport[2]);
				DataSet smsOutputDataSet = createReportDataFromForecastingData(m_DataToExport[3]);
				DataSet openmediaOutputDataSet = createReportDataFromForecastingData(m_DataToExport[4]);

				//build the report
				ExcelReportBuilder reportBuilder = new ExcelReportBuilder();

				// The voice dataset is always the primary report, whether or not voice is flagged
				// for export.
				reportBuilder.SetReport(voiceOutputDataSet);
				Uri codeBase = new System.Uri(Assembly.GetExecutingAssembly().CodeBase);
				// The template and rule-file directories are both set to the folder of the
				// executing assembly. That path comes from its CodeBase URI converted to a local
				// path.
				reportBuilder.ZENVAFENExcelTemplatesDirectory = Path.GetDirectoryName(codeBase.LocalPath);
				reportBuilder.CCMXMLRuleFileDirectory = Path.GetDirectoryName(codeBase.LocalPath);
				// This dictionary is keyed by channel name, and each channel is added at most
				// once.
				reportBuilder.EnterpriseReportData = new Dictionary<string, DataSet>();

				if (m_shouldExport[0])
					reportBuilder.EnterpriseReportData.Add("Voice", voiceOutputDataSet);
				if (m_shouldExport[1])
					reportBuilder.EnterpriseReportData.Add("Email", emailOutputDataSet);
				if (m_shouldExport[2])
					reportBuilder.EnterpriseReportData.Add("Chat", chatOutputDataSet);
				if (m_shouldExport[3])
					reportBuilder.EnterpriseReportData.Add("SMS", smsOutputDataSet);
				if (m_shouldExport[4])
					reportBuilder.EnterpriseReportData.Add("OpenMedia", openmediaOutputDataSet);

				reportBuilder.SetViewMode(ViewMode.InteractiveOnceReportIsBuilt);

				// On failure a localized message is shown and an error is logged under REP0015
				// with the exception text. The dialog still closes afterwards.
				try
				{
					reportBuilder.BuildWorkbook();
				}
				catch (Exception ee)
				{
					MessageBox.Show(messagesRM.GetString("ForecastExportToExcelError2"), messagesRM.GetString("ForecastingErrorTitle"));
					new ZenvafenSystemMessage("REP0015", "Forecast Report - Unable to Export Forecast to Excel from CCC or CCS. Error Message is: " + ee, Level.ERROR).Log();
				}
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			// Close runs after either export branch, and also when neither radio button is
			// checked.
			this.Close();
		}

		#region forecasting data to report data

		/// <summary>
		/// Skips channels whose schedule is Guid.Empty or whose export flag is false. For each
		/// remaining channel, it walks the days from startDate to endDate inclusive and adds one
		/// ForecastedData row per historical interval row per day.
		/// </summary>
		DSForecasting[] createForecastedDataFromForecastingData(DSForecasting[] forecastingDataSets, Guid[] schedules, 
			DateTime startDate, DateTime endDate)
		{
			// copy all the original historical call data (and all the individual associated data) to a new
			// dataset, adjusting the monday-thursday, friday, saturday, sunday columns to be the actual date
			// that can be stored
			ArrayList tempDataSets = new ArrayList();

			for (int counter = 0; counter < forecastingDataSets.Length; counter++)
			{
				if (schedules[counter] == Guid.Empty) 	// No export for this type!
					continue;

				if (!m_shouldExport[counter])
					continue;

				DSForecasting filledForecastingData = null;
				DSForecasting.SchedNameCodeRow scheduleRow = null;
				// The interval length in minutes comes from the first ServiceTargets row; the
				// table must not be empty.
				int increment = forecastingDataSets[counter].ServiceTargets[0].Interval;
				for (DateTime currentDate = startDate; currentDate <= endDate; currentDate = currentDate.AddDays(1))
				{
					// if we're at the beggining of the week, or this is the first time i've gone
					// through the loop, create a new dataset to copy data into
					if (filledForecastingData == null || currentDate.DayOfWeek == DayOfWeek.Sunday)
					{
						filledForecastingData = new DSForecasting();
						// Each weekly dataset gets a single schedule row with an empty label, and
						// all of that week's forecast rows hang off it.
						scheduleRow = filledForecastingData.SchedNameCode.AddSchedNameCodeRow(schedules[counter], string.Empty);
						tempDataSets.Add(filledForecastingData);
					}
					foreach (DSForecasting.HistoricalCallDataRow historicalCallData in forecastingDataSets[counter].HistoricalCallData)
					{
						// The date comes from the loop and the hour and minute from the historical
						// row, with seconds set to zero. For example, a 09:30 row with a 15-minute
						// interval becomes 09:30–09:45 on that date.
						DateTime startDateTime = new DateTime(currentDate.Year, currentDate.Month,
							currentDate.Day, historicalCallData.StartTime.Hour, historicalCallData.StartTime.Minute, 0);
						DateTime endDateTime = startDateTime.AddMinutes(increment);
						// All seven weekdays have a branch below, so the -1 is always replaced.
						int agentsRequired = -1;
						if (currentDate.DayOfWeek == DayOfWeek.Monday)
						{
							agentsRequired = historicalCallData.Monday_Adjusted_AgentsRequired;
						} 
						else if (currentDate.DayOfWeek == DayOfWeek.Tuesday)
						{
							agentsRequired = historicalCallData.Tuesday_Adjusted_AgentsRequired;
						} 
						else if (currentDate.DayOfWeek == DayOfWeek.Wednesday)
						{
							agentsRequired = historicalCallData.Wednesday_Adjusted_AgentsRequired;
						} 
						else if (currentDate.DayOfWeek == DayOfWeek.Thursday)
						{
							agentsRequired = historicalCallData.Thursday_Adjusted_AgentsRequired;
						} 
						else if (currentDate.DayOfWeek == DayOfWeek.Friday)
						{
							agentsRequired = historicalCallData.Friday_Adjusted_AgentsRequired;
						} 
						else if (currentDate.DayOfWeek == DayOfWeek.Saturday)
						{
							agentsRequired = historicalCallData.Saturday_Adjusted_AgentsRequired;
						} 
						else if (currentDate.DayOfWeek == DayOfWeek.Sunday)
						{
							agentsRequired = historicalCallData.Sunday_Adjusted_AgentsRequired;
						}

						filledForecastingData.ForecastedData.AddForecastedDataRow(scheduleRow, startDateTime, endDateTime, agentsRequired);
					}
				}
			}
			// The ArrayList is copied into a typed array in the order the weeks were created,
			// channel by channel.
			DSForecasting[] forecastedDataSets = new DSForecasting[tempDataSets.Count];
			tempDataSets.CopyTo(forecastedDataSets);

			return forecastedDataSets;
		}

		/// <summary>
		/// Copy duplicates both schema and rows, so the dataset passed in is left unchanged. The
		/// report template reads its settings from the added PropertyBag table.
		/// </summary>
		private DataSet createReportDataFromForecastingData(DSForecasting forecastingData)
		{
			// copy all the original data to a new dataset
			DataSet reportData = forecastingData.Copy();

			// now add a bunch of parameters that the report template needs into it's property bag
			DataTable propertyBag = new DataTable("PropertyBag");
			DataColumn key = propertyBag.Columns.Add("Key", typeof(string));
			propertyBag.Columns.Add("Value", typeof(string));
			// Key is the primary key, so adding a second row with the same key would throw a
			// ConstraintException.
			propertyBag.PrimaryKey = new DataColumn[] { key };

			jaltaRen.Lookup.Languages language = jaltaRen.Lookup.Languages.English_UnitedStates;
			// Language codes with no matching case fall back to English_UnitedStates, the same as
			// the default.
			switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
			{
				case "en":
					language = jaltaRen.Lookup.Languages.English_UnitedStates;
					break;
				case "fr":
					language = jaltaRen.Lookup.Languages.French_France;
					break;
				case "de":
					language = jaltaRen.Lookup.Languages.German_Germany;
					break;
                case "es":
					language = jaltaRen.Lookup.Languages.Spanish_Spain;
					break;
                case "it":
                    language = jaltaRen.Lookup.Languages.Italian_Italy;
                    break;
                case "nl":
                    language = jaltaRen.Lookup.Languages.Dutch_TheNetherlands;
                    break;
                case "zh":
                    language = jaltaRen.Lookup.Languages.Chinese_Simplified;
                    break;
                case "br":
                    language = jaltaRen.Lookup.Languages.Portuguese_Brazil;
                    break;
				default:
					language = jaltaRen.Lookup.Languages.English_UnitedStates;
					break;
			}
			// The enum is stored as its integer value written as a string.
			propertyBag.Rows.Add(new object[] { "OutputLanguageKey", ((int)language).ToString() });
			propertyBag.Rows.Add(new object[] { "ReportIdentifier", "forecast_rule" });
			propertyBag.Rows.Add(new object[] { "StartDateString", m_timeSpans });
			propertyBag.Rows.Add(new object[] { "EndDateString", ""});
			propertyBag.Rows.Add(new object[] { "DeviceName", m_device});
			reportData.Tables.Add(propertyBag);
			// AcceptChanges marks the property-bag rows as unchanged, so they appear as original
			// data rather than pending additions.
			propertyBag.AcceptChanges();
			return reportData;
		}

		#endregion
	}
}
