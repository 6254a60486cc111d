/*
 * A popup cell editor that lets the user either pick an existing Guid-keyed entry from a list or
 * enter a new value as date and time, date only, or time only, each on its own tab. Setting
 * DateTimeObject fills the controls before display. Each tab's OK button goes to OnOK_Click, which
 * reads the matching SelectedValue_* property into m_selected and then raises the added and leave
 * events of the base control. CellDisplayValueSuggestion formats a stored value so that date-only
 * and time-only values show just the part they carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.NestedDesignerHost {
    public class CUCDateTime : jaltaRen.CustomControls.CellUserControl {
        /// <summary>
        /// Holds the result of the last successful OK, either a Guid or a DateTime; it is null
        /// until then.
        /// </summary>
        private object m_selected;
        private Dictionary<Guid, string> m_ListSource;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lbCallVariables;
        private ButtonAdv btnOK_Existing;
        private System.Windows.Forms.GroupBox gbEnterNew;
        private ButtonAdv btnOK_New;
        private System.Windows.Forms.GroupBox gbSelectExisting;
        private GridBagLayout gblSelectExisting;
        private GridBagLayout gblMain;
        private GridBagLayout gblEnterNew;
        private MonthCalendarAdv mcaDateSelect;
        private MaskedEditBox mebTime;
        private TabControlAdv tcaMain;
        private TabPageAdv tpaEnterNew;
        private TabPageAdv tpaSelectExisting;
        private TabPageAdv tpaEnterNewDate;
        private TabPageAdv tpaEnterNewTime;
        private ButtonAdv btnOK_DateOnly;
        private System.Windows.Forms.GroupBox gbDate;
        private MonthCalendarAdv mcaDateOnly;
        private ButtonAdv btnOK_TimeOnly;
        private System.Windows.Forms.GroupBox gbTime;
        private MaskedEditBox mebTimeOnly;
        private GridBagLayout gblDateOnly;
        private GridBagLayout gblTimeOnly;

        /// <summary>
        /// The getter returns the last confirmed value, not what the controls currently show. The
        /// setter selects the list entry for a Guid, fills all three entry tabs for a DateTime, and
        /// ignores any other type.
        /// </summary>
        public object DateTimeObject {
            get { return this.m_selected; }
            set {
                if (value is Guid) {
                    this.lbCallVariables.SelectedValue = (Guid)value;
                } else if (value is DateTime) {
                    DateTime val = (DateTime)value;
                    SelectedValue_DateTime = val;
                    SelectedValue_DateOnly = val;
                    SelectedValue_TimeOnly = val;
                }
            }
        }

        protected DateTime SelectedValue_DateTime {
            get {
                // Unparsable text gives default(DateTime), so the time falls back to midnight. For
                // example, "14:30:00" combined with a calendar day of 3 May gives 3 May 14:30:00.
                DateTime t = FromText(this.mebTime.Text);
                DateTime sel = new DateTime(this.mcaDateSelect.Value.Year, this.mcaDateSelect.Value.Month, this.mcaDateSelect.Value.Day, t.Hour, t.Minute, t.Second);
                return sel;
            }
            set {
                DateTime selected = value;
                this.mcaDateSelect.Value = value;
                // The short time format drops seconds in many cultures, so a value written here
                // and read back can lose its seconds.
                this.mebTime.Text = value.ToShortTimeString();
            }
        }
        protected DateTime SelectedValue_DateOnly {
            get {
                // The time is fixed at midnight, which makes CellDisplayValueSuggestion show only
                // the date.
                DateTime sel = new DateTime(this.mcaDateOnly.Value.Year, this.mcaDateOnly.Value.Month, this.mcaDateOnly.Value.Day, 0, 0, 0);
                return sel;
            }

            set {
                this.mcaDateOnly.Value = value;
            }
        }

        protected DateTime SelectedValue_TimeOnly {
            get {
                DateTime t = FromText(this.mebTimeOnly.Text);
                // Starting from MinValue keeps the date part equal to DateTime.MinValue.Date,
                // which is how CellDisplayValueSuggestion recognises a time-only value. For
                // example, 08:15:00 becomes 0001-01-01 08:15:00.
                DateTime sel = DateTime.MinValue;
                sel = sel.AddHours(t.Hour);
                sel = sel.AddMinutes(t.Minute);
                sel = sel.AddSeconds(t.Second);
                return sel;
            }
            set {
                this.mebTimeOnly.Text = value.ToShortTimeString();
            }
        }

        public Guid SelectedReference {
            // Unboxing a null SelectedValue throws, which is why OnOK_Click checks for null before
            // reading this property.
            get { return (Guid)this.lbCallVariables.SelectedValue; }
            set { this.lbCallVariables.SelectedValue = value; }
        }

        public CUCDateTime() {
            InitializeComponent();
        }

        public CUCDateTime(Dictionary<Guid, string> existing) {
            InitializeComponent();
            this.m_ListSource = existing;
            // ToList produces KeyValuePair items, so DisplayMember "Value" shows the text and
            // ValueMember "Key" makes SelectedValue the Guid.
            this.lbCallVariables.DataSource = this.m_ListSource.ToList();
            this.lbCallVariables.DisplayMember = "Value";
            this.lbCallVariables.ValueMember = "Key";
        }

        /// <summary>
        /// All four OK buttons share this handler, and the sender decides which source is read.
        /// </summary>
        private void OnOK_Click(object sender, EventArgs e) {
            if (sender == this.btnOK_Existing) {
                // With nothing selected, the handler returns without raising any events, so the
                // control stays open.
                if (this.lbCallVariables.SelectedValue == null) {
                    return;
                }
                this.m_selected = SelectedReference;
            } else if (sender == this.btnOK_New) {
                this.m_selected = SelectedValue_DateTime;
            } else if (sender == this.btnOK_DateOnly) {
                this.m_selected = SelectedValue_DateOnly;
            } else if (sender == this.btnOK_TimeOnly) {
                this.m_selected = SelectedValue_TimeOnly;
            }
            // The added event fires before the leave event, so listeners can read the new
            // DateTimeObject before the control is left.
            FireAddedEvent(this, e);
            FireLeaveUserControlEvent(this, e);
        }

        private void DateTimePicker_MouseLeave(object sender, EventArgs e) {
            FireLeaveUserControlEvent(this, e);
        }

        DateTime FromText(string dateTimeString) {
            DateTime converted;
            // Parsing uses the current culture.
            bool couldConvert = DateTime.TryParse(dateTimeString, out converted);
            if (couldConvert) {
                return converted;
            }
            else {
                return default(DateTime);
            }
        }

        public static string CellDisplayValueSuggestion(DateTime toDisplay) {
            // The time-only case is tested first, so a time-only 00:00:00 still shows as a time
            // rather than falling into the midnight date-only branch.
            if(toDisplay.Date == DateTime.MinValue) {
                return toDisplay.ToShortTimeString();
            } else if (toDisplay.Hour == 0 && toDisplay.Minute == 0 && toDisplay.Second == 0) {
                return toDisplay.ToShortDateString();
            } else {
                return toDisplay.ToString();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gblMain = new Syncfusion.Windows.Forms.Tools.GridBagLayout(this.components);
            this.tcaMain = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tpaEnterNew = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnOK_New = new Syncfusion.Windows.Forms.ButtonAdv();
            this.gbEnterNew = new System.Windows.Forms.GroupBox();
            this.mebTime = new Syncfusion.Windows.Forms.Tools.MaskedEditBox();
            this.mcaDateSelect = new Syncfusion.Windows.Forms.Tools.MonthCalendarAdv();
            this.tpaSelectExisting = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gbSelectExisting = new System.Windows.Forms.GroupBox();
            this.lbCallVariables = new System.Windows.Forms.ListBox();
            this.btnOK_Existing = new Syncfusion.Windows.Forms.ButtonAdv();
            this.tpaEnterNewDate = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tpaEnterNewTime = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gblEnterNew = new Syncfusion.Windows.Forms.Tools.GridBagLayout(this.components);
            this.gblSelectExisting = new Syncfusion.Windows.Forms.Tools.GridBagLayout(this.components);
            this.gbDate = new System.Windows.Forms.GroupBox();
            this.mcaDateOnly = new Syncfusion.Windows.Forms.Tools.MonthCalendarAdv();
            this.gbTime = new System.Windows.Forms.GroupBox();
            this.mebTimeOnly = new Syncfusion.Windows.Forms.Tools.MaskedEditBox();
            this.btnOK_DateOnly = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnOK_TimeOnly = new Syncfusion.Windows.Forms.ButtonAdv();
            this.gblDateOnly = new Syncfusion.Windows.Forms.Tools.GridBagLayout(this.components);
            this.gblTimeOnly = new Syncfusion.Windows.Forms.Tools.GridBagLayout(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gblMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcaMain)).BeginInit();
            this.tcaMain.SuspendLayout();
            this.tpaEnterNew.SuspendLayout();
            this.gbEnterNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mebTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcaDateSelect)).BeginInit();
            this.tpaSelectExisting.SuspendLayout();
            this.gbSelectExisting.SuspendLayout();
            this.tpaEnterNewDate.SuspendLayout();
            this.tpaEnterNewTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gblEnterNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gblSelectExisting)).BeginInit();
            this.gbDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mcaDateOnly)).BeginInit();
            this.gbTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mebTimeOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gblDateOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gblTimeOnly)).BeginInit();
            this.SuspendLayout();
            // 
            // gblMain
            // 
            this.gblMain.ContainerControl = this;
            // 
            // tcaMain
            // 
            this.tcaMain.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gblMain.SetConstraints(this.tcaMain, new Syncfusion.Windows.Forms.Tools.GridBagConstraints(0,
                                                    0,
                                                    1,
                                                    1,
                                                    1D,
                                                    1D,
                                                    Syncfusion.Windows.Forms.Tools.AnchorTypes.None,
                                                    Syncfusion.Windows.Forms.Tools.FillType.Both,
                                                    new Syncfusion.Windows.Forms.Tools.Insets(0,
                                                    0,
                                                    0,
                                                    0),
                                                    0,
                                                    0,
                                                    false));
            this.tcaMain.Controls.Add(this.tpaEnterNew);
            this.tcaMain.Controls.Add(this.tpaEnterNewDate);
            this.tcaMain.Controls.Add(this.tpaEnterNewTime);
            this.tcaMain.Controls.Add(this.tpaSelectExisting);
            this.tcaMain.Location = new System.Drawing.Point(0, 0);
            this.gblMain.SetMinimumSize(this.tcaMain, new System.Drawing.Size(369, 257));
            this.tcaMain.Name = "tcaMain";
            this.gblMain.SetPreferredSize(this.tcaMain, new System.Drawing.Size(369, 257));
            this.tcaMain.Size = new System.Drawing.Size(279, 289);
            this.tcaMain.TabIndex = 6;
            this.tcaMain.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tcaMain.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            this.tcaMain.ThemesEnabled = true;
            // 
            // tpaEnterNew
            // 
            this.tpaEnterNew.Controls.Add(this.btnOK_New);
            this.tpaEnterNew.Controls.Add(this.gbEnterNew);
            this.tpaEnterNew.Image = null;
            this.tpaEnterNew.ImageSize = new System.Drawing.Size(16, 16);
            this.tpaEnterNew.Location = new System.Drawing.Point(3, 24);
            this.tpaEnterNew.Name = "tpaEnterNew";
            this.tpaEnterNew.Size = new System.Drawing.Size(272, 261);
            this.tpaEnterNew.TabIndex = 1;
            this.tpaEnterNew.Text = "Date and Time";
            this.tpaEnterNew.ThemesEnabled = true;
            // 
            // btnOK_New
            // 
            this.btnOK_New.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.btnOK_New.AutoSize = true;
            this.btnOK_New.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnOK_New.Location = new System.Drawing.Point(0, 231);
            this.btnOK_New.MinimumSize = new System.Drawing.Size(90, 30);
            this.btnOK_New.Name = "btnOK_New";
            this.btnOK_New.Size = new System.Drawing.Size(272, 30);
            this.btnOK_New.TabIndex = 6;
            this.btnOK_New.Text = "OK";
            this.btnOK_New.UseVisualStyle = true;
            this.btnOK_New.Click += new System.EventHandler(OnOK_Click);
            // 
            // gbEnterNew
            // 
            this.gbEnterNew.BackColor = System.Drawing.Color.Transparent;
            this.gbEnterNew.Controls.Add(this.mebTime);
            this.gbEnterNew.Controls.Add(this.mcaDateSelect);
            this.gbEnterNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbEnterNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbEnterNew.Location = new System.Drawing.Point(0, 0);
            this.gbEnterNew.Name = "gbEnterNew";
            this.gbEnterNew.Size = new System.Drawing.Size(272, 229);
            this.gbEnterNew.TabIndex = 4;
            this.gbEnterNew.TabStop = false;
            this.gbEnterNew.Text = "Enter a Date and Time";
            // 
            // mebTime
            // 
            this.gblEnterNew.SetConstraints(this.mebTime, new Syncfusion.Windows.Forms.Tools.GridBagConstraints(0,
                                                    1,
                                                    1,
                                                    1,
                                                    0D,
                                                    0D,
                                                    Syncfusion.Windows.Forms.Tools.AnchorTypes.None,
                                                    Syncfusion.Windows.Forms.Tools.FillType.None,
                                                    new Syncfusion.Windows.Forms.Tools.Insets(0,
                                                    0,
                                                    0,
                                                    0),
                                                    0,
                                                    0,
                                                    false));
            this.mebTime.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mebTime.Location = new System.Drawing.Point(75, 199);
            this.mebTime.Mask = "99:99:99";
            this.mebTime.MaxLength = 8;
            this.mebTime.Name = "mebTime";
            this.mebTime.PaddingCharacterInt = 48;
            this.mebTime.PassivePromptCharacterInt = 48;
            this.mebTime.PromptCharacterInt = 48;
            this.mebTime.Size = new System.Drawing.Size(120, 20);
            this.mebTime.TabIndex = 8;
            this.mebTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // mcaDateSelect
            // 
            this.mcaDateSelect.AllowMultipleSelection = false;
            this.mcaDateSelect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gblEnterNew.SetConstraints(this.mcaDateSelect, new Syncfusion.Windows.Forms.Tools.GridBagConstraints(0,
                                                    0,
                                                    1,
                                                    1,
                                                    0D,
                                                    0D,
                                                    Syncfusion.Windows.Forms.Tools.AnchorTypes.None,
                                                    Syncfusion.Windows.Forms.Tools.FillType.None,
                                                    new Syncfusion.Windows.Forms.Tools.Insets(3,
                                                    3,
                                                    3,
                                                    3),
                                                    0,
                                                    0,
                                                    false));
            this.mcaDateSelect.Culture = System.Globalization.CultureInfo.InvariantCulture;
            this.mcaDateSelect.DaysFont = new System.Drawing.Font("Verdana", 8F);
            this.mcaDateSelect.DaysHeaderInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            this.mcaDateSelect.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.FixedSingle;
            this.mcaDateSelect.HeaderEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            this.mcaDateSelect.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mcaDateSelect.HeaderHeight = 20;
            this.mcaDateSelect.HeaderStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(252)))));
            this.mcaDateSelect.HeadForeColor = System.Drawing.SystemColors.ControlText;
            this.mcaDateSelect.HeadGradient = true;
            this.mcaDateSelect.Location = new System.Drawing.Point(19, 22);
            this.mcaDateSelect.Name = "mcaDateSelect";
            this.mcaDateSelect.ScrollButtonSize = new System.Drawing.Size(24, 24);
            this.mcaDateSelect.SelectedDates = new System.DateTime[] {
            new System.DateTime(2012, 2, 17, 0, 0, 0, 0),
            new System.DateTime(2012, 2, 17, 0, 0, 0, 0)};
            this.mcaDateSelect.Size = new System.Drawing.Size(233, 174);
            this.mcaDateSelect.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.mcaDateSelect.TabIndex = 7;
            this.mcaDateSelect.ThemedEnabledGrid = true;
            this.mcaDateSelect.WeekFont = new System.Drawing.Font("Verdana", 8F);
            this.mcaDateSelect.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
            this.mcaDateSelect.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.mcaDateSelect.NoneButton.Location = new System.Drawing.Point(157, 0);
            this.mcaDateSelect.NoneButton.Size = new System.Drawing.Size(72, 20);
            this.mcaDateSelect.NoneButton.Text = "None";
            this.mcaDateSelect.NoneButton.UseVisualStyle = true;
            this.mcaDateSelect.NoneButton.Visible = false;
            this.mcaDateSelect.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.mcaDateSelect.TodayButton.Location = new System.Drawing.Point(0, 0);
            this.mcaDateSelect.TodayButton.Size = new System.Drawing.Size(229, 20);
            this.mcaDateSelect.TodayButton.Text = "Today";
            this.mcaDateSelect.TodayButton.UseVisualStyle = true;
            this.mcaDateSelect.TodayButton.Visible = false;
            // 
            // tpaSelectExisting
            // 
            this.tpaSelectExisting.Controls.Add(this.gbSelectExisting);
            this.tpaSelectExisting.Controls.Add(this.btnOK_Existing);
            this.tpaSelectExisting.Image = null;
            this.tpaSelectExisting.ImageSize = new System.Drawing.Size(16, 16);
            this.tpaSelectExisting.Location = new System.Drawing.Point(3, 24);
            this.tpaSelectExisting.Name = "tpaSelectExisting";
            this.tpaSelectExisting.Size = new System.Drawing.Size(272, 261);
            this.tpaSelectExisting.TabIndex = 2;
            this.tpaSelectExisting.Text = "Variable";
            this.tpaSelectExisting.ThemesEnabled = true;
            // 
            // gbSelectExisting
            // 
            this.gbSelectExisting.BackColor = System.Drawing.Color.Transparent;
            this.gbSelectExisting.Controls.Add(this.lbCallVariables);
            this.gbSelectExisting.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSelectExisting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSelectExisting.Location = new System.Drawing.Point(0, 0);
            this.gbSelectExisting.Name = "gbSelectExisting";
            this.gbSelectExisting.Padding = new System.Windows.Forms.Padding(5);
            this.gbSelectExisting.Size = new System.Drawing.Size(272, 229);
            this.gbSelectExisting.TabIndex = 5;
            this.gbSelectExisting.TabStop = false;
            this.gbSelectExisting.Text = "Select a Variable";
            // 
            // lbCallVariables
            // 
            this.gblSelectExisting.SetConstraints(this.lbCallVariables, new Syncfusion.Windows.Forms.Tools.GridBagConstraints(0,
                                                    0,
                                                    1,
                                                    1,
                                                    1D,
                                                    1D,
                                                    Syncfusion.Windows.Forms.Tools.AnchorTypes.None,
                                                    Syncfusion.Windows.Forms.Tools.FillType.Both,
                                                    new Syncfusion.Windows.Forms.Tools.Insets(3,
                                                    3,
                                                    3,
                                                    3),
                                                    0,
                                                    0,
                                                    false));
            this.lbCallVariables.FormattingEnabled = true;
            this.lbCallVariables.Location = new System.Drawing.Point(8, 13);
            this.gblSelectExisting.SetMinimumSize(this.lbCallVariables, new System.Drawing.Size(292, 147));
            this.lbCallVariables.Name = "lbCallVariables";
            this.gblSelectExisting.SetPreferredSize(this.lbCallVariables, new System.Drawing.Size(292, 147));
            this.lbCallVariables.Size = new System.Drawing.Size(256, 212);
            this.lbCallVariables.TabIndex = 0;
            // 
            // btnOK_Existing
            // 
            this.btnOK_Existing.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.btnOK_Existing.AutoSize = true;
            this.btnOK_Existing.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnOK_Existing.Location = new System.Drawing.Point(0, 231);
            this.btnOK_Existing.MinimumSize = new System.Drawing.Size(90, 30);
            this.btnOK_Existing.Name = "btnOK_Existing";
            this.btnOK_Existing.Size = new System.Drawing.Size(272, 30);
            this.btnOK_Existing.TabIndex = 2;
            this.btnOK_Existing.Text = "OK";
            this.btnOK_Existing.UseVisualStyle = true;
            this.btnOK_Existing.Click += new System.EventHandler(OnOK_Click);
            // 
            // tpaEnterNewDate
            // 
            this.tpaEnterNewDate.Controls.Add(this.btnOK_DateOnly);
            this.tpaEnterNewDate.Controls.Add(this.gbDate);
            this.tpaEnterNewDate.Image = null;
            this.tpaEnterNewDate.ImageSize = new System.Drawing.Size(16, 16);
            this.tpaEnterNewDate.Location = new System.Drawing.Point(3, 24);
            this.tpaEnterNewDate.Name = "tpaEnterNewDate";
            this.tpaEnterNewDate.Size = new System.Drawing.Size(272, 261);
            this.tpaEnterNewDate.TabIndex = 3;
            this.tpaEnterNewDate.Text = "Date";
            this.tpaEnterNewDate.ThemesEnabled = true;
            // 
            // tpaEnterNewTime
            // 
            this.tpaEnterNewTime.Controls.Add(this.btnOK_TimeOnly);
            this.tpaEnterNewTime.Controls.Add(this.gbTime);
            this.tpaEnterNewTime.Image = null;
            this.tpaEnterNewTime.ImageSize = new System.Drawing.Size(16, 16);
            this.tpaEnterNewTime.Location = new System.Drawing.Point(3, 24);
            this.tpaEnterNewTime.Name = "tpaEnterNewTime";
            this.tpaEnterNewTime.Size = new System.Drawing.Size(272, 261);
            this.tpaEnterNewTime.TabIndex = 4;
            this.tpaEnterNewTime.Text = "Time";
            this.tpaEnterNewTime.ThemesEnabled = true;
            // 
            // gblEnterNew
            // 
            this.gblEnterNew.ContainerControl = this.gbEnterNew;
            this.gblEnterNew.HorzFarMargin = 5;
            this.gblEnterNew.HorzNearMargin = 5;
            this.gblEnterNew.TopMargin = 10;
            // 
            // gblSelectExisting
            // 
            this.gblSelectExisting.ContainerControl = this.gbSelectExisting;
            this.gblSelectExisting.HorzFarMargin = 5;
            this.gblSelectExisting.HorzNearMargin = 5;
            this.gblSelectExisting.TopMargin = 10;
            // 
            // gbDate
            // 
            this.gbDate.BackColor = System.Drawing.Color.Transparent;
            this.gbDate.Controls.Add(this.mcaDateOnly);
            this.gbDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDate.Location = new System.Drawing.Point(0, 0);
            this.gbDate.Name = "gbDate";
            this.gbDate.Size = new System.Drawing.Size(272, 229);
            this.gbDate.TabIndex = 5;
            this.gbDate.TabStop = false;
            this.gbDate.Text = "Select a Date";
            // 
            // mcaDateOnly
            // 
            this.mcaDateOnly.AllowMultipleSelection = false;
            this.mcaDateOnly.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mcaDateOnly.Culture = System.Globalization.CultureInfo.InvariantCulture;
            this.mcaDateOnly.DaysFont = new System.Drawing.Font("Verdana", 8F);
            this.mcaDateOnly.DaysHeaderInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            this.mcaDateOnly.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.FixedSingle;
            this.mcaDateOnly.HeaderEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            this.mcaDateOnly.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mcaDateOnly.HeaderHeight = 20;
            this.mcaDateOnly.HeaderStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(252)))));
            this.mcaDateOnly.HeadForeColor = System.Drawing.SystemColors.ControlText;
            this.mcaDateOnly.HeadGradient = true;
            this.mcaDateOnly.Location = new System.Drawing.Point(19, 22);
            this.mcaDateOnly.Name = "mcaDateOnly";
            this.mcaDateOnly.ScrollButtonSize = new System.Drawing.Size(24, 24);
            this.mcaDateOnly.SelectedDates = new System.DateTime[] {
            new System.DateTime(2012, 2, 17, 0, 0, 0, 0),
            new System.DateTime(2012, 2, 17, 0, 0, 0, 0)};
            this.mcaDateOnly.Size = new System.Drawing.Size(233, 174);
            this.mcaDateOnly.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.mcaDateOnly.TabIndex = 7;
            this.mcaDateOnly.ThemedEnabledGrid = true;
            this.mcaDateOnly.WeekFont = new System.Drawing.Font("Verdana", 8F);
            this.mcaDateOnly.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
            this.mcaDateOnly.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.mcaDateOnly.NoneButton.Location = new System.Drawing.Point(157, 0);
            this.mcaDateOnly.NoneButton.Size = new System.Drawing.Size(72, 20);
            this.mcaDateOnly.NoneButton.Text = "None";
            this.mcaDateOnly.NoneButton.UseVisualStyle = true;
            this.mcaDateOnly.NoneButton.Visible = false;
            this.mcaDateOnly.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.mcaDateOnly.TodayButton.Location = new System.Drawing.Point(0, 0);
            this.mcaDateOnly.TodayButton.Size = new System.Drawing.Size(229, 20);
            this.mcaDateOnly.TodayButton.Text = "Today";
            this.mcaDateOnly.TodayButton.UseVisualStyle = true;
            this.mcaDateOnly.TodayButton.Visible = false;
            // 
            // gbTime
            // 
            this.gbTime.BackColor = System.Drawing.Color.Transparent;
            this.gbTime.Controls.Add(this.mebTimeOnly);
            this.gbTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbTime.Location = new System.Drawing.Point(0, 0);
            this.gbTime.Name = "gbTime";
            this.gbTime.Size = new System.Drawing.Size(272, 80);
            this.gbTime.TabIndex = 5;
            this.gbTime.TabStop = false;
            this.gbTime.Text = "Enter a Time";
            // 
            // mebTimeOnly
            // 
            this.mebTimeOnly.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mebTimeOnly.Location = new System.Drawing.Point(76, 30);
            this.mebTimeOnly.Mask = "99:99:99";
            this.mebTimeOnly.MaxLength = 8;
            this.mebTimeOnly.Name = "mebTimeOnly";
            this.mebTimeOnly.PaddingCharacterInt = 48;
            this.mebTimeOnly.PassivePromptCharacterInt = 48;
            this.mebTimeOnly.PromptCharacterInt = 48;
            this.mebTimeOnly.Size = new System.Drawing.Size(120, 20);
            this.mebTimeOnly.TabIndex = 8;
            this.mebTimeOnly.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnOK_DateOnly
            // 
            this.btnOK_DateOnly.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.btnOK_DateOnly.AutoSize = true;
            this.btnOK_DateOnly.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnOK_DateOnly.Location = new System.Drawing.Point(0, 231);
            this.btnOK_DateOnly.MinimumSize = new System.Drawing.Size(90, 30);
            this.btnOK_DateOnly.Name = "btnOK_DateOnly";
            this.btnOK_DateOnly.Size = new System.Drawing.Size(272, 30);
            this.btnOK_DateOnly.TabIndex = 7;
            this.btnOK_DateOnly.Text = "OK";
            this.btnOK_DateOnly.UseVisualStyle = true;
            this.btnOK_DateOnly.Click += new System.EventHandler(OnOK_Click);
            // 
            // btnOK_TimeOnly
            // 
            this.btnOK_TimeOnly.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.btnOK_TimeOnly.AutoSize = true;
            this.btnOK_TimeOnly.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnOK_TimeOnly.Location = new System.Drawing.Point(0, 231);
            this.btnOK_TimeOnly.MinimumSize = new System.Drawing.Size(90, 30);
            this.btnOK_TimeOnly.Name = "btnOK_TimeOnly";
            this.btnOK_TimeOnly.Size = new System.Drawing.Size(272, 30);
            this.btnOK_TimeOnly.TabIndex = 7;
            this.btnOK_TimeOnly.Text = "OK";
            this.btnOK_TimeOnly.UseVisualStyle = true;
            this.btnOK_TimeOnly.Click += new System.EventHandler(OnOK_Click);
            // 
            // gblDateOnly
            // 
            this.gblDateOnly.ContainerControl = this.gbDate;
            // 
            // gblTimeOnly
            // 
            this.gblTimeOnly.ContainerControl = this.gbTime;
            // 
            // CUCDateTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.tcaMain);
            this.MaximumSize = new System.Drawing.Size(279, 289);
            this.MinimumSize = new System.Drawing.Size(279, 289);
            this.Name = "CUCDateTime";
            this.Size = new System.Drawing.Size(279, 289);
            this.MouseLeave += new System.EventHandler(this.DateTimePicker_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.gblMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcaMain)).EndInit();
            this.tcaMain.ResumeLayout(false);
            this.tpaEnterNew.ResumeLayout(false);
            this.tpaEnterNew.PerformLayout();
            this.gbEnterNew.ResumeLayout(false);
            this.gbEnterNew.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mebTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcaDateSelect)).EndInit();
            this.tpaSelectExisting.ResumeLayout(false);
            this.tpaSelectExisting.PerformLayout();
            this.gbSelectExisting.ResumeLayout(false);
            this.tpaEnterNewDate.ResumeLayout(false);
            this.tpaEnterNewDate.PerformLayout();
            this.tpaEnterNewTime.ResumeLayout(false);
            this.tpaEnterNewTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gblEnterNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gblSelectExisting)).EndInit();
            this.gbDate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mcaDateOnly)).EndInit();
            this.gbTime.ResumeLayout(false);
            this.gbTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mebTimeOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gblDateOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gblTimeOnly)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
