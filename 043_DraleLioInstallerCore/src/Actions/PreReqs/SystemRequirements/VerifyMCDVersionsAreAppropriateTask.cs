/*
 * Pre-install check that reads platform versions from the existing data database and warns when
 * any active node's version is below the configured minimum. Uninstall mode skips the check, and a
 * missing connection string, unreachable server, absent database or absent attributes table all
 * let it pass with no message. A version below the minimum produces a Warning; an exception,
 * including an unparsable version, produces an Error.
 */
using System;
using System.Data.SqlClient;
using DraleLio.Installer.Core.Utilities.SQL;
using jaltaRen.BAL.Settings;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using DraleLio.Installer.Core.Data;
using Settings = jaltaRen.BAL.Settings;

namespace DraleLio.Installer.Core.Actions.PreReqs.SystemRequirements
{
    public class VerifyMCDVersionsAreAppropriateTask : BaseActionTask
    {
        #region Member Variables
        /// <summary>
        /// Joined with the attributes table on attr.FKNode = node.Pkey so each version row can be
        /// filtered by its node's IsHistorical flag.
        /// </summary>
        private const string mNodesTableName  = "tblEnterpriseConfig_Node";
        private const string mICP3300AttributesTableName = "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI";
        private readonly ISqlUtility mSqlUtility;
        #endregion

        public VerifyMCDVersionsAreAppropriateTask(ISqlUtility sqlUtility)
        {
            mSqlUtility = sqlUtility;
        }

        public VerifyMCDVersionsAreAppropriateTask()
            : this(new SqlUtility())
        {
        }

        public override void Process()
        {
            // Returns before ClearErrorDetail, so error detail from an earlier run is left as it
            // was.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                return;
            }

            ClearErrorDetail();

            // Set only in the catch, so a too-low version alone is reported as Warning while a
            // failure of the check itself is Error.
            var isCritical = false;
            try
            {
                string connString = Settings.Server.ConnectionString;

                // With no connection string, no reachable server or no ZENVAFEN data database, the
                // check passes silently; there is nothing to compare against yet.
                if (!string.IsNullOrEmpty(connString) && 
                    ConnectionUtilty.IsConnectionValid(connString) &&
                    ConnectionUtilty.DoesDBExist(Properties.Resources.ZENVAFENDataDatabaseName, connString))
                {
                    using (var conn = new SqlConnection(connString))
                    {
                        conn.Open();

                        if (mSqlUtility.DoesTableExist(conn, mICP3300AttributesTableName))
                        {
                            var cmd = new SqlCommand(
                                string.Format(
                                    "SELECT attr.PbxVersion, node.IsHistorical FROM {0} attr INNER JOIN {1} node ON attr.FKNode = node.Pkey",
                                    mICP3300AttributesTableName, mNodesTableName),
                                conn);
                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // A NULL IsHistorical cannot be cast to bool and throws, which
                                    // lands in the catch as a critical error.
                                    var isHistorical = (bool)(reader["IsHistorical"]);
                                    var pbxVersion = reader["PbxVersion"];

                                    // A NULL version reads as DBNull, which "as string" turns into
                                    // null, so that row is skipped along with empty versions and
                                    // historical nodes.
                                    if (!isHistorical && !string.IsNullOrEmpty(pbxVersion as string))
                                    {
                                        string minimumMCDVersion = Properties.Settings.Default.MinimumMCDVersion;

                                        // System.Version compares component by component as
                                        // numbers: "12.0.3" is below "12.0.10", which plain string
                                        // comparison would get wrong. A value like "12.0 SP1"
                                        // makes the constructor throw and goes to the catch.
                                        if (new Version(pbxVersion.ToString()) < new Version(minimumMCDVersion))
                                        {
                                            mErrors.AppendLine(string.Format("A ICP3300 with version {0} was found. In order to continue with the installation you must have all your Elderix IP Communications Platforms higher than version {1}.", pbxVersion, minimumMCDVersion));
                                            // Stops at the first too-low node, so only one message
                                            // is added however many nodes are behind.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to parse ICP3300 PbxVersions. Exception: {0}", ex);
                mErrors.AppendLine("An error occurred while attempting to verify the version of your Elderix IP Communications Platforms. Please ensure all of your ICP3300s are higher than version 12.0.3");
                isCritical = true;
            }
            finally
            {
                ConfigureErrorDetail(isCritical ? ErrorSeverity.Error : ErrorSeverity.Warning);
            }
        }
    }
}
