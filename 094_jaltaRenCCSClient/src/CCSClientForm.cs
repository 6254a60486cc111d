/*
 * Main-window event logic for a scheduling client: it applies the 12/24-hour preference to the
 * time columns, and routes ribbon, quick-access and backstage buttons to shared helpers. It guards
 * closing and leaving request mode, persists view choices (schedule view, grouping, view and
 * scroll sync, visible timebar types) through RemoteDataAccessManager.UpdateEmployeePreference,
 * and opens the editing dialogs. Bulk-edit dialogs and the schedule builder follow one pattern:
 * ServerUpdateManager.BeginSendServerUpdate before the dialog, then on OK either load the affected
 * dates or enter accept/reject mode, and CancelServerUpdate otherwise. In accept/reject mode the
 * enabled accept button acts as a shared flag that blocks closing and inserting until the user
 * accepts or rejects.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Resources;
using System.Windows.Forms;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using static jaltaRen.CCS.Data.ConfigurationData;
using jaltaRen.CCS.Client.Dialogs;
using jaltaRen.CCS.Client.Dialogs.ScheduleBuilder;
using jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.CCS.ScheduleBuilder;
using jaltaRen.BAL.Settings;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System.Windows.Forms.Integration;
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace jaltaRen.CCS.Client
{
    /// <summary>
    /// This form is the main interface for our application.
    /// </summary>
    public partial class CCSClientForm : RibbonForm
    {
        #region Timebar Details View Item State Management

        /// <summary>
        /// Reads the hour-format preference and sets the timebar view, every time grid column and
        /// the shared time editor to one pattern. A row missing for the preference ID makes
        /// FindByPreferenceID return null and throws here, and a non-integer value throws
        /// FormatException from int.Parse.
        /// </summary>
        private void Set12Or24HourView()
        {
            // Please pardone the abuse of the meaning in this preference setting
            int viewPreference = int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.General_HourFormat).Value);
            // Only the value 0 selects the 12-hour pattern "hh:mm tt", such as 01:30 PM; any other
            // integer, such as 1, falls to the 24-hour "HH:mm", such as 13:30.
            if (viewPreference == 0)
            {
                // User prefers 12 hour format
                timebarView.Use12HourFormat = true;
                startTimeColumn.DisplayFormat.FormatString = "hh:mm tt";
                endTimeColumn.DisplayFormat.FormatString = "hh:mm tt";
                embeddedEventTypeColumn.DisplayFormat.FormatString = "hh:mm tt";
                embeddedStartTimeColumn.DisplayFormat.FormatString = "hh:mm tt";
                embeddedEndTimeColumn.DisplayFormat.FormatString = "hh:mm tt";
                startTimeGridColumn.DisplayFormat.FormatString = "hh:mm tt";
                endTimeGridColumn.DisplayFormat.FormatString = "hh:mm tt";
                currentStartTimeGridColumn.DisplayFormat.FormatString = "hh:mm tt";
                currentEndTimeGridColumn.DisplayFormat.FormatString = "hh:mm tt";

                // The repository editor needs its display format, edit format and edit mask set
                // together, or typing in a cell would follow a different pattern than the one
                // shown.
                this.repositoryItemTimeEdit1.DisplayFormat.FormatString = "hh:mm tt";
                this.repositoryItemTimeEdit1.EditFormat.FormatString = "hh:mm tt";
                this.repositoryItemTimeEdit1.Mask.EditMask = "hh:mm tt";
            }
            else
            {
                // User prefers 24 hour format
                timebarView.Use12HourFormat = false;
                startTimeColumn.DisplayFormat.FormatString = "HH:mm";
                endTimeColumn.DisplayFormat.FormatString = "HH:mm";
                embeddedEventTypeColumn.DisplayFormat.FormatString = "HH:mm";
                embeddedStartTimeColumn.DisplayFormat.FormatString = "HH:mm";
                embeddedEndTimeColumn.DisplayFormat.FormatString = "HH:mm";
                startTimeGridColumn.DisplayFormat.FormatString = "HH:mm";
                endTimeGridColumn.DisplayFormat.FormatString = "HH:mm";
                currentStartTimeGridColumn.DisplayFormat.FormatString = "HH:mm";
                currentEndTimeGridColumn.DisplayFormat.FormatString = "HH:mm";

                this.repositoryItemTimeEdit1.DisplayFormat.FormatString = "HH:mm";
                this.repositoryItemTimeEdit1.EditFormat.FormatString = "HH:mm";
                this.repositoryItemTimeEdit1.Mask.EditMask = "HH:mm";
            }
        }

        #endregion


        /// <summary>
        /// Blocks closing while a schedule-builder result still awaits accept or reject, then asks
        /// for confirmation, and only on Yes logs out and disconnects.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The accept button is enabled only between a successful schedule-builder run and
            // accept or reject, so it doubles as the "pending schedule" flag.
            if (acceptScheduleToolStripButton.Enabled)
            {
                MessageBox.Show(Strings.MessageCloseCCSWithPendingSchedule, Strings.CaptionCCS, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
            else if (MessageBox.Show(Strings.MessageCloseCCS, Strings.CaptionCCS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
            else
            {
                // Send log off message to server to remove all client traces
                if (Authentication.Instance.IsLoggedIn)
                {
                    // Logout runs before the server connection is torn down so the logout message
                    // can still reach the server.
                    Authentication.Instance.Logout();
                }

                // Stops the periodic SQL connection test before disconnecting, so it does not fire
                // against a closed connection during shutdown.
                RemoteDataAccessManager.TestSQLConnectionIntermittently = false;
                ServerUpdateManager.DisconnectFromCCSServer();
            }

            // Called even when the close was cancelled, so Closing listeners still run and see
            // e.Cancel.
            base.OnClosing(e);
        }

        /// <summary>
        /// Shared click handler for the ribbon tabs; clicking any tab other than the employee
        /// portal while the portal tab is not selected takes the form out of request mode.
        /// </summary>
        private void toolStripTabItem_Click(object sender, EventArgs e)
        {
            //must suppress valuechanged
            m_ignoreCalendarValueChanged = true;
            // Hiding the calendar can change its value, so this happens while
            // m_ignoreCalendarValueChanged is true to keep the calendar's value-changed handling
            // from running.
            if (m_calendarForm.Visible) { hideCalendar(); }

            if (sender != this.employeePortalToolStripTabItem && !employeePortalToolStripTabItem.Selected)
            {
                // Leaving request mode
                if (m_previewingRequest)
                {
                    // Answering No re-clicks the portal tab to stay in request mode; that nested
                    // call skips this branch because its sender is the portal tab.
                    if (MessageBox.Show(Strings.WarningExitRequestMode, Strings.CaptionWarning, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        employeePortalToolStripTabItem.PerformClick();
                    }
                    else
                    {
                        // The preview is undone before the layout is switched back, so the
                        // timebars are unlocked only once the previewed request is gone.
                        undoRequestPreview(true);
                        switchFromRequestMode();
                     }
                }
                else // Not previewing a request so don't wait for a decision.
                {
                    // Runs on every such tab click, even when request mode was never active; it
                    // only resets controls to their non-request state.
                    switchFromRequestMode();
                }
            }
            m_ignoreCalendarValueChanged = false;           
        }

        /// <summary>
        /// Restores the normal layout: the details view replaces the requests tab control, and the
        /// request buttons are disabled. UnlockTimebars reverses the locking used in request mode
        /// so timebars can be edited again.
        /// </summary>
        private void switchFromRequestMode()
        {
            requestModeToolStripButton.CheckState = CheckState.Unchecked;
            detailsView.Visible = true;
            employeeRequestsTabcontrol.Visible = false;
            previewToolStripButton.Enabled = false;
            approveToolStripButton.Enabled = false;
            denyToolStripButton.Enabled = false;

            timebarView.UnlockTimebars();

        }

        #region Sync. between main & minbar button-pairs

        /// <summary>
        /// Ribbon, quick-access and backstage buttons in this and the backstage region all forward
        /// to the same helper methods, so a change to a command's behaviour belongs in its helper,
        /// not in these handlers.
        /// </summary>
        private void newSchedToolStripButton_Click(object sender, System.EventArgs e)
        {
            newHelper(sender, e);
        }

        private void newSchedQuickAccessButton_Click(object sender, System.EventArgs e)
        {
            newHelper(sender, e);
        }

        private void loadSchedToolStripButton_Click(object sender, System.EventArgs e)
        {
            loadHelper(sender, e);
        }

        private void loadSchedQuickAccessButton_Click(object sender, System.EventArgs e)
        {
            loadHelper(sender, e);
        }

        private void closeToolStripButton_Click(object sender, System.EventArgs e)
        {
            closeHelper(sender, e);
        }

        private void closeallToolStripButton_Click(object sender, System.EventArgs e)
        {
            closeAllHelper(sender, e);
        }

        private void activateDeactivateToolStripButton_Click(object sender, System.EventArgs e)
        {
            activateHelper(sender, e);
        }

        private void prefsToolStripButton_Click(object sender, System.EventArgs e)
        {
            preferencesHelper(sender, e);
        }

        private void exitToolStripButton_Click(object sender, System.EventArgs e)
        {
            exitHelper(sender, e);
        }

        private void logOffAndExitToolStripButton_Click(object sender, System.EventArgs e)
        {
            // Log off first, then exit through the normal exit helper.
            logOffHelper(sender, e);
            exitHelper(sender, e);
        }

        private void logOffToolStripButton_Click(object sender, System.EventArgs e)
        {
            logOffHelper(sender, e);
            // Restarting the application after logging off starts a new process instead of reusing
            // this session's state.
            System.Windows.Forms.Application.Restart();
        }
        #endregion

        private Uri FormatUri(string baseUri)
        {
            return new Uri(string.Format(baseUri, jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty, Authentication.Instance.ServerIPAddress, Thread.CurrentThread.CurrentUICulture));
        }
        #region BackStage Button Events
        //menubar's new button event
        private void backStageButtonNew_Click(object sender, EventArgs e)
        {
            newHelper(sender, e);
        }

        //menubar's load button event
        private void backStageButtonLoad_Click(object sender, EventArgs e)
        {
            loadHelper(sender, e);
        }

        //menubar's close button event
        private void backStageButtonClose_Click(object sender, EventArgs e)
        {
            closeHelper(sender, e);
        }

        //menubar's close all button event
        private void backStageButtonCloseAll_Click(object sender, EventArgs e)
        {
            closeAllHelper(sender, e);
        }

        //menubar's activate button event
        private void backStageButtonActivate_Click(object sender, EventArgs e)
        {
            activateHelper(sender, e);
        }

        //menubar's preferences button event
        private void backStageButtonPreferences_Click(object sender, EventArgs e)
        {
            preferencesHelper(sender, e);
        }

        //menubar's log off button event
        private void backStageButtonLogOff_Click(object sender, EventArgs e)
        {
            logOffHelper(sender, e);
            // Same log-off-and-restart sequence as the ribbon log-off button.
            System.Windows.Forms.Application.Restart();
        }

        //menubar's Exit button event
        private void backStageButtonExit_Click(object sender, EventArgs e)
        {
            exitHelper(sender, e);
        }
        #endregion
        /// <summary>
        /// Index 0 turns supervisor grouping off and index 1 turns it on. Any other index, such as
        /// the -1 set while views are synchronized, leaves the timebar view unchanged but still
        /// saves "False" as the preference.
        /// </summary>
        private void groupingToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool employeesAreGroupedBySupervisors = false;

            if (this.groupingToolStripComboBox.SelectedIndex == 0)
            {
                this.timebarView.GroupEmployeesBySupervisors = false;
            }
            else if (this.groupingToolStripComboBox.SelectedIndex == 1)
            {
                this.timebarView.GroupEmployeesBySupervisors = true;
                employeesAreGroupedBySupervisors = true;
            }

            // The preference is stored as bool.ToString(), so "True" or "False".
            RemoteDataAccessManager.UpdateEmployeePreference((short)Preference.General_GroupEmployeesBySupervisors, employeesAreGroupedBySupervisors.ToString());
        }

        /// <summary>
        /// Switches the timebar and totals views to the chosen schedule view, persists it, and
        /// refreshes the date label, navigation tooltips and the insert buttons.
        /// </summary>
        private void schedViewToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo box item order must match the ScheduleView enum order, since the index is
            // cast directly to the enum.
            ScheduleView selectedView = (ScheduleView)schedViewToolStripComboBox.SelectedIndex;
            timebarView.ScheduleView = selectedView;
            totalsView1.SetScheduleView(selectedView, timebarView.CellWidth);
            if (timebarView.InsertMode != InsertMode.None)
            {
                // An active insert mode is cancelled because the insert in progress was started
                // under the previous view.
                forceSelectMode();
            }

            RemoteDataAccessManager.UpdateEmployeePreference((short)Preference.General_ScheduleView, schedViewToolStripComboBox.SelectedIndex.ToString());

            changeDateLabelText();

            // Set tooltip text for Previous and Next buttons depending on view type
            byte scheduleViewType = (byte)schedViewToolStripComboBox.SelectedIndex;
            // Each view type has its own previous/next wording (day, week, and so on), fetched as
            // a body and header pair.
            string toolTip, headerToolTip;
            ScheduleViewExtension.GetTooltipPrevious((ScheduleView)scheduleViewType, out toolTip, out headerToolTip);
            SetToolTipForPreviousDates(toolTip, headerToolTip);
            ScheduleViewExtension.GetTooltipNext((ScheduleView)scheduleViewType, out toolTip, out headerToolTip);
            SetToolTipForNextDates(toolTip, headerToolTip);

            // Enable/Disable drop-down/drag insert buttons
            bool enabled = SchedulingData.Instance.TimeEventData.tblLoadedSchedule.Count > 0;
            dropInsertToolStripButton.Enabled = enabled && !acceptScheduleToolStripButton.Enabled;
            // Drag insert is only offered for views up to ScheduleView.OneWeek by enum value; both
            // insert buttons also stay disabled when no schedule is loaded or while a builder
            // result awaits accept or reject.
            dragInsertToolStripButton.Enabled = enabled && (int)selectedView <= (int)ScheduleView.OneWeek && !acceptScheduleToolStripButton.Enabled;
        }

        /// <summary>
        /// Setting tool tip for button in schedule Common Home
        /// </summary>
        /// <param name="bodyToolTip">Body of tool tip</param>
        /// <param name="headerToolTip">Header of tool tip</param>
        private void SetToolTipForPreviousDates(string bodyToolTip, string headerToolTip)
        {
            // Common Home Tab
            // Navigation Tools
            superToolTip1.GetToolTip(prevDayStripButton).Body.Text = bodyToolTip;
            // The same navigation button is repeated on each ribbon tab, so every copy gets
            // identical tooltip text; a button added to a new tab must be added here too.
            superToolTip1.GetToolTip(prevDayStripButton).Header.Text = headerToolTip;
            // View
            superToolTip1.GetToolTip(prevDayStripButtonView).Body.Text = bodyToolTip;
            superToolTip1.GetToolTip(prevDayStripButtonView).Header.Text = headerToolTip;
            // Insert
            superToolTip1.GetToolTip(prevDayStripButtonInsert).Body.Text = bodyToolTip;
            superToolTip1.GetToolTip(prevDayStripButtonInsert).Header.Text = headerToolTip;
            // Configuration
            superToolTip1.GetToolTip(prevDayStripButtonConfiguration).Body.Text = bodyToolTip;
            superToolTip1.GetToolTip(prevDayStripButtonConfiguration).Header.Text = headerToolTip;
            // Tools
            superToolTip1.GetToolTip(prevDayStripButtonTools).Body.Text = bodyToolTip;
            superToolTip1.GetToolTip(prevDayStripButtonTools).Header.Text = headerToolTip;
            // Employee Portal
            superToolTip1.GetToolTip(prevDayStripButtonPortal).Body.Text = bodyToolTip;
            superToolTip1.GetToolTip(prevDayStripButtonPortal).Header.Text = headerToolTip;
        }

        /// <summary>
        /// Setting tool tip for button in schedule Common Home
        /// </summary>
        /// <param name="bodyToolTip">Body of tool tip</param>
        /// <param name="headerToolTip">Header of tool tip</param>
        private void SetToolTipForNextDates(string bodyToolTip, string headerToolTip)
        {
            // Common Home Tab
            // Navigation Tools
            superToolTip1.GetToolTip(nextDayToolStripButton).Body.Text = bodyToolTip;
            // Mirrors SetToolTipForPreviousDates for the next-period button copies on each tab.
            superToolTip1.GetToolTip(nextDayToolStripButton).Header.Text = headerToolTip;
            // View
            superToolTip1.GetToolTip(nextDayToolStripButtonView).Body.Text = bodyToolTip;
            superToolTip1.GetToolTip(nextDayToolStripButtonView).Header.Text = headerToolTip;
            // Insert
            superToolTip1.GetToolTip(nextDayToolStripButtonInsert).Body.Text = bodyToolTip;
            superToolTip1.GetToolTip(nextDayToolStripButtonInsert).Header.Text = headerToolTip;
            // Configuration
            superToolTip1.GetToolTip(nextDayToolStripButtonConfiguration).Body.Text = bodyToolTip;
            superToolTip1.GetToolTip(nextDayToolStripButtonConfiguration).Header.Text = headerToolTip;
            // Tools
            superToolTip1.GetToolTip(nextDayToolStripButtonTools).Body.Text = bodyToolTip;
            superToolTip1.GetToolTip(nextDayToolStripButtonTools).Header.Text = headerToolTip;
            // Employee Portal
            superToolTip1.GetToolTip(nextDayToolStripButtonPortal).Body.Text = bodyToolTip;
            superToolTip1.GetToolTip(nextDayToolStripButtonPortal).Header.Text = headerToolTip;
        }


        /// <summary>
        /// Turning sync on disables grouping, because synchronized views require the ungrouped
        /// layout. The current grouping choice is saved and restored when sync is turned off.
        /// </summary>
        private void synchViewsToolStripCheckBox_Click(object sender, EventArgs e)
        {
            if (synchViewsToolStripCheckBox.CheckState == CheckState.Checked)
            {
                timebarView.SynchronizeViewsEnabled = true;

                // m_groupingSavedSelection is only written here, so turning sync off restores
                // whatever was saved by the last time sync was turned on.
                m_groupingSavedSelection = groupingToolStripComboBox.SelectedIndex;
                groupingToolStripComboBox.Enabled = false;

                groupingToolStripComboBox.SelectedIndex = -1;

                synchScrollToolStripCheckBox.Enabled = true;

                // Synchronizes once now. The EndFilter subscription then re-synchronizes after
                // every filter pass over the primary time events.
                SynchronizeViews();

                SchedulingData.Instance.FilteredPrimaryTimeEventList.EndFilter += new EventHandler(FilteredPrimaryTimeEventList_EndFilter);
                // Both views scroll to the top so their rows start aligned.
                timebarView.SetRowToTop(0);
                mainDetailsView.TopRowIndex = 0;
            }
            else
            {
                // Removal with a new delegate works because delegates compare equal by target and
                // method.
                SchedulingData.Instance.FilteredPrimaryTimeEventList.EndFilter -= new EventHandler(FilteredPrimaryTimeEventList_EndFilter);
                UnSynchronizeViews();

                synchScrollToolStripCheckBox.CheckState = CheckState.Unchecked;
                // Calling the scroll handler directly after unchecking turns scroll sync off,
                // unsubscribes TopRowChanged and saves that preference, since scroll sync is only
                // allowed while views are synchronized.
                synchScrollToolStripCheckBox_Click(this, EventArgs.Empty);

                synchScrollToolStripCheckBox.Enabled = false;

                groupingToolStripComboBox.Enabled = true;

                // Restoring the index raises the grouping combo's SelectedIndexChanged, which
                // reapplies and re-saves the grouping preference.
                groupingToolStripComboBox.SelectedIndex = m_groupingSavedSelection;

                timebarView.SynchronizeViewsEnabled = false;
            }

            bool viewsAreSynchronized = synchViewsToolStripCheckBox.CheckState == CheckState.Checked;
            RemoteDataAccessManager.UpdateEmployeePreference((short)Preference.General_SynchronizeViews, viewsAreSynchronized.ToString());
        }

        /// <summary>
        /// When checked, aligns the timebar rows with the details view immediately and then follows
        /// every top-row change of the details view. Either way the choice is saved as "True" or
        /// "False".
        /// </summary>
        private void synchScrollToolStripCheckBox_Click(object sender, EventArgs e)
        {
            if (synchScrollToolStripCheckBox.CheckState == CheckState.Checked)
            {
                timebarView.VertScrollSynched = true;

                SyncTimebarViewWithDetailsView();

                mainDetailsView.TopRowChanged += new EventHandler(mainDetailsView_TopRowChanged);
            }
            else
            {
                timebarView.VertScrollSynched = false;

                mainDetailsView.TopRowChanged -= new EventHandler(mainDetailsView_TopRowChanged);
            }

            bool viewsVerticalScrollIsSynchronized = synchScrollToolStripCheckBox.CheckState == CheckState.Checked;
            RemoteDataAccessManager.UpdateEmployeePreference((short)Preference.General_SynchronizeScrolling, viewsVerticalScrollIsSynchronized.ToString());
        }

        /// <summary>
        /// Re-runs view synchronization whenever the filtered list finishes filtering; subscribed
        /// only while views are synchronized.
        /// </summary>
        private void FilteredPrimaryTimeEventList_EndFilter(object sender, EventArgs e)
        {
            SynchronizeViews();
        }

        /// <summary>
        /// Loads the visible timebar types from the stored preference as a byte of flags, checks
        /// the matching boxes and applies the flags to the timebar view. A non-byte value throws
        /// from byte.Parse.
        /// </summary>
        private void applyTimebarTypesDisplayPreferences()
        {
            DisplayedTimebarTypesFlag displayedTimebarTypes = (DisplayedTimebarTypesFlag)byte.Parse(
                SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID(
                (short)Preference.General_DisplayedTimebarTypes).Value);

            // Each box is only ever set to Checked, so a type whose bit is clear keeps the box's
            // initial state. For example, a value with only the Shifts and Breaks bits set checks
            // just those two boxes.
            if ((displayedTimebarTypes & DisplayedTimebarTypesFlag.Shifts) != 0)
            {
                shiftsToolStripCheckBox.CheckState = CheckState.Checked;
            }
            if ((displayedTimebarTypes & DisplayedTimebarTypesFlag.Breaks) != 0)
            {
                breaksToolStripCheckBox.CheckState = CheckState.Checked;
            }
            if ((displayedTimebarTypes & DisplayedTimebarTypesFlag.Jobs) != 0)
            {
                jobsToolStripCheckBox.CheckState = CheckState.Checked;
            }
            if ((displayedTimebarTypes & DisplayedTimebarTypesFlag.Timeoffs) != 0)
            {
                timeoffsToolStripCheckBox.CheckState = CheckState.Checked;
            }
            if ((displayedTimebarTypes & DisplayedTimebarTypesFlag.Unavailables) != 0)
            {
                unavailablesToolStripCheckBox.CheckState = CheckState.Checked;
            }
            if ((displayedTimebarTypes & DisplayedTimebarTypesFlag.Shadows) != 0)
            {
                shadowsToolStripCheckBox.CheckState = CheckState.Checked;
            }

            timebarView.DisplayedTimebarTypes = displayedTimebarTypes;

            // The click handlers are attached here rather than at design time; calling this method
            // a second time would attach them again, and each click would then apply twice.
            shiftsToolStripCheckBox.Click += new EventHandler(shiftsToolStripCheckBox_Click);
            breaksToolStripCheckBox.Click += new EventHandler(breaksToolStripCheckBox_Click);
            jobsToolStripCheckBox.Click += new EventHandler(jobsToolStripCheckBox_Click);
            timeoffsToolStripCheckBox.Click += new EventHandler(timeoffsToolStripCheckBox_Click);
            unavailablesToolStripCheckBox.Click += new EventHandler(unavailablesToolStripCheckBox_Click);
            shadowsToolStripCheckBox.Click += new EventHandler(shadowsToolStripCheckBox_Click);
        }

        /// <summary>
        /// This and the five handlers below start from the view's current flags and set or clear
        /// only their own bit. For example, with Shifts and Breaks shown, unchecking Breaks leaves
        /// Shifts.
        /// </summary>
        private void shiftsToolStripCheckBox_Click(object sender, EventArgs e)
        {
            DisplayedTimebarTypesFlag displayedTimebarTypes = timebarView.DisplayedTimebarTypes;

            if (shiftsToolStripCheckBox.CheckState == CheckState.Checked)
            {
                displayedTimebarTypes = displayedTimebarTypes | DisplayedTimebarTypesFlag.Shifts;
            }
            else
            {
                displayedTimebarTypes = displayedTimebarTypes & ~(DisplayedTimebarTypesFlag.Shifts);
            }

            changeDisplayedTimebarTypes(displayedTimebarTypes);
        }

        private void breaksToolStripCheckBox_Click(object sender, EventArgs e)
        {
            DisplayedTimebarTypesFlag displayedTimebarTypes = timebarView.DisplayedTimebarTypes;

            if (breaksToolStripCheckBox.CheckState == CheckState.Checked)
            {
                displayedTimebarTypes = displayedTimebarTypes | DisplayedTimebarTypesFlag.Breaks;
            }
            else
            {
                displayedTimebarTypes = displayedTimebarTypes & ~(DisplayedTimebarTypesFlag.Breaks);
            }

            changeDisplayedTimebarTypes(displayedTimebarTypes);
        }

        private void jobsToolStripCheckBox_Click(object sender, EventArgs e)
        {
            DisplayedTimebarTypesFlag displayedTimebarTypes = timebarView.DisplayedTimebarTypes;

            if (jobsToolStripCheckBox.CheckState == CheckState.Checked)
            {
                displayedTimebarTypes = displayedTimebarTypes | DisplayedTimebarTypesFlag.Jobs;
            }
            else
            {
                displayedTimebarTypes = displayedTimebarTypes & ~(DisplayedTimebarTypesFlag.Jobs);
            }

            changeDisplayedTimebarTypes(displayedTimebarTypes);
        }

        private void timeoffsToolStripCheckBox_Click(object sender, EventArgs e)
        {
            DisplayedTimebarTypesFlag displayedTimebarTypes = timebarView.DisplayedTimebarTypes;

            if (timeoffsToolStripCheckBox.CheckState == CheckState.Checked)
            {
                displayedTimebarTypes = displayedTimebarTypes | DisplayedTimebarTypesFlag.Timeoffs;
            }
            else
            {
                displayedTimebarTypes = displayedTimebarTypes & ~(DisplayedTimebarTypesFlag.Timeoffs);
            }

            changeDisplayedTimebarTypes(displayedTimebarTypes);
        }

        private void unavailablesToolStripCheckBox_Click(object sender, EventArgs e)
        {
            DisplayedTimebarTypesFlag displayedTimebarTypes = timebarView.DisplayedTimebarTypes;

            if (unavailablesToolStripCheckBox.CheckState == CheckState.Checked)
            {
                displayedTimebarTypes = displayedTimebarTypes | DisplayedTimebarTypesFlag.Unavailables;
            }
            else
            {
                displayedTimebarTypes = displayedTimebarTypes & ~(DisplayedTimebarTypesFlag.Unavailables);
            }

            changeDisplayedTimebarTypes(displayedTimebarTypes);
        }

        private void shadowsToolStripCheckBox_Click(object sender, EventArgs e)
        {
            DisplayedTimebarTypesFlag displayedTimebarTypes = timebarView.DisplayedTimebarTypes;

            if (shadowsToolStripCheckBox.CheckState == CheckState.Checked)
            {
                displayedTimebarTypes = displayedTimebarTypes | DisplayedTimebarTypesFlag.Shadows;
            }
            else
            {
                displayedTimebarTypes = displayedTimebarTypes & ~(DisplayedTimebarTypesFlag.Shadows);
            }

            changeDisplayedTimebarTypes(displayedTimebarTypes);
        }

        /// <summary>
        /// Applies the new flags to the timebar view, writes them into the locally cached
        /// preference row and sends them to the server.
        /// </summary>
        private void changeDisplayedTimebarTypes(DisplayedTimebarTypesFlag displayedTimebarTypes)
        {
            ConfigurationData.tblPreferenceRow tblPreferencesRow = SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID(
                (short)Preference.General_DisplayedTimebarTypes);

            byte.Parse(tblPreferencesRow.Value);

            timebarView.DisplayedTimebarTypes = displayedTimebarTypes;

            // Stored as the numeric byte value to match what applyTimebarTypesDisplayPreferences
            // parses on the next start.
            tblPreferencesRow.Value = ((byte)displayedTimebarTypes).ToString();
            // AcceptChanges keeps this local write from showing as a pending DataSet change; the
            // server copy is updated separately on the next line.
            tblPreferencesRow.AcceptChanges();

            RemoteDataAccessManager.UpdateEmployeePreference((short)Preference.General_DisplayedTimebarTypes, tblPreferencesRow.Value);
        }

        /// <summary>
        /// This and the mass-edit dialogs below clear the undo history and leave insert mode only
        /// when the dialog returns OK. Undo entries recorded before the dialog's changes are
        /// discarded rather than replayed over them.
        /// </summary>
        private void selectEmployeesToolStripButton_Click(object sender, EventArgs e)
        {
            EmployeeSelectionDialog selectEmployees = new EmployeeSelectionDialog();
            selectEmployees.ShowDialog();

            if (selectEmployees.DialogResult == DialogResult.OK)
            {
                UndoManager.Reset();
                forceSelectMode();
            }
        }

        private void massDeleteToolStripButton_Click(object sender, EventArgs e)
        {
            MassDeleteDialogV2 massDelete = new MassDeleteDialogV2();
            massDelete.ShowDialog();

            if (massDelete.DialogResult == DialogResult.OK)
            {
                UndoManager.Reset();
                forceSelectMode();
            }
        }

        /// <summary>
        /// The server update batch opens before the wizard loads anything, so all of its edits go
        /// out as one MassRecurrence update or are cancelled together.
        /// </summary>
        private void massRecurrtoolStripButton_Click(object sender, EventArgs e)
        {
            MassRecurrenceWizard rw = new MassRecurrenceWizard(this);

            // DO all loading in MassRW
            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.MassRecurrence);
            DialogResult dr = rw.ShowDialog();
            if (dr == DialogResult.OK)
            {
                forceSelectMode();
                DateTime startDate = rw.startDatePicker.Value.Date;
                DateTime endDate = RecurrenceManager.Instance.LastRecurrenceEndDate;
                // Loads from the wizard's start date through the last end date the recurrence run
                // produced, so every generated occurrence is shown.
                LoadDatesAndUpdateScrollbar(startDate, endDate);
            }
            else if (dr == DialogResult.Abort)
            {
                // On Abort the pending update is cancelled and every schedule is closed and loaded
                // again through the buttons' own click logic, replacing whatever the wizard left
                // in memory.
                ServerUpdateManager.CancelServerUpdate(false);

                closeallToolStripButton.PerformClick();
                loadSchedToolStripButton.PerformClick();
            }
            else
            {
                ServerUpdateManager.CancelServerUpdate(false);
            }
        }

        private void schedStatsToolStripButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only an OK result clears the undo history; the configuration wizard below does no
        /// follow-up at all.
        /// </summary>
        private void schedConfigToolStripButton_Click(object sender, EventArgs e)
        {
            ScheduleConfigurationDialog scDia = new ScheduleConfigurationDialog();
            scDia.ShowDialog();
            if (scDia.DialogResult == DialogResult.OK)
            {
                UndoManager.Reset();
            }
        }

        private void configWizToolStripButton_Click(object sender, EventArgs e)
        {
            jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration.ScheduleConfigurationWizard scDia = new jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration.ScheduleConfigurationWizard();
            scDia.ShowDialog();
        }

        private void massTimeoffToolStripButton_Click(object sender, EventArgs e)
        {
            MassTimeoffDialog massTimeoff = new MassTimeoffDialog();
            massTimeoff.ShowDialog();

            if (massTimeoff.DialogResult == DialogResult.OK)
            {
                UndoManager.Reset();
                forceSelectMode();
            }
        }

        private void configureEmployeesToolStripButton_Click(object sender, EventArgs e)
        {
            EmployeeShiftsDialog employeeShifts = new EmployeeShiftsDialog();
            employeeShifts.ShowDialog();

            if (employeeShifts.DialogResult == DialogResult.OK)
            {
                UndoManager.Reset();
            }
        }

        /// <summary>
        /// Opens a ScheduleBuilder server update batch before the builder runs. On OK the result is
        /// held for accept or reject instead of being sent; on any other result the batch is
        /// cancelled.
        /// </summary>
        private void schedBldrToolStripButton_Click(object sender, EventArgs e)
        {
            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.ScheduleBuilder);
            ScheduleBuilderDialog schedBldrDlg = new ScheduleBuilderDialog();
            if (schedBldrDlg.ShowDialog() == DialogResult.OK)
            {
                // Enable main accept/reject buttons
                setToolStripButtonsEnabled(true);

                if (ServerUpdateManager.IsLicensedForAdherence)
                {
                    // The adherence message receives the day after EndDate, so a range ending on
                    // the 10th produces a message ending on the 11th.
                    ServerUpdateManager.AdherenceEngineMsg = new AdherenceEngineMessage(schedBldrDlg.StartDate, schedBldrDlg.EndDate.AddDays(1));
                }

                // The loaded range comes from the dialog's date pickers, while the adherence
                // message uses its StartDate and EndDate properties.
                LoadDatesAndUpdateScrollbar(schedBldrDlg.DateTimePickerStartDate.Value, schedBldrDlg.DateTimePickerEndDate.Value);
            }
            else 
            {
                ServerUpdateManager.CancelServerUpdate(false);
            }
        }

        /// <summary>
        /// Same flow as schedBldrToolStripButton_Click, using the wizard form of the builder.
        /// </summary>
        private void schedBldrWizToolStripButton_Click(object sender, EventArgs e)
        {
            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.ScheduleBuilder);
            ScheduleBuilderWizard schedBldrDlg = new ScheduleBuilderWizard();
            if (schedBldrDlg.ShowDialog() == DialogResult.OK)
            {
                // Enable main accept/reject buttons
                setToolStripButtonsEnabled(true);

                if (ServerUpdateManager.IsLicensedForAdherence)
                {
                    ServerUpdateManager.AdherenceEngineMsg = new AdherenceEngineMessage(schedBldrDlg.StartDate, schedBldrDlg.EndDate.AddDays(1));
                }

                LoadDatesAndUpdateScrollbar(schedBldrDlg.DateTimePickerStartDate.Value, schedBldrDlg.DateTimePickerEndDate.Value);
            }
            else
            {
                ServerUpdateManager.CancelServerUpdate(false);
            }
        }

        /// <summary>
        /// Commits a pending builder result after the warning check allows it. If any non-real
        /// (virtual) employee exists, the user must agree to remove those employees and their time
        /// events first; declining leaves everything pending.
        /// </summary>
        private void acceptScheduleToolStripButton_Click(object sender, EventArgs e)
        {
            if (TimebarView.WarningVerification.WarnOnScheduleBuilderAccept())
            {
                bool foundVirtualEmployee = false;
                // Stops at the first non-real employee found; the flag only decides whether the
                // removal prompt is shown.
                foreach (ConfigurationData.tblEmployeeRow tblEmployee in SchedulingData.Instance.ConfigurationData.tblEmployee)
                {
                    if (!tblEmployee.IsRealEmployee)
                    {
                        foundVirtualEmployee = true;
                        break;
                    }
                }

                bool allowAcceptBuilder = true;

                if (foundVirtualEmployee)
                {
                    if (TimebarView.WarningVerification.WarnOnScheduleBuilderAcceptWithVirtualEmployees())
                    {
                        // Remove virtual employee

                        // Code adapted from configuration dialog employee grid removal code.
                        // We need a configuration updating event, since we are modifying the configurations
                        SchedulingData.Instance.FireConfigurationChangingEvent();
                        // Removal is wrapped in configuration changing/changed events so listeners
                        // refresh once around it. Server updates are suspended so these deletions
                        // are not recorded into the pending update.
                        ServerUpdateManager.SuspendServerUpdate();

                        foreach (ConfigurationData.tblEmployeeRow tblEmployee in
                            (ConfigurationData.tblEmployeeRow[])SchedulingData.Instance.ConfigurationData.tblEmployee.Select("IsRealEmployee = false"))
                        {
                            foreach (TimeEventData.tblPrimaryTimeEventRow tblPrimaryTimeEvent in (TimeEventData.tblPrimaryTimeEventRow[])
                                SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(
                                    string.Format("EmployeeID = '{0}'", tblEmployee.EmployeeID)))
                            {
                                // An added row is accepted first so that Delete followed by
                                // AcceptChanges removes it the same way as an existing row. Either
                                // way the event leaves the table with no pending change recorded.
                                if (tblPrimaryTimeEvent.RowState == System.Data.DataRowState.Added)
                                {
                                    tblPrimaryTimeEvent.AcceptChanges();
                                }
                                tblPrimaryTimeEvent.Delete();
                                tblPrimaryTimeEvent.AcceptChanges();
                            }
                            // The employee row is deleted without AcceptChanges, so unlike its
                            // time events it stays in the table as a pending deletion.
                            tblEmployee.Delete();
                        }

                        SchedulingData.Instance.FireConfigurationChangedEvent();
                        ServerUpdateManager.ResumeServerUpdate();
                    }
                    else
                    {
                        // Declining the removal leaves the buttons enabled and the form in
                        // accept/reject mode, so nothing is sent.
                        allowAcceptBuilder = false;
                    }
                }
                
                if (allowAcceptBuilder)
                {
                    // Re-enable main accept/reject buttons
                    setToolStripButtonsEnabled(false);

                    // Accept/reject mode ends before the pending update is sent.
                    SchedulingData.Instance.IsInAcceptRejectMode = false;
                    ServerUpdateManager.SendServerUpdate(true);
                }
            }
        }

        /// <summary>
        /// Discards a pending builder result: the form leaves accept/reject mode and the server
        /// update batch is cancelled. The configuration changing and changed events around the
        /// cancel let listeners refresh around the rollback.
        /// </summary>
        private void rejectScheduleToolStripButton_Click(object sender, EventArgs e)
        {
            // Re-enable main accept/reject buttons
            setToolStripButtonsEnabled(false);

            SchedulingData.Instance.IsInAcceptRejectMode = false;
            SchedulingData.Instance.FireConfigurationChangingEvent();
            ServerUpdateManager.CancelServerUpdate(false);
            SchedulingData.Instance.FireConfigurationChangedEvent();
        }
    }
}
