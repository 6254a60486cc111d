/*
 * Declares SQL Server setup operations: creating logins and granting rights, probing tables and
 * columns, checking server and database role membership, and finding the service behind a SQL
 * instance.
 */
using System.Data.SqlClient;
using System.ServiceProcess;

using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.ServiceMonitoring;

namespace DraleLio.Installer.Core.Utilities.SQL
{
    /// <summary>
    /// Interface for SQL Server operations.
    /// </summary>
    public interface ISqlUtility
    {
        void TryCreateLoginAndGrantDbCreatorRights(string userName, string connectionString);

        /// <summary>
        /// Tries to grant the user db_owner on both ZENVAFENData and ZENVAFENStatisticalData.
        /// </summary>
        void TryGrantUserDbOwnerRightsToZENVAFENDataAndZENVAFENStatisticalData(string userName, string connectionString);

        /// <summary>
        /// Takes a SqlConnection supplied by the caller instead of a connection string, unlike the
        /// other members here.
        /// </summary>
        bool DoesTableExist(SqlConnection connection, string tableName);

        bool DoesColumnExist(SqlConnection connection, string tableName, string columnName);

        /// <summary>
        /// Takes an instance name, not a connection string, and returns a wrapped service
        /// controller.
        /// </summary>
        IServiceController GetServiceControllerFor(string sqlInstanceName);

        bool IsSqlLocal(string connectionString);

        /// <summary>
        /// A server role is checked across the whole server, so no database name is needed.
        /// </summary>
        bool DoesUserHaveServerPermissions(ServerRoles roleName, string connectionString, string userName);

        /// <summary>
        /// Database roles exist per database, so the database name must be given as well.
        /// </summary>
        bool DoesUserHaveDBPermissions(DatabaseRoles roleName, string dbname, string connectionString, string userName);
    }
}
