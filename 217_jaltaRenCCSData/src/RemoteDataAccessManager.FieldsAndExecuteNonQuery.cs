using System;
using System.Data.SqlClient;
using System.Threading;

namespace jaltaRen.CCS.Data
{
    // The state the other pieces of RemoteDataAccessManager share (command timeout, the connection
    // test thread and its flag, the logged-in employee) and the retried command they all run.
    public static partial class RemoteDataAccessManager
    {
        private const int c_deadlockVictim = 1205;

        private static int m_commandTimeOutSeconds = 30;
        private static bool m_testConnectionIntermittently;
        private static Thread m_testConnectionThread;
        private static Guid m_loggedInEmployeeID;

        /// <summary>
        /// Runs the command, running it again while SQL Server picks it as a deadlock victim, at
        /// most <paramref name="attempts"/> times in all; any other error, or the last deadlock, is thrown.
        /// </summary>
        internal static int ExecuteNonQuery(SqlCommand command, int attempts)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    return command.ExecuteNonQuery();
                }
                catch (SqlException ex) when (ex.Number == c_deadlockVictim && attempt < attempts)
                {
                }
            }
        }
    }
}
