/*
 * Mirrors Cloudlink user changes into the DraleLio configuration and watches the proxy's own
 * Cloudlink client for deletion or deactivation. Start launches a background Sync loop and then
 * creates a notifications subscription with retry. When sync read is enabled, that subscription
 * covers users and the client; otherwise it covers only the client. User handlers turn tagged PUT
 * and DELETE events into SyncJob entries on a shared concurrent queue, which Sync drains only
 * while the DraleLio configuration service reports connected. Client events raise or clear a
 * ClientLoginFailedAlarm and restart the server connection, and Stop cancels the loop, removes
 * subscriptions and empties the queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using JalreNo.Admin.Generated.Model;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Notify;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ContactCenterServices.DralelioConfig;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ninject;
using jaltaRen.Framework.Common.Logging;

namespace CloudLinkProxy.Services.ProxyServices
{
	/// <summary>
	/// Collaborators are resolved from the Ninject kernel; IsRunning gates both the notification
	/// handlers and the Sync loop.
	/// </summary>
	public class SyncService : ISyncService, IService
	{
		private readonly IKernel mKernel;
		private readonly IDeviceManagerService mDeviceManagerService;
		private readonly ICloudlinkNotificationsService mCloudlinkNotificationsService;
		private readonly IDralelioConfigurationService mDralelioConfigurationService;
		private readonly IAlarmManagerService mAlarmManagerService;
		private readonly IApplicationSettingsService mApplicationSettingsService;
		/// <summary>
		/// Replaced on every Start, because Stop cancels the previous source and a cancelled source
		/// cannot be reused.
		/// </summary>
		private CancellationTokenSource mCancellationTokenSource;
		/// <summary>
		/// Filled by the notification handlers and AddSyncJob, and emptied only by the Sync loop
		/// and ClearQueue; stays null when sync read is disabled.
		/// </summary>
		private readonly ConcurrentQueue<SyncJob> mSyncJobs;
		/// <summary>
		/// Result of the latest IsConnected check; the inner drain loop in Sync ends as soon as it
		/// turns false.
		/// </summary>
		private bool mDralelioConfigIsReady;
		private readonly Token mLogToken;
		/// <summary>
		/// Per-reason counters that Sleep uses to throttle its debug message to once every 12
		/// waits; reset to zero on every Start.
		/// </summary>
		private Dictionary<Enum, int> mTraceLogCountdown;
		/// <summary>
		/// Cached client id behind CloudlinkProxy; Stop empties it so the next access rereads the
		/// settings.
		/// </summary>
		private string mClp;

		/// <summary>
		/// Settings are read once here, so EnableSyncServiceRead fixes the mode for the life of the
		/// instance; SyncReadEnabled is set nowhere else.
		/// </summary>
		public SyncService(IKernel kernel)
		{
			mLogToken = LoggingTokens.SyncRead;
			mApplicationSettingsService = kernel.Get<IApplicationSettingsService>();
			var settings = mApplicationSettingsService.GetSettings();
			mKernel = kernel;
			// The notifications and alarm services are resolved before the early return because
			// the client subscription and its alarms run in both modes.
			mCloudlinkNotificationsService = kernel.Get<ICloudlinkNotificationsService>();
			mAlarmManagerService = kernel.Get<IAlarmManagerService>();
			// Returning early leaves mSyncJobs and the device and config services null, so any path
			// that reaches them must first check SyncReadEnabled.
			if (!settings.EnableSyncServiceRead)
			{
				Logger.Log(Level.Info, mLogToken, "The Sync Service is Disabled. Cloudlink Proxy will not subscribe to Cloudlink device updates.");
				SyncReadEnabled = false;
				return;
			}

			SyncReadEnabled = true;
			mSyncJobs = new ConcurrentQueue<SyncJob>();
			mDeviceManagerService = kernel.Get<IDeviceManagerService>();
			mDralelioConfigurationService = kernel.Get<IDralelioConfigurationService>();
			mCancellationTokenSource = new CancellationTokenSource();
		}

		public string Name => "SyncService";

		public int StopPriority => 0;

		public bool IsRunning { get; internal set; }

		public async Task Start()
		{
			if (!IsRunning)
			{
				// Starting both counters at zero makes the first Sleep for each reason log at
				// once: 0 becomes -1, which is <= 0, so it logs and resets to 12.
				mTraceLogCountdown = new Dictionary<Enum, int>
				{
					{ Log.DraleLioConfigReady, 0 },
					{ Log.SyncJobs, 0 }
				};

				IsRunning = true;
				Logger.Log(this, Level.Info, "Starting Sync Service");
				Logger.Log(Level.Info, mLogToken, "Starting Sync Service");

				mCancellationTokenSource = new CancellationTokenSource();
				// The Sync loop is fire-and-forget; with sync read disabled it exits at once,
				// because its loop condition checks SyncReadEnabled.
				_ = Task.Run(async () =>
				{
					await Sync(mCancellationTokenSource.Token);
				}, mCancellationTokenSource.Token);
				// Awaited after the loop is launched, so queued jobs can be processed while the
				// subscription is still being created.
				await CreateSyncSubscriptions(mCancellationTokenSource.Token);
			}
		}

		public async Task Stop()
		{
			if (IsRunning)
			{
				// Cleared first so notification handlers already in flight return early and the
				// Sync loop condition fails.
				IsRunning = false;
				Logger.Log(this, Level.Info, "Stopping Sync Service");
				Logger.Log(Level.Info, mLogToken, "Stopping Sync Service");

				// Cancelling interrupts the five-second Task.Delay in Sleep, so the loop ends
				// without waiting out its pause.
				mCancellationTokenSource.Cancel();
				// Runs in both modes; DeleteSubscriptions skips whichever subscription the
				// notifications service does not return.
				await DeleteSubscriptions();
				// The check is needed because mSyncJobs is null when sync read is disabled;
				// unprocessed jobs are discarded.
				if (SyncReadEnabled)
				{
					ClearQueue();
				}
				// Forces CloudlinkProxy to read the client id from settings again, so a changed id
				// takes effect after Restart.
				mClp = string.Empty;
			}
		}

		public async Task Restart()
		{
			Logger.Log(Level.Info, mLogToken, "Restarting Sync Service");
			await Stop();
			await Start();
		}

		public bool SyncReadEnabled { get; private set; }

		/// <summary>
		/// Jobs added here pass through the same Sync loop as notification jobs, so an Update job
		/// may carry an EmployeeModel directly instead of a User. Calls are ignored when sync read
		/// is disabled.
		/// </summary>
		public void AddSyncJob(SyncJob syncJob)
		{
			if (SyncReadEnabled)
			{
				mSyncJobs.Enqueue(syncJob);
			}
		}

		/// <summary>
		/// Resolved from the kernel on every access rather than held in a field.
		/// </summary>
		private IConfigurationService ConfigurationService => mKernel.Get<IConfigurationService>();

		/// <summary>
		/// With sync read disabled only the client subscription is created, so deletion and
		/// deactivation of the proxy client still raise the alarm.
		/// </summary>
		private async Task CreateSyncSubscriptions(CancellationToken cancellationToken)
		{
			if (SyncReadEnabled)
			{
				await SubscribeToCloudlinkUsersAndClientResource(cancellationToken);
			}
			else
			{
				await SubscribeToCloudlinkProxyClientResource(cancellationToken);
			}
		}

		private async Task SubscribeToCloudlinkUsersAndClientResource(CancellationToken cancellationToken)
		{
			await SubscriptionExtension.CreateSubscriptionWithRetry(
				createSubFunc: () =>
				{
					return mCloudlinkNotificationsService.CreateUsersAndClientSubscription(CloudlinkProxy);
				},
				isRunning: () => IsRunning,
				attemptStart: () =>
				{
					Logger.Log(Level.Info, mLogToken, "Creating subscription for Users and CloudlinkProxy Client - [{0}]", CloudlinkProxy);
				},
				onSuccess: (newSub) =>
				{
					Logger.Log(Level.Info, mLogToken, "Created subscription for Users and CloudlinkProxy Client - [{0}]", CloudlinkProxy);
					// The try/catch logs any exception thrown while handling a publication, such
					// as a short subject path or a bad EmployeeId, instead of letting it escape
					// the async handler.
					newSub.NotificationsObservable().Subscribe(async (pub) =>
					{
						try
						{
							await HandleUserClientNotification(pub);
						}
						catch (Exception e)
						{
							Logger.Log(Level.Warning, mLogToken, "An error occurred handling a Users and CloudlinkProxy Client notification");
							Logger.Log(mLogToken, e);
						}
					});
				},
				onFailure: (waitTime) =>
				{
					Logger.Log(Level.Warning, mLogToken, "An error occurred Creating subscription for Users and CloudlinkProxy Client. Trying again in {0} seconds...", waitTime);
				},
				onSyncStopped: () =>
				{
					Logger.Log(Level.Verbose, mLogToken, "Sync Service is no longer running, aborting Creating subscription for Users and CloudlinkProxy Client");
				},
				cancellationToken: cancellationToken);
		}

		private async Task SubscribeToCloudlinkProxyClientResource(CancellationToken cancellationToken)
		{
			await SubscriptionExtension.CreateSubscriptionWithRetry(
				createSubFunc: () =>
				{
					return mCloudlinkNotificationsService.CreateClientSubscription(CloudlinkProxy);
				},
				isRunning: () => IsRunning,
				attemptStart: () =>
				{
					Logger.Log(Level.Info, mLogToken, "Creating subscription for CloudlinkProxy Client - [{0}]", CloudlinkProxy);
				},
				onSuccess: (newSub) =>
				{
					Logger.Log(Level.Info, mLogToken, "Created subscription for CloudlinkProxy Client - [{0}]", CloudlinkProxy);
					// Every client publication goes to HandleClientNotification, which filters by
					// client id and method.
					newSub.NotificationsObservable().Subscribe(async (pub) =>
					{
						await HandleClientNotification(pub);
					});
				},
				onFailure: (waitTime) =>
				{
					Logger.Log(Level.Warning, mLogToken, "An error occurred Creating subscription for CloudlinkProxy Client. Trying again in {0} seconds...", waitTime);
				},
				onSyncStopped: () =>
				{
					Logger.Log(Level.Info, mLogToken, "Sync Service is no longer running, aborting Creating subscription for CloudlinkProxy Client");
				},
				cancellationToken: cancellationToken);
		}

		private async Task HandleUserClientNotification(JalreNo.Notifications.Publication pub)
		{
			// The clients check comes first, so a subject containing both words is treated as a
			// client event; subjects containing neither are ignored.
			if (pub.Subject.Contains("clients"))
			{
				await HandleClientNotification(pub);
			}
			else if (pub.Subject.Contains("users"))
			{
				HandleUserNotification(pub);
			}
		}

		private void HandleUserNotification(JalreNo.Notifications.Publication pub)
		{
			// Publications arriving after Stop are dropped.
			if (!IsRunning)
			{
				return;
			}

			//Unpack Message
			var path = pub.Subject.Split('/');
			// The id is the fourth '/'-separated segment of the subject; a subject with fewer than
			// four segments throws IndexOutOfRangeException.
			var cloudlinkId = path[3];
			Logger.Log(Level.Debug, mLogToken, "User Subscription - notification Received - Cloudlink Id {0}", cloudlinkId);
			var verb = pub.Method;

			//Handle Updates / Deletes
			switch (verb)
			{
				// Only PUT and DELETE produce jobs; any other method is ignored.
				case "PUT":
					HandleUserUpdate(pub);
					break;
				case "DELETE":
					HandleUserDelete(pub);
					break;
			}
		}

		private void HandleUserDelete(JalreNo.Notifications.Publication pub)
		{
			var path = pub.Subject.Split('/');
			var cloudlinkId = path[3];

			// A deleted user exists only in the old snapshot, so both the tag and the User are
			// read from content["old"].
			dynamic content = JObject.Parse(pub.Content.ToString());
			var oldResponseContent = content["old"];
			var dralelioTags = GetDralelioTag(oldResponseContent);
			if (dralelioTags == null)
			{
				Logger.Log(Level.Debug, mLogToken, "User Subscription - Delete - Deleted User does not have DraleLio B tag, skipping event - Cloudlink Id {0}", cloudlinkId);
				return;
			}
			// The EmployeeId entry must be a Guid string. A missing key throws
			// KeyNotFoundException and a malformed value throws FormatException, so no job is
			// queued.
			var dralelioId = new Guid(dralelioTags["EmployeeId"]);
			Logger.Log(Level.Info, mLogToken, "User Subscription - Delete - Cloudlink Id {0} - Dralelio Id {1}", cloudlinkId, dralelioId);
			var user = JsonConvert.DeserializeObject<User>(oldResponseContent.ToString());
			var deleteJob = new SyncJob
			{
				JobType = SyncJobType.Delete,
				DeviceId = dralelioId,
				Device = user
			};
			mSyncJobs.Enqueue(deleteJob);
		}

		private void HandleUserUpdate(JalreNo.Notifications.Publication pub)
		{
			var path = pub.Subject.Split('/');
			var cloudlinkId = path[3];

			dynamic content = JObject.Parse(pub.Content.ToString());
			var responseContent = content["new"];
			var data = JsonConvert.DeserializeObject<User>(responseContent.ToString());
			// Skips echoes of the proxy's own writes, so a change pushed by this service is not
			// synced back into DraleLio.
			if (data.ModifiedBy == CloudlinkProxy)
			{
				Logger.Log(Level.Debug, mLogToken, "User Subscription - Update - User was modified by CloudlinkProxy, skipping event - Cloudlink Id {0}", cloudlinkId);
				return;
			}

			// Set when the new snapshot lacks the tag but the old one has it; this turns the
			// update into a Delete job.
			var wasRemoved = false;
			var dralelioTags = GetDralelioTag(responseContent);
			if (dralelioTags == null)
			{
				Logger.Log(Level.Debug, mLogToken, "User Subscription - Update - Updated User does not have DraleLio B tag, checking old data - Cloudlink Id {0}", cloudlinkId);
				var oldResponseContent = content["old"];
				dralelioTags = GetDralelioTag(oldResponseContent);
				if (dralelioTags == null)
				{
					Logger.Log(Level.Debug, mLogToken, "User Subscription - Update - Updated User does not have DraleLio B tag, skipping event - Cloudlink Id {0}", cloudlinkId);
					return;
				}
				Logger.Log(Level.Debug, mLogToken, "User Subscription - Update - DraleLio tag found on old data. Tag has been removed from user - Cloudlink Id {0}", cloudlinkId);
				wasRemoved = true;
			}

			var dralelioId = new Guid(dralelioTags["EmployeeId"]);

			if (wasRemoved)
			{
				Logger.Log(Level.Notice, mLogToken, "User Subscription - Update Received - DraleLio Tag has been removed from Cloudlink User - Cloudlink Id {0} - Dralelio Id {1}", cloudlinkId, dralelioId);
			}
			else
			{
				Logger.Log(Level.Info, mLogToken, "User Subscription - Update Received - Cloudlink Id {0} - Dralelio Id {1} - {2}", cloudlinkId, dralelioId, pub.subscription.SubscriptionId);
			}

			// For a removal the job still carries the new User, while DeviceId comes from the old
			// tag.
			var updateJob = new SyncJob
			{
				JobType = wasRemoved ? SyncJobType.Delete : SyncJobType.Update,
				DeviceId = dralelioId,
				Device = data
			};
			mSyncJobs.Enqueue(updateJob);
		}

		private async Task HandleClientNotification(JalreNo.Notifications.Publication pub)
		{
			if (!IsRunning)
			{
				return;
			}

			//Unpack the non-model parameters from the notification
			var path = pub.Subject.Split('/');
			var cloudlinkId = path[3];
			// Notifications for any other client are dropped, so only the proxy's own client
			// record can trigger alarms.
			if (cloudlinkId != CloudlinkProxy)
			{
				Logger.Log(Level.Debug, mLogToken, "Client Subscription - notification Received - Client is not Cloudlink Proxy, skipping event.");
				return;
			}

			Logger.Log(Level.Debug, mLogToken, "Client Subscription - notification Received - Client Id {0}", cloudlinkId);
			var verb = pub.Method;

			switch (verb)
			{
				case "DELETE":
					await HandleClientDelete();
					break;
				case "PUT":
					await HandleClientUpdate(pub);
					break;
			}
		}

		private async Task HandleClientDelete()
		{
			Logger.Log(Level.Warning, mLogToken, "Client Subscription - Delete Received.");
			await RaiseAlarmAndLog("The Cloudlink Proxy Client has been deleted.");
		}

		private async Task HandleClientUpdate(JalreNo.Notifications.Publication pub)
		{
			Logger.Log(Level.Verbose, mLogToken, "Client Subscription - Updated received");

			dynamic content = JObject.Parse(pub.Content.ToString());
			if (!string.IsNullOrEmpty(content.ToString()))
			{
				var responseContent = content["new"];
				ModelClient newData = null;
				// An empty "new" value leaves newData null, which skips both the self-modification
				// check and the deactivation check.
				if (!string.IsNullOrEmpty(responseContent.ToString()))
				{
					newData = JsonConvert.DeserializeObject<ModelClient>(responseContent.ToString());
				}

				// Ignore events made by Proxy
				if (newData != null && newData.ModifiedBy == CloudlinkProxy)
				{
					Logger.Log(Level.Debug, mLogToken, "Client Subscription - Update - Client was modified by CloudlinkProxy, skipping event.");
					return;
				}

				// A false Active in the new snapshot counts as deactivation whatever the old value
				// was; a null Active does not.
				if (newData != null && newData.Active.HasValue)
				{
					if (!newData.Active.Value)
					{
						await RaiseAlarmAndLog("The Cloudlink Proxy Client has been deactivated.");
						return;
					}
				}

				var oldResponseContent = content["old"];
				ModelClient oldData = null;
				if (!string.IsNullOrEmpty(oldResponseContent.ToString()))
				{
					oldData = JsonConvert.DeserializeObject<ModelClient>(oldResponseContent.ToString());
				}

				// Reactivation needs Active false in the old snapshot and true in the new one; for
				// example, old false with new null leaves the alarm untouched.
				if (oldData != null && oldData.Active.HasValue)
				{
					if (!oldData.Active.Value)
					{
						if (newData != null && newData.Active.HasValue)
						{
							if (newData.Active.Value)
							{
								await ClearAlarmAndLog("The Cloudlink Proxy Client has been reactivated.");
							}
						}
					}
				}
			}
		}

		private async Task DeleteSubscriptions()
		{
			var clientSub = mCloudlinkNotificationsService.GetClientSubscription(CloudlinkProxy);
			if (clientSub != null)
			{
				await mCloudlinkNotificationsService.DeleteSubscription(clientSub.Subscription.SubscriptionId);
			}

			var usersSub = mCloudlinkNotificationsService.GetUserSubscription();
			if (usersSub != null)
			{
				await mCloudlinkNotificationsService.DeleteSubscription(usersSub.Subscription.SubscriptionId);
			}
		}

		private async Task RaiseAlarmAndLog(string reason)
		{
			var logMessage = $"{reason} Firing Client Login Failed Alarm and Stopping Services.";
			Logger.Log(this, Level.Warning, logMessage);
			Logger.Log(Level.Warning, mLogToken, "Client Subscription - {0} ", logMessage);

			// The alarm is added before the restart; ClearAlarmAndLog clears the same alarm type
			// before its own restart.
			mAlarmManagerService.AddAlarm(new ClientLoginFailedAlarm());
			var serverConnection = mKernel.Get<IServerConnection>();
			await serverConnection.Restart();
		}

		private async Task ClearAlarmAndLog(string reason)
		{
			Logger.Log(Level.Warning, mLogToken, "Client Subscription - {0} Clearing Client Login Failed Alarm and Restarting Services.", reason);
			mAlarmManagerService.ClearAlarm(new ClientLoginFailedAlarm());
			var serverConnection = mKernel.Get<IServerConnection>();
			await serverConnection.Restart();
		}

		private void ClearQueue()
		{
			// The do-while is harmless on an empty queue, because TryDequeue then just returns
			// false.
			do
			{
				mSyncJobs.TryDequeue(out _);
			}
			while (!mSyncJobs.IsEmpty);
		}

		private async Task Sync(CancellationToken cancellationToken)
		{
			var startDate = DateTime.Now;
			Logger.Log(Level.Info, mLogToken, "Starting new Sync task.");
			// Runs until Stop, disabled sync read or cancellation; each pass either drains jobs or
			// sleeps five seconds.
			while (IsRunning && SyncReadEnabled && !cancellationToken.IsCancellationRequested)
			{
				try
				{
					if (!mSyncJobs.IsEmpty && !cancellationToken.IsCancellationRequested)
					{
						do
						{
							// Connection is checked before every job, so a lost connection leaves
							// the remaining jobs queued; the inner loop then ends and the outer
							// loop retries later.
							mDralelioConfigIsReady = await mDralelioConfigurationService.IsConnected();
							if (mDralelioConfigIsReady && !cancellationToken.IsCancellationRequested)
							{
								if (mSyncJobs.TryDequeue(out var nextJob))
								{
									switch (nextJob.JobType)
									{
										case SyncJobType.Update:
											// Jobs with a null DeviceType, or whose Device is
											// neither a User nor an EmployeeModel, are dequeued
											// and dropped without a log.
											if (nextJob.DeviceType != null)
											{
												var user = nextJob.Device as User;
												var employee = nextJob.Device as EmployeeModel;
												if (user != null || employee != null)
												{
													// User jobs from notifications are converted here
													// with the queued DraleLio id; jobs already holding an
													// EmployeeModel are used as they are.
													employee = employee ?? user.ToEmployeeModel(nextJob.DeviceId);
													Logger.Log(Level.Info, mLogToken, "Sync Service Processing Update - Dralelio Id {0} - {1}", employee.DeviceId, employee.GetDeviceName());
													// DraleLio is updated first, and the device is then
													// loaded into the configuration service.
													await mDralelioConfigurationService.UpdateEmployee(employee);
													await ConfigurationService.LoadDevice(employee);
												}
											}
											break;
										case SyncJobType.Delete:
											if (nextJob.DeviceType != null)
											{
												var user = nextJob.Device as User;
												var employee = nextJob.Device as EmployeeModel;
												if (user != null || employee != null)
												{
													employee = employee ?? user.ToEmployeeModel(nextJob.DeviceId);
													Logger.Log(Level.Info, mLogToken, "Sync Service Processing Delete - Dralelio Id {0} - {1}", employee.DeviceId, employee.GetDeviceName());
													// Deletion and unloading use the job's DeviceId; the
													// converted employee is built only for the log line.
													await mDralelioConfigurationService.DeleteEmployee(nextJob.DeviceId);
													await ConfigurationService.UnloadDevice(nextJob.DeviceId, true);
												}
											}
											break;
										default:
											// An unknown job type has already been dequeued, so
											// throwing drops it; the catch below logs the error
											// and the loop continues.
											throw new ArgumentOutOfRangeException();
									}
								}
							}
							else
							{
								// After this sleep mDralelioConfigIsReady is still false, so the
								// inner loop exits and the outer loop checks the queue again.
								await Sleep(Log.DraleLioConfigReady, "DraleLio Config SDK is not ready, waiting to deliver updates.", cancellationToken);
							}
						} while (IsRunning && mDralelioConfigIsReady && !mSyncJobs.IsEmpty);
					}
					else
					{
						await Sleep(Log.SyncJobs, "No Sync Jobs to handle.", cancellationToken);
					}
				}
				catch (Exception e)
				{
					// Cancellation of Task.Delay during Stop arrives as an
					// OperationCanceledException (TaskCanceledException derives from it) and is
					// not logged.
					if (e as OperationCanceledException == null)
					{
						Logger.Log(Level.Warning, mLogToken, "An Error occurred syncing device");
						Logger.Log(mLogToken, e);
					}
				}
			}

			if (cancellationToken.IsCancellationRequested)
			{
				Logger.Log(Level.Info, mLogToken, "Cancelling current Sync task started {0}.", startDate.ToString("yyyy-MM-dd HH:mm:ss"));
			}
		}

		private async Task Sleep(Log traceLog, string log, CancellationToken cancellationToken)
		{
			// Worked example: after a log the counter is 12; the next 11 calls count down to 1
			// quietly and the 12th reaches 0 and logs again. At five seconds per call, that is the
			// one minute the message promises.
			mTraceLogCountdown[traceLog]--;
			if (mTraceLogCountdown[traceLog] <= 0)
			{
				mTraceLogCountdown[traceLog] = 12;
				Logger.Log(Level.Debug, mLogToken, $"{log} Will check again every 5 seconds and will report in 1 minute if the situation hasn't changed");
			}
			// The delay is skipped once stopped, letting the loop end without a pause.
			if (IsRunning)
			{
				await Task.Delay(TimeSpan.FromSeconds(5), cancellationToken);
			}
		}

		/// <summary>
		/// Returns the key/value pairs under tags.DraleLioBusiness, or null when the content, tags or
		/// that tag is absent; a tag that is not a flat string map throws.
		/// </summary>
		private static Dictionary<string, string> GetDralelioTag(JToken responseContent)
		{
			Dictionary<string, string> dralelioTags = null;
			if (responseContent != null)
			{
				var tags = responseContent["tags"];
				if (tags != null)
				{
					var dralelioTag = tags["DraleLioBusiness"];
					if (dralelioTag != null)
					{
						dralelioTags = JsonConvert.DeserializeObject<Dictionary<string, string>>(dralelioTag.ToString());
					}
				}
			}

			return dralelioTags;
		}

		/// <summary>
		/// Loaded lazily from settings and cached in mClp; a null or empty setting is reread on
		/// every access.
		/// </summary>
		private string CloudlinkProxy
		{
			get
			{
				if (string.IsNullOrEmpty(mClp))
				{
					var settings = mApplicationSettingsService.GetSettings();
					mClp = settings.CloudlinkClientId;
				}

				return mClp;
			}
		}

		/// <summary>
		/// Keys into mTraceLogCountdown, one for each reason Sync may sleep.
		/// </summary>
		private enum Log
		{
			DraleLioConfigReady,
			SyncJobs
		}
	}
}
