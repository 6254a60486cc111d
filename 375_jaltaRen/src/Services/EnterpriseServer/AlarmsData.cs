using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace jaltaRen.Services.EnterpriseServer
{
    using System.Text;

    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.RTStream;

    /// <summary>
    /// Holds alarm state as uint bit flags; each change raises a dirty count that real-time
    /// consumers compare to decide whether to resend.
    /// </summary>
    public class AlarmsData : IAlarmData, IData
    {
        /// <summary>
        /// Shared by all instances and filled once in the static constructor; alarms not listed
        /// here fall back to their enum name in ToAlarmString.
        /// </summary>
        public static Dictionary<AlarmTypes, string> AlarmDescriptions { get; private set; }

        static AlarmsData()
        {
            AlarmDescriptions = new Dictionary<AlarmTypes, string>();
            AlarmDescriptions.Add(AlarmTypes.ACDDataTimeout, "The ACD connection for this media server has timed out; the Collector service is reporting that it has not received ACD data for a preconfigured time interval.");
            AlarmDescriptions.Add(AlarmTypes.ACDLinkDown, "The ACD connection for this media server is disconnected.");
            AlarmDescriptions.Add(AlarmTypes.ZENVAFENInstallDriveUsage, "The drive where the ZENVAFEN Software is installed is reaching maximum capacity.");
            AlarmDescriptions.Add(AlarmTypes.ExchangeLinkDown, "The connection to the MCC Exchange Router is disconnected.");
            AlarmDescriptions.Add(AlarmTypes.MiTAILinkDown, "The MiTAI connection for this media server is not connected.");
            AlarmDescriptions.Add(AlarmTypes.NodeOffline, "The Collector Service configured to manage data streams for this media server is disconnected from the Enterprise Server.");
            AlarmDescriptions.Add(AlarmTypes.NoRemainingACDLicenses, "The number of logged in ACD agents has reached its licensed limit; no additional ACD agent logins are possible until currently logged in agents logout or the number of licenses is increased.");
            AlarmDescriptions.Add(AlarmTypes.OSInstallDriveUsage, "The drive where the operating system is installed is reaching maximum capacity.");
            AlarmDescriptions.Add(AlarmTypes.SMDRDataTimeout, "The SMDR connection for this media server has timed out; the Collector is reporting that it has not received SMDR data for a preconfigured time interval.");
            AlarmDescriptions.Add(AlarmTypes.SMDRLinkDown, "The SMDR connection for this media server is disconnected.");
            AlarmDescriptions.Add(AlarmTypes.SQLDatabaseSize, "You are running SQL Express and you are reaching maximum capacity. It is recommended that you upgrade to SQL Standard or Enterprise or purge data in your database.");
            AlarmDescriptions.Add(AlarmTypes.SQLError, "Cannot connect to SQL Server; please ensure that SQL Server is running and that your connection string is correct.");
            AlarmDescriptions.Add(AlarmTypes.SQLInstallDriveUsage, "The drive where the SQL database is installed is reaching maximum capacity.");
        }

        /// <summary>
        /// Stores our window into the 'Dirty' count state; determines when we have to re-send the EvntRTAlarmData
        /// </summary>
        protected long m_rtDirtyCount = -1;

        /// <summary>
        /// Alarm bit flags
        /// </summary>
        protected uint m_flags;

        /// <summary>
        /// Used to mark state of this data item for updates to DataAccessLayer
        /// </summary>
        protected bool m_bIsDirty;

        /// <summary>
        /// Used for thread safe callers
        /// </summary>
        protected object m_syncRoot;

        /// <summary>
        /// A new instance starts dirty, so its first state is always published even when flags is
        /// zero.
        /// </summary>
        public AlarmsData(uint flags)
        {
            m_syncRoot = new object();
            m_flags = flags;
            // Moves rtDirtyCount from -1 to 0.
            Dirty = true;
        }

        /// <summary>
        /// Generic Ctor; fabulous for deserialization
        /// </summary>
        public AlarmsData()
            : this(0)
        {
        }

        #region IAlarmdata Implementation

        public uint AlarmFlags
        {
            get { return m_flags; }
        }

        #endregion IAlarmData Implementation

        #region IData Implementation
        /// <summary>
        /// Implementation of the IData interface member as part of IData.Type
        /// </summary>
        /// <value>
        /// DataTypes.Alarm Type
        /// </value>
        public DataTypes Type
        {
            get { return DataTypes.Alarm; }
        }

        /// <summary>
        /// True when item has changed
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public bool Dirty
        {
            set
            {
                m_bIsDirty = value;
                // Only setting true counts; setting false clears the flag but leaves the count as
                // it is, so consumers still see every past change.
                if (m_bIsDirty)
                {
                    //Increment our dirty count
                    if (long.MaxValue == rtDirtyCount)
                    {
                        //wrap our dirty count
                        m_rtDirtyCount = -1;
                    }
                    System.Threading.Interlocked.Increment(ref m_rtDirtyCount);
                }
            }
            get
            {
                return m_bIsDirty;
            }
        }

        /// <summary>
        /// True when data item is valid
        /// </summary>
        /// <value>
        /// <c>true</c> if valid; otherwise, <c>false</c>.
        /// </value>
        public bool Valid
        {
            set {}
            get { return true; }
        }

        /// <summary>
        /// (Real-Time) Determines the count of times this particular item has been dirty.
        /// </summary>
        /// <value>
        /// The rt dirty count.
        /// </value>
        public long rtDirtyCount
        {
            get { return m_rtDirtyCount; }
        }

        /// <summary>
        /// Does nothing for this container
        /// </summary>
        /// <returns>Always <c>false</c></returns>
        public bool Flush()
        {
            return false;
        }
        #endregion IData Implementation

        #region Public bit methods
        /// <summary>
        /// Sets the alarm via AlarmTypes bit
        /// </summary>
        /// <param name="alarm">to be SET</param>
        public void Set(AlarmTypes alarm)
        {
            // Re-entering the same lock in the uint overload is allowed because Monitor locks are
            // re-entrant on one thread.
            lock (m_syncRoot)
                Set((uint)alarm);
        }
        /// <summary>
        /// Sets the alarm via uint bit mask
        /// </summary>
        /// <param name="alarm">to be SET</param>
        public void Set(uint alarm)
        {
            lock (m_syncRoot)
            {
                // Marks dirty even when the bit was already set, so repeating Set still raises the
                // count.
                m_flags |= alarm;
                Dirty = true;
            }
        }

        /// <summary>
        /// Clears the alarm via AlarmTypes bit
        /// </summary>
        /// <param name="alarm">to be CLEARED</param>
        public void Clear(AlarmTypes alarm)
        {
            lock (m_syncRoot)
                Clear((uint)alarm);
        }
        /// <summary>
        /// Clears the alarm via uint bit mask
        /// </summary>
        /// <param name="alarm">to be CLEARED</param>
        public void Clear(uint alarm)
        {
            lock (m_syncRoot)
            {
                // Clearing a bit that was not set still marks the item dirty.
                m_flags &= ~alarm;
                Dirty = true;
            }
        }

        /// <summary>
        /// Determines whether specified alarm is SET
        /// </summary>
        /// <param name="alarm"></param>
        /// <returns><c>true</c> if the specified type is SET; otherwise, <c>false</c></returns>
        public bool IsSet(AlarmTypes alarm)
        {
            lock (m_syncRoot)
                return IsSet((uint)alarm);
        }

        /// <summary>
        /// Determines whether any bit of the specified alarm is SET
        /// </summary>
        /// <param name="alarm">
        /// The alarm.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified type is SET; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSet(UInt32 alarm)
        {
            // True if any bit in the mask is set; for a mask of 0x3 with only 0x1 set this returns
            // true.
            lock (m_syncRoot)
                return ((m_flags & alarm) != 0);
        }

        /// <summary>
        /// Resets the alarm flags; set's all alarms to not triggered(false,cleared,OK)
        /// </summary>
        public void Reset()
        {
            lock (m_syncRoot)
            {
                // Reset marks dirty only when something actually changed, unlike Set and Clear.
                if (m_flags != 0)
                {
                    m_flags = 0;
                    Dirty = true;
                }
            }
        }
        #endregion Public bit methods

        #region Overrides
        public override string ToString()
        {
            // ToString and CreateAlarmArray read m_flags without taking m_syncRoot.
            if (m_flags == 0)
            {
                return "Alarms Clear";
            }
            StringBuilder sb = new StringBuilder("Alarms:").AppendLine();

            // The cast to uint[] gives values only if AlarmTypes has uint as its underlying type;
            // otherwise as gives null.
            uint[] values = Enum.GetValues(typeof(AlarmTypes)) as uint[];
            foreach (var value in values)
            {
                // A value is listed only when all its bits are set, so a combined enum member
                // shows only when every part of it is active.
                if (value != 0 && ((m_flags & value) == value))
                {
                    sb.AppendLine(ToAlarmString((AlarmTypes)value));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// A custom approach to Enum.ToString() that create a nicely formatted string array, ready for use with aggregated Alarms.
        /// </summary>
        /// <returns></returns>
        public string[] CreateAlarmArray()
        {
            // Callers get null, not an empty array, when no alarms are set.
            if (m_flags == 0)
            {
                return null;
            }

            var alarms = new List<string>();
            uint[] values = Enum.GetValues(typeof(AlarmTypes)) as uint[];
            foreach (var value in values)
            {
                if (value != 0 && ((m_flags & value) == value))
                {
                    alarms.Add(string.Format("{0}: {1}", (AlarmTypes)value, ToAlarmString((AlarmTypes)value)));
                }
            }
            return alarms.ToArray();
        }

        public string ToAlarmString(AlarmTypes alarm)
        {
            if (AlarmDescriptions.ContainsKey(alarm))
            {
                return AlarmDescriptions[alarm];
            }
            return alarm.ToString();
        }




        #endregion Overrides
    }
}
