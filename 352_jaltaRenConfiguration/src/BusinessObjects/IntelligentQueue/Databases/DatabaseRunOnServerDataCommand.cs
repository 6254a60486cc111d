/*
 * Runs the same database actions as DatabaseDataCommand, through the same constructor chain, with
 * its own DataPortal_Execute override marked by the ForceRunServer attribute. Query kinds go
 * through the inherited ExecuteQuery with one token refresh and retry on a '401 Unauthorized' row
 * error, while TestConnection and CheckSyntax set only Success.
 */
using Csla;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using System;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases
{
    [Serializable]
    public class DatabaseRunOnServerDataCommand : DatabaseDataCommand
    {
        public DatabaseRunOnServerDataCommand(DatabaseProvider database)
            : this(database, DBActionType.Query)
        { }

        public DatabaseRunOnServerDataCommand(DatabaseProvider database, DBActionType type)
            : this(database, type, string.Empty)
        { }

        public DatabaseRunOnServerDataCommand(DatabaseProvider database, DBActionType type, string sqlStatement)
            : this(database, type, sqlStatement, null)
        { }

        public DatabaseRunOnServerDataCommand(DatabaseProvider database, DBActionType type, string sqlStatement, object[] parameterValues)
            : base(database, type, sqlStatement, parameterValues)
        { }

        /// <summary>
        /// The body matches the base override step for step, so any change to the dispatch or the
        /// retry has to be made in both classes to keep them alike.
        /// </summary>
        [ForceRunServer]
        protected override void DataPortal_Execute()
        {
            if (m_commandTypes == DBActionType.Query || m_commandTypes == DBActionType.QueryForceText || m_commandTypes == DBActionType.Discover)
            {
                Result = ExecuteQuery();
                // As in the base class, the token refresh is followed by a single retry only.
                if ((Result != null) && (Result.Tables != null) && (Result.Tables.Count > 0) && (Result.Tables[0].Rows.Count > 0) && Result.Tables[0].Rows[0].RowError.Contains("401 Unauthorized"))
                {
                    //get a new token
                    Logger.Log(Level.Warning, "Access token has expired, let\'s get a new access token.");
                    m_database.GetAccessTokenCommand();
                    Result = ExecuteQuery();
                }
                Success = !Result.HasErrors;
            }
            else if (m_commandTypes == DBActionType.TestConnection)
            {
                Success = TestConnection();
            }
            else if (m_commandTypes == DBActionType.CheckSyntax)
            {
                Success = CheckSyntax();
            }
        }
    }
}
