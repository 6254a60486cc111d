using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Realtime;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.BAL.DataAnalysis.ConcurrentAgents
{
	/// <summary>
	/// Holds the agent counts currently logged in, the maximums, the currently blocked agents,
	/// a dictionary of the subset of blocked agents that are getting alarmed, and other relevant
	/// properties.
	/// Implementes the interface: <see cref="IData"/>
	/// </summary>
	public class ConcurrentAgentsData : BaseStateData, IData
	{
		#region Data Members

		protected bool m_IsDirty;
		protected Int32 m_activeVoiceAgentLogins;
		protected Int32 m_maxVoiceAgentLogins;
		protected Int32 m_activeMultimediaAgentLogins;
		protected Int32 m_maxMultimediaAgentLogins;
		protected string m_blockedVoiceAgents;
		protected string m_blockedMultimediaAgents;
		protected int m_blockedEmployeeCount;
		protected ConcurrentDictionary<string, BlockedLogin> m_blockedLoginsDictionary;
		protected string m_lastAlarmUpdate;
		protected Boolean m_IsInitialized;
		protected TimeSpan m_blockedLoginAlarmTime;

		#endregion

		#region Properties

		public Int32 ActiveVoiceAgentLogins
		{
			get { return m_activeVoiceAgentLogins; }
			set
			{
				m_activeVoiceAgentLogins = value;
				Dirty = true;
			}
		}

		public Int32 MaximumVoiceAgentLogins
		{
			get { return m_maxVoiceAgentLogins; }
			set
			{
				// Unlike the active counts, changing a maximum does not mark the data dirty.
				m_maxVoiceAgentLogins = value;
			}
		}

		public Int32 ActiveMultimediaAgentLogins
		{
			get { return m_activeMultimediaAgentLogins; }
			set
			{
				m_activeMultimediaAgentLogins = value;
				Dirty = true;
			}
		}

		public Int32 MaximumMultimediaAgentLogins
		{
			get { return m_maxMultimediaAgentLogins; }
			set { m_maxMultimediaAgentLogins = value; }
		}

		public string BlockedVoiceAgents
		{
			get { return m_blockedVoiceAgents; }
			private set { m_blockedVoiceAgents = value; }
		}

		public string BlockedMultimediaAgents
		{
			get { return m_blockedMultimediaAgents; }
			private set { m_blockedMultimediaAgents = value; }
		}

		public int BlockedEmployeeCount
		{
			get { return m_blockedEmployeeCount; }
			private set { m_blockedEmployeeCount = value; }
		}

		/// <summary>
		/// False whenever the maximum is zero or below, and when active equals maximum.
		/// </summary>
		public Boolean IsVoiceLicenseAvailable
		{
			get { return this.ActiveVoiceAgentLogins < this.MaximumVoiceAgentLogins; }
		}
		public Boolean IsMultimediaLicenseAvailable
		{
			get { return this.ActiveMultimediaAgentLogins < this.MaximumMultimediaAgentLogins; }
		}

		/// <summary>
		/// If there are any blocked voice agents, then it means there's an alarm happening for one or more.
		/// </summary>
		public Boolean InVoiceAlarmState
		{
			get { return !string.IsNullOrEmpty(BlockedVoiceAgents); }
		}

		/// <summary>
		/// If there are any blocked multimedia agents, then it means there's an alarm happening for one or more.
		/// </summary>
		public Boolean InMultimediaAlarmState
		{
			get { return !string.IsNullOrEmpty(BlockedMultimediaAgents); }
		}

		public Boolean IsInitialized
		{
			get { return m_IsInitialized; }
			set
			{
				m_IsInitialized = value;
				if (value)
				{
					Logger.Log(Level.Info, new Token(typeof(ConcurrentAgentsData)), "ConcurrentAgentsData has been initialized. Using [BlockedLoginAlarmTime] setting with value [{0}].", BlockedLoginAlarmTime);

					// Clearing every blocked-login alarm on initialisation drops any alarms still
					// standing from before, since the dictionary starts empty.
					this.ClearAlarms();
				}
			}
		}

		public TimeSpan BlockedLoginAlarmTime
		{
			get { return this.m_blockedLoginAlarmTime; }
			private set { this.m_blockedLoginAlarmTime = value; }
		}

		/// <summary>
		/// Used to trigger alarm refresh when an agent stops being blocked, but others are still blocking
		/// </summary>
		public string LastAlarmUpdate
		{
			get { return this.m_lastAlarmUpdate; }
			private set { this.m_lastAlarmUpdate = value; }
		}

		/// <summary>
		/// Keeps track of all blocked logins, voice and multimedia. The key contains the type, the agent/user id,
		///  and the employee id so that live stats can be published from the stat emp level.
		/// </summary>
		public ConcurrentDictionary<string, BlockedLogin> BlockedLoginsDictionary
		{
			get { return this.m_blockedLoginsDictionary; }
			private set { this.m_blockedLoginsDictionary = value; }
		}

		/// <summary>
		/// Setting true bumps rtDirtyCount so readers can spot a change by comparing counts;
		/// setting false leaves the count alone.
		/// </summary>
		public bool Dirty
		{
			get { return this.m_IsDirty; }
			set
			{
				this.m_IsDirty = value;
				if (value)
				{
					// Wraps the counter back to -1 before incrementing, so after Int64.MaxValue
					// the next value is 0 rather than an overflow.
					if (Int64.MaxValue == this.rtDirtyCount)
					{
						this.m_rtDirtyCount = -1;
					}
					Interlocked.Increment(ref this.m_rtDirtyCount);
				}
			}
		}

		protected Int64 m_rtDirtyCount = -1;
		public Int64 rtDirtyCount
		{
			get { return this.m_rtDirtyCount; }
		}

		public DataTypes Type
		{
			get { return DataTypes.ConcurrentAgentsDataType; }
		}

		#endregion

		public ConcurrentAgentsData()
			: base(Guid.Empty, StateDataType.ConcurrentAgentsDataType)
		{
			BlockedVoiceAgents = "";
			BlockedMultimediaAgents = "";
			BlockedLoginsDictionary = new ConcurrentDictionary<string, BlockedLogin>();
			LastAlarmUpdate = "";

			// If the setting cannot be read, a five-minute alarm time is used instead.
			try
			{
				BlockedLoginAlarmTime = Properties.Settings.Default.BlockedLoginAlarmTime;
			}
			catch (Exception)
			{
				BlockedLoginAlarmTime = TimeSpan.FromMinutes(5);
				Logger.Log(Level.Error, new Token(typeof(ConcurrentAgentsData)), "Error setting default property [BlockedLoginAlarmTime]. Using default value [{0}]", BlockedLoginAlarmTime);
			}
		}

		/// <summary>
		/// Adds or updates a login's type and it's timestamp.
		/// </summary>
		/// <param name="bLogin">Voice login or multimedia login</param>
		public void AddBlockedLoginToDictionary(BlockedLogin bLogin)
		{
			if (bLogin != null)
			{
				try
				{
					BlockedLogin existingLogin;

					// If it already exists, update it in the dictionary with its new DateAdded value.
					if (this.BlockedLoginsDictionary.TryGetValue(bLogin.Key, out existingLogin))
					{
						// TryUpdate only replaces the entry if it is still existingLogin; if
						// another thread changed it first the new DateAdded is dropped without
						// notice.
						this.BlockedLoginsDictionary.TryUpdate(bLogin.Key, bLogin, existingLogin);

						if (Logger.ShouldLog(Level.Verbose))
							Logger.Log(Level.Verbose, new Token(typeof(ConcurrentAgentsData)), "[{0}] exists in blocked logins dictionary, updating DateAdded value to [{1}].", bLogin.Key, bLogin.DateAdded);
					}
					// If it's new, insert it and post an alarm.
					else
					{
						this.BlockedLoginsDictionary.TryAdd(bLogin.Key, bLogin);
						
						if (Logger.ShouldLog(Level.Verbose))
							Logger.Log(Level.Verbose, new Token(typeof(ConcurrentAgentsData)), "Added [{0}] to blocked logins dictionary.", bLogin.Key);

						// An alarm is posted only for a key that was not yet present, so repeat
						// failures refresh DateAdded without re-alarming.
						this.PostAlarm(bLogin, true);
					}

					// The summary strings are rebuilt on both the update and the insert path.
					UpdateBlockedLogins(bLogin);
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, new Token(typeof(ConcurrentAgentsData)), "Error adding Employee to blocked logins dictionary. {0}", ex.ToString());
				}
			}
			else
			{
				Logger.Log(Level.Warning, new Token(typeof(ConcurrentAgentsData)), "BlockedLogin is empty, unable to add to dictionary.");
			}
		}

		public void RemoveBlockedLoginFromDictionary(BlockedLogin bLogin)
		{
			if (bLogin != null)
			{
				try
				{
					// If TryRemove ends up returning false, it's because the agent key doesn't exist in the dictionary.
					if(this.BlockedLoginsDictionary.TryRemove(bLogin.Key, out bLogin))
					{
						if (Logger.ShouldLog(Level.Verbose))
							Logger.Log(Level.Verbose, new Token(typeof(ConcurrentAgentsData)), "Removed [{0}] from blocked logins dictionary.", bLogin.Key);

						// The summary strings are rebuilt before the alarm is cleared, so
						// LastAlarmUpdate already reflects the removal.
						UpdateBlockedLogins(bLogin);

						this.PostAlarm(bLogin, false);
					}
				}
				catch(Exception ex)
				{
					Logger.Log(Level.Error, new Token(typeof(ConcurrentAgentsData)), "Error removing Employee from blocked logins dictionary. {0}", ex.ToString());
				}
			}
			else
			{
				Logger.Log(Level.Warning, new Token(typeof(ConcurrentAgentsData)), "BlockedLogin is empty, unable to add to dictionary.");
			}
		}

		public bool Flush()
		{
			return false;
		}

		/// <summary>
		/// This update a string of agent ids that can be read as one item via dashboard. Each
		/// string is mirrored in the BlockedLoginsDictionary.
		/// </summary>
		private void UpdateBlockedLogins(BlockedLogin bLogin)
		{
			if (bLogin != null)
			{
				try
				{
					// Only the summary string of the changed login's type is rebuilt; the other
					// type's string is left as it was.
					var isVoice = bLogin is VoiceLogin;
					var agents = new List<String>();
					var employees = new List<String>();

					if (isVoice)
					{
						// Employees are collected from every entry of both types, so
						// BlockedEmployeeCount counts an employee blocked on voice and multimedia
						// once.
						foreach (var login in BlockedLoginsDictionary.Values)
						{
							employees.Add(login.EmployeeId);

							if (login is VoiceLogin)
								agents.Add(login.AgentId);
						}

						BlockedVoiceAgents = string.Join(", ", agents);
					}
					else
					{
						foreach (var login in BlockedLoginsDictionary.Values)
						{
							employees.Add(login.EmployeeId);

							if (login is MultimediaLogin)
								agents.Add(login.AgentId);
						}

						BlockedMultimediaAgents = string.Join(", ", agents);
					}

					// Example: keys "voice:E1:7001", "voice:E1:7002" and "multimedia:E1" give a
					// count of 1.
					BlockedEmployeeCount = new HashSet<String>(employees).Count;

					if (Logger.ShouldLog(Level.Verbose))
						Logger.Log(Level.Verbose, new Token(typeof(ConcurrentAgentsData)), "Updated comma-separated blocked {0} agents to: [{1}] Total unique employees: [{2}]", bLogin.Type, isVoice ? BlockedVoiceAgents : BlockedMultimediaAgents, BlockedEmployeeCount);

					// Empty once no type has blocked agents; otherwise a fresh timestamp, so a
					// removal that leaves others blocked still changes the value and refreshes the
					// alarm.
					LastAlarmUpdate = !InVoiceAlarmState && !InMultimediaAlarmState ? "" : DateTime.Now.ToString();

					this.Dirty = true;
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, new Token(typeof(ConcurrentAgentsData)), "Error updating blocked agents. {0}", ex.ToString());
				}
			}
			else
			{
				Logger.Log(Level.Warning, new Token(typeof(ConcurrentAgentsData)), "Unable to update blocked agents because the object is empty.");
			}
		}

		/// <summary>
		/// Sets or clears the alarm for the specific BlockedLogin object.
		/// </summary>
		private void PostAlarm(BlockedLogin bLogin, Boolean alerting)
		{
			if (bLogin != null)
			{
				// Additional details are sent only when setting an alarm; clearing sends an empty
				// string.
				AsyncAlarmClient.PostGeneralAlarm(bLogin.AlarmIdentifier(), bLogin.AlarmClassifier(), alerting,
					alerting ? bLogin.AdditionalDetails() : string.Empty);

				Logger.Log(alerting ? Level.Warning : Level.Info, new Token(typeof(ConcurrentAgentsData)), "{0} Alarm: [{1}] Classifier: [{2}]",  alerting ? "Set" : "Clear", bLogin.AlarmName(), bLogin.AlarmClassifier());
			}
			else
			{
				Logger.Log(Level.Warning, new Token(typeof(ConcurrentAgentsData)), "Unable to post alarm because the BlockedLogin is empty.");
			}
		}

		/// <summary>
		/// Sends a list of all blocked login alarm identifiers to be cleared.
		/// </summary>
		private void ClearAlarms()
		{
			var alarmsToClear = new List<Guid>();

			alarmsToClear.Add(AlarmIdentifiers.BlockedVoiceLogin);
			alarmsToClear.Add(AlarmIdentifiers.BlockedMultimediaLogin);

			Logger.Log(Level.Info, new Token(typeof(ConcurrentAgentsData)), "Clearing All [Blocked Voice Login] and [Blocked Multimedia Login] alarms.");

			AlarmUtil.ClearAlarms(alarmsToClear);
		}
	}
}
