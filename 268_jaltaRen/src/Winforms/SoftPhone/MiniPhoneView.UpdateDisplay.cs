using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.ApplicationBlocks.UIProcess;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Toolkit.Proserv;
using jaltaRen.Common.WaveLib;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MiTAI;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForms.Wizards.Common;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.WinForms.SoftPhone
{
    public partial class MiniPhoneView : WindowsFormControlView
    {
        private void tmrRingPlay_Tick(object sender, EventArgs e)
        {
            try
            {
                m_ringWaveOut.Stop();

                bool bRing = false;

                if (this.SoftPhoneState != null && this.SoftPhoneState.IsSoftphone)
                {
                    if (this.SoftPhoneState.SoftphoneConnector != null && this.SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Ringing) < 0)
                    {
                        if (InvokeRequired)
                        {
                            Invoke((MethodInvoker)delegate() 
                            { 
                                frmPopup.CloseAllPopups(); 
                                tmrRingPlay.Enabled = false; 
                            });
                        }
                        else
                        {
                            frmPopup.CloseAllPopups();
                            tmrRingPlay.Enabled = false;
                        }
                    }
                    else
                    {
                        bRing = true;
                    }
                }
                else
                {
                    bRing = this.SoftPhoneState.EnableRingingDskPhone;
                }

                if (bRing)
                {
                    if (InvokeRequired)
                    {
                        Invoke((MethodInvoker)delegate() { m_ringWaveOut.Play(m_strRingSoundLocation, false); });
                    }
                    else
                    {
                        m_ringWaveOut.Play(m_strRingSoundLocation, false);
                    }
                }
            }
            catch (Exception ee)
            {
                Logger.Log(Level.Error, "MiniPhoneView::tmrRingPlay_Tick {0} {1}", ee.Message, ee.StackTrace);
            }
        }

        private void updateUI()
        {
            try
            {
                updatePhoneFunctionToolbar();
                updateInformationPanel();
                updateBtnAgentStateIcon();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "MiniPhoneView::updateUI {0} {1}", e.Message, e.StackTrace);
            }
        }

        private static void AppendExtensionInfo(StringBuilder strInfo, String strLine)
        {
            strInfo.AppendFormat(MyResources.LabelToolbarButtonLine, strLine);
            strInfo.Append(": ");
        }

        private void updateInformationPanel()
        {
            StringBuilder informationMessage = new StringBuilder();
            Boolean bSomethingToShow = false;
            String strReason = null;

            if (this.SoftPhoneState.IsSoftphone && !this.SoftPhoneState.SoftphoneConnector.IsConnected)
            {
                informationMessage.Append(MyResources.StatusOutOfService);
                informationMessage.AppendLine();
            }
            else if (this.SoftPhoneState.DeviceState != null)
            {
                foreach (LineState lineState in this.SoftPhoneState.DeviceState.LineStates.Values)
                {
                    Boolean bSkipRestStates = false;
                    switch (lineState.State)
                    {
                        case StateOfLine.Calling:
                            bSomethingToShow = true;
                            AppendExtensionInfo(informationMessage, lineState.Line);

                            informationMessage.Append(MyResources.StatusCalling);
                            informationMessage.AppendLine();

                            break;

                        case StateOfLine.CampedOn:
                            bSomethingToShow = true;
                            AppendExtensionInfo(informationMessage, lineState.Line);

                            if (lineState.CurrentParty != null)
                            {
                                informationMessage.AppendFormat(MyResources.StatusCampedOn, lineState.CurrentParty.Number);
                            }
                            else
                            {
                                informationMessage.AppendFormat(MyResources.StatusCampedOn, String.Empty);
                                Logger.Log(Level.Error, "lineState.CurrentParty is null.");
                            }

                            informationMessage.AppendLine();

                            break;

                        case StateOfLine.Dialing:
                            AppendExtensionInfo(informationMessage, lineState.Line);

                            informationMessage.Append(MyResources.StatusDialing);
                            informationMessage.AppendLine();

                            break;

                        case StateOfLine.Failed:
                            bSomethingToShow = true;
                            AppendExtensionInfo(informationMessage, lineState.Line);

                            strReason = getFailedReasonDescription(lineState.FailedCause);
                            Logger.Log(Level.Debug, "{0} - Received CallFailedEvent with Reason: {1}", this, lineState.FailedCause.ToString());

                            informationMessage.Append(strReason);
                            informationMessage.AppendLine();

                            if (this.SoftPhoneState != null && 
                                this.SoftPhoneState.SoftphoneConnector != null && 
                                this.SoftPhoneState.SoftphoneConnector.IsConnected &&
                                strReason != MyResources.FailedCauseBusy)
                            {
                                Logger.Log(Level.Error, "{0} - Received CallFailedEvent - ClearCall using MiAUDIO.", this);
                                this.SoftPhoneState.SoftphoneConnector.PressCancel();
                            }
                            else if (strReason != MyResources.FailedCauseBusy)
                            {
                                Logger.Log(Level.Error, "{0} - Received CallFailedEvent - ClearCall using MiTAI.", this);
                                this.SoftPhoneState.DeviceState.Controller.PerformHangup();
                            }

                            break;

                        case StateOfLine.Held:
                            bSomethingToShow = true;
                            AppendExtensionInfo(informationMessage, lineState.Line);

                            if (lineState.CurrentParty != null)
                            {
                                informationMessage.AppendFormat(MyResources.StatusHeld, lineState.CurrentParty.IsAConference ? MyResources.ConferenceLabel : lineState.CurrentParty.Number);
                            }
                            informationMessage.AppendLine();

                            break;

                        case StateOfLine.Holding:
                            bSomethingToShow = true;
                            AppendExtensionInfo(informationMessage, lineState.Line);

                            informationMessage.Append(MyResources.StatusHolding);
                            informationMessage.AppendLine();

                            break;

                        case StateOfLine.Idle:
                            if (lineState.m_parentDevice.WorkTimerActive)
                            {
                                AppendExtensionInfo(informationMessage, lineState.Line);

                                informationMessage.Append(MyResources.StatusWorkTimer);
                                informationMessage.AppendLine();
                            }
                            break;
                        case StateOfLine.InUse:
                            AppendExtensionInfo(informationMessage, lineState.Line);

                            informationMessage.Append(MyResources.StatusInUse);
                            informationMessage.AppendLine();

                            break;
                        case StateOfLine.Unavailable:
                            AppendExtensionInfo(informationMessage, lineState.Line);

                            informationMessage.Append(MyResources.FailedCauseNA);
                            informationMessage.AppendLine();
                            break;

                        case StateOfLine.OutOfService:
                            informationMessage.Remove(0, informationMessage.Length);
                            informationMessage.Append(MyResources.StatusOutOfService);
                            informationMessage.AppendLine();

                            bSkipRestStates = true;
                            break;

                        case StateOfLine.Ringing:
                            bSomethingToShow = true;
                            AppendExtensionInfo(informationMessage, lineState.Line);

                            informationMessage.Append(LineViewController.GetReceivedReasonDescription(lineState, this.SoftPhoneState));
                            informationMessage.AppendLine();

                            break;

                        case StateOfLine.Talking:
                            bSomethingToShow = true;
                            AppendExtensionInfo(informationMessage, lineState.Line);

                            informationMessage.Append(lineState.Controller.CanRetreive ? String.Format(MyResources.CampedOnPartyLabel, lineState.CampedOnParty.Name) : MyResources.StatusTalking);
                            informationMessage.AppendLine();
                            break;
                    }

                    if (bSkipRestStates)
                    {
                        break;
                    }
                }
            }

            if (m_conversationWin != null && !bSomethingToShow)
            {
                m_conversationWin.Close();
            }

            if (informationMessage.Length <= 0)
            {
                informationMessage.AppendLine(MyResources.LabelIdle);
            }

            if (!this.SoftPhoneState.IsSoftphone)
            {
                phoneLinesView1.SetDisplay(informationMessage.ToString());
            }
        }

        private void updateSoftphoneDisplay()
        {
            if (this.SoftPhoneState != null && this.SoftPhoneState.SoftphoneConnector != null)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(updateSoftphoneDisplay));
                    return;
                }

                if (this.SoftPhoneState.IsSoftphone)
                {
                    phoneLinesView1.SetDisplay(this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[0], this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[1]);
                }
                
                if (!this.SoftPhoneState.SoftphoneConnector.IsConnected && btnAgentActions.Enabled)
                {
                    phoneLinesView1.SetDisplay(this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[0], this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[1]);
                    
                    Logger.Log(Level.Debug, "MiniPhoneView::updateSoftphoneDisplay - Locking down SoftphoneToolbar - ePhoneState is NOT connected.");

                    EnableSoftphoneToolBar(false);
                }
                else if (m_bLogginPressed && !btnAgentActions.Enabled)
                {
                    phoneLinesView1.SetDisplay(MyResources.StatusLogginIn, String.Empty);
                }
                else if (m_bLogoutPressed && !btnAgentActions.Enabled)
                {
                    phoneLinesView1.SetDisplay(MyResources.StatusLogginOut, String.Empty);
                }
                else if (this.SoftPhoneState.SoftphoneConnector.IsConnected && btnAgentActions.Enabled)
                {
                    m_bLogginPressed = !btnAgentActions.Enabled;
                    m_bLogoutPressed = !btnAgentActions.Enabled;

                    bool workTimerIndicatior = false;

                    if (m_agentState.Path != Guid.Empty)
                    {
                        tblConfig_QueueRow thisRow = this.SoftPhoneState.GetQueueHelper().Data.tblConfig_Queue.FindByPkey(m_agentState.Path);
                        if (thisRow != null && this.SoftPhoneState.DeviceState != null)
                        {
                            if (thisRow.IsWrapUpTimeEnabled && this.SoftPhoneState.DeviceState.IsMKB && m_agentState.EventState == 10)
                            {
                                workTimerIndicatior = true;
                            }
                        }else{
                            Logger.Log(Level.Error, "MiniPhoneView::updateSoftphoneDisplay - Path on which agent resides not found.");
                        }
                    }

                    phoneLinesView1.SetDisplay(workTimerIndicatior ? MyResources.CCWorkTimerStatus : this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[0], this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[1]);
                }

                if (!this.SoftPhoneState.SoftphoneConnector.IsConnected)
			    {	
                    if (m_bLogginPressed)
                    {
                        phoneLinesView1.SetDisplay(MyResources.StatusLogginIn + "   [" + MyResources.StatusOutOfService + "]", String.Empty);
                    }
                    else if (m_bLogoutPressed)
                    {
                        phoneLinesView1.SetDisplay(MyResources.StatusLogginOut + "   [" + MyResources.StatusOutOfService + "]", String.Empty);
                    }
                    else
                    {
                        Logger.Log(Level.Debug, "MiniPhoneView::updateSoftphoneDisplay - Locking down SoftphoneToolbar - phone is OUT OF SERVICE.");

                        EnableSoftphoneToolBar(false);

                        phoneLinesView1.SetDisplay(MyResources.StatusOutOfService, String.Empty);
                    }
                }

                // Enable/Disable the dialbox.
                updateDialBoxDisplay();
            }
            else
            {
                Logger.Log(Level.Error, "MiniPhoneView::updateSoftphoneDisplay - Either SoftphoneState or SoftPhoneState.SoftphoneConnector is null");
            }
        }

        private void updateDialBoxDisplay()
        {
            if (this.SoftPhoneState != null)
            {
                if (this.SoftPhoneState.SoftphoneConnector != null)
                {
                    if (InvokeRequired)
                    {
                        Invoke((MethodInvoker)delegate()
                        {
                            phoneLinesView1.DialableNumber = (this.SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Talking) >= 0 ? this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[0].Trim() : String.Empty);
                        });
                    }
                    else
                    {
                        phoneLinesView1.DialableNumber = (this.SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Talking) >= 0 ? this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[0].Trim() : String.Empty);
                    }
                }
                else
                {
                    Logger.Log(Level.Error, "MiniPhoneView::updateDialBoxDisplay - SoftphoneState.SoftphoneConnector is null");
                }
            }
            else
            {
                Logger.Log(Level.Error, "MiniPhoneView::updateDialBoxDisplay - SoftphoneState is null");
            }
        }

        private static String getFailedReasonDescription(CallFailedCause failedCause)
        {
            String strResult = String.Empty;

            switch (failedCause)
            {
                case CallFailedCause.AllLinesBusy:
                case CallFailedCause.PrivateLine:
                case CallFailedCause.Busy:
                    strResult = MyResources.FailedCauseBusy;
                    break;
                case CallFailedCause.Blocked:
                    strResult = MyResources.FailedCauseDND;
                    break;
                case CallFailedCause.FacilityRejected:
                case CallFailedCause.DestinationUnavailable:
                case CallFailedCause.DestinationNotObtainable:
                    strResult = MyResources.FailedCauseNA;
                    break;
                case CallFailedCause.ErrorDetected:
                case CallFailedCause.Unknown:
                    strResult = MyResources.FailedCauseUnknown;
                    break;
                case CallFailedCause.InvalidAccountCode:
                    strResult = MyResources.FailedCauseAccountCode;
                    break;
                case CallFailedCause.NetworkCongestion:
                    strResult = MyResources.FailedCauseNetwork;
                    break;
                case CallFailedCause.NoAnswer:
                    strResult = MyResources.FailedCauseNoAnswer;
                    break;
                case CallFailedCause.INVALID_DESTINATION:
                    strResult = MyResources.FailedCauseInvalidNumber;
                    break;
            }

            return strResult;
        }

        private void updatePhoneFunctionToolbar()
        {
            Logger.Log(Level.Trace, "MiniPhoneView::updatePhoneFunctionToolbar - Loading phone function toolbar...");

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(updatePhoneFunctionToolbar));
            }
            else
            {
                lock (syncPhoneFunctionToolBarUpdate)
                {
                    try
                    {
                        if (this.SoftPhoneState != null && m_functionsToolbar != null && m_functionsToolbar.Count > 0 && this.SoftPhoneState.DeviceState != null)
                        {
                            foreach (KeyValuePair<PhoneButtonDefinition, List<ToolStripItem>> keyValuePair in m_functionsToolbar)
                            {
                                if (keyValuePair.Key != null && keyValuePair.Value.Count > 0)
                                {
                                    bool isAvailable = keyValuePair.Key.IsAvailable;
                                    bool alwaysVisible = keyValuePair.Key.AlwaysVisible;

                                    foreach (ToolStripItem currentButton in keyValuePair.Value)
                                    {
                                        if (alwaysVisible)
                                        {
                                            currentButton.Enabled = isAvailable;
                                            currentButton.Visible = true;
                                        }
                                        else
                                        {
                                            currentButton.Visible = isAvailable;
                                            currentButton.Enabled = true;
                                        }

                                        SolnoVanForm thisForm = null;

                                        if (Parent != null)
                                        {
                                            if (Parent is FloatSoftPhone)
                                            {
                                                thisForm = (Parent.Parent.Parent.Parent as SolnoVanForm);
                                            }
                                            else if (Parent is CommandBar)
                                            {
                                                thisForm = (Parent.Parent.Parent as SolnoVanForm);
                                            }
                                            else if (Parent is RibbonPanel)
                                            {
                                                thisForm = (((RibbonPanel)Parent).ParentForm as SolnoVanForm);
                                            }
                                        }

                                        if (thisForm != null)
                                        {
                                            if (keyValuePair.Key is HangupFunctionButtonDefinition && currentButton.Enabled)
                                            {
                                                thisForm.EnableSoftPhoneButton("hang up");
                                            }
                                            else if (keyValuePair.Key is HangupFunctionButtonDefinition && !currentButton.Enabled)
                                            {
                                                thisForm.DisableSoftPhoneButton("hang up");
                                            }
                                            if (keyValuePair.Key is AnswerFunctionButtonDefinition && currentButton.Enabled)
                                            {
                                                thisForm.ShowSoftPhoneTab();
                                                thisForm.EnableSoftPhoneButton("answer");
                                            }
                                            else if (keyValuePair.Key is AnswerFunctionButtonDefinition && !currentButton.Enabled)
                                            {
                                                thisForm.DisableSoftPhoneButton("answer");
                                            }
                                            if (keyValuePair.Key is CancelFunctionButtonDefinition && currentButton.Enabled)
                                            {
                                                thisForm.EnableSoftPhoneButton("cancel");
                                            }
                                            else if (keyValuePair.Key is CancelFunctionButtonDefinition && !currentButton.Enabled)
                                            {
                                                thisForm.DisableSoftPhoneButton("cancel");
                                            }
                                            if (keyValuePair.Key is HoldFunctionButtonDefinition)
                                            {
                                                if (currentButton.Enabled)
                                                {
                                                    thisForm.EnableSoftPhoneButton("hold");
                                                }
                                                else
                                                {
                                                    thisForm.DisableSoftPhoneButton("hold");
                                                }
                                            }
                                            if (keyValuePair.Key is DialPadFunctionButtonDefinition && currentButton.Enabled)
                                            {
                                                thisForm.EnableSoftPhoneButton("dial pad");
                                            }
                                            else if (keyValuePair.Key is DialPadFunctionButtonDefinition && !currentButton.Enabled)
                                            {
                                                thisForm.DisableSoftPhoneButton("dial pad");
                                            }
                                        }
                                    }
                                }
                            }

                            if (this.SoftPhoneState.IsSoftphone)
                            {
                                updateDialBoxDisplay();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.Error, "MiniPhoneView::updatePhoneFunctionToolbar {0} {1}", e.Message, e.StackTrace);
                    }
                }
            }

            Logger.Log(Level.Trace, "MiniPhoneView::updatePhoneFunctionToolbar - Finished Loading phone function toolbar...");
        }

        private void clearToolbarButtons()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(clearToolbarButtons));
                return;
            }

            for (int i = 0; i < this.phoneLinesView1.ButtonPanel.Controls.Count; i++)
            {
                var currentButton = (PhoneButton)this.phoneLinesView1.ButtonPanel.Controls[i];

                currentButton.DestroyButton();
            }

            this.phoneLinesView1.ButtonPanel.Controls.Clear();
        }

        private int createAndAddToolbarbutton(String strType, String strData)
        {
            int retVal = 0;

            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate()
                {
                    retVal = createAndAddToolbarbutton(strType, strData);
                });
            }
            else
            {
                try
                {
                    PhoneButtonDefinition phoneButtonDefinition = (PhoneButtonDefinition)Activator.CreateInstance(Type.GetType(strType), new Object[] { this.SoftPhoneState, strData });
                    phoneButtonDefinition.AlwaysVisible = true;

                    PhoneButton phoneButton = new PhoneButton(phoneButtonDefinition, this.SoftPhoneState.PhoneToolbarSize);
                        phoneButton.Margin = new Padding(0);

                    AddButtonToToolbar(phoneButton, phoneButton.Caption);

                    retVal = phoneButton.Width;
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "MiniPhoneView::createAndAddToolbarbutton {0} {1}", e.Message, e.StackTrace);
                }
            }
            return retVal;
        }

        private void AddButtonToToolbar(Control button, String caption)
        {
            String strMessage = "Adding the following Minet Toolbar button: ";

            try
            {
                int lineNumber;
                if (int.TryParse(caption, out lineNumber))
                {
                    strMessage = "Adding the following line appearance button: ";
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "MiniPhoneView::addButtonToToolbar {0} {1}", e.Message, e.StackTrace);
            }
            
            Logger.Log(Level.Trace, "MiniPhoneView::addButtonToToolbar {0}{1}", strMessage, caption);

            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    this.phoneLinesView1.ButtonPanel.Controls.Add(button);
                });

                return;
            }

            this.phoneLinesView1.ButtonPanel.Controls.Add(button);
        }

        private void clearFunctionsButtons()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(clearFunctionsButtons));

                return;
            }

            Logger.Log(Level.Trace, "MiniPhoneView::clearFunctionsButtons - Clearing softphone toolbar buttons...");

            // Dispose all the toolbar buttons before clearing it.
            foreach (PhoneButtonDefinition definition in m_functionsToolbar.Keys)
            { 
                definition.Dispose();
            }
   
            m_functionsToolbar.Clear();
            phoneFunctionsStrip.Items.Clear();

            phoneFunctionsStrip.Items.Add(btnAgentState);
            phoneFunctionsStrip.Items.Add(btnAgentActions);

            phoneTrayMenu.Items.Clear();
        }

        private void FlashBtnProc(ToolStripItem toolbarButton)
        {
            LineState line = this.SoftPhoneState.DeviceState.LineStates[this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key];
            while (!(line.IsClassificationCodeEntered) && (line.IsClassificationCodeRequired))
            {
                System.Threading.Thread.Sleep(1000);

                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate { toolbarButton.BackColor = Color.Red; });
                }
                else
                {
                    toolbarButton.BackColor = Color.Red;
                }

                System.Threading.Thread.Sleep(1000);

                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate { toolbarButton.BackColor = Color.Transparent; });
                }
                else
                {
                    toolbarButton.BackColor = Color.Transparent;
                }
            }
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { toolbarButton.BackColor = Color.Transparent; });
            }
            else
            {
                toolbarButton.BackColor = Color.Transparent;
            }
        }
    }
}
