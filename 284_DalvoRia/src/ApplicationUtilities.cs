using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Diagnostics;
using System.Threading;
using System.Net;
using System.IO;
using System.Data.SqlClient;
using System.Web.Security;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.BAL.Settings;

/// <summary>
/// This class holds things like the database connection string,
/// server IP address, and local IP address.
/// It also connects and disconnects the web server to/from the CCS.
/// Another thing to do is log all error, warning, and event messages to the log file.
/// </summary>
public static class ApplicationUtilities
{
    /// <summary>
    /// Sets up the logger by creating a log file and then providing it
    /// the level at which logging should be done for messages.
    /// </summary>
    /// <param name="loggingLevel">
    /// The level at which logging should be done: no logging, only errors,
    /// errors and warnings, or errors, warnings, and events.
    /// </param>
    public static void ConfigureLogging(Level loggingLevel)
    {
        // The directory is created on first use so the TextLogger below never fails for a missing
        // folder.
        string strLogDir = jaltaRen.BAL.Settings.Common.LogsDir;

        if (!Directory.Exists(strLogDir))
        {
            Directory.CreateDirectory(strLogDir);
        }

        string strLogPath = strLogDir;
        // The file name is appended with exactly one backslash whether or not the configured
        // directory already ends in one.
        if (strLogPath.EndsWith(@"\"))
        {
            strLogPath += @"CCSEmployeePortalLog.txt";
        }
        else
        {
            strLogPath += @"\CCSEmployeePortalLog.txt";
        }

        try
        {
            // The logger rolls its file at 10,000,000 bytes and keeps 2 files, so disk use stays
            // near 20 MB for this log.
            TextLogger logger = new TextLogger(strLogPath, 10000000, 2);
            logger.UseFlatFileFormat = true;

            Logger.Detailed.LoggingLevel = loggingLevel;
            Logger.Detailed.AddLoggerMedium(logger);
        }
        catch
        {
            // Any failure here is replaced by a plain exception, so the original cause is not
            // carried to the caller.
            throw new Exception("Logger failed to initialize.");
        }
    }

    /// <summary>
    /// Gets and saves information and gets the local IP address of
    /// the web server while also starting the main fuctions of this class
    /// on different threads.
    /// </summary>
    public static void InitializeConnections()
    {
        string localIP = null;
        string hostName = Dns.GetHostName();
        IPAddress[] hostAddresses = Dns.GetHostAddresses(hostName);
        foreach (IPAddress ip in hostAddresses)
        {
            // Only a 4-byte address is accepted, so the first IPv4 address wins; if the host has
            // none, m_localIP stays null.
            if (ip.GetAddressBytes().Length == 4)
            {
                localIP = ip.ToString();
                break;
            }
        }
        m_localIP = localIP;

        //Start retrieving the settings from Enterprise Services.
        Thread getRegistrySettingsThread = new Thread(new ThreadStart(getConnectionStringFromEnterpriseServices));
        // As a background thread it does not keep the process alive when the application shuts
        // down.
        getRegistrySettingsThread.IsBackground = true;
        getRegistrySettingsThread.Start();

        //Connect to the CCS for web messages on the main thread.
        connectToCCSServer();
    }

    /// <summary>
    /// Logs out of the enterprise server and disconnects from the CCS Server.
    /// </summary>
    public static void CleanUp()
    {
        // Logs out of Enterprise Services before the CCS connection is dropped.
        Authentication.Instance.Logout();
        disconnectFromCCSServer();
    }
    
    /// <summary>
    /// The database connection string is a read-only property.
    /// </summary>
    public static string DBConnectionString
    {
        get
        {
            // Null until the background Enterprise Services login has succeeded.
            return m_dbConnectionString;
        }
    }

    /// <summary>
    /// The application state is a write-only property.
    /// </summary>
    public static HttpApplicationState Application
    {
        // Must be set before InitializeConnections, because the background login writes the
        // connection string into this state.
        set
        {
            m_application = value;
        }
    }

    /// <summary>
    /// Writes error messages to the log file.
    /// </summary>
    /// <param name="message">The error message to log.</param>
    /// <param name="stacktrace">The stacktrace for the message to log.</param>
    public static void LogError(String message, String stacktrace)
    {
        Logger.Log(Level.Error, "CCSEmployeePortal", message, stacktrace);
    }

    /// <summary>
    /// Writes warning messages to the log file.
    /// </summary>
    /// <param name="message">The warning message to log.</param>
    public static void LogWarning(String message)
    {
        Logger.Log(Level.Warning, "CCSEmployeePortal", message);
    }

    /// <summary>
    /// Writes event messages to the log file.
    /// </summary>
    /// <param name="message">The events message to log.</param>
    public static void LogEvent(String message)
    {
        Logger.Log(Level.Event, "CCSEmployeePortal", message);
    }

    /// <summary>
    /// Queries the database to determine if the employee assigned to an agent is
    /// allowed to access the ccs. Only employees who are scheduled may access this portal.
    /// </summary>
    /// <param name="employeeIDString">The employee key converted to a string.</param>
    /// <returns>True if the employee can access the portal.</returns>
    public static bool IsEmployeeCCSEnabled(string employeeIDString)
    {
        using (SqlConnection cnn = new SqlConnection(m_dbConnectionString))
        {
            cnn.Open();

            string sqlStatement;
            
            sqlStatement = "SELECT [IsScheduled] FROM [ZENVAFENData].[dbo].[tblConfig_Employee] WHERE PKey = @EmployeeID";

            using (SqlCommand cmd = new SqlCommand(sqlStatement, cnn))
            {
                cmd.Parameters.Add(new SqlParameter("@EmployeeID", employeeIDString));

                // ExecuteScalar returns null when no row matches; a DBNull value in IsScheduled
                // is treated the same way.
                object result = cmd.ExecuteScalar();
                bool? isScheduled = (result == DBNull.Value) ? null : (bool?)result;
                if (isScheduled == null)
                    return false; //no records found
                else
                    return (bool)isScheduled;
            }
        }
    }

    /// <summary>
    /// Sends a message to the CCS server about a login, logout, status change,
    /// or message to everybody.
    /// </summary>
    /// <param name="message">The message to the server.</param>
    public static void SendCCSServerMessage(EmployeePortalMessage message)
    {
        // Messages are dropped silently while the messenger is disconnected.
        if (m_remoteMessenger.IsConnected == true)
        {
            m_remoteMessenger.SendMessageFromEmployeePortal(message);
        }
    }

    /// <summary>
    /// Returns the DateTime of the time at the Enterprise server.
    /// The time should be local to how it's configured on the Enterprise server.
    /// If the enterprise server is not available, the web servers time is returned.
    /// </summary>
    public static DateTime GetServerCurrentDateTime()
    {
        // Falls back to the web server clock, so callers can get a different time zone or a skewed
        // time when the CCS link is down.
        if (m_remoteMessenger.IsConnected)
        {
            return m_remoteMessenger.GetServerCurrentDateTime();
        }
        else
        {
            return DateTime.Now;
        }
    }

    /// <summary>
    /// Returns the Date of the time at the Enterprise server.
    /// The time should be local to how it's configured on the Enterprise server.
    /// If the enterprise server is not available, the web servers time is returned.
    /// </summary>
    public static DateTime GetServerCurrentDate()
    {
        if (m_remoteMessenger.IsConnected)
        {
            DateTime now = m_remoteMessenger.GetServerCurrentDateTime();
            return now.Date;
        }
        else
        {
            return DateTime.Now.Date;
        }
    }

    /// <summary>
    /// False until the background Enterprise Services login succeeds, so early requests read the
    /// portal as unlicensed.
    /// </summary>
    static public bool IsLicensedForEmployeePortal
    {
        get
        {
            return m_isLicensedForEmployeePortal;
        }
    }

    /// <summary>
    /// Connects to the CCS server.
    /// </summary>
    static private void connectToCCSServer()
    {
        // A previous messenger is disconnected first so a reconnect never leaves two live
        // connections.
        if (m_remoteMessenger != null)
        {
            //disconnect from the last time if necessary
            m_remoteMessenger.DisconnectFromCCSServer();
        }

        ClientRemoteMessenger newMessenger = new ClientRemoteMessenger();
        // Connects with this server's local IPv4 address on port 42440.
        newMessenger.ConnectToCCSServer(ClientType.EmployeePortal, m_localIP, 42440, m_localIP);
        newMessenger.TestConnectionIntermittently();
        // The field is replaced only after the connect call returns, so a throwing connect leaves
        // the old messenger in place.
        m_remoteMessenger = newMessenger;
    }

    /// <summary>
    /// Disconnects from the CCS Server.
    /// </summary>
    static private void disconnectFromCCSServer()
    {
        if (m_remoteMessenger != null)
        {
            m_remoteMessenger.DisconnectFromCCSServer();
        }
    }

    /// <summary>
    /// Retrieves the database connection string from Enterprise Services.
    /// </summary>
    private static void getConnectionStringFromEnterpriseServices()
    {
        LoginStatus vLoginStatus = LoginStatus.FailedUnknown;

        //Try until authentication succeeds
        while (vLoginStatus != LoginStatus.Success)
        {
            // The one-second wait comes before each attempt, so even the first login is delayed by
            // a second.
            System.Threading.Thread.Sleep(1000);

            vLoginStatus = Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);

            if (vLoginStatus == LoginStatus.Success)
            {
                m_dbConnectionString = Authentication.Instance.CurrentIdentity.DBConnectionString;
                // Writing to m_application throws if the Application property was never set.
                m_application["connectionString"] = m_dbConnectionString;
                m_serverIP = Authentication.Instance.ServerIPAddress;
                m_isLicensedForEmployeePortal = Authentication.Instance.CurrentIdentity.LicenseInfo.IsLicensedForEmployeePortal;
                ApplicationUtilities.LogEvent("Logged into Enterprise Services.");
            }
            else
            {
                // The loop never ends while login keeps failing, so this error is logged about
                // once a second.
                ApplicationUtilities.LogError(string.Format("Authentication.Instance.LoginProcess() failed with return value {0}. Unable to get SQL connection string.", vLoginStatus.ToString()), Environment.StackTrace);
            }
        }
    }

    static private ClientRemoteMessenger m_remoteMessenger = null;
    static private string m_dbConnectionString = null;
    static private string m_localIP = null;
    static private string m_serverIP = null;
    static private HttpApplicationState m_application = null;
    static private bool m_isLicensedForEmployeePortal = false;
}
