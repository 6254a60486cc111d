/*
 * Tracks call state shared by every client session of a WCF service in static dictionaries:
 * contacts waiting in queues, transferred global call ids, pre-announce calls in progress, and SIP
 * server and session counts per host. Transferred calls have their media record attached to a call
 * in call tracking, which GetTransferredCallMediaRecord later reads back, after a configured
 * delay, using a pre-announce id when one matches. A repeating timer audits the call dictionaries
 * and removes entries that are old or that call tracking no longer knows. The static
 * EnterpriseServer property must be set before requests or audits reach call tracking.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Timers;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ExtensionMethods;

namespace jaltaRen.Services.EnterpriseServer
{
	/// <summary>
	/// PerSession with Multiple concurrency gives many instances running on many threads, so all
	/// state is static: every session sees the same dictionaries, guarded by concurrent collections
	/// and, for queue changes, mLockObject.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class InqueueDataServer : IInqueueDataService
	{
		/// <summary>
		/// Makes the check-then-act steps in ProcessCall and RemoveCall atomic with respect to each
		/// other; the timer audit and the other methods do not take it.
		/// </summary>
		static private object mLockObject;
		/// <summary>
		/// Transferred global call id mapped to the time AddOrUpdateTransferredCall last set it.
		/// </summary>
		static private System.Collections.Concurrent.ConcurrentDictionary<string, DateTime> mCurrentCallIds;
		/// <summary>
		/// Contact id mapped to (queue, server name, time added) from ProcessCall.
		/// </summary>
		static private System.Collections.Concurrent.ConcurrentDictionary<string, Tuple<string, string, DateTime>> mCurrentCallsInQueue;
		/// <summary>
		/// Keys hold the global call id before the first '|', which the audit and
		/// GetPreAnnounceCallId rely on; the value is the time added.
		/// </summary>
		static private System.Collections.Concurrent.ConcurrentDictionary<string, DateTime> mCurrentPreAnnounceCallsInProgress;
		/// <summary>
		/// Audit interval in milliseconds: 150000 ms is 2.5 minutes.
		/// </summary>
		static private int mDefaultTimer = 150000;
		static private Timer mMainTimer;
		/// <summary>
		/// Host name mapped to (server count, session count) from the latest SendSIPData report for
		/// that host.
		/// </summary>
		static private System.Collections.Concurrent.ConcurrentDictionary<string, Tuple<int, int>> mSIPUsageCounts = new ConcurrentDictionary<string, Tuple<int, int>>();
		static private Token LoggingToken = new Token("InQueueServer");

		public event EventHandler InQueueDataServerConnected = null;
		public static EnterpriseServer EnterpriseServer { get; set; }

		/// <summary>
		/// Runs once per process before the type is first used, so the dictionaries and the timer
		/// exist before any session handles a call; AutoReset makes the audit repeat every
		/// interval.
		/// </summary>
		static InqueueDataServer()
		{
			Logger.Log(Level.Info, LoggingToken, "InqueueDataServer Initializing");
			mCurrentCallIds = new ConcurrentDictionary<string, DateTime>();
			mCurrentCallsInQueue = new ConcurrentDictionary<string, Tuple<string, string, DateTime>>();
			mCurrentPreAnnounceCallsInProgress = new ConcurrentDictionary<string, DateTime>();
			mLockObject = new object();

			mMainTimer = new System.Timers.Timer();
			mMainTimer.AutoReset = true;
			mMainTimer.Enabled = true; mMainTimer.Interval = mDefaultTimer;
			mMainTimer.Elapsed += mMainTimer_Elapsed;
			mMainTimer.Start();
			Logger.Log(Level.Info, LoggingToken, "InqueueDataServer Initialization Complete");
		}

		/// <summary>
		/// Runs on a thread-pool thread alongside client requests. Any exception, including a null
		/// EnterpriseServer, is logged, and the next tick tries again.
		/// </summary>
		private static void mMainTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				var callTrack = EnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking;
				// Example: at 12:00 the cutoffs are 11:55 and 00:00, because half a day is 12
				// hours.
				var removalInterval = DateTime.Now.AddMinutes(-5);
				var garbageCollectionInterval = DateTime.Now.AddDays(-.5);

				Logger.Log(Level.Info, LoggingToken, "**********************************************************************************************");
				Logger.Log(Level.Info, LoggingToken, "InQueueDataServer Timer Elapsed, performing Audit on TransferredCall and PreAnnounceCall lists");
				Logger.Log(Level.Info, LoggingToken, "mCurrentCallIds: {0}, mCurrentCallsInQueue: {1}, mCurrentPreAnnounceCallsInProgress: {2}", mCurrentCallIds.Keys.Count, mCurrentCallsInQueue.Keys.Count, mCurrentPreAnnounceCallsInProgress.Keys.Count);

				// The Keys snapshot lets TryRemove run inside the loop. An entry removed by a
				// client after the snapshot is skipped.
				foreach (var key in mCurrentCallIds.Keys)
				{
					DateTime stamp;
					// An id is dropped when call tracking no longer finds the call and the stamp
					// is at least 5 minutes old. It is also dropped once the stamp is 12 hours
					// old, even if the call is still tracked.
					if (mCurrentCallIds.TryGetValue(key, out stamp) && (((callTrack.GetCallById(key) == null) && (stamp <= removalInterval)) || (stamp <= garbageCollectionInterval )))
					{
						if (Logger.ShouldLog(Level.Debug))
							Logger.Log(Level.Debug, LoggingToken, "Removing GlobalCallID: [{0}] from mCurrentCallIds List.", key);
						DateTime time;
						mCurrentCallIds.TryRemove(key, out time);
					}
				}

				foreach (var key in mCurrentCallsInQueue.Keys)
				{
					Tuple<string, string, DateTime> queued;
					// Queued contacts expire on age alone, 5 minutes after ProcessCall added them,
					// whatever call tracking holds.
					if (mCurrentCallsInQueue.TryGetValue(key, out queued) && queued.Item3 <= removalInterval)
					{
						if (Logger.ShouldLog(Level.Debug))
							Logger.Log(Level.Debug, LoggingToken, "Removing GlobalCallID: [{0}] from mCurrentCallsInQueue List.", key);
						Tuple<string, string, DateTime> time;
						mCurrentCallsInQueue.TryRemove(key, out time);
					}
				}

				foreach (var key in mCurrentPreAnnounceCallsInProgress.Keys)
				{
					// Takes the text before the first '|', so key "G1|x" is checked against call
					// "G1".
					var globalCallId = key.Substring(0, key.IndexOf('|'));

					DateTime stamp;
					// A pre-announce entry needs both conditions: the call is gone from call
					// tracking and the entry is at least 5 minutes old. Unlike transferred ids, it
					// has no 12-hour fallback.
					if ((callTrack.GetCallById(globalCallId) == null) && mCurrentPreAnnounceCallsInProgress.TryGetValue(key, out stamp) && (stamp <= removalInterval))
					{
						if (Logger.ShouldLog(Level.Debug))
							Logger.Log(Level.Debug, LoggingToken, "Removing GlobalCallID: [{0}] from mCurrentPreAnnounceCallsInProgress List.", key);
						DateTime time;
						mCurrentPreAnnounceCallsInProgress.TryRemove(key, out time);
					}
				}

				Logger.Log(Level.Info, LoggingToken, "mCurrentCallIds: {0}, mCurrentCallsInQueue: {1}, mCurrentPreAnnounceCallsInProgress: {2}", mCurrentCallIds.Keys.Count, mCurrentCallsInQueue.Keys.Count, mCurrentPreAnnounceCallsInProgress.Keys.Count);
				Logger.Log(Level.Info, LoggingToken, "InQueueDataServer Audit completed");
				Logger.Log(Level.Info, LoggingToken, "**********************************************************************************************");
			}
			catch (Exception ex)
			{
				Logger.Log(new Token("InQueueServer"), ex);
			}
		}

		// => Elderix.Routing.Common.Reporting.Data.IInqueueDataService
		public bool ProcessCall(string contactId, string queue, string serverName)
		{
			// Returns false for an empty contact or queue, or when the contact is already queued.
			// The lock pairs ContainsKey with TryAdd, so when two sessions race on the same
			// contact only one gets true. serverName is stored as given, even if null.
			bool isAdded = false;

			if (string.IsNullOrEmpty(contactId) || string.IsNullOrEmpty(queue))
			{
				return false;
			}

			lock (mLockObject)
			{
				if (mCurrentCallsInQueue.ContainsKey(contactId))
				{
					return isAdded;
				}
				else
				{
					mCurrentCallsInQueue.TryAdd(contactId, new Tuple<string, string, DateTime>(queue, serverName, DateTime.Now));
					isAdded = true;
				}
			}

			return isAdded;
		}

		/// <summary>
		/// Reads without the lock; a null contactId makes ContainsKey throw ArgumentNullException.
		/// </summary>
		public bool CallExists(string contactId)
		{
			return mCurrentCallsInQueue.ContainsKey(contactId);
		}

		/// <summary>
		/// Returns true when the contact was present at the check. The removed tuple is discarded.
		/// </summary>
		public bool RemoveCall(string contactId)
		{
			lock (mLockObject)
			{
				if (CallExists(contactId))
				{
					Tuple<string, string, DateTime> data = null;
					mCurrentCallsInQueue.TryRemove(contactId, out data);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Matches queue and server name by exact string equality. The ToList snapshot is taken
		/// before removing, so RemoveCall does not change the collection being enumerated. Since
		/// ToList never returns null, the result is true even when nothing matched.
		/// </summary>
		public bool RemoveAllCallsForQueue(string queue, string serverName)
		{
			var foundCallsInQueue = mCurrentCallsInQueue.Where(n => n.Value.Item1 == queue && n.Value.Item2 == serverName).ToList();

			if (foundCallsInQueue != null)
			{
				foundCallsInQueue.ForEach(n => RemoveCall(n.Key));
				return true;
			}

			return false;
		}

		public bool AddTransferredCall(string globalCallId, string mediaRecord)
		{
			Logger.Log(Level.Info, LoggingToken, "AddTransferredCall -  calling AddOrUpdateTransferredCall with  GlobalCallID: [{0}]", globalCallId);
			// Returns the same result as AddOrUpdateTransferredCall; this overload only adds an
			// Info log line.
			return AddOrUpdateTransferredCall(globalCallId, mediaRecord);
		}

		public bool AddOrUpdateTransferredCall(string globalCallId, string mediaRecord)
		{
			try
			{
				if (Logger.ShouldLog(Level.Debug))
				{
					Logger.Log(Level.Debug, LoggingToken, "AddOrUpdateTransferredCall - Request for GloballCallId: [{0}] - IP: [{1}]", globalCallId, GetMessageIP());
				}

				// A non-empty id shorter than 10 characters returns true without recording
				// anything; for example, "12345" is accepted and ignored. Null or empty ids pass
				// this check.
				if (!string.IsNullOrEmpty(globalCallId) && globalCallId.Length<10)
				{
					//recording garbage ids, dont bother injecting these ID into CTI
					return true;
				}

				var tempRef = EnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking;
				var callInfo = tempRef.GetCallById(globalCallId);

				//handle special case where same call recorded on two EV media (IVR queue/IVR treatment), 
				//we only care about the recording on the queue, return a dummy result back to MediaRouter so user does not get bad treatment
				if(callInfo?.CurrentMedia != null && MediaTypeHelper.IsExchangeMedia(callInfo.CurrentMedia.NodeType))
				{
					return true;
				}

				
				// The indexer adds the id or overwrites its stamp, so each repeat resets its age
				// for the audit. Because this runs before the branches below, the id stays
				// registered even when they return false. A null id throws here and ends as false
				// in the catch.
				mCurrentCallIds[globalCallId] = DateTime.Now;

				if (callInfo != null)
				{
					// Known call: the raw, still compressed record replaces the call's
					// MediaRecord, and the call id map is refreshed.
					callInfo.MediaRecord = mediaRecord;
					tempRef.UpdateCallIdMap(callInfo);

					if (Logger.ShouldLog(Level.Debug))
					{
						Logger.Log(Level.Debug, LoggingToken, "AddOrUpdateTransferredCall - Added or Updated TransferredCall with GlobalCallID: [{0}] - Count: [{1}] - IP:[{2}]", globalCallId, mCurrentCallIds.Count, GetMessageIP());
					}
				}
				else
				{
					// Unknown call: the record is decompressed and parsed as JSON to find the
					// media server it came from. A new LinkedCall for that server is registered
					// under this id so later lookups find the record.
					var mediaRec = MediaRecord.FromJson(mediaRecord.Decompress());
					if (mediaRec != null)
					{
						var mediaGuidString = mediaRec.GetVariableData<string>("<<MediaId>>");

						Guid mediaGuid;
						// On a parse failure mediaGuid stays Guid.Empty, which the next check
						// rejects.
						Guid.TryParse(mediaGuidString, out mediaGuid);

						// The device must exist and be a MediaServer; any other device type takes
						// the error path and returns false.
						if (mediaGuid != Guid.Empty && ((DeviceMgr)tempRef.DeviceMgr).GetDeviceByPkey(mediaGuid) is MediaServer media)
						{
							var linkedCall = new jaltaRen.BAL.DataAnalysis.CallRecordLinking.LinkedCall(media, tempRef) { CurrentCallData = null, MediaRecord = mediaRecord };
							linkedCall.AddCallId(globalCallId, DateTime.Now);
							tempRef.UpdateCallIdMap(linkedCall);

							if (Logger.ShouldLog(Level.Debug))
							{
								Logger.Log(Level.Debug, LoggingToken, "AddOrUpdateTransferredCall - Added or Updated TransferredCall MediaRecord in new LinkedCall for GlobalCallID: [{0}] - Count: [{1}] - IP:[{2}]", globalCallId, mCurrentCallIds.Count, GetMessageIP());
							}
						}
						else
						{
							Logger.Log(Level.Error, LoggingToken, "AddOrUpdateTransferredCall failed - Could not find device for mediaGuid [{0}] - IP:[{1}] ", mediaGuidString, GetMessageIP());
							return false;
						}
					}
					else
					{
						Logger.Log(Level.Error, LoggingToken, "AddOrUpdateTransferredCall failed - Could not read mediaRecord - IP:[{0}] ", GetMessageIP());
						return false;
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				// Any exception, such as bad compressed or JSON data, is logged with the caller's
				// IP and returns false.
				Logger.Log(Level.Warn, LoggingToken, "AddOrUpdateTransferredCall Exception coming due to IP:[{0}]", GetMessageIP());
				Logger.Log(LoggingToken, ex);
				return false;
			}
		}

		/// <summary>
		/// Returns false and logs a warning when the id is absent, for example after the audit
		/// pruned it. TryRemove overwrites the initial value of time.
		/// </summary>
		public bool RemoveTransferredCall(string globalCallId)
		{
			DateTime time = DateTime.Now;
			if (mCurrentCallIds.TryRemove(globalCallId, out time))
			{
				if (Logger.ShouldLog(Level.Debug))
				{
					Logger.Log(Level.Debug, LoggingToken, "RemoveTransferredCall - Removed TransferredCall with GlobalCallID: [{0}] - IP:[{1}]", globalCallId, GetMessageIP());
				}
				return true;
			}
			else
			{
				Logger.Log(Level.Warn, LoggingToken, "RemoveTransferredCall - Could not find TransferredCall with GlobalCallID: [{0}] - IP:[{1}]", globalCallId, GetMessageIP());
				return false;
			}
		}

		public bool AddPreAnnounceCall(string globalCallId)
		{
			// TryAdd keeps the first timestamp; a duplicate key returns false and logs a warning.
			if (mCurrentPreAnnounceCallsInProgress.TryAdd(globalCallId, DateTime.Now))
			{
				if (Logger.ShouldLog(Level.Debug))
				{
					Logger.Log(Level.Debug, LoggingToken, "AddPreAnnounceCall - Added PreAnnounceCall with GlobalCallID: [{0}] - Count: [{1}] - IP:[{2}]", globalCallId, mCurrentPreAnnounceCallsInProgress.Count, GetMessageIP());
				}
				return true;
			}
			else
			{
				Logger.Log(Level.Warn, LoggingToken, "AddPreAnnounceCall - Failed to add PreAnnounceCall with GlobalCallID: [{0}] - IP:[{1}]", globalCallId, GetMessageIP());
				return false;
			}
		}

		public bool RemovePreAnnounceCall(string globalCallId)
		{
			DateTime removeCall;
			// Returns false without logging when the key is absent.
			if (mCurrentPreAnnounceCallsInProgress.TryRemove(globalCallId, out removeCall))
			{
				if (Logger.ShouldLog(Level.Debug))
				{
					Logger.Log(Level.Debug, LoggingToken, "RemovePreAnnounceCall - Removed PreAnnounceCall with GlobalCallID: [{0}] - Count: [{1}] - IP:[{2}]", globalCallId, mCurrentPreAnnounceCallsInProgress.Count, GetMessageIP());
				}
				return true;
			}
			return false;
		}

		public string GetTransferredCallMediaRecord(string globalCallId)
		{

			if (Logger.ShouldLog(Level.Debug))
			{
				Logger.Log(Level.Debug, LoggingToken, "GetTransferredCallMediaRecord - Request for GetTransferredCallMediaRecord: [{0}] Sleeping for [{1}]ms - IP:[{2}]", globalCallId, ELRARIOEnterpriseConfig.InQueueDataServiceSleepTimer, GetMessageIP());
			}

			// Blocks this request thread for the configured number of milliseconds;
			// ConcurrencyMode.Multiple lets other requests run in the meantime.
			System.Threading.Thread.Sleep(ELRARIOEnterpriseConfig.InQueueDataServiceSleepTimer);

			jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata callInfo = null;
			string mediaRecord = string.Empty;

			// If one of the call's ids starts a pre-announce key, the record is read using that id
			// instead of the requested one.
			var preannounceCallId = GetPreAnnounceCallId(globalCallId);

			if (preannounceCallId.IsNullOrEmpty() == false)
			{
				Logger.Log(Level.Info, LoggingToken, "GetTransferredCallMediaRecord - PreAnnounce Call: [{0}]", globalCallId);
				// Membership in mCurrentCallIds only changes the log line, and nothing is removed;
				// the record comes from call tracking either way. The result is an empty string
				// when call tracking has no info.
				if (mCurrentCallIds.ContainsKey(preannounceCallId))
				{
					Logger.Log(Level.Info, LoggingToken, "GetTransferredCallMediaRecord - PreAnnounce Call in place, returning Media Record: [{0}], keeping it in collection. IP:[{1}]", preannounceCallId, GetMessageIP());
				}
				else
				{
					Logger.Log(Level.Warn, LoggingToken, "GetTransferredCallMediaRecord - PreAnnounce Call in place, Media Record: [{0}] does not exist in the collection. IP:[{1}]", globalCallId, GetMessageIP());
				}

				callInfo = EnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCallInfo(preannounceCallId);
				if (callInfo != null)
					mediaRecord = callInfo.MediaRecord;
			}
			else
			{
				Logger.Log(Level.Info, LoggingToken, "GetTransferredCallMediaRecord - Non-PreAnnounce Call: [{0}]", globalCallId);
				if (mCurrentCallIds.ContainsKey(globalCallId))
				{
					Logger.Log(Level.Info, LoggingToken, "GetTransferredCallMediaRecord - Non-PreAnnounce Call in place, returning Media Record: [{0}], keeping it in collection. IP:[{1}]", globalCallId, GetMessageIP());
				}
				else
				{
					Logger.Log(Level.Warn, LoggingToken, "GetTransferredCallMediaRecord - Non-PreAnnounce Call in place, Media Record: [{0}] does not exist in the collection. IP:[{1}]", globalCallId, GetMessageIP());
				}

				callInfo = EnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCallInfo(globalCallId);
				if (callInfo != null)
					mediaRecord = callInfo.MediaRecord;
			}

			return mediaRecord;

		}

		public string GetPreAnnounceCallId(string globalCallId)
		{
			// Expands the call to all its global ids and returns the first one that is a prefix of
			// any pre-announce key. Because StartsWith is used, "AB" matches key "ABC|x". The
			// result is null when no id matches and "" when the call is unknown, so callers test
			// IsNullOrEmpty. HashSet order is unspecified, so if several ids match, which one is
			// returned is not defined.
			HashSet<string> allCalls = GetAllCallsIdsForCall(globalCallId);
			if (allCalls != null && allCalls.Any())
			{
				return allCalls.FirstOrDefault(x => mCurrentPreAnnounceCallsInProgress.Any(y => y.Key.StartsWith(x)));
			}
			return "";
		}

		public bool IsConnected
		{
			// Always true; the getter checks no connection state.
			get { return true; }
		}

		public void IsOnline()
		{
		}

		public int GetTotalPortInUseCount()
		{
			// Passes straight through to IVRRouterProxy, as do the two HPiQ methods below.
			return IVRRouterProxy.GetTotalPortUsageCount();
		}

		public void UpdateHPiQPort(HPiQArgs args)
		{
			IVRRouterProxy.UpdateHPiQPort(args);
		}

		public bool AvailableHPiQPorts(int nodeId, string callId)
		{
			return IVRRouterProxy.AvailableHPiQPorts(nodeId, callId);
		}


		public int GetTotalSIPServerCount()
		{
			int count = 0;
			try
			{
				// Sums Item1 over all hosts and returns 0 when none are reported. Example: hosts A
				// (2, 10) and B (1, 5) give 3 here and 15 from GetTotalSIPSessionCount.
				count = mSIPUsageCounts.Values.Select(p => p.Item1).Sum();
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
			return count;
		}

		public int GetTotalSIPSessionCount()
		{
			int count = 0;
			try
			{
				count = mSIPUsageCounts.Values.Select(p => p.Item2).Sum();
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
			return count;
		}

		public void SendSIPData(SIPDataEventArgs args)
		{
			// Not inside a try, so a null args throws back to the caller.
			UpdateSIPSessionData(args.HostName, args.EngineCount, args.SessionCount);
		}

		private static void UpdateSIPSessionData(string hostName, int serverCount, int sessionCount)
		{
			try
			{
				Tuple<int, int> removeHost;
				// A server count of 0 drops the host and ignores its session count. Otherwise both
				// counts are replaced, so the latest report wins: (A, 2, 10) followed by (A, 0, 3)
				// removes A. A null host name throws and is only logged.
				if( serverCount == 0)
				{
					mSIPUsageCounts.TryRemove(hostName, out removeHost);
				}
				else
				{
					removeHost = mSIPUsageCounts.AddOrUpdate(hostName, new Tuple<int, int>(serverCount, sessionCount), (hostname, hostcounts) => new Tuple<int, int>(serverCount, sessionCount));
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		public HashSet<string> GetAllCallsIdsForCall(string callId)
		{
			try
			{
				var call = EnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCallById(callId);
				if (call != null)
				{
					if (Logger.ShouldLog(Level.Debug))
					{
						Logger.Log(Level.Debug, LoggingToken, "GetAllCallsIdsForCall() - Found the following call ids: [{0}] for call [{1}] - IP:[{2}]", call.GlobalCallIDs.Aggregate((a, x) => a + ", " + x), callId, GetMessageIP());
					}
					// Returns a new set copied from the call's ids, so changing it leaves call
					// tracking untouched. The result is null when the call is unknown or an
					// exception occurs.
					return new HashSet<string>(call.GlobalCallIDs);
				}
				return null;
			}
			catch (Exception e)
			{
				Logger.Log(Level.Warn, LoggingToken, "Exception occurred in GetAllCallsIdsForCall([{0}]), the message was: {1} - IP:[{2}]", callId, e.Message, GetMessageIP());
				return null;
			}
		}

		string GetMessageIP()
		{
			// Relies on OperationContext.Current, which exists only while a service request is
			// being handled. The result is "" when the message has no remote endpoint property.
			var currentContext = OperationContext.Current;
			var messageProperties = currentContext.IncomingMessageProperties;
			var endpointProperty = messageProperties[System.ServiceModel.Channels.RemoteEndpointMessageProperty.Name] as System.ServiceModel.Channels.RemoteEndpointMessageProperty;
			if (endpointProperty != null)
			{
				return endpointProperty.Address;

			}
			return "";
		}
	}
}
