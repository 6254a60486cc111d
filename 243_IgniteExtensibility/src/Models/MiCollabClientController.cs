/*
 * Controls an external communicator client process and its ApiClient connection. The constructor
 * checks that the client is installed and wires three ManualResetEvents to the API's
 * initialization events. Launch starts the process on a worker task and blocks in IsApiReady until
 * one of those events fires. Only after the API reports ready does Launch attach the runtime
 * handlers and page the corporate contacts into ContactInfos, which GetContactInfo searches for
 * InitiateChat and InitiateCall. Presence is sent only once IsApiReady has set mIsLicensed. When
 * resiliency is on, logon changes raise the static OnServerConnectionUpdated once per disconnect
 * or reconnect transition, while window placement calls are forwarded to CommunicatorProcess.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Elderix.Communicator.API;
using Ignite.Extensibility.EventArguments;
using System.Linq;
using System.Windows;
using Ignite.Extensibility.Utilities;
using jaltaRen.Application.Data.RealTime.Statistics;

namespace Ignite.Extensibility.Models
{
    public class MiCollabClientController : Ignite.Extensibility.Enterprise.ICommunicatorController
    {
        /// <summary>
        /// True from a reported logoff until the next logon; OnLoggedOn uses it so repeated
        /// identical logon notifications raise no further connection events.
        /// </summary>
        private bool mIsClientLoggedOff = false;
        /// <summary>
        /// Fixed in the constructor; while false, OnLoggedOn ignores every logon change.
        /// </summary>
        private readonly bool mResiliency;
        /// <summary>
        /// Starts false and is set true by IsApiReady on the ready and logon-failed outcomes;
        /// SetPresenceStatus sends nothing while it is false.
        /// </summary>
        private bool mIsLicensed;
        /// <summary>
        /// Desk-phone endpoints captured by EnableToaster when it is called with set false; a later
        /// call with set true reuses whatever this last capture holds.
        /// </summary>
        private IEnumerable<DeviceEndpoint> mDeviceEndpoints = null;

        public CommunicatorProcess ClientProcess {get;set;}

        public bool IsCommunicatorInstalled {get;private set;}

        /// <summary>
        /// Needs ClientProcess to be set; it stays null when creating CommunicatorProcess threw in
        /// the constructor.
        /// </summary>
        public bool IsCommunicatorRunning
        {
            get
            {
                return ClientProcess.IsProcessStarted();
            }
        }

        public Enterprise.CommunicatorType Type
        {
            get
            {
                return Enterprise.CommunicatorType.MiCollab;
            }
        }

        public string MyUserId
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public event Action OnLaunching;
        public event Action OnLaunched;
        public event Action<CommunicatorLaunchEventArgs> OnLaunchError;
        public event Action OnTerminating;
        public event Action OnTerminated;
        public event Action<CommunicatorTerminationEventArgs> OnTerminationError;
        public event Action OnLoggedIn;
        /// <summary>
        /// Static, so handlers receive connection changes from every controller instance and stay
        /// attached independently of any one instance.
        /// </summary>
        public static event Action<CommunicatorConnectionChangeEventArgs> OnServerConnectionUpdated;

        /// <summary>
        /// Replaced with a fresh instance each time logon fails in IsApiReady; runtime handlers are
        /// attached only to the instance current when Launch finishes waiting.
        /// </summary>
        private ApiClient ApiClient { get; set; }
        /// <summary>
        /// These three events are created unsignaled only when ApiClient exists; IsApiReady waits
        /// on all of them, and only LogonFailedEvent is ever reset.
        /// </summary>
        private ManualResetEvent ApiReadyEvent { get; set; }
        private ManualResetEvent LogonFailedEvent { get; set; }
        private ManualResetEvent NotLicensedEvent {get;set;}
        /// <summary>
        /// Holds the last value actually sent; it is recorded only after a licensed send succeeds,
        /// so an unlicensed or failed attempt is retried on the next call with the same value.
        /// </summary>
        private string LastPresenceStatus {get;set;}
        /// <summary>
        /// Null until FetchContactInfos first runs; until then GetContactInfo returns null for
        /// every lookup.
        /// </summary>
        private IList<ContactInfo> ContactInfos { get; set; }

        /// <summary>
        /// Exceptions are logged and swallowed, so later calls decide what went wrong. If
        /// CommunicatorProcess throws, IsCommunicatorInstalled stays false and Launch reports "not
        /// installed". If only ApiClient creation throws, Launch reports the instantiation error
        /// instead.
        /// </summary>
        public MiCollabClientController(string processName, string processHKLMRegistrySubKeyName, bool resiliency)
        {
            IsCommunicatorInstalled = false;
            try
            {
                ClientProcess = new CommunicatorProcess(processName, processHKLMRegistrySubKeyName, "MiCollab Client");
                IsCommunicatorInstalled = ClientProcess.IsAppInstalled;
                mResiliency = resiliency;

                if (IsCommunicatorInstalled)
                {
                    ApiClient = new ApiClient();
                    if (null == ApiClient)
                    {
                        Logger.Log(this, Level.Error, "The instantiated MiCollab API Client is null!");
                    }
                    else
                    {
                        ApiReadyEvent = new ManualResetEvent(false);
                        LogonFailedEvent = new ManualResetEvent(false);
                        NotLicensedEvent = new ManualResetEvent(false);
                        // Handlers are attached here, before Launch waits; because a
                        // ManualResetEvent stays signaled until reset, a signal raised before the
                        // wait still counts.
                        SubscribeToInitializationEvents();
                    }
                }
                else
                {
                    Logger.Log(this, Level.Warn, "MiCollab Client is not installed");
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Could not instantiate the MiCollab API Client: {0}", e.Message);
            }
        }

        /// <summary>
        /// Called with set false, this first refreshes mDeviceEndpoints to the desk-phone
        /// endpoints, but only if some voice-server agent state is neither LoggedOut nor
        /// ActiveNotReady; if AgentStates is null it returns without touching notifications. It
        /// then sends the set flag as the ComeBackToYourDesk notification to each stored endpoint.
        /// Called with set true, it skips the refresh and reuses the endpoints from an earlier
        /// call.
        /// </summary>
        public void EnableToaster(bool set, Enterprise.IEmployeeAssistant employeeAssistant)
        {
            if (!set)
            {
                if (employeeAssistant.AgentStates == null)
                {
                    return;
                }

                // One qualifying voice state is enough to refresh. If every voice state is
                // LoggedOut or ActiveNotReady, the previously stored endpoints are used unchanged.
                if (employeeAssistant.AgentStates.Query(states => states.FirstOrDefault(state => state.AgentMediaServerType.IsVoiceServer() && (state.CurrentState != CurrentState.LoggedOut && state.CurrentState != CurrentState.ActiveNotReady))) != null)
                {
                    // Where is lazy, so the stored value is a query over the sequence returned
                    // here and is filtered again each time it is enumerated.
                    mDeviceEndpoints = ApiClient.GetEndpoints().Where(x => x.Type == EndpointType.DeskPhone);
                }
            }

            if (!mDeviceEndpoints.IsNullOrEmpty())
            {
                foreach (var device in mDeviceEndpoints)
                {
                    ApiClient.SetNotification(device, Elderix.Communicator.API.NotificationType.ComeBackToYourDesk, set);
                }
            }
        }

        /// <summary>
        /// Work runs on a thread-pool task, and failures are reported through OnLaunchError. The
        /// task blocks inside IsApiReady with no timeout, so it completes only after the API
        /// signals an outcome. The not-licensed outcome only logs, so after OnLaunching neither
        /// OnLaunched nor OnLaunchError fires.
        /// </summary>
        public Task Launch()
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    if (!IsCommunicatorInstalled)
                    {
                        if(null != OnLaunchError)
                        {
                            OnLaunchError(new CommunicatorLaunchEventArgs("MiCollab Client is not installed..."));
                        }
                    }
                    else if(null == ApiClient)
                    {
                        if(null != OnLaunchError)
                        {
                            OnLaunchError(new CommunicatorLaunchEventArgs("MiCollab API Client instantiation error..."));
                        }
                    }
                    else
                    {
                        if (null != OnLaunching)
                        {
                            OnLaunching();
                        }

                        // An already running process is reused; StartProcess is tried only when
                        // none is detected.
                        bool started = IsCommunicatorRunning;

                        if (!started)
                        {
                            started = ClientProcess.StartProcess();
                        }

                        if (!started)
                        {
                            Logger.Log(this, Level.Error, "MiCollab Client could not be started...");
                            if(null != OnLaunchError)
                            {
                                OnLaunchError(new CommunicatorLaunchEventArgs("Could not start MiCollab Client..."));
                            }
                        }
                        else if (IsApiReady())
                        {
                            Logger.Log(this, Level.Info, "MiCollab Client controller successfully launched!");

                            // Runtime handlers and the contact cache are set up only after
                            // readiness, on the ApiClient instance that IsApiReady ended with.
                            SubscribeToRuntimeEvents();
                            FetchContactInfos();

                            if (null != OnLaunched )
                            {
                                OnLaunched();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Could not launch MiCollab Client controller: {0}", e.Message);
                    if(null != OnLaunchError)
                    {
                        OnLaunchError(new CommunicatorLaunchEventArgs(e.Message));
                    }
                }
            });
        }

        /// <summary>
        /// When the client is installed, this goes through the same shutdown path that the client's
        /// own UCATerminating notification triggers.
        /// </summary>
        public Task Terminate()
        {
            return Task.Factory.StartNew(() =>
            {
                if (!IsCommunicatorInstalled)
                {
                    if(null != OnTerminationError)
                    {
                        OnTerminationError(new CommunicatorTerminationEventArgs("MiCollab Client is not installed..."));
                    }
                    return;
                }

                OnMiCollabClientTerminating();
            });
        }

        /// <summary>
        /// Forwards to ClientProcess; igniteRect is passed by ref, so any change the helper makes
        /// reaches the caller.
        /// </summary>
        public void Dock(IntPtr igniteHandle, ref Rect igniteRect, bool preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated)
        {
            ClientProcess.DockMainWindowToMaster(igniteHandle, ref igniteRect, preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated);
        }
        
        /// <summary>
        /// Forwards the host handle, rectangle, interval and direction to ClientProcess;
        /// StopReverseDock forwards the matching stop call.
        /// </summary>
        public void StartReverseDock(IntPtr igniteHandle, Rect igniteRect, TimeSpan interval, bool SidebarDirectionRight)
        {
            ClientProcess.StartDockingMasterToMainWindow(igniteHandle, igniteRect, interval, SidebarDirectionRight);
        }

        public void StopReverseDock()
        {
            ClientProcess.StopDockingMasterToMainWindow();
        }

        public void ExpandMaster(IntPtr igniteHandle, ref Rect igniteRect, bool preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated)
        {
            ClientProcess.ExpandMaster(igniteHandle, ref igniteRect, preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated);
        }

        /// <summary>
        /// Identical repeats are skipped. With LastPresenceStatus "Busy", a call with "Busy" sends
        /// nothing, while a licensed call with "Away" sends it and records "Away". Exceptions from
        /// the API are logged, not thrown.
        /// </summary>
        public void SetPresenceStatus(string presenceStatus)
        {
            try
            {
                if (LastPresenceStatus == null || LastPresenceStatus != presenceStatus)
                {
                    if (mIsLicensed)
                    {
                        ApiClient.SetPresenceStatusData(presenceStatus);
                        LastPresenceStatus = presenceStatus;
                    }
                }

            }
            catch(Exception e)
            {
                Logger.Log(this, Level.Error, "Could not set the presence status in MiCollab Client: {0}", e.Message);
            }
        }

        /// <summary>
        /// Looks the agent up in the cached contacts and opens a chat by that contact's ID; if no
        /// contact is found, the failure is only logged.
        /// </summary>
        public void InitiateChat(Agent agent, string emailAddress)
        {
            ContactInfo info = GetContactInfo(agent, emailAddress);

            if (info != null)
            {
                ApiClient.StartChatById(info.ID);
            }
            else
            {
                Logger.Log(this, Level.Error, "Could not find contact with firstname: {0}, lastname: {1}, emailaddress: {2}",
                    agent.FirstName, agent.LastName, emailAddress);
            }
        }

        /// <summary>
        /// The contact lookup only gates the call: the number dialed is agent.Dialable, not
        /// anything taken from the ContactInfo. A null result from Call is logged as no available
        /// device endpoint.
        /// </summary>
        public void InitiateCall(Agent agent, string emailAddress)
        {
            ContactInfo info = GetContactInfo(agent, emailAddress);
            if (info != null)
            {
                if (ApiClient.Call(agent.Dialable) == null)
                {
                    Logger.Log(this, Level.Error, "Device endpoint was not available to make a call for agent with firstname {0}, lastname {1}",
                     agent.FirstName, agent.LastName);
                }
            }
            else
            {
                Logger.Log(this, Level.Error, "Could not find contact with firstname: {0}, lastname: {1}, emailaddress: {2}",
                    agent.FirstName, agent.LastName, emailAddress);
            }
        }

        /// <summary>
        /// Returns true only when an active device endpoint exists and Answer does not throw. A
        /// false result lets the caller answer the call another way.
        /// </summary>
        public bool AnswerCall()
        {
            try
            {
                DeviceEndpoint endPoint = ApiClient.GetActiveDevice();
                if(endPoint != null)
                {
                    Logger.Log(this, Level.Info, "DeviceEndPoint with label: {0}, ID: {1}, number: {2}, dialablefrom: {3} found.", endPoint.Label, endPoint.Id, endPoint.Number, endPoint.DialableFrom);
                    ApiClient.Answer(endPoint);
                    return true;
                }
                else
                {
                    Logger.Log(this, Level.Info, "No active device end point found for Micollab. Falling back to RenvoVik to reply call");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while answering call from Micollab API. {0}", ex);
            }
            return false;
        }

        public void Restore()
        {
            ClientProcess.Restore();
        }

        public void Minimize()
        {
            ClientProcess.Minimize();
        }

        public void MonitorConversationWindow(bool closeConversationWindow)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Resolves an agent to one cached contact by first and last name, ignoring case. When
        /// several contacts share the name, userEmail is compared case-insensitively with each
        /// one's DefaultEmail detail. Returns null when there is no cache, no match, an ambiguity
        /// that the email cannot settle, or any exception.
        /// </summary>
        private ContactInfo GetContactInfo(Agent agent, string userEmail)
        {
            ContactInfo info = null;

            // Used only in log text. First name Ann and last name Lee with a blank email give 'Ann
            // Lee'; a non-blank email appends (Email: '…').
            string agentMoniker = string.Format("'{0} {1}'{2}", agent.FirstName, agent.LastName,
                                                    (string.IsNullOrWhiteSpace(userEmail) ? string.Empty : " (Email: '" + userEmail + "')"));

            try
            {
                if (ContactInfos == null)
                {
                    info = null;
                }
                else
                {
                    var infos = ContactInfos.Where(c => string.Compare(c.FirstName, agent.FirstName, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(c.LastName, agent.LastName, StringComparison.OrdinalIgnoreCase) == 0).ToList();

                    // No match => return null
                    if (infos.Count == 0)
                    {
                        Logger.Log(this, Level.Error, "Could not find MiCollab Client user matching employee {0}", agentMoniker);

                        info = null;
                    }
                    // Only 1 match => return the match
                    else if (infos.Count == 1)
                    {
                        info = infos[0];
                    }
                    // There are duplicates and we didn't ask for an email address => return null
                    else if (userEmail == string.Empty)
                    {
                        Logger.Log(this, Level.Error, "Found too many ({0}) MiCollab Client users matching employee {1}. Please specify email addresses to differenciate employees in YSE...", infos.Count, agentMoniker);

                        info = null;
                    }
                    else
                    {
                        // A contact without DefaultEmail is compared as an empty string. The first
                        // match wins, so two contacts sharing name and email resolve to whichever
                        // comes first in ContactInfos.
                        var infosMatchingEmail = infos.FirstOrDefault(info2 => string.Compare(info2.DefaultEmail == null ? string.Empty : info2.DefaultEmail.Detail, userEmail, StringComparison.OrdinalIgnoreCase) == 0);
                        
                        // There are duplicates and no match for email address => return null
                        if (infosMatchingEmail == null)
                        {
                            Logger.Log(this, Level.Error, "Could not find any MiCollab Client user matching employee {0}, are you missing the user's default email address in MiCollab Client?", agentMoniker);

                            info = null;
                        }
                        // There are duplicates but there is a match for email address => return the match
                        else
                        {
                            info = infosMatchingEmail;
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                Logger.Log(this, Level.Error, "Could not get the contact info for '{0} {1}'", agent.FirstName + " " + agent.LastName, exc.Message);
                info = null;
            }

            return info;
        }

        /// <summary>
        /// Fills ContactInfos from all corporate IDs, asking ApiClient for details in pages. A
        /// contact already in the list by Contains, which uses the type's equality, is not added
        /// again, so a second fetch only appends new entries.
        /// </summary>
        private void FetchContactInfos()
        {
            if(null != ApiClient)
            {
                var list = ApiClient.GetCorporateIds();
                Logger.Log(this, Level.Info, "Total amount of corporate IDs: {0}", list.Count);

                if(ContactInfos == null)
                {
                    ContactInfos = new List<ContactInfo>();
                }

                IEnumerable<string> corporateIDs = null;
                int skip = 0;
                // Pages hold 100 IDs. With 250 IDs the pages cover 0–99, 100–199 and 200–249, and
                // the loop ends when Skip(300) yields nothing.
                while((corporateIDs = list.AsEnumerable().Skip(skip).Take(100)).Any())
                {
                    skip += 100;
                    ApiClient.GetContactInfos(corporateIDs.ToList()).ForEach((ContactInfo contactInfo) =>
                    {
                        if(ContactInfos.Contains(contactInfo))
                        {
                            return;
                        }

                        ContactInfos.Add(contactInfo);
                    });
                }
            }
        }

        /// <summary>
        /// Each handler only signals its event; the waiting happens in IsApiReady on the launch
        /// task, not on the thread that raises the API event.
        /// </summary>
        private void SubscribeToInitializationEvents()
        {
            ApiClient.ApiNotLicensed += (sender, args) => NotLicensedEvent.Set();
            ApiClient.LogonFailed += (sender, args) => LogonFailedEvent.Set();
            ApiClient.ApiReady += (sender, args) => ApiReadyEvent.Set();
        }

        private void UnSubscribeToInitializationEvents()
        {
            ApiClient.ApiNotLicensed -= (sender, args) => NotLicensedEvent.Set();
            ApiClient.LogonFailed -= (sender, args) => LogonFailedEvent.Set();
            ApiClient.ApiReady -= (sender, args) => ApiReadyEvent.Set();
        }

        /// <summary>
        /// Attached once per successful Launch. Logon changes go to OnLoggedOn, and the client's
        /// termination notice runs the same shutdown path as Terminate.
        /// </summary>
        private void SubscribeToRuntimeEvents()
        {
            ApiClient.LoggedOn += (sender, args) => OnLoggedOn(args.LoggedOn);
            ApiClient.UCATerminating += (sender, args) => OnMiCollabClientTerminating();
        }

        /// <summary>
        /// Blocks with no timeout until one of the three events is signaled. WaitAny returns the
        /// lowest signaled index, so if not-licensed and ready are both set, the not-licensed
        /// outcome wins. A logon failure swaps in a fresh ApiClient and waits again recursively, so
        /// repeated failures keep the launch task waiting.
        /// </summary>
        private bool IsApiReady()
        {
            Logger.Log(this, Level.Info, "Waiting for MiCollab Client...");
            // The array order sets the indices that the switch tests: 0 is not licensed, 1 is
            // logon failed, 2 is ready.
            WaitHandle[] events = { NotLicensedEvent, LogonFailedEvent, ApiReadyEvent };
            int resetEventOffset = WaitHandle.WaitAny(events);

            switch(resetEventOffset)
            {
                case 0:
                    Logger.Log(this, Level.Error, "MiCollab Client is not licensed for the API feature.");
                    return false;
                case 1:
                    // Reinitialize the environment for a next logon attempt
                    mIsLicensed = true;
                    Logger.Log(this, Level.Error, "MiCollab Client API logon failed.");
                    // This reset must come before waiting again; otherwise WaitAny would return 1
                    // at once and the recursion would never reach a new outcome.
                    LogonFailedEvent.Reset();
                    UnSubscribeToInitializationEvents();
                    ApiClient = new ApiClient();
                    SubscribeToInitializationEvents();

                    // Restart the waiting...
                    return IsApiReady();
                default:
                    mIsLicensed = true;
                    Logger.Log(this, Level.Info, "MiCollab Client API ready!");
                    // Raised on the launch task before Launch attaches the runtime handlers and
                    // fetches contacts.
                    if (OnLoggedIn != null)
                    {
                        OnLoggedIn();
                    }
                    return true;
            }
        }

        /// <summary>
        /// Starting connected with the flag false, a logged-off report raises Disconnected and sets
        /// the flag. Further logged-off reports do nothing, and the next logged-on report raises
        /// Connected and clears the flag. Nothing happens unless resiliency was enabled.
        /// </summary>
        private void OnLoggedOn(bool isLoggedOn)
        {
            if (mResiliency)
            {
                // Becoming disconnected
                if (!mIsClientLoggedOff && !isLoggedOn)
                {
                    if (OnServerConnectionUpdated != null)
                    {
                        OnServerConnectionUpdated(new CommunicatorConnectionChangeEventArgs(EventArguments.ConnectionStatus.Disconnected));
                    }

                    mIsClientLoggedOff = true;
                    Logger.Log(this, Level.Info, "MiCollab client connection lost. Removing agent presence from all groups");
                }

                // Coming back from lost connection
                if (mIsClientLoggedOff && isLoggedOn)
                {
                    if (OnServerConnectionUpdated != null)
                    {
                        OnServerConnectionUpdated(new CommunicatorConnectionChangeEventArgs(EventArguments.ConnectionStatus.Connected));
                    }

                    mIsClientLoggedOff = false;
                    Logger.Log(this, Level.Info, "MiCollab client connection restored. adding agent presence to groups just like it was before connection lost");
                }
            }
        }

        /// <summary>
        /// Raises OnTerminating, shuts the API down, then raises OnTerminated. An exception at any
        /// step, including one from a handler, skips the remaining steps and is reported through
        /// OnTerminationError.
        /// </summary>
        private void OnMiCollabClientTerminating()
        {
            try
            {
                if(null != OnTerminating)
                {
                    OnTerminating();
                }
                ApiClient.Shutdown();
                Logger.Log(this, Level.Info, "MiCollab Client controller terminated!");
                if(null != OnTerminated)
                {
                    OnTerminated();
                }
            }
            catch(Exception e)
            {
                Logger.Log(this, Level.Error, "Could not terminate MiCollab Client controller: {0}", e.Message);
                if(null != OnTerminationError)
                {
                    OnTerminationError(new CommunicatorTerminationEventArgs(e.Message));
                }
            }
        }

        /// <summary>
        /// Raises the static connection event directly without changing mIsClientLoggedOff, so
        /// later real logon changes are still judged by the flag's own value.
        /// </summary>
        internal void SimulateServerDisconnection()
        {
            if (OnServerConnectionUpdated != null)
            {
                OnServerConnectionUpdated(new CommunicatorConnectionChangeEventArgs(EventArguments.ConnectionStatus.Disconnected));
            }
        }

        internal void SimulateServerConnection()
        {
            if (OnServerConnectionUpdated != null)
            {
                OnServerConnectionUpdated(new CommunicatorConnectionChangeEventArgs(EventArguments.ConnectionStatus.Connected));
            }
        }
    }
}
