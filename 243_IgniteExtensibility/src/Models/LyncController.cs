/*
 * Controls a locally installed Lync client through ICommunicatorController. A CommunicatorProcess
 * detects, starts and docks the client process, and the Lync client API is used to watch
 * conversations. Launch and Terminate run on background tasks and report their results only
 * through the public events. MonitorConversationWindow starts a connection loop:
 * EstablishLyncConnection subscribes to client state and conversation events, and one shared timer
 * calls it again quickly while disconnected and slowly once connected. The conversation, modality
 * and participant handlers chain their subscriptions, and when CloseConversationWindow is set they
 * end or close conversations that have finished.
 */
namespace Ignite.Extensibility.Models
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows;
    using Microsoft.Lync.Model;
    using Microsoft.Lync.Model.Conversation;
    using Microsoft.Lync.Model.Conversation.AudioVideo;
    using Microsoft.Lync.Model.Extensibility;
    using Ignite.Extensibility.Enterprise;
    using Ignite.Extensibility.EventArguments;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;

    public class LyncController : ICommunicatorController
    {
        /// <summary>
        /// Retry period while disconnected: 10 s, which is 10000 ms, passed to Timer.Change as both
        /// due time and period.
        /// </summary>
        private int mQuickPollTimer = (int)TimeSpan.FromSeconds(10).TotalMilliseconds;
        /// <summary>
        /// Check period once connected: 30 min, which is 1,800,000 ms.
        /// </summary>
        private int mLongPollTimer = (int)TimeSpan.FromMinutes(30).TotalMilliseconds;

        private bool mIsCommunicatorInstalled;
        /// <summary>
        /// Becomes true after EstablishLyncConnection has subscribed its handlers, and is reset to
        /// false when reaching the client throws. The timer rate is chosen from this flag.
        /// </summary>
        private bool mAlreadyEstablishedLyncConnection = false;
        /// <summary>
        /// Shared by EstablishLyncConnection and OnStateChanged; each replaces it before
        /// resubscribing, and OnStateChanged unsubscribes from the stored instance on sign-out.
        /// </summary>
        private ConversationManager mConversationManager;
        /// <summary>
        /// Created lazily by the first EstablishLyncConnection call and reused afterwards; its
        /// callback calls EstablishLyncConnection again.
        /// </summary>
        private Timer mLyncConnectivityTimer;

        /// <summary>
        /// Occurs when communicator is about to launch...
        /// </summary>
        public event Action OnLaunching;

        /// <summary>
        /// Occurs when communicator successfully starts...
        /// </summary>
        public event Action OnLaunched;

        /// <summary>
        /// Occurs when communicator process fails to start...
        /// </summary>
        public event Action<CommunicatorLaunchEventArgs> OnLaunchError;

        /// <summary>
        /// Occurs when communicator process is terminated...
        /// </summary>
        public event Action OnTerminating;

        /// <summary>
        /// Occurs when communicator process successfully terminates...
        /// </summary>
        public event Action OnTerminated;

        /// <summary>
        /// Occurs when communicator process fails to terminate...
        /// </summary>
        public event Action<CommunicatorTerminationEventArgs> OnTerminationError;

        /// <summary>
        /// Occurs when user is logged into Lync or Communicator...
        /// </summary>
        public event Action OnLoggedIn;

        /// <summary>
        /// If anything here throws, ClientProcess may stay null and mIsCommunicatorInstalled stays
        /// false, so Launch and Terminate take their not-installed branch.
        /// </summary>
        public LyncController(string processName, string processHKLMRegistrySubKeyName)
        {
            try
            {
                this.ClientProcess = new CommunicatorProcess(processName, processHKLMRegistrySubKeyName, "Lync");
                this.mIsCommunicatorInstalled = this.ClientProcess.IsAppInstalled;

                if (this.mIsCommunicatorInstalled)
                {
                    // UsersIMState is created only when the client is installed; otherwise it
                    // stays null.
                    this.UsersIMState = new Dictionary<string, IMState>();
                }
                else
                {
                    Logger.Log(this, Level.Warning, "Lync is not installed");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Severe, "Could not instantiate the Lync API: {0}", ex.Message);
            }
        }

        public CommunicatorType Type
        {
            get { return CommunicatorType.Lync; }
        }

        public CommunicatorProcess ClientProcess { get; set; }

        public bool IsCommunicatorInstalled
        {
            get { return this.mIsCommunicatorInstalled; }
        }

        private string LastPresenceStatus { get; set; }
        private Dictionary<string, IMState> UsersIMState { get; set; }

        public bool IsCommunicatorRunning
        {
            get { return this.ClientProcess.IsProcessStarted(); }
        }

        /// <summary>
        /// Set only by MonitorConversationWindow, and read by OnConversationRemoved and
        /// OnParticipantRemoved to decide whether to close or end conversations.
        /// </summary>
        public bool CloseConversationWindow { get; private set; }

        public string MyUserId
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public void EnableToaster(bool set, IEmployeeAssistant employeeAssistant)
        {
            // no impl...
        }

        /// <summary>
        /// The work runs in a task, so the events are raised on that task rather than in the
        /// caller. Exceptions from the body are reported through OnLaunchError instead of faulting
        /// the returned task.
        /// </summary>
        public System.Threading.Tasks.Task Launch()
        {
            return System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    if (!this.IsCommunicatorInstalled)
                    {
                        if (this.OnLaunchError != null)
                        {
                            this.OnLaunchError(new CommunicatorLaunchEventArgs("Lync is not installed..."));
                        }
                    }
                    else
                    {
                        if (this.OnLaunching != null)
                        {
                            this.OnLaunching();
                        }

                        // A process that is already running counts as started, so it is not
                        // launched a second time.
                        bool didStart = this.IsCommunicatorRunning;

                        if (!didStart)
                        {
                            didStart = this.ClientProcess.StartProcess();
                        }

                        if (!didStart)
                        {
                            Logger.Log(this, Level.Severe, "Lync could not be started...");

                            if (this.OnLaunchError != null)
                            {
                                this.OnLaunchError(new CommunicatorLaunchEventArgs("Could not start Lync..."));
                            }
                        }
                        else
                        {
                            // OnLaunched is raised only when IsApiReady reports true; otherwise
                            // the task ends without raising any event.
                            if (this.IsApiReady())
                            {
                                Logger.Log(this, Level.Info, "Lync controller successfully launched!");

                                if (this.OnLaunched != null)
                                {
                                    this.OnLaunched();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Severe, "Could not launch Lync controller: {0}", ex.Message);

                    if (this.OnLaunchError != null)
                    {
                        this.OnLaunchError(new CommunicatorLaunchEventArgs(ex.Message));
                    }
                }
            });
        }

        /// <summary>
        /// Raises the termination events in a task; nothing here calls ClientProcess, so the client
        /// process itself is not stopped.
        /// </summary>
        public System.Threading.Tasks.Task Terminate()
        {
            return System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                if (!this.IsCommunicatorInstalled)
                {
                    if (this.OnTerminationError != null)
                    {
                        this.OnTerminationError(new CommunicatorTerminationEventArgs("Lync is not installed..."));
                    }
                }
                else
                {
                    this.OnLyncTerminating();
                }
            });
        }

        /// <summary>
        /// Dock, the reverse-dock pair, ExpandMaster, Restore and Minimize all pass straight
        /// through to ClientProcess and add no checks of their own.
        /// </summary>
        public void Dock(IntPtr igniteHandle, ref Rect igniteRect, bool preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated)
        {
            this.ClientProcess.DockMainWindowToMaster(igniteHandle, ref igniteRect, preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated);
        }

        public void StartReverseDock(IntPtr igniteHandle, Rect igniteRect, TimeSpan interval, bool SidebarDirectionRight)
        {
            this.ClientProcess.StartDockingMasterToMainWindow(igniteHandle, igniteRect, interval, SidebarDirectionRight);
        }

        public void StopReverseDock()
        {
            this.ClientProcess.StopDockingMasterToMainWindow();
        }

        public void ExpandMaster(IntPtr igniteHandle, ref Rect igniteRect, bool preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated)
        {
            this.ClientProcess.ExpandMaster(igniteHandle, ref igniteRect, preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated);
        }

        public void Restore()
        {
            this.ClientProcess.Restore();
        }

        public void Minimize()
        {
            this.ClientProcess.Minimize();
        }

        public void SetPresenceStatus(string presenceStatus)
        {
            try
            {
                // After the call LastPresenceStatus always equals presenceStatus; the comparison
                // only skips an assignment that would change nothing.
                if (this.LastPresenceStatus == null || this.LastPresenceStatus != presenceStatus)
                {
                    this.LastPresenceStatus = presenceStatus;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Severe, "Could not set the presence status in Lync: {0}", ex.Message);
            }
        }

        public void InitiateChat(Agent agent, string emailAddress)
        {
            throw new NotImplementedException();
        }

        public void InitiateCall(Agent agent, string emailAddress)
        {
            throw new NotImplementedException();
        }

        public bool AnswerCall()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Store the flag before connecting so handlers that fire during EstablishLyncConnection
        /// already see the new value. Calling this again updates the flag, but once connected
        /// EstablishLyncConnection returns early and leaves the timer as it is.
        /// </summary>
        public void MonitorConversationWindow(bool closeConversationWindow)
        {
            this.CloseConversationWindow = closeConversationWindow;
            this.EstablishLyncConnection();
        }

        #region Private helper methods...

        private bool IsApiReady()
        {
            return true;
        }

        /// <summary>
        /// Raises OnLoggedIn only when isLoggedOn is true; a false value does nothing.
        /// </summary>
        private void OnLoggedOn(bool isLoggedOn)
        {
            if (this.OnLoggedIn != null && isLoggedOn)
            {
                this.OnLoggedIn();
            }
        }

        /// <summary>
        /// If an OnTerminating handler throws, OnTerminated is skipped and OnTerminationError
        /// carries the exception message.
        /// </summary>
        private void OnLyncTerminating()
        {
            try
            {
                if (this.OnTerminating != null)
                {
                    this.OnTerminating();
                }

                Logger.Log(this, Level.Info, "Lync controller successfully terminated!");

                if (this.OnTerminated != null)
                {
                    this.OnTerminated();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Severe, "Could not terminate Lync controller: {0}", ex.Message);

                if (this.OnTerminationError != null)
                {
                    this.OnTerminationError(new CommunicatorTerminationEventArgs(ex.Message));
                }
            }
        }

        private void EstablishLyncConnection()
        {
            // The flag's value from before this attempt is captured so the finally block can
            // detect a change from disconnected to connected.
            bool alreadyEstablishedLyncConnection = this.mAlreadyEstablishedLyncConnection;

            try
            {
                // GetClient is called before the early return, so an unreachable client still
                // throws and drops to the catch even when the flag says the connection is already
                // established.
                var lyncClient = LyncClient.GetClient();

                // Returning from inside the try still runs the finally block; with both flags
                // true, neither Change call is made and the timer keeps its 30 min period.
                if (this.mAlreadyEstablishedLyncConnection) return;

                // Removing a handler first makes the following add idempotent, so repeated
                // connections never register a handler twice; removing a handler that was never
                // added does nothing.
                lyncClient.StateChanged -= this.OnStateChanged;
                lyncClient.StateChanged += this.OnStateChanged;

                this.mConversationManager = lyncClient.ConversationManager;

                Logger.Log(this, Level.Verbose, "Releasing conversation add and remove event handlers.");
                this.mConversationManager.ConversationAdded -= this.OnConversationAdded;
                this.mConversationManager.ConversationRemoved -= this.OnConversationRemoved;

                Logger.Log(this, Level.Verbose, "Registering for Lync conversation added and removed events");
                this.mConversationManager.ConversationAdded += this.OnConversationAdded;
                this.mConversationManager.ConversationRemoved += this.OnConversationRemoved;

                this.mAlreadyEstablishedLyncConnection = true;
            }
            catch (Exception)
            {
                Logger.Log(this, Level.Verbose, "Lync Client is no longer available.  Will retry connection in 30 seconds.");

                // This path is also reached when the client was never reached; the timer is then
                // started at the quick rate (see below).
                this.mAlreadyEstablishedLyncConnection = false;
            }
            finally
            {
                // Timer(TimerCallback) starts with infinite due time and period, so it does not
                // fire until one of the Change calls below. Example: the first call fails and the
                // timer is set to 10000 ms. A later tick succeeds with the local flag false and
                // the field true, so the timer is reset to 1,800,000 ms. If a later check throws,
                // the catch clears the field and the timer is set back to 10000 ms.
                if (this.mLyncConnectivityTimer == null)
                {
                    this.mLyncConnectivityTimer = new Timer((state) =>
                    {
                        this.EstablishLyncConnection();
                    });
                }

                // Not connected: poll every 10 s to reconnect quickly.
                if (!this.mAlreadyEstablishedLyncConnection)
                {
                    this.mLyncConnectivityTimer.Change(this.mQuickPollTimer, this.mQuickPollTimer);
                }

                // Not connected to connected: slow to 30 min.
                if (!alreadyEstablishedLyncConnection && this.mAlreadyEstablishedLyncConnection)
                {
                    this.mLyncConnectivityTimer.Change(this.mLongPollTimer, this.mLongPollTimer);
                }
            }
        }

        /// <summary>
        /// Keeps the conversation subscriptions in step with sign-in state. Any failure, including
        /// a null mConversationManager on sign-out, is logged and swallowed.
        /// </summary>
        private void OnStateChanged(object sender, ClientStateChangedEventArgs e)
        {
            Logger.Log(Level.Info, String.Format("Lync Client State Changed from {0} to {1}", e.OldState.ToString(), e.NewState.ToString()));
            try
            {
                if (e.NewState == ClientState.SignedIn)
                {
                    // The manager is read again from the client on each sign-in, and the
                    // remove-then-add pair keeps exactly one subscription per handler.
                    this.mConversationManager = LyncClient.GetClient().ConversationManager;

                    Logger.Log(Level.Info, "Releasing conversation add and remove event handlers.");
                    this.mConversationManager.ConversationAdded -= this.OnConversationAdded;
                    this.mConversationManager.ConversationRemoved -= this.OnConversationRemoved;

                    Logger.Log(Level.Info, "Registering for Lync conversation added and removed events");
                    this.mConversationManager.ConversationAdded += this.OnConversationAdded;
                    this.mConversationManager.ConversationRemoved += this.OnConversationRemoved;
                }

                // Only the handlers are removed; mConversationManager keeps its reference until
                // the next sign-in replaces it.
                if (e.NewState == ClientState.SignedOut)
                {
                    Logger.Log(Level.Info, "Releasing conversation add and remove event handlers.");
                    this.mConversationManager.ConversationAdded -= this.OnConversationAdded;
                    this.mConversationManager.ConversationRemoved -= this.OnConversationRemoved;
                }
            }
            catch (Exception)
            {
                Logger.Log(Level.Severe, "Lync Client Connectivity Failed: OnStateChanged Event.  Please ensure Lync is running on computer.");
            }
        }

        /// <summary>
        /// Decides per new conversation whether to watch participants now or to wait for its
        /// audio/video modality to connect.
        /// </summary>
        private void OnConversationAdded(object sender, ConversationManagerEventArgs e)
        {
            try
            {
                Conversation conversation = e.Conversation;
                if (conversation == null) return;

                // Conversations that are already terminated, or whose state casts to -1, are
                // skipped.
                if (conversation != null && conversation.State != ConversationState.Terminated && (int)conversation.State != -1)
                {
                    try
                    {
                        AVModality modality = conversation.Modalities[ModalityTypes.AudioVideo] as AVModality;
                        // Audio/video conversations are watched for participant changes once
                        // connected; others are ignored.
                        if (modality != null && modality.State == ModalityState.Connected)
                        {
                            conversation.ParticipantAdded += this.OnParticipantAdded;
                            conversation.ParticipantRemoved += this.OnParticipantRemoved;
                        }
                        else if (modality != null)
                        {
                            // Not yet connected: wait for OnAVModalityStateChanged, which attaches
                            // the participant handlers once the modality reaches Connected.
                            modality.ModalityStateChanged -= this.OnAVModalityStateChanged;
                            modality.ModalityStateChanged += this.OnAVModalityStateChanged;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Severe, "ConversationAdded event threw an error, " + ex.Message);
                    }
                }
            }
            catch (Exception)
            {
                Logger.Log(Level.Severe, "An error occured trying to handle an added conversation event");
            }
        }

        /// <summary>
        /// Only a transition to Connected acts; every other state change is ignored and leaves this
        /// handler subscribed.
        /// </summary>
        private void OnAVModalityStateChanged(object sender, ModalityStateChangedEventArgs e)
        {
            try
            {
                AVModality modality = sender as AVModality;
                if (modality == null || e.NewState != ModalityState.Connected) return;

                // The handler detaches itself first, so the participant handlers are attached
                // through this path at most once per modality.
                modality.ModalityStateChanged -= this.OnAVModalityStateChanged;
                modality.Conversation.ParticipantAdded += this.OnParticipantAdded;
                modality.Conversation.ParticipantRemoved += this.OnParticipantRemoved;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "ModalityStateChanged event threw an error, " + ex.Message);
            }
        }

        /// <summary>
        /// When a conversation leaves the manager in a state other than Active, its window is
        /// closed if CloseConversationWindow is set.
        /// </summary>
        private void OnConversationRemoved(object sender, ConversationManagerEventArgs e)
        {
            try
            {
                Conversation conversation = e.Conversation;
                ConversationWindow conversationWindow = null;

                if (conversation == null) return;

                if (conversation.State != ConversationState.Active)
                {
                    try
                    {
                        // A failed automation lookup is swallowed and leaves conversationWindow
                        // null, so no close is tried.
                        conversationWindow = LyncClient.GetAutomation().GetConversationWindow(conversation);
                    }
                    catch
                    {
                    }

                    if (conversationWindow != null && this.CloseConversationWindow)
                    {
                        conversationWindow.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "An error occured trying to close conversation window" + ex);
            }
        }

        /// <summary>
        /// Only logs; a sender that is not a Conversation causes an exception that is caught and
        /// logged as a connectivity failure.
        /// </summary>
        private void OnParticipantAdded(object sender, ParticipantCollectionChangedEventArgs e)
        {
            try
            {
                Conversation conversation = sender as Conversation;
                Logger.Log(Level.Info, String.Format("Participant [{0}] Added", e.Participant.Contact.Uri));
                Logger.Log(Level.Info, String.Format("Total participants in conversation [{0}]", conversation.Participants.Count));
            }
            catch (Exception)
            {
                Logger.Log(Level.Severe, "Lync Client Connectivity Failed: OnParticipantAdded.  Please ensure Lync is running on computer.");
            }
        }

        private void OnParticipantRemoved(object sender, ParticipantCollectionChangedEventArgs e)
        {
            try
            {
                Conversation conversation = sender as Conversation;

                // This is logged before the null check, so the removal is recorded even when the
                // sender is not a Conversation.
                Logger.Log(Level.Info, String.Format("Participant [{0}] Removed", e.Participant.Contact.Uri));

                if (conversation == null) return;

                // Example: a conversation with 2 participants loses one, so Count is 1, which is
                // less than 2. With CloseConversationWindow set, the conversation is ended and
                // both participant handlers are detached, so later changes to it are not handled.
                if (conversation.Participants.Count < 2 && this.CloseConversationWindow)
                {
                    conversation.End();
                    conversation.ParticipantAdded -= this.OnParticipantAdded;
                    conversation.ParticipantRemoved -= this.OnParticipantRemoved;
                }
            }
            catch (Exception)
            {
                Logger.Log(Level.Severe, "Lync Client Connectivity Failed: OnParticipantRemoved.  Please ensure Lync is running on computer.");
            }
        }

        #endregion
    }
}
