using System;
using System.Windows.Forms;
using jaltaRen.Client.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// ViewController to aid with defining states and actions.
    /// </summary>
    public class LineViewController
    {
        #region Data Members

        LineState m_state;

        #endregion

        #region Events

        /// <summary>
        /// Raised when dialtone should be disabled until a call is established.
        /// </summary>
        /// <remarks>
        /// This event is raised when <see cref="PerformNewCall(string)"/> places a call. 
        /// This is primarily intended to enable ACD services to allow some processing before dial tone is heard by the caller.
        /// </remarks>
        public static event EventHandler DisableDialToneUntilCallEstablished;

        #endregion

        #region Constructor

        internal LineViewController(LineState state) 
        {
            m_state = state;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resolved on each access through the parent device, so it follows whatever device the
        /// parent currently monitors.
        /// </summary>
        internal MonitoredDevice phoneDevice
        {
            get
            {
                return m_state.m_parentDevice.MonitoredDevice;
            }
        }

        /// <summary>
        /// Gets whether a new call is possible.
        /// </summary>
        public bool CanNewCall { get { return m_state.State == StateOfLine.Idle || m_state.State == StateOfLine.Dialing;  } }
        /// <summary>
        /// Gets whether a pickup can be performed.
        /// </summary>
        public bool CanPickup { get { return CanNewCall; } }
        /// <summary>
        /// Gets whether an answer can be performed.
        /// </summary>
        /// <remarks>
        /// Disables answer while agent is hotdesking.
        /// </remarks>
        public bool CanAnswer { get { return m_state.State == StateOfLine.Ringing && !(phoneDevice.HotDeskUserType == HotDeskUserType.Visiting); } }
        /// <summary>
        /// Gets whether a campon can be performed.
        /// </summary>
        public bool CanCampOn { get { return m_state.State == StateOfLine.Failed && m_state.FailedCause == CallFailedCause.Busy; } }
        /// <summary>
        /// Gets whether a callback can be performed.
        /// </summary>
        public bool CanCallBack 
        { 
            get 
            {
                // Callback is offered on an outgoing Calling line that is not silently monitored.
                // It is also offered on one that failed for Busy or NoAnswer.
                return 
                    (m_state.State == StateOfLine.Calling && !m_state.IsSilentMonitoring) ||
                    (m_state.State == StateOfLine.Failed && (m_state.FailedCause == CallFailedCause.Busy || m_state.FailedCause == CallFailedCause.NoAnswer)); 
            } 
        }
        /// <summary>
        /// Gets whether a cancel can be performed.
        /// </summary>
        public bool CanCancel 
        { 
            get 
            { 
                // A pending help request can always be cancelled. Otherwise cancel needs a held
                // party, since it cancels a consultation leg, and an active or failed line.
                return m_state.IsRequestingHelp ||
                       (m_state.HeldParty != null && (m_state.State == StateOfLine.Dialing || m_state.State == StateOfLine.Calling || m_state.State == StateOfLine.Talking || m_state.State == StateOfLine.Failed)); 
            } 
        }
        /// <summary>
        /// Gets whether a conference can be performed.
        /// </summary>
        public bool CanConference 
        {
            get
            {
                // Silent monitoring alone allows conference. Otherwise the line must be Talking
                // with both a current and a held party, and at least one of the two must not
                // already be a conference.
                return  m_state.IsSilentMonitoring ||
                        (   m_state.State == StateOfLine.Talking && m_state.CurrentParty != null && m_state.HeldParty != null &&
                            (!m_state.HeldParty.IsAConference || !m_state.CurrentParty.IsAConference));
            }
        }
        /// <summary>
        /// Gets whether a consult call can be performed.
        /// </summary>
        public bool CanConsult { get { return m_state.State == StateOfLine.Talking && !m_state.IsSilentMonitoring && m_state.HeldParty == null; } }
        /// <summary>
        /// Gets whether annotating the call is possible.
        /// </summary>
        public bool CanAnnotate { get { return !m_state.IsOutboundCall && !m_state.IsTransferingOutboundCall && !m_state.IsSilentMonitoring; } }
        /// <summary>
        /// Gets whether a redirect can be performed.
        /// </summary>
        public bool CanForward
        {
            get
            {
                bool canForward = false;
                if (m_state.State == StateOfLine.Ringing)
                {
                    // Forwarding is allowed only for the listed received causes on a Ringing line.
                    // Any other cause, including help and recall calls, leaves it false.
                    switch (m_state.ReceivedCause)
                    {
                        case CallReceivedCause.ACDCallReceived:
                        case CallReceivedCause.DivertedAlwaysFrom:
                        case CallReceivedCause.DndDiversion:
                        case CallReceivedCause.SendAll:
                        case CallReceivedCause.HuntGroupBusySocMultiLine:
                        case CallReceivedCause.NewCall:
                        case CallReceivedCause.TransferredCall:
                        case CallReceivedCause.WaitingCallRinging:
                            canForward = true;
                            break;
                    }
                }

                return canForward;
            }
        }
        /// <summary>
        /// Gets whether a hangup can be performed.
        /// </summary>
        public bool CanHangup 
        { 
            get 
            { 
                // With a held party, hangup is allowed only while Talking. With none, it is
                // allowed in the listed active, held, camped and dialing states. In every case it
                // is refused for a visiting hot-desk user.
                return ((m_state.HeldParty != null && m_state.State == StateOfLine.Talking) ||
                        (m_state.HeldParty == null && (m_state.State == StateOfLine.Failed ||
                                                       m_state.State == StateOfLine.Talking ||
                                                       m_state.State == StateOfLine.Calling ||
                                                       m_state.State == StateOfLine.Held ||
                                                       m_state.State == StateOfLine.CampedOn ||
                                                       m_state.State == StateOfLine.InUse ||
                                                       m_state.State == StateOfLine.Dialing))) &&
                        !(phoneDevice.HotDeskUserType == HotDeskUserType.Visiting);      // Disables hangup while agent is hotdesking.
            } 
        }
        /// <summary>
        /// Gets whether a hold can be performed.
        /// </summary>
        public bool CanHold { get { return m_state.HeldParty == null && m_state.State == StateOfLine.Talking && !m_state.IsSilentMonitoring; } }
        /// <summary>
        /// Gets whether a retreive can be performed.
        /// </summary>
        public bool CanRetreive 
        { 
            get 
            {
                // The && binds tighter than ||. So Holding alone is enough, and Talking qualifies
                // only with a camped-on party.
                return m_state.State == StateOfLine.Holding ||
                       m_state.CampedOnParty != null && m_state.State == StateOfLine.Talking; 
            } 
        }
        /// <summary>
        /// Gets whether a split can be performed.
        /// </summary>
        public bool CanSplit
        {
            get
            {
                // A split is offered only on a Talking conference with no held party. A two-member
                // conference qualifies unless it was tone-initiated or tone3-initiated. A
                // three-member conference qualifies only when it was tone-initiated. Any other
                // member count never qualifies.
                return m_state.HeldParty == null && m_state.State == StateOfLine.Talking && 
                       m_state.CurrentParty != null && m_state.CurrentParty.IsAConference &&
                       (
                           (m_state.CurrentParty.ConferenceMembers.Count == 2 && m_state.ConferencedCause != CallConferencedCause.ToneInitiated && m_state.ConferencedCause != CallConferencedCause.Tone3Initiated) ||
                           (m_state.CurrentParty.ConferenceMembers.Count == 3 && m_state.ConferencedCause == CallConferencedCause.ToneInitiated)

                       );
            }
        }
        /// <summary>
        /// Gets whether a swap can be performed.
        /// </summary>
        public bool CanSwap { get { return m_state.State == StateOfLine.Talking && m_state.HeldParty != null && !m_state.HeldParty.ConfBug ; } }
        /// <summary>
        /// Gets whether a transfer can be performed.
        /// </summary>
        public bool CanTransfer 
        { 
            get
            {
                if (m_state.HeldParty != null)
                {
                    // A transfer needs a held party. The second leg must be Talking or Calling and
                    // not silently monitored, or Failed for Busy or NoAnswer, so a failed consult
                    // can still be transferred.
                    if ((m_state.State == StateOfLine.Talking && (!m_state.IsSilentMonitoring)) ||
                        (m_state.State == StateOfLine.Calling && (!m_state.IsSilentMonitoring )) ||
                        (m_state.State == StateOfLine.Failed && (m_state.FailedCause == CallFailedCause.Busy || m_state.FailedCause == CallFailedCause.NoAnswer)))
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Gets whether the account or class of service code can be set
        /// </summary>
        /// <remarks>
        /// Class of service codes are available during wrap-up time
        /// </remarks>
        public bool CanSetAccountOrClassificationCode { get { return (m_state.State == StateOfLine.Talking && !m_state.IsSilentMonitoring) || (m_state.IsWrapUpTimeEnabled); } }
        /// <summary>
        /// Gets whether an account code can be set.
        /// </summary>
        public bool CanSetAccountCode { get { return m_state.State == StateOfLine.Talking; } }
        /// <summary>
        /// Gets whether a request help can be performed.
        /// </summary>
        public bool CanRequestHelp
        {
            get
            {
                // Help can be requested only from a plain Talking call with no held party and no
                // silent monitoring.
                return m_state.State == StateOfLine.Talking && !m_state.IsSilentMonitoring && m_state.HeldParty == null;
            }
        }

        /// <summary>
        /// Gets the LineState instance associated with this LineViewController.
        /// </summary>
        public LineState LineState { get { return m_state; } }

        #endregion

        #region Methods
        
        /// <summary>
        /// Gets the reason of received description for a given <see cref="LineState"/> instance.
        /// </summary>
        /// <returns></returns>
        public static string GetReceivedReasonDescription(LineState state, SoftPhoneState phoneState)
        {
            string strReturn = string.Empty;

            try
            {
                // Any exception inside the switch is logged, and the method returns an empty
                // string instead of throwing. That also covers a null OriginalDestination or
                // CurrentParty in the cases that dereference them, and a queue key with no row. A
                // received cause not listed also yields an empty string.
                switch (state.ReceivedCause)
                {
                    case CallReceivedCause.ACDCallReceived:
                        {
                            // The queue name defaults to "???" when neither the original
                            // destination nor a queue lookup gives a name.
                            string strName = "???";

                            // A known original destination gives its DN directly. The queue table
                            // lookup is only reached when OriginalDestination is null.
                            if (state.OriginalDestination != null)
                                strName = state.OriginalDestination.Dn;
                            else
                            {
                                if (phoneState != null)
                                {
                                    QueueDataHelper helper = phoneState.GetQueueHelper();

                                    if (helper != null)
                                    {
                                        if (state != null && phoneState != null && state.OriginalDestination!=null)
                                        {
                                            Guid queuePKey = helper.getQueuePKey(phoneState.SoftPhoneNode, state.OriginalDestination.Dn, null);

                                            // Guid.Empty means no queue matched, so the default
                                            // name is kept.
                                            if (queuePKey != Guid.Empty)
                                            {
                                                strName = helper.Data.tblConfig_Queue.FindByPkey(queuePKey).Name;
                                            }
                                        }
                                    }
                                    else
                                        Logger.Log(Level.ERROR, "LineViewController::GetReceivedReasonDescription - queueData is null");
                                }
                                else
                                    Logger.Log(Level.ERROR, "LineViewController::GetReceivedReasonDescription - phoneState is null");
                            }

                            strReturn = string.Format(MyResources.ReceivedCauseACDCall,strName);
                        }
                        break;
                    case CallReceivedCause.ACDHelpCall:
                        strReturn = MyResources.ReceivedCauseACDHelp;
                        break;
                    case CallReceivedCause.CallbackMatured:
                        strReturn = MyResources.ReceivedCauseCallbackMatured;
                        break;
                    case CallReceivedCause.DivertedAlwaysFrom:
                    case CallReceivedCause.DndDiversion:
                    case CallReceivedCause.SendAll:
                    case CallReceivedCause.HuntGroupBusySocMultiLine:
                        strReturn = string.Format(MyResources.ReceivedCauseDiverted, state.OriginalDestination.Name);
                        break;
                    case CallReceivedCause.NewCall:
                        strReturn = string.Format(MyResources.ReceivedCauseNewCall, state.CurrentParty.Name, state.CurrentParty.Number);
                        break;
                    case CallReceivedCause.ONSCallOriginated:
                        strReturn = MyResources.ReceivedCauseONSCall;
                        break;
                    case CallReceivedCause.RecallHeldParty:
                        strReturn = MyResources.ReceivedCauseRecallHeld;
                        break;
                    case CallReceivedCause.TapCall:
                        strReturn = MyResources.ReceivedCauseTapCall;
                        break;
                    case CallReceivedCause.TransferRecallNoAnswer:
                    // Transferred and TransferRecall share the same description.
                    case CallReceivedCause.TransferRecallOnBusy: 
                        strReturn = MyResources.ReceivedCauseTransferRecall;
                        break;
                    case CallReceivedCause.TransferredCall:
                        strReturn = MyResources.ReceivedCauseTransferredCall;
                        break;
                    case CallReceivedCause.WaitingCallRinging:
                        strReturn = MyResources.ReceivedCauseWaitingCall;
                        break;
                }                                
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "LineViewController::GetReceivedReasonDescription {0}", e);
            }
            return strReturn;
        }

        /// <summary>
        /// Gets the reason of received description.
        /// </summary>
        /// <returns></returns>
        public string GetReceivedReasonDescription(SoftPhoneState phoneState)
        {
            return GetReceivedReasonDescription(m_state, phoneState);
        }

        /// <summary>
        /// Shows the contact selection form and performs a new call to the selected contact.
        /// </summary>
        /// <param name="state">Softphone state</param>
        public void PerformNewCall(SoftPhoneState state)
        {
            frmContactSelect f = new frmContactSelect(state);
            // The call is placed only when the dialog returns OK. Any other result places no call.
            if (f.ShowDialog() == DialogResult.OK)
            {
                PerformNewCall(f.SelectedContact);
            }

            f = null;
        }

        void processCallControlClientException(CallControlClientException cce, string strMethod)
        {
            Logger.Log(Level.ERROR, "CallControl exception, operation = {0} {1} {2}", strMethod, cce.Message, cce.StackTrace);
            // The MiTAI return code is shown by its enum name. A code with no matching enum member
            // gives a null name in the details text.
            ErrorForm.GetInstance().ShowErrorForm(MyResources.CallControlErrorMessage, string.Format(MyResources.CallControlErrorDetails, Enum.GetName(typeof(MITAI_RETURN_CODE), cce.MitaiReturnCode), strMethod), MyResources.TrayIconTitle);
        }

        /// <summary>
        /// Performs a place call request to a given number.
        /// </summary>
        /// <param name="strNumber"></param>
        public void PerformNewCall(string strNumber)
        {
            try
            {
                // to disable all audio until the first call information has been seen
                if (DisableDialToneUntilCallEstablished != null)
                    DisableDialToneUntilCallEstablished(this, new EventArgs());

                // The empty string is passed as MakeCall's third argument on every new call.
                phoneDevice.MakeCall(m_state.Line, strNumber, string.Empty);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "MakeCall");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformNewCall {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs an answer to a ringing offhook line.
        /// </summary>
        public void PerformAnswer()
        {
            try
            {
                phoneDevice.AnswerCall(m_state.Line, m_state.CurrentCallID);
                // OnAnswerInvoked is raised only after AnswerCall returns without throwing. A
                // failed answer raises nothing.
                m_state.m_parentDevice.OnAnswerInvoked(new DeviceState.LineEventArgs(m_state.Line));
            }
            catch (CallControlClientException cce)
            {
                // Return code 1241 is the one this branch logs as SXERR_NO_CALL_TO_ANSWER. It is
                // not shown to the agent. If the line already reached Talking, the answer is
                // treated as done and only logged. Otherwise the line is reset locally, because
                // nothing is left to answer.
                if (cce.MitaiReturnCode == 1241)
                {
                    if (m_state.State == StateOfLine.Talking)  // Ignore return code SXERR_NO_CALL_TO_ANSWER if the call has been connected
                        Logger.Log(Level.DEBUG, "LineViewController::PerformAnswer MITAI_RETURN_CODE=SXERR_NO_CALL_TO_ANSWER");
                    else	// If call is not connected, hangup the line
                    {
                        Logger.Log(Level.DEBUG, "LineViewController::PerformAnswer MITAI_RETURN_CODE=SXERR_NO_CALL_TO_ANSWER, calling hangupLine()");
                        hangupLine(true);
                    }
                }
                else
                {
                    processCallControlClientException(cce, "AnswerCall");
                }
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformAnswer {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs a campon on the ringing offhook line.
        /// </summary>
        public void PerformCampon()
        {
            try
            {
                phoneDevice.CamponCall(m_state.Line, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "Campon");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformCampon {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs a callback on the offhook line.
        /// </summary>
        public void PerformCallBack()
        {
            try
            {
                phoneDevice.SetCallMeBack(m_state.Line, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "SetCallMeBack");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformCallback {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs send callback message.
        /// </summary>
        public void PerformSendCallbackMsg()
        {
            try
            {
                phoneDevice.SendCallbackMessage(m_state.Line, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "SendCallBackMessage");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformCallback {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Runs a cancel command on the offhook line.
        /// </summary>
        public void PerformCancel()
        {
            try
            {
                // While a help request is pending, cancel only clears that local state and sends
                // nothing to call control. CanCancel allows this regardless of line state.
                if (m_state.IsRequestingHelp)
                {
                    m_state.ClearRequestHelpState();
                }
                else
                {
                    phoneDevice.CancelConsCall(m_state.Line, m_state.CurrentCallID);
                }
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "CancelConsCall");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformCancel {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs a conference in an offhook line.
        /// </summary>
        public void PerformConference() 
        {
            try
            {
                phoneDevice.ConferenceCall(m_state.Line, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "ConferenceCall");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformConference {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Shows the contact selection form and performs a consult transfer on the offhook line to the selected contact.
        /// </summary>
        /// <param name="state">Softphone state</param>
        public void PerformConsult(SoftPhoneState state)
        {
            frmContactSelect f = new frmContactSelect(state);
            // The consultation is placed only when the dialog returns OK.
            if (f.ShowDialog() == DialogResult.OK)
            {
                PerformConsult(f.SelectedContact);
            }

            f = null;
        }

        /// <summary>
        /// Performs a consult call on the given offhook line to the given number.
        /// </summary>
        /// <param name="strNumber"></param>
        public void PerformConsult(string strNumber)
        {
            try
            {
                phoneDevice.ConsultationCall(m_state.Line, strNumber, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "ConsultationCall");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformConsultation {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs a redirect on the offhook line to the given number.
        /// </summary>
        /// <param name="Destination"></param>
        public void PerformForward(string Destination)
        {
            try
            {
                phoneDevice.RedirectCall(m_state.Line, Destination, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "RedirectCall");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformForward {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs a hangup on the selected line.
        /// </summary>
        public void PerformHangup()
        {
            try
            {
                phoneDevice.ClearCall(m_state.Line, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                // These three return codes mean call control no longer knows the call. The line is
                // reset to Idle locally, held party included, instead of showing an error, so the
                // UI does not stay stuck on a call that is gone.
                switch ((MITAI_RETURN_CODE)cce.MitaiReturnCode)
                {
                    case MITAI_RETURN_CODE.SXERR_CALL_U_NOT_FOUND:
                    case MITAI_RETURN_CODE.SXERR_CALL_U_NOT_FOUND_FROM_LCALLREF:
                    case MITAI_RETURN_CODE.SXERR_INVALID_CALL_ID:
                        hangupLine(true);
                        break;
                    default:
                        processCallControlClientException(cce, "ClearCall");
                        break;
                }
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformHangup {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Resets the local line state to Idle without contacting call control. The camped-on
        /// party, current party, original destination, conference cause and start time are all
        /// cleared. The held party is cleared only when clearHeldParty is true.
        /// performLineStateChanged runs last, so listeners see the fields already cleared.
        /// </summary>
        private void hangupLine(bool clearHeldParty)
        {
            m_state.m_campedOnParty = null;
            m_state.ClearCurrentParty();
            
            if (clearHeldParty)
                m_state.ClearHeldParty();

            m_state.m_originalDestination = null;
            m_state.m_callConferencedCause = 0;
            m_state.m_startTime = DateTime.MinValue;
            // Raised after every field is reset, so handlers reading the state during the change
            // never see leftover call data.
            m_state.performLineStateChanged(StateOfLine.Idle);
        }

        /// <summary>
        /// performs hold on the selected offhook line.
        /// </summary>
        public void PerformHold()
        {
            try
            {
                phoneDevice.HoldCall(m_state.Line, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "HoldCall");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformHold {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs retreive on selected line. 
        /// </summary>
        public void PerformRetreive()
        {
            // Retrieve goes to the held call when a party is held or the line is Holding.
            // Otherwise a Talking line trades calls, which matches the camped-on case CanRetreive
            // allows. In any other state nothing is sent.
            if (m_state.HeldParty != null || m_state.State == StateOfLine.Holding)
            {
                try
                {
                    // Send retrieve to the line for the line being observed
                    phoneDevice.RetreiveCall(m_state.Line, null, m_state.CurrentCallID);
                }
                catch (CallControlClientException cce)
                {
                    processCallControlClientException(cce, "RetreiveCall");
                }
                catch (Exception x)
                {
                    Logger.Log(Level.ERROR, "LineViewController::PerformRetreive {0} {1}", x.Message, x.StackTrace);
                }
            }
            else if (m_state.State == StateOfLine.Talking)
            {
                try
                {
                    phoneDevice.TradeCall(m_state.Line);
                }
                catch (CallControlClientException cce)
                {
                    processCallControlClientException(cce, "TradeCall");
                }
                catch (Exception x)
                {
                    Logger.Log(Level.ERROR, "LineViewController::PerformRetreive - [Trade call] {0} {1}", x.Message, x.StackTrace);
                }
            }
        }

        /// <summary>
        /// Performs a conference split on the selected line.
        /// </summary>
        public void PerformSplit()
        {
            try
            {
                phoneDevice.SplitConferenceCall(m_state.Line, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "SplitConferenceCall");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "Conversation::PerformSplit {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs a swap line.
        /// </summary>
        public void PerformSwap()
        {
            try
            {
                phoneDevice.AlternateCall(m_state.Line, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "AlternateCall");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "Conversation::PerformSwap {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// performs a pickup on a given line and ringing number.
        /// </summary>
        /// <param name="strRingingNumber"></param>
        public void PerformPickup(string strRingingNumber)
        {
            try
            {
                phoneDevice.PickupCall(m_state.Line, strRingingNumber);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "PickupCall");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformPickup {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs a transfer on a given line.
        /// </summary>
        public void PerformTransfer()
        {
            try
            {
                // The transfer is issued as a ClearCall on the current call ID. CanTransfer only
                // allows it while a party is held, so there is a held leg on the line when this
                // runs.
                phoneDevice.ClearCall(m_state.Line, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                // Same handling as PerformHangup: a call that call control no longer knows resets
                // the line locally, and any other failure goes to the error form.
                switch ((MITAI_RETURN_CODE)cce.MitaiReturnCode)
                {
                    case MITAI_RETURN_CODE.SXERR_CALL_U_NOT_FOUND:
                    case MITAI_RETURN_CODE.SXERR_CALL_U_NOT_FOUND_FROM_LCALLREF:
                    case MITAI_RETURN_CODE.SXERR_INVALID_CALL_ID:
                        hangupLine(true);
                        break;
                    default:
                        processCallControlClientException(cce, "ClearCall");
                        break;
                }
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformTransfer {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs a blind transfer on a given line and given number.
        /// </summary>
        public void PerformBlindTransfer(string strNumber)
        {
            try
            {
                // The blind-transfer flag is set before the consultation call is placed. Any line
                // events the call produces can then be seen as part of a blind transfer. If
                // ConsultationCall throws, the flag has already been set.
                m_state.SetBlindTransferState();
                phoneDevice.ConsultationCall(m_state.Line, strNumber, m_state.CurrentCallID);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "ConsultationCall");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformBlindTransfer {0} {1}", x.Message, x.StackTrace);
            }
        }

        /// <summary>
        /// Performs a set account code operation
        /// </summary>
        public void PerformSetAccountCode(string strAcctCode)
        {
            try
            {
                // This passes the m_currentCallID field directly, where other actions use the
                // CurrentCallID property.
                phoneDevice.SetAccountCode(m_state.Line, strAcctCode, m_state.m_currentCallID);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "SetAccountCode");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformSetAccountCode {0} {1}", x.Message, x.StackTrace);
            }
        }
        
        
        /// <summary>
        /// Shows the contact selection form and performs a request help operation to the selected contact. 
        /// </summary>
        /// <param name="state">Softphone state</param>
        public void PerformRequestHelp(SoftPhoneState state)
        {
            frmContactSelect f = new frmContactSelect(state);
            // Help is requested only when the dialog returns OK.
            if (f.ShowDialog() == DialogResult.OK)
            {
                PerformRequestHelp(f.SelectedContact);
            }

            f = null;
        }

        /// <summary>
        /// Performs a request help on the offhook line to the given number.
        /// </summary>
        /// <param name="strNumber"></param>
        public void PerformRequestHelp(string strNumber)
        {
            try
            {
                // Request help is placed as a listen-in call to the chosen number. The
                // requesting-help state is cleared only after that call returns without throwing.
                phoneDevice.ListenInCall(m_state.Line, strNumber, m_state.CurrentCallID);
                m_state.ClearRequestHelpState();
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "ListenInCall");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformRequestHelp {0} {1}", x.Message, x.StackTrace);
            }
        }

        public void PerformSendDigits(string strDigits)
        {
            try
            {
                phoneDevice.SendDigits(m_state.Line, strDigits);
            }
            catch (CallControlClientException cce)
            {
                processCallControlClientException(cce, "SendDigits");
            }
            catch (Exception x)
            {
                Logger.Log(Level.ERROR, "LineViewController::PerformSendDigits {0} {1}", x.Message, x.StackTrace);
            }
        }

        #endregion
    }
}
