/*
 * Keeps presence sources for queues and the contact center in step with device state by pushing
 * business-hours and queue-limit statuses through the Cloudlink presence service. Start runs one
 * contact-center audit and one queue audit, then starts a background loop that audits again
 * whenever the interval number from GetInterval changes. The contact center follows a clock
 * shifted by mOffset, and the queues follow the plain clock. OpenContactCenter and
 * CloseContactCenter change the shared Ready and AtCapactiy flags, write them to the device
 * manager's contact center and audit it at once. Every audit builds an UpdateSourceRequest and
 * runs it through UpdatePresenceSourceWithRetry, and a per-device cache of written sources lets
 * unchanged statuses skip remote calls.
 */
namespace CloudLinkProxy.Services.ProxyServices
{
    using JalreNo.Presence.Generated.Model;
    using CloudLinkProxy.Models;
    using CloudLinkProxy.Services.Common;
    using CloudLinkProxy.Services.CloudlinkServices.Presence;
    using Ninject;
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    public class PresenceAuditorService : IPresenceAuditorService, IService
    {
        private readonly ICloudlinkPresenceService mCloudlinkPresenceService;
        private readonly IDeviceManagerService mDeviceManagerService;
        private readonly jaltaRen.Framework.Common.Logging.Token mToken;
        /// <summary>
        /// Replaced on every Start and cancelled in Stop. The background loop, the initial audits
        /// and public AuditPresence calls all share its token, so one Cancel ends the whole run.
        /// </summary>
        private CancellationTokenSource mCancellationTokenSource;
        /// <summary>
        /// Set at each loop start to the time left until the next interval. The loop adds it to Now
        /// to get the contact-center schedule, which is kept apart from the unshifted queue
        /// schedule.
        /// </summary>
        private TimeSpan mOffset;
        /// <summary>
        /// Last source written or confirmed per DeviceId. A new empty dictionary is created at each
        /// Start, so a restart forces fresh remote lookups.
        /// </summary>
        private ConcurrentDictionary<Guid, Source> mDevicePresentitiesCache;

        public PresenceAuditorService(IKernel kernel)
        {
            this.mToken = LoggingTokens.PresenceServices;
            // Dependencies are resolved once from the Ninject kernel, not injected per call.
            this.mCloudlinkPresenceService = kernel.Get<ICloudlinkPresenceService>();
            this.mDeviceManagerService = kernel.Get<IDeviceManagerService>();
            this.mCancellationTokenSource = new CancellationTokenSource();
            // -1 marks that no audit has been recorded yet, so the loop's first IntervalHasChanged
            // checks are true for any other interval value.
            this.ResetIntervals();
        }

        public string Name
        {
            get
            {
                return nameof(PresenceAuditorService);
            }
        }

        public int StopPriority
        {
            get
            {
                return int.MinValue;
            }
        }

        public bool IsRunning
        {
            get;
            internal set;
        }

        /// <summary>
        /// Does nothing while already running, so calling Start twice does not create a second
        /// loop.
        /// </summary>
        public async Task Start()
        {
            if (this.IsRunning == false)
            {
                this.IsRunning = true;

                Logger.Log(this, Level.Info, "Starting Presence Auditor Service");
                Logger.Log(Level.Info, this.mToken, "Starting Presence Auditor Service");

                // A fresh source is needed because Stop cancelled the previous one, and a
                // cancelled token would end the new loop at once.
                this.mCancellationTokenSource = new CancellationTokenSource();
                this.mDevicePresentitiesCache = new ConcurrentDictionary<Guid, Source>();

                // The initial audits are awaited so the caller sees their failures. The catch
                // clears IsRunning so a later Start can try again.
                try
                {
                    await this.AuditOnceContactCenter(this.mCancellationTokenSource.Token);
                    await this.AuditOnceQueues(this.mCancellationTokenSource.Token);
                }
                catch
                {
                    this.IsRunning = false;
                    throw;
                }

                // Fire-and-forget: the loop handles its own exceptions. Because the token is
                // passed to Task.Run, the delegate never starts if the run is cancelled before it
                // is scheduled.
                _ = Task.Run(async () =>
                {
                    await this.AuditPresences(this.mCancellationTokenSource.Token);
                },
                this.mCancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Does nothing when not running.
        /// </summary>
        public async Task Stop()
        {
            if (this.IsRunning)
            {
                // Cleared first so the loop condition and every request's Retry predicate read
                // false from this point on.
                this.IsRunning = false;

                string reason = $"Stopping Presence Auditor Service";

                Logger.Log(this, Level.Info, reason);
                Logger.Log(Level.Info, this.mToken, reason);

                // CloseContactCenter acts only if this freshly built state differs from the
                // current flags. With IsRunning already false, the contact-center Retry predicate
                // fails, so that audit makes a single attempt.
                await this.CloseContactCenter(new ContactCenterState(), this.Name, reason);

                // Cancelling after the close ends the loop's pending Task.Delay and any retry
                // delays of the run. The close audit is unaffected because it uses a default
                // token.
                this.mCancellationTokenSource.Cancel();
                // Resets both intervals so the next Start's loop audits on its first pass.
                this.ResetIntervals();
            }
        }

        public async Task Restart()
        {
            Logger.Log(Level.Info, this.mToken, "Restarting Presence Auditor Service");

            await this.Stop();
            await this.Start();
        }

        public bool AtCapactiy
        {
            get;
            private set;
        }

        public bool Ready
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns a snapshot built from the flags. It is the value that CloseContactCenter
        /// compares against and that UpdateContactCenter writes.
        /// </summary>
        public ContactCenterState GetCurrentState()
        {
            return new ContactCenterState()
            {
                AtCapacity = this.AtCapactiy,
                Ready = this.Ready
            };
        }

        /// <summary>
        /// Acts only while running, when the contact center is not already open (not Ready, or
        /// AtCapactiy), and when the device manager reports at least one media server. Errors are
        /// logged and not rethrown.
        /// </summary>
        public async Task OpenContactCenter(string serviceName, string reason)
        {
            try
            {
                if (this.IsRunning)
                {
                    if (this.Ready == false || this.AtCapactiy == true)
                    {
                        if (this.mDeviceManagerService.MediaServers > 0)
                        {
                            this.AtCapactiy = false;
                            this.Ready = true;

                            Logger.Log(Level.Info, this.mToken, "Opening Contact Center");
                            Logger.Log(Level.Detail, this.mToken, "Opened by: {0} - Reason: {1}", serviceName, reason);

                            // Writes the flags into the shared model and audits it with a default
                            // token, so the update is not cut short by the loop's cancellation.
                            await this.AuditContactCenterStatus(this.UpdateContactCenter(this.GetCurrentState()), default(CancellationToken));
                        }
                        else
                        {
                            Logger.Log(Level.Verbose, this.mToken, "NOT Opening Contact Center. No Media Servers Exist.");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, this.mToken, "An error occurred Opening Contact Center");
                Logger.Log(this.mToken, e);
            }
        }

        /// <summary>
        /// Unlike OpenContactCenter, this has no IsRunning check. It applies whatever target state
        /// it is given when that state differs under ContactCenterState.Equals, and logs errors
        /// without rethrowing.
        /// </summary>
        public async Task CloseContactCenter(ContactCenterState state, string serviceName, string reason)
        {
            try
            {
                if (this.GetCurrentState().Equals(state) == false)
                {
                    this.AtCapactiy = state.AtCapacity;
                    this.Ready = state.Ready;

                    Logger.Log(Level.Info, this.mToken, "Closing Contact Center");
                    Logger.Log(Level.Detail, this.mToken, "Closed by: {0} - Reason: {1} - State: {2}", serviceName, reason, state.ToString());

                    await this.AuditContactCenterStatus(this.UpdateContactCenter(this.GetCurrentState()), default(CancellationToken));
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, this.mToken, "An error occurred Closing Contact Center");
                Logger.Log(this.mToken, e);
            }
        }

        /// <summary>
        /// A no-op when stopped. Otherwise the device is audited under the current run's token.
        /// </summary>
        public async Task AuditPresence(DeviceModel device)
        {
            if (this.IsRunning)
            {
                await this.AuditPresence(device, this.mCancellationTokenSource.Token);
            }
        }

        private int CurrentInterval
        {
            get;
            set;
        }

        private int CurrentIntervalOffset
        {
            get;
            set;
        }

        private void ResetIntervals()
        {
            this.CurrentInterval = -1;
            this.CurrentIntervalOffset = -1;
        }

        /// <summary>
        /// Reads the contact center from the device manager, sets both flags, and writes it back.
        /// It returns the same object so the caller can audit exactly what was stored.
        /// </summary>
        private ContactCenterModel UpdateContactCenter(ContactCenterState state)
        {
            var contactCenter = this.mDeviceManagerService.GetContactCenter();

            contactCenter.Ready = state.Ready;
            contactCenter.AtCapacity = state.AtCapacity;

            this.mDeviceManagerService.SetContactCenter(contactCenter);

            return contactCenter;
        }

        /// <summary>
        /// Update presence for accounts that are not on the CMS and do not have events triggered by calls
        /// </summary>
        private async Task AuditPresence(DeviceModel device, CancellationToken cancellationToken)
        {
            // Device types other than QueueModel and ContactCenterModel are ignored.
            if (this.IsRunning)
            {
                if (device is QueueModel queue)
                {
                    // Audit Business Hours Source
                    await this.AuditQueueBusinessHours(queue, cancellationToken);
                }
                else if (device is ContactCenterModel contactcenter)
                {
                    // Audit Calls Available Source
                    await this.AuditContactCenterStatus(contactcenter, cancellationToken);
                }
            }
        }

        /// <summary>
        /// Each pass audits the contact center if the offset interval changed, audits the queues if
        /// the plain interval changed, then sleeps until the sooner boundary, for at most 10
        /// seconds.
        /// </summary>
        private async Task AuditPresences(CancellationToken cancellationToken)
        {
            DateTime startDate = DateTime.Now;
            this.mOffset = startDate.TimeUntilNextInterval();
            double waitTime = 0;

            Logger.Log(Level.Info, this.mToken, "Starting new Presence Audit task with start time of {0} and offset {1}", startDate.ToString("yyyy-MMM-dd HH:mm:ss"), this.mOffset);

            while (this.IsRunning && cancellationToken.IsCancellationRequested == false)
            {
                try
                {
                    // The offset interval is recorded before auditing, so a failed audit is not
                    // repeated until the next offset interval.
                    if (this.IntervalHasChanged(DateTime.Now.Add(this.mOffset), isOffset: true) && cancellationToken.IsCancellationRequested == false)
                    {
                        this.CurrentIntervalOffset = DateTime.Now.Add(this.mOffset).GetInterval();

                        Logger.Log(Level.Info, this.mToken, "Auditing Contact Center Presence...");

                        await this.AuditOnceContactCenter(cancellationToken);

                        Logger.Log(Level.Info, this.mToken, "Audit Contact Center Presence Complete. Next audit at {0}", DateTime.Now.AddMinutes(15).ToString("yyyy-MMM-dd HH:mm:ss"));
                    }
                    else
                    {
                        // The sleep is capped at 10 seconds so a Stop is noticed reasonably soon.
                        // For example, with 4 s left on the offset clock, waitTime is 4.
                        waitTime = Math.Min(10, DateTime.Now.Add(this.mOffset).TimeUntilNextInterval().TotalSeconds);
                    }

                    if (this.IntervalHasChanged(DateTime.Now) && cancellationToken.IsCancellationRequested == false)
                    {
                        this.CurrentInterval = DateTime.Now.GetInterval();

                        Logger.Log(Level.Info, this.mToken, "Auditing Queue Presences...");

                        await this.AuditOnceQueues(cancellationToken);

                        Logger.Log(Level.Info, this.mToken, "Audit Queue Presences Complete.");
                    }
                    else
                    {
                        // waitTime is -1 or 0 when the contact-center branch ran, and is then
                        // treated as 10. For example, an offset waitTime of 4 with 7 s left on the
                        // plain clock gives min(4, 7) = 4 seconds.
                        waitTime = Math.Min(waitTime <= 0 ? 10 : waitTime, DateTime.Now.TimeUntilNextInterval().TotalSeconds);
                    }

                    // When both audits ran on this pass, waitTime is still -1 or 0, so there is no
                    // sleep and the loop rechecks at once.
                    if (waitTime > 0)
                    {
                        await Task.Delay(TimeSpan.FromSeconds(waitTime), cancellationToken);
                    }

                    // Reset so a value from this pass is not reused by a later pass in which both
                    // branches run.
                    waitTime = -1;
                }
                catch (Exception e)
                {
                    // Cancelling the delay throws OperationCanceledException, which is swallowed
                    // silently. The loop condition then sees the cancellation and exits.
                    if (e is OperationCanceledException == false)
                    {
                        Logger.Log(Level.Error, this.mToken, "An error occurred auditing presences");
                        Logger.Log(this.mToken, e);
                    }
                }
            }

            if (cancellationToken.IsCancellationRequested)
            {
                Logger.Log(Level.Info, this.mToken, "Cancelling current Presence Audit task started {0}.", startDate.ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }

        /// <summary>
        /// Queues are audited concurrently. An empty queue list completes immediately.
        /// </summary>
        private async Task AuditOnceQueues(CancellationToken cancellationToken)
        {
            var devices = new List<DeviceModel>();

            devices.AddRange(this.mDeviceManagerService.GetQueues());

            var auditTasks = devices.Select(async d =>
            {
                await this.AuditPresence(d, cancellationToken);
            });

            await Task.WhenAll(auditTasks);
        }

        /// <summary>
        /// The single contact center is wrapped in a list so it takes the same path as the queues.
        /// </summary>
        private async Task AuditOnceContactCenter(CancellationToken cancellationToken)
        {
            var devices = new List<DeviceModel>()
            {
                this.mDeviceManagerService.GetContactCenter()
            };

            var auditTasks = devices.Select(async d =>
            {
                await this.AuditPresence(d, cancellationToken);
            });

            await Task.WhenAll(auditTasks);
        }

        /// <summary>
        /// Carries one audit attempt. Status and Reason are functions, so every retry reads the
        /// device's current values. Retry decides whether further attempts are still wanted, and
        /// the callbacks report the outcome.
        /// </summary>
        private class UpdateSourceRequest
        {
            public UpdateSourceRequest()
            {
               // A new id for each request, used only to correlate the log lines of one audit.
               this.RequestId = Guid.NewGuid();
            }

            public Guid RequestId
            {
                get;
                private set;
            }

            public DateTime RequestTime
            {
                get;
                set;
            }

            public DeviceModel Device
            {
                get;
                set;
            }

            public string SourceId
            {
                get;
                set;
            }

            public bool UpdatePresentity
            {
                get;
                set;
            }

            public Func<Status> Status
            {
                get;
                set;
            }

            public Func<string> Reason
            {
                get;
                set;
            }

            public Func<bool> Retry
            {
                get;
                set;
            }

            public Action<Source> OnSuccess
            {
                get;
                set;
            }

            public Action<string> OnRetry
            {
                get;
                set;
            }

            public Action OnAbort
            {
                get;
                set;
            }

            public Action OnTimeout
            {
                get;
                set;
            }

            public CancellationToken CancellationToken
            {
                get;
                set;
            }
        }

        private async Task AuditContactCenterStatus(ContactCenterModel contactCenter, CancellationToken cancellationToken)
        {
            // Snapshot of the contact-center state at request time. A later Open or Close changes
            // the stored state, so this older request stops retrying and the newer request takes
            // over.
            var state = contactCenter.GetState();
            // Declared before assignment so the logging lambdas can capture req and read its
            // RequestId and RequestTime.
            UpdateSourceRequest req = null;

            req = new UpdateSourceRequest()
            {
                RequestTime = DateTime.Now,
                Device = contactCenter,
                SourceId = PresenceSource.QueueLimitSourceId,
                Status = () => contactCenter.GetLimitStatus(),
                Reason = () => contactCenter.GetLimitStatusReason(),
                UpdatePresentity = true,
                Retry = () => this.IsRunning && state.Equals(this.mDeviceManagerService.GetContactCenter().GetState()) == true,
                OnRetry = waitTime => Logger.Log(Level.Error, this.mToken, $"An error occurred auditing Contact Center Status for {contactCenter.Name}. Trying again in {waitTime} seconds. Request {req.RequestId}"),
                OnAbort = () => Logger.Log(Level.Verbose, this.mToken, $"Aborting auditing Contact Center Status for {contactCenter.Name}. Request {req.RequestId}"),
                OnTimeout = () => Logger.Log(Level.Verbose, this.mToken, $"Aborting auditing Contact Center Status for {contactCenter.Name}. Interval has changed. Request {req.RequestId} RequestTime {req.RequestTime}"),
                CancellationToken = cancellationToken
            };

            // UpdatePresentity is true here, so the presentity's extended data is pushed on every
            // attempt.
            await this.UpdatePresenceSourceWithRetry(req);
        }

        private async Task AuditQueueBusinessHours(QueueModel queue, CancellationToken cancellationToken)
        {
            // Declared first so the Retry and logging lambdas can refer to req.
            UpdateSourceRequest req = null;

            req = new UpdateSourceRequest()
            {
                RequestTime = DateTime.Now,
                Device = queue,
                SourceId = PresenceSource.BusinessHoursSourceId,
                Status = () => queue.GetScheduleStatus(),
                Reason = () => queue.GetScheduleStatusReason(),
                UpdatePresentity = false,
                Retry = () => this.IsRunning && this.IntervalHasChanged(req.RequestTime, isOffset: false) == false,
                OnRetry = waitTime => Logger.Log(Level.Error, this.mToken, $"An error occurred auditing Business Hours for {queue.Name}. Trying again in {waitTime} seconds. Request {req.RequestId}"),
                OnAbort = () => Logger.Log(Level.Verbose, this.mToken, $"Aborting auditing Business Hours for {queue.Name}. Request {req.RequestId}"),
                OnTimeout = () => Logger.Log(Level.Verbose, this.mToken, $"Aborting auditing Business Hours for {queue.Name}. Interval has changed. Request {req.RequestId} RequestTime {req.RequestTime}"),
                CancellationToken = cancellationToken
            };

            // Retry holds only while CurrentInterval still matches RequestTime's interval. During
            // Start's initial audit, CurrentInterval is -1, so Retry is false and only one attempt
            // is made.
            await this.UpdatePresenceSourceWithRetry(req);
        }

        /// <summary>
        /// Repeats UpdatePresenceSource with growing delays until the source matches, the request's
        /// interval passes, Retry turns false, or the token is cancelled.
        /// </summary>
        private async Task UpdatePresenceSourceWithRetry(UpdateSourceRequest req)
        {
            var sourceId = req.SourceId;
            var device = req.Device;
            var cancellationToken = req.CancellationToken;
            var updatePresentity = req.UpdatePresentity;
            Source source = null;
            var retryCount = 0;
            var waitTime = TimeSpan.Zero;
            var timeout = false;

            do
            {
                // The first attempt always runs. Later attempts run only while still inside
                // RequestTime's interval; otherwise the request is marked as timed out.
                if (req.RequestTime.GetInterval() == DateTime.Now.GetInterval() || retryCount == 0)
                {
                    // Retries also need Retry(). When Retry() is false, source keeps the previous
                    // attempt's value.
                    if (retryCount == 0 || req.Retry())
                    {
                        source = await this.UpdatePresenceSource(device, sourceId, req.Status(), req.Reason(), updatePresentity, cancellationToken);
                    }
                }
                else
                {
                    timeout = true;
                }

                // Success means the source returned by the service already holds the current
                // status and reason.
                if (source != null && source.RequiresUpdate(req.Status(), req.Reason()) == false)
                {
                    req.OnSuccess?.Invoke(source);
                }
                else if (req.Retry() && !timeout)
                {
                    // Backoff grows by 5 s per retry and is capped at 30 s and at the time left in
                    // the interval. For example, on the third retry waitTime would be 15 s, but
                    // with 12 s left in the interval it is 12 s.
                    var interval = DateTime.Now.TimeUntilNextInterval();

                    waitTime = waitTime.Add(TimeSpan.FromSeconds(5));
                    waitTime = waitTime <= TimeSpan.FromSeconds(30) ? waitTime : TimeSpan.FromSeconds(30);
                    waitTime = waitTime <= interval ? waitTime : interval;

                    req.OnRetry?.Invoke(waitTime.ToString());

                    // Cancellation makes this throw OperationCanceledException to the caller, and
                    // the retry count is not advanced.
                    await Task.Delay(waitTime, req.CancellationToken);

                    retryCount++;
                }
                else if (timeout)
                {
                    req.OnTimeout?.Invoke();
                }
                else
                {
                    req.OnAbort?.Invoke();
                }
            }
            while (
                (source != null && source.RequiresUpdate(req.Status(), req.Reason()) == false) == false
                && timeout == false
                && req.Retry() == true
                && cancellationToken.IsCancellationRequested == false);
        }

        /// <summary>
        /// Returns the source found or written, the cached source on a cache hit, or null when
        /// nothing could be fetched. Errors inside the lookup are logged rather than thrown.
        /// </summary>
        private async Task<Source> UpdatePresenceSource(DeviceModel device, string sourceId, Status status, string reason, bool updatePresentity, CancellationToken cancellationToken)
        {
            // Used only in log messages.
            var identitifier = string.Empty;

            if (device is QueueModel)
            {
                identitifier = $"{device.DeviceId} - {device.GetDeviceName()}";
            }
            else if (device is ContactCenterModel)
            {
                identitifier = device.GetDeviceName();
            }

            Source presenceSource = null;

            //get cached Device Presentity
            this.mDevicePresentitiesCache.TryGetValue(device.DeviceId, out presenceSource);

            // A cached source that already matches avoids every remote call except the optional
            // presentity update below.
            if (presenceSource == null || presenceSource.RequiresUpdate(status, reason))
            {
                try
                {
                    //Define Presentity
                    var getPresentityResponse = await this.mCloudlinkPresenceService.GetPresentity(device.GetPrincipalId());
                    // Get-or-create: the presentity is created only when the lookup returns null.
                    var createPresentityResponse = getPresentityResponse
                        ?? await this.mCloudlinkPresenceService.CreatePresentity(device.GetPrincipalId());

                    var presentity = createPresentityResponse;

                    //If Presentity was retrieved / created
                    if (presentity != null && cancellationToken.IsCancellationRequested == false)
                    {
                        //check if Presence Source Info exists
                        var getSourceResponse = await this.mCloudlinkPresenceService.GetSource(presentity.PrincipalId, sourceId);
                        //If source is missing, create it
                        var createSourceResponse = getSourceResponse
                            ?? await this.mCloudlinkPresenceService.CreateSource(presentity.PrincipalId, sourceId);

                        presenceSource = createSourceResponse;
                        if (presenceSource is null == false)
                        {
                            // update source status/reason
                            if (presenceSource.RequiresUpdate(status, reason))
                            {
                                Logger.Log(Level.Info, this.mToken, $"Updating presence source {sourceId} for device {identitifier} to status - {status.ToEnumMember()}");
                                var updatedSource = await this.mCloudlinkPresenceService.UpdateSource(presenceSource, status, reason);
                                presenceSource = updatedSource;

                                // The cache holds whatever UpdateSource returned, so the next
                                // audit compares against that result.
                                this.mDevicePresentitiesCache.AddOrUpdate(device.DeviceId, updatedSource, (k, oldValue) => updatedSource);

                                Logger.Log(Level.Info, this.mToken, $"Updated presence source {sourceId} for device {identitifier} to status - {status.ToEnumMember()}");
                            }
                            else
                            {
                                Logger.Log(Level.Detail, this.mToken, $"Presence source {sourceId} for device {identitifier} is up to date. Current status - {status.ToEnumMember()}");
                                // The fetched source is cached even when no change is needed, so
                                // the next audit can skip the remote lookups.
                                this.mDevicePresentitiesCache.AddOrUpdate(device.DeviceId, presenceSource, (k, oldValue) => presenceSource);
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Warning, this.mToken, $"Unable to update presence source {sourceId} for device {identitifier} to status - {status.ToEnumMember()} because we were unable to get source");
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Warning, this.mToken, $"Unable to update presence source {sourceId} for device {identitifier} to status - {status.ToEnumMember()} because we were unable to get presentity");
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, this.mToken, $"An error occurred updating presence source {sourceId} for device {identitifier} to status - {status.ToEnumMember()}");
                    Logger.Log(this.mToken, e);
                }
            }
            else if (device is QueueModel)
            {
                Logger.Log(Level.Detail, this.mToken, $"Presence source for queue {identitifier} is up to date. Current status - {status.ToEnumMember()}");
            }

            //Update Presentity Details cms id/name
            if (updatePresentity)
            {
                var updatedPresentity = await this.mCloudlinkPresenceService.UpdatePresentity(device.GetPrincipalId(), device.GetPresenceExtendedData());
                Logger.Log(Level.Detail, this.mToken, $"Presentity was updated for device {identitifier}");
            }

            return presenceSource;
        }

        /// <summary>
        /// Compares the date's interval with the last recorded queue interval, or with the offset
        /// interval when isOffset is true. Both recorded values are -1 until the first audit of the
        /// run.
        /// </summary>
        private bool IntervalHasChanged(DateTime date, bool isOffset = false)
        {
            if (isOffset == false)
            {
                return date.GetInterval() != this.CurrentInterval;
            }
            else
            {
                return date.GetInterval() != this.CurrentIntervalOffset;
            }
        }
    }
}
