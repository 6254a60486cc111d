/*
 * Finds licensed extensions. A registry key under HKEY_LOCAL_MACHINE, opened through
 * RegistryKeyEx.OpenSubKey32Bit, tells whether any extensions are installed and holds the
 * connection string, and a stored procedure then lists them. ConnectionStringOverride is static
 * state shared by every caller; when it is non-empty it replaces the registry connection string.
 * GetInstalledExtensions runs the install check first and then opens the same key path again
 * itself. Any failure while querying is logged and yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices;
using System.IO;
using jaltaRen.Framework.Common;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.EnterpriseServices.Management
{
    public static class ProfessionalServicesInfo
    {
        #region Constants
        /// <summary>
        /// Key path relative to HKEY_LOCAL_MACHINE; both the install check and the extension query
        /// open it.
        /// </summary>
        private const string REGISTRY_ROOT = @"SOFTWARE\jaltaRen Software Inc\Extensions";
        #endregion

        #region Properties
        /// <summary>
        /// Empty means no override, and the registry ConnectionString value is used instead.
        /// </summary>
        private static string m_ConnStringOverride = string.Empty;

        public static string ConnectionStringOverride
        {
            get { return ProfessionalServicesInfo.m_ConnStringOverride; }
            set { ProfessionalServicesInfo.m_ConnStringOverride = value; }
        }
        
        /// <summary>
        /// True only when the key exists and holds at least one value; a missing key or a key with
        /// no values gives false.
        /// </summary>
        public static bool IsProfessionalServicesWorkInstalled 
        {
            get 
            {
                // The registry key returned here is disposed once the check completes.
                using (RegistryKey rk = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, ProfessionalServicesInfo.REGISTRY_ROOT))
                if (rk != null && rk.ValueCount > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        
        }
        #endregion


        public static List<ProfessionalServicesExtension> GetInstalledExtensions()
        {
            List<ProfessionalServicesExtension> aRet = new List<ProfessionalServicesExtension>();
            // Because this check runs first, the override is only reached when the registry key
            // exists with values. Without that key the result is an empty list even if an override
            // is set.
            if (!ProfessionalServicesInfo.IsProfessionalServicesWorkInstalled)
            {
                return aRet;
            }
            try
            {
                using (RegistryKey rk = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, ProfessionalServicesInfo.REGISTRY_ROOT))
                if ((rk != null && rk.ValueCount > 0) || !string.IsNullOrEmpty(ProfessionalServicesInfo.ConnectionStringOverride))
                {
                    // An override equal to string.Empty reads the registry value, which defaults
                    // to empty when absent. A null override is not equal to string.Empty, so it
                    // passes through as null and the next check skips the query.
                    string theConnStr = ProfessionalServicesInfo.ConnectionStringOverride == string.Empty
                        ? rk.GetValue("ConnectionString", string.Empty).ToString()
                        : ProfessionalServicesInfo.ConnectionStringOverride;
                    
                    
                    // An empty or null connection string skips the query and returns the empty
                    // list.
                    if (!string.IsNullOrEmpty(theConnStr))
                    {
                        using (SqlConnection conn = new SqlConnection(theConnStr))
                        {
                            conn.Open();
                            using (SqlCommand cmd = conn.CreateCommand())
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                // Each result row becomes one extension. Columns are read by name,
                                // so a missing column throws and ends in the catch below.
                                cmd.CommandText = "pfp_Select_ZENVAFEN_Licensed_Extensions";

                                using (SqlDataReader rdr = cmd.ExecuteReader())
                                {
                                    while (rdr.Read())
                                    {

                                        ProfessionalServicesExtension pse = new ProfessionalServicesExtension();

                                        // The key column is turned into text and parsed as a Guid;
                                        // text that is not a Guid throws FormatException.
                                        pse.ExtensionKey = new Guid(rdr["ExtensionKey"].ToString());
                                        pse.ExtensionName = rdr["ExtensionName"].ToString();
                                        pse.ExtensionDescription = rdr["ExtensionDescription"].ToString();
                                        // Path.Combine joins subdirectory and connector, e.g. Ext
                                        // and Conn.dll give Ext\Conn.dll on Windows; a rooted
                                        // connector path replaces the subdirectory.
                                        pse.ExtensionLocation = Path.Combine(rdr["ExtensionSubDirectory"].ToString(), rdr["AssemblyConnector"].ToString());
                                        // Convert.ToBoolean on a string accepts only True or
                                        // False, in any case. A bit column's ToString gives these,
                                        // while text such as 1, 0 or the empty string from DBNull
                                        // throws FormatException.
                                        pse.IsScreenPop = Convert.ToBoolean(rdr["ExtensionScreenPop"].ToString());
                                        pse.IsOutBound = Convert.ToBoolean(rdr["ExtensionOutBound"].ToString());
                                        pse.IsWorkForce = Convert.ToBoolean(rdr["ExtensionWorkForce"].ToString());
                                        aRet.Add(pse);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "ProfessionalServicesInfo - GetInstalledExtensions {0}", ex);
                // Clearing drops rows added before the failure, so callers get either all
                // extensions or none.
                aRet.Clear();
            }
            return aRet;
        }
    }
}
