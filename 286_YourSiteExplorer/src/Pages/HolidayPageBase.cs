/*
 * A WinForms page for editing one Holiday object. LoadState fills five drop-downs from
 * LookUpManager lists, links each editor to a Holiday property through AddBoundControl, and then
 * calls the base LoadState. All three radio buttons share one CheckedChanged handler. That handler
 * enables only the editors of the chosen schedule kind and resets the rest to empty.
 * OnDataSourceChanged sets DayOffset back to zero whenever CalculationType changes.
 * RecommendedSize is virtual, so the layout subclasses can report their own size.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using jaltaRen.Framework.Common;

using YourSiteExplorer;
using YourSiteExplorer.ObjectModel.Types;

using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;

using jaltaRen.CustomControls.CellModel;

namespace YourSiteExplorer.Pages
{
	public class HolidayPageBase : DataPageBase
	{
		public HolidayPageBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Uses "as", so this is null whenever the base data source is not a Holiday.
		/// </summary>
		public Holiday DataSource
		{
			get { return base.DataSource as Holiday; }
		}

		/// <summary>
		/// The base page reports 500; the horizontal and vertical layouts override this with 225
		/// and 450.
		/// </summary>
		public virtual int RecommendedSize
		{
			get { return 500; }
		}

		public override void LoadState()
		{
			// BindingSuspended is raised before any list is attached, and this method does not
			// lower it again itself.
			BindingSuspended = true;

			//SETUP CUSTOM INFORMATION BINDINGS
			fixedMonthComboBox.DataSource = LookUpManager.Months;
			// Items are shown by their Value and selected by their Key.
			fixedMonthComboBox.DisplayMember = "Value";
			fixedMonthComboBox.ValueMember = "Key";
			// The Months list is also the data source of markerMonthComboBox, so both combos look
			// up the same list in their BindingContext.
			fixedMonthComboBox.BindingContext[LookUpManager.Months].SuspendBinding();

			countComboBox.DataSource = LookUpManager.Occurence;
			countComboBox.DisplayMember = "Value";
			countComboBox.ValueMember = "Key";
			countComboBox.BindingContext[LookUpManager.Occurence].SuspendBinding();

			markerComboBox.DataSource = LookUpManager.DayOfWeek;
			markerComboBox.DisplayMember = "Value";
			markerComboBox.ValueMember = "Key";
			markerComboBox.BindingContext[LookUpManager.DayOfWeek].SuspendBinding();

			markerMonthComboBox.DataSource = LookUpManager.Months;
			markerMonthComboBox.DisplayMember = "Value";
			markerMonthComboBox.ValueMember = "Key";
			markerMonthComboBox.BindingContext[LookUpManager.Months].SuspendBinding();

			calculatedComboBox.DataSource = LookUpManager.CalculatedHolidays;
			calculatedComboBox.DisplayMember = "Value";
			calculatedComboBox.ValueMember = "Key";
			calculatedComboBox.BindingContext[LookUpManager.CalculatedHolidays].SuspendBinding();


			// BIND UI CONTROLS
			AddBoundControl(new BindingInfo(holidayNameTextBox, "Name"));
			// Each BindingInfo pairs a control with the name of the Holiday property it edits.
			AddBoundControl(new BindingInfo(enableHolidayCheckBox, "Enabled"));
			AddBoundControl(new BindingInfo(everyFixedDayRadioButton, "IsEveryDate"));
			AddBoundControl(new BindingInfo(fixedMonthComboBox, "Month"));
			AddBoundControl(new BindingInfo(fixedDayNumericUpDown, "Day"));
			AddBoundControl(new BindingInfo(everyPatternRadioButton, "IsEveryPattern"));
			AddBoundControl(new BindingInfo(countComboBox, "Count"));
			AddBoundControl(new BindingInfo(markerComboBox, "Marker"));
			AddBoundControl(new BindingInfo(markerMonthComboBox, "MarkerMonth"));
			AddBoundControl(new BindingInfo(calculatedRadioButton, "IsCalculated"));
			AddBoundControl(new BindingInfo(calculatedComboBox, "CalculationType"));
			// The property's metadata Name is used here instead of a string literal.
			AddBoundControl(new BindingInfo(nudDayOffset, jaltaRen.Configuration.BusinessObjects.CCS.Holiday.Properties.DayOffset.Name));

			// The base LoadState runs last, after every bound control has been registered.
			base.LoadState();
		}



		public override void FocusFirstControl()
		{
			holidayNameTextBox.Focus();
		}


		/// <summary>
		/// The base handler runs first. After that, only a Changed notification for CalculationType
		/// has an effect: with DayOffset at 3, picking another calculation type sets it to 0. Other
		/// change types and properties are ignored.
		/// </summary>
		protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs args)
		{
			base.OnDataSourceChanged(sender, args);

			if (args.ChangeType == ItemChangeType.Changed)
			{
				if (args.ChangedPropertyName == Holiday.Properties.CalculationType.Name)
				{
					DataSource.DayOffset = 0;
				}
			}
		}

		/// <summary>
		/// Checking one radio button unchecks another, so this runs for both of them. Each run
		/// recomputes all three groups from the current Checked states.
		/// </summary>
		private void CheckedChanged(object sender, EventArgs e)
		{
			BindingSuspended = true;

			fixedMonthComboBox.Enabled = everyFixedDayRadioButton.Checked;
			fixedDayNumericUpDown.Enabled = everyFixedDayRadioButton.Checked ? true : false;
			// In March, DateTime.Now.Month is 3, so index 2 is selected; -1 clears the selection
			// when fixed-day mode is off.
			fixedMonthComboBox.SelectedIndex = everyFixedDayRadioButton.Checked ? DateTime.Now.Month - 1 : -1;
			// When off, Value goes back to 1, its Minimum, and IsNull marks the box as empty.
			fixedDayNumericUpDown.Value = everyFixedDayRadioButton.Checked ? DateTime.Now.Day : 1;			
			fixedDayNumericUpDown.IsNull = !everyFixedDayRadioButton.Checked;

			countComboBox.Enabled = everyPatternRadioButton.Checked;
			markerComboBox.Enabled = everyPatternRadioButton.Checked;
			markerMonthComboBox.Enabled = everyPatternRadioButton.Checked;
			// Pattern mode starts on the first entry of the count and marker lists.
			countComboBox.SelectedIndex = everyPatternRadioButton.Checked ? 0 : -1;
			markerComboBox.SelectedIndex = everyPatternRadioButton.Checked ? 0 : -1;
			markerMonthComboBox.SelectedIndex = everyPatternRadioButton.Checked ? DateTime.Now.Month - 1 : -1;

			calculatedComboBox.Enabled = calculatedRadioButton.Checked;
			calculatedComboBox.SelectedIndex = calculatedRadioButton.Checked ? 0 : -1;
			// Only the enabled state of the offset box changes here; its value is reset by
			// OnDataSourceChanged.
			nudDayOffset.Enabled = calculatedRadioButton.Checked;


			// Binding is lowered again only after every reset above has been applied.
			BindingSuspended = false;
		}



		/// <summary>
		/// Pairs a byte value with its display text; both parts can be set after construction.
		/// </summary>
		private struct ComboBoxDisplayMapping
		{
			private byte m_value;
			private string m_display;

			public ComboBoxDisplayMapping(byte value, string display)
			{
				m_value = value;
				m_display = display;
			}

			public byte Value
			{
				get { return m_value; }
				set { m_value = value; }
			}

			public string Display
			{
				get { return m_display; }
				set { m_display = value; }
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolidayPageBase));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.calculatedComboBox = new System.Windows.Forms.ComboBox();
            this.calculatedRadioButton = new System.Windows.Forms.RadioButton();
            this.everyFixedDayRadioButton = new System.Windows.Forms.RadioButton();
            this.markerMonthComboBox = new System.Windows.Forms.ComboBox();
            this.fixedMonthComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.everyPatternRadioButton = new System.Windows.Forms.RadioButton();
            this.markerComboBox = new System.Windows.Forms.ComboBox();
            this.countComboBox = new System.Windows.Forms.ComboBox();
            this.fixedDayNumericUpDown = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            this.lblDayOffset = new System.Windows.Forms.Label();
            this.nudDayOffset = new System.Windows.Forms.NumericUpDown();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tlpProperties = new System.Windows.Forms.TableLayoutPanel();
            this.enableHolidayCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.holidayNameTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fixedDayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDayOffset)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.tlpProperties.SuspendLayout();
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
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.groupBox1);
            this.panelContentContainer.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.calculatedComboBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.calculatedRadioButton, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.everyFixedDayRadioButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.markerMonthComboBox, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.fixedMonthComboBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.everyPatternRadioButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.markerComboBox, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.countComboBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.fixedDayNumericUpDown, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDayOffset, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.nudDayOffset, 4, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // calculatedComboBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.calculatedComboBox, 2);
            resources.ApplyResources(this.calculatedComboBox, "calculatedComboBox");
            this.calculatedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.calculatedComboBox.FormattingEnabled = true;
            this.calculatedComboBox.Name = "calculatedComboBox";
            // 
            // calculatedRadioButton
            // 
            resources.ApplyResources(this.calculatedRadioButton, "calculatedRadioButton");
            this.calculatedRadioButton.Name = "calculatedRadioButton";
            this.calculatedRadioButton.TabStop = true;
            this.calculatedRadioButton.UseVisualStyleBackColor = true;
            this.calculatedRadioButton.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // everyFixedDayRadioButton
            // 
            resources.ApplyResources(this.everyFixedDayRadioButton, "everyFixedDayRadioButton");
            this.everyFixedDayRadioButton.Name = "everyFixedDayRadioButton";
            this.everyFixedDayRadioButton.TabStop = true;
            this.everyFixedDayRadioButton.UseVisualStyleBackColor = true;
            this.everyFixedDayRadioButton.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // markerMonthComboBox
            // 
            resources.ApplyResources(this.markerMonthComboBox, "markerMonthComboBox");
            this.markerMonthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.markerMonthComboBox.FormattingEnabled = true;
            this.markerMonthComboBox.Name = "markerMonthComboBox";
            // 
            // fixedMonthComboBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.fixedMonthComboBox, 2);
            resources.ApplyResources(this.fixedMonthComboBox, "fixedMonthComboBox");
            this.fixedMonthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fixedMonthComboBox.FormattingEnabled = true;
            this.fixedMonthComboBox.Name = "fixedMonthComboBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // everyPatternRadioButton
            // 
            resources.ApplyResources(this.everyPatternRadioButton, "everyPatternRadioButton");
            this.everyPatternRadioButton.Name = "everyPatternRadioButton";
            this.everyPatternRadioButton.TabStop = true;
            this.everyPatternRadioButton.UseVisualStyleBackColor = true;
            this.everyPatternRadioButton.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // markerComboBox
            // 
            resources.ApplyResources(this.markerComboBox, "markerComboBox");
            this.markerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.markerComboBox.FormattingEnabled = true;
            this.markerComboBox.Name = "markerComboBox";
            // 
            // countComboBox
            // 
            resources.ApplyResources(this.countComboBox, "countComboBox");
            this.countComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countComboBox.FormattingEnabled = true;
            this.countComboBox.Name = "countComboBox";
            // 
            // fixedDayNumericUpDown
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.fixedDayNumericUpDown, 2);
            resources.ApplyResources(this.fixedDayNumericUpDown, "fixedDayNumericUpDown");
            this.fixedDayNumericUpDown.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.fixedDayNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
						this.fixedDayNumericUpDown.Name = "fixedDayNumericUpDown";
            this.fixedDayNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblDayOffset
            // 
            resources.ApplyResources(this.lblDayOffset, "lblDayOffset");
            this.lblDayOffset.Name = "lblDayOffset";
            // 
            // nudDayOffset
            // 
            resources.ApplyResources(this.nudDayOffset, "nudDayOffset");
            this.nudDayOffset.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.nudDayOffset.Minimum = new decimal(new int[] {
            365,
            0,
            0,
            -2147483648});
            this.nudDayOffset.Name = "nudDayOffset";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.tlpProperties);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // tlpProperties
            // 
            resources.ApplyResources(this.tlpProperties, "tlpProperties");
            this.tlpProperties.Controls.Add(this.enableHolidayCheckBox, 0, 1);
            this.tlpProperties.Controls.Add(this.label5, 0, 0);
            this.tlpProperties.Controls.Add(this.holidayNameTextBox, 1, 0);
            this.tlpProperties.Name = "tlpProperties";
            // 
            // enableHolidayCheckBox
            // 
            this.tlpProperties.SetColumnSpan(this.enableHolidayCheckBox, 2);
            resources.ApplyResources(this.enableHolidayCheckBox, "enableHolidayCheckBox");
            this.enableHolidayCheckBox.Name = "enableHolidayCheckBox";
            this.enableHolidayCheckBox.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // holidayNameTextBox
            // 
            resources.ApplyResources(this.holidayNameTextBox, "holidayNameTextBox");
            this.holidayNameTextBox.Name = "holidayNameTextBox";
            // 
            // HolidayPageBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HolidayPageBase";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fixedDayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDayOffset)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.tlpProperties.ResumeLayout(false);
            this.tlpProperties.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

    private Label label1;
    private Label label5;
		/// <summary>
		/// These are protected so that subclasses can reach them; both layout subclasses reapply
		/// resources to groupBox1 and groupBox6.
		/// </summary>
		protected GroupBox groupBox1;
		/// <summary>
		/// InitializeComponent limits this box to days 1 through 31.
		/// </summary>
		protected NullableNumericUpDown fixedDayNumericUpDown;
		protected ComboBox calculatedComboBox;
		protected RadioButton calculatedRadioButton;
		protected ComboBox markerMonthComboBox;
		protected ComboBox markerComboBox;
		protected ComboBox countComboBox;
		protected RadioButton everyPatternRadioButton;
		protected ComboBox fixedMonthComboBox;
		protected RadioButton everyFixedDayRadioButton;
		protected GroupBox groupBox6;
		protected CheckBox enableHolidayCheckBox;
		protected TextBox holidayNameTextBox;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tlpProperties;
        private System.ComponentModel.IContainer components;
    private Label lblDayOffset;
		/// <summary>
		/// Its range is -365 to 365, because the sign flag in the decimal constructor's last
		/// element makes the Minimum negative.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudDayOffset;
  }
}
