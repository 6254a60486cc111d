/*
 * Reads and writes machine-wide settings stored as values under HKEY_LOCAL_MACHINE, each exposed
 * as a static property with no cached state, so every get goes back to the registry or the
 * application config. Most getters open the current common key with CreateSubKey for
 * administrators, which creates the key if it is absent, while other users open it read-only and
 * get an empty string when it is missing. Every setter writes only when the caller is in the
 * Administrators role and silently swallows registry errors. SSL and EnterpriseIPAddress check
 * appSettings first, the address getter also searches older keys and copies a found value forward,
 * and EnterpriseServicesUrl combines the two.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Principal;
using System.Configuration;

using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace jaltaRen.CallControl.Toolkit.Proserv.Settings
{
    /// <summary>
    /// Every member is static and none caches a value, so a write by one setter is seen by the next
    /// get in this or any other process reading the same key.
    /// </summary>
    public class Common
    {
        #region Consts

        /// <summary>
        /// c_REGISTRY_SUBKEY_BASE followed by c_COMMON_REGISTRY_SUBKEY spells the same path as
        /// c_VERSION5_COMMON_SUBKEY, which is the key every property below reads and writes; keep
        /// them in step if either changes.
        /// </summary>
        internal const string c_REGISTRY_SUBKEY_BASE                = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\";
        internal const string c_COMMON_REGISTRY_SUBKEY              = "Common";

        internal const string c_VERSION5_COMMON_SUBKEY              = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";

        /// <summary>
        /// Read-only fallbacks, consulted in order by the EnterpriseIPAddress getter only when the
        /// current common key has no address; nothing in this class writes to them.
        /// </summary>
        internal const string c_VERSION4_COMMON_SUBKEY              = @"SOFTWARE\jaltaRen Software Inc\6110ZENVAFEN\Common";
        internal const string c_VERSION4_CLIENT_SUBKEY              = @"SOFTWARE\jaltaRen Software Inc\6110ZENVAFEN\ClientComponentPack";
        /// <summary>
        /// Under this key the address is looked up as a value named "HTTPServer", not as
        /// c_ENTERPRISEIPADDRESS.
        /// </summary>
        internal const string c_VERSION3_COMMON_SUBKEY             = @"SOFTWARE\jaltaRen Software Inc\CyberACD\Common";

        /// <summary>
        /// Value names under the common key; c_SSL and c_ENTERPRISEIPADDRESS double as the
        /// appSettings keys that are checked before the registry.
        /// </summary>
        internal const string c_ENTERPRISEIPADDRESS                 = "EnterpriseIPAddress";
        internal const string c_SSL                                 = "SSL";
        internal const string c_INSTALLLOCATION                     = "InstallDir";
        /// <summary>
        /// c_SYNCDIR and c_FLEXDIR are folder names joined onto the ReportingDir value, not
        /// registry value names.
        /// </summary>
        internal const string c_SYNCDIR                             = "SyncReports";
        internal const string c_COMPUTERNAME                        = "ComputerName";
        internal const string c_LOGSDIR                             = "LogsDir";
        internal const string c_REPORTINGDIR                        = "ReportingDir";
        internal const string c_DATADIR                             = "DataDir";
        internal const string c_BACKUPDIR                           = "BackupDir";
        internal const string c_FLEXDIR                             = "FlexReports";
        internal const string c_SOURCEDIR                           = "SourceDir";
        internal const string c_SERVERVERSION                       = "ServerVersion";
        internal const string c_SERVICEPACKLEVEL                    = "ServicePack";
        internal const string c_LANGUAGE                            = "Language";
        internal const string c_MEDIADIR                            = "MediaDir";
        internal const string c_WORKFLOWDIR                         = "WorkflowDir";
        /// <summary>
        /// Folder name that WorkflowCompiledDir joins onto WorkflowDir.
        /// </summary>
        internal const string c_COMPILED                            = "Compiled";
        internal const string c_MEDIADIRPRECANNED                   = "Pre-Packaged";
        internal const string c_MEDIADIRSYSTEM                      = "System";
        internal const string c_SPEECHDIR                           = "Speech";
        internal const string c_CUSTOMDIR                           = "Custom";

        #endregion

        /// <summary>
        /// Constructs the URL based on the IP Address and SSL settings
        /// </summary>
        public static string EnterpriseServicesUrl
        {
            get
            {
                StringBuilder url = new StringBuilder();
                url.Append("http");
                if (Common.SSL)
                {
                    url.Append("s");
                }
                url.Append("://");
                url.Append(Common.EnterpriseIPAddress);

                return url.ToString();
            }
        }
        #region Registry Settings

        /// <summary>
        /// Stored in the registry as a DWORD where any nonzero value means true; false is
        /// represented by the value being absent.
        /// </summary>
        public static bool SSL
        {
            get
            {
                bool value = false;

                try
                {
                    int sslVal = 0;

                    try
                    {
                        // An appSettings entry takes priority and short-circuits the registry: "1"
                        // or "5" gives true and "0" gives false. Text such as "yes" makes
                        // int.Parse throw, the empty catch absorbs it, and the registry is tried
                        // next.
                        if (System.Configuration.ConfigurationManager.AppSettings.HasKeys())
                        {
                            string ssl = System.Configuration.ConfigurationManager.AppSettings[c_SSL];
                            if (!string.IsNullOrEmpty(ssl))
                            {
                                sslVal = int.Parse(ssl);
                                value = Convert.ToBoolean(sslVal);
                                return value;
                            }
                        }
                    }
                    catch
                    {
                        // Key not found
                    }

                    try
                    {
                        // A missing key makes OpenSubKey return null, so the chained GetValue
                        // throws; a value stored as a non-integer type fails the cast. Both are
                        // caught and leave false. A missing value returns the default 0.
                        sslVal = (int)(Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(Common.c_SSL, (Int32)0));
                        value = Convert.ToBoolean(sslVal);
                    }
                    catch
                    {
                        // Key not found
                    }
                }
                catch
                {
                }

                return value;
            }
            set
            {
                // Writes happen only for administrators and only when the new value differs from
                // the getter's result, which may come from appSettings. So when config holds SSL,
                // assigning the config's value writes nothing even if the registry disagrees.
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);

                if (isInAdministratorRole && (value != Common.SSL))
                {
                    try
                    {
                        if (value)
                        {
                            // Stored as a DWORD 1 so that the getter's int cast succeeds.
                            Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY, RegistryKeyPermissionCheck.ReadWriteSubTree).SetValue(Common.c_SSL, 1, RegistryValueKind.DWord);
                        }
                        else
                        {
                            // Since dword 0 is treated as null in registry retrieval code, we delete this value if it should be false.

                            try
                            {
                                // DeleteValue throws when the value is already absent, for example
                                // when config alone made the getter report true; the inner catch
                                // makes that harmless.
                                Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).DeleteValue(Common.c_SSL);
                            }
                            catch
                            {
                            }
                        }

                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Resolution order is appSettings, the current common key, c_VERSION4_COMMON_SUBKEY,
        /// c_VERSION4_CLIENT_SUBKEY, then "HTTPServer" under c_VERSION3_COMMON_SUBKEY. The first
        /// nonempty string wins, and an empty string comes back if none has one.
        /// </summary>
        public static string EnterpriseIPAddress
        {
            get
            {
                string value = string.Empty;

                try
                {
                    string ip = string.Empty;
                    try
                    {
                        if (System.Configuration.ConfigurationManager.AppSettings.HasKeys())
                        {
                            ip = System.Configuration.ConfigurationManager.AppSettings[c_ENTERPRISEIPADDRESS];
                            if ((ip != null) && (ip != string.Empty))
                            {
                                value = ip;
                                return value;
                            }
                        }

                    }
                    catch
                    {
                        // Key not found
                    }

                    // Administrators go through CreateSubKey, which creates the common key if it
                    // is missing. Other users open it read-only, and the null-conditional chain
                    // turns a missing key into an empty string.
                    WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                    bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                    if (isInAdministratorRole)
                    {
                        value = (string)(Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(c_ENTERPRISEIPADDRESS, string.Empty));
                    }
                    else
                    {
                        value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY)?.GetValue(c_ENTERPRISEIPADDRESS, string.Empty) ?? string.Empty);
                    }

                    // The fallback chain runs only when the current key has no address, so once a
                    // value has been copied forward the older keys are no longer read.
                    if ((value == null) || (value == string.Empty))
                    {
                        try
                        {
                            // OpenSubKey returns null for a missing key and GetValue then throws;
                            // the empty catch leaves value unchanged so the next location is
                            // tried.
                            value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION4_COMMON_SUBKEY).GetValue(c_ENTERPRISEIPADDRESS, string.Empty));
                        }
                        catch { }

                        if ((value == null) || (value == string.Empty))
                        {
                            try
                            {
                                value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION4_CLIENT_SUBKEY).GetValue(c_ENTERPRISEIPADDRESS, string.Empty));
                            }
                            catch { }

                            if ((value == null) || (value == string.Empty))
                            {
                                try
                                {
                                    value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION3_COMMON_SUBKEY).GetValue("HTTPServer", string.Empty));
                                }
                                catch { }
                            }
                        }

                        // For administrators, a fallback hit is written into the current key
                        // through the setter and SSL is set to false, which removes a stored SSL
                        // value if the getter reported true. Non-administrators get the value for
                        // this call only and repeat the search next time.
                        if (isInAdministratorRole && (value != null) && (value != string.Empty))
                        {
                            EnterpriseIPAddress = value;
                            SSL = false;
                        }
                    }
                }
                catch
                {
                }

                // Any other exception in the lookup is swallowed by the outer catch, and whatever
                // value held at that point is returned.
                return value;
            }
            set
            {
                // Assignments by non-administrators are dropped without any error, so a caller
                // cannot tell from here whether the write happened.
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    //We are an administrator, so allow setting of the Enterprise Address		
                    try
                    {
                        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY))
                        {
                            key.SetValue(Common.c_ENTERPRISEIPADDRESS, value);
                        }
                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Unlike the SSL and address getters, this one has no try block, so a registry error or a
        /// value stored as a non-string type surfaces to the caller. A missing value reads as an
        /// empty string.
        /// </summary>
        public static string ComputerName
        {
            get
            {
                string value = string.Empty;

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY))
                    {
                        value = (string)(key.GetValue(c_COMPUTERNAME, string.Empty));
                    }
                }
                else
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY))
                    {
                        if (key != null)
                        {
                            value = (string)(key.GetValue(c_COMPUTERNAME, string.Empty));
                        }
                    }
                }

                return value;
            }
            set
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    try
                    {
                        Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).SetValue(Common.c_COMPUTERNAME, value);
                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Uses the same administrator split as ComputerName: CreateSubKey for administrators,
        /// OpenSubKey with a null check for others. Both return empty when the value is absent.
        /// </summary>
        public static string LogsDir
        {
            get
            {
                string value = string.Empty;

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    value = (string)(Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(c_LOGSDIR, string.Empty));
                }
                else
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY))
                    {
                        if (key != null)
                        {
                            value = (string)(key.GetValue(c_LOGSDIR, string.Empty));
                        }
                    }
                }

                return value;
            }
            set
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    try
                    {
                        Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).SetValue(Common.c_LOGSDIR, value);
                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }


        /// <summary>
        /// The non-administrator path uses the null-conditional form, so a missing key yields an
        /// empty string rather than an exception.
        /// </summary>
        public static string BackupDir
        {
            get
            {
                string value = string.Empty;

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    value = (string)(Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(c_BACKUPDIR, string.Empty));
                }
                else
                {
                    value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY)?.GetValue(c_BACKUPDIR, string.Empty) ?? string.Empty);
                }

                return value;
            }
            set
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    try
                    {
                        Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).SetValue(Common.c_BACKUPDIR, value);
                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Read-only and derived from the ReportingDir value plus c_FLEXDIR, so it moves when
        /// ReportingDir is set. "D:\Reports" gives "D:\Reports\FlexReports"; an empty ReportingDir
        /// makes Path.Combine return the relative name "FlexReports".
        /// </summary>
        public static string FlexDir
        {
            get
            {
                string value = string.Empty;

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    value = (string)(Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(c_REPORTINGDIR, string.Empty));
                    value = Path.Combine(value, c_FLEXDIR);
                }
                else
                {
                    value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY)?.GetValue(c_REPORTINGDIR, string.Empty) ?? string.Empty);
                    value = Path.Combine(value, c_FLEXDIR);
                }

                return value;
            }
        }


        /// <summary>
        /// Base folder for both FlexDir and SyncDir, so assigning it moves both derived paths.
        /// </summary>
        public static string ReportingDir
        {
            get
            {
                string value = string.Empty;

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    value = (string)(Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(c_REPORTINGDIR, string.Empty));
                }
                else
                {
                    value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY)?.GetValue(c_REPORTINGDIR, string.Empty) ?? string.Empty);
                }

                return value;
            }
            set
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    try
                    {
                        Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).SetValue(Common.c_REPORTINGDIR, value);
                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Plain string setting: it reads as empty when unset and stores whatever string an
        /// administrator assigns, with no check that the path exists.
        /// </summary>
        public static string DataDir
        {
            get
            {
                string value = string.Empty;

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    value = (string)(Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(c_DATADIR, string.Empty));
                }
                else
                {
                    value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY)?.GetValue(c_DATADIR, string.Empty) ?? string.Empty);
                }

                return value;
            }
            set
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    try
                    {
                        Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).SetValue(Common.c_DATADIR, value);
                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Read-only; ReportingDir joined with c_SYNCDIR, so an empty ReportingDir gives the
        /// relative path "SyncReports".
        /// </summary>
        public static string SyncDir
        {
            get
            {
                string value = string.Empty;

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    value = (string)(Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(c_REPORTINGDIR, string.Empty));
                    value = Path.Combine(value, c_SYNCDIR);
                }
                else
                {
                    value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY)?.GetValue(c_REPORTINGDIR, string.Empty) ?? string.Empty);
                    value = Path.Combine(value, c_SYNCDIR);
                }

                return value;
            }
        }

        /// <summary>
        /// Same read and write pattern as DataDir, under the c_SOURCEDIR value.
        /// </summary>
        public static string SourceDir
        {
            get
            {
                string value = string.Empty;

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    value = (string)(Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(c_SOURCEDIR, string.Empty));
                }
                else
                {
                    value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY)?.GetValue(c_SOURCEDIR, string.Empty) ?? string.Empty);
                }

                return value;
            }
            set
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    try
                    {
                        Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).SetValue(Common.c_SOURCEDIR, value);
                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same read and write pattern as DataDir, under the c_MEDIADIR value.
        /// </summary>
        public static string MediaDir
        {
            get
            {
                string value = string.Empty;

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    value = (string)(Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(c_MEDIADIR, string.Empty));
                }
                else
                {
                    value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY)?.GetValue(c_MEDIADIR, string.Empty) ?? string.Empty);
                }

                return value;
            }
            set
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    try
                    {
                        Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).SetValue(Common.c_MEDIADIR, value);
                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Also the base for WorkflowCompiledDir, so setting it moves that path too.
        /// </summary>
        public static string WorkflowDir
        {
            get
            {
                string value = string.Empty;

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    value = (string)(Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(c_WORKFLOWDIR, string.Empty));
                }
                else
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY))
                    {
                        if (key != null)
                        {
                            value = (string)(key.GetValue(c_WORKFLOWDIR, string.Empty));
                        }
                    }
                }

                return value;
            }
            set
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    try
                    {
                        Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).SetValue(Common.c_WORKFLOWDIR, value);
                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }


        /// <summary>
        /// WorkflowDir plus c_COMPILED, so "C:\Flows" becomes "C:\Flows\Compiled". It inherits
        /// WorkflowDir's empty-string case and then yields just "Compiled".
        /// </summary>
        public static string WorkflowCompiledDir
        {
            get
            {
                return Path.Combine ( Common.WorkflowDir, Common.c_COMPILED);
            }
        }

        public static string ServerVersion
        {
            get
            {
                string value = string.Empty;
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    value = (string)(Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).GetValue(c_SERVERVERSION, string.Empty));
                }
                else
                {
                    value = (string)(Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY)?.GetValue(c_SERVERVERSION, string.Empty) ?? string.Empty);
                }

                if (!String.IsNullOrEmpty(value)  )
                {
                    return value;
                }

                return "0.0.0.0";
            }
            set
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    try
                    {
                        Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).SetValue(Common.c_SERVERVERSION, value);
                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other getters, this one never creates the key, even for administrators. A
        /// missing key or value reads as "0".
        /// </summary>
        public static string ServicePackLevel
        {
            get
            {
                string value = "0";
                using (RegistryKey commonKey = Registry.LocalMachine.OpenSubKey(c_VERSION5_COMMON_SUBKEY))
                {
                    if (commonKey != null)
                    {
                        value = (string)commonKey.GetValue(c_SERVICEPACKLEVEL, "0");
                    }
                }
                return value;
            }
            set
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool isInAdministratorRole = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (isInAdministratorRole)
                {
                    try
                    {
                        Registry.LocalMachine.CreateSubKey(c_VERSION5_COMMON_SUBKEY).SetValue(Common.c_SERVICEPACKLEVEL, value);
                    }
                    catch (Exception ignore)
                    {
                    }
                }
            }
        }
        #endregion
    }
}
