/*
 * Backs a dialer window that searches the directory as digits are typed, and also tracks the
 * window's minimize, maximize and restore commands. Each change to DigitsDialed, whether typed or
 * added by DialPadClicked, clears ErrorText and reruns UpdateFilter. UpdateFilter rebuilds
 * AgentsFound from matching agents, queues and media server endpoints, then recomputes the
 * do-not-disturb and call-establishing flags. WindowState decides which of the four WindowCommands
 * are visible, and mVoiceWindow_StateChanged keeps it in step with the real window. A derived type
 * must assign mVoiceWindow before any window method runs, and the handlers here only act once
 * attached to that window's StateChanged and Closing events.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using Elderix.Routing.Workflow.Common.Telephony;
using MultimediaExtension.Models;
using MultimediaExtension.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace MultimediaExtension.ViewModels
{
    using Resources = MultimediaExtension.Properties.Resources;
    public abstract class VoiceWindowModel : ViewModelBase
    {
        /// <summary>
        /// Set when the window is minimized while the model is Maximized, so a later return to
        /// Normal restores the Maximized model state instead of Normal.
        /// </summary>
        public bool WasMaximized { get; set; }

        /// <summary>
        /// Starts null; ShowWindow, HideWindow, GetWindowLeft, GetWindowTop and both event handlers
        /// dereference it, so a derived type has to assign it first.
        /// </summary>
        protected Window mVoiceWindow = null;
        private string mDigitsDialed = string.Empty;
        public ObservableCollection<IContentAction> WindowCommands { get; private set; }

        private UIWindowState mWindowState;
        /// <summary>
        /// After the value is stored and notified, the visibility of the Minimize, Maximize and
        /// Restore commands is recomputed to match the new state.
        /// </summary>
        public UIWindowState WindowState { get { return mWindowState; } set { SetPropertyValue(value, ref mWindowState, "WindowState"); UpdateWindowCommandStates(); } }

        private string mErrorText = string.Empty;
        public string ErrorText
        {
            get
            {
                return mErrorText;
            }
            set
            {
                // Null is turned into an empty string, so bindings and callers only ever see an
                // empty string when there is no error.
                if (value == null)
                    value = string.Empty;
                SetPropertyValue(value, ref mErrorText, "ErrorText");
            }
        }

        public string DigitsDialed
        {
            get
            {
                return mDigitsDialed;
            }
            set
            {
                // Any earlier error message is cleared as soon as the dialed text changes, even if
                // the new value equals the old one.
                ErrorText = string.Empty;
                if (value == null)
                    value = string.Empty;
                // The value is trimmed before it is stored, so "  123 " becomes "123".
                // DigitsAreNumbers is derived from this value, so it is notified explicitly.
                SetPropertyValue(value.Trim(), ref mDigitsDialed, "DigitsDialed");
                OnPropertyChanged("DigitsAreNumbers");

                // Every edit, including each single key press from DialPadClicked, reruns the full
                // directory search.
                UpdateFilter();
            }
        }

        public bool DigitsAreNumbers
        {
            get
            {
                // Empty or whitespace input counts as not a number.
                if (string.IsNullOrWhiteSpace(DigitsDialed)) return false;
                var ip = new Regex(@"sip:(\d+)@\b(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b");
                if (ip.IsMatch(DigitsDialed)) return true;

                // Otherwise every character must be a digit, '#', '*' or '+'. "+4412*#" is true,
                // while "12 34" is false because of the inner space.
                foreach (var c in DigitsDialed)
                {
                    if ((c < '0' || c > '9') && c != '#' && c != '*' && c != '+')
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        private ObservableCollection<AgentWithACDState> mAgentsFound;
        public ObservableCollection<AgentWithACDState> AgentsFound
        {
            get
            {
                return mAgentsFound;
            }
            set
            {
                SetPropertyValue(value, ref mAgentsFound, "AgentsFound");
            }
        }

        /// <summary>
        /// Twelve keys in telephone keypad order, each holding its digit and the letters printed
        /// under it.
        /// </summary>
        public ObservableCollection<DialPadViewModel> DialPadModel { get; private set; }

        protected VoiceWindowModel()
            : base(false)
        {
            // The four title-bar commands all route to ExecuteWindowCommand. The command keys are
            // what the rest of the class looks them up by, so each key has to stay present once.
            WindowCommands = new ObservableCollection<IContentAction>
            {
                new WindowCommandItem(ActionName.Minimize, Resources.Minimize,
                    "M0,0L53.333,0 53.333,8.888 0,8.888z", ExecuteWindowCommand),
                new WindowCommandItem(ActionName.Maximize, Resources.Maximize,
                    "F1M2302.41,5429.26L2244.22,5429.26C2242.98,5429.26,2241.99,5430.27,2241.99,5431.51L2241.99,5474.78C2241.99,5476.03,2242.98,5477.04,2244.22,5477.04L2302.41,5477.04C2303.64,5477.04,2304.66,5476.03,2304.66,5474.78L2304.66,5431.51C2304.66,5430.27,2303.64,5429.26,2302.41,5429.26 M2272.45,5433.57C2274.26,5433.57 2275.72,5435.03 2275.72,5436.84 2275.72,5438.64 2274.26,5440.1 2272.45,5440.1 2270.64,5440.1 2269.19,5438.64 2269.19,5436.84 2269.19,5435.03 2270.64,5433.57 2272.45,5433.57 M2261.8,5433.57C2263.61,5433.57 2265.08,5435.03 2265.08,5436.84 2265.08,5438.64 2263.61,5440.1 2261.8,5440.1 2260,5440.1 2258.54,5438.64 2258.54,5436.84 2258.54,5435.03 2260,5433.57 2261.8,5433.57 M2251.15,5433.57C2252.96,5433.57 2254.41,5435.03 2254.41,5436.84 2254.41,5438.64 2252.96,5440.1 2251.15,5440.1 2249.35,5440.1 2247.89,5438.64 2247.89,5436.84 2247.89,5435.03 2249.35,5433.57 2251.15,5433.57 M2298.57,5469.15C2298.57,5470.24,2297.56,5471.13,2296.32,5471.13L2250.98,5471.13C2249.74,5471.13,2248.74,5470.24,2248.74,5469.15L2248.74,5444.95C2248.74,5443.85,2249.74,5442.96,2250.98,5442.96L2296.32,5442.96C2297.56,5442.96,2298.57,5443.85,2298.57,5444.95L2298.57,5469.15z", ExecuteWindowCommand),
                new WindowCommandItem(ActionName.Restore, Resources.Restore,
                    "M7.6501404,21.210974C6.6003032,21.210974,5.7401686,21.970794,5.7401686,22.890781L5.7401686,43.472335C5.7401686,44.402579,6.6003032,45.162398,7.6501404,45.162398L46.211398,45.162398C47.261481,45.162398,48.121615,44.402579,48.121615,43.472335L48.121615,22.890781C48.121615,21.970794,47.261481,21.210974,46.211398,21.210974z M25.910718,13.400355C24.380885,13.400354 23.140613,14.640189 23.140613,16.170573 23.140613,17.700468 24.380885,18.950558 25.910718,18.950558 27.440795,18.950558 28.690833,17.700468 28.690833,16.170573 28.690833,14.640189 27.440795,13.400354 25.910718,13.400355z M16.850621,13.400355C15.320545,13.400354 14.080516,14.640189 14.080516,16.170573 14.080516,17.700468 15.320545,18.950558 16.850621,18.950558 18.390464,18.950558 19.630738,17.700468 19.630738,16.170573 19.630738,14.640189 18.390464,13.400354 16.850621,13.400355z M7.8002916,13.400355C6.2602044,13.400354 5.0201755,14.640189 5.020176,16.170573 5.0201755,17.700468 6.2602044,18.950558 7.8002916,18.950558 9.3303681,18.950558 10.570397,17.700468 10.570397,16.170573 10.570397,14.640189 9.3303681,13.400354 7.8002916,13.400355z M1.9099715,9.7199147L51.371715,9.7199147C52.431563,9.7199145,53.291698,10.580328,53.291698,11.639974L53.291698,48.442908C53.291698,49.503043,52.431563,50.352714,51.371715,50.352714L1.9099715,50.352714C0.85012413,50.352714,0,49.503043,0,48.442908L0,11.639974C0,10.580328,0.85012413,9.7199145,1.9099715,9.7199147z M15.069444,0L59.340991,0C61.170642,0,62.660358,1.4898348,62.660358,3.3196311L62.660358,40.425508C62.660358,42.145316 61.270621,43.535163 59.550948,43.535163 57.831279,43.535163 56.441543,42.145316 56.441543,40.425508L56.441543,6.6292632 15.069444,6.6292632C13.239793,6.6292636 11.750077,5.1494279 11.750077,3.3196311 11.750077,1.4898348 13.239793,0 15.069444,0z", ExecuteWindowCommand),
                new WindowCommandItem(ActionName.Close, Resources.Close,
                    "F1M54.0573,47.8776L38.1771,31.9974 54.0547,16.1198C55.7604,14.4141 55.7604,11.6511 54.0573,9.94531 52.3516,8.23962 49.5859,8.23962 47.8802,9.94531L32.0026,25.8229 16.1224,9.94531C14.4167,8.23962 11.6511,8.23962 9.94794,9.94531 8.24219,11.6511 8.24219,14.4141 9.94794,16.1198L25.8255,32 9.94794,47.8776C8.24219,49.5834 8.24219,52.3477 9.94794,54.0534 11.6511,55.7572 14.4167,55.7585 16.1224,54.0534L32.0026,38.1745 47.8802,54.0534C49.5859,55.7585 52.3516,55.7572 54.0573,54.0534 55.7604,52.3477 55.763,49.5834 54.0573,47.8776z", ExecuteWindowCommand),
            };
            // The window starts out not maximized, so Restore is hidden and Maximize is shown.
            WindowCommands.First(c => (c.Key == ActionName.Restore)).Visible = false;

            DialPadModel = new ObservableCollection<DialPadViewModel>
            {
                new DialPadViewModel("1",""), 
                new DialPadViewModel("2","ABC"), 
                new DialPadViewModel("3","DEF"),
                new DialPadViewModel("4","GHI"), 
                new DialPadViewModel("5","JKL"), 
                new DialPadViewModel("6","MNO"),
                new DialPadViewModel("7","PQRS"), 
                new DialPadViewModel("8","TUV"), 
                new DialPadViewModel("9","WXYZ"),
                new DialPadViewModel("*",""), 
                new DialPadViewModel("0",""), 
                new DialPadViewModel("#","")
            };

            AgentsFound = new ObservableCollection<AgentWithACDState>();
        }

        public virtual void ShowWindow()
        {
            // The voice window opens at the main window's top-left corner, with each coordinate
            // clamped at 0. For example, a main window at Left -1920 (on a monitor to the left)
            // puts the voice window at Left 0.
            double mainWindowLeft = Application.Current.MainWindow.Left;
            mVoiceWindow.Left = mainWindowLeft >= 0 ? mainWindowLeft : 0;
            double mainWindowTop = Application.Current.MainWindow.Top;
            mVoiceWindow.Top = mainWindowTop >= 0 ? mainWindowTop : 0;
            mVoiceWindow.Show();
            mVoiceWindow.Activate();
        }

        public virtual void HideWindow()
        {
            mVoiceWindow.Hide();
            // Hiding resets the error and dialed text, which also empties and refilters the search
            // results through the DigitsDialed setter.
            ErrorText = string.Empty;
            DigitsDialed = string.Empty;
            UpdateFilter();
        }

        public void ToggleMinMaxWindow()
        {
            // Both commands must be present, or nothing happens.
            var actionToExecute = WindowCommands.FirstOrDefault(i => i.Key == ActionName.Maximize);
            var otherAction = WindowCommands.FirstOrDefault(i => i.Key == ActionName.Restore);
            if (actionToExecute == null || otherAction == null)
                return;

            // A hidden Maximize means the model is currently maximized, so Restore runs. Otherwise
            // Maximize runs.
            ExecuteWindowCommand(!actionToExecute.Visible ? otherAction : actionToExecute);
        }
        /// <summary>
        /// Reports whether a device-type agent's employee has a LineURI containing the text. The
        /// parameter hides the DigitsDialed property inside this method.
        /// </summary>
        private bool IfLineURIContainsDigitsDialed(Agent agent, string DigitsDialed)
        {
            try
            {
                // The employee is looked up by the agent's EmployeeRefId. Any exception from the
                // lookup or from the LineURI test, such as a null LineURI, makes the result false
                // instead of failing the search.
                var emp = Extension.Instance.EnterpriseAssistant.Employees.Query(x => x.FirstOrDefault(y=>y.ID == agent.EmployeeRefId));
                if(emp!=null && agent.MediaServerType==NodeTypes.Device &&emp.LineURI.Contains(DigitsDialed))
                {
                    return true;
                }
                else
                { return false; }
            }
            catch
            {
                return false;
            }
        }
        protected void UpdateFilter()
        {
            // The handler on the previous exact match is detached first. Otherwise a stale entry
            // could keep overwriting DigitsAreNotDND after the list is rebuilt.
            if (mDigitMatchingAgent != null)
            {
                mDigitMatchingAgent.PropertyChanged -= mDigitMatchingAgent_PropertyChanged;
                mDigitMatchingAgent = null;
            }

            // Each old entry stops monitoring before the list is cleared, so discarded entries do
            // not keep watching state.
            AgentsFound.SmartForEach(a =>
            {
                a.StopMonitoringStates();
            });
            AgentsFound.Clear();

            var loggedInAgentIds = ",";
            var mediaServerIds = ",";

            // Without an employee assistant, the list stays empty and the flags keep their
            // previous values.
            if (Extension.Instance.EmployeeAssistant == null)
                return;

            // IDs are joined as ",12,34," and tested with string Contains on ",id,", so only a
            // whole listed ID counts as present. For example, 3 does not match inside
            // ",34,".
            Extension.Instance.EmployeeAssistant.Agents.ToSafeList().SmartForEach(a => loggedInAgentIds += a.ID + ",");
            Extension.Instance.EnterpriseAssistant.GetVoiceMediaServers().SmartForEach(a => mediaServerIds += a.ID + ",");

            // For empty input only the clearing above happens. DigitsAreNotDND and
            // IsCallEstablishing keep their previous values.
            if (!string.IsNullOrWhiteSpace(DigitsDialed))
            {
                var allAgents = Extension.Instance.EnterpriseAssistant.Agents.Query(agents => agents);
                // An agent matches if the text is in its Dialable, in its employee's LineURI
                // (devices only), or in its name ignoring case. It must also be on a voice server
                // and not have its ID in the EmployeeAssistant agent list. Take(50) runs before
                // OrderBy, so the first 50 matches in source order are the ones sorted by
                // Dialable.
                var matchingAgents = allAgents.Where(a => ((a.Dialable.Contains(DigitsDialed) || IfLineURIContainsDigitsDialed(a,DigitsDialed)) || a.Name.Contains(DigitsDialed, StringComparison.InvariantCultureIgnoreCase)) && (a.MediaServerType.IsVoiceServer() && !loggedInAgentIds.Contains("," + a.ID.ToString() + ","))).Take(50).OrderBy(a => a.Dialable);
                foreach (var agent in matchingAgents)
                {
                    var agentWithACD = new AgentWithACDState(agent);
                    AgentsFound.Add(agentWithACD);
                    // Entries whose LineURI is already among the outbound dialed numbers are
                    // marked as establishing a call.
                    if (Extension.Instance.OutboundDialedNumbers != null && Extension.Instance.OutboundDialedNumbers.Contains(agentWithACD.LineURI))
                    {
                        agentWithACD.IsCallEstablishing = true;
                    }
                    else
                    {
                        agentWithACD.IsCallEstablishing = false;
                    }
                }

                // This runs before queues and endpoints are added, so state monitoring is started
                // only for the agent entries.
                AgentsFound.SmartForEach((a) => a.MonitorStates());

                var allQueues = Extension.Instance.EnterpriseAssistant.Queues.Query(queues => queues);

                // Queues match on Dialable or name ignoring case, and must be on a voice server.
                // No logged-in ID filter applies here, and the same Take-then-OrderBy limit is
                // used.
                var matchingQueues = allQueues.Where(a => (a.Dialable.Contains(DigitsDialed) || a.Name.Contains(DigitsDialed, StringComparison.InvariantCultureIgnoreCase)) && a.MediaServerType.IsVoiceServer()).Take(50).OrderBy(a => a.Dialable);

                foreach (var agent in matchingQueues)
                {
                    var agentWithACD = new AgentWithACDState(agent);
                    AgentsFound.Add(agentWithACD);
                    if (Extension.Instance.OutboundDialedNumbers != null && Extension.Instance.OutboundDialedNumbers.Contains(agentWithACD.LineURI))
                    {
                        agentWithACD.IsCallEstablishing = true;
                    }
                    else
                    {
                        agentWithACD.IsCallEstablishing = false;
                    }
                }

                // An endpoint is kept only if its media server ID appears in the voice media
                // server list built above. That list has the same whole-ID matching as the agent
                // IDs.
                var endPoints = Extension.Instance.EnterpriseAssistant.GetMediaServersEndpoints()
                    .Where(a => mediaServerIds.Contains("," + a.MediaServerRefId.ToString() + ",") && (a.Dialable.Contains(DigitsDialed) || a.Name.Contains(DigitsDialed, StringComparison.InvariantCultureIgnoreCase)) && (a.MediaServerType.IsVoiceServer()))
                    .Take(50).OrderBy(a => a.Dialable);

                foreach (var agent in endPoints)
                {
                    var agentWithACD = new AgentWithACDState(agent);
                    AgentsFound.Add(agentWithACD);
                    if (Extension.Instance.OutboundDialedNumbers != null && Extension.Instance.OutboundDialedNumbers.Contains(agentWithACD.LineURI))
                    {
                        agentWithACD.IsCallEstablishing = true;
                    }
                    else
                    {
                        agentWithACD.IsCallEstablishing = false;
                    }
                }

                // The first entry, in list order (agents, then queues, then endpoints), whose
                // Dialable equals the whole typed text exactly. A partial match does not count.
                mDigitMatchingAgent = AgentsFound.FirstOrDefault(a => a.Dialable == DigitsDialed);
                if (mDigitMatchingAgent != null)
                {
                    DigitsAreNotDND = mDigitMatchingAgent.IsNotDND;
                    // The subscription keeps DigitsAreNotDND current while this entry stays the
                    // exact match. It is removed at the start of the next UpdateFilter.
                    mDigitMatchingAgent.PropertyChanged += mDigitMatchingAgent_PropertyChanged;
                }
                else
                {
                    // With no exact match the number is treated as not in do-not-disturb.
                    DigitsAreNotDND = true;
                }
                // The typed text itself is checked against the outbound dialed numbers, separately
                // from the per-entry LineURI checks above.
                if(Extension.Instance.OutboundDialedNumbers!=null&&Extension.Instance.OutboundDialedNumbers.Contains(DigitsDialed))
                {
                    IsCallEstablishing = true;
                }
                else
                {
                    IsCallEstablishing = false;
                }
            }
        }
        public virtual void DialPadClicked(DialPadViewModel model)
        {
            // Appending goes through the DigitsDialed setter, so each key press trims, clears the
            // error and refilters.
            DigitsDialed += model.Digit;
        }
        /// <summary>
        /// Holds the exact-match entry found by UpdateFilter, with the PropertyChanged handler
        /// attached, or null when there is none.
        /// </summary>
        AgentWithACDState mDigitMatchingAgent;
        private bool mDigitsAreNotDND;
        public bool DigitsAreNotDND
        {
            get
            {
                return mDigitsAreNotDND;
            }
            set
            {
                SetPropertyValue(value, ref mDigitsAreNotDND, "DigitsAreNotDND");
                // The combined property depends on this value, so it is notified as well.
                OnPropertyChanged("DigitsAreNotDNDAndIsNotCallEstablishing");
            }
        }

        void mDigitMatchingAgent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to IsNotDND matter here. Other property changes on the matched entry
            // are ignored.
            if (e.PropertyName == "IsNotDND")
            {
                DigitsAreNotDND = mDigitMatchingAgent.IsNotDND;
            }
        }

        private bool mIsCallEstablishing;
        public bool IsCallEstablishing
        {
            get
            {
                return mIsCallEstablishing;
            }
            set
            {
                SetPropertyValue(value, ref mIsCallEstablishing, "IsCallEstablishing");
                // The combined property is notified here too, because it also depends on
                // DigitsAreNotDND.
                OnPropertyChanged("DigitsAreNotDNDAndIsNotCallEstablishing");
            }
        }

        public bool DigitsAreNotDNDAndIsNotCallEstablishing
        {
            get
            {
                // True only when no call to the typed number is being set up and the number is not
                // in do-not-disturb.
                return !IsCallEstablishing && DigitsAreNotDND;
            }
        }

        public double GetWindowLeft()
        {
            return mVoiceWindow.Left;
        }

        public double GetWindowTop()
        {
            return mVoiceWindow.Top;
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        /// <returns>Empty if no error</returns>
        protected string GetErrorReason(string statusText)
        {
            // Unknown is kept as the fallback when parsing fails.
            var reason = OriginateResponseReason.Unknown;
            try
            {
                // Enum.Parse throws for null, empty or unrecognized names. That is logged and the
                // reason stays Unknown, which gives the Unknown text. A numeric string parses to
                // that value even if it is undefined, and then falls to the default branch.
                reason = (OriginateResponseReason)Enum.Parse(typeof(OriginateResponseReason), statusText);
            }
            catch (Exception)
            {
                Logger.Log(this, Level.Error, "Error parsing originate response reason enum for {0}", statusText);
            }
            // This overload passes no destination, so the busy message is formatted with an empty
            // destination.
            return GetErrorReason(reason);
        }

        protected static string GetErrorReason(OriginateResponseReason reason, string destination = "")
        {
            var errorText = string.Empty;
            // Each known failure gives its localized text prefixed with " - ". Any other value,
            // including a success value, falls to default and gives an empty string.
            switch (reason)
            {
                case OriginateResponseReason.Timeout:
                    errorText = " - " + Resources.Timeout;
                    break;
                case OriginateResponseReason.DestinationIsBusy:
                    errorText = " - " + string.Format(Resources.DestinationIsBusy, destination);
                    break;
                case OriginateResponseReason.YourPhoneIsBusyOffhook:
                    errorText = " - " + Resources.YourExtensionIsBusyOffhook;
                    break;
                case OriginateResponseReason.DestinationHasDeclined:
                    errorText = " - " + Resources.DestinationHasDeclined;
                    break;
                case OriginateResponseReason.InvalidDestination:
                    errorText = " - " + Resources.InvalidDestination;
                    break;
                case OriginateResponseReason.MakeBusy:
                    errorText = " - " + Resources.MakeBusy;
                    break;
                case OriginateResponseReason.DoNotDisturb:
                    errorText = " - " + Resources.DoNotDisturb;
                    break;
                case OriginateResponseReason.Unknown:
                    errorText = " - " + Resources.Unknown;
                    break;
                default:
                    break;
            }
            return errorText;
        }

        protected void mVoiceWindow_StateChanged(object sender, EventArgs e)
        {
            // When the real window returns to Normal, the model goes back to Maximized if it was
            // maximized before being minimized, and otherwise to Normal.
            if (mVoiceWindow.WindowState == System.Windows.WindowState.Normal && WindowState != UIWindowState.Normal)
            {
                WindowState = WasMaximized ? UIWindowState.Maximized : UIWindowState.Normal;
            }
            // Minimizing while the model is Maximized records WasMaximized, so the branch above
            // can restore that state later.
            if (mVoiceWindow.WindowState == System.Windows.WindowState.Minimized && WindowState == UIWindowState.Maximized)
            {
                mVoiceWindow.WindowState = System.Windows.WindowState.Minimized;
                WasMaximized = true;
            }

            // A maximize done outside the commands, for example by the system, is copied into the
            // model's WindowState.
            if (mVoiceWindow.WindowState == System.Windows.WindowState.Maximized && WindowState != UIWindowState.Maximized)
            {
                WindowState = UIWindowState.Maximized;
            }
            else if (mVoiceWindow.WindowState == System.Windows.WindowState.Maximized && WindowState == UIWindowState.Maximized)
            {
                // The model already being Maximized means the real window is put back to Normal,
                // so Maximized exists only as the model's state. The handler is detached around
                // the change so that setting WindowState does not re-enter this method.
                mVoiceWindow.StateChanged -= mVoiceWindow_StateChanged;
                mVoiceWindow.WindowState = System.Windows.WindowState.Normal;
                mVoiceWindow.StateChanged += mVoiceWindow_StateChanged;
            }
        }

        protected void mVoiceWindow_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled and the window is only hidden, so the same window instance is
            // reused by the next ShowWindow.
            e.Cancel = true;
            HideWindow();
        }

        private void ExecuteWindowCommand(IContentAction item)
        {
            if (item.Key == ActionName.Minimize)
            {
                WindowState = UIWindowState.Minimized;
            }

            if (item.Key == ActionName.Maximize)
            {
                WindowState = UIWindowState.Maximized;
                // The WindowState setter already updates visibility. These lines set the Maximize
                // and Restore pair to the same values again.
                WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = false;
                WindowCommands.First(c => c.Key == ActionName.Restore).Visible = true;
            }

            if (item.Key == ActionName.Restore)
            {
                WindowState = UIWindowState.Normal;
                WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = true;
                WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
            }

            if (item.Key == ActionName.Close)
            {
                HideWindow();
            }
        }

        /// <summary>
        /// Visibility per state: Normal shows Minimize and Maximize, Maximized shows Minimize and
        /// Restore, and Minimized hides all three. Close is never changed here. First() throws if a
        /// command key is missing from WindowCommands.
        /// </summary>
        private void UpdateWindowCommandStates()
        {
            switch (WindowState)
            {
                case UIWindowState.Normal:
                    WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = true;
                    WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
                    WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = true;
                    break;
                case UIWindowState.Minimized:
                    WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
                    WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = false;
                    WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = false;
                    break;
                case UIWindowState.Maximized:
                    WindowCommands.First(c => c.Key == ActionName.Restore).Visible = true;
                    WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = true;
                    WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = false;
                    break;
            }
        }
    }
}
