/*
 * Keeps one chat bot logged in through a shared chat proxy for each chat and SMS media server and
 * each chat and SMS queue, and republishes bus messages and proxy SMS messages as observables.
 * Start runs Connect in the background: it retries connecting until a sanity call succeeds, then
 * subscribes to configuration collection changes so bots follow added and removed entities, and
 * loads the current ones. Recover reruns the connect loop and re-adds bots without subscribing
 * again. Stop clears mRunning under mRunningLock, which ends the retry loops and makes
 * AddSubscription dispose any subscription created afterwards; it then disposes subscriptions,
 * logs bots out and disconnects.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Multimedia.Properties;
using jaltaRen.Ccmwa;
using jaltaRen.Ccmwa.ViewModels;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Multimedia.Ccmwa
{
    public class CcmwaConnector : ICcmwaConnector, Consumes<SupportRequestViewModel>.All, Consumes<SupportCompleteViewModel>.All, Consumes<MessageViewModel>.All
    {
#pragma warning disable SA1203 // Constants should appear before fields
        /// <summary>
        /// Single wait limit shared by bot logins, each proxy connect attempt and the sanity call,
        /// so a hung task blocks a caller for at most ten seconds per wait.
        /// </summary>
        private static readonly TimeSpan mLoginTimeout = TimeSpan.FromSeconds(10);
#pragma warning restore SA1203 // Constants should appear before fields

        private const int ConnectionAttempts = 10;
        private const int DisconnectionAttempts = 3;
        /// <summary>
        /// Matched as a case-insensitive substring by IsExceptionStartMustBeCalled, not compared
        /// for equality.
        /// </summary>
        private const string StartMustBeCalledMessage = "Call start before sending any data.";
        private readonly IChatProxy mChatProxy;
        private readonly IConfigProvider mConfigProvider;
        private readonly IChatBotFactory mChatBotFactory;
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Bots keyed by the ID of the media server or queue they represent; AddBot replaces an
        /// existing entry with the same key and RemoveBot takes it out.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IChatBot> mBotList = new ConcurrentDictionary<Guid, IChatBot>();
        /// <summary>
        /// Each subject is exposed read-only through the matching On... property set in the
        /// constructor, so subscribers can observe but not push values.
        /// </summary>
        private readonly Subject<SupportRequestViewModel> mRingingSubject;
        private readonly Subject<SupportCompleteViewModel> mCompleteSubject;
        private readonly Subject<MessageViewModel> mSmsMessageSubject;
        private readonly Subject<MessageViewModel> mMessageReceivedSubject;
        private readonly List<IDisposable> mSubscriptions = new List<IDisposable>();
        /// <summary>
        /// Guards mRunning together with mSubscriptions, so Stop and AddSubscription cannot
        /// interleave and leave a live subscription behind.
        /// </summary>
        private readonly object mRunningLock = new object();
        /// <summary>
        /// Only makes the check-and-set of Recovering in Recover atomic; the reset after a recovery
        /// run happens outside this lock.
        /// </summary>
        private readonly object mRecoveryLock = new object();
        /// <summary>
        /// Read without the lock by the connect and disconnect loops, which poll it to stop
        /// retrying once Stop has run.
        /// </summary>
        private bool mRunning;

        public CcmwaConnector(IConfigProvider configProvider, IChatProxy chatProxy, IChatBotFactory chatBotFactory, IObservableEntityCache entityCache)
        {
            mChatProxy = chatProxy;
            mConfigProvider = configProvider;
            mChatBotFactory = chatBotFactory;
            mEntityCache = entityCache;

            mRingingSubject = new Subject<SupportRequestViewModel>();
            OnRinging = mRingingSubject;

            mCompleteSubject = new Subject<SupportCompleteViewModel>();
            OnComplete = mCompleteSubject;

            mSmsMessageSubject = new Subject<MessageViewModel>();
            OnMessageInSmsRoom = mSmsMessageSubject;

            mMessageReceivedSubject = new Subject<MessageViewModel>();
            OnMessageReceived = mMessageReceivedSubject;
        }

        public bool Recovering { get; set; }

        /// <summary>
        /// Bus consumer: each received message is pushed to OnRinging subscribers on the calling
        /// thread, so a slow subscriber delays the consumer.
        /// </summary>
        public void Consume(SupportRequestViewModel message)
        {
            mRingingSubject.OnNext(message);
        }

        public void Consume(SupportCompleteViewModel message)
        {
            mCompleteSubject.OnNext(message);
        }

        /// <summary>
        /// Bus messages go to OnMessageReceived, while SMS messages coming from the chat proxy
        /// itself go to OnMessageInSmsRoom.
        /// </summary>
        public void Consume(MessageViewModel message)
        {
            mMessageReceivedSubject.OnNext(message);
        }

        public IObservable<SupportRequestViewModel> OnRinging { get; private set; }

        public IObservable<SupportCompleteViewModel> OnComplete { get; private set; }

        public IObservable<MessageViewModel> OnMessageInSmsRoom { get; private set; }

        public IObservable<MessageViewModel> OnMessageReceived { get; private set; }

        /// <summary>
        /// The returned task completes once the connect loop has finished, either connected or
        /// ended by Stop; Connect logs its own exceptions rather than letting them reach the task.
        /// </summary>
        public Task Start()
        {
            var tcs = new TaskCompletionSource<bool>();

            // Not fantastically elegant but it makes Start idempotent
            lock (mRunningLock)
            {
                if (mRunning)
                {
                    tcs.SetResult(true);
                    return tcs.Task;
                }

                mRunning = true;
            }

            Logger.Log(this, Level.Info, "Starting CcmwaConnector startup routine [{0}]", mChatProxy.ChatProxyConfig.BaseAddress);

            // Connecting can retry indefinitely, so it runs off the caller's thread and only the
            // returned task signals completion.
            Task.Factory.StartNew(() =>
            {
                // Passing true makes Connect install the configuration listeners, which also
                // perform the initial load of bots.
                Connect(true);
                tcs.SetResult(true);
            });

            return tcs.Task;
        }

        /// <summary>
        /// Setting mRunning false under the lock first ends any running connect loop and makes
        /// later AddSubscription calls dispose instead of keep.
        /// </summary>
        public void Stop()
        {
            lock (mRunningLock)
            {
                mRunning = false;
                foreach (var subscription in mSubscriptions)
                {
                    subscription.Dispose();
                }

                mSubscriptions.Clear();
            }

            Logger.Log(this, Level.Debug, "Logging out bots...");

            // When the proxy is not connected the method returns here, so bot logout, clearing of
            // mBotList and the disconnect below are skipped and the bots remain in the list.
            if (mChatProxy != null && mChatProxy.State == ChatProxyState.Connected)
            {
                foreach (var b in mBotList.Values)
                {
                    try
                    {
                        // One bot failing to log out is logged and does not stop the others from
                        // being logged out.
                        b.Logout();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "Could not logout bot {0} @ {1} Error was {2}", b.Username, b.Proxy.Address, ex);
                    }
                }
            }
            else
            {
                Logger.Log(Level.Warn, "CcmwaConnector::Stop() being called while chat proxy is either not initialized or not connected");
                return;
            }

            Logger.Log(this, Level.Debug, "Clearing bot list...");
            try
            {
                mBotList.Clear();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            Logger.Log(this, Level.Debug, "Disconnecting from chat proxy...");
            try
            {
                mChatProxy.Disconnect();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error on Disconnect", ex);
            }
        }

        /// <summary>
        /// A second call while a recovery is running returns at once; the flag is cleared when the
        /// background Connect returns.
        /// </summary>
        public void Recover()
        {
            lock (mRecoveryLock)
            {
                if (Recovering)
                {
                    return;
                }

                Recovering = true;
                Logger.Log(this, Level.Warn, "Starting recovery routine! [{0}]", mChatProxy.ChatProxyConfig.BaseAddress);
            }

            Task.Factory.StartNew(() =>
            {
                // Passing false reconnects and re-adds bots for the entities currently cached
                // without subscribing again, since the listeners from Start stay in place.
                Connect(false);
                Recovering = false;
            });
        }

        /// <summary>
        /// Returns the bot stored for the ID, or null when none exists. With tryLogin, a bot that
        /// is not logged in gets a login attempt waited up to mLoginTimeout; the result of that
        /// wait is not checked, so the bot is returned whether or not the login finished.
        /// Exceptions are logged and the bot found so far is returned.
        /// </summary>
        public IChatBot GetBot(Guid id, bool tryLogin = true)
        {
            IChatBot bot = null;
            try
            {
                if (!mBotList.TryGetValue(id, out bot))
                {
                    Logger.Log(this, Level.Warn, "Could not find bot with Id: {0}.", id);
                }

                if ((bot != null) && tryLogin && (bot.IsLoggedIn == false))
                {
                    Logger.Log(this, Level.Warn, "Bot was not logged in. Trying to login now...");
                    bot.Login().Wait(mLoginTimeout);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return bot;
        }

        /// <summary>
        /// Each lookup may attempt a login, so this can block for up to ten seconds per bot that is
        /// logged out.
        /// </summary>
        public IEnumerable<IChatBot> GetChatServerBots()
        {
            var chatBots = GetChatMediaServers()
                .Select(curMediaSerer => GetBot(curMediaSerer.ID))
                .Where(bot => (bot != null))
                .ToList();

            // Callers get null rather than an empty sequence when no bot is found.
            if (chatBots.Any() == false)
            {
                chatBots = null;
            }

            return chatBots;
        }

        /// <summary>
        /// Cloudlink-enabled chat servers are left out here and in GetChatQueues; SMS servers and
        /// queues are not filtered.
        /// </summary>
        private IEnumerable<ChatMediaServer> GetChatMediaServers()
        {
            return mEntityCache.GetMediaServersOfType<ChatMediaServer>()
                .Where(chatMediaServer => chatMediaServer.CloudlinkEnabled == false);
        }

        private IEnumerable<ChatQueue> GetChatQueues()
        {
            return mEntityCache.GetDevices<QueueBase>()
                .OfType<ChatQueue>()
                .Where(chatQueue => chatQueue.IsCloudlinkEnabled() == false);
        }

        private IEnumerable<SMSQueue> GetSmsQueues()
        {
            return mEntityCache.GetDevices<QueueBase>().OfType<SMSQueue>();
        }

        private IEnumerable<SmsMediaServer> GetSmsMediaServers()
        {
            return mEntityCache.GetMediaServersOfType<SmsMediaServer>();
        }

        /// <summary>
        /// Looks up bots without attempting logins and returns the first logged-in one, checking
        /// chat servers before SMS servers; null when none qualifies or a lookup throws.
        /// </summary>
        public IChatBot GetFirstLoggedMediaServerBot()
        {
            try
            {
                foreach (var bot in GetChatMediaServers()
                    .Select(curMediaSerer => GetBot(curMediaSerer.ID, false))
                    .Where(bot => (bot != null) && bot.IsLoggedIn))
                {
                    return bot;
                }

                foreach (var bot in GetSmsMediaServers()
                             .Select(curMediaSerer => GetBot(curMediaSerer.ID, false))
                             .Where(bot => (bot != null) && bot.IsLoggedIn))
                {
                    return bot;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return null;
        }

        public IChatBot GetFirstLoggedInSmsBot()
        {
            try
            {
                foreach (var bot in GetSmsMediaServers()
                             .Select(curMediaSerer => GetBot(curMediaSerer.ID, false))
                             .Where(bot => (bot != null) && bot.IsLoggedIn))
                {
                    return bot;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return null;
        }

        public IEnumerable<IChatBot> GetSmsServerBots()
        {
            var smsBots = GetSmsMediaServers()
                .Select(curMediaSerer => GetBot(curMediaSerer.ID))
                .Where(bot => (bot != null))
                .ToList();

            if (smsBots.Any() == false)
            {
                smsBots = null;
            }

            return smsBots;
        }

        /// <summary>
        /// Chat bots come before SMS bots in the result; as with its two sources, null stands for
        /// no bots at all.
        /// </summary>
        public IEnumerable<IChatBot> GetSmsAndChatServerBots()
        {
            var chatBots = GetChatServerBots();
            var smsBots = GetSmsServerBots();

            var registeredBots = new List<IChatBot>();
            if (chatBots != null)
            {
                registeredBots.AddRange(chatBots);
            }

            if (smsBots != null)
            {
                registeredBots.AddRange(smsBots);
            }

            if (registeredBots.Any() == false)
            {
                registeredBots = null;
            }

            return registeredBots;
        }

        /// <summary>
        /// Looks for the start-required message on the exception and up to two levels of inner
        /// exceptions, each of which must be an InvalidOperationException; deeper nesting returns
        /// false.
        /// </summary>
        public bool IsExceptionStartMustBeCalled(Exception ex)
        {
            if (((ex is InvalidOperationException) && (ex.Message.IndexOf(StartMustBeCalledMessage, StringComparison.InvariantCultureIgnoreCase) >= 0))
                || ((ex.InnerException is InvalidOperationException) && (ex.InnerException.Message.IndexOf(StartMustBeCalledMessage, StringComparison.InvariantCultureIgnoreCase) >= 0))
                || ((ex.InnerException != null) && ((ex.InnerException.InnerException is InvalidOperationException) && (ex.InnerException.InnerException.Message.IndexOf(StartMustBeCalledMessage, StringComparison.InvariantCultureIgnoreCase) >= 0))))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Chat servers register under their Username, other media servers under their Name.
        /// </summary>
        private void AddBot(MediaServerBase mediaServer)
        {
            try
            {
                var chatName = mediaServer.Name;
                if (mediaServer is ChatMediaServer)
                {
                    chatName = mediaServer.Username;
                }

                // The bot's Id is the server ID as a Guid string, which is parsed back as the
                // dictionary key; a new bot for an existing key replaces the old one without
                // logging it out.
                var newBot = mChatBotFactory.CreateChatBot(mediaServer.ID.ToString(), chatName, mediaServer.ID.ToString(), mChatProxy);
                mBotList.AddOrUpdate(new Guid(newBot.Id), newBot, (a, b) => newBot);
                Logger.Log(this, Level.Debug, "Added media server [{0}] to bot list.", chatName);

                // Registration happens before login, so a bot whose login fails or times out stays
                // in the list and GetBot can retry the login later.
                newBot.Login().Wait(mLoginTimeout);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void AddBot(MultimediaQueueBase queue)
        {
            try
            {
                IChatBot newBot = null;
                // Chat queues identify by their Dialable value and other queues by their Name; for
                // both, the third argument is the ID without hyphens ("N" format), unlike media
                // servers.
                if (queue is ChatQueue)
                {
                    newBot = mChatBotFactory.CreateChatBot(queue.ID.ToString(), queue.Dialable, queue.ID.ToString("N"), mChatProxy);
                }
                else
                {
                    newBot = mChatBotFactory.CreateChatBot(queue.ID.ToString(), queue.Name, queue.ID.ToString("N"), mChatProxy);
                }

                mBotList.AddOrUpdate(new Guid(newBot.Id), newBot, (a, b) => newBot);
                Logger.Log(this, Level.Debug, "Added queue [{0}] to bot list.", queue.Name);

                newBot.Login().Wait(mLoginTimeout);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Takes only the ID, so the same method serves removed chat servers, SMS servers and both
        /// kinds of queue; an ID that is not present is ignored.
        /// </summary>
        private void RemoveBot(IUniqueID id)
        {
            try
            {
                if (mBotList.TryRemove(id.ID, out var bot))
                {
                    bot.Logout();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// setupListeners chooses between the Start path, which subscribes to configuration changes
        /// and loads bots, and the Recover path, which only re-adds bots for cached entities.
        /// </summary>
        private void Connect(bool setupListeners)
        {
            try
            {
                Logger.Log(this, Level.Info, "Attempting to connect to ccmwa [{0}]", mChatProxy.ChatProxyConfig.BaseAddress);

                var success = false;
                // This repeats until a connection passes the sanity test or Stop is called. Each
                // round allows up to ConnectionAttempts tries.
                while (!success && mRunning)
                {
                    // A connection only counts once the sanity call also succeeds; otherwise the
                    // outer loop starts another round, which first tears the current connection
                    // down.
                    if (LoopUntilConnected(ConnectionAttempts))
                    {
                        success = TestConnectionSanity();
                    }
                }

                Logger.Log(this, Level.Info, "Successfully connected to ccmwa [{0}].", mChatProxy.ChatProxyConfig.BaseAddress);

                // Checked again because the loop also ends when Stop clears mRunning; in that case
                // no bots are added.
                if (mRunning)
                {
                    if (setupListeners)
                    {
                        SetupEventListeners();
                    }
                    else
                    {
                        // Recovery path: AddOrUpdate replaces any bot already registered for the
                        // same entity with a freshly created one.
                        GetChatMediaServers().ForEach(AddBot);
                        GetSmsMediaServers().ForEach(AddBot);
                        GetChatQueues().ForEach(AddBot);
                        GetSmsQueues().ForEach(AddBot);
                    }

                    Logger.Log(this, Level.Info, "CcmwaConnector ready. Connected to {0}", mChatProxy.Address);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Keep connecting to ccmwa until it responds properly.
        /// </summary>
        private bool LoopUntilConnected(int attempts)
        {
            var counter = 0;
            // With counter <= attempts, up to attempts + 1 connects are tried: 11 for
            // ConnectionAttempts of 10.
            while (mRunning && (counter <= attempts))
            {
                // Any state other than Disconnected is torn down before a new connect; if that
                // fails this round ends with false and Connect starts a new one.
                if (mChatProxy.State != ChatProxyState.Disconnected)
                {
                    if (!LoopUntilDisconnected(DisconnectionAttempts))
                    {
                        return false;
                    }
                }

                try
                {
                    counter++;
                    Logger.Log(this, Level.Debug, "Connecting to ccmwa...");
                    var connectTask = mChatProxy.Connect();
                    // A timed-out or false connect falls through to the delay below before the
                    // next attempt.
                    if (connectTask.Wait(mLoginTimeout))
                    {
                        if (connectTask.Result)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.Warn, "Connect timed out!");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Warn, "Error connecting to ccmwa: {0}", ex);
                }

                Logger.Log(this, Level.Warn, "Unable to connect - State: {0}. Delaying for [{1}] before trying to connect again.", mChatProxy.State.ToString(), Settings.Default.ChatConnector_ConnectionRetryDelay);
                Thread.Sleep(Settings.Default.ChatConnector_ConnectionRetryDelay);
            }

            return false;
        }

        private bool LoopUntilDisconnected(int attempts)
        {
            var counter = 0;
            // Tries up to attempts + 1 times (4 for DisconnectionAttempts of 3) with no delay
            // between tries, succeeding as soon as the proxy reports Disconnected.
            while (mRunning && (counter <= attempts))
            {
                try
                {
                    Logger.Log(this, Level.Debug, "Disconnecting from ccmwa...");
                    counter++;

                    mChatProxy.Disconnect();

                    if (mChatProxy.State == ChatProxyState.Disconnected)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Warn, "Error disconnecting from ccmwa: {0}", ex);
                }

                Logger.Log(this, Level.Warn, "Unable to disconnect - State: ", mChatProxy.State);
            }

            return false;
        }

        /// <summary>
        /// Makes a cheap call with an empty conversation ID through the proxy; the test only fails
        /// when the call throws, so a call that is still running after mLoginTimeout still counts
        /// as passing.
        /// </summary>
        private bool TestConnectionSanity()
        {
            try
            {
                var _ = mChatProxy.IsActiveConversation(Guid.Empty.ToString()).Wait(mLoginTimeout);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warn, "Connection sanity test FAILED. Tearing connection down and will retry again. Error: {0}", ex);
            }

            return false;
        }

        private void SetupEventListeners()
        {
            // SMS messages from the proxy are forwarded on new threads so proxy callbacks are not
            // blocked by OnMessageInSmsRoom subscribers.
            var smsMessageSubject = mChatProxy.OnSmsMessageReceived
                .ObserveOn(System.Reactive.Concurrency.NewThreadScheduler.Default)
                .Subscribe(smsMessage => mSmsMessageSubject.OnNext(smsMessage));
            AddSubscription(smsMessageSubject);

            var serverCollectionSubject = mConfigProvider.ChatMediaServers.AsCollectionObservable();

            // The filter only requires at least one non-cloudlink server in the added batch; once
            // it passes, every item in that batch is handed to AddBot.
            var addSubscription = serverCollectionSubject
                .Where(a => a.Action == NotifyCollectionChangedAction.Add
                            && a.NewItems.Any(chatMediaServer => (chatMediaServer.CloudlinkEnabled == false)))
                .SelectMany(a => a.NewItems.Cast<ChatMediaServer>())
                .Subscribe(AddBot);
            AddSubscription(addSubscription);

            var removeSubscription = serverCollectionSubject
                .Where(a => a.Action == NotifyCollectionChangedAction.Remove
                            && a.OldItems.Any(chatMediaServer => (chatMediaServer.CloudlinkEnabled == false)))
                .SelectMany(a => a.OldItems.Cast<ChatMediaServer>())
                .Subscribe(RemoveBot);
            AddSubscription(removeSubscription);

            // Subscribing before this initial pass means an entity added in between is not missed;
            // an entity seen by both is simply replaced through AddOrUpdate.
            GetChatMediaServers().ForEach(AddBot);

            var smsMediaServerCollectionSubject = mConfigProvider.SmsMediaServers.AsCollectionObservable();
            var smsMediaServerAddSubscription = smsMediaServerCollectionSubject
                .Where(a => a.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(a => a.NewItems.Cast<SmsMediaServer>())
                .Subscribe(AddBot);
            AddSubscription(smsMediaServerAddSubscription);

            var smsMediaServerRemoveSubscription = smsMediaServerCollectionSubject
                .Where(a => a.Action == NotifyCollectionChangedAction.Remove)
                .SelectMany(a => a.OldItems.Cast<SmsMediaServer>())
                .Subscribe(RemoveBot);
            AddSubscription(smsMediaServerRemoveSubscription);

            GetSmsMediaServers().ForEach(AddBot);

            var queueCollectionSubject = mConfigProvider.ChatQueues.AsCollectionObservable();
            var chatQueueAddSubscription = queueCollectionSubject
                .Where(a => a.Action == NotifyCollectionChangedAction.Add
                            && a.NewItems.Cast<ChatQueue>().Any(chatQueue => chatQueue.IsCloudlinkEnabled() == false))
                .SelectMany(a => a.NewItems.Cast<ChatQueue>())
                .Subscribe(AddBot);
            AddSubscription(chatQueueAddSubscription);

            // Removals are not filtered by cloudlink setting; removing an ID with no bot does
            // nothing.
            var chatQueueRemoveSubscription = queueCollectionSubject
                .Where(a => a.Action == NotifyCollectionChangedAction.Remove)
                .SelectMany(a => a.OldItems.Cast<ChatQueue>())
                .Subscribe(RemoveBot);
            AddSubscription(chatQueueRemoveSubscription);

            GetChatQueues().ForEach(AddBot);

            var smsQueueCollectionSubject = mConfigProvider.SmsQueues.AsCollectionObservable();
            var smsQueueAddSubscription = smsQueueCollectionSubject
                .Where(a => a.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(a => a.NewItems.Cast<SMSQueue>())
                .Subscribe(AddBot);
            AddSubscription(smsQueueAddSubscription);

            var smsQueueRemoveSubscription = smsQueueCollectionSubject
                .Where(a => a.Action == NotifyCollectionChangedAction.Remove)
                .SelectMany(a => a.OldItems.Cast<SMSQueue>())
                .Subscribe(RemoveBot);
            AddSubscription(smsQueueRemoveSubscription);

            // Order across the four groups is chat servers, SMS servers, chat queues, SMS queues,
            // each subscribed and then loaded, with every login waiting up to mLoginTimeout.
            GetSmsQueues().ForEach(AddBot);
        }

        /// <summary>
        /// Keeps the subscription for Stop to dispose, or disposes it at once when Stop has already
        /// run while the listeners were being set up.
        /// </summary>
        private void AddSubscription(IDisposable subscription)
        {
            // Same lock as Stop, so a subscription is either kept in mSubscriptions before Stop
            // disposes the list or disposed here after Stop.
            lock (mRunningLock)
            {
                if (mRunning)
                {
                    mSubscriptions.Add(subscription);
                }
                else
                {
                    subscription.Dispose();
                }
            }
        }
    }
}
