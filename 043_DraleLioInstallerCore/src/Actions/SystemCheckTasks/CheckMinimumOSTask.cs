/*
 * Validates the running Windows version against rules given as task Parameters before deployment.
 * Process skips uninstall and same-version runs, runs the requirement check, and then rejects any
 * OS listed under invalidos. It next enforces the condition, ostype and invalidostype parameters.
 * Finally it requires the OS to meet every minimumos entry, falling back to Vista SP2 when none
 * can be used. Failures are raised as InvalidOSException and turned into a message in mErrors;
 * severity is always Warning.
 */
#region Using Directives
#region .NET
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
#endregion // .NET

#region 3rd Party

#endregion // 3rd Party

#region jaltaRen
using jaltaRen.Configuration.TaskManagement;




#endregion // jaltaRen

#region Project
using DraleLio.Installer.Core.Data;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

using jaltaRen.Framework.Common.Windows;

using DraleLio.Installer.Core.Utilities.Exceptions;
using OSVersionInfo = jaltaRen.Framework.Common.Windows.OSVersionInfo;

using OSVersions = jaltaRen.Framework.Common.Windows.OSVersionInfo;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using jaltaRen.Framework.Common.Collections;

#endregion
#endregion

namespace DraleLio.Installer.Core.Actions.SystemCheckTasks
{
	public class CheckMinimumOSTask : BaseActionTask
	{
		#region Constructr
		public CheckMinimumOSTask(ILicenseUtility licenseUtility, IOperatingSystemUtility operatingSystemUtility, jaltaRen.Framework.Common.Windows.IEnvironment environmentWrapper)
		{
			mOperatingSystemUtility = operatingSystemUtility;
			mLicenseUtility = licenseUtility;
			// The version info is captured from the injected utility, so the checks use the
			// injected Current value.
			mOperatingSystemVersionInfo = operatingSystemUtility.Current;
			mEnvironmentWrapper = environmentWrapper;
		}

		public CheckMinimumOSTask()
			: this(new LicenseUtility(),new OperatingSystemUtility() , new EnvironmentWrapper())
		{
		}
		#endregion
		#region Public Members


		public override void Process()
		{
			ClearErrorDetail();
			try
			{
				if (GlobalData.ConfigurationData.UninstallMode || jaltaRen.BAL.Settings.SettingsCommonWrapper.ProductVersion == GlobalData.ConfigurationData.Version)
				{
					//We will not be deploying, thus we don't look at the OS.
					//And also skip this check if a product version vs configdata version shows its an upgrade, will be caught later if its not.
					Logger.Log(Level.Info, "Uninstalling or Repair/Change mode detected - minimum operating system check irrelevant");
					return;
				}

				//use the 'new' way to check operating system version
				this.CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);

				NotifyTaskProgressStatus("Starting OS check");

				// Order matters: the invalid list and the parameter conditions are checked before
				// the minimum version, and the first InvalidOSException thrown stops the remaining
				// checks.
				VerifyCurrentOperatingSystemIsNotInvalid();
				VerifyCurrentOperatingSystemIsEqualToOrHigherThanMinimumAllowedOperatingSystems();

				jaltaRen.Framework.Common.Logging.Logger.Log(Level.Info, "The currently running Windows Version {0} is supported.", mOperatingSystemVersionInfo.OSVersionString);
			}
			catch (RequirementsWereNotMetException ex)
			{
				// A requirement failure is only logged by this catch and adds nothing to mErrors.
				Utility.LogRequirementsWereNotMetException(ex);
			}
			catch (InvalidOSException ex)
			{
				Logger.Log(Level.Warn, ex);
				mErrors.AppendLine("Your current operating system is not supported. Please refer to the documentation for a list of supported operating systems.");
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, ex);
				mErrors.AppendLine("There was an unknown error while attempting to verify your operating system. Please click Retry, and if the problem persists check the log for more details.");
			}
			finally
			{
				ConfigureErrorDetail(ErrorSeverity.Warning);
			}
		}

		#endregion

		#region Private Methods

		private void VerifyCurrentOperatingSystemIsNotInvalid()
		{
			var invalidOperatingSystems = GetInvalidOperatingSystems();

			var currentOS = mOperatingSystemVersionInfo;

			// An entry matches when it equals the current OS by OSVersionInfo's == operator and
			// has the same ProductType, and its service pack is either the any marker or equal to
			// the current one. Example: an entry parsed from "name,any" matches every service pack
			// of that OS and product type.
			var matchedInvalidOS = invalidOperatingSystems
				.Where(invalidOS => invalidOS == currentOS && invalidOS.ProductType == currentOS.ProductType)
				.Where(invalidOS => invalidOS.OSServicePackMajor == cAnyServicePack || invalidOS.OSServicePackMajor == currentOS.OSServicePackMajor)
				.Any();
			if (matchedInvalidOS)
			{
				var message = new StringBuilder();
				// A service pack value of -1 is printed as 0.
				message.AppendLine(string.Format("The current operating system {0} with Service Pack {1} is not supported.", currentOS.OSVersionString, currentOS.OSServicePackMajor == -1 ? 0 : currentOS.OSServicePackMajor ));
				message.Append(" Please refer to the documentation for a list of supported operating systems.");
				throw new InvalidOSException(message.ToString());
			}

			VerifyNecessaryOperatingSystemConditions(currentOS);
		}

		private void VerifyNecessaryOperatingSystemConditions(jaltaRen.Framework.Common.Windows.OSVersionInfo currentOS)
		{
			if (Parameters != null)
			{
				//Check for Necessary os conditions if any
				var necessaryConditionParameters = from param in Parameters
												   where param.Key == "condition"
												   select param;

				var necessaryValue = "";
				// Only the last condition parameter counts, since each pass overwrites the value,
				// and only the value 64bitplatform is acted on. Keys here are compared
				// case-sensitively.
				foreach (var condition in necessaryConditionParameters)
				{
					necessaryValue = condition.Value;
				}

				if (necessaryValue == "64bitplatform" && !mEnvironmentWrapper.Is64BitOperatingSystem)
				{
					throw new InvalidOSException("The operating system must be 64bit.");
				}

				var necessaryOSTypeParameters = from param in Parameters
												where param.Key == "ostype"
												select param;

				// Every ostype parameter must equal the current product type, so listing two
				// different types rejects every system; any matching invalidostype also rejects
				// it. Values are converted to OSProductType ignoring case.
				foreach (var paramstype in necessaryOSTypeParameters)
				{
					if (currentOS.ProductType != (byte)Utility.ConvertToEnum<jaltaRen.Framework.Common.Windows.OSProductType>(paramstype.Value, true))
					{
						throw new InvalidOSException(string.Format("The operating system must be a {0}.", paramstype.Value ?? string.Empty));
					}
				}

				var invalidOSTypeParameters = from param in Parameters
											  where param.Key == "invalidostype"
											  select param;

				foreach (var paramstype in invalidOSTypeParameters)
				{
					if (currentOS.ProductType == (byte)Utility.ConvertToEnum<jaltaRen.Framework.Common.Windows.OSProductType>(paramstype.Value, true))
					{
						throw new InvalidOSException(string.Format("The operating system cannot be a {0}.", paramstype.Value ?? string.Empty));
					}
				}
			}
		}

		/// <summary>
		/// Returns an empty list when there are no Parameters or no invalidos entries. A parse
		/// failure in any entry propagates to Process as an unknown error.
		/// </summary>
		private IEnumerable<jaltaRen.Framework.Common.Windows.OSVersionInfo> GetInvalidOperatingSystems()
		{
			if (Parameters != null)
			{
				var operatingSystemList = new List<jaltaRen.Framework.Common.Windows.OSVersionInfo>();

				Parameters
					.Where(param => param.Key == "invalidos")
					.ForEach(param =>
					{
						var operatingSystem = GetOperatingSystemAndServicePackFromString(param.Value);
						operatingSystemList.Add(operatingSystem);
					});

				if (operatingSystemList.Any())
				{
					return operatingSystemList;
				}
			}

			return new List<jaltaRen.Framework.Common.Windows.OSVersionInfo>();
		}

		/// <summary>
		/// Parses "name" or "name,servicepack", where the service pack is either a number or the
		/// word any, which is stored as cAnyServicePack. Without a second part, the service pack
		/// keeps whatever the parsed OSVersionInfo holds. A second part that is neither any nor a
		/// number makes Int16.Parse throw, and text after a second comma is ignored.
		/// </summary>
		private static OSVersionInfo GetOperatingSystemAndServicePackFromString(string operatingSystemString)
		{
			string[] operatingSystemAndServicePack = operatingSystemString.Split(new[] { ',' });

			var operatingSystem = new jaltaRen.Framework.Common.Windows.OSVersionInfo(
				jaltaRen.Framework.Common.Windows.OSVersionInfo.GetOSVersionInfoFromString(
				operatingSystemAndServicePack[0]));
			operatingSystem.ExtendedPropertiesAreSet = true;
			if (operatingSystemAndServicePack.Length > 1)
			{
				operatingSystem.OSServicePackMajor =
					operatingSystemAndServicePack[1] == "any" ? (cAnyServicePack) : Int16.Parse(operatingSystemAndServicePack[1]);
			}

			return operatingSystem;
		}

		private void VerifyCurrentOperatingSystemIsEqualToOrHigherThanMinimumAllowedOperatingSystems()
		{
			var minimumAllowedOperatingSystems = GetMinimumAllowedOperatingSystems();

			bool isBelowRequiredOSVersion = false;

			var currentOS = mOperatingSystemVersionInfo;
			// Major and minor versions are replaced with those from OSVersionExtension.OSVersion
			// before any comparison or logging.
			currentOS.OSMajorVersion = OSVersionExtension.OSVersion.MajorVersion;
			currentOS.OSMinorVersion = OSVersionExtension.OSVersion.MinorVersion;

			jaltaRen.Framework.Common.Logging.Logger.Log(Level.Info,
				"Detected OS Version Name: [{0}] Version Number: [{1}.{2}] Version String [{3}]", currentOS.OSVersionString, currentOS.OSMajorVersion, currentOS.OSMinorVersion, currentOS.OSVersion);

			// Each minimum must be met, and the first one not met throws. Ties are broken in turn:
			// a lower version fails; with an equal version, a lower service pack fails; with equal
			// service packs, a lower ProductType fails. Example: with a minimum of Vista SP2,
			// Vista SP1 fails, and Vista SP2 passes unless its product type is lower.
			foreach (var minimumAllowedOS in minimumAllowedOperatingSystems)
			{
				// Current OS < Minimum Requirement then throw
				if (currentOS <= minimumAllowedOS)
				{
					if (currentOS < minimumAllowedOS)
					{
						isBelowRequiredOSVersion = true;
					}
					else if (currentOS.OSServicePackMajor <= minimumAllowedOS.OSServicePackMajor)
					{
						if (currentOS.OSServicePackMajor < minimumAllowedOS.OSServicePackMajor)
						{
							isBelowRequiredOSVersion = true;
						}
						else
						{
							// workstation vs WindowsServer vs domain controller, ect…
							if (currentOS.ProductType < minimumAllowedOS.ProductType)
							{
								isBelowRequiredOSVersion = true;
							}
						}
					}
				}

				if (isBelowRequiredOSVersion)
				{
					// Service pack 0 is left out of the message; any other value is shown as SP
					// followed by the number.
					throw new InvalidOSException(string.Format("The OS version of this system is below the minimum acceptable OS version. The minimum version is: {0} {1}. Please refer to the documentation for a list of supported operating systems.", minimumAllowedOS.OSVersionString, minimumAllowedOS.OSServicePackMajor == 0 ? String.Empty : "SP" + minimumAllowedOS.OSServicePackMajor));
				}
			}

		}

		/// <summary>
		/// A parse error in any minimumos entry discards all entries and falls back to the default
		/// with a logged warning. Having no entries also yields the default.
		/// </summary>
		private IEnumerable<OSVersionInfo> GetMinimumAllowedOperatingSystems()
		{
			if (Parameters != null)
			{
				try
				{
					var operatingSystemList = new List<jaltaRen.Framework.Common.Windows.OSVersionInfo>();

					Parameters
						.Where(param => param.Key == "minimumos")
						.ForEach(param =>
						         	{
						         		var operatingSystem = GetOperatingSystemAndServicePackFromString(param.Value);
						         		operatingSystemList.Add(operatingSystem);
						         	});

					if (operatingSystemList.Any())
					{
						return operatingSystemList;
					}
				}
				catch (Exception)
				{
					Logger.Log(Level.Warn,
										 "Friendly warning, unable to parse minimum OS version, defaulting to {0} with Service Pack {1}",
										 cDefaultMinimumOperatingSystem, cDefaultMinimumOperatingSystem.OSServicePackMajor);
				}
			}

			return new List<jaltaRen.Framework.Common.Windows.OSVersionInfo> { cDefaultMinimumOperatingSystem };
		}

		#endregion

		#region Internal Members

		private readonly ILicenseUtility mLicenseUtility;
		private readonly OSVersionInfo mOperatingSystemVersionInfo;
		private readonly jaltaRen.Framework.Common.Windows.IEnvironment mEnvironmentWrapper;
		private readonly IOperatingSystemUtility mOperatingSystemUtility;
		/// <summary>
		/// Marker stored for a service pack written as any; in the invalid-OS check it matches any
		/// current service pack.
		/// </summary>
		private const Int16 cAnyServicePack = -2;
		/// <summary>
		/// Default minimum used when no minimumos entry can be used: Vista with service pack 2.
		/// </summary>
		private readonly jaltaRen.Framework.Common.Windows.OSVersionInfo cDefaultMinimumOperatingSystem = new jaltaRen.Framework.Common.Windows.OSVersionInfo(OSVersionInfo.Vista) { OSServicePackMajor = 2, ExtendedPropertiesAreSet = true };

		#endregion
	}
}
