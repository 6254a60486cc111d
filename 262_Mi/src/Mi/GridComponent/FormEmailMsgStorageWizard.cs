/*
 * Windows Forms dialog where the user picks a filter for email Msg files (a month, an older-than
 * date, a date range or a free-text query) and an action (move or delete), then presses Run to
 * hand that choice to the subscriber. Every radio button's CheckedChanged handler calls
 * EnableFilterRadio or EnableActionRadio, so only the inputs for the checked option stay enabled.
 * ResetForm runs on Load to set the defaults. Run checks the action and the destination folder,
 * then raises OnEmailMsgStorageWizardRunButtonPressed. The subscriber reads the choice back
 * through GetAction, GetMoveFolder and GetQueryString, and can write feedback through
 * GetResultsLabel.
 */
namespace Mi.GridComponent
{
    using System;
    using System.Windows.Forms;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
    using jaltaRen.MCC.Server.Common.Models;

    public class FormEmailMsgStorageWizard : Form
    {
        private System.ComponentModel.IContainer components;
        private RadioButton monthRadio;
        private DateTimePicker dateFilterMonth;
        private Label lblLess;
        private Label lblGreater;
        private DateTimePicker dateRangeTo;
        private DateTimePicker dateRangeFrom;
        private RadioButton rangeRadio;
        private RadioButton olderthanRadio;
        private DateTimePicker dateFilterOlder;
        private Button btnRun;
        private TextBox txtMoveFolder;
        private Button btnSelect;
        private Label results;
        private TextBox txtFilterQuery;
        private RadioButton queryRadio;
        private GroupBox grpFilter;
        private GroupBox grpAction;
        private Label lblSelectFilter;
        private Label lblSelectFolder;
        private RadioButton moveRadio;
        private RadioButton deleteRadio;

        // Event handlers
        public event CommonHandlerWithEventArgs OnEmailMsgStorageWizardRunButtonPressed;
        /// <summary>
        /// Same signature as EventHandler; btnRun_Click passes the Run button as myObject and the
        /// click arguments as myArgs.
        /// </summary>
        public delegate void CommonHandlerWithEventArgs(object myObject, EventArgs myArgs);

        /// <summary>
        /// None means neither action radio is checked, and btnRun_Click refuses to raise the Run
        /// event in that state.
        /// </summary>
        public enum ActionRadio
        {
            None,
            Move,
            Delete
        }

        /// <summary>
        /// None is returned only when no filter radio is checked, and GetQueryString then yields an
        /// empty string.
        /// </summary>
        private enum FilterRadio
        {
            None,
            Month,
            OlderThan,
            DateRange,
            AdvancedQuery
        }

        public FormEmailMsgStorageWizard()
        {
            this.InitializeComponent();
        }

        // The following method and handler enables/disables the form elements based on user selection.
        public void EnableAllFormItems(bool enabled)
        {
            // Invoke runs the lambda on the thread that owns the form and blocks until it
            // finishes, so this can be called from a worker thread once the window handle exists.
            this.Invoke(new MethodInvoker(() =>
            {
                this.grpFilter.Enabled = enabled;
                this.grpAction.Enabled = enabled;
                this.monthRadio.Enabled = enabled;
                this.olderthanRadio.Enabled = enabled;
                this.rangeRadio.Enabled = enabled;
                this.queryRadio.Enabled = enabled;
                this.dateFilterMonth.Enabled = enabled;
                this.dateFilterOlder.Enabled = enabled;
                this.dateRangeFrom.Enabled = enabled;
                this.dateRangeTo.Enabled = enabled;
                this.txtFilterQuery.Enabled = enabled;
                this.btnRun.Enabled = enabled;
                this.btnSelect.Enabled = enabled;
                this.lblGreater.Enabled = enabled;
                this.lblLess.Enabled = enabled;
                this.lblSelectFolder.Enabled = enabled;
                this.lblSelectFilter.Enabled = enabled;
                this.txtMoveFolder.Enabled = enabled;
                this.moveRadio.Enabled = enabled;
                this.deleteRadio.Enabled = enabled;
            }));

            // Everything was just switched on, so the per-option rules are applied again; without
            // this, inputs for unselected filters and the folder controls would stay enabled.
            if (enabled == true)
            {
                this.EnableFilterRadio();
                this.EnableActionRadio();
            }
        }

        public void EnableActionRadio()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                // Start from disabled so that switching from Move to Delete turns the folder
                // controls off; only the Move case turns them back on.
                this.lblSelectFolder.Enabled = false;
                this.txtMoveFolder.Enabled = false;
                this.btnSelect.Enabled = false;

                switch (GetActionOption())
                {
                    case ActionRadio.Move:
                        this.lblSelectFolder.Enabled = true;
                        this.txtMoveFolder.Enabled = true;
                        this.btnSelect.Enabled = true;
                        break;
                    // Covers both Delete and None, which leave the folder controls disabled.
                    default:
                        break;
                }
            }));
        }

        public void EnableFilterRadio()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                // Same reset-then-enable pattern as EnableActionRadio: all filter inputs go off
                // first and the switch re-enables only the set for the checked filter, so None
                // leaves all of them disabled.
                this.dateFilterMonth.Enabled = false;
                this.dateFilterOlder.Enabled = false;
                this.dateRangeFrom.Enabled = false;
                this.dateRangeTo.Enabled = false;
                this.txtFilterQuery.Enabled = false;
                this.lblGreater.Enabled = false;
                this.lblLess.Enabled = false;

                switch (GetFilterOption())
                {
                    case FilterRadio.Month:
                        dateFilterMonth.Enabled = true;
                        break;
                    case FilterRadio.DateRange:
                        dateRangeFrom.Enabled = true;
                        dateRangeTo.Enabled = true;
                        this.lblGreater.Enabled = true;
                        this.lblLess.Enabled = true;
                        break;
                    case FilterRadio.OlderThan:
                        dateFilterOlder.Enabled = true;
                        break;
                    case FilterRadio.AdvancedQuery:
                        txtFilterQuery.Enabled = true;
                        break;
                }
            }));
        }

        // The following methods return the current value of the various form items.
        public string GetMoveFolder()
        {
            return this.txtMoveFolder.Text;
        }

        /// <summary>
        /// Hands out the control itself, not its text, so the caller can update the result message
        /// shown beside the Run button.
        /// </summary>
        public Label GetResultsLabel()
        {
            return this.results;
        }

        /// <summary>
        /// Returns the query TextBox itself; GetQueryString reads its Text for the AdvancedQuery
        /// filter.
        /// </summary>
        public TextBox GetDateMoveQuery()
        {
            return this.txtFilterQuery;
        }

        public ActionRadio GetAction()
        {
            return this.GetActionOption();
        }

        /// <summary>
        /// Builds the search string for the checked filter; date terms use the lowercased
        /// DateCreated property name and ToShortDateString, so only the date part is kept and it
        /// follows the current culture's short date format.
        /// </summary>
        public string GetQueryString()
        {
            string retVal = "";
            FilterRadio selectedFilter = this.GetFilterOption();

            switch (selectedFilter)
            {
                case FilterRadio.Month:
                    var dateFilterMonth = this.GetDateMoveMonth();
                    // The window starts at the picker's own day; ResetForm sets day 1, so by
                    // default it covers one whole calendar month, and AddMonths clamps to the last
                    // day of the next month if that month is shorter.
                    var nextMonth = dateFilterMonth.Value.AddMonths(1);
                    // Lower bound inclusive, upper bound exclusive: with the picker on day 1 of a
                    // month, messages dated on day 1 of the following month are not matched.
                    retVal = string.Format("media:email {0}:>={1} {0}:<{2}", PropertyName.DateCreated.ToLowerCaseString(), dateFilterMonth.Value.ToShortDateString(), nextMonth.ToShortDateString());
                    break;
                case FilterRadio.OlderThan:
                    var dateFilterOlder = this.GetDateMoveOlder();
                    // Strict less-than, so messages created on the chosen day itself are excluded.
                    retVal = string.Format("media:email {0}:<{1}", PropertyName.DateCreated.ToLowerCaseString(), dateFilterOlder.Value.ToShortDateString());
                    break;
                case FilterRadio.DateRange:
                    var dateRange = this.GetDateMoveRangeFrom();
                    var dateRangeTo = this.GetDateMoveRangeTo();
                    // Unlike the Month case, both ends are inclusive here, so the day shown in
                    // dateRangeTo is matched.
                    retVal = string.Format("media:email {0}:>={1} {0}:<={2}", PropertyName.DateCreated.ToLowerCaseString(), dateRange.Value.ToShortDateString(), dateRangeTo.Value.ToShortDateString());
                    break;
                case FilterRadio.AdvancedQuery:
                    // The typed text is passed through unchanged, with no media:email term added.
                    retVal = this.GetDateMoveQuery().Text;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// The four radios share grpFilter, so at most one is checked and the order of these tests
        /// never decides between two.
        /// </summary>
        private FilterRadio GetFilterOption()
        {
            if (this.monthRadio.Checked == true)
            {
                return FilterRadio.Month;
            }
            if (olderthanRadio.Checked == true)
            {
                return FilterRadio.OlderThan;
            }
            if (rangeRadio.Checked == true)
            {
                return FilterRadio.DateRange;
            }
            if (queryRadio.Checked == true)
            {
                return FilterRadio.AdvancedQuery;
            }
            
            return FilterRadio.None;
        }

        /// <summary>
        /// The two radios share grpAction and are mutually exclusive; ResetForm unchecks both, so
        /// None is the starting state.
        /// </summary>
        private ActionRadio GetActionOption()
        {
            if (moveRadio.Checked == true)
            {
                return ActionRadio.Move;
            }
            if (deleteRadio.Checked == true)
            {
                return ActionRadio.Delete;
            }
            
            return ActionRadio.None;
        }

        private DateTimePicker GetDateMoveMonth()
        {
            return this.dateFilterMonth;
        }

        private DateTimePicker GetDateMoveOlder()
        {
            return this.dateFilterOlder;
        }

        private DateTimePicker GetDateMoveRangeFrom()
        {
            return this.dateRangeFrom;
        }

        private DateTimePicker GetDateMoveRangeTo()
        {
            return this.dateRangeTo;
        }

        /// <summary>
        /// CheckedChanged fires for the radio being unchecked as well as the one being checked, so
        /// EnableFilterRadio runs twice per switch; it rebuilds the state from scratch each time,
        /// so the result is the same.
        /// </summary>
        private void monthRadio_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableFilterRadio();
        }

        private void olderthanRadio_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableFilterRadio();
        }

        private void rangeRadio_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableFilterRadio();
        }

        private void queryRadio_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableFilterRadio();
        }

        // This method resets the form fields/items to their default state.
        private void ResetForm()
        {
            this.results.Text = "";
            this.txtMoveFolder.Text = "";
            this.txtFilterQuery.Text = "";
            this.monthRadio.Checked = true;
            // Day 1 of the current month at midnight, so the default Month filter spans the whole
            // month.
            this.dateFilterMonth.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // Both actions are cleared so the user must choose one before Run passes validation.
            this.deleteRadio.Checked = false;
            this.moveRadio.Checked = false;
            this.txtMoveFolder.Text = "";
            // Called explicitly because setting monthRadio.Checked when it is already checked
            // raises no CheckedChanged event.
            this.EnableFilterRadio();
        }

        // Handler for "select" button
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = "Select the folder that you want to send the selected files to.";
            folderBrowser.ShowNewFolderButton = true;

            // On cancel the previous path is kept; the folder box is read-only, so this dialog is
            // where the user fills it in.
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                this.txtMoveFolder.Text = folderBrowser.SelectedPath;
            }
        }

        // Handler for the "Run" button - Before we call the event handler we check the form values.
        private void btnRun_Click(object sender, EventArgs e)
        {
            // Only the action is validated; the filter is not, so an empty advanced query reaches
            // the subscriber as an empty string.
            if (this.moveRadio.Checked == false && this.deleteRadio.Checked == false)
            {
                MessageBox.Show("You must select an action.", "Select Action", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (this.moveRadio.Checked == true && String.IsNullOrEmpty(this.txtMoveFolder.Text) == true)
            {
                MessageBox.Show("You must select a folder to move to.", "Select Folder", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The null-conditional call skips raising the event when nothing has subscribed.
            OnEmailMsgStorageWizardRunButtonPressed?.Invoke(sender, e);
        }

        private void FormEmailMsgStorageWizard_Load(object sender, EventArgs e)
        {
            // Load runs before the form is first shown, so these defaults replace the fixed value
            // the designer gives the month picker.
            this.ResetForm();
        }

        // The handlers below are for radio button selection events.
        private void moveMsgRadio_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableActionRadio();
        }

        private void deleteMsgRadio_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableActionRadio();
        }

        // Standard Form handlers.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: monthRadio starts checked and the older-than, date-range and query
        /// inputs start disabled, matching the state EnableFilterRadio produces for the Month
        /// filter before Load runs ResetForm.
        /// </summary>
        private void InitializeComponent()
        {
            this.monthRadio = new System.Windows.Forms.RadioButton();
            this.dateFilterMonth = new System.Windows.Forms.DateTimePicker();
            this.lblLess = new System.Windows.Forms.Label();
            this.lblGreater = new System.Windows.Forms.Label();
            this.dateRangeTo = new System.Windows.Forms.DateTimePicker();
            this.dateRangeFrom = new System.Windows.Forms.DateTimePicker();
            this.rangeRadio = new System.Windows.Forms.RadioButton();
            this.olderthanRadio = new System.Windows.Forms.RadioButton();
            this.dateFilterOlder = new System.Windows.Forms.DateTimePicker();
            this.btnRun = new System.Windows.Forms.Button();
            this.txtMoveFolder = new System.Windows.Forms.TextBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.results = new System.Windows.Forms.Label();
            this.txtFilterQuery = new System.Windows.Forms.TextBox();
            this.queryRadio = new System.Windows.Forms.RadioButton();
            this.grpFilter = new System.Windows.Forms.GroupBox();
            this.lblSelectFilter = new System.Windows.Forms.Label();
            this.grpAction = new System.Windows.Forms.GroupBox();
            this.moveRadio = new System.Windows.Forms.RadioButton();
            this.deleteRadio = new System.Windows.Forms.RadioButton();
            this.lblSelectFolder = new System.Windows.Forms.Label();
            this.grpFilter.SuspendLayout();
            this.grpAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // monthRadio
            // 
            this.monthRadio.AutoSize = true;
            this.monthRadio.Checked = true;
            this.monthRadio.Location = new System.Drawing.Point(14, 51);
            this.monthRadio.Name = "monthRadio";
            this.monthRadio.Size = new System.Drawing.Size(88, 17);
            this.monthRadio.TabIndex = 29;
            this.monthRadio.TabStop = true;
            this.monthRadio.Text = "In this month:";
            this.monthRadio.UseVisualStyleBackColor = true;
            this.monthRadio.CheckedChanged += new System.EventHandler(this.monthRadio_CheckedChanged);
            // 
            // dateFilterMonth
            // 
            this.dateFilterMonth.CustomFormat = "MMMM yyyy";
            this.dateFilterMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateFilterMonth.Location = new System.Drawing.Point(126, 50);
            this.dateFilterMonth.Name = "dateFilterMonth";
            this.dateFilterMonth.ShowUpDown = true;
            this.dateFilterMonth.Size = new System.Drawing.Size(204, 20);
            this.dateFilterMonth.TabIndex = 28;
            this.dateFilterMonth.Value = new System.DateTime(2021, 10, 30, 12, 23, 0, 0);
            // 
            // lblLess
            // 
            this.lblLess.AutoSize = true;
            this.lblLess.Enabled = false;
            this.lblLess.Location = new System.Drawing.Point(276, 107);
            this.lblLess.Name = "lblLess";
            this.lblLess.Size = new System.Drawing.Size(97, 13);
            this.lblLess.TabIndex = 26;
            this.lblLess.Text = "Less than or equal:";
            // 
            // lblGreater
            // 
            this.lblGreater.AutoSize = true;
            this.lblGreater.Enabled = false;
            this.lblGreater.Location = new System.Drawing.Point(126, 107);
            this.lblGreater.Name = "lblGreater";
            this.lblGreater.Size = new System.Drawing.Size(110, 13);
            this.lblGreater.TabIndex = 25;
            this.lblGreater.Text = "Greater than or equal:";
            // 
            // dateRangeTo
            // 
            this.dateRangeTo.CustomFormat = "MMMM dd, yyyy";
            this.dateRangeTo.Enabled = false;
            this.dateRangeTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateRangeTo.Location = new System.Drawing.Point(276, 123);
            this.dateRangeTo.Name = "dateRangeTo";
            this.dateRangeTo.Size = new System.Drawing.Size(140, 20);
            this.dateRangeTo.TabIndex = 24;
            // 
            // dateRangeFrom
            // 
            this.dateRangeFrom.CustomFormat = "MMMM dd, yyyy";
            this.dateRangeFrom.Enabled = false;
            this.dateRangeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateRangeFrom.Location = new System.Drawing.Point(126, 123);
            this.dateRangeFrom.Name = "dateRangeFrom";
            this.dateRangeFrom.Size = new System.Drawing.Size(140, 20);
            this.dateRangeFrom.TabIndex = 23;
            // 
            // rangeRadio
            // 
            this.rangeRadio.AutoSize = true;
            this.rangeRadio.Location = new System.Drawing.Point(14, 124);
            this.rangeRadio.Name = "rangeRadio";
            this.rangeRadio.Size = new System.Drawing.Size(91, 17);
            this.rangeRadio.TabIndex = 22;
            this.rangeRadio.Text = "In date range:";
            this.rangeRadio.UseVisualStyleBackColor = true;
            this.rangeRadio.CheckedChanged += new System.EventHandler(this.rangeRadio_CheckedChanged);
            // 
            // olderthanRadio
            // 
            this.olderthanRadio.AutoSize = true;
            this.olderthanRadio.Location = new System.Drawing.Point(14, 80);
            this.olderthanRadio.Name = "olderthanRadio";
            this.olderthanRadio.Size = new System.Drawing.Size(77, 17);
            this.olderthanRadio.TabIndex = 21;
            this.olderthanRadio.Text = "Older than:";
            this.olderthanRadio.UseVisualStyleBackColor = true;
            this.olderthanRadio.CheckedChanged += new System.EventHandler(this.olderthanRadio_CheckedChanged);
            // 
            // dateFilterOlder
            // 
            this.dateFilterOlder.CustomFormat = "";
            this.dateFilterOlder.Enabled = false;
            this.dateFilterOlder.Location = new System.Drawing.Point(126, 79);
            this.dateFilterOlder.Name = "dateFilterOlder";
            this.dateFilterOlder.Size = new System.Drawing.Size(204, 20);
            this.dateFilterOlder.TabIndex = 19;
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(326, 360);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(120, 23);
            this.btnRun.TabIndex = 17;
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // txtMoveFolder
            // 
            this.txtMoveFolder.Location = new System.Drawing.Point(33, 67);
            this.txtMoveFolder.Name = "txtMoveFolder";
            this.txtMoveFolder.ReadOnly = true;
            this.txtMoveFolder.Size = new System.Drawing.Size(318, 20);
            this.txtMoveFolder.TabIndex = 30;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(357, 65);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(59, 23);
            this.btnSelect.TabIndex = 31;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // results
            // 
            this.results.Location = new System.Drawing.Point(15, 365);
            this.results.Name = "results";
            this.results.Size = new System.Drawing.Size(431, 13);
            this.results.TabIndex = 32;
            this.results.Text = "results";
            // 
            // txtFilterQuery
            // 
            this.txtFilterQuery.Enabled = false;
            this.txtFilterQuery.Location = new System.Drawing.Point(126, 154);
            this.txtFilterQuery.Name = "txtFilterQuery";
            this.txtFilterQuery.Size = new System.Drawing.Size(290, 20);
            this.txtFilterQuery.TabIndex = 34;
            // 
            // queryRadio
            // 
            this.queryRadio.AutoSize = true;
            this.queryRadio.Location = new System.Drawing.Point(14, 155);
            this.queryRadio.Name = "queryRadio";
            this.queryRadio.Size = new System.Drawing.Size(106, 17);
            this.queryRadio.TabIndex = 33;
            this.queryRadio.Text = "Advanced query:";
            this.queryRadio.UseVisualStyleBackColor = true;
            this.queryRadio.CheckedChanged += new System.EventHandler(this.queryRadio_CheckedChanged);
            // 
            // grpFilter
            // 
            this.grpFilter.Controls.Add(this.lblSelectFilter);
            this.grpFilter.Controls.Add(this.lblGreater);
            this.grpFilter.Controls.Add(this.txtFilterQuery);
            this.grpFilter.Controls.Add(this.queryRadio);
            this.grpFilter.Controls.Add(this.dateFilterOlder);
            this.grpFilter.Controls.Add(this.olderthanRadio);
            this.grpFilter.Controls.Add(this.rangeRadio);
            this.grpFilter.Controls.Add(this.monthRadio);
            this.grpFilter.Controls.Add(this.dateRangeFrom);
            this.grpFilter.Controls.Add(this.dateFilterMonth);
            this.grpFilter.Controls.Add(this.dateRangeTo);
            this.grpFilter.Controls.Add(this.lblLess);
            this.grpFilter.Location = new System.Drawing.Point(12, 12);
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.Size = new System.Drawing.Size(434, 192);
            this.grpFilter.TabIndex = 35;
            this.grpFilter.TabStop = false;
            this.grpFilter.Text = "Filter";
            // 
            // lblSelectFilter
            // 
            this.lblSelectFilter.AutoSize = true;
            this.lblSelectFilter.Location = new System.Drawing.Point(11, 24);
            this.lblSelectFilter.Name = "lblSelectFilter";
            this.lblSelectFilter.Size = new System.Drawing.Size(206, 13);
            this.lblSelectFilter.TabIndex = 35;
            this.lblSelectFilter.Text = "Select filter option to match email Msg files";
            // 
            // grpAction
            // 
            this.grpAction.Controls.Add(this.moveRadio);
            this.grpAction.Controls.Add(this.deleteRadio);
            this.grpAction.Controls.Add(this.lblSelectFolder);
            this.grpAction.Controls.Add(this.txtMoveFolder);
            this.grpAction.Controls.Add(this.btnSelect);
            this.grpAction.Location = new System.Drawing.Point(12, 210);
            this.grpAction.Name = "grpAction";
            this.grpAction.Size = new System.Drawing.Size(434, 135);
            this.grpAction.TabIndex = 36;
            this.grpAction.TabStop = false;
            this.grpAction.Text = "Action";
            // 
            // moveRadio
            // 
            this.moveRadio.AutoSize = true;
            this.moveRadio.Location = new System.Drawing.Point(14, 22);
            this.moveRadio.Name = "moveRadio";
            this.moveRadio.Size = new System.Drawing.Size(178, 17);
            this.moveRadio.TabIndex = 37;
            this.moveRadio.Text = "Move Msg files and attachments";
            this.moveRadio.UseVisualStyleBackColor = true;
            this.moveRadio.CheckedChanged += new System.EventHandler(this.moveMsgRadio_CheckedChanged);
            // 
            // deleteRadio
            // 
            this.deleteRadio.AutoSize = true;
            this.deleteRadio.Location = new System.Drawing.Point(14, 104);
            this.deleteRadio.Name = "deleteRadio";
            this.deleteRadio.Size = new System.Drawing.Size(182, 17);
            this.deleteRadio.TabIndex = 36;
            this.deleteRadio.Text = "Delete Msg files and attachments";
            this.deleteRadio.UseVisualStyleBackColor = true;
            this.deleteRadio.CheckedChanged += new System.EventHandler(this.deleteMsgRadio_CheckedChanged);
            // 
            // lblSelectFolder
            // 
            this.lblSelectFolder.AutoSize = true;
            this.lblSelectFolder.Location = new System.Drawing.Point(30, 45);
            this.lblSelectFolder.Name = "lblSelectFolder";
            this.lblSelectFolder.Size = new System.Drawing.Size(206, 13);
            this.lblSelectFolder.TabIndex = 36;
            this.lblSelectFolder.Text = "Select destination folder for email Msg files";
            // 
            // FormEmailMsgStorageWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 400);
            this.Controls.Add(this.grpAction);
            this.Controls.Add(this.grpFilter);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.results);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEmailMsgStorageWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Email Msg Storage Wizard";
            this.Load += new System.EventHandler(this.FormEmailMsgStorageWizard_Load);
            this.grpFilter.ResumeLayout(false);
            this.grpFilter.PerformLayout();
            this.grpAction.ResumeLayout(false);
            this.grpAction.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
