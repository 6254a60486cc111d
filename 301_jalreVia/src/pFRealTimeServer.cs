/*
 * Wraps an IProviderManager as the client's real-time server. It keeps connection state in four
 * flags, raises connection events to registered observers, and forwards monitoring requests and
 * agent or conversation commands to the provider's state provider, monitor manager and command
 * controller. Connect logs in and then subscribes this object to the provider's disconnect and
 * connect notifications, whose handlers keep the flags in step afterwards. Commands resolve the
 * current employee lazily through a cached IEmployeeAssistant, and most turn exceptions into a
 * ServerRejection, BadRequest or null result. StoreServerTimeZoneId must finish before
 * ConvertToClientTime can convert times of Unspecified kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Services;
using jalreVia.Properties;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.HttpClient;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using jaltaRen.Storage.Common;

namespace jalreVia
{
    using Resources = jalreVia.Properties.Resources;
    /// <summary>
    /// Both IObserver interfaces are implemented explicitly, so the provider can push disconnect
    /// and connect notifications to the same instance that owns the connection flags. Callers cast
    /// this to the wanted observer type when subscribing, as Connect does.
    /// </summary>
    internal class pFRealtimeServer : IRealtimeServer, IServerConnection, IDisposable, IObserver<DisconnectedEventArgs>, IObserver<ConnectedEventArgs>
    {
        #region Fields

        /// <summary>
        /// Set on first need by GetEmployeeId and several command methods, then reused for the life
        /// of this object; nothing here sets it back to null.
        /// </summary>
        private IEmployeeAssistant mEmployeeAssistant;
        /// <summary>
        /// Subscription handle from the last successful Connect; it is disposed and replaced on
        /// each later successful Connect and disposed again in Dispose.
        /// </summary>
        private IDisposable mDisconnectedSubscription;
        /// <summary>
        /// Handle for the ConnectedEventArgs subscription; disposing it stops the handler that
        /// restores IsConnected after the provider reconnects.
        /// </summary>
        private IDisposable mConnectedSubscription;
        /// <summary>
        /// True selects reference-counted visual queue monitoring in AddMonitor and RemoveMonitor;
        /// false re-attaches the feed on every AddMonitor and tears down on every RemoveMonitor. It
        /// starts true and is replaced by the OnDemandIVQ setting when that can be read.
        /// </summary>
        public bool mOnDemandIVQ;
        #endregion

        #region Events

        /// <summary>
        /// Raised through the private Raise helpers, which skip the call when no handler is
        /// attached; AddObserver and RemoveObserver attach or detach all six at once.
        /// </summary>
        public event Action<IServerConnection> Connecting;
        public event Action<IServerConnection> Connected;
        public event Action<IServerConnection, string> ConnectionFailed;
        public event Action<IServerConnection, string> ConnectionFaulted;
        public event Action<IServerConnection> Disconnecting;
        public event Action<IServerConnection> Disconnected;

        #endregion

        #region Properties
        /// <summary>
        /// Set once in the constructor and used for every provider call; Dispose disposes it.
        /// </summary>
        public IProviderManager ProviderManager { get; private set; }
        /// <summary>
        /// The four flags are set together on each transition, so when a connect or disconnect
        /// method finishes at most one of IsConnected, IsConnecting and IsDisconnecting is true.
        /// IsFaulted becomes true only when Connect throws.
        /// </summary>
        public bool IsConnected { get; private set; }
        public bool IsConnecting { get; private set; }
        public bool IsDisconnecting { get; private set; }
        public bool IsFaulted { get; private set; }

        public string ServerName
        {
            // Fixed display name; it does not come from the provider.
            get { return "Realtime Provider Service"; }
        }

        /// <summary>
        /// Empty until StoreServerTimeZoneId receives an Accepted response; ConvertToClientTime
        /// needs it for times whose kind is Unspecified.
        /// </summary>
        public string ServerTimeZoneId { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// A null provider manager throws before any state is set. The OnDemandIVQ setting is read
        /// here once and is not read again later.
        /// </summary>
        internal pFRealtimeServer(IProviderManager providerManager)
        {
            if (providerManager == null)
            {
                throw new ArgumentNullException("Must provide a valid Provider Manager to the realtime server");
            }

            IsConnected = false;
            ProviderManager = providerManager;

            // When the provider is already connected the command controller is fetched once up
            // front; the returned value is discarded, so only the call's side effects matter.
            if (providerManager.IsConnected)
            {
                ProviderManager.GetCommandController();
            }

            // Preset to true so that a failure to read settings still leaves reference-counted
            // monitoring on.
            mOnDemandIVQ = true;
            try
            {
                mOnDemandIVQ = Properties.Settings.Default.OnDemandIVQ;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Unable to get OnDemandIVQ setting, will be true: {0}", ex);
            }
        }

        #endregion

        #region IServerConnection Interface implementation

        /// <summary>
        /// Blocks the calling thread for up to 30 seconds while the provider initializes, then
        /// reports exactly one outcome: Connected on Success, ConnectionFailed with the return code
        /// name for any other code, or ConnectionFaulted when anything throws.
        /// </summary>
        public void Connect(IAuthenticationDetails authentication)
        {
            // A call made while already connected or connecting is ignored without raising any
            // event.
            if (IsConnected || IsConnecting)
            {
                return;
            }

            IsConnected = false;
            IsConnecting = true;
            IsDisconnecting = false;
            IsFaulted = false;

            // Connecting is raised before the login starts, so observers see it even when the
            // login then fails or throws.
            RaiseConnectingEvent();

            try
            {
                // A null authentication or a synchronous failure in Initialize throws here and
                // goes to the catch, which marks the server faulted.
                var result = ProviderManager.Initialize(ClientType.ThickClient,
                                                        authentication.IsUsingSSL,Extension.Instance.UIThreadContext);
              
                // Preset so that a login that does not finish in time is reported through
                // ConnectionFailed with the ProviderTimeout code.
                RTServerReturnCode loginResult = RTServerReturnCode.ProviderTimeout;

                // Wait returns false on timeout, which leaves ProviderTimeout in place. If the
                // task faulted, Wait throws and the catch reports a fault rather than a failed
                // login.
                if (result.Wait(TimeSpan.FromSeconds(30)))
                {
                    loginResult = result.Result.RC;
                }

                if (loginResult == RTServerReturnCode.Success)
                {
                    // Observers are subscribed only after a successful login, so disconnect and
                    // reconnect notifications are not seen before the first connection. Each later
                    // successful Connect replaces the earlier subscriptions.
                    mDisconnectedSubscription?.Dispose();
                    mConnectedSubscription?.Dispose();
                    // The casts choose which Subscribe overload is used, and so which of the two
                    // explicit OnNext handlers each subscription feeds.
                    mDisconnectedSubscription = ProviderManager.Subscribe((IObserver<DisconnectedEventArgs>)this);
                    mConnectedSubscription = ProviderManager.Subscribe((IObserver<ConnectedEventArgs>)this);
                    IsConnecting = false;
                    IsConnected = true;
                    IsDisconnecting = false;
                    IsFaulted = false;

                    // Observers run synchronously here, before the command controller is fetched
                    // on the next line. An exception from an observer reaches the catch and turns
                    // this successful login into a fault.
                    RaiseConnectedEvent();
                    ProviderManager.GetCommandController();
                }
                else
                {
                    IsConnecting = false;
                    IsConnected = false;
                    IsDisconnecting = false;
                    IsFaulted = false;

                    // The code is passed as its enum name; for example, a timed-out login gives
                    // the text ProviderTimeout.
                    RaiseConnectionFailedEvent(loginResult);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error in pfRealtimeServer connect: {0}", ex);

                IsConnecting = false;
                IsConnected = false;
                IsDisconnecting = false;
                IsFaulted = true;

                // Faulted carries a null message; the exception appears only in the log.
                RaiseConnectionFaulted();
            }
        }

        /// <summary>
        /// Only updates the flags and raises Disconnecting, then Disconnected. It makes no call on
        /// ProviderManager and leaves the provider subscriptions in place.
        /// </summary>
        public void Disconnect()
        {
            IsDisconnecting = true;
            IsConnecting = false;
            IsFaulted = false;

            // IsDisconnecting is true only while Disconnecting handlers run; IsConnected keeps its
            // earlier value until they return.
            RaiseDisconnectingEvent();

            IsDisconnecting = false;
            IsConnected = false;
            IsFaulted = false;

            RaiseDisconnectedEvent();
        }

        /// <summary>
        /// A null observer is ignored. Adding the same observer twice attaches each handler twice,
        /// so each event then calls it twice.
        /// </summary>
        public void AddObserver(IServerConnectionObserver observer)
        {
            if (observer != null)
            {
                Connecting += observer.OnConnecting;
                Connected += observer.OnConnected;
                ConnectionFailed += observer.OnConnectionFailed;
                ConnectionFaulted += observer.OnConnectionFaulted;
                Disconnecting += observer.OnDisconnecting;
                Disconnected += observer.OnDisconnected;
            }
        }

        /// <summary>
        /// Reverses AddObserver. Removing an observer that was never added has no effect, and one
        /// removal detaches only one of any duplicate attachments.
        /// </summary>
        public void RemoveObserver(IServerConnectionObserver observer)
        {
            if (observer != null)
            {
                Connecting -= observer.OnConnecting;
                Connected -= observer.OnConnected;
                ConnectionFailed -= observer.OnConnectionFailed;
                ConnectionFaulted -= observer.OnConnectionFaulted;
                Disconnecting -= observer.OnDisconnecting;
                Disconnected -= observer.OnDisconnected;
            }
        }

        /// <summary>
        /// Returns the value chosen in the constructor, which governs how AddMonitor and
        /// RemoveMonitor treat visual queue monitors.
        /// </summary>
        public bool GetOnDemandIVQSetting()
        {
            return mOnDemandIVQ;
        }

        #endregion

        #region IRealtimeServer Interface implementation

        /// <summary>
        /// Only pFVisualQueueMonitor instances are handled; any other monitor is ignored, as null
        /// is.
        /// </summary>
        public void AddMonitor(IRealtimeDeviceMonitor monitor)
        {
            if (monitor == null)
                return;

            if (monitor is pFVisualQueueMonitor)
            {
                var ivqMonitor = monitor as pFVisualQueueMonitor;
                // In on-demand mode the queued conversation feed is attached only when the monitor
                // has no references yet, and each call adds one reference. For example, two views
                // adding the same monitor attach the feed once, and RemoveMonitor then releases
                // the references one at a time. Without on-demand mode every call attaches a fresh
                // feed and no references are kept.
                if (mOnDemandIVQ)
                {
                    // only refresh first time
                    if (!ivqMonitor.HasMonitorReferences)
                        ivqMonitor.ObserveCallRecords(ProviderManager.GetRealTimeStateProvider().QueuedConversationsFor(new Guid[] { ivqMonitor.DeviceID }));

                    ivqMonitor.AddMonitorReference();
                }
                else
                    ivqMonitor.ObserveCallRecords(ProviderManager.GetRealTimeStateProvider().QueuedConversationsFor(new Guid[] { ivqMonitor.DeviceID }));
            }
        }

        /// <summary>
        /// Non-visual-queue monitors and null are ignored, matching AddMonitor.
        /// </summary>
        public void RemoveMonitor(IRealtimeDeviceMonitor monitor)
        {
            if (monitor == null)
            {
                return;
            }

            if (monitor is pFVisualQueueMonitor)
            {
                var ivqMonitor = monitor as pFVisualQueueMonitor;

                // One reference is dropped before the test below, so teardown runs on the call
                // that removes the last reference.
                if (mOnDemandIVQ)
                {
                    ivqMonitor.RemoveMonitorReference();
                }

                // Teardown order: detach the feed so no more records arrive, clear what was
                // collected, then remove the device monitor from the provider. Without on-demand
                // mode every removal tears down.
                if (!mOnDemandIVQ || (mOnDemandIVQ && !ivqMonitor.HasMonitorReferences))
                {
                    ivqMonitor.ObserveCallRecords(null);
                    ivqMonitor.ClearInternalCollection();
                    ProviderManager.GetMonitorManager().RemoveVisualQueueMonitor(ivqMonitor.DeviceID);
                }
            }
        }

        /// <summary>
        /// Unlike RemoveMonitor, this ignores references and the on-demand setting: it removes the
        /// device monitor from the provider and then hands the object back to
        /// pFRealtimeMonitorFactory.
        /// </summary>
        public void ReleaseMonitor(IRealtimeDeviceMonitor monitor)
        {
            if (monitor == null)
            {
                return;
            }

            if (monitor is pFVisualQueueMonitor)
            {
                var ivqMonitor = monitor as pFVisualQueueMonitor;

                ProviderManager.GetMonitorManager().RemoveVisualQueueMonitor(ivqMonitor.DeviceID);

                pFRealtimeMonitorFactory.Instance.ReleaseMonitor(ivqMonitor);
            }
        }

        /// <summary>
        /// A null list throws, while an empty list is passed on unchanged. Unlike the Add and
        /// Remove monitor methods, provider exceptions are not caught here and reach the caller.
        /// </summary>
        public IObservableCollection<jaltaRen.Application.Data.RealTime.Statistics.AgentState> MonitorAgents(IEnumerable<Guid> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("Must provide a valid list of Ids to MonitorAgents, even if it empty");
            }

            return ProviderManager.GetRealTimeStateProvider().AgentStatesFor(ids);
        }

        /// <summary>
        /// Same contract as MonitorAgents, for agent group states.
        /// </summary>
        public IObservableCollection<AgentGroupState> MonitorAgentGroups(IEnumerable<Guid> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("Must provide a valid list of Ids to MonitorAgentGroups, even if it empty");
            }

            return ProviderManager.GetRealTimeStateProvider().AgentGroupStatesFor(ids);
        }

        /// <summary>
        /// Same contract as MonitorAgents, for queue states.
        /// </summary>
        public IObservableCollection<jaltaRen.Application.Data.RealTime.Statistics.QueueState> MonitorQueues(IEnumerable<Guid> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("Must provide a valid list of Ids to MonitorQueues, even if it empty");
            }

            return ProviderManager.GetRealTimeStateProvider().QueueStatesFor(ids);
        }

        /// <summary>
        /// Same contract as MonitorAgents, for queue group states.
        /// </summary>
        public IObservableCollection<QueueGroupState> MonitorQueueGroups(IEnumerable<Guid> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("Must provide a valid list of Ids to MonitorQueueGroups, even if it empty");
            }

            return ProviderManager.GetRealTimeStateProvider().QueueGroupStatesFor(ids);
        }

        /// <summary>
        /// Same contract as MonitorAgents, for employee states.
        /// </summary>
        public IObservableCollection<EmployeeState> MonitorEmployees(IEnumerable<Guid> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("Must provide a valid list of Ids to MonitorEmployees, even if it empty");
            }

            return ProviderManager.GetRealTimeStateProvider().EmployeeStatesFor(ids);
        }

        /// <summary>
        /// Errors are swallowed after only the exception message is logged, so callers get no sign
        /// of whether the monitor was added.
        /// </summary>
        public void AddEmployeeMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().AddEmployeeMonitor(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "AddEmployeeMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }

        public void RemoveEmployeeMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().RemoveEmployeeMonitor(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RemoveEmployeeMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }
        /// <summary>
        /// Registers the agent monitor and then the shift monitor for the same id. If the first
        /// call throws, the shift monitor is not added.
        /// </summary>
        public void AddAgentMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().AddAgentMonitor(id);
                ProviderManager.GetMonitorManager().AddAgentShiftMonitor(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "AddAgentMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }

        /// <summary>
        /// Removes the monitors in the same order as AddAgentMonitor; a failure in the first
        /// removal leaves the shift monitor registered.
        /// </summary>
        public void RemoveAgentMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().RemoveAgentMonitor(id);
                ProviderManager.GetMonitorManager().RemoveAgentShiftMonitor(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RemoveAgentMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }

        /// <summary>
        /// Errors are logged and swallowed, as in AddEmployeeMonitor.
        /// </summary>
        public void AddAgentGroupMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().AddAgentGroupMonitor(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "AddAgentGroupMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }

        public void RemoveAgentGroupMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().RemoveAgentGroupMonitor(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RemoveAgentGroupMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }

        /// <summary>
        /// Registers the provider's Now queue monitor for this id; RemoveQueueMonitor undoes it.
        /// </summary>
        public void AddQueueMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().AddQueueNowMonitor(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "AddQueueMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }

        public void RemoveQueueMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().RemoveQueueNowMonitor(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RemoveQueueMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }

        /// <summary>
        /// Registers the provider's Now queue group monitor; RemoveQueueGroupMonitor undoes it.
        /// </summary>
        public void AddQueueGroupMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().AddQueueGroupNowMonitor(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "AddQueueGroupMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }

        public void RemoveQueueGroupMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().RemoveQueueGroupNowMonitor(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RemoveQueueGroupMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }

        /// <summary>
        /// Errors are logged and swallowed, as for the other monitor registrations.
        /// </summary>
        public void AddAcdConversationMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().AddAcdConversationMontior(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "AddAcdConversationMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }

        public void RemoveAcdConversationMonitor(Guid id)
        {
            try
            {
                ProviderManager.GetMonitorManager().RemoveAcdConversationMontior(id);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RemoveAcdConversationMonitor (id = {0}) returned an error: {1}", id, e.Message);
            }
        }

        /// <summary>
        /// The command methods below share this pattern. Only exceptions thrown while getting the
        /// controller or starting the request are caught and turned into a completed
        /// ServerRejection task. A task returned by the controller that faults later is handed back
        /// unchanged, and its exception surfaces to whoever awaits it.
        /// </summary>
        public Task<CommandResult> JoinAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "RTClient: Request Join Agent Group for agent {0}", agentId);
                return ProviderManager.GetCommandController().JoinAgentGroups(agentId, agentGroups);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "JoinAgentGroups {0} failed with the following reason: {1}", agentId, e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Mirror of JoinAgentGroups for leaving the listed groups.
        /// </summary>
        public Task<CommandResult> LeaveAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "RTClient: Request Leave Agent Group for agent {0}", agentId);
                return ProviderManager.GetCommandController().LeaveAgentGroups(agentId, agentGroups);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "LeaveAgentGroups {0} failed with the following reason: {1}", agentId, e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// The make-busy reason id is sent with the request; failures follow the ServerRejection
        /// pattern of JoinAgentGroups.
        /// </summary>
        public Task<CommandResult> SetAgentMakeBusy(Guid agentId, Guid makeBusyId)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "RTClient: Request Set Make Busy for agent with reason {0} - {1}", agentId, makeBusyId);
                return ProviderManager.GetCommandController().SetAgentMakeBusy(agentId, makeBusyId);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "SetAgentMakeBusy {0} failed with the following reason: {1}", agentId, e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Clears make-busy for the agent; no reason id is needed.
        /// </summary>
        public Task<CommandResult> RemoveAgentMakeBusy(Guid agentId)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "RTClient: Request Remove Make Busy for agent {0}", agentId);
                return ProviderManager.GetCommandController().RemoveAgentMakeBusy(agentId);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RemoveAgentMakeBusy {0} failed with the following reason: {1}", agentId, e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// The do-not-disturb reason id is sent with the request; failures give ServerRejection.
        /// </summary>
        public Task<CommandResult> SetAgentDoNotDisturb(Guid agentId, Guid dndReasonId)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "RTClient: Request Set DND for agent with reason {0} - {1}", agentId, dndReasonId);
                return ProviderManager.GetCommandController().SetAgentDoNotDisturb(agentId, dndReasonId);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "SetAgentDoNotDisturb {0} failed with the following reason: {1}", agentId, e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Clears do-not-disturb for the agent; failures give ServerRejection.
        /// </summary>
        public Task<CommandResult> RemoveAgentDoNotDisturb(Guid agentId)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "RTClient: Request Remove DND for agent {0}", agentId);
                return ProviderManager.GetCommandController().RemoveAgentDoNotDisturb(agentId);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RemoveAgentDoNotDisturb {0} failed with the following reason: {1}", agentId, e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Unlike the other agent commands, no verbose request line is logged before the call.
        /// </summary>
        public Task<CommandResult> Login(Guid agentId)
        {
            try
            {
                return ProviderManager.GetCommandController().Login(agentId);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Login {0} failed with the following reason: {1}", agentId, e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Returns the raw HTTP response. A local failure gives ExpectationFailed with the
        /// LocalException resource text, a status that no other fallback in this class uses.
        /// </summary>
        public Task<HttpResponse> LoginCommand(Guid employeeId)
        {
            try
            {
                return ProviderManager.GetCommandController().LoginCommand(employeeId);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "LoginCommand {0} failed with the following reason: {1}", employeeId, e.Message);
            }

            return Task.FromResult(new HttpResponse
            {
                HttpStatusCode = HttpStatusCode.ExpectationFailed,
                StatusText = Resources.LocalException
            });
        }

        public Task<CommandResult> Logout(Guid agentId)
        {
            try
            {
                return ProviderManager.GetCommandController().Logout(agentId);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Logout {0} failed with the following reason: {1}", agentId, e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Takes an employee id, like LoginCommand, but returns a CommandResult instead of an HTTP
        /// response.
        /// </summary>
        public Task<CommandResult> LogoutCommand(Guid employeeId)
        {
            try
            {
                return ProviderManager.GetCommandController().LogoutCommand(employeeId);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "LogoutCommand {0} failed with the following reason: {1}", employeeId, e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Returns an empty observable collection instead of throwing when the provider call fails,
        /// so callers always get a collection to bind to.
        /// </summary>
        public IObservableCollection<AcdConversation> MonitorAcdConversations(IEnumerable<Guid> agentIds)
        {
            try
            {
                return ProviderManager.GetRealTimeStateProvider().AcdConversationsFor(agentIds);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "MonitorAcdConversations failed with the following reason: {0}", e.Message);
            }
            return new List<AcdConversation>().ToObservableCollection();
        }

        /// <summary>
        /// The employee is resolved before the media type check, so when there is no current
        /// employee this logs and returns null. Any media type other than SMSMediaServer is sent as
        /// PrecipiaAcdMediaServer, and monthDate is passed through as given, empty by default.
        /// </summary>
        public Uri GetUri(NodeTypes mediaType, CommandType command, String itemId, String monthDate = "")
        {
            try
            {
                var employeeId = GetEmployeeId();

                if (mediaType == NodeTypes.SMSMediaServer)
                {
                    return ProviderManager.GetCommandController().CreateUri(NodeTypes.SMSMediaServer, command, itemId, employeeId, monthDate);
                }
                else
                {
                    return ProviderManager.GetCommandController().CreateUri(NodeTypes.PrecipiaAcdMediaServer, command, itemId, employeeId, monthDate);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RTClient: Failed to Obtain URI for {0} with command {1} for item {2}\r\n{3}",
                                                       mediaType, command, itemId, e.Message);
            }
            return null;
        }

        /// <summary>
        /// The month argument is the current UTC time formatted as a two-digit month followed by a
        /// four-digit year. Failures, including a missing employee, return null.
        /// </summary>
        public Uri GetPreviewUriFor(Conversation conversation)
        {
            try
            {
                return ProviderManager.GetCommandController().GetPreviewUriFor(conversation, GetEmployeeId(), DateTime.UtcNow.ToString("MMyyyy"));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RTClient: Failed to Obtain Preview URI for {0}: {1} because {2}",
                                                       conversation.ConversationId, conversation.MediaServerType, e);
            }
            return null;
        }

        /// <summary>
        /// Takes no month argument, unlike the preview URIs; failures return null.
        /// </summary>
        public Uri GetAcceptUriFor(AcdConversation conversation)
        {
            try
            {
                return ProviderManager.GetCommandController().GetAcceptUriFor(conversation, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RTClient: Failed to obtain Reply URI for {0} because {1}",
                                                       conversation.MediaServerType, e);
            }
            return null;
        }

        /// <summary>
        /// Uses the same UTC month-and-year argument as GetPreviewUriFor; failures return null.
        /// </summary>
        public Uri GetWorkTimerPreviewUriFor(Conversation conversation)
        {
            try
            {
                return ProviderManager.GetCommandController().GetWorkTimerPreviewUriFor(conversation, GetEmployeeId(), DateTime.UtcNow.ToString("MMyyyy"));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RTClient: Failed to Obtain Work Timer Preview URI for {0}: {1} because {2}",
                                                       conversation.ConversationId, conversation.MediaServerType, e);
            }
            return null;
        }
        #endregion

        #region PRECIPIA RT / CSR : Actual RealTime Preview UI functions.

        /// <summary>
        /// The draft is created for the current employee. Failures, including a missing employee,
        /// give a BadRequest response.
        /// </summary>
        public Task<HttpResponse> CreateDraft()
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Requesting creation of draft");
                return ProviderManager.GetCommandController().CreateDraft(GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to create draft {0}", e);
            }
            return Task.FromResult(new HttpResponse
            {
                HttpStatusCode = HttpStatusCode.BadRequest
            });
        }

        /// <summary>
        /// Sends an OutboundPhone originate with only the destination and the related conversation
        /// id. The two null arguments take the sender and message positions that SendSms fills.
        /// </summary>
        public Task<HttpResponse> AgentOutboundCall(String to, String relatedConversationId)
        {
            try
            {
                if (mEmployeeAssistant == null)
                {
                    mEmployeeAssistant = alroLix.Instance.Encapsulate<IEmployeeAssistant>(null);
                }

                return ProviderManager.GetCommandController().Originate(ConversationRequestType.OutboundPhone, to, null,
                                                                        null, relatedConversationId: relatedConversationId);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to make AgentOutboundCall {0}", e);
            }
            return Task.FromResult(new HttpResponse
            {
                HttpStatusCode = HttpStatusCode.BadRequest
            });
        }

        /// <summary>
        /// Reads the employee id directly from the assistant instead of through GetEmployeeId, so a
        /// missing employee appears as a NullReferenceException that the catch turns into
        /// ServerRejection.
        /// </summary>
        public Task<CommandResult> AgentConsultationCall(AcdConversation conversation, Guid to)
        {
            try
            {
                if (mEmployeeAssistant == null)
                {
                    mEmployeeAssistant = alroLix.Instance.Encapsulate<IEmployeeAssistant>(null);
                }

                return ProviderManager.GetCommandController().ConsultationCall(conversation, mEmployeeAssistant.Employee.ID, to);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to make AgentConsultationCall {0}", e);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// The digits are stamped with local DateTime.Now, not UTC.
        /// </summary>
        public Task<CommandResult> Dtmf(AcdConversation conversation, string digits)
        {
            try
            {
                if (mEmployeeAssistant == null)
                {
                    mEmployeeAssistant = alroLix.Instance.Encapsulate<IEmployeeAssistant>(null);
                }

                return ProviderManager.GetCommandController().Dtmf(conversation, mEmployeeAssistant.Employee.ID, digits, DateTime.Now);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed Dtmf {0}", e);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Returns nothing: failures are only logged, and whatever the controller call returns is
        /// not observed here.
        /// </summary>
        public void RequestAgentGreeting(String recordingName, bool isDefaultRecording)
        {
            try
            {
                if (mEmployeeAssistant == null)
                {
                    mEmployeeAssistant = alroLix.Instance.Encapsulate<IEmployeeAssistant>(null);
                }

                ProviderManager.GetCommandController().RequestAgentGreeting(mEmployeeAssistant.Employee.ID, recordingName, isDefaultRecording);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to RequestPreAnnounce {0}", e);
            }
        }

        /// <summary>
        /// Returns null when the controller call throws.
        /// </summary>
        public Uri GetDownloadPromptUri()
        {
            try
            {
                if (mEmployeeAssistant == null)
                {
                    mEmployeeAssistant = alroLix.Instance.Encapsulate<IEmployeeAssistant>(null);
                }

                return ProviderManager.GetCommandController().GetDownloadPromptUri();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to GetDownloadPromptUri {0}", e);
            }

            return null;
        }

        /// <summary>
        /// On failure this returns a BadRequest response.
        /// </summary>
        public Task<HttpResponse> SendSms(string @from, string to, string message)
        {
            try
            {
                Extension.LogInfo("Sending SMS");
                // Originate receives the recipient before the sender: to, then from, then the
                // message text.
                return ProviderManager.GetCommandController()
                    .Originate(ConversationRequestType.SMS, @to, @from, message);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to send SMS {0}", e);
            }
            return Task.FromResult(new HttpResponse
            {
                HttpStatusCode = HttpStatusCode.BadRequest
            });
        }

        /// <summary>
        /// The employee id is sent as the originator and the arguments are passed as to, then from.
        /// Like SendSms, a failure returns a BadRequest response.
        /// </summary>
        public Task<HttpResponse> CreateOutboundSMS(string from, string to, string message)
        {
            try
            {
                Extension.LogInfo("Sending Outbound SMS");
                return ProviderManager.GetCommandController()
                    .CreateOutboundSMS(GetEmployeeId(), to, from, message);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to send Outbound SMS {0}", e);
            }
            return Task.FromResult(new HttpResponse
            {
                HttpStatusCode = HttpStatusCode.BadRequest
            });
        }

        #endregion

        #region Additional functions

        /// <summary>
        /// The hard cast means a Conversation that is not an AcdConversation throws here and
        /// returns ServerRejection without reaching the controller. emailAcceptType defaults to
        /// empty.
        /// </summary>
        public Task<CommandResult> Accept(Conversation conversation, string emailAcceptType = "")
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Requesting for Accept on conversation {0} with type {1}", conversation.ConversationId, emailAcceptType);
                return ProviderManager.GetCommandController().Accept((AcdConversation)conversation, GetEmployeeId(), emailAcceptType);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error for Accept for {0}: {1} because {2}", conversation.ConversationId, conversation.MediaServerType, e);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Uses the same cast rule as Accept, but a failure gives a BadRequest HTTP response
        /// instead of ServerRejection.
        /// </summary>
        public Task<HttpResponse> AcceptRetry(Conversation conversation, String emailAcceptType)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Requesting for AcceptRetry on conversation {0} with type {1}", conversation.ConversationId, emailAcceptType);
                return ProviderManager.GetCommandController().AcceptRetry((AcdConversation)conversation, GetEmployeeId(), emailAcceptType);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error for AcceptRetry for {0}: {1} because {2}", conversation.ConversationId, conversation.MediaServerType, e);
            }
            return Task.FromResult(new HttpResponse()
            {
                HttpStatusCode = HttpStatusCode.BadRequest
            });
        }

        /// <summary>
        /// Marks the conversation as junk for the current employee; failures give ServerRejection.
        /// </summary>
        public Task<CommandResult> JunkConversation(Conversation conversation)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Requesting Junk on conversation {0}", conversation.ConversationId);
                return ProviderManager.GetCommandController().JunkConversation(conversation, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to mark conversation {0}: {1} as junk because {2}", conversation.ConversationId, conversation.MediaServerType, e);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Discards the draft for the current employee; failures give ServerRejection.
        /// </summary>
        public Task<CommandResult> DiscardDraftConversation(Conversation conversation)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Requesting DiscardDraft on conversation {0}", conversation.ConversationId);
                return ProviderManager.GetCommandController().DiscardDraftConversation(conversation, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to discard draft conversation {0}: {1} because {2}", conversation.ConversationId, conversation.MediaServerType, e);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Discards the forward draft for the current employee; failures give ServerRejection.
        /// </summary>
        public Task<CommandResult> DiscardForwardDraftConversation(Conversation conversation)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Requesting DiscardForwardDraft for conversation {0}", conversation.ConversationId);
                return ProviderManager.GetCommandController().DiscardForwardDraftConversation(conversation, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to discard forward draft conversation for {0}: {1} because {2}", conversation.ConversationId, conversation.MediaServerType, e);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Uses as rather than a cast, so a conversation of another type is passed on as null and
        /// the controller decides the outcome.
        /// </summary>
        public Task<CommandResult> DeclineConversation(Conversation conversation)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Requesting Decline on conversation {0}",
                           conversation.ConversationId);
                return ProviderManager.GetCommandController().Decline(conversation as AcdConversation, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to mark conversation {0}: {1} as declined because {2}", conversation.ConversationId, conversation.MediaServerType, e);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// All three strings are passed through unchecked; the change is logged at info level with
        /// the property name and new value.
        /// </summary>
        public Task<CommandResult> ChangeMediaProperty(Conversation conversation, string propertyToChange,
                                                        string propertyValue, string actionType)
        {
            try
            {
                Extension.LogInfo("Requesting change property on conversation {0}; property {1} to value {2}", conversation.ConversationId, propertyToChange, propertyValue);
                return ProviderManager.GetCommandController().ChangeMediaProperty(conversation, GetEmployeeId(),
                                                                                   propertyToChange, propertyValue, actionType);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to change property for conversation {0} because {1}",
                                                        conversation.ConversationId, e);
            }

            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Originates a SupervisorRequestHelp conversation to the given supervisor number, linked
        /// to the related conversation id. Failures give BadRequest.
        /// </summary>
        public Task<HttpResponse> RequestHelp(string supervisorDn, string relatedConversationID)
        {
            try
            {
                if (mEmployeeAssistant == null)
                {
                    mEmployeeAssistant = alroLix.Instance.Encapsulate<IEmployeeAssistant>(null);
                }

                return ProviderManager.GetCommandController().Originate(ConversationRequestType.SupervisorRequestHelp, supervisorDn,
                                                                        null, null, relatedConversationId: relatedConversationID);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to make RequestHelp {0}", e);
            }
            return Task.FromResult(new HttpResponse
            {
                HttpStatusCode = HttpStatusCode.BadRequest
            });
        }

        /// <summary>
        /// Blocks for up to 10 seconds before returning. If the task faults in that time, Wait
        /// throws and the result becomes ServerRejection; if it is still running after 10 seconds,
        /// the unfinished task is returned as it is.
        /// </summary>
        public Task<CommandResult> TagCategoryConversation(Conversation conversation, string category)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Requesting tag category {0} on conversation {1}", category, conversation.ConversationId);
                var result = ProviderManager.GetCommandController().TagCategory(conversation, GetEmployeeId(), category);
                result.Wait(TimeSpan.FromSeconds(10));
                return result;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to reroute conversation {0} because {1}", conversation.ConversationId, e);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Marks the conversation as needing no reply; failures give ServerRejection.
        /// </summary>
        public Task<CommandResult> NoReplyNeededFor(Conversation conversation)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Requesting No Reply on conversation {0}", conversation.ConversationId);
                return ProviderManager.GetCommandController().NoReplyNeededFor(conversation, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to mark conversation {0}: {1} as NoReplyNeeded because {2}",
                                                        conversation.ConversationId, conversation.MediaServerType, e);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Passes the conversation through as, like DeclineConversation, so other conversation
        /// types reach the controller as null.
        /// </summary>
        public Task<CommandResult> HoldConversation(Conversation conversation)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Requesting Hold on conversation {0}",
                           conversation.ConversationId);
                return ProviderManager.GetCommandController().Hold(conversation as AcdConversation, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to mark conversation {0}: {1} as Hold because {2}", conversation.ConversationId, conversation.MediaServerType, e);
            }

            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Reverses HoldConversation with the same as conversion and the same ServerRejection
        /// fallback.
        /// </summary>
        public Task<CommandResult> RemoveHoldConversation(Conversation conversation)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Requesting Remove Hold on conversation {0}",
                           conversation.ConversationId);
                return ProviderManager.GetCommandController().RemoveHold(conversation as AcdConversation, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to mark conversation {0}: {1} as Remove Hold because {2}", conversation.ConversationId, conversation.MediaServerType, e);
            }

            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Works on a QueuedConversation rather than an AcdConversation, and logs the request at
        /// info level.
        /// </summary>
        public Task<CommandResult> PickConversation(QueuedConversation conversation)
        {
            try
            {
                Extension.LogInfo("Requesting Pick on conversation {0}", conversation.ConversationId);
                return ProviderManager.GetCommandController().PickConversation(conversation, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to pick conversation {0}: {1} because {2}",
                                                        conversation.ConversationId, conversation.MediaServerType, e);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// The argument order differs from EnterClassificationCode: here the code id comes before
        /// the employee id, there it comes after.
        /// </summary>
        public Task<CommandResult> EnterAccountCode(AcdConversation conversation, Guid accountCodeId)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Sending Account Code {0} for conversation {1}", accountCodeId,
                           conversation.ConversationId);
                return ProviderManager.GetCommandController().EnterAccountCode(conversation, accountCodeId, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "EnterAccountCode {0} for {1} failed with the following reason: {2}", accountCodeId, conversation.ConversationId, e.Message);
            }

            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Sends the classification code with the current employee id; failures give
        /// ServerRejection.
        /// </summary>
        public Task<CommandResult> EnterClassificationCode(AcdConversation conversation, Guid classificationCodeId)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Sending Classification Code {0} for conversation ID {1}", classificationCodeId,
                           conversation.ConversationId);
                return ProviderManager.GetCommandController().EnterClassificationCode(conversation, GetEmployeeId(), classificationCodeId);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "EnterClassificationCode {0} for conversation ID {1} failed with the following reason: {2}", classificationCodeId, conversation.ConversationId, e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Cancels the current employee's work timer; no conversation is needed.
        /// </summary>
        public Task<CommandResult> CancelWorkTimer()
        {
            try
            {
                Logger.Log(this, Level.Verbose, "CancelWorkTimer called");
                return ProviderManager.GetCommandController().CancelWorkTimer(GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "CancelWorkTimer failed with the following reason: {0}", e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Validates the destination before sending. External SIP conversations get a local pattern
        /// check first, and anything that check does not approve is validated by the controller.
        /// </summary>
        public Task<CommandResult> TransferConversation(Conversation conversation, TransferDestinationType destinationType, object destination)
        {
            try
            {
                // This flag holds the result of the SIP format check: true means
                // an external SIP destination matched the pattern or was not an identifier.
                bool externalSIPDestinationValid = false;
                if (conversation.MediaServerType == NodeTypes.ExternalSipMediaServer)
                {
                    externalSIPDestinationValid = isExternalSIPDestinationValid(destinationType, destination);
                }

                // Reached for every non-SIP conversation and for a SIP one whose destination
                // failed the pattern check. The controller's validation then decides, and a false
                // result returns InvalidExternalDestination without sending a transfer. For
                // example, a SIP transfer to identifier sip:200@pbx passes locally and skips this
                // check, while plain 200 is logged as invalid and then checked here.
                if (!externalSIPDestinationValid)
                    if (!ProviderManager.GetCommandController().IsExternalDestinationValid(conversation.MediaServerType, destinationType, destination))
                    {
                        return Task.FromResult(CommandResult.InvalidExternalDestination);
                    }

                Logger.Log(this, Level.Verbose, "Transfer Conversation {0} type {1} to {2}", conversation.ConversationId, destinationType, destination);
                return ProviderManager.GetCommandController().TransferConversation(conversation, GetEmployeeId(), destinationType, destination, null, null);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "TransferConversation {0} failed with the following reason: {1}", conversation.ConversationId, e.Message);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Ends the conversation for the current employee; failures give ServerRejection.
        /// </summary>
        public Task<CommandResult> EndConversation(AcdConversation conversation)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "End conversation for {0}", conversation.ConversationId);
                return ProviderManager.GetCommandController().EndConversation(conversation, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to end conversation {0}: {1} because {2}", conversation.ConversationId, conversation.MediaServerType, e);
            }
            return Task.FromResult(CommandResult.ServerRejection);
        }

        /// <summary>
        /// Invitees are logged joined with semicolons, so a and b appear as a;b. The list itself
        /// goes to the controller unchanged.
        /// </summary>
        public Task<HttpResponse> Invite(AcdConversation conversation, List<String> invitees)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Invite {0} to conversation {1}", String.Join(";", invitees.ToArray()), conversation.ConversationId);
                return ProviderManager.GetCommandController().Invite(conversation, GetEmployeeId(), invitees);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to invite {0} to conversation {1}: because {2}",
                                                        String.Join(";", invitees.ToArray()), conversation.ConversationId, e);
            }

            return Task.FromResult(new HttpResponse { HttpStatusCode = HttpStatusCode.BadRequest });
        }

        /// <summary>
        /// Cancels the pending invite through the controller's Cancel; failures give BadRequest.
        /// </summary>
        public Task<HttpResponse> CancelInvite(AcdConversation conversation)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "Cancel invite for conversation {0}", conversation.ConversationId);
                return ProviderManager.GetCommandController().Cancel(conversation, GetEmployeeId());
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to cancel invite for conversation {0}: because {1}",
                                                        conversation.ConversationId, e);
            }

            return Task.FromResult(new HttpResponse { HttpStatusCode = HttpStatusCode.BadRequest });
        }

        /// <summary>
        /// Any failure counts as unsupported, so callers get false rather than an exception.
        /// </summary>
        public bool IsSupportedMediaOperation(CommandType command, Conversation conversation)
        {
            try
            {
                var supported = ProviderManager.GetCommandController().IsSupportedOperation(command, conversation);

                return supported;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RTClient: Failed to get supported operation for command {0} and conversation {1}\r\n....because {2}",
                                                       command, conversation.ConversationId, e.Message);
            }
            return false;
        }

        /// <summary>
        /// Converts to the machine's local time based on the value's Kind; any failure returns the
        /// input unchanged.
        /// </summary>
        public DateTime ConvertToClientTime(DateTime dateTime)
        {
            try
            {
                // UTC values convert directly to the local zone and need no server zone id.
                if (dateTime.Kind == DateTimeKind.Utc)
                    return dateTime.ToLocalTime();

                // Clears cached zone data so the local zone and its rules are read again for each
                // conversion.
                TimeZoneInfo.ClearCachedData();
                if (ServerTimeZoneId.IsNullOrEmpty())
                {
                    throw new Exception("ServerTimeZoneId is empty");
                }

                // Local values convert from Local to Local and come back unchanged; only
                // Unspecified values are read as server time. For example, with a server zone one
                // hour behind the client, an Unspecified 09:00 becomes 10:00.
                var dtc = TimeZoneInfo.ConvertTime(dateTime, dateTime.Kind == DateTimeKind.Local ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(ServerTimeZoneId), TimeZoneInfo.Local);

                return dtc;
            }
            catch (Exception e)
            {
                // Any failure, including an empty server zone id or one the system does not know,
                // is logged and the input is returned unchanged.
                Logger.Log(Level.Error, "Could not convert to client time. {0}", e);
                return dateTime;
            }
        }

        #endregion

        #region IObserver<DisconnectedEventArgs> Interface

        /// <summary>
        /// Completion and errors from the disconnect feed are ignored.
        /// </summary>
        void System.IObserver<DisconnectedEventArgs>.OnCompleted()
        {
        }

        void System.IObserver<DisconnectedEventArgs>.OnError(Exception error)
        {
        }

        /// <summary>
        /// Runs on the UI thread. A drop is reported only when this object believes it is connected
        /// and the provider says it is not, and only if the provider is still disconnected 10
        /// seconds later. A reconnect within that window produces no Disconnected event.
        /// </summary>
        void System.IObserver<DisconnectedEventArgs>.OnNext(DisconnectedEventArgs value)
        {
            Extension.ExecuteOnUIThread = () =>
            {
                if (IsConnected && !ProviderManager.IsConnected)
                {
                    // The timer fires on a background scheduler, so the recheck and the flag
                    // changes are handed back to the UI thread.
                    Observable.Timer(TimeSpan.FromSeconds(10)).Subscribe(t =>
                    {
                        Extension.ExecuteOnUIThread = () =>
                        {
                            if (!ProviderManager.IsConnected)
                            {
                                IsConnecting = false;
                                IsDisconnecting = false;
                                IsConnected = false;
                                IsFaulted = false;

                                RaiseDisconnectedEvent();
                            }
                        };
                    });
                }
            };
        }

        #endregion

        #region IObserver<ConnectionEventArgs> Interface

        /// <summary>
        /// Completion and errors from the connect feed are ignored.
        /// </summary>
        void System.IObserver<ConnectedEventArgs>.OnCompleted()
        {
        }

        void System.IObserver<ConnectedEventArgs>.OnError(Exception error)
        {
        }

        /// <summary>
        /// Restores the connected state after a provider reconnect, but only when the flags show
        /// disconnected, for example after the 10-second check above has raised Disconnected. A
        /// notification that arrives while already connected does nothing.
        /// </summary>
        void System.IObserver<ConnectedEventArgs>.OnNext(ConnectedEventArgs value)
        {
            Extension.ExecuteOnUIThread = () =>
            {
                if (!IsConnected && ProviderManager.IsConnected)
                {
                    IsConnected = true;
                    IsFaulted = false;
                    IsConnecting = false;
                    IsDisconnecting = false;

                    RaiseConnectedEvent();
                }
            };
        }

        #endregion

        #region private Methods

        /// <summary>
        /// Resolves and caches the assistant on first use. It throws rather than returning
        /// Guid.Empty, so command methods fail through their catch and return their rejection
        /// value.
        /// </summary>
        Guid GetEmployeeId()
        {
            if (mEmployeeAssistant == null)
            {
                mEmployeeAssistant = alroLix.Instance.Encapsulate<IEmployeeAssistant>(null);
            }

            if (mEmployeeAssistant is not null && mEmployeeAssistant.Employee is not null)
            {
                return mEmployeeAssistant.Employee.ID;
            }
            else
                throw new Exception("No valid employee to obtain Identifier from");
        }

        /// <summary>
        /// Returns the first agent of the employee whose media server type is SMSMediaServer. A
        /// missing assistant, agent list or SMS agent each throws with its own message.
        /// </summary>
        Guid GetSMSAgentId()
        {
            if (mEmployeeAssistant == null)
            {
                mEmployeeAssistant = alroLix.Instance.Encapsulate<IEmployeeAssistant>(null);
            }

            if (mEmployeeAssistant is null)
            {
                throw new Exception("No valid employee to obtain Identifier from");
            }

            if (mEmployeeAssistant.Agents is null)
            {
                throw new Exception("No valid employee agents to obtain Identifier from");
            }

            Agent smsAgent = mEmployeeAssistant.Agents.ToSafeList().FirstOrDefault(x => x.MediaServerType == NodeTypes.SMSMediaServer);
            if (smsAgent is not null)
            {
                return smsAgent.ID;
            }
            else
                throw new Exception("No valid employee (SMS) agents to obtain Identifier from");

        }

        /// <summary>
        /// Each Raise helper checks for handlers and then calls them synchronously on the calling
        /// thread, so a handler's exception propagates to the method that raised the event.
        /// </summary>
        private void RaiseConnectingEvent()
        {
            if (Connecting != null)
            {
                Connecting(this);
            }
        }

        private void RaiseConnectedEvent()
        {
            if (Connected != null)
            {
                Connected(this);
            }
        }

        /// <summary>
        /// Passes the return code's enum name as the message text.
        /// </summary>
        private void RaiseConnectionFailedEvent(RTServerReturnCode resultCode)
        {
            if (ConnectionFailed != null)
            {
                ConnectionFailed(this, resultCode.ToString());
            }
        }

        private void RaiseDisconnectingEvent()
        {
            if (Disconnecting != null)
            {
                Disconnecting(this);
            }
        }

        private void RaiseDisconnectedEvent()
        {
            if (Disconnected != null)
            {
                Disconnected(this);
            }
        }

        /// <summary>
        /// Passes a null message; the cause is only in the log.
        /// </summary>
        private void RaiseConnectionFaulted()
        {
            if (ConnectionFaulted != null)
            {
                ConnectionFaulted(this, null);
            }
        }

        /// <summary>
        /// Being async void, this cannot be awaited, so ServerTimeZoneId may still be empty right
        /// after the call returns. Every exception is caught inside, because one escaping an async
        /// void method could not be caught by the caller.
        /// </summary>
        public async void StoreServerTimeZoneId()
        {
            Logger.Log(this, Level.Verbose, "Requesting serverTimeZoneId");
            try
            {
                // Fetches the zone only once; after an id is stored, later calls just log it.
                if (ServerTimeZoneId.IsNullOrEmpty())
                {
                    var response = await ProviderManager.GetCommandController().GetServerTimeZone();
                    // Only an Accepted status counts as success, and the zone id is read from the
                    // response's status text; any other status leaves the id empty.
                    if (response.HttpStatusCode == HttpStatusCode.Accepted)
                    {
                        ServerTimeZoneId = response.StatusText;
                        Logger.Log(this, Level.Verbose, "Got timeZoneId of the server. [{0}]", ServerTimeZoneId);
                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "Error getting the timeZoneId of the server. Got response [{0}]", response.HttpStatusCode);
                    }
                }
                else
                {
                    Logger.Log(this, Level.Verbose, "TimeZoneId of the server. [{0}]", ServerTimeZoneId);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "RTClient: Failed to obtain server timeZone Id because {0}", e);
            }
        }

        /// <summary>
        /// Only Identifier destinations are checked against the pattern; every other destination
        /// type is accepted as it is.
        /// </summary>
        private static bool isExternalSIPDestinationValid(TransferDestinationType destinationType, object destination)
        {
            if (destinationType != TransferDestinationType.Identifier)
            {
                return true;
            }

            string sipValidation = "sip:(.*)@(.*)";
            // The pattern is not anchored and ignores case, so it matches anywhere in the string:
            // SIP:100@host and x sip:a@b both match, while 100 does not. A destination that is not
            // a string makes the cast throw, which TransferConversation's catch turns into
            // ServerRejection.
            if (Regex.IsMatch((string)destination, sipValidation, RegexOptions.IgnoreCase))
            {
                return true;
            }
            Logger.Log(Level.Error, "Invalid external destination supplied: {0}", destination);
            return false;
        }


        #endregion

        /// <summary>
        /// Stops both provider subscriptions and disposes the provider manager. The cast needs the
        /// concrete ProviderManager type; any other IProviderManager implementation makes it throw
        /// InvalidCastException.
        /// </summary>
        public void Dispose()
        {
            mDisconnectedSubscription?.Dispose();
            mConnectedSubscription?.Dispose();
            if (ProviderManager is not null)
            {
                ((ProviderManager)ProviderManager).Dispose();
            }
        }
    }
}
