/*
 * Treats a soft phone device as one unit made of several lines. The constructor copies each line's
 * controller into a list and records each extension's index in that list. The Can* properties are
 * true when at least one line reports the capability. Most Perform* methods find the first line in
 * list order whose matching flag is set, hand it the request, and log a message when no line
 * qualifies. PerformNewCall, PerformSendDigits and GetExtensionInState choose a line by its
 * LineState instead of a capability flag. Because every search walks the list from the front, the
 * constructor's insertion order decides which line acts when several lines qualify.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
    public class DeviceViewController
    {
        //
        // Accessor to the lines.  The methods below iterate through the lines to find the first line that can complete the requested action.
        //
        private List<LineViewController> m_lines;
        /// <summary>
        /// Maps each line's extension (LineState.Line) to its position in m_lines, so the indexer
        /// can reach a controller without scanning the list.
        /// </summary>
        private Dictionary<string, int> m_lineLookup;
        /// <summary>
        /// Builds both collections in a single pass, so the list order follows the enumeration
        /// order of state.LineStates.Values. If two LineStates share the same Line string,
        /// Dictionary.Add throws and construction fails.
        /// </summary>
        internal DeviceViewController(DeviceState state)
        {
            // The list capacity is preset to the number of lines because exactly one controller is
            // added per LineState.
            m_lines = new List<LineViewController>(state.LineStates.Count);
            m_lineLookup = new Dictionary<string, int>();
            // nLine stays equal to the index the controller has just received in m_lines, because
            // the list add and the dictionary add happen in the same iteration.
            int nLine = 0;
            foreach (LineState line in state.LineStates.Values)
            {
                m_lines.Add(line.Controller);
                m_lineLookup.Add(line.Line, nLine);
                ++nLine;
            }
        }

        /// <summary>
        /// Returns null for an extension that is not registered instead of throwing, so callers
        /// must check the result. A null extension makes Dictionary.ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public LineViewController this[string extension]
        {
            get
            {
                LineViewController lvc = null;
                if (m_lineLookup.ContainsKey(extension) == true)
                {
                    lvc = m_lines[m_lineLookup[extension]];
                }
                return lvc;
            }
        }

        /// <summary>
        /// True as soon as one line's CanNewCall is set, and false for a device with no lines.
        /// PerformNewCall chooses its line by help-request flag and line state, not by this flag.
        /// </summary>
        public bool CanMakeNewCall
        { 
            get
            {
                return m_lines.Find(delegate(LineViewController line){
                    return line.CanNewCall;
                }) != null ? true : false; 
            }
        }

        /// <summary>
        /// Each Can* property below follows the same pattern: List.Find returns the first matching
        /// controller or null, and the comparison turns that into a bool.
        /// </summary>
        public bool CanPickup
        { 
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanPickup;
                }) != null ? true : false;
            }
        }

        /// <summary>
        /// Answers whether any line can answer. PerformAnswer uses the same flag to choose the line
        /// that will answer.
        /// </summary>
        public bool CanAnswer
        {
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanAnswer;
                }) != null ? true : false; 
            }
        }

        public bool CanCampOn
        {
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanCampOn;
                }) != null ? true : false;
            }
        }

        public bool CanCallBack
        { 
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanCallBack;
                }) != null ? true : false;
            }
        }

        public bool CanCancel
        { 
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanCancel;
                }) != null ? true : false; 
            }
        }

        /// <summary>
        /// Reports conference availability for the device as a whole. It does not say which line
        /// would perform the conference.
        /// </summary>
        public bool CanConference
        { 
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanConference;
                }) != null ? true : false;
            }
        }

        public bool CanConsult
        { 
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanConsult;
                }) != null ? true : false;
            }
        }

        public bool CanAnnotate
        {
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanAnnotate;
                }) != null ? true : false; 
            }
        }

        public bool CanForward
        { 
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanForward;
                }) != null ? true : false; 
            }
        }

        public bool CanHangup
        { 
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanHangup;
                }) != null ? true : false; 
            }
        }

        public bool CanHold
        { 
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanHold;
                }) != null ? true : false; 
            }
        }

        /// <summary>
        /// The property keeps the spelling CanRetreive, matching the line controller member it
        /// reads.
        /// </summary>
        public bool CanRetreive
        { 
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanRetreive;
                }) != null ? true : false; 
            }
        }

        public bool CanSplit
        { 
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanSplit;
                }) != null ? true : false; 
            }
        }

        public bool CanSwap
        {
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanSwap;
                }) != null ? true : false; 
            }
        }
       
        /// <summary>
        /// Uses an explicit loop that returns on the first line with CanTransfer set. The result is
        /// the same as the Find pattern used by the other properties.
        /// </summary>
        public bool CanTransfer
        {
            get
            {
                foreach (LineViewController line in m_lines)
                {
                    if (line.CanTransfer)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// PerformSetAccountCode chooses its line by this combined flag, not by CanSetAccountCode
        /// below.
        /// </summary>
        public bool CanSetAccountOrClassificationCode
        {
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanSetAccountOrClassificationCode;
                }) != null ? true : false; 
            }
        }

        public bool CanSetAccountCode
        {
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanSetAccountCode;
                }) != null ? true : false;
            }
        }

        public bool CanRequestHelp
        {
            get
            {
                return m_lines.Find(delegate(LineViewController line)
                {
                    return line.CanRequestHelp;
                }) != null ? true : false; 
            }
        }
        
        /// <summary>
        /// Returns the extension of the first line whose state equals the argument, or string.Empty
        /// if none matches. For example, with lines [A Idle, B Talking], asking for Talking returns
        /// B's Line value.
        /// </summary>
        public string GetExtensionInState(StateOfLine state)
        {
            string ext = string.Empty;
            LineViewController lineController = m_lines.Find(delegate(LineViewController line)
            {
                return (line.LineState.State == state);
            });

            if (lineController != null)
                ext = lineController.LineState.Line;

            return ext;
        }

        /// <summary>
        /// Only the first line in list order with CanAnswer set is answered; with two ringing
        /// lines, the second stays untouched. When no line qualifies, the method logs at Message
        /// level and returns without throwing.
        /// </summary>
        public void PerformAnswer()
        { 
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanAnswer;
            });

            if (lc != null)
            {
                lc.PerformAnswer();
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformAnswer - No Line can currently answer");
        }

        /// <summary>
        /// Same selection pattern as PerformAnswer, keyed on CanCampOn.
        /// </summary>
        public void PerformCampon()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanCampOn;
            });

            if (lc != null)
            {
               lc.PerformCampon();
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformCampon - No Line can currently campon");
        }

        /// <summary>
        /// Selects the first line with CanCallBack set and forwards the request to it.
        /// </summary>
        public void PerformCallBack()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanCallBack;
            });

            if (lc != null)
            {
                lc.PerformCallBack();
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformCallback - No Line can currently callback");
        }

        /// <summary>
        /// Chooses its line by CanCallBack, the same flag as PerformCallBack, and then calls
        /// PerformSendCallbackMsg on that line.
        /// </summary>
        public void PeformSendCallbackMsg()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanCallBack;
            });
            if (lc != null)
            {
                lc.PerformSendCallbackMsg();
            }
            else
                Logger.Log(Level.Message, "DeviceViewController::PerformSendCallbackMsg - No Line can currently send call me back");
        }

        /// <summary>
        /// Cancels on the first line that reports CanCancel; other lines are not affected.
        /// </summary>
        public void PerformCancel()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanCancel;
            });

            if (lc != null)
            {
                lc.PerformCancel();
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformCancel - No Line can currently cancel");
        }

        /// <summary>
        /// Passes strNumber to the chosen line unchanged; no validation of the number happens here.
        /// </summary>
        public void PerformConsult(string strNumber)
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanConsult;
            });

            if (lc != null)
            {
                lc.PerformConsult(strNumber);
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformConsult - No Line can currently Consult");
        }

        public void PerformConference()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanConference;
            });

            if (lc != null)
            {
                lc.PerformConference();
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformConference - No Line can currently conference");
        }

        /// <summary>
        /// Hangs up only the first line with CanHangup set, so a device with several active calls
        /// needs repeated calls to clear them all.
        /// </summary>
        public void PerformHangup()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanHangup;
            });

            if (lc != null)
            {
               lc.PerformHangup();
            }
            else
                Logger.Log(Level.Message, "DeviceViewController::PerformHangup - No Line can currently hangup");
        }

        /// <summary>
        /// Selects the first line with CanHold set and puts it on hold.
        /// </summary>
        public void PerformHold()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanHold;
            });

            if (lc != null)
            {
                lc.PerformHold();
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformHold - No Line can currently Hold");
        }

        /// <summary>
        /// Selects the first line with CanRetreive set and retrieves it.
        /// </summary>
        public void PerformRetreive()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanRetreive;
            });

            if (lc != null)
            {
                lc.PerformRetreive();
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformRetreive - No Line can currently Retreive");
        }

        /// <summary>
        /// Selects the first line with CanSplit set and splits it.
        /// </summary>
        public void PerformSplit()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanSplit;
            });

            if (lc != null)
            {
                lc.PerformSplit();
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformSplit - No Line can currently split");
        }

        /// <summary>
        /// Selects the first line with CanSwap set and swaps it.
        /// </summary>
        public void PerformSwap()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanSwap;
            });

            if (lc != null)
            {
                lc.PerformSwap();
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformSwap - No Line can currently swap");
        }

        /// <summary>
        /// The line is chosen by CanPickup. strRingingNumber is passed through to identify what
        /// that line picks up.
        /// </summary>
        public void PerformPickup(string strRingingNumber)
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanPickup;
            });

            if (lc != null)
            {
                lc.PerformPickup(strRingingNumber);
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformPickup - No Line can currently pickup");
        }

        /// <summary>
        /// Selects the first line with CanTransfer set and transfers it.
        /// </summary>
        public void PerformTransfer()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanTransfer;
            });

            if (lc != null)
            {
                lc.PerformTransfer();
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformTransfer - No Line can currently transfer");
        }

        /// <summary>
        /// The line is chosen by its CanConsult flag, so a blind transfer goes to whichever line
        /// could currently consult. CanTransfer plays no part in this choice.
        /// </summary>
        public void PerformBlindTransfer(string strNumber)
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanConsult;
            });

            if (lc != null)
            {
                lc.PerformBlindTransfer(strNumber);
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformBlindTransfer - No Line can currently blind transfer");
        }

        /// <summary>
        /// Chooses the line by CanSetAccountOrClassificationCode and then calls
        /// PerformSetAccountCode on it with strAcctCode.
        /// </summary>
        public void PerformSetAccountCode(string strAcctCode)
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanSetAccountOrClassificationCode;
            });
            if (lc != null)
            {
                lc.PerformSetAccountCode(strAcctCode);
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformSetAccountCode - No Line can currently set account code");
        }

        /// <summary>
        /// Forwards to Destination on the first line whose CanForward is set.
        /// </summary>
        public void PerformForward(string Destination)
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanForward;
            });

            if (lc != null)
            {
                lc.PerformForward(Destination);
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformForward - No Line can currently forward a call");
        }

        /// <summary>
        /// Chooses a line in three steps: a line requesting help, then a line already dialing, then
        /// an idle line. Returns true when some line took the number and false only when none of
        /// the three searches matched.
        /// </summary>
        public bool PerformNewCall(string strNumber)
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.LineState.IsRequestingHelp;
            });
            // A help-requesting line receives the number as its help destination through
            // PerformRequestHelp instead of starting an ordinary call.
            if (lc != null)
            {
                lc.PerformRequestHelp(strNumber);
                return true;
            }

            // A line already in Dialing wins over an idle one even if it comes later in the list.
            // For example, with lines [A Idle, B Dialing], the number goes to B.
            lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.LineState.State == StateOfLine.Dialing;
            });

            if (lc == null)
            {
                // The idle search runs only when no dialing line exists, so an idle line never
                // takes the number while another line is dialing.
                lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.LineState.State == StateOfLine.Idle;
            });
            }
            if (lc != null)
            {
                lc.PerformNewCall(strNumber);
                return true;
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformNewCall - No Line can currently make a new call");
        
            return false;
        }
        /// <summary>
        /// Calls ClearRequestHelpState on the first help-requesting line and then delegates to
        /// PerformNewCall. The help branch there is skipped only if that call resets
        /// IsRequestingHelp and no other line is still requesting help.
        /// </summary>
        public bool PerformBranNewCall(string strNumber)
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.LineState.IsRequestingHelp;
            });
            if (lc != null)
                lc.LineState.ClearRequestHelpState();
            return PerformNewCall(strNumber);
        }

        /// <summary>
        /// Only marks the first eligible line with SetRequestHelpState and dials nothing. If that
        /// sets IsRequestingHelp, the next PerformNewCall sends its number to this line as the help
        /// destination.
        /// </summary>
        public void PerformRequestHelp()
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanRequestHelp;
            });

            if (lc != null)
            {
                lc.LineState.SetRequestHelpState();
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformRequestHelp - No Line can currently requestHelp");
        }
        
        /// <summary>
        /// Unlike the overload above, this one goes straight to the line's PerformRequestHelp with
        /// the given destination.
        /// </summary>
        public void PerformRequestHelp(string strDestination)
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.CanRequestHelp;
            });

            if (lc != null)
            {
                lc.PerformRequestHelp(strDestination);
            }
            else 
                Logger.Log(Level.Message, "DeviceViewController::PerformRequestHelp(strDestination) - No Line can currently requestHelp");
        }

        /// <summary>
        /// Chooses the line by state: the first line in Talking receives the digits. Lines that are
        /// dialing or held are not considered.
        /// </summary>
        public void PerformSendDigits(string strDigits)
        {
            LineViewController lc = m_lines.Find(delegate(LineViewController line)
            {
                return line.LineState.State == StateOfLine.Talking;
            });
            if (lc != null)
            {
                lc.PerformSendDigits(strDigits);
            }
            else 
                Logger.Log(Level.Message,"DeviceViewController::PerformSendDigits - No Line can currently send digits");
        }
    }
}
