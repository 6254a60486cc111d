/*
 * Keeps one process-wide client to a local watchdog server, reached by .NET remoting over TCP on a
 * configurable port, with the service named after the current process. Start runs a background
 * pulse thread that wakes every 30 seconds to reconnect, fetch the service config, replay kill or
 * task-list requests that failed earlier, and re-register when the config asks for it. Pulse,
 * StopPulse, KillMe and Stop are queued to the thread pool and return at once, while
 * ExecuteTaskList runs on the caller's thread. Remote failures go through ClearConnection, which
 * drops the connected flag and cached config so the next use reconnects and refetches.
 */
using System;
using System.Diagnostics;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using System.Reflection;
using jaltaRen.Threading;

namespace jaltaRen.WatchDog
{
	public class WatchDogClient
	{
		private static WatchDogClient s_Instance;
		private static readonly object s_InstanceLock = new object();


		/// <summary>
		/// If the process name can't be read, the error is logged and the service name stays empty;
		/// Init then tries to connect straight away.
		/// </summary>
		private WatchDogClient()
		{
			m_Port = WDConfig.WD_DEFAULT_PORT;
			string serviceName = string.Empty;
			try
			{
				serviceName = Process.GetCurrentProcess().ProcessName;
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, new Token(GetType().Name),
						"Unable to obtain service name due to {0}: {1}",
						ex.GetType().Name, ex.Message);
			}

			Init(serviceName);
		}

		/// <summary>
		/// The lock makes sure concurrent first callers all get the same instance.
		/// </summary>
		public static WatchDogClient GetInstance()
		{
			lock (s_InstanceLock)
			{
				if (s_Instance == null) s_Instance = new WatchDogClient();
			}
			return s_Instance;
		}

		/// <summary>
		/// While true, every path that reaches PerformDebugLockup, including InitRemote, sleeps in
		/// 500 ms steps until it is cleared.
		/// </summary>
		public bool Debug_LockOnRemoteRequests { get; set; }

		/// <summary>
		/// Connects on demand and returns false when the server is unreachable, returns no config,
		/// or throws; a throw also clears the connection.
		/// </summary>
		public bool IsPulseEnabled
		{
			get
			{
				bool pulseEnabled = false;

				if (!m_Connected) InitRemote();

				if (m_Connected)
				{
					try
					{
						GetConfig();
						if (m_Config != null)
						{
							pulseEnabled = m_Config.PulseEnabled;
						}
					}
					catch (Exception)
					{
						ClearConnection();
					}
				}

				return pulseEnabled;
			}
		}

		/// <summary>
		/// Returns -1 when no connection or config is available.
		/// </summary>
		public int PulseIntervalSeconds
		{
			get
			{
				int pulseInterval = -1;

				if (!m_Connected) InitRemote();

				if (m_Connected)
				{
					try
					{
						GetConfig();
						if (m_Config != null)
						{
							pulseInterval = m_Config.PulseInterval;
						}
					}
					catch (Exception)
					{
						ClearConnection();
					}
				}

				return pulseInterval;
			}
		}

		public string ServiceName
		{
			get { return m_ServiceName; }
			// Clearing the connection drops the cached config, so the next fetch uses the new
			// name.
			set
			{
				m_ServiceName = value;
				ClearConnection();
			}
		}

		public int ServerPort
		{
			get
			{
				return m_Port;
			}
			// InitRemote builds its URL from m_Port, so clearing the connection makes the next
			// call reconnect on the new port.
			set
			{
				m_Port = value;
				ClearConnection();
			}
		}

		object m_Lock = new object();

		string m_ServiceName;
		IWDRemoteServer m_RemoteServer;
		bool m_Connected;
		Thread m_Pulse;
		bool m_DoPulse;
		WDConfig m_Config;

		/// <summary>
		/// Pending requests that the pulse thread retries on each pass until the server accepts
		/// them.
		/// </summary>
		bool m_QueuedKill;
		bool m_QueuedExecuteTask;
		string m_TaskListName;
		bool m_pauseWatchdogTask;

		int m_Port;

		public void Start()
		{
			// A second call while the thread is alive and pulsing does nothing; when a new thread
			// replaces an old one, the old loop exits because it no longer matches m_Pulse.
			if (m_Pulse == null || !m_Pulse.IsAlive || !m_DoPulse)
			{
				ClearConnection();
				m_DoPulse = true;
				m_Pulse = new Thread(PulseConnectionThread);
				m_Pulse.IsBackground = true;
				m_Pulse.Name = "WatchDog Client Pulse Thread";
				m_Pulse.Start();
			}
		}

		public void Stop()
		{
			System.Threading.ThreadPool.QueueUserWorkItem(PerformStop);
		}

		private void PerformStop(object state)
		{
			try
			{
				if (m_Pulse != null && m_Pulse.IsAlive)
				{
					m_DoPulse = false;
					// Unregister and StopPulse are only attempted when a config is already cached;
					// the connection is cleared either way.
					if (m_Config != null)
					{
						using (TimedLock lockPulse = LockConnection())
						{
							Unregister();
							StopPulse();
						}
					}
				}

				ClearConnection();
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, new Token(GetType().Name), "Unable to stop WatchDogClient due to {0}: {1}", ex.GetType().Name, ex.Message);
			}
		}

		public void StopPulse()
		{
			System.Threading.ThreadPool.QueueUserWorkItem(PerformStopPulse);
		}

		private void PerformStopPulse(object state)
		{
			if (!m_Connected) InitRemote();

			if (!m_Connected) return;

			try
			{
				GetConfig();

				if (m_Config != null && m_Config.PulseEnabled)
				{
					PerformDebugLockup();

					if (!m_RemoteServer.StopPulse(m_Config.ID))
					{
						ClearConnection();
					}
				}
			}
			catch (Exception)
			{
				ClearConnection();
			}
		}

		public void Pulse()
		{
			System.Threading.ThreadPool.QueueUserWorkItem(PerformPulse);
		}

		private void PerformPulse(object state)
		{
			// Unlike the other requests, a pulse never reconnects and is skipped while
			// disconnected.
			if (!m_Connected) return;

			try
			{
				GetConfig();

				if (null == m_Config) return;

				if (!m_Config.PulseEnabled) return;

				PerformDebugLockup();

				if (!m_RemoteServer.Pulse(m_Config.ID))
				{
					ClearConnection();
				}
			}
			catch (Exception)
			{
				ClearConnection();
			}
		}

		public void KillMe()
		{
			System.Threading.ThreadPool.QueueUserWorkItem(PerformKill);
		}

		private void PerformKill(object state)
		{
			Logger.Log(Level.Debug,
					"WATCH DOG HAS BEEN ASKED TO KILL THE SERVICE -> {0}", Assembly.GetEntryAssembly());

			// Stays true unless the server accepts the kill, so the pulse thread retries it later.
			bool queueKill = true;

			if (!m_Connected) InitRemote();

			if (m_Connected)
			{
				try
				{
					GetConfig();

					if (m_Config != null)
					{
						PerformDebugLockup();

						if (!m_RemoteServer.KillMe(m_Config.ID))
						{
							ClearConnection();
						}
						else queueKill = false;
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, new Token(GetType().Name), "Unable to execute kill request due to unexpected error of type {0}: {1}", ex.GetType(), ex.Message);
					ClearConnection();
				}
			}

			m_QueuedKill = queueKill;
		}

		public void ExecuteTaskList(string taskList)
		{
			ExecuteTaskList(taskList, true);
		}

		public void ExecuteTaskList(string taskList, bool pauseWatchdog)
		{
			if (!m_Connected) InitRemote();

			bool queueTask = true;

			if (m_Connected)
			{
				try
				{
					PerformDebugLockup();

					if (!m_RemoteServer.ExecuteTaskList(taskList, pauseWatchdog))
					{
						ClearConnection();
					}
					else queueTask = false;
				}
				catch (Exception)
				{
					ClearConnection();
				}
			}

			// Only the latest task list is kept, and a later successful call clears any earlier
			// pending one.
			m_QueuedExecuteTask = queueTask;
			if (m_QueuedExecuteTask)
			{
				m_TaskListName = taskList;
				m_pauseWatchdogTask = pauseWatchdog;
			}
		}


		#region Tools

		private void PerformDebugLockup()
		{
			if (Debug_LockOnRemoteRequests) Logger.Log(Level.Notice, new Token(GetType().Name), "Delaying WatchDogClient request because Debug_LockOnRemoteRequests was set");
			while (Debug_LockOnRemoteRequests) Thread.Sleep(TimeSpan.FromMilliseconds(500));
		}

		/// <summary>
		/// Locks the connection, according to m_Lock.
		/// </summary>
		/// <returns>A new TimedLock created using m_Lock.</returns>
		private TimedLock LockConnection()
		{
			// Waits at most 1000 ms to take m_Lock.
			return TimedLock.Lock(m_Lock, TimeSpan.FromMilliseconds(1000));
		}

		private void Init(string serviceName)
		{
			m_ServiceName = serviceName;
			m_Connected = false;
			m_Config = null;
			m_QueuedKill = false;
			InitRemote();
		}

		private void InitRemote()
		{
			PerformDebugLockup();

			try
			{
				m_RemoteServer = (IWDRemoteServer)Activator.GetObject(typeof(IWDRemoteServer), string.Format("tcp://localhost:{0}/WDRemoteServer.rem", m_Port));
				m_Connected = m_RemoteServer.Test();
			}
			catch (Exception)
			{
				ClearConnection();
			}
		}

		private void PulseConnectionThread()
		{
			// Each pass, successful or not, is followed by this wait.
			TimeSpan wait = new TimeSpan(0, 0, 30);
			m_Config = null;

			// Ends when pulsing is turned off or Start has installed a newer thread.
			while (m_DoPulse && m_Pulse == Thread.CurrentThread)
			{
				try
				{
					if (!m_Connected) InitRemote();

					PerformDebugLockup();

					//Perform a test remote call now to detect any connectivity issues
					m_RemoteServer.Test();

					// The config is null on the first pass or after ClearConnection, and queued
					// kill and task-list requests are replayed whenever they remain pending.
					if (m_Connected && (m_Config == null || m_QueuedKill || m_QueuedExecuteTask))
					{
						GetConfig();

						if (m_Config != null && m_QueuedKill)
						{
							if (!m_RemoteServer.KillMe(m_Config.ID))
							{
								ClearConnection();
							}
							else m_QueuedKill = false;
						}

						if (m_Config != null && m_QueuedExecuteTask)
						{
							if (!m_RemoteServer.ExecuteTaskList(m_TaskListName, m_pauseWatchdogTask))
							{
								ClearConnection();
							}
							else m_QueuedExecuteTask = false;
						}
					}

					// Registration is repeated on every pass while the config requires it and
					// pulsing is on.
					if (m_Connected && m_Config != null && m_Config.RegisterRequired && m_DoPulse) m_RemoteServer.Register(m_Config.ID);
				}
				catch (Exception)
				{
					// Marks the reset as a critical region so an abort during it is handled as
					// affecting shared state.
					Thread.BeginCriticalRegion();
					ClearConnection();
					Thread.EndCriticalRegion();
				}
				finally
				{
					// Sleeping in finally keeps a failing server from being retried in a tight
					// loop.
					Thread.Sleep(wait);
				}
			}
		}

		private void ClearConnection()
		{
			using (TimedLock lockConnection = LockConnection())
			{
				m_Connected = false;
				m_Config = null;
			}
		}

		/// <summary>
		/// Double-checked fetch under lock(this), separate from m_Lock; a failed fetch clears the
		/// connection and leaves the config null.
		/// </summary>
		private void GetConfig()
		{
			if (m_Config == null)
			{
				lock (this)
				{
					try
					{
						// Make sure in lock after not locked, config could of completed since
						if (m_Config == null)
						{
							m_Config = m_RemoteServer.GetConfig(m_ServiceName);
						}
					}
					catch (Exception)
					{
						ClearConnection();
					}
				}
			}
		}

		/// <summary>
		/// Reconnects if needed and, only when the config requires registration, asks the server to
		/// drop it; failures are logged and clear the connection.
		/// </summary>
		private void Unregister()
		{
			if (!m_Connected) InitRemote();

			if (!m_Connected) return;

			try
			{
				GetConfig();

				if (m_Config != null && m_Config.RegisterRequired)
				{
					PerformDebugLockup();

					if (!m_RemoteServer.Unregister(m_Config.ID))
					{
						ClearConnection();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, new Token(GetType().Name),
						"{0} while attempting to unregister from WatchDog server: {1}",
						ex.GetType().Name, ex.Message);
				ClearConnection();
			}
		}

		#endregion
	}
}
