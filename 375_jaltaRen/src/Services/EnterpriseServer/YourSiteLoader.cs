/*
 * Refreshes the global DSYourSite dataset on a background thread that polls once per second. Load
 * only records a request in a counter capped at two; the worker runs one load per pass while the
 * counter is positive and decrements it afterward. YourSiteLoadCompleted is reset while a load
 * runs and set otherwise, so callers can wait for a load in progress. After a clean load the
 * worker raises the server's NeedToLoadAfterAsyncYourSiteLoad flag and holds off further loads
 * until a consumer clears it or a timeout expires.
 */
using System;
using System.Threading;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using System.Diagnostics;

namespace jaltaRen.Services.EnterpriseServer
{
	public class YourSiteLoader
	{
		#region Protected

		protected Thread m_worker;
		protected int m_numOfAsyncLoads;
		protected object m_asyncLoadCounterLock;
		protected bool m_stopped;

		protected EnterpriseServer mEnterpriseServer;

		#endregion

		#region Construction

		public YourSiteLoader( EnterpriseServer enterpriseServer)
		{
			mEnterpriseServer = enterpriseServer;

			LastYourSiteLoad = DateTime.MinValue;
			// Starts signaled so waiters do not block before the worker has run any load.
			YourSiteLoadCompleted = new ManualResetEvent(true);

			m_asyncLoadCounterLock = new object();
			// A background thread does not keep the process alive. It starts at once, reading the
			// server set on the line above.
			m_worker = new Thread(LoadYourSiteThreadProc)
			{
				Name = "YourSite Loader Thread",
				IsBackground = true,
				Priority = ThreadPriority.BelowNormal
			};
			m_worker.Start();
		}

		#endregion

		#region Public

		/// <summary>
		/// Classes that use DSYourSite DataTables or DataRow objects containing references to the DSYourSite will NOT reflect the changes of the new DSYourSite
		/// since they are regular .NET objects which are immune to changes to the DSYourSite's data values after the references have been created.
		/// </summary>
		public void Load()
		{
			// Requests made while the server is not running are dropped rather than queued.
			if (mEnterpriseServer.IsRunning)
			{
				IncrementNumberOfAsyncLoads();
			}
		}

		public bool GetYourSiteData(bool useCacheIfNeeded)
		{
			Stopwatch downloadDsYourSiteTimer = Stopwatch.StartNew();

			try
			{
				DSYourSite yourSite = DSYoursiteLoader.GetDSYoursiteUsingConfigService();

				if (yourSite != null)
				{
					IsLastLoadDirty = false;
					EnterpriseConfigService configService = mEnterpriseServer.Helper.ConfigService;
				}
				else
				{
					// Falling back to the disk cache can still return true, but IsLastLoadDirty
					// stays true.
					IsLastLoadDirty = true;

					if (useCacheIfNeeded)
					{
						yourSite = DSYoursiteLoader.GetDSYoursiteUsingDiskCache();
					}
				}

				if (yourSite != null)
				{
					// The global dataset and LastYourSiteLoad change only on success; a failed
					// load keeps the previous dataset.
					Global.YoursiteDS = yourSite;
					LastYourSiteLoad = DateTime.Now;

					return true;
				}
				else
				{
					return false;
				}
			}
			finally
			{
				// Runs even when the config call throws; the exception still propagates to the
				// caller.
				downloadDsYourSiteTimer.Stop();

				Logger.Log(Level.Info, "Finished downloading DSYoursite. Took {0}", downloadDsYourSiteTimer.Elapsed);
			}
		}

		public bool IsLastLoadDirty { get; set; }

		public DateTime LastYourSiteLoad { get; protected set;  }
		
		public ManualResetEvent YourSiteLoadCompleted { get; protected set; }

		public void Stop()
		{
			m_stopped = true;
		}

		#endregion

		#region Private

		protected void LoadYourSiteThreadProc()
		{
			while (!m_stopped)
			{
				try
				{
					// This quick optimization is from AMS-15196
					if (mEnterpriseServer.IsRunning)
					{
						int loopCounter = 0;

						while (mEnterpriseServer.NeedToLoadAfterAsyncYourSiteLoad)
						{
							// Gives up after 1001 sleeps of 500 ms, about 500 seconds, by clearing
							// the flag and dropping pending requests.
							if (loopCounter > 1000)
							{
								// We've waited enough. Reset everything.
								mEnterpriseServer.NeedToLoadAfterAsyncYourSiteLoad = false;
								ResetNumberOfAsyncLoads();
								break;
							}

							Thread.Sleep(500);
							loopCounter++;
						}

						// Before waiting for new load requests, open the event
						YourSiteLoadCompleted.Set();

						if (NumberOfAsyncLoads > 0)
						{
							try
							{
								YourSiteLoadCompleted.Reset();

								// Passing false means the worker never falls back to the disk
								// cache.
								if (GetYourSiteData(false))
								{
									// If it's dirty, we can't know whether we've got a new version. Be conservative, let the requesting consumer decide.
									if (!IsLastLoadDirty)
									{
										mEnterpriseServer.NeedToLoadAfterAsyncYourSiteLoad = true;
									}
								}
							}
							catch (Exception e)
							{
								Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
							}
							finally
							{
								// Decremented even when the load failed, so a failed request is
								// not retried unless Load is called again.
								DecrementNumberOfAsyncLoads();
							}
						}
					}
					else
					{
						ResetNumberOfAsyncLoads();
					}
				}
				catch (Exception e)
				{
					Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
				}
				finally
				{
					// Applies after every pass, including passes that threw, so loads run at most
					// once per second.
					Thread.Sleep(1000);
				}
			}
		}

		protected int NumberOfAsyncLoads
		{
			get
			{
				lock (m_asyncLoadCounterLock)
				{
					return m_numOfAsyncLoads;
				}
			}
		}

		protected void IncrementNumberOfAsyncLoads()
		{
			lock (m_asyncLoadCounterLock)
			{
				m_numOfAsyncLoads++;
				// The cap of two allows one running load plus one follow-up. With the counter at 1
				// during a load, three more Load calls leave it at 2, which gives exactly one
				// further load.
				m_numOfAsyncLoads = System.Math.Min(2, m_numOfAsyncLoads);
			}
		}

		protected void DecrementNumberOfAsyncLoads()
		{
			lock (m_asyncLoadCounterLock)
			{
				// Keeps the counter from going negative after a reset during a load.
				if (m_numOfAsyncLoads > 0)
				{
					m_numOfAsyncLoads--;
				}
			}
		}

		protected void ResetNumberOfAsyncLoads()
		{
			lock (m_asyncLoadCounterLock)
			{
				m_numOfAsyncLoads = 0;
			}
		}

		#endregion
	}
}
