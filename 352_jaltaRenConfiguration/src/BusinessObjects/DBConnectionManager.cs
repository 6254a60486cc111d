using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Reflection;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Manages the database connection and should be used to set the name of the console/user intarecting with
    /// the Configuration BO assembly.
    /// </summary>
    /// <remarks>
    /// ConfigurationBO common database connection manager.
    /// Sets the connection string for the server with the corresponding catalog name. The application stored in the sql server database is
    /// applied by the name by which this ConfigurationBO is used. Since this dll is referenced by many different applciations (TelecomReports, idbnTest),
    /// doing this is a failsafe that provides clarity on which application using the dll is making each connection.
    /// </remarks>
    public static class DBConnectionManager
    {
        /// <summary>
        /// This is resolved once per process in the static constructor and reused for every
        /// connection string.
        /// </summary>
        private static readonly string mApplicationName = String.Empty;
        /// <summary>
        /// Static constructor
        /// </summary>
        static DBConnectionManager()
        {
            // GetEntryAssembly is null when no managed entry point exists, for example in some
            // hosted processes, so the name then falls back to this assembly.
            mApplicationName = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name;
		   }

        public static string ConnectionString
        {
            get
            {
                // Built again on every read, so a change made through the setter takes effect at
                // once; the ApplicationName given by the caller is always replaced with the entry
                // assembly name.
                return new SqlConnectionStringBuilder(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()) { ApplicationName = mApplicationName }.ToString();
            }

            set
            {
                jaltaRen.DataAccess.ConnectionUtilty.SetConnectionString(value, false);
            }
        }
    }
}
