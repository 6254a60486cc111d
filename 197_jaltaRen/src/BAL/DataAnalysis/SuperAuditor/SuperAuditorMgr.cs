/*
 * Keeps one shared manager that logs in to the enterprise services, syncs the site configuration
 * and turns its node rows into a table of media keyed by node key. It hands out replay sessions
 * and tracks them in an open list. A repeating timer releases sessions idle past a configured
 * lifespan. Load, the open-session list and stale-session cleanup all share one lock. AsyncLoad
 * must run first, because it sets the running flag that Load checks. Stop clears that flag,
 * disposes every open session and halts the timer.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Stream.ReplayStream;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;

#endregion

namespace jaltaRen.BAL.DataAnalysis.SuperAuditor
{
	/// <summary>
	/// Callback signature that carries a session's current playback position as a TimeSpan.
	/// </summary>
	public delegate void SAudCurrentTime(object sender, TimeSpan currentTime);

	public enum EXECUTION_STATE
	{
		/// <summary>
		/// INVALID is pinned to -1, so the remaining states count up from zero: INITIALIZING is 0,
		/// READY is 1, and so on through CATCHING_UP at 5.
		/// </summary>
		INVALID = -1, INITIALIZING, READY, STOPPED, PAUSED, PLAYING, CATCHING_UP
	} ;

	public class SuperAuditorMgr
	{
		/// <summary>
		/// Created lazily by GetInstance; the constructor is private, so this is the only way to
		/// obtain a manager.
		/// </summary>
		private static SuperAuditorMgr m_Instance;
		/// <summary>
		/// Maps a node's primary key to its SuperAuditorMedia; rebuilt only by a clean Load.
		/// </summary>
		private Hashtable m_Medias;
		private bool m_IsLoaded;
		private delegate SAudSession CreateSessionDelegate(DateTime date);
		private delegate void LoadDelegate();
		private static readonly object mSyncLocker = new object();
		/// <summary>
		/// Every session handed out by this manager, read and changed only under mSyncLocker.
		/// </summary>
		private List<SAudSession> mOpenSessions;
		/// <summary>
		/// Set when the last Load could not sync or accept the data; the previous site data and
		/// media table are then left in place.
		/// </summary>
		private bool mLastLoadDirty;
		private System.Timers.Timer mCloseStaleSessionsTimer;

		public static SuperAuditorMgr GetInstance()
		{
			if (m_Instance == null)
				m_Instance = new SuperAuditorMgr();
			
			return m_Instance;
		}

		public bool IsLastLoadDirty
		{
			get { return mLastLoadDirty; }
		}

		public bool IsLoaded
		{
			get { return m_IsLoaded; }
		}

		private bool IsServiceRunning { get; set; }

		/// <summary>
		/// Holding mSyncLocker, retries login until it succeeds or Stop clears the running flag. It
		/// then syncs the site data and, only if that sync is clean, rebuilds the media table and
		/// the server port. IsLoaded ends true even after a dirty load.
		/// </summary>
		public void Load() 
		{
			lock (mSyncLocker)
			{
				if(IsServiceRunning == false)
					return;

				m_IsLoaded = false;
				mLastLoadDirty = false;

				// ensure we are logged in
				while (IsServiceRunning && !Authentication.Instance.IsLoggedIn)
				{
					try
					{
						Authentication.Instance.LoginProcess(BAL.Settings.Common.EnterpriseIPAddress);
					}
					catch (Exception ex)
					{
						Logger.Log(Level.WARN, "LoadYourSite - Error on LoginProcess {0}", ex);
					}

					if (!Authentication.Instance.IsLoggedIn)
					{
						Logger.Log(Level.WARN, "SuperAuditorMgr:Load - Failed to connect to the EnterpriseServices.  Will try again in 10 seconds.");
						// Monitor.Wait gives up the lock during the 10-second pause, so Stop or
						// session bookkeeping can take it meanwhile, and reacquires it before
						// looping.
						Monitor.Wait(mSyncLocker, TimeSpan.FromSeconds(10));
					}
				}

				// Stop may have cleared the flag while the login loop waited; in that case no sync
				// is attempted.
				if (IsServiceRunning == false)
					return;

				jaltaRen.Configuration.EnterpriseServices.SyncServices.SyncResult<DSYourSite> res = null;
				try
				{
					using (new DebugStopWatch("SyncYourSite Took: "))
					{
						res = ServiceFactory.Configuration.CreateEnterpriseConfigService().SyncYourSite();
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.WARN, "Load - Error calling SyncYourSite {0}", ex);

					// check if we are still logged in to the EnterpiseServices
					if (!Authentication.Instance.IsLoggedIn) // if not, this is likely the cause of the sync failing
						Logger.Log(Level.DEBUG,
						           "Load - SyncYourSite - Possible reason for SyncYourSite failing is because this process is not currently logged in. Investigate why the LoginProcess failed.");
					
					mLastLoadDirty = true;
				}

				// A reply that is missing or out of sync with the server counts as dirty, just as
				// a thrown exception does.
				if (res == null || !res.InSyncWithServer)
					mLastLoadDirty = true;

				try
				{
					if (!mLastLoadDirty)
						res.Data.AcceptChanges();
				}
				catch (Exception ex)
				{
					Logger.Log(Level.WARN, "Load - Error on AcceptChanges {0}", ex);
					mLastLoadDirty = true;
				}

				if (!mLastLoadDirty)
				{
					Global.YoursiteDS = res.Data;
					if (m_Medias == null)
						m_Medias = new Hashtable();
					else
						m_Medias.Clear();

					// Historical rows and duplicate keys are skipped, so each key maps to the
					// first live row of an accepted node type.
					foreach (DSYourSite.tblEnterpriseConfig_NodeRow row in Global.YoursiteDS.tblEnterpriseConfig_Node.Rows)
					{
						if (row.IsHistorical)
							continue;

						// Keeps only voice, screen, WD, sentiment, Screen_NA and Eventing nodes; every
						// other node type is skipped.
						if (!MediaTypeHelper.IsVoiceMedia((NodeTypes)row.FKNodeType) &&
						    (NodeTypes)row.FKNodeType != NodeTypes.Eventing &&
						    row.FKNodeType != (int)jaltaRen.Lookup.NodeTypes.Screen &&
						    row.FKNodeType != (int)jaltaRen.Lookup.NodeTypes.WD &&
						    row.NodeType != jaltaRen.Lookup.NodeTypes.Sentiment &&
						    row.NodeType != jaltaRen.Lookup.NodeTypes.Sentiment_WD &&
						    row.NodeType != jaltaRen.Lookup.NodeTypes.Sentiment_Screen &&
						    row.NodeType != jaltaRen.Lookup.NodeTypes.Screen_NA)
						{
							continue;
						}

						if (m_Medias.ContainsKey(row.Pkey))
							continue;

						SuperAuditorMedia sam = new SuperAuditorMedia(row.Pkey, row.NodeID.ToString(), (NodeTypes)row.FKNodeType);
						m_Medias.Add(row.Pkey, sam);
					}

					// additional global settings
					if (Global.YoursiteDS.tblEnterpriseConfig_Enterprise.Rows.Count > 0)
					{
						// Only the first enterprise row is read for the port; with no rows the
						// existing ServerPort is kept.
						SuperAuditorConfig.ServerPort =
							((DSYourSite.tblEnterpriseConfig_EnterpriseRow)Global.YoursiteDS.tblEnterpriseConfig_Enterprise.Rows[0]).SuperAuditorPort;
					}
				}
				else
				{
					Logger.Log(Level.INFO, "Last YourSite load was a dirty load.");
				}
				m_IsLoaded = true;
			}
		}

		/// <summary>
		/// Sets the running flag and restarts the timer that Stop may have halted. It then runs
		/// Load on a thread-pool thread and returns at once, without waiting for it.
		/// </summary>
		public void AsyncLoad()
		{
			IsServiceRunning = true;

			if (mCloseStaleSessionsTimer == null)
				CreateStaleSessionWaitTimer();

			if (!mCloseStaleSessionsTimer.Enabled)
				mCloseStaleSessionsTimer.Start();

			LoadDelegate loadDelegate = Load;
			loadDelegate.BeginInvoke(OnLoaded, null);
		}

		/// <summary>
		/// Loads synchronously first if no load has finished yet, so a call on the caller's thread
		/// can block through the login retries.
		/// </summary>
		public SAudSession CreateSession(DateTime day)
		{
			if (!m_IsLoaded)
				Load();

			SAudSession session = new SAudSession();
			AddToOpenSessions(session);
			session.LoadDay(day);
			
			return session;
		}

		/// <summary>
		/// Registers an empty session without loading any day and without triggering Load.
		/// </summary>
		public SAudSession CreateSession()
		{
			SAudSession session = new SAudSession();
			AddToOpenSessions(session);

			return session;
		}

		public virtual IAsyncResult BeginCreateSession(DateTime date)
		{
			CreateSessionDelegate createSessionDelegate = this.CreateSession;
			return createSessionDelegate.BeginInvoke(date, null, null);
		}

		/// <summary>
		/// The cast only succeeds for results returned by BeginCreateSession, since it reads the
		/// delegate back out of the remoting AsyncResult.
		/// </summary>
		public virtual SAudSession EndCreateSession(IAsyncResult asyncResult)
		{
			CreateSessionDelegate createSessionDelegate = (CreateSessionDelegate)((System.Runtime.Remoting.Messaging.AsyncResult)asyncResult).AsyncDelegate;
			SAudSession session = createSessionDelegate.EndInvoke(asyncResult);
			// The session was already added by CreateSession inside the async call;
			// AddToOpenSessions does not list it a second time.
			AddToOpenSessions(session);

			return session;
		}

		public ReplayStreams CreateReplayStream()
		{
			ReplayStreams replayStreams = new ReplayStreams();
			AddNodesToReplayStream(replayStreams);

			return replayStreams;
		}

		/// <summary>
		/// Returns a feeder if at least one Eventing media exists, and null otherwise, including
		/// when the table is empty.
		/// </summary>
		public DataFeeder CreateDataFeeder(StatisticMgr statsMgr)
		{
			foreach (SuperAuditorMedia sam in m_Medias.Values)
			{
				if (sam.MediaType == NodeTypes.Eventing)
					return new DataFeeder(statsMgr);
			}
			return null;
		}

		/// <summary>
		/// Sentiment, WD, Screen and Screen_NA nodes get only a primary parser, with null as the
		/// secondary. Eventing nodes are left out. Every other media gets both parsers. Each parser
		/// is passed as a Clone rather than the media's own instance.
		/// </summary>
		public void AddNodesToReplayStream(ReplayStreams stream)
		{
			foreach (SuperAuditorMedia sam in m_Medias.Values)
			{
				if (sam.MediaType == NodeTypes.Sentiment || sam.MediaType == NodeTypes.WD || sam.MediaType == NodeTypes.Screen || sam.MediaType == NodeTypes.Screen_NA)
					stream.AddNode(sam.MediaID, sam.MediaType, null, (IParser)sam.PrimaryParser.Clone());
				else if (sam.MediaType != NodeTypes.Eventing)
					stream.AddNode(sam.MediaID, sam.MediaType, (IParser)sam.SecondaryParser.Clone(), (IParser)sam.PrimaryParser.Clone());
			}
		}

		public void CloseStaleSessions()
		{
			Logger.Log(Level.DEBUG, "CloseStaleSessions, {0} sessions detected", mOpenSessions.Count);

			lock (mSyncLocker)
			{
				// Walking backwards keeps the indexes still to be visited valid after a removal.
				for (int i = mOpenSessions.Count - 1; i >= 0; i--)
				{
					TimeSpan ts = DateTime.Now - mOpenSessions[i].LastActionPerformed;
					// For example, with a lifespan of 8 hours, a session last used 9.5 hours ago
					// has its proxy released and is dropped, while one used 7 hours ago stays
					// open.
					if (ts.TotalHours > SuperAuditorConfig.AuditorSessionLifespanHours)
					{
						mOpenSessions[i].SAudClientProxy.ReleaseSession();
						mOpenSessions.Remove(mOpenSessions[i]);
						Logger.Log(Level.DEBUG,
						           "Session's last action was {0} hours ago, Closing due to stale threshold", ts.TotalHours);
					}
					else
					{
						Logger.Log(Level.DEBUG,
						           "Session's last action was {0} hours ago, keeping open because threshold has not passed",
						           ts.TotalHours);
					}
				}
			}
		}

		/// <summary>
		/// Removes the session from tracking only; its proxy is not released here. Null and
		/// sessions that are not tracked are ignored.
		/// </summary>
		public void RemoveStaleSession(SAudSession session)
		{
			if (session == null)
				return;

			lock (mSyncLocker)
			{
				if (mOpenSessions.Contains(session))
					mOpenSessions.Remove(session);
			}
		}

		public void Stop()
		{
			// Cleared first so that a Load looping on login exits after its current wait.
			IsServiceRunning = false;

			if (mCloseStaleSessionsTimer != null)
				mCloseStaleSessionsTimer.Stop();

			lock (mSyncLocker)
			{
				foreach (SAudSession session in mOpenSessions)
				{
					session.Stop();
					session.Dispose();
				}

				mOpenSessions.Clear();
			}
		}

		#region private\protected methods

		private SuperAuditorMgr()
		{
			m_IsLoaded = false;
			m_Medias = new Hashtable();
			mOpenSessions = new List<SAudSession>();

			// Note, urls are not registered for Remoting here. This is done by the MasterStream
			// servers, the Configuration process and the SuperAuditor process. The URLs must be
			// independently registered for each process.
			CreateStaleSessionWaitTimer();
			mCloseStaleSessionsTimer.Start();
		}

		/// <summary>
		/// System.Timers.Timer takes the interval in milliseconds; with AutoReset set to true it
		/// fires every interval until it is stopped.
		/// </summary>
		private void CreateStaleSessionWaitTimer()
		{
			mCloseStaleSessionsTimer = new System.Timers.Timer(SuperAuditorConfig.AuditorSessionRemoveStaleSessionInterval);
			mCloseStaleSessionsTimer.Elapsed +=
				new System.Timers.ElapsedEventHandler(StaleSessionTimerElaspedEventHandler);
			mCloseStaleSessionsTimer.AutoReset = true;
		}

		/// <summary>
		/// Completes the asynchronous Load; EndInvoke rethrows here any exception that Load raised.
		/// </summary>
		private void OnLoaded(IAsyncResult r)
		{
			System.Runtime.Remoting.Messaging.AsyncResult result = (System.Runtime.Remoting.Messaging.AsyncResult)r;
			LoadDelegate d = (LoadDelegate)result.AsyncDelegate;
			d.EndInvoke(result);
		}

		private void AddToOpenSessions(SAudSession value)
		{
			lock (mSyncLocker)
			{
				// Duplicate adds are ignored, which is what lets EndCreateSession register a
				// session a second time harmlessly.
				if (!mOpenSessions.Contains(value))
					mOpenSessions.Add(value);
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread each time the timer interval passes.
		/// </summary>
		private void StaleSessionTimerElaspedEventHandler(object source, System.Timers.ElapsedEventArgs e)
		{
			Logger.Log(Level.DEBUG, "StaleSessionTimerElaspedEventHandler raised, will now close stale sessions");
			CloseStaleSessions();
		}
		#endregion
	}
}
