using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Framework.Common.Logging.Core;

namespace jaltaRen.Framework.Common.Logging.Mediums
{
    /// <summary>
    /// An implementing class for ILogRepository that stores event information
    /// in a sql server 2000/2005 database with pre-defined sprocs and schema.
    /// </summary>
    public class DBLogger : ILoggerMedium, IDisposable
    {
        private string m_connectionString;
        private SqlConnection m_connection;
        private int m_maxNumEntries;
        private bool m_overrideOldEntries;


        /// <summary>
        /// Initializes an instance of the DBLogger class for the specified connection string
        /// with no limit on the number of entries.
        /// </summary>
        /// <param name="connectionString"></param>
        public DBLogger(string connectionString) : this(connectionString, 0, true)
        {
        }

        /// <summary>
        /// Initializes an instance of the DBLogger class for the specified connection string
        /// with maximum number of log entries allowed equal to maxEntries. This constructor
        /// assumes that old entries are deleted to make room for new ones.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="maxEntries"></param>
        public DBLogger(string connectionString, int maxEntries) : this(connectionString, maxEntries, true)
        {

        }

        /// <summary>
        /// maxEntries of 0 means unlimited. overrideOldEntries decides whether the oldest row is
        /// deleted at the cap or the new event is dropped.
        /// </summary>
        public DBLogger(string connectionString, int maxEntries, bool overrideOldEntries)
        {
            if (maxEntries < 0)
            {
                throw new ArgumentOutOfRangeException("maxEntries", (object)maxEntries,
                    "maxEntries should be 0 or greater");
            }

            // Open failures are swallowed; the logger is still built and later writes simply
            // return false.
            try
            {
                m_connection = new SqlConnection(connectionString);
                m_connection.Open();
            }
            catch
            {
            }

            m_connectionString = connectionString;
            m_maxNumEntries = maxEntries;
            m_overrideOldEntries = overrideOldEntries;
        }

        public string ConnectionString
        {
            get
            {
                return m_connectionString;
            }
        }

        /// <summary>
        /// Closes and releases the connection held by this logger.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (m_connection != null)
                {
                    m_connection.Dispose();
                }
            }
        }
        #region ILogRepository Members

        public string Name
        {
            get
            {
                return "DBLogger";
            }
        }

        public Level LogLevel
        {
            get;
            set;
        }

        public bool LogEvent(Event eventToLog)
        {
            // The count check, delete and insert share one connection, so they are serialized per
            // instance.
            lock (this)
            {
                if (m_maxNumEntries == 0)
                {
                    return logToDB(eventToLog);
                }

                // If the count fails it returns -1, which is below any positive cap, so the event
                // is logged anyway.
                int numEntries = getNumEntries();

                if (numEntries < m_maxNumEntries)
                {
                    return logToDB(eventToLog);
                }
                // Only one oldest row is deleted per write, so a table already over the cap stays
                // over it.
                if (m_overrideOldEntries)
                {
                    deleteOldest();
                    return logToDB(eventToLog);
                }

                return false;
            }

        }

        public Event[] GetEvents(object filter)
        {
            
            throw new NotImplementedException("This method has not yet been implemented");
        }
        public Event[] GetEvents()
        {
            throw new NotImplementedException("This method has not yet been implemented");
        }
        #endregion

        /// <summary>
        /// Logs events to the 6120log table following the schema defined in the
        /// database backup. The sproc sp_AddEvent must exist due to the schema dependancies.
        /// </summary>
        /// <param name="eventObject">Event object.</param>
        private bool logToDB(Event eventObject)
        {
            bool bSuccess = true;
            string appName = eventObject.ApplicationName;
            string eventTitle = eventObject.Header;
            string machineID = eventObject.MachineID;
            string message = eventObject.Message;
            string OSVersion = eventObject.OperatingSystem;
            string runtimeDLLVersion = eventObject.RuntimeDLLVersion;
            string stackTrace = eventObject.StackTrace;
            DateTime timeStamp = eventObject.TimeStamp;
            string userID = eventObject.UserID;
            int eventLevel = eventObject.EventLevel;

            // Stored procedure sp_AddEvent must exist with these parameter names; the sizes set
            // here bound what is sent, such as 4000 for the stack trace and 2000 for the text.
            SqlCommand cmd = new SqlCommand("sp_AddEvent", m_connection);

            cmd.CommandType = CommandType.StoredProcedure;

            // Necessary sproc parameters.
            cmd.Parameters.Add("@appName", SqlDbType.VarChar, 50).Value = appName;
            cmd.Parameters.Add("@userName", SqlDbType.VarChar, 50).Value = userID;
            cmd.Parameters.Add("@machineID", SqlDbType.VarChar, 50).Value = machineID;
            cmd.Parameters.Add("@dateTimeLabel", SqlDbType.DateTime).Value = timeStamp;
            cmd.Parameters.Add("@osVersion", SqlDbType.VarChar, 50).Value = OSVersion;
            // AddWithValue infers the SQL type from the int value.
            cmd.Parameters.AddWithValue("@eventLevel", eventLevel);
            cmd.Parameters.Add("@runtimeDLLVersion", SqlDbType.VarChar, 50).Value = runtimeDLLVersion;
            cmd.Parameters.Add("@stackTrace", SqlDbType.VarChar, 4000).Value = stackTrace;
            cmd.Parameters.Add("@eventHeader", SqlDbType.VarChar, 200).Value = eventTitle;
            cmd.Parameters.Add("@eventText", SqlDbType.VarChar, 2000).Value = message;

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        private int getNumEntries()
        {
            SqlCommand cmd = new SqlCommand("sp_GetEventCount", m_connection);

            cmd.CommandType = CommandType.StoredProcedure;

            try
            {
                // Any error, including a null or non-int result, yields -1.
                return (int)cmd.ExecuteScalar();
            }
            catch
            {
                return -1;
            }

        }

        private void deleteOldest()
        {
            SqlCommand cmd = new SqlCommand("sp_DeleteOldestEvent", m_connection);

            cmd.CommandType = CommandType.StoredProcedure;

            // Delete failures are ignored; the insert that follows still runs.
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
        }
    }
}
