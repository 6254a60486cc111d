/*
 * Persists client and server settings in the Windows registry through static properties, so
 * nothing is cached and every get or set goes straight to the registry. Client properties use a
 * per-user key under HKEY_CURRENT_USER, while the nested Server class and both InstallDir
 * properties use machine-wide keys under HKEY_LOCAL_MACHINE. Getters return a fixed default when a
 * value is absent, and several server getters also swallow exceptions and fall back to that
 * default. The full-sync methods share one key whose value names are server version strings: the
 * Set method records the current version and the two Has methods check for it.
 */
using System;

namespace jaltaRen.CallControl.Toolkit.Proserv.Settings
{
    public class Client
    {
        internal const string c_CLIENT_REGISTRY_SUBKEY = "Client";

        /// <summary>
        /// Registry value names used by the per-user properties below; changing one orphans
        /// settings already stored under the old name.
        /// </summary>
        internal const string c_REMEMBERCREDENTIALS					= "RememberCredentials";
        internal const string c_PASSWORD							= "Password";
        internal const string c_USERNAME							= "Username";
        internal const string c_LAST_LOGIN_CULTURE					= "LastLoginCulture";
        internal const string c_DEBUGLEVEL							= "DebugLevel";
        internal const string c_DONT_SHOW_MIAUDIO_WARNING			= "DontShowMiAudioWarning";
        internal const string c_TELEWORKER_LASTKNOWNMODE			= "TeleworkerLastKnownMode";


        internal const string c_CLIENTFEATURESHIVE					= @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client\Features";

        internal const string c_ROLE = "Role";

        #region public foo

        public static string Username
        {
            get
            {
                    // CreateSubKey opens the key or creates it if absent, so even a read leaves
                    // the Client key in place; a missing value yields an empty string.
                    return (String)Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").GetValue(c_USERNAME, String.Empty);
            }
            set
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").SetValue(c_USERNAME, value);
            }
        }

        public static string Password
        {
            get
            {
                return (String)Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").GetValue(c_PASSWORD, String.Empty);
            }
            set
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").SetValue(c_PASSWORD,value);
            }
        }


        public static bool RememberCredentials
		{
			get
			{
                    // The setter stores bool.ToString(), i.e. "True" or "False", and Boolean.Parse
                    // ignores case, so the lowercase default "false" parses too.
                    return Boolean.Parse((string)Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").GetValue(c_REMEMBERCREDENTIALS, "false"));
			}
			set
			{
				Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").SetValue(c_REMEMBERCREDENTIALS, value.ToString());
			}
		}

        public static int DebugLevel
		{
			get
			{
                // An int passed to SetValue is stored as a DWORD, which comes back boxed as Int32
                // for this cast; a missing value gives 0.
                return (Int32)Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").GetValue(c_DEBUGLEVEL, 0);
			}
			set
			{
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").SetValue(c_DEBUGLEVEL, value);
			}
		}

        public static bool DontShowMiAudioWarning
		{
			get
			{
				// SetValue stores a bool as its string form, so reading goes through ToString and
				// Parse rather than a cast.
				return Boolean.Parse(Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").GetValue(c_DONT_SHOW_MIAUDIO_WARNING,Boolean.FalseString).ToString());
			}
			set
			{
				Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").SetValue(c_DONT_SHOW_MIAUDIO_WARNING, value);
			}
		}

        public static bool TeleworkerLastKnownMode
		{
			get
			{
				return Boolean.Parse(Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").GetValue(c_TELEWORKER_LASTKNOWNMODE, Boolean.FalseString).ToString());
			}
			set
			{
				Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").SetValue(c_TELEWORKER_LASTKNOWNMODE, value);
			}
		}

		/// <summary>
		/// Reads from ZENVAFEN\Common but writes to ZENVAFEN\Client, so a value set here is not what the
		/// getter returns.
		/// </summary>
		public static string InstallDir
		{
			get
			{
				string result = String.Empty;

				// OpenSubKey opens read-only and returns null for a missing key, which is why the
				// null check leaves the result empty instead of creating the key.
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common");
                if (key != null)
                {
                    result = (String)key.GetValue("InstallDir", String.Empty);
                }

				return result;
			}
			set
			{
				Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").SetValue("InstallDir", value);
			}
		}

		#endregion public foo
        #region public class Server
        public class Server
        {
            internal const string c_SERVER_REGISTRY_SUBKEY = "Common";
            internal const string c_ENTERPRISE_REGISTRY_SUBKEY = "Enterprise";

            internal const string c_ADMINEMAILADDRESS	                = "AdminEmailAddress";
            internal const string c_3300SYNC_REGISTRY_SUBKEY			= "MiXMLSync";
            internal const string c_IGNOREORPHANEDIDLEDURINGWORKTIMER	= "IgnoreOrphanedIdleDuringWorktimer";

            #region public static foo

            public static string InstallDir
            {
                get 
                { 
					string result = String.Empty;
					try
					{
						System.Security.Principal.WindowsPrincipal wPrincipal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());
						// Administrators get CreateSubKey, which also creates the Common key if it
						// is missing; others get a read-only OpenSubKey, which returns null for a
						// missing key, and the NullReferenceException that follows lands in the
						// outer catch, so the result stays empty.
						bool isAdmin = wPrincipal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
						if (isAdmin)
						{
							result = (String)Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common").GetValue("InstallDir", String.Empty);
						}
						else
						{
							result = (String)Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common").GetValue("InstallDir", String.Empty);
						}

						// Only when the primary key gives nothing is the second Common key tried;
						// its failures are swallowed, so the caller still gets an empty string.
						if((result == null) || (String.Empty == result))
							try
							{
								result = (String)Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\jaltaRen Software Inc\6110ZENVAFEN\Common").GetValue("InstallDir", String.Empty);
							}
							catch
							{}	//really, a lack of knowledge is not an error.
					}
					catch
					{}	//lost cause anyway, nothing can be done here

					return result;
				}
                set { Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common").SetValue("InstallDir", value); }
            }

            public static string AdminEmailAddress
            {
                get
                {
                    String result = string.Empty;

					try
					{
						// Any failure, including a missing Enterprise key or denied access, leaves
						// the empty-string default.
						Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise");
						if (key != null)
						{
							result = (String)key.GetValue(c_ADMINEMAILADDRESS, String.Empty);
						}
					}
					catch
					{}	//no guaranteed permissions

					return result;
                }
                set { Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise").SetValue(c_ADMINEMAILADDRESS, value); }
            }

			public static bool HasExecutedFullSyncForCurrentVersion()
			{
				// One value per server version lives under the sync key, named by
				// Common.ServerVersion; it reads "True" once
				// SetHasExecutedFullSyncForCurrentVersion has run for that version, and a missing
				// value defaults to "False".
				return Boolean.Parse(Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\MiXMLSync").GetValue(jaltaRen.CallControl.Toolkit.Proserv.Settings.Common.ServerVersion, "False").ToString());
			}
			public static bool HasExecutedFullSyncForMajorVersion()
			{
				bool result = false;

				try
				{
					Version currentServerVersion = new Version(jaltaRen.CallControl.Toolkit.Proserv.Settings.Common.ServerVersion);
					string[] scannedServerVersions = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\MiXMLSync").GetValueNames();
					Version theoreticalVersion;
					foreach(string s in scannedServerVersions)
					{
						theoreticalVersion = new Version(s);
						if((currentServerVersion.Major == theoreticalVersion.Major) && (currentServerVersion.Minor == theoreticalVersion.Minor))
						{
							result = true;
							break;
						}
					}
				}
				catch
				{}
				return result;
			}

			public static void SetHasExecutedFullSyncForCurrentVersion()
			{
				// Records the sync under the current server version string, which the two Has
				// methods above then find.
				Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\MiXMLSync").SetValue(jaltaRen.CallControl.Toolkit.Proserv.Settings.Common.ServerVersion, "True");
			}

			/// By default, orphaned idles are ignored if they are in a worktimer. This setting
			/// lets the server know not to ignore them.
			public static bool IgnoreOrphanedIdleDuringWorktimer
			{
				get
				{
					// Starts as true, so a missing Enterprise key, a missing value or any read
					// error all report true.
					bool result = true;

					try
					{
						Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise");
						if (key != null)
						{
							// The default passed to GetValue is a bool and the setter also stores
							// a bool as text, so ToString followed by Parse handles both paths.
							result = Boolean.Parse(key.GetValue(c_IGNOREORPHANEDIDLEDURINGWORKTIMER, true).ToString());
						}
					}
					catch
					{}	//no guaranteed permissions

					return result;
				}
				set { Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise").SetValue(c_IGNOREORPHANEDIDLEDURINGWORKTIMER, value); }
			}
			#endregion
		}
		#endregion public class Server
	}
}
