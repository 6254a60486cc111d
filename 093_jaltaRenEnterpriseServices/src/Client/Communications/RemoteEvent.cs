using System;
using System.Text;
using jaltaRen.EnterpriseServices.Communications.Messages;
using jaltaRen.EnterpriseServices.Communications.Types;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using System.Timers;
using Timer = System.Timers.Timer;

namespace jaltaRen.EnterpriseServices.Client.Communications
{
    /// <summary>
    /// Used to Subscribe to and Unsubscribe from a RemoteEvent an Fire an event
    /// </summary>
    public class RemoteEvent : IDisposable
    {

        #region Consts
        #region Private

        /// <summary>
        /// Wait in milliseconds before the first resubscribe attempt, and while no failed attempt
        /// has been counted (15 s).
        /// </summary>
        private const int c_AUTOSUBSCRIBETIMERDEFAULTINTERVAL = 15000;

        /// <summary>
        /// Wait after one to three counted subscribe attempts that have not yet succeeded (30 s).
        /// </summary>
        private const int c_AUTOSUBSCRIBETIMERSHORTFAILUREINTERVAL = 30000;
        
        /// <summary>
        /// Wait once more than three subscribe attempts have gone without success (5 minutes).
        /// </summary>
        private const int c_AUTOSUBSCRIBETIMERLONGFAILUREINTERVAL = 300000;
       
        /// <summary>
        /// Wait after the timer brings about a successful subscribe, so the subscription is renewed
        /// every 30 minutes.
        /// </summary>
        private const int c_AUTOSUBSCRIBETIMERLONGSUCCESSINTERVAL = 1800000;
        #endregion Private
        #endregion Consts

        #region Fields
        #region Private
        #region Delegate
        
        /// <summary>
        /// Matches the signature of MessagingService.FireEvent so FireAsync can run it through
        /// BeginInvoke on the thread pool.
        /// </summary>
        private delegate FireEventResponse FireEventDel(FireEventRequest msg);

        #endregion Delegate
        #region Privates
        private Guid m_subscriptionIdentifier;

        private bool m_isSubscribed;

        private System.Uri m_eventUri;

        private bool m_autoSubscribeOnSubscriptionEnd = true;

        private bool m_autoSubscribeOnSubscriptionFail = true;

        private Timer m_autosubscribeTimer;

        /// <summary>
        /// Counts Subscribe calls since the last success or unsubscribe and picks the retry
        /// interval; OnSubscribed, OnUnSubscribed and the timer reset it to zero.
        /// </summary>
        private long m_numberOfSubscribeAttempts;

        private MessagingService m_messagingService;

        private DateTime m_expires;

        /// <summary>
        /// The delegate handed to EventProvider is kept so that beginUnSubscribe can remove that
        /// same instance later.
        /// </summary>
        private RemoteEventReceivedDelegate m_eventReceivedDelegate;

        private SubscriptionEndDelegate m_sSubscriptionEndDelegate;

        private String m_filterExpression = string.Empty;

        private readonly object m_subscriptionLock = new object();

        private object m_pendingUnSubscribeRequest;

        #endregion Privates
        #endregion Private
        #endregion Fields

        #region Events
        #region Public
        #region Event: SubscriptionEnded

        private SubscriptionEndDelegate _SubscriptionEnded;

        /// <summary>
        /// Event that is raised when a subscription end message is received
        /// </summary>
        public event SubscriptionEndDelegate SubscriptionEnded
        {
            add { _SubscriptionEnded += value; }
            remove { _SubscriptionEnded -= value; }
        }

        #endregion

        #region Event: EventReceived

        private RemoteEventReceivedDelegate _EventReceived;

        /// <summary>
        /// Event that is raised when an event is received for this subscription
        /// </summary>
        public event RemoteEventReceivedDelegate EventReceived
        {
            add { _EventReceived += value; }
            remove { _EventReceived -= value; }
        }

        #endregion

        #region Event: Subscribed

        private EventHandler _Subscribed;

        /// <summary>
        /// Event that is raised when the subscription is successfull
        /// </summary>
        public event EventHandler Subscribed
        {
            add { _Subscribed += value; }
            remove { _Subscribed -= value; }
        }

        #endregion

        #region Event: UnSubscribed

        private EventHandler _UnSubscribed;

        /// <summary>
        /// Event that is raised when a Unsubscribe is successful
        /// </summary>
        public event EventHandler UnSubscribed
        {
            add { _UnSubscribed += value; }
            remove { _UnSubscribed -= value; }
        }

        #endregion
        #endregion Public
        #endregion Events

        #region Properties
        #region Public

        /// <summary>
        /// Gets or Sets the Expiration date of the subscription. 
        /// You must Subscribe for this to have any meaning
        /// </summary>
        public DateTime Expires
        {
            get { return m_expires; }
            set { m_expires = value; }
        }

        /// <summary>
        /// Automatically resubscribe when the end of subscription is reached
        /// </summary>
        /// <remarks>
        /// Set to true by default
        /// </remarks>
        public bool AutoSubscribeOnSubscriptionEnd
        {
            get { return m_autoSubscribeOnSubscriptionEnd; }
            set { m_autoSubscribeOnSubscriptionEnd = value; }
        }

        /// <summary>
        /// Automatically attempt to subscribe when a subscribe failure occurs.
        /// </summary>
        /// <remarks>
        /// Set to true by default
        /// </remarks>
        public bool AutoSubscribeOnSubscribeFailure
        {
            get { return m_autoSubscribeOnSubscriptionFail; }
            set { m_autoSubscribeOnSubscriptionFail = value; }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the subscription.  In general you wont need to
        /// access this property unless you want to unsubscribe with a new instance of a remote event object
        /// </summary>
        public Guid SubscriptionIdentifier
        {
            get { return m_subscriptionIdentifier; }
            set { m_subscriptionIdentifier = value; }
        }

        /// <summary>
        /// Gets wether or not this remote event is subscribed to
        /// </summary>
        public bool IsSubscribed
        {
            get { return m_isSubscribed; }
        }

        /// <summary>
        /// Gets or Sets The event URI that is being subscibed to.
        /// </summary>
        public System.Uri EventUri
        {
            get { return m_eventUri; }
            set { m_eventUri = value; }
        }

        /// <summary>
        /// Returns the Messaging service interface
        /// </summary>
        private MessagingService MessagingService
        {
            get
            {
                // Created lazily on first use and reused after that, so Fire on a fresh instance
                // opens only one service.
                if (m_messagingService == null)
                {
                    m_messagingService = ServiceFactory.Communications.CreateMessagingService();
                }

                return m_messagingService;
            }
        }

        /// <summary>
        /// Gets or Sets a filter expression that is a regular expression that defines what the event 
        /// must look like to be sent to this subscriber
        /// </summary>
        public String FilterExpression
        {
            get { return m_filterExpression; }
            set { m_filterExpression = value; }
        }

        #endregion
        #endregion

        #region Ctors

        /// <summary>
        /// The string is lower-cased before it is parsed, so "Foo" and "foo" give the same event
        /// URI and subscription.
        /// </summary>
        public RemoteEvent(String eventUri)
            : this(new Uri(eventUri.ToLower()))
        { }

        /// <summary>
        /// Constructs a RemoteEvent instance with an event uri
        /// </summary>
        /// <param name="eventUri">The URI of the event</param>
        public RemoteEvent(Uri eventUri)
        {
            m_eventUri = eventUri;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// The attempt counter is cleared here because a success has to restart the backoff at the
        /// short interval.
        /// </summary>
        protected void OnSubscribed(EventArgs e)
        {
            //Reset the  wait on failure to subscribe counter 
            m_numberOfSubscribeAttempts = 0;

            //Stop the auto subscribe timer 
            if (m_autosubscribeTimer != null)
            {
                m_autosubscribeTimer.Stop();
            }

            if (this._Subscribed != null)
            {
                this._Subscribed(this, e);
            }
        }
        
        protected void OnUnSubscribed(EventArgs e)
        {
            //Reset the  wait on failure to subscribe counter 
            m_numberOfSubscribeAttempts = 0;

            //Stop the auto subscribe timer 
            if (m_autosubscribeTimer != null)
            {
                m_autosubscribeTimer.Stop();
            }

            if (this._UnSubscribed != null)
            {
                this._UnSubscribed(this, e);
            }
        }

        //Do the Subscribe on another thread
        protected void beginSubscribe(object requestObj)
        {
            // This runs on a thread-pool thread, so an exception that escaped would end the
            // process; every failure is logged and turned into a timer retry.
            try
            {
                //This will be a SubscribeRequest Object
                jaltaRen.EnterpriseServices.Communications.Messages.SubscribeRequest request = (jaltaRen.EnterpriseServices.Communications.Messages.SubscribeRequest)requestObj;

                jaltaRen.EnterpriseServices.Communications.Messages.SubscribeResponse response = MessagingService.Subscribe(request);
                response.CheckErrorsAndThrow();

                m_isSubscribed = true;
                // SubscriptionID is a string, and a value that is not a GUID throws here; this is
                // handled the same way as a failed subscribe.
                m_subscriptionIdentifier = new Guid(response.SubscriptionID);
                m_expires = response.Expires;

                OnSubscribed(null);
            }
            
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Subscribe failed {0}", ex);

                if (m_autoSubscribeOnSubscriptionFail)
                {
                    // The interval comes from the attempt count that Subscribe raised before it
                    // queued this call; for example the third failure gives 30000 ms.
                    int interval = getTimerIntervalBasedOnSubscribeAttempts();
                    setAutoSubscribeTimerInterval(interval);
                }
            }
        }

        protected void beginUnSubscribe(object requestObj)
        {
            try
            {
                //This will be an UnSubscribeRequest Object
                jaltaRen.EnterpriseServices.Communications.Messages.UnSubscribeRequest request =
                    (jaltaRen.EnterpriseServices.Communications.Messages.UnSubscribeRequest)requestObj;
                

                var response = MessagingService.UnSubscribe(request);
                response.CheckErrorsAndThrow();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "UnSubscribe failed {0}", ex);
            }

            // A Subscribe made after this request was queued has taken it over, so a late run
            // leaves the new subscription alone. EventProvider is called outside this lock,
            // because it invokes OnSubscriptionEnded, and so Subscribe, under its own lock.
            lock (m_subscriptionLock)
            {
                if (m_pendingUnSubscribeRequest != requestObj)
                {
                    return;
                }
                m_pendingUnSubscribeRequest = null;
            }

            // The local state is cleared even when the server call failed, so the instance always
            // ends up unsubscribed on the client side.
            m_isSubscribed = false;
            m_subscriptionIdentifier = Guid.Empty;
            // Without these removals the EventProvider would go on delivering events to this
            // instance after it has unsubscribed.
            EventProvider.Instance.RemoveEventReceivedHandler(m_eventReceivedDelegate);
            EventProvider.Instance.RemoveSubscriptionEndedHandler(m_sSubscriptionEndDelegate);

            OnUnSubscribed(null);
        }

        /// <summary>
        /// Actual event handler for SubscriptionEnded event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The received event data</param>
        protected void OnSubscriptionEnded(object sender, ReceivedEventArgs e)
        {
            // This flag is cleared before the handlers run, so subscribers that check IsSubscribed
            // see the subscription as ended.
            m_isSubscribed = false;

            Logger.Log(Level.Info, "Subscription ended for {0}", EventUri.AbsoluteUri);

            if (_SubscriptionEnded!= null)
            {
                _SubscriptionEnded(this, e);
            }

            //Attempt to subscribe to this even again
            if (m_autoSubscribeOnSubscriptionEnd)
            {
                try
                {
                    // When AutoSubscribeOnSubscribeFailure is true, Subscribe returns before the
                    // server answers, so m_isSubscribed is usually still false below and the timer
                    // is started anyway.
                    Subscribe();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Could not auto re-subscribe {0}", ex);
                }

                //If the resubscribe fails, we need it to continue to attempt to resub
                if (m_isSubscribed == false)
                {
                    if (m_autosubscribeTimer == null)
                    {
                        //start out by checking every 15 seconds to resubscribe
                        m_autosubscribeTimer = new Timer(c_AUTOSUBSCRIBETIMERDEFAULTINTERVAL);

                        //Add handler for timer  
                        m_autosubscribeTimer.Elapsed += new ElapsedEventHandler(m_autosubscribeTimer_Elapsed);
                    }

                    //Start the timer to resubscribe occasionally
                    m_autosubscribeTimer.Start();
                }
            }

        }

        /// <summary>
        /// Actual event handler for EventReceived Event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The received event data</param>
        protected virtual void OnEventReceived(object sender, ReceivedEventArgs e)
        {

            //Logs the received event at debug level
            //----------------------------
            try
            {
                var msg = new System.Text.StringBuilder();
                msg.Append(this.EventUri.AbsoluteUri);
                msg.Append(" EVENT RECEIVED");

                if ((e != null && e.Message != null && e.Message.From != null))
                {
                    
                    // Nothing separates this from " EVENT RECEIVED", so the two run together in
                    // the log.
                    msg.Append("Message ID :");
                    msg.Append(e.Message.ID);
                    msg.Append(Environment.NewLine);
                    msg.Append("Message Text :");
                    msg.Append(e.Message.Text);
                    msg.Append(Environment.NewLine);
                    msg.Append("From Service ID: ");
                    msg.Append(e.Message.From.Identifier.ToString());
                    msg.Append(Environment.NewLine);
                    msg.Append("From Service Listening URI: ");
                    msg.Append(e.Message.From.ListeningUri);

                }

                Logger.Log(Level.Debug, msg.ToString());

            }catch
            {}
            //-------------------------------


            if (_EventReceived != null)
            {
                _EventReceived(this, e);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This is a convenience method that can be used for simple usage where you simply
        /// want to Subscribe to an event and handle an event API 
        /// </summary>
        /// <param name="aEventName">The name of the event to subscribe to</param>
        /// <param name="aHandler">The handler called when the event is received</param>
        public static void SubscribeTo(string aEventName, RemoteEventReceivedDelegate aHandler)
        {
            var lRemoteEvent = new RemoteEvent(aEventName);
            lRemoteEvent.EventReceived += aHandler;
            lRemoteEvent.Subscribe();
        }

        public virtual void Subscribe()
        {
            // Subscribing needs the identity's endpoint to receive callbacks, so it is refused
            // before any handler is registered.
            if (false == Authentication.Instance.IsRegisteredForRemoteMessages)
            {
                throw new Exception("You must register for remote events when authenticating");
            }
            
            // An unsubscribe still queued is taken over here: its state is cleared now and the
            // handlers it would remove stay registered for this subscription.
            lock (m_subscriptionLock)
            {
                if (m_pendingUnSubscribeRequest != null)
                {
                    m_pendingUnSubscribeRequest = null;
                    m_isSubscribed = false;
                    m_subscriptionIdentifier = Guid.Empty;
                }
            }

            // New delegate instances are created on each call, so repeated Subscribe calls can add
            // more handlers to EventProvider than one UnSubscribe removes.
            m_eventReceivedDelegate = OnEventReceived;
            m_sSubscriptionEndDelegate = OnSubscriptionEnded;

            EventProvider.Instance.AddEventReceivedHandler(m_eventReceivedDelegate);
            EventProvider.Instance.AddSubscriptionEndedHandler(m_sSubscriptionEndDelegate);

            var request = new jaltaRen.EnterpriseServices.Communications.Messages.SubscribeRequest(
                                                                                                                    m_eventUri.AbsoluteUri,
                                                                                                                    Authentication.Instance.CurrentIdentity.EndPoint,
                                                                                                                    m_filterExpression);
            
            // The count is raised before the request is sent, so the first failure already sees 1
            // and uses the 30 s interval.
            m_numberOfSubscribeAttempts ++;

            // When retrying is enabled the call never throws for server failures; the result only
            // shows up later through Subscribed or IsSubscribed.
            if (m_autoSubscribeOnSubscriptionFail)
            {
                //Start an asynchronous event and log a message that
                //It wont be immediate    
                ThreadPool.QueueUserWorkItem(beginSubscribe, request);
               
            }
            else
            {
                try
                {
                    SubscribeResponse response = MessagingService.Subscribe(request);

                    if (response == null)
                    {
                        throw new Exception("A response was not received from the server");
                    }

                    if (response.HasErrors)
                    {
                        throw new Exception("Subscribe failed:" + response.Error);
                    }

                    m_isSubscribed = true;
                    m_subscriptionIdentifier = new Guid(response.SubscriptionID);
                    m_expires = response.Expires;

                    OnSubscribed(null);
                }

                catch
                {
                    // This is always false here because the outer branch already handled the true
                    // case, so the exception is rethrown to the caller.
                    if (m_autoSubscribeOnSubscriptionFail)
                    {
                        Logger.Log(Level.Warn, "Couldnt' subscribe will attempt autosubscribe");
                        
                        //start an asynchronous call
                        ThreadPool.QueueUserWorkItem(beginSubscribe, request);
                      
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            
        }

        public virtual void UnSubscribe()
        {
            // Nothing is sent while not subscribed; this includes a subscription that has ended
            // but whose identifier was set by hand.
            if (m_isSubscribed == false)
            {
                if (m_autosubscribeTimer != null)
                {
                    m_autosubscribeTimer.Stop();
                    m_numberOfSubscribeAttempts = 0;
                }
                return;
            }

            try
            {
                var request = new UnSubscribeRequest
                {
                    SubscriptionID = this.m_subscriptionIdentifier.ToString(),
                };

                lock (m_subscriptionLock)
                {
                    m_pendingUnSubscribeRequest = request;
                }

                // The request is sent on the thread pool, so IsSubscribed stays true until
                // beginUnSubscribe finishes.
                ThreadPool.QueueUserWorkItem(beginUnSubscribe, request);
            }
            catch (Exception){}
            finally
            {
                // The timer is stopped right away so a pending resubscribe cannot race with the
                // unsubscribe.
                if (m_autosubscribeTimer != null)
                {
                    m_autosubscribeTimer.Stop();
                    m_numberOfSubscribeAttempts = 0;
                }
            }
        }

        public static void Fire<T>(string eventUri, T eventArgs) where T : EventArgs
        {
            var rEvent = new RemoteEvent(eventUri);
            var message = new Message();
            if (eventArgs != null)
            {
                // When eventArgs is null the message goes out with no payload object.
                message.SetObject(eventArgs);
            }

            rEvent.Fire(message);
        }

        public void Fire()
        {
            Fire(null, false, false);
        }

        public void Fire(Message message)
        {
            Fire(message, false, false);
        }

        public void Fire(Message message, bool enableThrottling)
        {
            Fire(message, enableThrottling, false);
        }

        public void Fire(Message message, bool enableThrottling, bool servicesOnly)
        {
            // The public option is "enable", while the request field is "disable", so the value is
            // inverted.
            var request = new FireEventRequest
            {
                DisableThrottle = !enableThrottling,
                EventName = m_eventUri.AbsoluteUri,
                ServicesOnly = servicesOnly
            };

            if (message == null)
            {
                message = new Message(this.EventUri.AbsoluteUri);
             }

            if (message.From == null)
            {
                // The sender defaults to the current identity, and this throws if no one is logged
                // in; FireAsync falls back to EndPoint.Empty instead.
                message.From = Authentication.Instance.CurrentIdentity.EndPoint;
            }

            request.Message = message;

            var response = this.MessagingService.FireEvent(request);

            if (response == null)
            {
                throw new Exception("A response was not received from the server");
            }

            if (response.HasErrors)
            {
                throw new Exception("Fire Failed" + response.Error);
            }
        }

        public void FireAsync()
        {
            //Create a blank method to handle closing wait handles
            AsyncCallback callback = (result) => { result.AsyncWaitHandle.Close(); };
            FireAsync(null, callback, null, false, false);
       }

        public void FireAsync(AsyncCallback callback, Object asyncState)
        {
            FireAsync(null, callback, asyncState, false, false);
        }

        public void FireAsync(Message message, AsyncCallback callback, Object asyncState)
        {
            FireAsync(message, callback, asyncState, false, false);
        }

        public void FireAsync(Message message, AsyncCallback callback, Object asyncState, bool enableThrottling)
        {
            FireAsync(message, callback, asyncState, enableThrottling, false);
        }

        public void FireAsync(Message message, AsyncCallback callback, Object asyncState, bool enableThrottling, bool servicesOnly)
        {
            var request = new FireEventRequest
            {
                EventName = m_eventUri.AbsoluteUri,
                DisableThrottle = !enableThrottling,
                ServicesOnly = servicesOnly,
            };


            if (message == null)
            {
                message = new Message(this.EventUri.AbsoluteUri);

            }

            if (message.From == null)
            {
                if (Authentication.Instance.IsLoggedIn && Authentication.Instance.CurrentIdentity != null && 
                    Authentication.Instance.CurrentIdentity.EndPoint != null)
                {
                    message.From = Authentication.Instance.CurrentIdentity.EndPoint;
                }
                else
                {
                    message.From = EndPoint.Empty;
                }
            }

            request.Message = message;
            if (callback == null)
            {
                callback = (result) => { result.AsyncWaitHandle.Close(); };
            }

            FireEventDel feDel = this.MessagingService.FireEvent;
            // The result is not kept, so the caller's callback is the only way to learn when the
            // call finished.
            IAsyncResult ar = feDel.BeginInvoke(request, callback, asyncState);
            
        }

        #endregion

        #region Private Methods
        #region Events handling

        private void m_autosubscribeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is stopped while Subscribe runs so that ticks do not overlap.
            m_autosubscribeTimer.Stop();

            try
            {
                Subscribe();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "RemoteEvent - m_autosubscribeTimer_Elapsed {0}", ex);
            }
            finally
            {
               // The timer is always restarted, so retries continue until UnSubscribe,
               // OnSubscribed or OnUnSubscribed stops it.
               m_autosubscribeTimer.Start();

                // This is only true here when Subscribe ran synchronously; after a success the
                // next check moves to the 30-minute interval.
                if (m_isSubscribed)
                {
                    setAutoSubscribeTimerInterval(getTimerIntervalBasedOnSubscribeAttempts());

                    //Reset our counter
                    m_numberOfSubscribeAttempts = 0;
                }
            }
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Creates the timer if it does not exist yet; Stop followed by Start makes the new
        /// interval count from now.
        /// </summary>
        private void setAutoSubscribeTimerInterval(int interval)
        {
            if (m_autosubscribeTimer == null)
            {
                //start out by checking every 15 seconds to resubscribe
                m_autosubscribeTimer = new Timer(c_AUTOSUBSCRIBETIMERDEFAULTINTERVAL);

                //Add handler for timer  
                m_autosubscribeTimer.Elapsed += new ElapsedEventHandler(m_autosubscribeTimer_Elapsed);
            }

            m_autosubscribeTimer.Stop();
            
            m_autosubscribeTimer.Interval = interval;
            
            //Start the timer to resubscribe occasionally
            m_autosubscribeTimer.Start();
        }

        /// <summary>
        /// Intervals by attempts without success: 0 gives 15 s, 1 to 3 give 30 s, 4 or more give 5
        /// minutes; once subscribed it is 30 minutes.
        /// </summary>
        private int getTimerIntervalBasedOnSubscribeAttempts()
        {
            int interval = c_AUTOSUBSCRIBETIMERDEFAULTINTERVAL;

            if (m_isSubscribed)
            {
                interval = c_AUTOSUBSCRIBETIMERLONGSUCCESSINTERVAL;
            }
            else
            {
                if (m_numberOfSubscribeAttempts < 1)
                {
                    interval = c_AUTOSUBSCRIBETIMERDEFAULTINTERVAL;
                }
                else if (m_numberOfSubscribeAttempts < 4)
                {
                    interval = c_AUTOSUBSCRIBETIMERSHORTFAILUREINTERVAL;
                }
                if (m_numberOfSubscribeAttempts > 3)
                {
                    interval = c_AUTOSUBSCRIBETIMERLONGFAILUREINTERVAL;
                }

            }


            return interval;
        }
        #endregion
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Unsubscribes and stops the retry timer; the messaging service is not released here.
        /// </summary>
        public void Dispose()
        {
            if (m_isSubscribed)
            {
                try
                {
                    UnSubscribe();
                }
                catch {}
            }

            m_autoSubscribeOnSubscriptionEnd = false;
            m_autoSubscribeOnSubscriptionFail = false;
            if (m_autosubscribeTimer != null)
            {
                m_autosubscribeTimer.Stop();
                m_autosubscribeTimer.Dispose();
            }
        }

        #endregion
    }
}
