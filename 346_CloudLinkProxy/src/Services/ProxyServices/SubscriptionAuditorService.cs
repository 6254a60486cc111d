/*
 * Keeps a set of notification subscriptions renewed and watches the notification websocket for
 * signs it has gone quiet. Start attaches two Rx handlers and launches two background loops: an
 * audit loop that renews when any subscription nears expiry, and a ping loop that publishes a ping
 * to its own ping subscription and renews when the ping doesn't come back in time. Both loops and
 * the websocket-disconnect handler push null into one shared subject, and a single handler renews
 * every subscription in parallel. That handler drops events while a renewal is under way. The
 * loops, callbacks and renewals share IsRunning, the service-wide cancellation token source, the
 * renewing flag and one backoff value. Stop cancels the shared token, which ends both loops and
 * any renewal linked to it.
 */
using JalreNo.Notifications;
using static JalreNo.Notifications.NotificationsService;
using JalreNo.Notifications.Websocket;
using CloudLinkProxy.Infrastructure;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.CloudlinkServices.Notify;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Runs as a startable service whose work happens in fire-and-forget tasks and Rx callbacks, so
    /// its state is read and written from several threads at once.
    /// </summary>
    public class SubscriptionAuditorService : ISubscriptionAuditorService, IService
    {
        private readonly ICloudlinkNotificationsService mCloudlinkNotificationsService;

        private readonly ISubscriptionService mSubscriptionService;

        private readonly ITokenService mTokenService;

/// <summary>
/// Subscription length from settings, raised to 10 minutes if lower; a quarter of it is the audit
/// period and the expiry look-ahead (see SleepInterval).
/// </summary>
private readonly TimeSpan mSubscriptionRefreshInterval;

/// <summary>
/// Delay between ping rounds when a round ends normally, raised to at least 1 minute.
/// </summary>
private readonly TimeSpan mPingInterval;

/// <summary>
/// How long each ping round blocks waiting for its own ping to arrive, raised to at least 2
/// seconds.
/// </summary>
private readonly TimeSpan mPingWaitTime;

/// <summary>
/// Shared by the audit loop, the ping loop and every renewal through a linked token; Start replaces
/// it and Stop cancels it.
/// </summary>
private CancellationTokenSource mCancellationTokenSource;

/// <summary>
/// Renewal requests: a null item means renew whatever GetSubscriptions returns at that moment,
/// while a non-null list is renewed exactly as given.
/// </summary>
private readonly System.Reactive.Subjects.Subject<IEnumerable<ProxySubscription>> mRenewSubscriptionsObservable;

/// <summary>
/// Belongs to the latest renewal; each new renewal event cancels it before creating a fresh one, so
/// only the newest renewal keeps running.
/// </summary>
private CancellationTokenSource mRenewSubscriptionsCancellationTokenSource;

/// <summary>
/// Starts at MinValue so the first disconnect is always more than a minute after the previous one
/// and resets the backoff.
/// </summary>
private DateTime mLastDisconnectTime;

/// <summary>
/// Backoff shared by all parallel renewals: the retry error callback parses the helper's wait-time
/// text into it, and the helper reads it back through the last callback.
/// </summary>
private TimeSpan mLastRenewSubscriptionWaitTime;

/// <summary>
/// Volatile because the renewal handler sets it and the Where filter and ContinueWith clear or read
/// it on other threads.
/// </summary>
private volatile bool mIsRenewingSubscriptions;

private readonly string mCloudlinkSkillgroupId;

/// <summary>
/// Kept so a later Start can dispose the previous handler instead of attaching a second one.
/// </summary>
private IDisposable mConnectivitySubscription;

private IDisposable mRenewSubscriptionsSubscription;

/// <summary>
/// Resolves settings and services from the Ninject kernel and clamps the three intervals; for
/// example, a configured SubscriptionLength of 5 minutes logs a warning and becomes 10 minutes.
/// </summary>
public SubscriptionAuditorService(IKernel kernel)
{
var aSettings = kernel.Get<IApplicationSettingsService>(new Ninject.Parameters.IParameter[0]).GetSettings();

mSubscriptionRefreshInterval = aSettings.SubscriptionLength;

if (this.mSubscriptionRefreshInterval < TimeSpan.FromMinutes(10))
{
Logger.Log(this, Level.Warning, "Subscription length has been set to less than the minimum of 10 minutes. Overriding.", Array.Empty<object>());
this.mSubscriptionRefreshInterval = TimeSpan.FromMinutes(10);
}

this.mPingInterval = aSettings.PingInterval;

if (this.mPingInterval < TimeSpan.FromMinutes(1))
{
Logger.Log(this, Level.Warning, "Ping Interval has been set to less than the minimum of 1 minute. Overriding.", Array.Empty<object>());
this.mPingInterval = TimeSpan.FromMinutes(1);
}

this.mPingWaitTime = aSettings.PingWaitTime;

if (this.mPingWaitTime < TimeSpan.FromSeconds(2))
{
Logger.Log(this, Level.Warning, "Ping Wait Time has been set to less than the minimum of 2 seconds. Overriding.", Array.Empty<object>());
this.mPingWaitTime = TimeSpan.FromSeconds(2);
}

this.mCloudlinkSkillgroupId = aSettings.CloudlinkRouterSkillgroupId;

this.mSubscriptionService = kernel.Get<ISubscriptionService>(new Ninject.Parameters.IParameter[0]);
this.mCloudlinkNotificationsService = kernel.Get<ICloudlinkNotificationsService>(new Ninject.Parameters.IParameter[0]);
this.mTokenService = kernel.Get<ITokenService>(new Ninject.Parameters.IParameter[0]);
this.mCancellationTokenSource = new CancellationTokenSource();
this.mRenewSubscriptionsObservable = new System.Reactive.Subjects.Subject<IEnumerable<ProxySubscription>>();
this.mLastDisconnectTime = DateTime.MinValue;
this.mLastRenewSubscriptionWaitTime = TimeSpan.Zero;
this.mIsRenewingSubscriptions = false;
}

        public string Name
        {
            get { return "SubscriptionAuditorService"; }
        }

        public int StopPriority
        {
            get { return int.MinValue; }
        }

        public bool IsRunning
        {
            get;
            // Start and Stop flip this, and every loop, retry predicate and event handler checks
            // it before doing more work.
            internal set;
        }

        /// <summary>
        /// Does nothing if already running; the loops are started with Task.Run and not awaited, so
        /// Start returns once they are scheduled.
        /// </summary>
        public async Task Start()
        {
            if (!IsRunning)
            {
                IsRunning = true;

                Logger.Log(this, Level.Major, "Starting Subscription Auditor Service", Array.Empty<object>());

                // Handlers are attached on every Start. Any set left from an earlier Start is
                // disposed first.
                SubscribeToWebsocketConnectivityEvents();
                SubscribeToRenewSubscriptionsEvents();

                // A fresh source is needed because the one from the last Stop is already
                // cancelled; the renewal handler reads this field when an event arrives, so it
                // links to whichever source is current then.
                mCancellationTokenSource = new CancellationTokenSource();

                Task.Run(async () =>
                {
                    await Audit(mCancellationTokenSource.Token);
                }, mCancellationTokenSource.Token);

                Task.Run(async () =>
                {
                    await Ping(mCancellationTokenSource.Token);
                }, mCancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Only cancels; the Rx handlers stay attached until the next Start disposes them, and the
        /// connectivity handler ignores events while IsRunning is false.
        /// </summary>
        public async Task Stop()
        {
            if (IsRunning)
            {
                IsRunning = false;

                Logger.Log(this, Level.Major, "Stopping Subscription Auditor Service", Array.Empty<object>());

                mCancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Stop only requests cancellation, so loops from the old run may still be finishing when
        /// the new ones start.
        /// </summary>
        public async Task Restart()
        {
            Logger.Log(this, Level.Major, "Restarting Subscription Auditor Service", Array.Empty<object>());

            await Stop();

            await Start();
        }

        /// <summary>
        /// A quarter of the refresh interval: a 60-minute length gives 15 minutes, and the
        /// 10-minute floor gives 2.5 minutes.
        /// </summary>
        private TimeSpan SleepInterval
        {
            get { return TimeSpan.FromSeconds(mSubscriptionRefreshInterval.TotalSeconds / 4); }
        }

        /// <summary>
        /// Wraps CreatePingSubscription in the shared retry helper; unlike renewals, the keep-going
        /// check looks only at IsRunning, and where RenewSubscriptions passes its shared backoff
        /// this passes null.
        /// </summary>
        private async Task CreatePingSubscription(CancellationToken cancellationToken)
        {
            await SubscriptionExtension.CreateSubscriptionWithRetry(
               () => { return mCloudlinkNotificationsService.CreatePingSubscription(mCloudlinkSkillgroupId); },
               () => { return IsRunning; },
               () =>
               {
                   Logger.Log(this, Level.Major, "Creating Ping Subscription", Array.Empty<object>());
               },
               (newSub) =>
               {
                   Logger.Log(this, Level.Info, "Created Ping Subscription - Id: {0}", new object[]
                   {
                       newSub.Subscription.SubscriptionId,
                   });

                   // Logs every publication arriving on the new subscription; it only logs and
                   // takes no part in deciding whether a ping round succeeded.
                   NotificationsUtility.NotificationsObservable(newSub).Subscribe(OnPingReceived);
               },
               (waitTime) =>
               {
                   Logger.Log(this, Level.Error, "An error occurred Creating Ping Subscription. Trying again in {0} seconds...", new object[]
                   {
                       waitTime,
                   });
               },
               () =>
               {
                   Logger.Log(this, Level.Major, "Subscription Auditor Service is no longer running, aborting Creating Ping Subscription", Array.Empty<object>());
               },
               cancellationToken,
               null
           );
        }

        private void OnPingReceived(Publication publication)
        {
            Logger.Log(this, Level.Verbose, "Ping Received. Subscription {0}", new object[]
            {
                publication.subscription.SubscriptionId,
            });
        }

        /// <summary>
        /// Each round listens for one publication on the ping subscription, publishes a ping, and
        /// waits up to mPingWaitTime; a missing ping triggers a renewal of all subscriptions.
        /// </summary>
        private async Task Ping(CancellationToken cancellationToken)
        {
            var startDate = DateTime.Now;

            Logger.Log(this, Level.Major, "Starting new Ping task.", Array.Empty<object>());

            await CreatePingSubscription(cancellationToken);

            try
            {
                while (IsRunning && !cancellationToken.IsCancellationRequested)
                {
                    var delay = true;

                    try
                    {
                        var sw = new Stopwatch();

                        var resetEvent = new ManualResetEventSlim(false);

                        var pingObserved = false;

                        // Looked up every round, so a ping subscription that has gone missing is
                        // recreated in the else branch instead of failing the round.
                        var pingSubscription = mCloudlinkNotificationsService.GetPingSubscription(mCloudlinkSkillgroupId);

                        if (pingSubscription != null && !cancellationToken.IsCancellationRequested)
                        {
                            // The one-shot listener is attached before publishing so a fast ping
                            // can't arrive before anyone is listening; it sets the flag and
                            // releases the wait.
                            NotificationsUtility.NotificationsObservable(pingSubscription).Take(1).Subscribe((publication) =>
                            {
                                pingObserved = true;

                                resetEvent.Set();

                                sw.Stop();

                                Logger.Log(this, Level.Verbose, "Ping Observed after {0} msec", new object[]
                                {
                                    sw.ElapsedMilliseconds,
                                });
                            });

                            sw.Start();

                            Logger.Log(this, Level.Verbose, "Sending Ping", Array.Empty<object>());

                            var createdPublication = default(JalreNo.Notifications.Generated.Model.PublicationPostResponse);

                            var waitTime = TimeSpan.Zero;

                            // Retries publishing until it succeeds, with a growing backoff.
                            while (IsRunning && createdPublication == null && !cancellationToken.IsCancellationRequested)
                            {
                                createdPublication = await mCloudlinkNotificationsService.PublishDralelioPing(mCloudlinkSkillgroupId);

                                if (createdPublication == null)
                                {
                                    // The wait grows by 5 seconds per failure and is capped at 1
                                    // minute: 5, 10, 15 ... 55, 60, 60 seconds.
                                    waitTime = waitTime.Add(TimeSpan.FromSeconds(5));

                                    waitTime = waitTime <= TimeSpan.FromMinutes(1) ? waitTime : TimeSpan.FromMinutes(1);

                                    Logger.Log(this, Level.Verbose, "Publication not created. Trying again in {0}.", new object[]
                                    {
                                        waitTime,
                                    });

                                    // A cancellation thrown here is caught by the inner catch
                                    // below, and the cancelled Task.Delay after it then throws to
                                    // the outer catch, which ends the loop.
                                    await Task.Delay(waitTime, cancellationToken);
                                }
                            }

                            if (createdPublication != null)
                            {
                                // Blocks a pool thread for up to mPingWaitTime; the flag set by
                                // the listener, not Wait's return value, decides the outcome.
                                resetEvent.Wait(mPingWaitTime);

                                if (!pingObserved)
                                {
                                    sw.Stop();

                                    // Renewal is requested only when there are subscriptions to
                                    // renew; with none, a lost ping just waits for the next round.
                                    var subscriptions = mSubscriptionService.GetSubscriptions().ToList();

                                    if (subscriptions.Any())
                                    {
                                        Logger.Log(this, Level.Verbose, "Warning: Ping not observed after 30 seconds which could indicate a loss of the websocket. Renewing {0} Subscriptions", new object[]
                                        {
                                            subscriptions.Count
                                        });

                                        //This isn't a guarantee that websocket is disconnected because we only ping for certain subscriptions.
                                        mRenewSubscriptionsObservable.OnNext(null);

                                        // Skips the ping-interval delay so a new round checks the
                                        // connection right away.
                                        delay = false;
                                    }
                                }
                            }
                            else
                            {
                                Logger.Log(this, Level.Verbose, "Publication not created. Trying again.", Array.Empty<object>());

                                // Loops straight to the next round without the ping-interval
                                // delay.
                                delay = false;
                            }
                        }
                        else
                        {
                            Logger.Log(this, Level.Verbose, "Ping subscription does not exist. Creating", Array.Empty<object>());

                            // Creates the subscription and then starts a new round at once, since
                            // there was nothing to publish to this round.
                            await CreatePingSubscription(cancellationToken);

                            delay = false;
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure in one round is logged and the loop carries on to the normal
                        // delay, so a single error doesn't end the ping task.
                        Logger.Log(this, Level.Verbose, "An error occurred sending ping", Array.Empty<object>());
                    }

                    if (delay)
                    {
                        Logger.Log(this, Level.Verbose, "Waiting {0} before pinging again.", new object[]
                        {
                            mPingInterval,
                        });

                        await Task.Delay(mPingInterval, cancellationToken);
                    }
                }
            }
            catch (Exception ex)
            {
                // OperationCanceledException, and TaskCanceledException derived from it, is the
                // normal way the loop ends after Stop, so it isn't logged as an error.
                if (ex as OperationCanceledException == null) //If we canceled this is normal
                {
                    Logger.Log(this, Level.Error, "An error occurred during Ping task.", Array.Empty<object>());

                    Logger.Log(this, ex);
                }
            }

            if (cancellationToken.IsCancellationRequested)
            {
                Logger.Log(this, Level.Major, "Cancelling current Ping task started {0}.", new object[]
                {
                    startDate.ToString("yyyy-MM-dd HH:mm:ss"),
                });
            }
        }

        /// <summary>
        /// Starts one retry task per subscription at once, and each skips its work if the service
        /// has stopped or the token is cancelled. The retry keeps going while running and not
        /// cancelled, and all retries share mLastRenewSubscriptionWaitTime as their backoff. The
        /// renewing flag is cleared once every task has finished.
        /// </summary>
        private async Task RenewSubscriptions(List<ProxySubscription> subscriptions, CancellationToken cancellationToken)
        {
            try
            {
                var tasks = subscriptions.Select(async (sub) =>
                {
                    if (!IsRunning || cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    var id = sub.Subscription.SubscriptionId;

                    await SubscriptionExtension.CreateSubscriptionWithRetry(
                       () => { return mCloudlinkNotificationsService.Resubscribe(sub); },
                       () => { return IsRunning && !cancellationToken.IsCancellationRequested; },
                       () =>
                       {
                           Logger.Log(this, Level.Major, "Renewing Subscription {0}", new object[]
                           {
                               id,
                           });
                       },
                       (newSub) =>
                       {
                           Logger.Log(this, Level.Info, "Renewed Subscription {0} - Expires: {1}", new object[]
                           {
                               id,
                               newSub.Subscription.ExpiryDateTime.Value.ToLocalTime(),
                           });
                       },
                       (waitTime) =>
                       {
                           // On a parse failure TryParse sets the shared backoff to TimeSpan.Zero.
                           TimeSpan.TryParse(waitTime, out mLastRenewSubscriptionWaitTime);

                           Logger.Log(this, Level.Error, "An error occurred Renewing Subscription {0}. Trying again in {1} ...", new object[]
                           {
                               id,
                               waitTime,
                           });
                       },
                       () =>
                       {
                           Logger.Log(this, Level.Major, "Aborting renewing subscription {0}", new object[]
                           {
                               id,
                           });
                       },
                       cancellationToken,
                       () => { return mLastRenewSubscriptionWaitTime; }
                   );
                });

                // ContinueWith runs whether the tasks succeeded or faulted, so the flag is cleared
                // either way; awaiting the task inside then rethrows any failure, and Unwrap makes
                // the outer await wait for that.
                await Task.WhenAll(tasks).ContinueWith(async (task) =>
                {
                    mIsRenewingSubscriptions = false;
                    await task;
                }).Unwrap();
            }
            catch (Exception ex)
            {
                if (ex as OperationCanceledException == null) //If we canceled this is normal
                {
                    Logger.Log(this, Level.Error, "An error occurred renewing subscriptions", Array.Empty<object>());

                    Logger.Log(this, ex);
                }
            }
        }

        /// <summary>
        /// Every SleepInterval, checks whether any subscription is about to expire. A request then
        /// renews every current subscription, not only the expiring ones, because null means fetch
        /// all. The catch sits inside the loop, so errors are logged and the loop's own condition
        /// ends it after cancellation.
        /// </summary>
        private async Task Audit(CancellationToken cancellationToken)
        {
            var startDate = DateTime.Now;

            Logger.Log(this, Level.Major, "Starting new Subscription Audit task.", Array.Empty<object>());

            while (IsRunning && !cancellationToken.IsCancellationRequested)
            {
                try
                {
                    var subscriptions = mSubscriptionService.GetSubscriptions().ToList();

                    if (subscriptions.Any(IsExpiring) && !cancellationToken.IsCancellationRequested)
                    {
                        Logger.Log(this, Level.Major, "Refreshing {0} subscriptions.", new object[]
                        {
                            subscriptions.Count
                        });

                        // Sent through the shared subject, so it is sampled and dropped while a
                        // renewal is already running, like the ping and disconnect requests.
                        mRenewSubscriptionsObservable.OnNext(null);

                        await Sleep(cancellationToken);
                    }
                    else
                    {
                        Logger.Log(this, Level.Major, "No subscriptions to refresh.", Array.Empty<object>());

                        await Sleep(cancellationToken);
                    }
                }
                catch (Exception ex)
                {
                    if (ex as OperationCanceledException == null) //If we canceled this is normal
                    {
                        Logger.Log(this, Level.Error, "An error occurred auditing subscriptions", Array.Empty<object>());

                        Logger.Log(this, ex);
                    }
                }
            }

            if (cancellationToken.IsCancellationRequested)
            {
                Logger.Log(this, Level.Major, "Cancelling current Subscription Audit task started {0}.", new object[]
                {
                    startDate.ToString("yyyy-MM-dd HH:mm:ss"),
                });
            }
        }

        /// <summary>
        /// Skips the delay once stopped, so the audit loop exits promptly instead of sleeping a
        /// full interval.
        /// </summary>
        private async Task Sleep(CancellationToken cancellationToken)
        {
            if (IsRunning)
            {
                Logger.Log(this, Level.Major, "Waiting {0} before checking again.", new object[]
                {
                    SleepInterval,
                });

                await Task.Delay(SleepInterval, cancellationToken);
            }
        }

        /// <summary>
        /// True only for subscriptions marked for renewal that have an expiry set, and only when
        /// that expiry falls before the next audit. With a 15-minute SleepInterval at 10:00, an
        /// expiry of 10:12 is renewed now. An expiry of 10:20 waits for the 10:15 audit, five
        /// minutes ahead of it.
        /// </summary>
        private bool IsExpiring(ProxySubscription ps)
        {
            if (ps.RenewSubscription)
            {
                if (ps.Subscription.ExpiryDateTime != null)
                {
                    var expiration = ps.Subscription.ExpiryDateTime.Value.ToLocalTime();

                    //Use SleepInterval as buffer
                    var targetExpiration = DateTime.Now.Add(SleepInterval).ToLocalTime();

                    var renew = expiration <= targetExpiration;

                    Logger.Log(this, Level.Info, "Subscription expiring [{0}] {1} - {2} - {3} - {4} - [{5}].", new object []
                    {
                        renew,
                        ps.Subscription.SubscriptionId,
                        ps.Subscription.Topic,
                        ps.Subscription.SubjectFilter,
                        ps.Subscription.MethodFilter,
                        expiration
                    });

                    return renew;
                }
            }

            return false;
        }

        /// <summary>
        /// Disposes any earlier handler, then turns each Disconnected event into a renewal request.
        /// </summary>
        private void SubscribeToWebsocketConnectivityEvents()
        {
            mConnectivitySubscription?.Dispose();
            mConnectivitySubscription = mCloudlinkNotificationsService.MqttSocketConnectivityObservable().Subscribe(async (message) =>
            {
                if (!IsRunning)
                {
                    return;
                }

                try
                {
                    // A Data value of another type throws here and is logged by the catch below.
                    var eventData = (MqttSocket.ConnectivityEvent)message.Data;

                    // Disconnects at 10:00 and 10:02 each reset the backoff, while one at 10:00:30
                    // keeps the backoff built up since 10:00, so repeated disconnects keep backing
                    // off.
                    if (eventData != null && eventData.EventStatus == MqttSocket.EventStatus.Disconnected)
                    {
                        //Prevent rapid calls if this disconnect is caused by some failure which is causing a loop. Causes 429.
                        if (DateTime.Now - mLastDisconnectTime > TimeSpan.FromMinutes(1))
                        {
                            mLastRenewSubscriptionWaitTime = TimeSpan.Zero;
                        }

                        mLastDisconnectTime = DateTime.Now;

                        mRenewSubscriptionsObservable.OnNext(null);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "An Error occurred handling diagnostic event - {0}.", new object[]
                    {
                        message.ToString(),
                    });

                    Logger.Log(this, ex);
                }
            });
        }

        /// <summary>
        /// Passes renewal requests through SampleResponsive with a 5-second window, drops them
        /// while a renewal is in progress, and runs one renewal per surviving event.
        /// </summary>
        private void SubscribeToRenewSubscriptionsEvents()
        {
            mRenewSubscriptionsSubscription?.Dispose();
            mRenewSubscriptionsSubscription = mRenewSubscriptionsObservable
                .SampleResponsive(TimeSpan.FromSeconds(5))
                .Where((r) =>
                {
                    //Ignore all renew events while we are renewing
                    return !mIsRenewingSubscriptions;
                })
                .Subscribe(async (disconnectEventData) =>
                {
                    try
                    {
                        if (mRenewSubscriptionsCancellationTokenSource != null)
                        {
                            mRenewSubscriptionsCancellationTokenSource.Cancel();
                        }

                        mRenewSubscriptionsCancellationTokenSource = new CancellationTokenSource();

                        // Links both tokens so either Stop or a newer renewal event cancels this
                        // renewal; the using disposes the link once RenewSubscriptions returns.
                        using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(mCancellationTokenSource.Token, mRenewSubscriptionsCancellationTokenSource.Token))
                        {
                            Logger.Log(this, Level.Major, "Renewing subscriptions after websocket disconnect.", Array.Empty<object>());
                            
                            // Null, as every sender in this class uses, fetches the current
                            // subscriptions; a non-null list would be renewed as given.
                            var subscriptions = (disconnectEventData == null ? mSubscriptionService.GetSubscriptions() : disconnectEventData).ToList();

                            if (subscriptions.Any())
                            {
                                //Mark that we are renewing subscriptions so we don't handle repeat events
                                mIsRenewingSubscriptions = true;

                                Logger.Log(this, Level.Major, "Refreshing {0} subscriptions.", new object[]
                                {
                                    subscriptions.Count,
                                });

                                // RenewSubscriptions catches its own exceptions, so this handler
                                // only sees failures from fetching the subscriptions or the token
                                // setup.
                                await RenewSubscriptions(subscriptions, linkedCts.Token);
                            }
                        }
                    }
                    finally
                    {
                        // Clears the flag even for an empty list or an exception, so later renewal
                        // requests aren't filtered out for good.
                        mIsRenewingSubscriptions = false;
                    }
                });
        }
    }
}
