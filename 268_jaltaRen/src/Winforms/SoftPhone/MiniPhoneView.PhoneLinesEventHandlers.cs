/*
 * Handles the mini phone's user events and keeps its agent state button up to date. Key, soft-key
 * and digit requests go to the softphone connector only while it is connected; otherwise they are
 * logged or, for digits from the contact window, sent to the talking extension or appended to the
 * dial string. The conversation and contact windows open just below the control that asked for
 * them, or above it when there is no room below. The button's text and icon come from m_agentState
 * while m_agentPKey is set, and from the device's line states when it is empty. btnAgentState.Tag
 * caches the image index currently shown, and every button change is marshalled to the UI thread
 * with Invoke.
 */
namespace jaltaRen.WinForms.SoftPhone
{
    #region using...
    using jaltaRen.ApplicationBlockExtensions.UIProcess;
    using jaltaRen.Application.Data;
    using jaltaRen.Application.Data.Configuration;
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.Client.CallControl;
    using jaltaRen.Common.WaveLib;
    using jaltaRen.Configuration;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Interfaces.MiTAI;
    using jaltaRen.Realtime;
    using jaltaRen.WinForm_Applications.ClientShell.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Application = System.Windows.Forms.Application;
    using IXVIRA.Instruments.Common;
    using Xceed.Grid;
    using Syncfusion.Windows.Forms.Tools;
    #endregion

    public partial class MiniPhoneView : Microsoft.ApplicationBlocks.UIProcess.WindowsFormControlView
    {
        #region Event Handlers

        /// <summary>
        /// Presses the softphone Cancel key, unless the first line still needs a classification
        /// code that has not been entered. In that case the user is warned and nothing is sent. Any
        /// exception inside the try, including one from the line lookup, is only logged.
        /// </summary>
        private void phoneLinesView1_RequestCancel(object sender, EventArgs e)
        {
            if (this.SoftPhoneState.SoftphoneConnector != null && this.SoftPhoneState.SoftphoneConnector.IsConnected)
            {
                try
                {
                    // Only the monitored device's first line is checked, looked up by its key in
                    // the device's line-state collection.
                    LineState lineState = this.SoftPhoneState.DeviceState.LineStates[this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key];
                    if (lineState.IsClassificationCodeRequired && !lineState.IsClassificationCodeEntered)
                    {
                        MessageBox.Show(jaltaRen.WinForms.SoftPhone.MyResources.ClassisificationCodeRequiredMessage
                            , jaltaRen.WinForms.SoftPhone.MyResources.TrayIconTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    this.SoftPhoneState.SoftphoneConnector.PressCancel();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "MiniPhoneView::phoneLinesView1_RequestCancel {0} {1}", ex.Message, ex.StackTrace);
                }
            }
            else
            {
                Logger.Log(Level.Exception, "MiniPhoneView::phoneLinesView1_RequestCancel - not connected to softphone");
            }
        }

        /// <summary>
        /// Forwards a Message key press to the connected softphone and logs the request when no
        /// connector is connected.
        /// </summary>
        private void phoneLinesView1_RequestMessageFunction(object sender, EventArgs e)
        {
            if (this.SoftPhoneState.SoftphoneConnector != null && this.SoftPhoneState.SoftphoneConnector.IsConnected)
            {
                try
                {
                    this.SoftPhoneState.SoftphoneConnector.PressMessage();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "MiniPhoneView::phoneLinesView1_RequestMessageFunction {0} {1}", ex.Message, ex.StackTrace);
                }
            }
            else
            {
                Logger.Log(Level.Exception, "MiniPhoneView::phoneLinesView1_RequestMessageFunction - not connected to softphone");
            }
        }

        /// <summary>
        /// Passes the pressed soft button's index to the connector unchanged, so the view's button
        /// order must match the phone's soft-key order.
        /// </summary>
        private void phoneLinesView1_SoftButtonPressed(object sender, SoftButtonPressedEventArgs e)
        {
            if (this.SoftPhoneState.SoftphoneConnector != null && this.SoftPhoneState.SoftphoneConnector.IsConnected)
            {
                try
                {
                    this.SoftPhoneState.SoftphoneConnector.PressSoftKey(e.ButtonIndex);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "MiniPhoneView::phoneLinesView1_SoftButtonPressed {0} {1}", ex.Message, ex.StackTrace);
                }
            }
            else
            {
                Logger.Log(Level.Exception, "MiniPhoneView::phoneLinesView1_SoftButtonPressed - not connected to softphone");
            }
        }

        /// <summary>
        /// Sends a digit typed on the phone lines view to the softphone. When the connector is
        /// absent or disconnected the digit is dropped without a log entry.
        /// </summary>
        private void phoneLinesView1_DigitPressed(object sender, DialedDigitEventArgs e)
        {
            if (this.SoftPhoneState.SoftphoneConnector != null && this.SoftPhoneState.SoftphoneConnector.IsConnected)
            {
                try
                {
                    // The log text in the catch below uses the select_DigitDialed prefix, so
                    // failures from this handler and the contact window's digit handler look the
                    // same in the log.
                    this.SoftPhoneState.SoftphoneConnector.SendDigit(e.DialedDigit, true);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "MiniPhoneView::select_DigitDialed {0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Toggles the conversation window: it opens one when none is open and the lines allow it,
        /// and closes the open one otherwise.
        /// </summary>
        private void phoneLinesView1_RequestingConversationWindow(object sender, PointEventArgs e)
        {
            if (m_conversationWin == null)
            {
                if (canDisplayConversation())
                {
                    m_conversationWin = new frmConversation(this.SoftPhoneState);
                    // The FormClosed handler clears m_conversationWin; without it the next request
                    // would call Close on the old, already closed window.
                    m_conversationWin.FormClosed += m_conversationWin_FormClosed;

                    // The window is placed under the requesting control. For example, with Y =
                    // 900, a control height of 30, a window height of 200 and a screen bottom of
                    // 1080, 930 + 200 > 1080, so it moves above the control to Y = 700.
                    Point p = e.Coordinates;
                    p.Offset(0, e.Bounds.Height);
                    // This test uses the full screen bounds, while the contact window uses the
                    // working area, which leaves out the taskbar.
                    if (p.Y + m_conversationWin.Height > Screen.PrimaryScreen.Bounds.Bottom)
                    {
                        p = e.Coordinates;
                        p.Offset(0, -m_conversationWin.Height);
                    }
                    m_conversationWin.Location = p;
                    m_conversationWin.Show();
                }
            }
            else
            {
                // Closing raises FormClosed, which sets the field back to null so the next request
                // opens a fresh window.
                m_conversationWin.Close();
            }
        }

        /// <summary>
        /// Returns true as soon as any line is talking, alerting, dialing, calling, originated or
        /// awaiting confirmation. It returns false when DeviceState is null or no line is in such a
        /// state.
        /// </summary>
        private bool canDisplayConversation()
        {
            bool conversationStateFound = false;

            if (this.SoftPhoneState.DeviceState != null)
            {
                foreach (LineState state in this.SoftPhoneState.DeviceState.LineStates.Values)
                {
                    // A silent-monitoring line with no current party, or with a party that has no
                    // conference members, counts as disconnected. The break here leaves the whole
                    // foreach, so any later lines are not examined.
                    if (state.IsSilentMonitoring)
                    {
                        if (state.CurrentParty == null)
                        {
                            // No caller was dialed into so disconnected
                            break;
                        }
                        if (state.CurrentParty.ConferenceMembers.Count == 0)
                        {
                            // No party found on the other end so disconnected
                            break;
                        }
                    }

                    // A break inside the switch only leaves the switch, which is why the flag is
                    // checked below to stop the scan.
                    switch (state.State)
                    {
                        case StateOfLine.Talking:
                        case StateOfLine.AudibleAlerting:
                        case StateOfLine.Dialing:
                        case StateOfLine.Calling:
                        case StateOfLine.Originated:
                        case StateOfLine.Confirmation:
                            conversationStateFound = true;
                            break;
                        default:
                            break;
                    }
                    if (conversationStateFound)
                    {
                        break;
                    }
                }
            }

            return conversationStateFound;
        }

        private void m_conversationWin_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field lets phoneLinesView1_RequestingConversationWindow open a new
            // window on its next call.
            m_conversationWin = null;
        }

        private void configureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The configuration menu item opens the config menu through ShowConfigMenu.
            ShowConfigMenu();
        }

        /// <summary>
        /// Opens a new contact selection window each time; unlike the conversation window, it does
        /// not toggle. Nothing happens while DeviceState is null.
        /// </summary>
        private void phoneLinesView1_RequestingContactSelectWindow(object sender, PointEventArgs e)
        {
            if (this.SoftPhoneState.DeviceState != null)
            {
                frmContactSelect select = new frmContactSelect(this.SoftPhoneState);
                Point p = e.Coordinates;
                p.Offset(0, e.Bounds.Height);
                // Same placement rule as the conversation window, except the bottom limit is the
                // working area, so the window does not cover the taskbar.
                if (p.Y + select.Height > Screen.PrimaryScreen.WorkingArea.Bottom)
                {
                    p = e.Coordinates;
                    p.Offset(0, -select.Height);
                }
                select.Location = p;

                // The width is the space left from the window's left edge to this view's right
                // edge, capped at 300, and it only ever widens the window. For example, a view 500
                // wide at X = 100 with the window at X = 250 gives 350, which is capped to 300. A
                // window 260 wide is widened to 300; one 320 wide keeps its width.
                int width = base.Width - (select.Location.X - base.Location.X);
                width = (width < 300) ? width : 300;
                if (width > select.Width)
                {
                    select.Width = width;
                }
                // Removing each handler before adding it keeps it attached at most once to this
                // window.
                select.DigitDialed -= select_DigitDialed;
                select.DigitDialed += select_DigitDialed;

                select.DoDial -= select_DoDial;
                select.DoDial += select_DoDial;

                select.Show();
            }
        }

        /// <summary>
        /// Dials the contact chosen in the contact window. In softphone mode it asks the device
        /// controller for a new call and reports when no line is free. Otherwise it appends the
        /// contact to the dial string and requests a dial.
        /// </summary>
        private void select_DoDial(object sender, EventArgs e)
        {
            frmContactSelect select = (frmContactSelect)sender;
            string sel = select.SelectedContact;
            if (sel != string.Empty)
            {
                if (this.SoftPhoneState.IsSoftphone)
                {
                    // When m_deviceController is null, a softphone dial request does nothing and
                    // shows no message.
                    if (m_deviceController != null)
                    {
                        if (!m_deviceController.PerformNewCall(sel))
                        {
                            MessageBox.Show(jaltaRen.WinForms.SoftPhone.MyResources.ErrorNoLineForNewCall, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    phoneLinesView1.DialableNumber += sel;
                }
            }

            // Outside softphone mode a dial is requested whenever the dial string is not empty,
            // even if no contact was selected and the string held earlier digits.
            if (!this.SoftPhoneState.IsSoftphone
                && phoneLinesView1.DialableNumber != string.Empty)
            {
                requestDial(this, e);
            }
        }

        /// <summary>
        /// Requests a dial only when the dial string has something other than whitespace. It then
        /// calls the RequestingDial handler directly with a null sender and empty arguments.
        /// </summary>
        private void requestDial(object sender, EventArgs e)
        {
            if (phoneLinesView1.DialableNumber.Trim() != string.Empty)
            {
                phoneLinesView1_RequestingDial(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Routes a digit from the contact window. A connected softphone gets it and the method
        /// returns at once, so no local tone plays. Otherwise the digit goes as DTMF to the
        /// extension that is talking, or, when none is talking, it is appended to the dial string.
        /// </summary>
        private void select_DigitDialed(object sender, DialedDigitEventArgs e)
        {
            if (this.SoftPhoneState.SoftphoneConnector != null &&
                this.SoftPhoneState.SoftphoneConnector.IsConnected)
            {
                try
                {
                    this.SoftPhoneState.SoftphoneConnector.SendDigit(e.DialedDigit, true);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "MiniPhoneView::select_DigitDialed {0} {1}", ex.Message, ex.StackTrace);
                }
                return;
            }

            // GetExtensionInState's result is compared with string.Empty, so an empty string means
            // no extension is in the Talking state. m_deviceController is not null-checked on this
            // path.
            string extPartyInState = m_deviceController.GetExtensionInState(StateOfLine.Talking);
            if (extPartyInState != string.Empty)
            {
                try
                {
                    this.SoftPhoneState.DeviceState.MonitoredDevice.SendDigits(extPartyInState, e.DialedDigit);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "MiniPhoneView::select_DigitDialed {0} {1}", ex.Message, ex.StackTrace);
                }
            }
            else
            {
                phoneLinesView1.DialableNumber += e.DialedDigit;
            }

            // The local tone plays only when PlaySoundOnDigitDialed is set and a wave player
            // exists. The player is stopped before Play, so each new digit starts its own tone.
            if (this.SoftPhoneState.PlaySoundOnDigitDialed)
            {
                Stream dtmfAudio = DialPad.GetDTMFAudio(e.DialedDigit);
                if (m_dtmfWaveOut != null)
                {
                    try
                    {
                        m_dtmfWaveOut.Stop();
                        m_dtmfWaveOut.Play(dtmfAudio, false);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Exception, "MiniPhoneView::select_DigitDialed - Play DTMF Sound {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        #endregion

        #region Business Logic

        /// <summary>
        /// Calls CreateUpdateTimer first, then refreshes the button text before its icon. An
        /// exception from either refresh is logged and does not reach the caller.
        /// </summary>
        private void UpdateButtonState()
        {
            CreateUpdateTimer();
            try
            {
                setBtnAgentStateText();
                updateBtnAgentStateIcon();
            }
            catch (System.Exception e)
            {
                Logger.Log((object)this, e);
            }
        }

        /// <summary>
        /// Builds the button text from the agent's event state, but only when an agent key is set.
        /// State 0 shows the unknown-caller label, 1 shows logged out with its start time, 10 shows
        /// the work-timer countdown, and 2 to 12 show the state name with time in state. A
        /// FunctionToolbarSize of 0 puts the time on a second line; any other size joins the two
        /// with " - ".
        /// </summary>
        private void setBtnAgentStateText()
        {
            string strText;
            if (m_agentPKey != Guid.Empty)
            {
                strText = string.Empty;
                // States 0, 1 and 10 are handled before the 2 to 12 range, so 10 never reaches the
                // time-in-state branch.
                if (m_agentState.EventState == 0)
                {
                    strText = jaltaRen.WinForms.SoftPhone.MyResources.UnknownCallerLabel;
                }
                else if (m_agentState.EventState == 1)
                {
                    if (this.SoftPhoneState.FunctionToolbarSize == 0)
                    {
                        strText = jaltaRen.WinForms.SoftPhone.MyResources.LoggedOutStatus;
                        strText = strText + System.Environment.NewLine
                            + m_agentState.EventStartedAt.ToString("g");
                    }
                    else
                    {
                        strText = string.Format("{0} - {1}", jaltaRen.WinForms.SoftPhone.MyResources.LoggedOutStatus, m_agentState.EventStartedAt.ToString("g"));
                    }
                }
                else if (m_agentState.EventState == 10)
                {
                    // The countdown shows only while the expiry set by setWorktimerExpiryTime is
                    // still ahead. After it passes, strText stays empty and the button is blanked.
                    // This branch uses the two-line layout whatever the toolbar size.
                    if (m_WorkTimerExpiryTime > DateTime.Now)
                    {
                        TimeSpan remaining = m_WorkTimerExpiryTime - DateTime.Now;
                        strText = jaltaRen.WinForms.SoftPhone.MiniPhoneView.ACDStateResourcer.GetStateName(m_agentState.EventState);
                        // Convert.ToInt32 rounds to the nearest integer, so subtracting 0.5 yields
                        // the whole hours. For example, 1 h 45 m gives TotalHours 1.75, then 1.25,
                        // then 1, and the text is "1:45:00". Below one hour the hours part is left
                        // out, as in "45:00".
                        strText = strText + System.Environment.NewLine
                            + string.Format("{0}{1:00}:{2:00}", (remaining.TotalHours >= 1 ? Convert.ToInt32(remaining.TotalHours - 0.5).ToString() + ":" : ""), remaining.Minutes, remaining.Seconds);
                    }
                }
                else if (m_agentState.EventState >= 2
                    && m_agentState.EventState <= 12)
                {
                    // In States
                    TimeSpan time;
                    // Time in state comes from the configured agent-state row when one exists for
                    // the agent key. Otherwise it is the local time since EventStartedAt,
                    // corrected by m_clientServerTimeDiff.
                    jaltaRen.Application.Data.Configuration.ApplicationData.AgentStateRow stateRow = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().AgentState.FindByPkey(m_agentPKey);
                    if (stateRow != null)
                    {
                        time = jaltaRen.Application.Data.Configuration.ApplicationDataUtil.ExtractTimeInState(jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData(), stateRow);
                    }
                    else
                    {
                        time = DateTime.Now - m_agentState.EventStartedAt + m_clientServerTimeDiff;
                    }
                    if (this.SoftPhoneState.FunctionToolbarSize == 0)
                    {
                        strText = jaltaRen.WinForms.SoftPhone.MiniPhoneView.ACDStateResourcer.GetStateName(m_agentState.EventState);
                        strText = strText + System.Environment.NewLine
                            + string.Format("{0}{1:00}:{2:00}", (time.TotalHours >= 1 ? Convert.ToInt32(time.TotalHours - 0.5).ToString() + ":" : ""), time.Minutes, time.Seconds);
                    }
                    else
                    {
                        strText = string.Format("{0} - {1}", jaltaRen.WinForms.SoftPhone.MiniPhoneView.ACDStateResourcer.GetStateName(m_agentState.EventState),
                            string.Format("{0}{1:00}:{2:00}", (time.TotalHours >= 1 ? Convert.ToInt32(time.TotalHours - 0.5).ToString() + ":" : ""), time.Minutes, time.Seconds)
                            );

                    }
                }

                // For event states outside 0 to 12, the button text is left as it was.
                if (m_agentState.EventState >= 0
                    && m_agentState.EventState <= 12)
                {
                    if (this.InvokeRequired)
                    {
                        // The lambda captures strText, so the UI thread applies the text computed
                        // here.
                        this.Invoke((MethodInvoker)(() => btnAgentState.Text = strText));
                    }
                    else
                    {
                        btnAgentState.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the moment the wrap-up (work) timer ends. It works only once while
        /// m_WorkTimerExpiryTime is DateTime.MinValue; any other value makes it return at once. Any
        /// failure is logged and leaves the field at MinValue.
        /// </summary>
        private void setWorktimerExpiryTime()
        {
            if (m_WorkTimerExpiryTime != DateTime.MinValue)
            {
                return;
            }

            try
            {
                QueueDataHelper clientAppData = this.SoftPhoneState.GetQueueHelper();
                jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_QueueRow queueData = clientAppData.Data.tblConfig_Queue.FindByPkey(m_agentState.Path);
                AgentDataHelper agentData = this.SoftPhoneState.GetAgentDataAdapter();
                // The agent row's FKCOS selects the class-of-service row that holds the default
                // work-timer length.
                Guid cos = agentData.Data.tblConfig_Agent.FindByPkey(m_agentPKey).FKCOS;
                EnterpriseDataHelper entData = this.SoftPhoneState.GetEnterpriseData();
                ApplicationData.tblConfig_COSRow cosRow = entData.Data.tblConfig_COS.FindByPkey(cos);
                // Without a class of service there is no limit to use, so the expiry stays unset
                // and state 10 shows no countdown.
                if (cosRow == null)
                {
                    Logger.Log(Level.Exception, "MiniPhoneView::setWorktimerExpiryTime - Class of service not found: [{0}]", cos.ToString());
                    m_WorkTimerExpiryTime = DateTime.MinValue;
                    return;
                }

                int workTimerLimit = cosRow.WorkTimerSeconds;
                TimeSpan remaining;
                // A missing queue row is logged but not fatal; the class-of-service limit is used
                // instead.
                if (queueData == null)
                {
                    Logger.Log(Level.Exception, "MiniPhoneView::setWorktimerExpiryTime - Queue data does not exist for path: [{0}]", m_agentState.Path);
                    remaining = TimeSpan.FromSeconds(workTimerLimit);
                }
                else
                {
                    bool isWrapUpOverrideEnabled = queueData.IsWrapUpTimeEnabled;
                    // The queue's wrap-up value replaces the class-of-service limit only when its
                    // override is enabled and the value is shorter. For example, a limit of 120 s
                    // with an enabled queue value of 60 gives 60 s; a queue value of 180 gives 120
                    // s.
                    if (queueData.WrapUpTimerValue < workTimerLimit
                        && isWrapUpOverrideEnabled)
                    {
                        remaining = TimeSpan.FromSeconds(queueData.WrapUpTimerValue);
                    }
                    else
                    {
                        remaining = TimeSpan.FromSeconds(workTimerLimit);
                    }
                }
                m_WorkTimerExpiryTime = DateTime.Now + remaining;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Exception, "MiniPhoneView::setWorktimerExpiryTime - Failed to retrieve and set worktimer durations {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Loads the WebPopRequires setting into m_requiredFieldsForScreenpop. Names may be
        /// separated by commas, pipes or spaces, and empty entries are dropped, so "a,b| c" becomes
        /// a, b and c. Afterwards the field is never null.
        /// </summary>
        private void LoadConfigRequiredFieldsForScreenpop()
        {
            try
            {
                var requiredFields = Settings.Default.WebPopRequires;
                // An empty setting does not touch the field, so any earlier list stays; the local
                // is set to empty only for the log line below.
                if (string.IsNullOrEmpty(requiredFields))
                {
                    requiredFields = string.Empty;
                }
                else
                {
                    m_requiredFieldsForScreenpop = requiredFields.Split(new[] { ',', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                }
                Logger.Log(Level.Info, "MiniPhoneView::LoadConfigRequiredFieldsForScreenpop - Successfully loaded softphone/PSM screenpop config app settings - WebPopRequires: [{0}]"
                    , requiredFields);
            }
            catch
            {
                Logger.Log(Level.Exception, "MiniPhoneView::LoadConfigRequiredFieldsForScreenpop - Failed to read the softphone/PSM screenpop config app settings - WebPopRequires");
            }
            finally
            {
                // Runs even when reading the setting throws, so callers always get an array, empty
                // when nothing was loaded.
                if (m_requiredFieldsForScreenpop == null)
                {
                    m_requiredFieldsForScreenpop = new string[] { };
                }
            }
        }

        /// <summary>
        /// Writes a line-based status and an optional duration onto the agent button. The duration
        /// is added only when no agent key is set and some line has a start time. The layout
        /// follows FunctionToolbarSize as in setBtnAgentStateText.
        /// </summary>
        private void updateAgentButtonTextState(string state)
        {
            // Add the time in state
            string timeString = string.Empty;

            if (m_agentPKey == Guid.Empty
                && this.SoftPhoneState.DeviceState != null
                && this.SoftPhoneState.DeviceState.LineStates != null
                && this.SoftPhoneState.DeviceState.LineStates.Values.Count > 0)
            {
                // Only the first line with a start time is used, taken in the order the line-state
                // collection enumerates its values.
                foreach (LineState lineState in this.SoftPhoneState.DeviceState.LineStates.Values.Where<LineState>(aLineState => aLineState.StartTime != DateTime.MinValue))
                {
                    TimeSpan time = DateTime.Now - lineState.StartTime;
                    // A start time later than the local clock would give a negative span, so it is
                    // shown as 00:00.
                    if (time < TimeSpan.Zero)
                    {
                        time = TimeSpan.Zero;
                    }
                    timeString = string.Format("{0}{1:00}:{2:00}", (time.TotalHours >= 1 ? Convert.ToInt32(time.TotalHours - 0.5).ToString() + ":" : ""), time.Minutes, time.Seconds);
                    break;
                }
            }

            StringBuilder sb = new StringBuilder();
            if (this.SoftPhoneState.FunctionToolbarSize == 0)
            {
                sb.Append(state);
                if (timeString != string.Empty)
                {
                    sb.Append(System.Environment.NewLine).Append(timeString);
                }
            }
            else
            {
                if (timeString != string.Empty)
                {
                    timeString = " - " + timeString;
                }
                sb.Append(string.Format("{0}{1}", state, timeString));
            }

            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => btnAgentState.Text = sb.ToString()));
            }
            else
            {
                btnAgentState.Text = sb.ToString();
            }
        }

        /// <summary>
        /// Shows the state image on the agent button, running itself again on the UI thread when
        /// called from another thread. The image index equals eventState, except that state 2 shows
        /// image 13 while the agent is not present in a group, so each image list needs at least 14
        /// images.
        /// </summary>
        private void setBtnStateIcon(int eventState, bool forceRefresh)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => setBtnStateIcon(eventState, forceRefresh)));
            }
            else
            {
                // -1 matches no image index, so the first call after a reset always sets an image.
                if (btnAgentState.Tag == null)
                {
                    btnAgentState.Tag = -1;
                }
                // By checking eventState, we are not forced to update graphic every time
                // By checking btnAgentState tag, we are forced to update graphic in case user resets the image
                if (eventState == 2
                    && !this.isAgtPresentInGroup)
                {
                    // In this branch forceRefresh is ignored; the image is replaced only when 13
                    // is not already cached in the Tag.
                    if ((int)btnAgentState.Tag != 13)
                    {
                        // FunctionToolbarSize 0 selects the large image list and any other size
                        // the small one; the image key doubles as the accessible description.
                        ImageList currentImgList = this.SoftPhoneState.FunctionToolbarSize == 0 ? stateImageList : stateImageListSmall;
                        btnAgentState.Image = currentImgList.Images[13];
                        btnAgentState.AccessibleDescription = currentImgList.Images.Keys[13];
                        btnAgentState.Tag = 13;
                    }
                }
                else if (forceRefresh || (int)btnAgentState.Tag != eventState)
                {
                    ImageList currentImgList = this.SoftPhoneState.FunctionToolbarSize == 0 ? stateImageList : stateImageListSmall;
                    btnAgentState.Image = currentImgList.Images[eventState];
                    btnAgentState.AccessibleDescription = currentImgList.Images.Keys[eventState];
                    btnAgentState.Tag = eventState;
                    Logger.Log(Level.Info, "MiniPhoneView::setBtnStateIcon - eventState = {0}, btnAgentState.Tag = {1}, btnAgentState.Image = {2}"
                        , eventState, btnAgentState.Tag, currentImgList.Images.Keys[eventState]);
                }
            }
        }

        /// <summary>
        /// Refreshes the icon without forcing, so an unchanged state does not reload the image.
        /// </summary>
        private void updateBtnAgentStateIcon()
        {
            updateBtnAgentStateIcon(false);
        }

        /// <summary>
        /// Picks the state icon. With an agent key, the agent's event state is used, and states
        /// outside 0 to 12 fall back to 0; the text is left to setBtnAgentStateText. Without a key,
        /// the lines decide both icon and text. If no line qualifies, it shows 9 when the device is
        /// in do-not-disturb with an ACD agent, or else logged out (1).
        /// </summary>
        private void updateBtnAgentStateIcon(bool forceRefresh)
        {
            if (m_agentPKey != Guid.Empty)
            {
                if (m_agentState.EventState >= 0
                    && m_agentState.EventState <= 12)
                {
                    setBtnStateIcon(m_agentState.EventState, forceRefresh);
                }
                else
                {
                    setBtnStateIcon(0, forceRefresh);
                }
                return;
            }

            bool agentFound = false;
            bool extFound = false;
            // When DeviceState is null no line is examined, and the fallback below shows logged
            // out.
            if (this.SoftPhoneState.DeviceState != null)
            {
                agentFound = this.SoftPhoneState.DeviceState.IsDND
                    && !string.IsNullOrEmpty(this.SoftPhoneState.DeviceState.ACDAgent);

                // A talking extension takes priority over every other line state.
                // m_deviceController is used here without a null check.
                string extNumInState = m_deviceController.GetExtensionInState(StateOfLine.Talking);
                if (extNumInState != string.Empty)
                {
                    setBtnStateIcon(5, forceRefresh);
                    updateAgentButtonTextState(jaltaRen.WinForms.SoftPhone.MyResources.StatusTalking);
                    extFound = true;
                }
                else
                {
                    foreach (LineState lineState in this.SoftPhoneState.DeviceState.LineStates.Values)
                    {
                        switch (lineState.State)
                        {
                            case StateOfLine.Calling:
                                setBtnStateIcon(5, forceRefresh);
                                updateAgentButtonTextState(jaltaRen.WinForms.SoftPhone.MyResources.StatusCalling);
                                extFound = true;
                                break;
                            case StateOfLine.CampedOn:
                                setBtnStateIcon(5, forceRefresh);
                                updateAgentButtonTextState(jaltaRen.WinForms.SoftPhone.MyResources.CampedOnState);
                                extFound = true;
                                break;
                            case StateOfLine.Dialing:
                                setBtnStateIcon(5, forceRefresh);
                                updateAgentButtonTextState(jaltaRen.WinForms.SoftPhone.MyResources.StatusDialing);
                                extFound = true;
                                break;
                            case StateOfLine.Held:
                                setBtnStateIcon(5, forceRefresh);
                                updateAgentButtonTextState(jaltaRen.WinForms.SoftPhone.MyResources.HeldState);
                                extFound = true;
                                break;
                            case StateOfLine.Holding:
                                setBtnStateIcon(6, forceRefresh);
                                updateAgentButtonTextState(MiniPhoneView.ACDStateResourcer.GetStateName(6));
                                extFound = true;
                                break;
                            // Ringing normally shows state 12. In softphone mode, a connector that
                            // reports no line with a ringing lamp changes it to 1 and clears
                            // extFound, so the scan goes on to the next line.
                            case StateOfLine.Ringing:
                                int lineStateValue = 12;
                                extFound = true;
                                if (this.SoftPhoneState != null && this.SoftPhoneState.IsSoftphone)
                                {
                                    if (this.SoftPhoneState.SoftphoneConnector != null)
                                    {
                                        if (this.SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Ringing) < 0)
                                        {
                                            lineStateValue = 1;
                                            extFound = false;
                                        }
                                    }
                                }
                                setBtnStateIcon(lineStateValue, forceRefresh);
                                updateAgentButtonTextState(jaltaRen.WinForms.SoftPhone.MiniPhoneView.ACDStateResourcer.GetStateName(lineStateValue));
                                break;
                            // Clearing extFound lets a later line in the loop, or the fallback
                            // after it, decide the icon.
                            default:
                                extFound = false;
                                break;
                        }
                        // The first line that sets icon and text ends the scan, so earlier lines
                        // in the enumeration win.
                        if (extFound) { break; }
                    }
                }
            }
            if (!extFound)
            {
                setBtnStateIcon(agentFound ? 9 : 1, forceRefresh);
                updateAgentButtonTextState(agentFound ? jaltaRen.WinForms.SoftPhone.MiniPhoneView.ACDStateResourcer.GetStateName(9) : jaltaRen.WinForms.SoftPhone.MyResources.LoggedOutStatus);
            }
        }

        /// <summary>
        /// Cancels the agent's work timer from the menu. When a classification code is required, it
        /// must have been entered first, or the user is warned and nothing is sent. When no code is
        /// required, the first line's key must also be non-empty. A missing agent key only produces
        /// a log entry.
        /// </summary>
        private void mnuCancelWorkTimer_Click(object sender, EventArgs e)
        {
            LineState lineState = this.SoftPhoneState.DeviceState.LineStates[this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key];
            if (lineState.IsClassificationCodeRequired)
            {
                if (lineState.IsClassificationCodeEntered)
                {
                    if (m_agentPKey != Guid.Empty)
                    {
                        // The cancel request goes to the device control client for the logged-in
                        // employee ID, not for the agent key checked above.
                        RealTimeFactory.GetDeviceControlClient().EmployeeCancelWorkTimer(this.SoftPhoneController.LoggedInEmployeeID);
                    }
                    else
                    {
                        Logger.Log(Level.Exception, "MiniPhoneView::mnuCancelWorkTimer_Click - ClassificationCode Entered but failed to cancel work timer: m_agentPKey is empty");
                    }
                }
                else
                {
                    MessageBox.Show(jaltaRen.WinForms.SoftPhone.MyResources.ClassisificationCodeRequiredMessage
                            , jaltaRen.WinForms.SoftPhone.MyResources.TrayIconTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            else
            {
                string extDN = this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key;
                if (m_agentPKey != Guid.Empty)
                {
                    if (extDN != string.Empty)
                    {
                        RealTimeFactory.GetDeviceControlClient().EmployeeCancelWorkTimer(this.SoftPhoneController.LoggedInEmployeeID);
                    }
                    else
                    {
                        Logger.Log(Level.Exception, "MiniPhoneView::mnuCancelWorkTimer_Click - ClassificationCode not required but failed to cancel work timer: extDN is empty");
                    }
                }
                else
                {
                    Logger.Log(Level.Exception, "MiniPhoneView::mnuCancelWorkTimer_Click - ClassificationCode not required but failed to cancel work timer: m_agentPKey is empty");
                }
            }
        }

        #endregion Business Logic

        #region Extensibility

        /// <summary>
        /// Passes the opening context menu to the shared ContextFunctionalityProvider event. The
        /// strip passed is null if the sender is not a ContextMenuStrip.
        /// </summary>
        void phoneContextMenu_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip stripToFill = sender as ContextMenuStrip;
            ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, stripToFill);
        }

        /// <summary>
        /// Stops the tray menu from opening while any line reports OutOfService.
        /// </summary>
        void phoneTrayMenu_Opening(object sender, CancelEventArgs e)
        {
            if (this.SoftPhoneState.DeviceState.LineStates.Values.Any(state => state.State == StateOfLine.OutOfService))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Selects the window that hosts this view when the mouse moves over the function strip,
        /// unless a popup is showing. When the form sits in a Syncfusion docking wrapper or dock
        /// host, the outer container is selected first and the direct parent last, so the parent
        /// ends up selected.
        /// </summary>
        private void phoneFunctionsStrip_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.ParentForm != null)
            {
                if (!this.ParentForm.IsDisposed)
                {
                    if (!frmPopup.PopupDisplayed())
                    {
                        if (this.ParentForm.Parent is Syncfusion.Windows.Forms.Tools.DockingWrapperForm)
                        {
                            this.ParentForm.Parent.Parent.Select();
                            this.ParentForm.Parent.Select();
                        }
                        else if (this.ParentForm.Parent is Syncfusion.Windows.Forms.Tools.DockHost)
                        {
                            this.ParentForm.Parent.Parent.Select();
                            this.ParentForm.Parent.Select();
                        }
                        else
                        {
                            this.ParentForm.Select();
                        }
                    }
                }
                else
                {
                    this.Parent.Select();
                }
            }
        }

        /// <summary>
        /// Attaches the hover and click activation to every item added to the strip, so items added
        /// later at run time behave like the strip itself.
        /// </summary>
        private void phoneFunctionsStrip_ItemAdded(object sender, ToolStripItemEventArgs e)
        {
            e.Item.MouseMove += phoneFunctionsStrip_MouseMove;
            e.Item.Click += Item_Click;
        }

        /// <summary>
        /// Same activation as phoneFunctionsStrip_MouseMove, run when a strip item is clicked, so
        /// clicking a button also brings the hosting window forward.
        /// </summary>
        void Item_Click(object sender, EventArgs e)
        {
            if (this.ParentForm != null)
            {
                if (!this.ParentForm.IsDisposed)
                {
                    if (!frmPopup.PopupDisplayed())
                    {
                        if (this.ParentForm.Parent is Syncfusion.Windows.Forms.Tools.DockingWrapperForm)
                        {
                            this.ParentForm.Parent.Parent.Select();
                            this.ParentForm.Parent.Select();
                        }
                        else if (this.ParentForm.Parent is Syncfusion.Windows.Forms.Tools.DockHost)
                        {
                            this.ParentForm.Parent.Parent.Select();
                            this.ParentForm.Parent.Select();
                        }
                        else
                        {
                            this.ParentForm.Select();
                        }
                    }
                }
                else
                {
                    this.Parent.Select();
                }
            }
        }

        /// <summary>
        /// Subscribes to dock state changes only when the direct parent is a Syncfusion CommandBar;
        /// any other host is logged as an error and tooltips are never switched.
        /// </summary>
        void MiniPhoneView_Load(object sender, EventArgs e)
        {
            if (this.Parent is Syncfusion.Windows.Forms.Tools.CommandBar)
            {
                ((CommandBar)this.Parent).CommandBarStateChanged += bar_CommandBarStateChanged;
            }
            else
            {
                Logger.Log(Level.Error, "MiniPhoneView_Load - this.Parent is not a syncfusion command bar");
            }
        }

        void bar_CommandBarStateChanged(object sender, EventArgs e)
        {
            // Item tooltips are turned off while the command bar floats and turned back on when it
            // docks in any other state.
            phoneFunctionsStrip.ShowItemToolTips = !(((CommandBar)sender).DockState == Syncfusion.Windows.Forms.Tools.CommandBarDockState.Floating);
        }

        /// <summary>
        /// Returns the Reporting value of the agent row for m_agentPKey. It returns an empty string
        /// when the state, agent adapter or its data is null, logging which one was missing.
        /// </summary>
        private string GetAgentReportingDN()
        {
            string aReportingDN = string.Empty;
            if (this.SoftPhoneState != null
                && this.SoftPhoneState.GetAgentDataAdapter() != null
                && this.SoftPhoneState.GetAgentDataAdapter().Data != null)
            {
                jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AgentRow stateRow
                    = this.SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.FindByPkey(this.m_agentPKey);
                aReportingDN = stateRow.Reporting;
            }
            else if (this.SoftPhoneState == null)
            {
                Logger.Log(Level.Exception, "SoftPhoneState is null.");
            }
            else if (this.SoftPhoneState.GetAgentDataAdapter() == null)
            {
                Logger.Log(Level.Exception, "SoftPhoneState.GetAgentDataAdapter() is null.");
            }
            else if (this.SoftPhoneState.GetAgentDataAdapter().Data == null)
            {
                Logger.Log(Level.Exception, "SoftPhoneState.GetAgentDataAdapter().Data is null.");
            }
            return aReportingDN;
        }

        /// <summary>
        /// Opens the join/leave agent group dialog for the current agent key. A call-control
        /// failure is reported with the name of its MiTAI return code; any other exception is only
        /// logged.
        /// </summary>
        private void mnuJoinLeaveAgentGroup_Click(object sender, EventArgs e)
        {
            try
            {
                ShowJoinLeaveDialog(m_agentPKey);
            }
            catch (CallControlClientException ccex)
            {
                PostErrorMessage("Agent", "JoinLeaveAgentGroup", ((MITAI_RETURN_CODE)ccex.MitaiReturnCode).ToString());
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        #endregion
    }
}
