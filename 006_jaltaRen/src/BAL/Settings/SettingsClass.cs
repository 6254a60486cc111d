/*
 * Static accessors that keep client, deployment and hotfix settings in the Windows registry:
 * Deployed holds a comma-joined list in HKLM, Client reads and writes per-user values under HKCU
 * and machine-wide values under HKLM, and Hotfix records hotfix names per product version and
 * moves them when the version changes. Every getter catches failures and returns a default, so a
 * missing key or a malformed value looks like an unset setting. Some setters log and swallow
 * failures, while others let exceptions reach the caller. The only state held is a set of static
 * base-key handles; each property opens its subkey again on every call, so a value written by one
 * call is seen by the next read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.ZENVAFEN;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.BAL.Settings
{
	/// <summary>
	/// Stores a list of deployment names in HKLM as a single comma-separated string value.
	/// </summary>
	public class Deployed
	{
		internal const string cPathToDeployed = "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Deployed";
		internal const string cDeployment = "deployment";
		public static List<string> Deployment
		{
			get
			{
				var deployment = new List<string>();

				try
				{
					var regKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, cPathToDeployed);
					// A key without the deployment value makes GetValue return null, so ToString
					// throws; the catch logs this and the empty list is returned. As an example,
					// "a,b" reads as ["a","b"], and an empty string reads as [""].
					if (regKey != null)
						deployment.AddRange(regKey.GetValue(cDeployment).ToString().Split(','));
				}
				catch (Exception ex)
				{
					Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error,
						"Exception fetching Deployed.Deployment key: {0}", ex);
				}

				return deployment;
			}
			set
			{
				try
				{
					// A name that contains a comma comes back as several entries on the next read.
					// A null list throws inside the try block and is only logged.
					RegistryKeyEx.CreateSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, cPathToDeployed)
						.SetValue(cDeployment, string.Join(",", value.ToArray()));
				}
				catch (Exception ex)
				{
					Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error,
						"Exception setting Deployed.Deployment key: {0}", ex);
				}
			}
		}
	}


	/// <summary>
	/// Client settings held as static properties, each reopening its registry subkey on every
	/// access.
	/// </summary>
	public class Client
	{
		/// <summary>
		/// Default HKCU handle, used through the RegistryKeyEx *32Bit helpers by Installed,
		/// DebugLevel, InstallDir and the other flag properties.
		/// </summary>
		private static readonly Microsoft.Win32.RegistryKey mBasekey = Microsoft.Win32.Registry.CurrentUser;
		private static readonly Microsoft.Win32.RegistryKey mLocalkey = Microsoft.Win32.Registry.LocalMachine;
		/// <summary>
		/// HKCU opened once in the 32-bit view; Username, Password, RememberCredentials and
		/// LastLoginCulture open their subkey directly on this handle.
		/// </summary>
		private static readonly Microsoft.Win32.RegistryKey mBasekeyHkcu = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry32);
		/// <summary>
		/// HKLM in the 32-bit view, used by the Mbg and PhoneMacAddress properties and by the
		/// Common fallback in LastLoginCulture.
		/// </summary>
		private static readonly Microsoft.Win32.RegistryKey mBasekeyHklm = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32);
		

		internal const string c_CLIENT_REGISTRY_SUBKEY = "Client";
		internal const string c_USERNAME = "Username";
		internal const string c_PASSWORD = "Password";
		internal const string c_REMEMBERCREDENTIALS = "RememberCredentials";
		internal const string c_Installed = "Installed";
		internal const string c_OSOVERRIDE = "osoverride";
		internal const string c_LAST_LOGIN_CULTURE = "LastLoginCulture";
		internal const string c_DEBUGLEVEL = "DebugLevel";
		internal const string c_DONT_SHOW_MIAUDIO_WARNING = "DontShowMiAudioWarning";
		internal const string c_TELEWORKER_LASTKNOWNMODE = "TeleworkerLastKnownMode";
		/// <summary>
		/// Each value name under this key is matched against a Feature name, and its data holds
		/// that feature's selected state.
		/// </summary>
		internal const string c_CLIENTFEATURESHIVE = "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client\\Features";
		internal const string c_ROLE = "Role";
		internal const string cMbgLocalConnectionAddress = "MbgLocalConnectionAddress";
		internal const string cMbgAddress = "MbgAddress";
		internal const string cPhoneMacAddress = "PhoneMacAddress";
		internal const string cMbgIsLegacyConnection = "MbgIsLegacyConnection";
		internal const string cShowYSEStartPage = "ShowYSEStartPage";

		/// <summary>
		/// Returns an empty string when the key or the value is missing. A value that is not a
		/// string fails the cast, and that failure is also swallowed. The setter creates the key if
		/// needed and lets write failures propagate.
		/// </summary>
		public static string Username
		{
			get
			{
				var username_v = string.Empty;
				try
				{
					var oKey = mBasekeyHkcu.OpenSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client");
					if (oKey != null)
					{
						username_v = (string)oKey.GetValue(c_USERNAME, string.Empty);
					}
				}
				catch
				{ }

				return username_v;
			}
			set
			{
				var oKey = mBasekeyHkcu.CreateSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
				if (oKey != null)
				{
					oKey.SetValue(c_USERNAME, value);
				}
			}
		}
		/// <summary>
		/// Same pattern as Username, applied to the Password value.
		/// </summary>
		public static string Password
		{
			get
			{
				var password_v = string.Empty;
				try
				{
					var oKey = mBasekeyHkcu.OpenSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client");
					if (oKey != null)
					{
						password_v = (string)oKey.GetValue(c_PASSWORD, string.Empty);
					}
				}
				catch
				{ }

				return password_v;
			}
			set
			{
				var oKey = mBasekeyHkcu.CreateSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
				if (oKey != null)
				{
					oKey.SetValue(c_PASSWORD, value);
				}
			}
		}

		/// <summary>
		/// The setter stores "True" or "False" as text, and Convert.ToBoolean parses it. Any other
		/// text throws and reads as false.
		/// </summary>
		public static bool RememberCredentials
		{
			get
			{
				var remember_credentials = false;
				try
				{
					var oKey = mBasekeyHkcu.OpenSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client");
					if (oKey != null)
					{
						remember_credentials = Convert.ToBoolean(oKey.GetValue(c_REMEMBERCREDENTIALS, false.ToString()));
					}
				}
				catch
				{ }

				return remember_credentials;
			}
			set
			{
				var oKey = mBasekeyHkcu.CreateSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
				if (oKey != null)
				{
					oKey.SetValue(c_REMEMBERCREDENTIALS, value.ToString());
				}
			}
		}

		/// <summary>
		/// Fallback order: start from "en-US"; if the Client key exists, read its value with "" as
		/// the default. Only an empty result falls back further. If the Client key is missing,
		/// "en-US" stays, because it is not empty.
		/// </summary>
		public static string LastLoginCulture
		{
			get
			{
				var lastLoginCulture = "en-US";
				try
				{
					var oKey = mBasekeyHkcu.OpenSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client");
					if (oKey != null)
					{
						// attempt to read the last login culture from the Client registry
						lastLoginCulture = (string)oKey.GetValue(c_LAST_LOGIN_CULTURE, "");
					}

					// as a fall back, try to see if the language is set in the Common registry
					if (string.IsNullOrEmpty(lastLoginCulture))
					{
						// With the value absent, a server reads the Language number from HKLM
						// Common and maps it to a language code, and a non-server gets "en-US". On
						// a server with no Common key the result stays "", and that empty string
						// is returned.
						if (Common.IsServer)
						{
							try
							{
								var commonOKey = mBasekeyHklm.OpenSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common");
								if (commonOKey != null)
								{
									// The unboxing cast needs a DWORD. A Language stored as text
									// throws, and the inner catch leaves the culture empty.
									lastLoginCulture = Lookup.Utility.getLanguageCodeForID(
										(Lookup.Languages)(int) commonOKey.GetValue("Language", (int) Lookup.Languages.English_UnitedStates));
								}
							}
							catch (Exception)
							{ }
						}
						else
						{
							lastLoginCulture = "en-US";
						}
					}
				}
				catch
				{ }
				
				return lastLoginCulture;
			}
			set
			{
				var oKey = mBasekeyHkcu.CreateSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
				if (oKey != null)
				{
					oKey.SetValue(c_LAST_LOGIN_CULTURE, value.ToString());
				}
			}
		}

		/// <summary>
		/// Reads the value first through CreateSubKey32Bit and, when that gives false, again
		/// through OpenSubKey32Bit on the same path. The setter writes "True" or "False", which
		/// Convert.ToBoolean accepts.
		/// </summary>
		public static bool Installed
		{
			get
			{
				var installed_v = false;
				try
				{
					installed_v = Convert.ToBoolean(RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").GetValue(c_Installed, false));
					if (!installed_v)
					{
						installed_v = Convert.ToBoolean(RegistryKeyEx.OpenSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").GetValue(c_Installed, false));
					}
				}
				catch
				{ }
				return installed_v;
			}
			set
			{
				RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").SetValue(c_Installed, value.ToString());
			}
		}

		/// <summary>
		/// The unboxing cast only succeeds for a DWORD value, which the int setter writes. A string
		/// value throws and reads as 0.
		/// </summary>
		public static int DebugLevel
		{
			get
			{
				var debugLevel_v = 0;
				try
				{
					debugLevel_v = (int)RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").GetValue(c_DEBUGLEVEL, 0);
				}
				catch
				{ }
				return debugLevel_v;
			}
			set
			{
				RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").SetValue(c_DEBUGLEVEL, value);
			}
		}

		/// <summary>
		/// SetValue with a bool stores the text "True" or "False", so Boolean.Parse can read it
		/// back. Any other text, or a missing key, reads as false.
		/// </summary>
		public static bool DontShowMiAudioWarning
		{
			get
			{
				var dontShowMiAudioWarning = false;
				try
				{
					dontShowMiAudioWarning = Boolean.Parse(RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").GetValue(c_DONT_SHOW_MIAUDIO_WARNING, Boolean.FalseString).ToString());
				}
				catch
				{ }
				return dontShowMiAudioWarning;
			}
			set
			{
				RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").SetValue(c_DONT_SHOW_MIAUDIO_WARNING, value);
			}
		}

		public static bool TeleworkerLastKnownMode
		{
			get
			{
				var teleworkerLastKnownMode = false;
				try
				{
					teleworkerLastKnownMode = Boolean.Parse(RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").GetValue(c_TELEWORKER_LASTKNOWNMODE, Boolean.FalseString).ToString());
				}
				catch
				{ }
				return teleworkerLastKnownMode;
			}
			set
			{
				RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").SetValue(c_TELEWORKER_LASTKNOWNMODE, value);
			}
		}


		/// <summary>
		/// Any failure while opening or reading returns an empty string. A failed write, such as
		/// one denied on HKLM, is logged and ignored, so the caller cannot tell that the value was
		/// not saved.
		/// </summary>
		public static string MbgLocalConnectionAddress
		{
			get
			{
				try
				{
					return RegistryKeyEx.OpenSubKey32Bit(mBasekeyHklm, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").GetValue(cMbgLocalConnectionAddress, string.Empty).ToString();
				}
				catch
				{
					return string.Empty;
				}
			}
			set
			{
				try
				{
					RegistryKeyEx.CreateSubKey32Bit(mBasekeyHklm, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").SetValue(cMbgLocalConnectionAddress, value);
				}
				catch (Exception exc)
				{
					Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, "Error was encountered while trying to set MbgLocalConnectionAddress registry value: {0}", exc);
				}
			}
		}

		/// <summary>
		/// Same pattern as MbgLocalConnectionAddress, applied to the PhoneMacAddress value.
		/// </summary>
		public static string PhoneMacAddress
		{
			get
			{
				try
				{
					return RegistryKeyEx.OpenSubKey32Bit(mBasekeyHklm, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").GetValue(cPhoneMacAddress, string.Empty).ToString();
				}
				catch
				{
					return string.Empty;
				}
			}
			set
			{
				try
				{
					RegistryKeyEx.CreateSubKey32Bit(mBasekeyHklm, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").SetValue(cPhoneMacAddress, value);
				}
				catch (Exception exc)
				{
					Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, "Error was encountered while trying to set PhoneMacAddress registry value: {0}", exc);
				}
			}
		}

		public static string MbgAddress
		{
			get
			{
				try
				{
					return RegistryKeyEx.OpenSubKey32Bit(mBasekeyHklm, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").GetValue(cMbgAddress, string.Empty).ToString();
				}
				catch
				{
					return string.Empty;
				}
			}
			set
			{
				try
				{
					RegistryKeyEx.CreateSubKey32Bit(mBasekeyHklm, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").SetValue(cMbgAddress, value);
				}
				catch (Exception exc)
				{
					Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, "Error was encountered while trying to set MbgAddress registry value: {0}", exc);
				}
			}
		}

		/// <summary>
		/// TryParse leaves result false for unparsable text, so only "True" in any letter case
		/// gives true.
		/// </summary>
		public static bool MbgIsLegacyConnection
		{
			get
			{
				try
				{
					bool result;
					bool.TryParse(RegistryKeyEx.OpenSubKey32Bit(mBasekeyHklm, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").GetValue(cMbgIsLegacyConnection, bool.FalseString).ToString(), out result);
					return result;
				}
				catch
				{
					return false;
				}
			}
			set
			{
				try
				{
					RegistryKeyEx.CreateSubKey32Bit(mBasekeyHklm, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").SetValue(cMbgIsLegacyConnection, value);
				}
				catch (Exception exc)
				{
					Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, "Error was encountered while trying to set MbgIsLegacyConnection registry value: {0}", exc);
				}
			}
		}

		/// <summary>
		/// An absent value defaults to TrueString, so it reads as true. An exception during access
		/// reads as false instead.
		/// </summary>
		public static bool ShowYSEStartPage
		{
			get
			{
				try
				{
					bool result;
					bool.TryParse(RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").GetValue(cShowYSEStartPage, bool.TrueString).ToString(), out result);
					return result;
				}
				catch
				{
					return false;
				}
			}
			set
			{
				try
				{
					RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").SetValue(cShowYSEStartPage, value);
				}
				catch (Exception exc)
				{
					Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, "Error was encountered while trying to set ShowYSEStartPage registry value: {0}", exc);
				}
			}
		}

		/// <summary>
		/// Looks in HKCU Common first and falls back to HKLM Common only when that gives nothing.
		/// Any failure in the fallback leaves the result empty. The setter writes only to HKCU.
		/// </summary>
		public static string InstallDir
		{
			get
			{
				var installDir = string.Empty;
				try
				{
					var oKey64 = RegistryKeyEx.OpenSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common");
					if (oKey64 != null)
					{
						installDir = (string)oKey64.GetValue("InstallDir", string.Empty);
					}

					// if we didn't find it, let's try HKLM32
					if (string.IsNullOrEmpty(installDir))
					{
						oKey64 = RegistryKeyEx.OpenSubKey32Bit(mLocalkey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common");
						installDir = (string)oKey64.GetValue("InstallDir", string.Empty);
					}
				}
				catch
				{ }

				return installDir;
			}

			set
			{
				RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common").SetValue("InstallDir", value);
			}
		}

		/// <summary>
		/// Same string-bool pattern as DontShowMiAudioWarning, applied to the osoverride value.
		/// </summary>
		public static bool OSOverride
		{
			get
			{
				var _osoverride = false;
				try
				{
					_osoverride = Boolean.Parse(RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").GetValue(c_OSOVERRIDE, Boolean.FalseString).ToString());
				}
				catch
				{ }
				return _osoverride;
			}
			set
			{
				RegistryKeyEx.CreateSubKey32Bit(mBasekey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").SetValue(c_OSOVERRIDE, value);
			}
		}

		public static bool HasClientRoleBeenSelected
		{
			get
			{
				try
				{
					var zenvafenKey = RegistryKeyEx.OpenSubKey32Bit(mLocalkey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client");
					// True whenever any Role value exists, whatever its type or content, including
					// 0.
					return zenvafenKey != null && zenvafenKey.GetValue(c_ROLE, null) != null ? true : false;
				}
				catch
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Reading through ToString and TryParse accepts both a DWORD and text such as "2".
		/// Unparsable text sets role to 0, because TryParse zeroes its out value on failure. The
		/// cast to Role does not check that the number is a defined member.
		/// </summary>
		public static Role SelectedRole
		{
			get
			{
				const int defaultRole = 0; // Default To Ignite Applications
				int role = defaultRole;
				try
				{
					var zenvafenKey = RegistryKeyEx.OpenSubKey32Bit(mLocalkey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client");
					if (zenvafenKey != null)
						Int32.TryParse(zenvafenKey.GetValue(c_ROLE, defaultRole).ToString(), out role);
				}
				catch
				{ }

				return (Role)role;
			}
			set
			{
				RegistryKeyEx.CreateSubKey32Bit(mLocalkey, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Client").SetValue(c_ROLE, (int)value);
			}
		}

		/// <summary>
		/// Builds a new list on each call from fixed per-role sets. Custom is the Supervisor set
		/// plus YourSiteExplorer. The default branch gives the same six features as Agent, covering
		/// 0 and any undefined role number.
		/// </summary>
		public static List<DraleLioFeature> GetFeaturesAssociatedWithRole(Role role)
		{
			var availableFeatures = new List<DraleLioFeature>();
			switch (role)
			{
				case Role.Supervisor:
					availableFeatures.Add(DraleLioFeature.Ignite);
					availableFeatures.Add(DraleLioFeature.ContactCenterClient);
					availableFeatures.Add(DraleLioFeature.FlexibleReporting);
					availableFeatures.Add(DraleLioFeature.ContactCenterSoftphone);
					availableFeatures.Add(DraleLioFeature.MiVoiceBorderGatewayConnector);
					availableFeatures.Add(DraleLioFeature.WorkforceScheduling);
					availableFeatures.Add(DraleLioFeature.SalesForceConnector);
					availableFeatures.Add(DraleLioFeature.EmployeePortal);
					break;

				case Role.Agent:
					availableFeatures.Add(DraleLioFeature.Ignite);
					availableFeatures.Add(DraleLioFeature.ContactCenterClient);
					availableFeatures.Add(DraleLioFeature.ContactCenterSoftphone);
					availableFeatures.Add(DraleLioFeature.MiVoiceBorderGatewayConnector);
					availableFeatures.Add(DraleLioFeature.SalesForceConnector);
					availableFeatures.Add(DraleLioFeature.EmployeePortal);
					break;

				case Role.Administrator:
					availableFeatures.Add(DraleLioFeature.ContactCenterClient);
					availableFeatures.Add(DraleLioFeature.YourSiteExplorer);
					availableFeatures.Add(DraleLioFeature.SalesForceConnector);
					availableFeatures.Add(DraleLioFeature.EmployeePortal);
					break;

				case Role.Custom:
					availableFeatures.Add(DraleLioFeature.Ignite);
					availableFeatures.Add(DraleLioFeature.ContactCenterClient);
					availableFeatures.Add(DraleLioFeature.FlexibleReporting);
					availableFeatures.Add(DraleLioFeature.ContactCenterSoftphone);
					availableFeatures.Add(DraleLioFeature.MiVoiceBorderGatewayConnector);
					availableFeatures.Add(DraleLioFeature.WorkforceScheduling);
					availableFeatures.Add(DraleLioFeature.YourSiteExplorer);
					availableFeatures.Add(DraleLioFeature.SalesForceConnector);
					availableFeatures.Add(DraleLioFeature.EmployeePortal);
					break;

				default:
					availableFeatures.Add(DraleLioFeature.Ignite);
					availableFeatures.Add(DraleLioFeature.ContactCenterClient);
					availableFeatures.Add(DraleLioFeature.ContactCenterSoftphone);
					availableFeatures.Add(DraleLioFeature.MiVoiceBorderGatewayConnector);
					availableFeatures.Add(DraleLioFeature.SalesForceConnector);
					availableFeatures.Add(DraleLioFeature.EmployeePortal);
					break;
			}

			return availableFeatures;
		}

		public static List<DraleLioFeature> AvailableFeatures
		{
			// Reads the role from the registry on every access, so a change made through
			// SelectedRole shows up at once.
			get { return GetFeaturesAssociatedWithRole(SelectedRole); }
		}

		/// <summary>
		/// Filtered with List.Contains, which is case-sensitive, so a value named in a different
		/// case is not excluded here even though Enum.Parse later ignores case.
		/// </summary>
		private static readonly List<string> ExcludedFeatures = new List<string>
		{
			Feature.NetworkMonitor.ToString()
		};

		/// <summary>
		/// Parses each value name as a Feature, ignoring case, and adds it when its data parses as
		/// true. Unknown names and non-boolean data throw inside the per-item catch and are
		/// skipped. For example, a value holding True is returned, while one holding False is left
		/// out. The key is reopened for each value name.
		/// </summary>
		public static List<Feature> SelectedFeatures
		{
			get
			{
				var features = new List<Feature>();
				try
				{
					string[] attributes = null;
					var oKey = RegistryKeyEx.OpenSubKey32Bit(mLocalkey, c_CLIENTFEATURESHIVE);
					if (oKey != null)
					{
						attributes = oKey.GetValueNames().Where(value => !ExcludedFeatures.Contains(value)).ToArray();
					}

					if (attributes != null)
					{
						foreach (var attribute in attributes)
						{
							try
							{
								var thisFeature = (Feature)Enum.Parse(typeof(Feature), attribute, true);
								var selected = false;
								var fKey = RegistryKeyEx.OpenSubKey32Bit(mLocalkey, c_CLIENTFEATURESHIVE);
								if (fKey != null)
								{
									selected = Boolean.Parse(fKey.GetValue(attribute, "False").ToString());
								}

								// if the feature is selected/enabled then add to the returning list
								if (selected)
								{
									features.Add(thisFeature);
								}
							}
							catch (Exception)
							{ }
						}
					}
				}
				catch
				{ }

				return features;
			}

			// Null removes the whole features key. Otherwise every existing value is set to False
			// before the passed features are set to True, so omitted features stay as False
			// entries, which the getter ignores. An empty list therefore clears every selection,
			// and duplicate entries only set the same value twice.
			set
			{
				// if null is passed to selected features, then remove the client feature hive

				if (value == null)
				{
					// recursively delete the client feature hive
					RegistryKeyEx.DeleteSubKeyTree32Bit(mLocalkey, c_CLIENTFEATURESHIVE);
					return;
				}

				// first set all the features to false
				var oKey = RegistryKeyEx.CreateSubKey32Bit(mLocalkey, c_CLIENTFEATURESHIVE);
				if (oKey != null)
				{
					foreach (var attribute in oKey.GetValueNames())
					{
						oKey.SetValue(attribute, false);
					}
				}

				// then enable/select the features that were passed in
				foreach (var feature in value)
				{
					RegistryKeyEx.CreateSubKey32Bit(mLocalkey, c_CLIENTFEATURESHIVE).SetValue(feature.ToString(), true);
				}
			}
		}
	}

	/// <summary>
	/// Records hotfix names as value names under a key per product version; AddHotfix and
	/// GetAppliedHotFixes use Common.ProductVersion, and the migration uses
	/// SettingsCommonWrapper.ProductVersion.
	/// </summary>
	public class Hotfix
	{
		private const string mHotfix = "\\Hotfix\\";

		#region Migration and Backwards Compatibility

		/// <summary>
		/// When the product version changes, this function moves the hotfix entries of the current version
		///  (and those stored directly under the hotfix hive) to the hive of the previously installed version
		/// </summary>
		public static void MigrateHotfixEntriesToPreviousVersion(bool andDeleteOriginalKeysAndValues = true)
		{
			// no migration necessary (upgrading or downgrading), skip migration
			if (SettingsCommonWrapper.ProductVersion == SettingsCommonWrapper.PreviousVersion || SettingsCommonWrapper.PreviousVersion == "0.0.0.0" || string.IsNullOrEmpty(SettingsCommonWrapper.PreviousVersion))
				return;

			// perform migration
			using (var previousHotfixKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\" + mHotfix + SettingsCommonWrapper.ProductVersion, true))
			using (var currentHotfixKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\" + mHotfix, true))
			{
				// check for current hotfix hive and move all the keys and values to the new hive, then delete the current hotfix hive
				if (previousHotfixKey != null)
				{
					if (previousHotfixKey.GetValueNames().Any()) // let's not create empty hives every time which might result in a downgrade
					{
						// Values from the key of the current product version are copied into the
						// key of the previous version.
						using (var newRegistryLocation = RegistryKeyEx.CreateSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\" + mHotfix + SettingsCommonWrapper.PreviousVersion))
						{
							previousHotfixKey.CopyValuesTo(newRegistryLocation);
						}
					}

					// Removes the whole current-version subtree once it has been copied. With
					// false, the originals stay, so a later call copies them again.
					if (andDeleteOriginalKeysAndValues)
						RegistryKeyEx.DeleteSubKeyTree32Bit(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\" + mHotfix + SettingsCommonWrapper.ProductVersion);
				}

				// now we move all the values over from hotfix to the previous hotfix version (this will make sure that those old hive like hotfixes are accounted for)
				if (currentHotfixKey != null)
				{
					// The names are captured before copying, so the loop below deletes exactly
					// those values. Only values of the base hotfix key are deleted, and its
					// per-version subkeys are left in place.
					var valueNames = currentHotfixKey.GetValueNames();
					if (valueNames.Any()) // let's not create empty hives every time which might result in a downgrade
					{
						using (var newRegistryLocation = RegistryKeyEx.CreateSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\" + mHotfix + SettingsCommonWrapper.PreviousVersion))
						{
							currentHotfixKey.CopyValuesTo(newRegistryLocation);
						}
					}

					if (andDeleteOriginalKeysAndValues)
						foreach (var valueName in valueNames)
							currentHotfixKey.DeleteValue(valueName);
				}
			}
		}

		#endregion

		#region Hotfix Management

		/// <summary>
		/// DateTime.Now is passed as an object, so SetValue stores it as its text form. Adding the
		/// same number again replaces its time, and any failure propagates to the caller.
		/// </summary>
		public static void AddHotfix(string hotfixNumber)
		{
			RegistryKeyEx.CreateSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\" + mHotfix + Common.ProductVersion).SetValue(hotfixNumber, DateTime.Now);
		}

		/// <summary>
		/// Matching ignores case under the current culture, so "hf1" matches "HF1". A null number
		/// matches nothing.
		/// </summary>
		public static bool HasBeenApplied(string hotfixNumber)
		{
			return GetAppliedHotFixes().Any(fix => fix.Equals(hotfixNumber, StringComparison.CurrentCultureIgnoreCase));
		}

		/// <summary>
		/// Lists only the value names under the current version's key. A missing key or a failure
		/// gives an empty list, and the failure is logged.
		/// </summary>
		public static List<string> GetAppliedHotFixes()
		{
			var hotfixes = new List<string>();
			try
			{
				var hotfixKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\" + mHotfix + Common.ProductVersion);

				if (hotfixKey != null)
				{
					if (hotfixKey.GetValueNames().Any())
						hotfixes.AddRange(hotfixKey.GetValueNames());
				}
			}
			catch (Exception exc)
			{
				Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, "Exception caught while attempting to get applied Hotfixes: " + exc);
			}

			return hotfixes;
		}

		#endregion
	}
}
