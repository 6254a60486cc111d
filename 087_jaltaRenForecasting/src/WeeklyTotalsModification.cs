/*
 * Modal dialog for changing weekly totals across up to five media types. It shows the historic and
 * current total of each, and the user picks a percent or absolute change, whether it applies to
 * original or current totals, and which media types it covers. The constructor fills in the totals
 * and disables the media types the given MediaType lacks. OK and Cancel set the DialogResult,
 * after which callers read the choices from the public properties. The load handler makes the
 * editable amount box match the selected change mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace jaltaRen.Forecasting
{
	public class WeeklyTotalsModification : Form
	{
		private System.Windows.Forms.Label VoiceHistoric;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown AbsoluteValueChangeValue;
		private System.Windows.Forms.RadioButton AbsoluteValueChange;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown PercentValueChangeValue;
		private System.Windows.Forms.RadioButton PercentValueChange;
		private System.Windows.Forms.GroupBox ApplyToValues;
		private System.Windows.Forms.Label OriginalWeeklyTotal;
		private System.Windows.Forms.Label VoiceCurrent;
		private System.Windows.Forms.Label CurrentWeeklyTotal;
		private System.Windows.Forms.RadioButton ApplyToCurrentTotals;
		private System.Windows.Forms.RadioButton ApplyToOriginalTotals;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox ApplyToSMS;
		private System.Windows.Forms.CheckBox ApplyToChat;
		private System.Windows.Forms.CheckBox ApplyToEmail;
		private System.Windows.Forms.CheckBox ApplyToVoice;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label SMSCurrent;
		private System.Windows.Forms.Label SMSHistoric;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label EmailCurrent;
		private System.Windows.Forms.Label EmailHistoric;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label ChatCurrent;
		private System.Windows.Forms.Label ChatHistoric;
		private System.Windows.Forms.Label SMSWeeklyTotalCurrent;
		private System.Windows.Forms.Label SMSWeeklyTotalHistoric;
		private System.Windows.Forms.Label VoiceWeeklyTotalCurrent;
		private System.Windows.Forms.Label VoiceWeeklyTotalHistoric;
		private System.Windows.Forms.Label EmailWeeklyTotalCurrent;
		private System.Windows.Forms.Label EmailWeeklyTotalHistoric;
		private System.Windows.Forms.Label ChatWeeklyTotalCurrent;
		private System.Windows.Forms.Label ChatWeeklyTotalHistoric;
		private System.Windows.Forms.CheckBox ApplyToOpenMedia;
		private System.Windows.Forms.Label OpenMediaCurrent;
		private System.Windows.Forms.Label OpenMediaHistoric;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label OpenMediaWeeklyTotalCurrent;
		private System.Windows.Forms.Label OpenMediaWeeklyTotalHistoric;
		/// <summary>
		/// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Returns a new array on each read, in the fixed order Voice, Email, Chat, SMS, OpenMedia,
		/// and callers index by that order. Media types the constructor disabled read false because
		/// it also unchecks them.
		/// </summary>
		public bool[] ApplytoMediaType {
			get {
				return new bool[] { ApplyToVoice.Checked, ApplyToEmail.Checked, ApplyToChat.Checked, ApplyToSMS.Checked, ApplyToOpenMedia.Checked };
			}
		}

		public bool  IsPercentValueChange 
		{ 
			get
			{
				return PercentValueChange.Checked;
			}
		}

		/// <summary>
		/// ApplyToOriginalTotals is checked by default; false means the ApplyToCurrentTotals radio
		/// button in the same group is selected.
		/// </summary>
		public bool UseOriginalValues
		{
			get
			{
				return ApplyToOriginalTotals.Checked;
			}
		}

		/// <summary>
		/// Returns the raw number from whichever box matches the selected mode, converted from
		/// decimal. The percent box allows one decimal place from -5000 to 5000, e.g. 12.5. The
		/// absolute box runs from 0 to 500000 in whole steps.
		/// </summary>
		public float ChangeAmount 
		{	get 
			{
				if (PercentValueChange.Checked)
					return Convert.ToSingle(PercentValueChangeValue.Value);
				else
					return Convert.ToSingle(AbsoluteValueChangeValue.Value);
			}
		}

		public WeeklyTotalsModification(int iVoiceHistoricTotal, int iVoiceCurrentTotal, 
																		int iEmailHistoricTotal, int iEmailCurrentTotal,
																		int iChatHistoricTotal, int iChatCurrentTotal,
																		int iSMSHistoricTotal, int iSMSCurrentTotal,
																		int iOpenMediaHistoricTotal, int iOpenMediaCurrentTotal,
																		MediaType mediaType)
		{
			InitializeComponent();

			VoiceWeeklyTotalHistoric.Text = iVoiceHistoricTotal.ToString();
			VoiceWeeklyTotalCurrent.Text = iVoiceCurrentTotal.ToString();

			EmailWeeklyTotalHistoric.Text = iEmailHistoricTotal.ToString();
			EmailWeeklyTotalCurrent.Text = iEmailCurrentTotal.ToString();

			ChatWeeklyTotalHistoric.Text = iChatHistoricTotal.ToString();
			ChatWeeklyTotalCurrent.Text = iChatCurrentTotal.ToString();

			SMSWeeklyTotalHistoric.Text = iSMSHistoricTotal.ToString();
			SMSWeeklyTotalCurrent.Text = iSMSCurrentTotal.ToString();

			OpenMediaWeeklyTotalHistoric.Text = iOpenMediaHistoricTotal.ToString();
			OpenMediaWeeklyTotalCurrent.Text = iOpenMediaCurrentTotal.ToString();

			// Unavailable media types are both disabled and unchecked, so the user cannot select
			// them and ApplytoMediaType reports false for them.
			if (!mediaType.HasVoice)
			{
				ApplyToVoice.Enabled = false;
				ApplyToVoice.Checked = false;
			}

			if (!mediaType.HasEmail)
			{
				ApplyToEmail.Enabled = false;
				ApplyToEmail.Checked = false;
			}

			if (!mediaType.HasChat)
			{
				ApplyToChat.Enabled = false;
				ApplyToChat.Checked = false;
			}

			if (!mediaType.HasSMS)
			{
				ApplyToSMS.Enabled = false;
				ApplyToSMS.Checked = false;
			}

			if (!mediaType.HasOpenMedia)
			{
				ApplyToOpenMedia.Enabled = false;
				ApplyToOpenMedia.Checked = false;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeeklyTotalsModification));
			this.VoiceHistoric = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.OriginalWeeklyTotal = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.AbsoluteValueChangeValue = new System.Windows.Forms.NumericUpDown();
			this.AbsoluteValueChange = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.PercentValueChangeValue = new System.Windows.Forms.NumericUpDown();
			this.PercentValueChange = new System.Windows.Forms.RadioButton();
			this.ApplyToValues = new System.Windows.Forms.GroupBox();
			this.ApplyToCurrentTotals = new System.Windows.Forms.RadioButton();
			this.ApplyToOriginalTotals = new System.Windows.Forms.RadioButton();
			this.VoiceCurrent = new System.Windows.Forms.Label();
			this.CurrentWeeklyTotal = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ApplyToSMS = new System.Windows.Forms.CheckBox();
			this.ApplyToChat = new System.Windows.Forms.CheckBox();
			this.ApplyToEmail = new System.Windows.Forms.CheckBox();
			this.ApplyToVoice = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.SMSWeeklyTotalCurrent = new System.Windows.Forms.Label();
			this.SMSWeeklyTotalHistoric = new System.Windows.Forms.Label();
			this.SMSCurrent = new System.Windows.Forms.Label();
			this.SMSHistoric = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.VoiceWeeklyTotalCurrent = new System.Windows.Forms.Label();
			this.VoiceWeeklyTotalHistoric = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.EmailWeeklyTotalCurrent = new System.Windows.Forms.Label();
			this.EmailWeeklyTotalHistoric = new System.Windows.Forms.Label();
			this.EmailCurrent = new System.Windows.Forms.Label();
			this.EmailHistoric = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.ChatWeeklyTotalCurrent = new System.Windows.Forms.Label();
			this.ChatWeeklyTotalHistoric = new System.Windows.Forms.Label();
			this.ChatCurrent = new System.Windows.Forms.Label();
			this.ChatHistoric = new System.Windows.Forms.Label();
			this.ApplyToOpenMedia = new System.Windows.Forms.CheckBox();
			this.OpenMediaCurrent = new System.Windows.Forms.Label();
			this.OpenMediaHistoric = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.OpenMediaWeeklyTotalCurrent = new System.Windows.Forms.Label();
			this.OpenMediaWeeklyTotalHistoric = new System.Windows.Forms.Label();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AbsoluteValueChangeValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PercentValueChangeValue)).BeginInit();
			this.ApplyToValues.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// VoiceHistoric
			// 
			resources.ApplyResources(this.VoiceHistoric, "VoiceHistoric");
			this.VoiceHistoric.Name = "VoiceHistoric";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			// 
			// OriginalWeeklyTotal
			// 
			resources.ApplyResources(this.OriginalWeeklyTotal, "OriginalWeeklyTotal");
			this.OriginalWeeklyTotal.Name = "OriginalWeeklyTotal";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.AbsoluteValueChangeValue);
			this.groupBox3.Controls.Add(this.AbsoluteValueChange);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.PercentValueChangeValue);
			this.groupBox3.Controls.Add(this.PercentValueChange);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// AbsoluteValueChangeValue
			// 
			resources.ApplyResources(this.AbsoluteValueChangeValue, "AbsoluteValueChangeValue");
			this.AbsoluteValueChangeValue.Maximum = new decimal(new int[] {
            500000,
            0,
            0,
            0});
			this.AbsoluteValueChangeValue.Name = "AbsoluteValueChangeValue";
			// 
			// AbsoluteValueChange
			// 
			resources.ApplyResources(this.AbsoluteValueChange, "AbsoluteValueChange");
			this.AbsoluteValueChange.Name = "AbsoluteValueChange";
			this.AbsoluteValueChange.CheckedChanged += new System.EventHandler(this.AbsoluteValueChange_CheckedChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// PercentValueChangeValue
			// 
			this.PercentValueChangeValue.DecimalPlaces = 1;
			resources.ApplyResources(this.PercentValueChangeValue, "PercentValueChangeValue");
			this.PercentValueChangeValue.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.PercentValueChangeValue.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
			this.PercentValueChangeValue.Name = "PercentValueChangeValue";
			// 
			// PercentValueChange
			// 
			this.PercentValueChange.Checked = true;
			resources.ApplyResources(this.PercentValueChange, "PercentValueChange");
			this.PercentValueChange.Name = "PercentValueChange";
			this.PercentValueChange.TabStop = true;
			this.PercentValueChange.CheckedChanged += new System.EventHandler(this.PercentValueChange_CheckedChanged);
			// 
			// ApplyToValues
			// 
			this.ApplyToValues.Controls.Add(this.ApplyToCurrentTotals);
			this.ApplyToValues.Controls.Add(this.ApplyToOriginalTotals);
			resources.ApplyResources(this.ApplyToValues, "ApplyToValues");
			this.ApplyToValues.Name = "ApplyToValues";
			this.ApplyToValues.TabStop = false;
			// 
			// ApplyToCurrentTotals
			// 
			resources.ApplyResources(this.ApplyToCurrentTotals, "ApplyToCurrentTotals");
			this.ApplyToCurrentTotals.Name = "ApplyToCurrentTotals";
			// 
			// ApplyToOriginalTotals
			// 
			this.ApplyToOriginalTotals.Checked = true;
			resources.ApplyResources(this.ApplyToOriginalTotals, "ApplyToOriginalTotals");
			this.ApplyToOriginalTotals.Name = "ApplyToOriginalTotals";
			this.ApplyToOriginalTotals.TabStop = true;
			// 
			// VoiceCurrent
			// 
			resources.ApplyResources(this.VoiceCurrent, "VoiceCurrent");
			this.VoiceCurrent.Name = "VoiceCurrent";
			// 
			// CurrentWeeklyTotal
			// 
			resources.ApplyResources(this.CurrentWeeklyTotal, "CurrentWeeklyTotal");
			this.CurrentWeeklyTotal.Name = "CurrentWeeklyTotal";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.ApplyToOpenMedia);
			this.groupBox2.Controls.Add(this.ApplyToSMS);
			this.groupBox2.Controls.Add(this.ApplyToChat);
			this.groupBox2.Controls.Add(this.ApplyToEmail);
			this.groupBox2.Controls.Add(this.ApplyToVoice);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// ApplyToSMS
			// 
			this.ApplyToSMS.Checked = true;
			this.ApplyToSMS.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.ApplyToSMS, "ApplyToSMS");
			this.ApplyToSMS.Name = "ApplyToSMS";
			this.ApplyToSMS.UseVisualStyleBackColor = true;
			// 
			// ApplyToChat
			// 
			this.ApplyToChat.Checked = true;
			this.ApplyToChat.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.ApplyToChat, "ApplyToChat");
			this.ApplyToChat.Name = "ApplyToChat";
			this.ApplyToChat.UseVisualStyleBackColor = true;
			// 
			// ApplyToEmail
			// 
			this.ApplyToEmail.Checked = true;
			this.ApplyToEmail.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.ApplyToEmail, "ApplyToEmail");
			this.ApplyToEmail.Name = "ApplyToEmail";
			this.ApplyToEmail.UseVisualStyleBackColor = true;
			// 
			// ApplyToVoice
			// 
			this.ApplyToVoice.Checked = true;
			this.ApplyToVoice.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.ApplyToVoice, "ApplyToVoice");
			this.ApplyToVoice.Name = "ApplyToVoice";
			this.ApplyToVoice.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.SMSWeeklyTotalCurrent);
			this.groupBox1.Controls.Add(this.SMSWeeklyTotalHistoric);
			this.groupBox1.Controls.Add(this.SMSCurrent);
			this.groupBox1.Controls.Add(this.SMSHistoric);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// SMSWeeklyTotalCurrent
			// 
			resources.ApplyResources(this.SMSWeeklyTotalCurrent, "SMSWeeklyTotalCurrent");
			this.SMSWeeklyTotalCurrent.Name = "SMSWeeklyTotalCurrent";
			// 
			// SMSWeeklyTotalHistoric
			// 
			resources.ApplyResources(this.SMSWeeklyTotalHistoric, "SMSWeeklyTotalHistoric");
			this.SMSWeeklyTotalHistoric.Name = "SMSWeeklyTotalHistoric";
			// 
			// SMSCurrent
			// 
			resources.ApplyResources(this.SMSCurrent, "SMSCurrent");
			this.SMSCurrent.Name = "SMSCurrent";
			// 
			// SMSHistoric
			// 
			resources.ApplyResources(this.SMSHistoric, "SMSHistoric");
			this.SMSHistoric.Name = "SMSHistoric";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.VoiceWeeklyTotalCurrent);
			this.groupBox4.Controls.Add(this.VoiceWeeklyTotalHistoric);
			this.groupBox4.Controls.Add(this.VoiceCurrent);
			this.groupBox4.Controls.Add(this.VoiceHistoric);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// VoiceWeeklyTotalCurrent
			// 
			resources.ApplyResources(this.VoiceWeeklyTotalCurrent, "VoiceWeeklyTotalCurrent");
			this.VoiceWeeklyTotalCurrent.Name = "VoiceWeeklyTotalCurrent";
			// 
			// VoiceWeeklyTotalHistoric
			// 
			resources.ApplyResources(this.VoiceWeeklyTotalHistoric, "VoiceWeeklyTotalHistoric");
			this.VoiceWeeklyTotalHistoric.Name = "VoiceWeeklyTotalHistoric";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.EmailWeeklyTotalCurrent);
			this.groupBox5.Controls.Add(this.EmailWeeklyTotalHistoric);
			this.groupBox5.Controls.Add(this.EmailCurrent);
			this.groupBox5.Controls.Add(this.EmailHistoric);
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// EmailWeeklyTotalCurrent
			// 
			resources.ApplyResources(this.EmailWeeklyTotalCurrent, "EmailWeeklyTotalCurrent");
			this.EmailWeeklyTotalCurrent.Name = "EmailWeeklyTotalCurrent";
			// 
			// EmailWeeklyTotalHistoric
			// 
			resources.ApplyResources(this.EmailWeeklyTotalHistoric, "EmailWeeklyTotalHistoric");
			this.EmailWeeklyTotalHistoric.Name = "EmailWeeklyTotalHistoric";
			// 
			// EmailCurrent
			// 
			resources.ApplyResources(this.EmailCurrent, "EmailCurrent");
			this.EmailCurrent.Name = "EmailCurrent";
			// 
			// EmailHistoric
			// 
			resources.ApplyResources(this.EmailHistoric, "EmailHistoric");
			this.EmailHistoric.Name = "EmailHistoric";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.ChatWeeklyTotalCurrent);
			this.groupBox6.Controls.Add(this.ChatWeeklyTotalHistoric);
			this.groupBox6.Controls.Add(this.ChatCurrent);
			this.groupBox6.Controls.Add(this.ChatHistoric);
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// ChatWeeklyTotalCurrent
			// 
			resources.ApplyResources(this.ChatWeeklyTotalCurrent, "ChatWeeklyTotalCurrent");
			this.ChatWeeklyTotalCurrent.Name = "ChatWeeklyTotalCurrent";
			// 
			// ChatWeeklyTotalHistoric
			// 
			resources.ApplyResources(this.ChatWeeklyTotalHistoric, "ChatWeeklyTotalHistoric");
			this.ChatWeeklyTotalHistoric.Name = "ChatWeeklyTotalHistoric";
			// 
			// ChatCurrent
			// 
			resources.ApplyResources(this.ChatCurrent, "ChatCurrent");
			this.ChatCurrent.Name = "ChatCurrent";
			// 
			// ChatHistoric
			// 
			resources.ApplyResources(this.ChatHistoric, "ChatHistoric");
			this.ChatHistoric.Name = "ChatHistoric";
			// 
			// ApplyToOpenMedia
			// 
			this.ApplyToOpenMedia.Checked = true;
			this.ApplyToOpenMedia.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.ApplyToOpenMedia, "ApplyToOpenMedia");
			this.ApplyToOpenMedia.Name = "ApplyToOpenMedia";
			this.ApplyToOpenMedia.UseVisualStyleBackColor = true;
			// 
			// OpenMediaCurrent
			// 
			resources.ApplyResources(this.OpenMediaCurrent, "OpenMediaCurrent");
			this.OpenMediaCurrent.Name = "OpenMediaCurrent";
			// 
			// OpenMediaHistoric
			// 
			resources.ApplyResources(this.OpenMediaHistoric, "OpenMediaHistoric");
			this.OpenMediaHistoric.Name = "OpenMediaHistoric";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.OpenMediaWeeklyTotalCurrent);
			this.groupBox7.Controls.Add(this.OpenMediaWeeklyTotalHistoric);
			this.groupBox7.Controls.Add(this.OpenMediaCurrent);
			this.groupBox7.Controls.Add(this.OpenMediaHistoric);
			resources.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
			// 
			// OpenMediaWeeklyTotalCurrent
			// 
			resources.ApplyResources(this.OpenMediaWeeklyTotalCurrent, "OpenMediaWeeklyTotalCurrent");
			this.OpenMediaWeeklyTotalCurrent.Name = "OpenMediaWeeklyTotalCurrent";
			// 
			// OpenMediaWeeklyTotalHistoric
			// 
			resources.ApplyResources(this.OpenMediaWeeklyTotalHistoric, "OpenMediaWeeklyTotalHistoric");
			this.OpenMediaWeeklyTotalHistoric.Name = "OpenMediaWeeklyTotalHistoric";
			// 
			// WeeklyTotalsModification
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.CurrentWeeklyTotal);
			this.Controls.Add(this.ApplyToValues);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.OriginalWeeklyTotal);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "WeeklyTotalsModification";
			this.Load += new System.EventHandler(this.WeeklyTotalsModification_Load);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AbsoluteValueChangeValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PercentValueChangeValue)).EndInit();
			this.ApplyToValues.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Acts only when its own button becomes checked. Each radio change fires both handlers,
		/// but only the newly checked side's handler switches the boxes, so exactly one amount box
		/// stays enabled.
		/// </summary>
		private void PercentValueChange_CheckedChanged(object sender, System.EventArgs e)
		{
			if (PercentValueChange.Checked)
			{
				PercentValueChangeValue.Enabled = true;
				AbsoluteValueChangeValue.Enabled = false;
			}
		}

		private void AbsoluteValueChange_CheckedChanged(object sender, System.EventArgs e)
		{
			if (AbsoluteValueChange.Checked)
			{
				PercentValueChangeValue.Enabled = false;
				AbsoluteValueChangeValue.Enabled = true;
			}
		}

		/// <summary>
		/// The designer sets PercentValueChange.Checked before subscribing the handler, so no
		/// CheckedChanged event fired. Calling both handlers here applies the initial enabled
		/// state, and only the checked button's handler takes effect.
		/// </summary>
		private void WeeklyTotalsModification_Load(object sender, System.EventArgs e)
		{
			PercentValueChange_CheckedChanged(this, EventArgs.Empty);
			AbsoluteValueChange_CheckedChanged(this, EventArgs.Empty);
		}
	}
}
