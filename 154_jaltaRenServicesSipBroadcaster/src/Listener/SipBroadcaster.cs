/*
 * Runs a SIP server agent for a registered application. Start unregisters any existing
 * registration, then registers and compiles the manifest. It creates the ServerAgent from the
 * dispatcher and that manifest and starts a background thread. The thread queues
 * ServerAgent.ProcessEvent to the thread pool each time the agent's wait handle signals.
 * ShutdownListener stops that thread, detaches and disposes the agent and unregisters; Stop, a
 * dropped connection or a non-timeout registration failure calls it. Registration failures and
 * dropped connections are reported through OnServerAgentConnectionChanged.
 */
using System;
using System.Threading;

using Microsoft.Rtc.Sip;

using ApplicationManifest = Microsoft.Rtc.Sip.ApplicationManifest;
using Transaction = Microsoft.Rtc.Sip.Transaction;
using Message = Microsoft.Rtc.Sip.Message;
using System.Timers;
using Timer = System.Timers.Timer;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.SipBroadcaster.Listener
{
    public class SipBroadcaster : IFrontEndListener
    {
        #region private data members

        private Thread mListenerThread;
        /// <summary>
        /// Auto-reset quit signal; WaitAny in StartListener consumes it when it ends the loop.
        /// </summary>
        private readonly AutoResetEvent mListenerQuit;
        private ServerAgent mServerAgent;
        private readonly IRegistrar mRegistrar;
        private readonly ISipDispatcher mSipDispatcher;
        private ApplicationManifest mApplicationManifest;

        #endregion

        #region .ctor

        public SipBroadcaster(IRegistrar registrar, ISipDispatcher sipDispatcher)
        {
            if (registrar == null)
            {
                throw new ArgumentNullException("registrar");
            }
            if (sipDispatcher == null)
            {
                throw new ArgumentNullException("sipDispatcher");
            }

            mRegistrar = registrar;
            mSipDispatcher = sipDispatcher;

            mListenerQuit = new AutoResetEvent(false);
        }

        #endregion

        #region public methods

        public event EventHandler<ListenerEventArgs> OnServerAgentConnectionChanged;

        /// <summary>
        /// Does nothing while a listener thread reference exists. If Initialize leaves no agent,
        /// the thread ends at once but the reference stays, so later Start calls do nothing until
        /// Stop clears it.
        /// </summary>
        public void Start()
        {
            if (mListenerThread != null)
            {
                return;
            }

            Initialize();

            mListenerThread = new Thread(StartListener) { IsBackground = true, Name = "ListenerThread" };
            mListenerThread.Start();
        }

        public void Stop()
        {
            ShutdownListener();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Register must run before the ServerAgent is built because it sets mApplicationManifest.
        /// Compile, access and application errors are caught here, and other exception types
        /// propagate out of Start.
        /// </summary>
        private void Initialize()
        {
            try
            {
                if (mRegistrar.IsRegistered())
                {
                    UnRegister();
                }

                Register();

                mServerAgent = new ServerAgent(mSipDispatcher, mApplicationManifest);

                mServerAgent.ConnectionDropped += ServerAgent_ConnectionDropped;
                mServerAgent.AuthorizedHostOperationCompleted += ServerAgent_AuthorizedHostOperationCompleted;
                mServerAgent.UnhandledException += ServerAgent_UnhandledException;

                Logger.Log(Level.Info,"Sip ServerAgent [{0}] successfully initialized.", mServerAgent.Role);
            }
            catch (CompilerErrorException cex)
            {
                Logger.Log(Level.Error,"Could not compile application manifest {0}, Error: {1}", mRegistrar.Manifest.OCSManifest.OuterXml, cex);
            }

            catch (System.UnauthorizedAccessException accessException)
            {
                Logger.Log(Level.Error,"The user {0} is not authenticated to register applications against this FrontEnd. " + "You must add this user into the {1}\\RTCUniversalServerAdmins, {2}\\RTCUniversalUserAdmins and {3}\\RTCServerApplications groups. Error: {4}.", Environment.UserDomainName + "\\" + Environment.UserName, Environment.UserDomainName , Environment.UserDomainName, Environment.MachineName, accessException);
            }

            catch (ApplicationException applicationException)
            {
                // A timed-out registration is only logged and the listener is left as it is. Any
                // other application error shuts the listener down. Either way, subscribers are
                // told the application is not registered.
                var eventArgs = new ListenerEventArgs {State = ListenerEventArgs.ServiceState.ApplicationNotRegistered};
                if (IsTimedout(applicationException.ToString()) == false)
                {

                    Logger.Log(Level.Error,"Could not register. Please check Lync deployment and restart the SIp Broadcaster service - Error [{0}]", applicationException);

                    ShutdownListener();
                }
                else
                {
                    Logger.Log(Level.Error,"Could not register because of tiemed-out. So, the SIp Broadcaster service will retry. Error [{0}] ", applicationException);
                }
                if (OnServerAgentConnectionChanged != null)
                {
                    OnServerAgentConnectionChanged(this, eventArgs);
                }
            }

        }

        /// <summary>
        /// Rethrows after logging so Initialize can choose its handling by exception type.
        /// </summary>
        private void Register()
        {
            try
            {
                mApplicationManifest = ApplicationManifest.CreateFromString(mRegistrar.Manifest.OCSManifest.OuterXml);
                mApplicationManifest.Compile();
                mRegistrar.Register();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,"Could not register {0}, no further actions will be taken. Error: {1}",mRegistrar.Manifest.OCSAppName, ex);
                throw;
            }
        }

        private void UnRegister()
        {
            mRegistrar.Unregister();
        }

        // ReSharper disable ExceptionNotDocumented
        private void StartListener()
        {
            // No agent means Initialize failed, so there is nothing to wait on.
            if (mServerAgent == null)
            {
                return;
            }
            Logger.Log(Level.Info,"The Sip Broadcaster is now ready to receive and process SIP messages.");

            try
            {
                // Index 0 is the agent's handle and index 1 the quit event, so any WaitAny result
                // other than 0 ends the loop.
                var signal = new[] {mServerAgent.WaitHandle, mListenerQuit};

                var handler = new WaitCallback(mServerAgent.ProcessEvent);

                while (true)
                {
                    if ((WaitHandle.WaitAny(signal)) != 0)
                    {
                        break;
                    }

                    try
                    {
                        // Each signal queues one ProcessEvent work item on the pool, so events may
                        // run on several threads at once. If queueing is refused, the thread ends
                        // without the quit log.
                        if (System.Threading.ThreadPool.QueueUserWorkItem(handler) == false)
                        {
                            Logger.Log(Level.Fatal,"Could not Queue SipMessage WorkItem.");

                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error,"Could not Route Message to SIPListener, Error: {0}.", ex);
                    }
                }
                Logger.Log(Level.Fatal,"Quit Handle signaled, worker is now quitting.");
            }
            catch (UnauthorizedException uex)
            {
                Logger.Log(Level.Error,"The user {0} is not authenticated to register applications against this FrontEnd. " + "You must add this user into the {1}\\RTCUniversalServerAdmins, {2}\\RTCUniversalUserAdmins and {3}\\RTCServerApplications groups. Error: {4}.", Environment.UserDomainName + @"\" + Environment.UserName, Environment.UserDomainName, Environment.UserDomainName, Environment.MachineName, uex);
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Error,"An error occurred with the Sip Broadcaster on this Front End, no calls will be tracked. Error: {0}", ex);
            }
        }

        // ReSharper restore ExceptionNotDocumented


        private void ShutdownListener()
        {
            // The thread and agent steps check and clear their own references, so repeated calls
            // skip them. Unregister runs on every call because mRegistrar is set in the
            // constructor and never changes.
            Logger.Log(Level.Warn,"Shutting down Server Listener.");

            if (mListenerThread != null)
            {
                mListenerQuit.Set();
                // Waits at most one second for the thread; the reference is cleared whether or not
                // the thread has ended.
                mListenerThread.Join(1000);
                mListenerThread = null;
            }
            if (mServerAgent != null)
            {
                // Handlers are detached before Dispose, and the field is then nulled so a later
                // shutdown skips this block.
                mServerAgent.ConnectionDropped -= ServerAgent_ConnectionDropped;
                mServerAgent.AuthorizedHostOperationCompleted -= ServerAgent_AuthorizedHostOperationCompleted;
                mServerAgent.UnhandledException -= ServerAgent_UnhandledException;

                mServerAgent.Dispose();

                mServerAgent = null;
            }
            if (mRegistrar != null)
            {
                mRegistrar.Unregister();

                Logger.Log(Level.Info,"Successfully unregistered Listener.");
            }
        }

        #region event handlers

        /// <summary>
        /// Logs the exception and returns true to the agent.
        /// </summary>
        private bool ServerAgent_UnhandledException(object sender, Exception ex)
        {
            Logger.Log(Level.Error,"An unhandled exception occurred: {0}", ex);

            return true;
        }

        private void ServerAgent_AuthorizedHostOperationCompleted(object sender, AuthorizedHostOperationCompletedEventArgs e)
        {
            Logger.Log(Level.Info,"AuthorizedHostOperationCompleted, Running Instance: {0}.", e.Instance);
        }

        /// <summary>
        /// Lost, reset and timed-out connections map to front end unavailable, and an unregistered
        /// application maps to not registered; both shut the listener down. Other reasons keep the
        /// default state and leave the listener running, but subscribers are still notified.
        /// </summary>
        private void ServerAgent_ConnectionDropped(object sender, ConnectionDroppedEventArgs e)
        {
            Logger.Log(Level.Info,"The Registered ServerAgent has been dropped from the FrontEnd, reason: {0}.", e.Reason);

            var args = new ListenerEventArgs();
            switch (e.Reason)
            {
                case ConnectionDroppedReason.ApplicationNotRegistered:
                    args.State = ListenerEventArgs.ServiceState.ApplicationNotRegistered;
                    ShutdownListener();
                    break;
                case ConnectionDroppedReason.ConnectionLost:
                case ConnectionDroppedReason.ConnectionReset:
                case ConnectionDroppedReason.TimedOut:
                    args.State = ListenerEventArgs.ServiceState.OCSFrontEndUnavailable;
                    ShutdownListener();
                    break;
            }

            if (OnServerAgentConnectionChanged != null)
            {
                OnServerAgentConnectionChanged(this, args);
            }
        }

        /// <summary>
        /// Matches the exception's full text, message and stack trace, so both words must appear
        /// somewhere, for example Registration in a frame name and Time-out in the message.
        /// </summary>
        private bool IsTimedout(String stackTrace)
        {
            return stackTrace.Contains("Registration") && stackTrace.Contains("Time-out");
        }

        #endregion // event handlers

        #endregion // private methods
    }
}
