using System;
using System.Text;
using System.Threading;
using System.Diagnostics;

using System.ServiceModel;

using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
    /// <summary>
    /// Support class for subscribing to remote events/messages
    /// </summary>
    public class RemoteEvent : System.IDisposable, IEventPublisher
    {
        #region Member variables
        bool m_autoSubscribeOnSubscriptionEnd = true;
        bool m_autoSubscribeOnSubscriptionFail = true;
        private Guid m_subscriptionIdentifier;
        Uri m_eventUri;
        System.Timers.Timer m_autosubscribeTimer = null;
        const int c_AUTOSUBSCRIBETIMERDEFAULTINTERVAL = 15 * 1000; //15 sec
        const int c_AUTOSUBSCRIBETIMERSHORTFAILUREINTERVAL = 30 * 1000; //30 sec
        const int c_AUTOSUBSCRIBETIMERLONGFAILUREINTERVAL = 5 * 60 * 1000; //5 mins
        const int c_AUTOSUBSCRIBETIMERLONGSUCCESSINTERVAL = 30 * 60 * 1000; // 30 mins
        long m_numberOfSubscribeAttempts = 0;
        string m_filterExpression = String.Empty;
        readonly object m_sync = new object();
        MessagingService m_messagingService;
        DateTime m_expires;
        RemoteEventReceivedDelegate m_eventReceivedDelegate;
        SubscriptionEndDelegate m_sSubscriptionEndDelegate;
        object m_pendingUnSubscribeRequest;
        #endregion

        #region Events & Delegates
        /// <summary>
        /// This event signals that the the subsription has ended
        /// </summary>
        public event SubscriptionEndDelegate SubscriptionEnded;

        /// <summary>
        /// This event signals that the remote event your registered
        /// to has been fired
        /// </summary>
        public event RemoteEventReceivedDelegate EventReceived;

        /// <summary>
        /// This event signals that you have successfully subsribed to
        /// a remote event
        /// </summary>
        public event EventHandler Subscribed;

        /// <summary>
        /// This event signals that you have successfully unsubscribed
        /// to a remote event
        /// </summary>
        public event EventHandler UnSubscribed;
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns the time of expiration of the subscription to 
        /// the remote event
        /// </summary>
        public DateTime Expires
        {
            get { return m_expires; }
            set { m_expires = value; }
        }

        /// <summary>
        /// Indicates is we should try to resubscribe when the current 
        /// subscription ended
        /// </summary>
        public bool AutoSubscribeOnSubscriptionEnd
        {
            get { return m_autoSubscribeOnSubscriptionEnd; }
            set { m_autoSubscribeOnSubscriptionEnd = value; }
        }

        /// <summary>
        /// Indicates is we should try to resubscribe when subscription request fails
        /// </summary>
        public bool AutoSubscribeOnSubscribeFailure
        {
            get { return m_autoSubscribeOnSubscriptionFail; }
            set { m_autoSubscribeOnSubscriptionFail = value; }
        }

        /// <summary>
        /// Returns the identifier for the server side subscription
        /// </summary>
        public Guid SubscriptionIdentifier
        {
            get { return m_subscriptionIdentifier; }
            set { m_subscriptionIdentifier = value; }
        }

        /// <summary>
        /// Returns true if you are currently subscribed to the remote event
        /// </summary>
        public bool IsSubscribed { get; private set; }

        /// <summary>
        /// Gets or Sets the Remote Event URI
        /// </summary>
        public Uri EventUri
        {
            get { return m_eventUri; }
            set { m_eventUri = value; }
        }

        MessagingService MessagingService
        {
            get
            {
                lock (m_sync)
                {
                    if (m_messagingService == null)
                    {
                        m_messagingService = ServiceFactory.Communications.CreateMessagingService();
                    }
                }
                return m_messagingService;
            }
        }

        /// <summary>
        /// The Filter expression to be used to subscribe to remote events
        /// </summary>
        public string FilterExpression
        {
            get { return m_filterExpression; }
            set { m_filterExpression = value; }
        }
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Initializes a new instance of the RemoteEvent class
        /// </summary>
        /// <param name="eventUri"></param>
        public RemoteEvent(String eventUri)
            : this(new Uri(eventUri.ToLower()))
        {
        }

        /// <summary>
        /// Initializes a new instance of the RemoteEvent class
        /// </summary>
        /// <param name="eventUri"></param>
        public RemoteEvent(Uri eventUri)
        {
            m_eventUri = eventUri;
        }
        #endregion

        /// <summary>
        /// Fires when a Subscription to the remote event has been Successful
        /// </summary>
        /// <param name="e"></param>
        protected void OnSubscribed(EventArgs e)
        {
            //Reset attempts
            this.m_numberOfSubscribeAttempts = 0;
            if (m_autosubscribeTimer != null)
            {
                m_autosubscribeTimer.Stop();
            }
            // Renew at half the remaining subscription lifetime, so the renewal runs well before
            // the server ends it. Example: with Expires 20 minutes ahead the timer fires after 10
            // minutes (600000 ms). The cast to int applies before the division.
            this.setAutoSubscribeTimerInterval((int)TimeSpan.FromTicks(this.Expires.Ticks - DateTime.Now.Ticks).TotalMilliseconds / 2);
            //Fire the event
            if (Subscribed != null)
            {
                Subscribed(this, e);
            }
        }

        /// <summary>
        /// Fires when the remote event unsubscription has ended
        /// </summary>
        /// <param name="e"></param>
        protected void OnUnSubscribed(EventArgs e)
        {
            m_numberOfSubscribeAttempts = 0;
            if (m_autosubscribeTimer != null)
            {
                m_autosubscribeTimer.Stop();
            }
            if (UnSubscribed != null)
            {
                UnSubscribed(this, e);
            }
        }

        #region Subscribe/unSubscribe methods
        /// <summary>
        /// Runs on a thread pool thread. Any failure is only logged, and the retry timer is rearmed
        /// when failure retries are enabled, so no exception reaches the pool thread.
        /// </summary>
        protected void beginSubscribe(object requestObj)
        {
            try
            {
                SubscribeRequest req = GetSubscribeRequest();
                SubscribeResponse resp = MessagingService.Subscribe(req);
                resp.CheckErrorsAndThrow();
                IsSubscribed = true;
                // SubscriptionID must parse as a Guid. Otherwise the Guid constructor throws and
                // the call is handled as a failed subscribe.
                m_subscriptionIdentifier = new Guid(resp.SubscriptionID);
                m_expires = resp.Expires;
                this.OnSubscribed(null);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Subscribe failed {0}", ex);
                if (this.m_autoSubscribeOnSubscriptionFail)
                {
                    // The attempt count was already raised by Subscribe, so the first failure uses
                    // 15 s, the second and third 30 s and later ones 5 minutes.
                    int timerInterval = this.getTimerIntervalBasedOnSubscribeAttempts();
                    this.setAutoSubscribeTimerInterval(timerInterval);
                }

            }
        }

        protected void beginUnSubscribe(object requestObj)
        {
            try
            {
                UnSubscribeRequest req = (UnSubscribeRequest)requestObj;
                this.MessagingService.UnSubscribe(req).CheckErrorsAndThrow();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "UnSubscribe failed {0}", ex);
            }
            // A Subscribe made after this request was queued has taken it over, so a late run
            // leaves the new subscription alone.
            lock (m_sync)
            {
                if (m_pendingUnSubscribeRequest != requestObj)
                {
                    return;
                }
                m_pendingUnSubscribeRequest = null;
            }
            // The local state is cleared even if the server call failed, so this instance stops
            // treating itself as subscribed whatever the outcome.
            IsSubscribed = false;
            this.m_subscriptionIdentifier = Guid.Empty;
            // The handlers are removed by the same delegate instances Subscribe registered. A
            // newly built delegate would not match them.
            EventProvider.Instance.RemoveEventReceivedHandler(m_eventReceivedDelegate);
            EventProvider.Instance.RemoveSubscriptionEndedHandler(this.m_sSubscriptionEndDelegate);
            this.OnUnSubscribed(null);
        }

        protected void OnSubscriptionEnded(object sender, ReceivedEventArgs e)
        {
            IsSubscribed = false;
            Logger.Log(Level.Verbose, "Subscription ended for {0}", this.EventUri.AbsoluteUri);
            //Fire an event here as well
            if (this.SubscriptionEnded != null)
            {
                SubscriptionEnded(this, e);
            }

            if (m_autoSubscribeOnSubscriptionEnd)
            {
                try
                {
                    Subscribe();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Could not auto re-subscribe {0}", ex);
                }
                // The timer is only a fallback when re-subscribing leaves IsSubscribed false. With
                // retries enabled, Subscribe returns before the queued attempt finishes, so this
                // is usually still false here.
                if (!IsSubscribed)
                {
                    //Depending on the Connect info for the server or remote event,
                    // If you can't connect for the first time then auto-subscribe won't work.
                    if (m_autosubscribeTimer == null)
                    {
                        this.m_autosubscribeTimer = new System.Timers.Timer(RemoteEvent.c_AUTOSUBSCRIBETIMERDEFAULTINTERVAL);
                        this.m_autosubscribeTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_autosubscribeTimer_Elapsed);
                    }
                    m_autosubscribeTimer.Start();
                }
            }
            return;
        }

        /// <summary>
        /// This is a protected function that triggers the EventReceived 
        /// event when a remote event has been fired.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnEventReceived(object sender, ReceivedEventArgs e)
        {
            //Debug output for messages
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(this.EventUri.AbsoluteUri);
                sb.Append(" EVENT RECEIVED");
                if(e!=null)
                {
                    if (e.Message != null)
                    {
                        if (e.Message.From != null)
                        {
                            sb.Append("Message ID :");
                            sb.Append(e.Message.ID);
                            sb.Append(Environment.NewLine);

                            sb.Append("Message Text :");
                            sb.Append(e.Message.Text);
                            sb.Append(Environment.NewLine);

                            sb.Append("From Service ID: ");
                            sb.Append(e.Message.From.Identifier);
                            sb.Append(System.Environment.NewLine);
                            sb.Append("From Service Listening URI: ");
                            sb.Append(e.Message.From.ListeningUri);
                        }
                    }
                }

                Logger.Log(Level.Info, sb.ToString());
            }
            catch
            {
            }
            if (EventReceived != null)
            {
                EventReceived(this, e);
            }
        }

        /// <summary>
        /// Static convenience method for subscribing to the remote event to fire
        /// a handler
        /// </summary>
        /// <param name="aEventName"></param>
        /// <param name="aHandler"></param>
        public static void SubscribeTo(String aEventName, RemoteEventReceivedDelegate aHandler)
        {
            RemoteEvent lRemoteEvent = new RemoteEvent(aEventName);
            lRemoteEvent.EventReceived += aHandler;
            lRemoteEvent.Subscribe();
        }

        /// <summary>
        /// Subscribes to a new Remote Event based on the Event URI path. Also
        /// needs a handler delegate to be passed in that is triggered on the
        /// Remote EventReceived event.
        /// </summary>
        public virtual void Subscribe()
        {
            // Subscribing needs the current identity's end point as the callback address, and that
            // only exists after registering for remote messages at login.
            if (!Authentication.Instance.IsRegisteredForRemoteMessages)
            {
                throw new Exception("You must register for remote events when authenticating");
            }

            // An unsubscribe still queued is taken over here: its state is cleared now and the
            // handlers it would remove stay registered for this subscription.
            lock (m_sync)
            {
                if (m_pendingUnSubscribeRequest != null)
                {
                    m_pendingUnSubscribeRequest = null;
                    IsSubscribed = false;
                    this.m_subscriptionIdentifier = Guid.Empty;
                }
            }
            // The delegates are stored so beginUnSubscribe can remove the same instances. Calling
            // Subscribe again replaces the stored ones and adds them again, which leaves the
            // earlier registrations in place.
            m_eventReceivedDelegate = new RemoteEventReceivedDelegate(this.OnEventReceived);
            m_sSubscriptionEndDelegate = new SubscriptionEndDelegate(this.OnSubscriptionEnded);
            EventProvider.Instance.AddEventReceivedHandler(m_eventReceivedDelegate);
            EventProvider.Instance.AddSubscriptionEndedHandler(m_sSubscriptionEndDelegate);
            // The counter counts attempts since the last success. It drives the back-off in
            // getTimerIntervalBasedOnSubscribeAttempts and is reset by OnSubscribed and
            // OnUnSubscribed.
            m_numberOfSubscribeAttempts++;
            // With failure retries on, subscribing runs in the background and this method never
            // throws for server errors. With them off, it runs inline and failures reach the
            // caller.
            if (m_autoSubscribeOnSubscriptionFail)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(this.beginSubscribe, null);
            }
            else
            {
                try
                {
                    SubscribeResponse lResponse = MessagingService.Subscribe(GetSubscribeRequest());
                    if (lResponse == null)
                    {
                        throw new Exception("A response was not received from the server");
                    }
                    if (lResponse.HasErrors)
                    {
                        throw new Exception("Subscribe failed:" + (lResponse.Error == null ? String.Empty : lResponse.Error.ToString()));
                    }

                    IsSubscribed = true;
                    m_subscriptionIdentifier = new Guid(lResponse.SubscriptionID);
                    this.m_expires = lResponse.Expires;
                    this.OnSubscribed(null);
                }
                catch (Exception)
                {
                    // This flag is false on this path, so the rethrow below always runs.
                    if (m_autoSubscribeOnSubscriptionFail)
                    {
                        Logger.Log(Level.Warning, "Couldnt' subscribe will attempt autosubscribe");
                        System.Threading.ThreadPool.QueueUserWorkItem(this.beginSubscribe, null);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        private SubscribeRequest GetSubscribeRequest()
        {
            return new SubscribeRequest(m_eventUri.AbsoluteUri, Authentication.Instance.CurrentIdentity.EndPoint, this.m_filterExpression);

        }

        /// <summary>
        /// Unsubscribes from a remote event
        /// </summary>
        public virtual void UnSubscribe()
        {
            // Without an active subscription there is no server ID to release, but a retry timer
            // is still stopped so that it does not subscribe again.
            if (!IsSubscribed)
            {
                if (m_autosubscribeTimer != null)
                {
                    m_autosubscribeTimer.Stop();
                    this.m_numberOfSubscribeAttempts = 0;
                }
                return;
            }
            try
            {
                UnSubscribeRequest req = new UnSubscribeRequest();
                req.SubscriptionID = m_subscriptionIdentifier.ToString();
                lock (m_sync)
                {
                    m_pendingUnSubscribeRequest = req;
                }
                // The request is queued, so the unsubscribe completes later. IsSubscribed stays
                // true until beginUnSubscribe has run.
                System.Threading.ThreadPool.QueueUserWorkItem(this.beginUnSubscribe, req);
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // The timer is stopped and the attempt count reset whenever a timer exists, even
                // when no unsubscribe was queued.
                if (m_autosubscribeTimer != null)
                {
                    m_autosubscribeTimer.Stop();
                    this.m_numberOfSubscribeAttempts = 0;
                }
            }
        }
        #endregion
        #region Publishing methods
        /// <summary>
        /// Static convenience method allowing you to easily
        /// fire a remote event
        /// </summary>
        /// <param name="eventUri">Uri of the event to be fired</param>
        /// <param name="eventArgs">EventArgs object to be sent</param>
        /// <remarks>The eventArgs can't have any inheritance otherwise
        /// the client listening for the event will need access to the 
        /// inheriting object</remarks>
        public static void FireAsync<T>(String eventUri, T eventArgs) where T : EventArgs
        {
            // Fire and forget. The delegate's EndInvoke is never called, so any exception from
            // Fire is not seen by the caller.
            new Action<String, T>(Fire<T>).BeginInvoke(eventUri, eventArgs, null, null);
        }

        /// <summary>
        /// Static convenience method allowing you to easily
        /// fire a remote event
        /// </summary>
        /// <param name="eventUri">Uri of the event to be fired</param>
        /// <param name="eventArgs">EventArgs object to be sent</param>
        /// <remarks>The eventArgs can't have any inheritance otherwise
        /// the client listening for the event will need access to the 
        /// inheriting object</remarks>
        public static void Fire<T>(String eventUri, T eventArgs) where T : EventArgs
        {
            RemoteEvent re = new RemoteEvent(eventUri);
            Message msg = new Message();
            if (eventArgs != null)
            {
                msg.SetObject(eventArgs);
            }
            Logger.Log(Level.Verbose, "Timestamp of Fire {0} EventArgs is {1}", DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"), eventArgs);
            re.Fire(msg);
        }

        void IEventPublisher.Fire<T>(T eventArgs)
        {
            Message msg = new Message();
            if (eventArgs != null)
            {
                msg.SetObject(eventArgs);
            }
            this.Fire(msg);
        }

        /// <summary>
        /// Fires the remote event
        /// </summary>
        public void Fire()
        {
            Fire(null, false, false);
        }

        /// <summary>
        /// Fires the remote event
        /// </summary>
        /// <param name="message">Message containing the remote event payload</param>
        public void Fire(Message message)
        {
            Fire(message, false, false);
        }
        /// <summary>
        /// Fires the remote event
        /// </summary>
        /// <param name="message">Message containing the remote event payload</param>
        /// <param name="enableThrottling">Enables Message sending Throttling</param>
        public void Fire(Message message, bool enableThrottling)
        {
            Fire(message, enableThrottling, false);
        }

        /// <summary>
        /// Fires the remote event
        /// </summary>
        /// <param name="message">Message containing the remote event payload</param>
        /// <param name="enableThrottling">Enables Message sending Throttling</param>
        /// <param name="servicesOnly">Send only to services</param>
        public void Fire(Message message, bool enableThrottling, bool servicesOnly)
        {
            FireEventRequest req;
            FireEventResponse resp;
            req = new FireEventRequest();

            // The request carries the opposite of the flag, so by default (false) throttling is
            // disabled.
            req.DisableThrottle = !(enableThrottling);
            req.EventName = m_eventUri.AbsoluteUri;
            req.ServicesOnly = servicesOnly;

            if (message == null)
            {
                // With no message given, an empty message named after the event URI is sent.
                message = new Message(this.EventUri.AbsoluteUri);
            }
            if (message.From == null)
            {
                // Unlike FireAsync, this assumes a logged-in identity with an end point.
                message.From = Authentication.Instance.CurrentIdentity.EndPoint;
            }
            req.Message = message;
            resp = MessagingService.FireEvent(req);
            if (resp == null)
            {
                throw new Exception("A response was not received from the server");
            }
            if (resp.HasErrors) { throw new Exception("Fire Failed" + (resp.Error == null ? String.Empty : resp.Error.ToString())); }
        }

        /// <summary>
        /// Fires the remote event Asynchronously
        /// </summary>
        public void FireAsync()
        {
            AsyncCallback cback = delegate(IAsyncResult result)
            {
                //lets just do this to keep VS quite about it
                result.AsyncWaitHandle.Close();
            };
            FireAsync(null, cback, null, false, false);
        }

        /// <summary>
        /// Fires the remote event Asynchronously with callback notification
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="asyncState"></param>
        public void FireAsync(AsyncCallback callback, Object asyncState)
        {
            FireAsync(null, callback, asyncState, false, false);
        }

        /// <summary>
        /// Fires the remote event Asynchronously with callback notification
        /// </summary>
        /// <param name="message">message containing the event payload</param>
        /// <param name="callback"></param>
        /// <param name="asyncState"></param>
        public void FireAsync(Message message, AsyncCallback callback, Object asyncState)
        {
            FireAsync(message, callback, asyncState, false, false);
        }

        /// <summary>
        /// Fires the remote event Asynchronously with callback notification
        /// </summary>
        /// <param name="message">message containing the event payload</param>
        /// <param name="callback">Callback for handling the results. Supplying a null reference 
        /// (Nothing in Visual Basic) means that you do not require notification of the completion of
        /// this asynchronous request.</param>
        /// <param name="asyncState"></param>
        /// <param name="enableThrottling"></param>
        public void FireAsync(Message message, AsyncCallback callback, Object asyncState, bool enableThrottling)
        {
            FireAsync(message, callback, asyncState, enableThrottling, false);
        }

        /// <summary>
        /// Fires the remote event Asynchronously with callback notification
        /// </summary>
        /// <param name="message">message containing the event payload</param>
        /// <param name="callback">Callback for handling the results. Supplying a null reference 
        /// (Nothing in Visual Basic) means that you do not require notification of the completion of
        /// this asynchronous request.</param>
        /// <param name="asyncState"></param>
        /// <param name="enableThrottling"></param>
        /// <param name="servicesOnly"></param>
        public void FireAsync(Message message, AsyncCallback callback, Object asyncState, bool enableThrottling, bool servicesOnly)
        {
            FireEventRequest req = new FireEventRequest();
            req.EventName = m_eventUri.AbsoluteUri;
            req.DisableThrottle = !(enableThrottling);
            req.ServicesOnly = servicesOnly;
            if (message == null)
            {
                message = new Message(this.EventUri.AbsoluteUri);
            }
            if (message.From == null)
            {
                // Without a logged-in identity the sender becomes EndPoint.Empty, so async firing
                // also works before login.
                if (Authentication.Instance.IsLoggedIn && Authentication.Instance.CurrentIdentity != null && Authentication.Instance.CurrentIdentity.EndPoint != null)
                {
                    message.From = Authentication.Instance.CurrentIdentity.EndPoint;
                }
                else
                {
                    message.From = EndPoint.Empty;
                }
            }
            req.Message = message;
            if (callback == null)
            {
                // A default callback closes the wait handle once the call completes.
                callback = delegate(IAsyncResult result)
                {
                    result.AsyncWaitHandle.Close();
                };
            }
            new FireEventDel(MessagingService.FireEvent).BeginInvoke(req, callback, asyncState);
        }

        /// <summary>
        /// Older form: FireEventRequest carries neither flag, so the event is fired as
        /// FireAsync(message, callback, asyncState, enableThrottling, servicesOnly) fires it.
        /// </summary>
        [Obsolete("ignoreRouterState and isOnlyUpdateIQData are not carried by the request")]
        public void FireAsync(Message message, AsyncCallback callback, Object asyncState, bool ignoreRouterState, bool isOnlyUpdateIQData, bool enableThrottling = false, bool servicesOnly = false)
        {
            FireAsync(message, callback, asyncState, enableThrottling, servicesOnly);
        }

        #endregion

        private delegate FireEventResponse FireEventDel(FireEventRequest msg);


        private void m_autosubscribeTimer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer is stopped during the attempt so Elapsed cannot start a second overlapping
            // Subscribe.
            this.m_autosubscribeTimer.Stop();
            try
            {
                this.Subscribe();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "RemoteEvent - m_autosubscribeTimer_Elapsed {0}", ex);
            }
            finally
            {
                m_autosubscribeTimer.Start();
                // The success interval is chosen while the count is still set. Resetting it first
                // makes no difference here, because IsSubscribed alone selects the 30 minute
                // interval.
                if (IsSubscribed)
                {
                    this.setAutoSubscribeTimerInterval(this.getTimerIntervalBasedOnSubscribeAttempts());
                    this.m_numberOfSubscribeAttempts = 0; // reset the subscribe attempt
                }
            }
        }


        /// <summary>
        /// Creates the timer on first use. The stop and restart make the new interval count from
        /// now.
        /// </summary>
        private void setAutoSubscribeTimerInterval(int interval)
        {
            if (m_autosubscribeTimer == null)
            {
                m_autosubscribeTimer = new System.Timers.Timer(RemoteEvent.c_AUTOSUBSCRIBETIMERDEFAULTINTERVAL);
                this.m_autosubscribeTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_autosubscribeTimer_Elapsed);
            }
            m_autosubscribeTimer.Stop();
            m_autosubscribeTimer.Interval = interval;
            m_autosubscribeTimer.Start();
        }
        /// <summary>
        /// Attempt count to interval: 0 gives 15 s, 1 to 3 give 30 s, 4 or more give 5 minutes. Any
        /// count while subscribed gives 30 minutes.
        /// </summary>
        private int getTimerIntervalBasedOnSubscribeAttempts()
        {
            //Set up interval to retry subscribing based on how many attempts were made to subscribe
            int timerInterval = RemoteEvent.c_AUTOSUBSCRIBETIMERDEFAULTINTERVAL;
            if (this.IsSubscribed)
            {
                //We managed to subscribe -- retry after a long interval
                timerInterval = RemoteEvent.c_AUTOSUBSCRIBETIMERLONGSUCCESSINTERVAL;
            }
            else
            {
                //Start with short intervals - then go to longer intervals
                if (this.m_numberOfSubscribeAttempts < 1)
                {
                    timerInterval = RemoteEvent.c_AUTOSUBSCRIBETIMERDEFAULTINTERVAL;
                }
                else if (this.m_numberOfSubscribeAttempts < 4)
                {
                    timerInterval = RemoteEvent.c_AUTOSUBSCRIBETIMERSHORTFAILUREINTERVAL;
                }
                if (this.m_numberOfSubscribeAttempts > 3)
                {
                    timerInterval = RemoteEvent.c_AUTOSUBSCRIBETIMERLONGFAILUREINTERVAL;
                }
            }
            return timerInterval;
        }

        #region IDisposable Members

        /// <summary>
        /// Unsubscribes and releases the retry timer. Any exception from unsubscribing is swallowed so Dispose never throws for this.
        /// </summary>
        public void Dispose()
        {
            if (IsSubscribed)
            {
                try
                {
                    this.UnSubscribe();
                }
                catch
                {
                }
            }
            // A subscribe still in flight must not restart the timer disposed below.
            m_autoSubscribeOnSubscriptionEnd = m_autoSubscribeOnSubscriptionFail = false;
            if (m_autosubscribeTimer != null)
            {
                m_autosubscribeTimer.Stop();
                m_autosubscribeTimer.Dispose();
            }
        }

        #endregion
    }

    /// <summary>
    /// Generic version of the RemoteEvent class supporting for
    /// easy Remote Event handling of strongly typed EventsHandlers
    /// </summary>
    /// <typeparam name="T">EventArgs Class representing the event payload</typeparam>
    public class RemoteEventGeneric<T> : RemoteEvent where T : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the RemoteEvent class
        /// </summary>
        /// <param name="eventUri"></param>
        /// <remarks>
        /// This event URI must also match the URI of the server hosted event (set url match in the
        /// RemoteEventAttribute) - otherwise this event won't be called
        /// </remarks>
        public RemoteEventGeneric(String eventUri)
            : this(new Uri(eventUri.ToLower()))
        {
        }

        /// <summary>
        /// Initializes a new instance of the RemoteEvent class
        /// </summary>
        /// <param name="eventUri"></param>
        /// <remarks>
        /// This event URI must also match the URI of the server hosted event (set url match in the
        /// RemoteEventAttribute) - otherwise this event won't be called
        /// </remarks>
        public RemoteEventGeneric(Uri eventUri) :
            base(eventUri)
        {

        }

        /// <summary>
        /// Fires when the generic part of the event has been received
        /// </summary>
        public new event EventHandler<T> EventReceived;

        /// <summary>
        /// Static convenience method for subscribing to the remote event to fire
        /// a handler
        /// </summary>
        /// <param name="aEventName"></param>
        /// <param name="aHandler"></param>
        /// <returns>The RemoteEventGeneric subscriber created</returns>
        public static RemoteEventGeneric<T> SubscribeTo(String aEventName, EventHandler<T> aHandler)
        {
            RemoteEventGeneric<T> lRemoteEvent = new RemoteEventGeneric<T>(aEventName);
            lRemoteEvent.EventReceived += aHandler;
            lRemoteEvent.Subscribe();
            return lRemoteEvent;
        }

        /// <summary>
        /// This is a private function that triggers the EventReceived 
        /// event when a remote event has been fired.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnEventReceived(object sender, ReceivedEventArgs e)
        {
            base.OnEventReceived(sender, e);

            // The payload stays null when it is not of type T. Handlers still get called, with
            // null arguments.
            T lEventArgs = null;
            if (e != null && e.Message != null)
            {
                lEventArgs = e.Message.GetObject() as T;
            }
            if (EventReceived != null)
            {
                // The sender passed to handlers is the message's From end point, not this object,
                // or null when no message was received.
                EventReceived((e != null && e.Message != null) ? (object)e.Message.From : null, lEventArgs);
            }
        }
    }
}
