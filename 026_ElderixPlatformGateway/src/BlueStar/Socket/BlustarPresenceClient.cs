/*
 * Keeps a presence subscription alive on a Blustar event socket and republishes presence changes
 * as ConversationEvent values on EventStream. Start launches a recovery thread, which calls
 * Connect whenever mConnected is false, and a dispatcher thread, which drains mEventQueue. It also
 * starts two Rx pipelines that renew the subscription near expiry or after monitors are added. The
 * socket's message handler either extends SubscriptionExpiry on a 200 OK or parses a presence
 * state into the queue and signals the dispatcher. mConnected, mRunning and mSubscribing are plain
 * flags read and written across these threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Elderix.PlatformGateway.BlueStar.Commands;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Socket;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.PlatformGateway.BlueStar.Socket
{
    public class BlustarPresenceClient
    {
        private readonly IPresenceHelper mPresenceHelper;
        private IDisposable mResubscribeDisposable;
        private IDisposable mNewUserSubscriptionDisposable;
        /// <summary>
        /// Holds both Rx subscriptions, and is what StopEventSubscriptions disposes.
        /// </summary>
        private CompositeDisposable mSubscriptionsCompositeDisposable;
        private bool mConnected;
        private bool mRunning;
        /// <summary>
        /// True only while SendSubscribeRequest is blocked in SendCommand, so renewals triggered
        /// during that time are skipped.
        /// </summary>
        private bool mSubscribing;
        private IElderixSocket mEventSocket;
        private readonly Subject<ConversationEvent> mEventStream;
        private readonly ConcurrentQueue<BlustarPresenceState> mEventQueue;
        /// <summary>
        /// Set after each enqueue so the dispatcher wakes before its 5 ms wait ends.
        /// </summary>
        private readonly ManualResetEvent mSignalEvt;

        /// <summary>
        /// Both threads are created in the constructor but started in Start. A Thread can be
        /// started only once, so a second Start on the same instance throws ThreadStateException
        /// inside the task, and that exception is only logged.
        /// </summary>
        private readonly Thread mBlustarEventDispatcher;
        private readonly Thread mBlustarSocketRecoveryManager;

        public BlustarPresenceClient(IPresenceHelper presenceHelper)
        {
            mPresenceHelper = presenceHelper;
            UserMonitors = new ObservableCollection<string>();

            mEventQueue = new ConcurrentQueue<BlustarPresenceState>();
            mEventStream = new Subject<ConversationEvent>();
            mSignalEvt = new ManualResetEvent(false);
            mBlustarEventDispatcher = new Thread(DispatchBlustarEvents)
            {
                Name = "mBlustarEventDispatcher",
                Priority = ThreadPriority.AboveNormal
            };
            mBlustarSocketRecoveryManager = new Thread(RecoverSocketConnection)
            {
                Name = "mBlustarSocketRecoveryManager"
            };

            // Because the expiry starts at construction time, the renewal timer treats the
            // subscription as expired until the first 200 OK arrives, so it renews on every tick
            // while connected until then.
            SubscriptionExpiry = DateTime.Now;
        }

        public DateTime SubscriptionExpiry { get; private set; }
        public ObservableCollection<string> UserMonitors { get; private set; }
        public IObservable<ConversationEvent> EventStream
        {
            get { return mEventStream; }
        }

        #region Public Methods

        public Task Start()
        {
            return Task.Factory.StartNew(() =>
                                         {
                                             try
                                             {
                                                 Logger.Log(this, Level.INFO, "Starting Blustar Presence Client");

                                                 // mRunning must be true before the threads start,
                                                 // because both loop only while it is set and would
                                                 // otherwise exit at once.
                                                 mRunning = true;

                                                 mBlustarEventDispatcher.Start();
                                                 mBlustarSocketRecoveryManager.Start();

                                                 // Both pipelines act only while mConnected is true,
                                                 // so they fire nothing until the recovery thread has
                                                 // connected.
                                                 StartEventSubscriptions();
                                             }
                                             catch (Exception e)
                                             {
                                                 Logger.Log(this, e);
                                             }
                                         });
        }

        public Task Stop()
        {
            return Task.Factory.StartNew(() =>
                                         {
                                             try
                                             {
                                                 Logger.Log(this, Level.INFO, "Stopping Blustar Presence Client");

                                                 // Clearing mRunning first ends the dispatcher and
                                                 // recovery loops and stops a Connect retry loop at
                                                 // its next check.
                                                 mRunning = false;

                                                 StopEventSubscriptions();
                                                 // StopEventSocket unhooks the handlers before
                                                 // disconnecting, so a deliberate stop publishes no
                                                 // Disconnected event and only clears mConnected.
                                                 StopEventSocket();
                                             }
                                             catch (Exception e)
                                             {
                                                 Logger.Log(this, e);
                                             }
                                         });
        }

        /// <summary>
        /// Blocks until the socket reports connected, retrying with a doubling wait of
        /// 5000, 10000, 20000 … ms, capped at 120000 ms. It stops retrying once mRunning is
        /// cleared by Stop.
        /// </summary>
        public void Connect()
        {
            var msToWait = 5000;

            while (!mConnected && mRunning)
            {
                try
                {
                    StartEventSocket();

                    // StartEventSocket logs and swallows its own exceptions, so success is judged
                    // here by IsConnected.
                    if (mEventSocket.IsConnected)
                    {
                        Logger.Log(this, Level.INFO, "Successfully Connected to Blustar");

                        // mConnected is set before RenewSubscription because that method sends
                        // only while mConnected is true.
                        mConnected = true;

                        RenewSubscription();

                        NotifySubscribers(new ConversationEvent
                        {
                            EventType = EventType.BlustarEndpointStateEvent,
                            StreamState = StreamState.Connected
                        });
                    }
                    else
                    {
                        var endPoint = mPresenceHelper.GetBlustarEndPoint();
                        Logger.Log(this, Level.WARN, "Failed to connect to Blustar. Host: [{0}] - Port: [{1}] ",
                                   endPoint.Address, endPoint.Port);

                        mConnected = false;
                        // Together with the backoff in finally, a refused attempt waits 24000 ms
                        // plus msToWait. That is 24000 + 5000 = 29000 ms the first time, and 24000
                        // + 120000 = 144000 ms once the cap is reached.
                        Thread.Sleep(24000);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                }
                finally
                {
                    // Also reached after an exception, which skips the 24000 ms sleep and waits
                    // only msToWait.
                    if (!mConnected)
                    {
                        msToWait = Math.Min(msToWait, 120000);
                        Logger.Log(this, Level.WARN, "Attempting to Connect to Blustar in [{0}] ms", msToWait);
                        Thread.Sleep(msToWait);

                        msToWait = Math.Min(msToWait * 2, 120000);
                    }
                }
            }
        }

        public void AddUserMonitors(IEnumerable<string> userMonitors)
        {
            // Null, empty and already monitored addresses are skipped. Each Add raises
            // CollectionChanged, which the buffered pipeline in StartEventSubscriptions turns into
            // at most one renewal per window.
            userMonitors.ToList().ForEach(sipAddress =>
                                          {
                                              if (!string.IsNullOrEmpty(sipAddress) && !UserMonitors.Contains(sipAddress))
                                              {
                                                  Logger.Log(this, Level.INFO, "Adding monitor for address: {0}",
                                                             sipAddress);

                                                  UserMonitors.Add(sipAddress);
                                              }
                                          });
        }

        public void RemoveUserMonitors(IEnumerable<string> userMonitors)
        {
            // Removals are not watched by StartEventSubscriptions, so the subscription is rebuilt
            // without these addresses only at the next timed renewal. Removing an address that is
            // not present just logs.
            userMonitors.ToList().ForEach(sipAddress =>
                                          {
                                              Logger.Log(this, Level.INFO, "Removing monitor for address: {0}",
                                                         sipAddress);

                                              UserMonitors.Remove(sipAddress);
                                          });
        }

        #endregion

        #region Event Socket

        public void EventSocketOnMessageReceived(string msg)
        {
            // Any 200 OK extends the expiry from the time it is received. For example, an OK at
            // time T with a one-hour SubscriptionLength sets the expiry to T + 60 min, and the
            // first timer tick at or after T + 59 min 58 s renews it.
            if (msg.StartsWith("SIP/2.0 200 OK"))
            {
                var now = DateTime.Now;
                SubscriptionExpiry = now.Add(mPresenceHelper.SubscriptionLength());

                Logger.Log(this, Level.INFO, "Subscription expires: {0}", SubscriptionExpiry);
            }
            else
            {
                // Messages the helper cannot turn into a state yield null and are dropped. Parsed
                // states go through the queue, so subscribers run on the dispatcher thread rather
                // than on the socket's thread.
                var presenceState = mPresenceHelper.ParsePresenceResponse(msg);
                if (presenceState != null)
                {
                    Logger.Log(this, Level.DEBUG, "State recieved: {0}", presenceState);
                    mEventQueue.Enqueue(presenceState);
                    mSignalEvt.Set();
                }
            }
        }

        #endregion

        #region Private Methods

        void RenewSubscription()
        {
            // Skips the request while disconnected or while an earlier subscribe is still waiting
            // for its reply.
            if (mConnected && !mSubscribing)
            {
                SendSubscribeRequest();
            }
        }

        private void SendSubscribeRequest()
        {
            // With no monitors nothing is sent and SubscriptionExpiry stays unchanged, so the
            // timer retries and logs this warning on every tick.
            if (!UserMonitors.Any())
            {
                Logger.Log(this, Level.WARN,
                           "No user monitors have been added. Subscribe request will not be sent");
                return;
            }

            mSubscribing = true;

            try
            {
                Logger.Log(this, Level.INFO, "Sending Subscribe request.");
                var command =
                    mPresenceHelper.GetSubscribeCommand(UserMonitors, mEventSocket.GetLocalEndPoint()) as SubscribeCommand;
                Logger.Log(this, Level.TRACE, "Request: {0}", command);

                // SendCommand blocks until the socket's command thread gets a reply or its 2.5 s
                // timeout passes, so mSubscribing stays true for that whole time.
                mEventSocket.SendCommand(command);
            }
            finally
            {
                // Cleared in finally so that an exception while building or sending does not block
                // every later renewal.
                mSubscribing = false;
            }
        }

        private void StartEventSocket()
        {
            try
            {
                // The old socket is unhooked and disconnected first so it can no longer raise
                // events into this client.
                StopEventSocket();

                Logger.Log(this, Level.INFO, "Starting Blustar Presence Event Socket.");

                mEventSocket = mPresenceHelper.GetBlustarEventSocket();
                mEventSocket.Init();
                // Handlers are attached after Init and before Connect, so a message or disconnect
                // arriving right after connecting is not missed. The event socket's Connect throws
                // unless Init ran first.
                mEventSocket.MessageReceived += EventSocketOnMessageReceived;
                mEventSocket.SocketDisconnected += EventSocketSocketDisconnected;
                mEventSocket.Connect();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        private void StopEventSocket()
        {
            try
            {
                if (mEventSocket != null)
                {
                    Logger.Log(this, Level.INFO, "Stopping Blustar Presence Event Socket.");
                    mEventSocket.MessageReceived -= EventSocketOnMessageReceived;
                    mEventSocket.SocketDisconnected -= EventSocketSocketDisconnected;
                    mEventSocket.Disconnect();
                    mConnected = false;
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        private void StartEventSubscriptions()
        {
            StopEventSubscriptions();

            // Checks every SubscriptionBufferLength. The two-second margin renews just before the
            // expiry that the last 200 OK set.
            mResubscribeDisposable =
                Observable.Interval(
                    mPresenceHelper.SubscriptionBufferLength())
                          .Where(x => mConnected && DateTime.Now >= SubscriptionExpiry.AddSeconds(-2))
                          .Subscribe(x =>
                                     {
                                         Logger.Log(this, Level.INFO,
                                                    "Subscription is expiring or has expired. Renewing Subscription");
                                         RenewSubscription();
                                     });

            // Only Add actions count. Buffer emits a list at the end of every window, even an
            // empty one, so empty or disconnected windows are filtered out and a burst of adds
            // within one window causes a single renewal.
            mNewUserSubscriptionDisposable =
                Observable.FromEventPattern<NotifyCollectionChangedEventArgs>(UserMonitors, "CollectionChanged")
                          .Where(args => (args.EventArgs).Action == NotifyCollectionChangedAction.Add)
                          .Buffer(mPresenceHelper.SubscriptionBufferLength())
                          .Where(buff => mConnected && buff.Any())
                          .Subscribe(
                              x =>
                              {
                                  Logger.Log(this, Level.INFO,
                                             "New user monitors added. Updating Subscription");
                                  RenewSubscription();
                              });

            mSubscriptionsCompositeDisposable =
                new CompositeDisposable(mResubscribeDisposable, mNewUserSubscriptionDisposable);
        }

        private void StopEventSubscriptions()
        {
            if (mSubscriptionsCompositeDisposable != null)
            {
                // StartEventSubscriptions calls this first so that repeated starts never leave a
                // second timer or buffer running.
                mSubscriptionsCompositeDisposable.Dispose();
            }
        }

        private static ConversationEvent GetConversationEvent(BlustarPresenceState state)
        {
            // Presence has no call, so CallId is the empty Guid string and the SIP address serves
            // as both the connection device and the single extension device. The timestamp is
            // converted to UTC.
            var conversationEvent = new ConversationEvent
            {
                Time = state.UcTimeStamp.ToUniversalTime(),
                EventType = EventType.PresenceState,
                ConnectionID = new ConnectionId
                {
                    DeviceId = state.SipAddress,
                    CallId = Guid.Empty.ToString()
                },
                DeviceIds = new List<DeviceId>
                {
                    new DeviceId(DeviceType.Extension, state.SipAddress)
                }
            };

            switch (state.UserState)
            {
                case Enum.SkypeUserState.Available:
                    conversationEvent.Cause = EventCause.Available;
                    break;
                case Enum.SkypeUserState.Away:
                    conversationEvent.Cause = EventCause.Away;
                    break;
                case Enum.SkypeUserState.BeRightBack:
                    conversationEvent.Cause = EventCause.BeRightBack;
                    break;
                case Enum.SkypeUserState.Busy:
                    // Busy maps to BusyInACall only when the state says a call is active;
                    // otherwise it is reported as EventCause.normal.
                    conversationEvent.Cause = state.InACall ? EventCause.BusyInACall : EventCause.normal;
                    break;
                case Enum.SkypeUserState.DoNotDisturb:
                    // Do not disturb is reported as a blocked user state.
                    conversationEvent.Cause = EventCause.CauseUserStateBlocked;
                    break;
                case Enum.SkypeUserState.Inactive:
                    conversationEvent.Cause = EventCause.Inactive;
                    break;
                case Enum.SkypeUserState.Signedout:
                    conversationEvent.Cause = EventCause.Signedout;
                    break;
                default:
                    // Any other SkypeUserState value becomes Unknown rather than leaving Cause at
                    // its default.
                    conversationEvent.Cause = EventCause.Unknown;
                    break;
            }

            return conversationEvent;
        }

        void EventSocketSocketDisconnected()
        {
            // Publishing only on a change from connected to disconnected means repeated disconnect
            // callbacks yield one Disconnected event. Clearing the flag lets the recovery thread
            // reconnect on its next 5 s poll.
            if (mConnected)
            {
                Logger.Log(this, Level.ERROR, "Blustar Presence Client disconnected");
                mConnected = false;

                NotifySubscribers(new ConversationEvent
                {
                    EventType = EventType.BlustarEndpointStateEvent,
                    StreamState = StreamState.Disconnected
                });
            }
        }

        private void NotifySubscribers(ConversationEvent evt)
        {
            try
            {
                // Subject.OnNext runs subscribers synchronously on the calling thread, so a
                // subscriber's exception lands here and is logged instead of ending the dispatcher
                // or connect loop.
                if (evt != null)
                    mEventStream.OnNext(evt);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        private void RecoverSocketConnection(object obj)
        {
            while (mRunning)
            {
                if (!mConnected)
                {
                    // Connect blocks in its own retry loop until it connects or mRunning is
                    // cleared, so this thread resumes polling only afterwards.
                    Connect();
                }

                // A dropped connection is noticed within about 5 s after
                // EventSocketSocketDisconnected clears mConnected.
                Thread.Sleep(5000);
            }
        }

        private void DispatchBlustarEvents()
        {
            while (mRunning)
            {
                // Reset comes before draining, so a Set raised by a state arriving during the
                // drain survives and makes the WaitOne below return at once.
                mSignalEvt.Reset();
                try
                {
                    // Takes every queued state and then waits up to 5 ms, or less if a new state
                    // is signalled. States are dispatched in arrival order.
                    while (mEventQueue.Any())
                    {
                        BlustarPresenceState state;
                        if (mEventQueue.TryDequeue(out state))
                        {
                            Logger.Log(this, Level.TRACE, "State dispatched: {0}", state);
                            NotifySubscribers(GetConversationEvent(state));
                        }
                        else
                        {
                            Logger.Log(this, Level.ERROR, "Failed to dequeue blustar event. count is {0}", mEventQueue.Count);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                }

                mSignalEvt.WaitOne(5);
            }
        }
        #endregion
    }
}
