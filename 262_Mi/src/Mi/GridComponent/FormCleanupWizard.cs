/*
 * A Windows Forms dialog that collects document-deletion criteria and hands them to whoever
 * subscribes to its run event. The user picks one radio option (day, month, older than, date range
 * or advanced query), and each radio's CheckedChanged handler calls EnableDeleteRadio so only that
 * option's inputs stay enabled. Run checks that at least one document type is ticked, then raises
 * OnCleanupWizardRunButtonPressed. The subscriber reads the choices back through the getters and
 * GetQueryString, which turns the selected option into query text on the DateCreated property.
 * EnableAllFormItems and EnableDeleteRadio go through Invoke, so they can be called from a non-UI
 * thread while a cleanup runs.
 */
using System;
using System.Windows.Forms;
using jaltaRen.BAL.Settings;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;

namespace Mi.GridComponent
{
    public partial class FormCleanupWizard : Form
    {
        public delegate void CommonHandlerWithEventArgs(object myObject, EventArgs myArgs);

        /// <summary>
        /// Raised only by btnRun_Click after the type check passes, with the click's own sender and
        /// args, so the sender is the Run button rather than the form.
        /// </summary>
        public event CommonHandlerWithEventArgs OnCleanupWizardRunButtonPressed;

        /// <summary>
        /// None is what GetDeleteOption yields when no radio is checked; the designer checks Day by
        /// default.
        /// </summary>
        public enum DeleteRadio
        {
            None,
            Day,
            Month,
            OlderThan,
            DateRange,
            AdvancedQuery
        }

        /// <summary>
        /// Read by SyncTypeDropdown, so it must be assigned before that call; only "Multimedia",
        /// "Voice" and "Case" have any effect.
        /// </summary>
        public string typeDropdown = string.Empty;

        public FormCleanupWizard()
        {
            InitializeComponent();
            // Replaces the designer's fixed value with midnight on the first day of the current
            // month, so the Month query starts on a month boundary. For example, run on October 30
            // it becomes October 1, and GetQueryString then covers October 1 up to November 1.
            dateDeleteMonth.Value =
                new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        }


        //
        // Summary:
        //     Allows the form items to be Disabled or Enabled
        //
        // Parameters:
        //   enabled:
        //     boolean representing if the form items should be enabled
        public void EnableAllFormItems(bool enabled)
        {
            // Invoke runs the delegate on the UI thread and blocks the caller until it finishes.
            Invoke(new MethodInvoker(delegate
            {
                deleteDayRadio.Enabled = enabled;
                deleteMonthRadio.Enabled = enabled;
                deleteOlderthanRadio.Enabled = enabled;
                deleteRangeRadio.Enabled = enabled;
                deleteQueryRadio.Enabled = enabled;

                // Passing true enables every option's inputs at once, not just the selected one's;
                // EnableDeleteRadio narrows them back to one option.
                dateDeleteDay.Enabled = enabled;
                dateDeleteMonth.Enabled = enabled;
                dateDeleteOlder.Enabled = enabled;
                dateRangeFrom.Enabled = enabled;
                dateRangeTo.Enabled = enabled;
                deleteQuery.Enabled = enabled;

                deleteCase.Enabled = enabled;
                deleteMessages.Enabled = enabled;
                deleteVoice.Enabled = enabled;
                deleteOneAtATimeCheckBox.Enabled = enabled;
                // Stays disabled whenever the archive wrapper is installed, matching the Load
                // handler that hides this box.
                publishCompleteCheckBox.Enabled = (enabled && !SettingsArchiveWrapper.Installed);

                btnRun.Enabled = enabled;
                lblGreater.Enabled = enabled;
                lblLess.Enabled = enabled;
                lblType.Enabled = enabled;
            }));
        }

        //
        // Summary:
        //     Returns the Delete Radio item that is checked
        public DeleteRadio GetDeleteOption()
        {
            // The first checked radio wins; radios sharing this form as their container are
            // mutually exclusive, so at most one is checked.
            if (deleteDayRadio.Checked)
                return DeleteRadio.Day;
            if (deleteMonthRadio.Checked)
                return DeleteRadio.Month;
            if (deleteOlderthanRadio.Checked)
                return DeleteRadio.OlderThan;
            if (deleteRangeRadio.Checked)
                return DeleteRadio.DateRange;
            if (deleteQueryRadio.Checked)
                return DeleteRadio.AdvancedQuery;
            return DeleteRadio.None;
        }

        //
        // Summary:
        //     Returns the "Results" Label object
        public Label GetResultsLabel()
        {
            return results;
        }

        //
        // Summary:
        //     Returns the second "Results" Label object
        public Label GetResultsLabel2()
        {
            return results2;
        }

        //
        // Summary:
        //     Returns whether or not if the "Multimedia" checkbox is checked
        public bool GetDeleteMessages()
        {
            return deleteMessages.Checked;
        }

        //
        // Summary:
        //     Returns whether or not if the "Delete One At A Time" checkbox is checked
        public bool GetDeleteOneAtATime()
        {
            return deleteOneAtATimeCheckBox.Checked;
        }

        //
        // Summary:
        //     Returns whether or not if the "Publish Record Complete" checkbox is checked
        public bool GetPublishComplete()
        {
            return publishCompleteCheckBox.Checked;
        }

        //
        // Summary:
        //     Returns whether or not if the "Voice" checkbox is checked
        public bool GetDeleteVoice()
        {
            return deleteVoice.Checked;
        }

        //
        // Summary:
        //     Returns whether or not if the "Case" checkbox is checked
        public bool GetDeleteCase()
        {
            return deleteCase.Checked;
        }

        //
        // Summary:
        //     Returns the "Delete By Day" object
        public DateTimePicker GetDateDeleteDay()
        {
            return dateDeleteDay;
        }

        //
        // Summary:
        //     Returns the "Delete By Month" object
        public DateTimePicker GetDateDeleteMonth()
        {
            return dateDeleteMonth;
        }

        //
        // Summary:
        //     Returns the "Delete Older Than" object
        public DateTimePicker GetDateDeleteOlder()
        {
            return dateDeleteOlder;
        }

        //
        // Summary:
        //     Returns the "Delete By Date Range From" object
        public DateTimePicker GetDateDeleteRangeFrom()
        {
            return dateRangeFrom;
        }

        //
        // Summary:
        //     Returns the "Delete By Date Range To" object
        public DateTimePicker GetDateDeleteRangeTo()
        {
            return dateRangeTo;
        }

        public TextBox GetDateDeleteQuery()
        {
            return deleteQuery;
        }

        private void dateRangeFrom_ValueChanged(object sender, EventArgs e)
        {
            // Moves To to one day after From on every From change, e.g. From March 5 sets To to
            // March 6. To can still be edited afterwards.
            dateRangeTo.Value = dateRangeFrom.Value.AddDays(1);
        }

        public void EnableDeleteRadio()
        {
            Invoke(new MethodInvoker(delegate
            {
            // Everything is disabled first and the switch re-enables only the selected option's
            // inputs, so switching options leaves no earlier input enabled. With None, no case
            // matches and all stay disabled.
            dateDeleteDay.Enabled = false;
            dateDeleteMonth.Enabled = false;
            dateDeleteOlder.Enabled = false;
            dateRangeFrom.Enabled = false;
            dateRangeTo.Enabled = false;
            deleteQuery.Enabled = false;
            lblGreater.Enabled = false;
            lblLess.Enabled = false;

            switch (GetDeleteOption())
            {
                case DeleteRadio.Day:
                    dateDeleteDay.Enabled = true;
                    break;
                case DeleteRadio.Month:
                    dateDeleteMonth.Enabled = true;
                    break;
                case DeleteRadio.DateRange:
                    dateRangeFrom.Enabled = true;
                    dateRangeTo.Enabled = true;
                    break;
                case DeleteRadio.OlderThan:
                    dateDeleteOlder.Enabled = true;
                    break;
                case DeleteRadio.AdvancedQuery:
                    deleteQuery.Enabled = true;
                    break;
            }
            }));
        }

        public void SyncTypeDropdown()
        {
            // A null or empty value leaves the checkboxes as the user set them, and so does an
            // unrecognised value.
            if (!string.IsNullOrEmpty(typeDropdown))
            {
                switch (typeDropdown)
                {
                    case "Multimedia":
                        deleteMessages.Checked = true;
                        deleteVoice.Checked = false;
                        deleteCase.Checked = false;
                        break;
                    case "Voice":
                        deleteMessages.Checked = false;
                        deleteVoice.Checked = true;
                        deleteCase.Checked = false;
                        break;
                    case "Case":
                        deleteMessages.Checked = false;
                        deleteVoice.Checked = false;
                        deleteCase.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires on both the radio being checked and the one being unchecked, so
        /// EnableDeleteRadio runs twice per switch; both runs give the same result.
        /// </summary>
        private void deleteRangeRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableDeleteRadio();
        }

        private void deleteOlderthanRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableDeleteRadio();
        }

        private void deleteMonthRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableDeleteRadio();
        }

        private void deleteDayRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableDeleteRadio();
        }

        private void deleteQueryRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableDeleteRadio();
        }

        /// <summary>
        /// Dates pass through ToShortDateString, so their text follows the current culture; the
        /// field name comes from ToLowerCaseString.
        /// </summary>
        public string GetQueryString()
        {
            var queryString = "";
            var option = GetDeleteOption();

            switch (option)
            {
                case DeleteRadio.Day:
                    var dayField = GetDateDeleteDay();
                    // Matches the single chosen day, e.g. field:10/30/2021 under a US culture.
                    queryString = $"{PropertyName.DateCreated.ToLowerCaseString()}:{dayField.Value.ToShortDateString()}";
                    break;
                case DeleteRadio.Month:
                    var monthField = GetDateDeleteMonth();
                    // A half-open range from the picker's date to the same day one month later.
                    // With the constructor's October 1 value this gives field:>=10/1/2021
                    // field:<11/1/2021.
                    var newMonth = monthField.Value.AddMonths(1);
                    queryString =
                        $"{PropertyName.DateCreated.ToLowerCaseString()}:>={monthField.Value.ToShortDateString()} {PropertyName.DateCreated.ToLowerCaseString()}:<{newMonth.ToShortDateString()}";
                    break;
                case DeleteRadio.OlderThan:
                    var olderField = GetDateDeleteOlder();
                    // Strictly before the chosen date; documents on that date are kept.
                    queryString = $"{PropertyName.DateCreated.ToLowerCaseString()}:<{olderField.Value.ToShortDateString()}";
                    break;
                case DeleteRadio.DateRange:
                    var rangeFromField = GetDateDeleteRangeFrom();
                    var rangeToField = GetDateDeleteRangeTo();
                    // Both bounds are inclusive, so From March 5 with the automatic To of March 6
                    // covers both days.
                    queryString =
                        $"{PropertyName.DateCreated.ToLowerCaseString()}:>={rangeFromField.Value.ToShortDateString()} {PropertyName.DateCreated.ToLowerCaseString()}:<={rangeToField.Value.ToShortDateString()}";
                    break;
                case DeleteRadio.AdvancedQuery:
                    // The text box content is passed through unchanged and may be empty.
                    queryString = GetDateDeleteQuery().Text;
                    break;
            }

            // Stays empty when the option is None.
            return queryString;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            // Both labels are cleared on every press, even when the check below stops the run.
            results.Text = "";
            results2.Text = "";

            // Only the three type boxes are checked here; the publish and one-at-a-time options
            // are not.
            if (!deleteMessages.Checked && !deleteVoice.Checked && !deleteCase.Checked)
            {
                MessageBox.Show("You must select Case, Multimedia, or Voice documents to delete.",
                    "Select Type of Documents to Delete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // With no subscriber, pressing Run only clears the labels.
            if (OnCleanupWizardRunButtonPressed != null) OnCleanupWizardRunButtonPressed(sender, e);
        }

        private void FormCleanupWizard_Load(object sender, EventArgs e)
        {
            // With the archive wrapper installed, the publish option is unchecked and hidden, so
            // GetPublishComplete returns false unless it is changed later.
            if (SettingsArchiveWrapper.Installed)
            {
                publishCompleteCheckBox.Checked = false;
                publishCompleteCheckBox.Visible = false;
            }
        }
    }
}
