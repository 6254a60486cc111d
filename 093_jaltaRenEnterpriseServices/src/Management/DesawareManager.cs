/*
 * Wraps a licensing-library ClientLicense for the "CCMv5" resource and exposes its license state,
 * translating the library's InstallErrorResults into the DIMACS enum by member name. Most getters
 * run one online validation on first access, tracked by mVerifiedLicense, and then read straight
 * from the ClientLicense. A static constructor pings a host once per process to set
 * mActiveConnection, which picks the install mode for the parameterless InstallDemo. Demo installs
 * without a connection also keep a date-and-type record in the registry to detect reuse, and a
 * completed deferred install triggers a local revalidation.
 */
using System;
using Desaware.MachineLicense35;
using DIMACS = jaltaRen.EnterpriseServices.Management.Types;
using System.Collections;


using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement.Configuration;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.EnterpriseServices.Management
{
	public class DesawareManager
	{
		private const string cRESOURCEFILENAME = "CCMv5";
		private ClientLicense mCcmlic;
		/// <summary>
		/// Static, so it is shared by every instance and set once by the static constructor; later
		/// network changes are not seen.
		/// </summary>
		private static bool mActiveConnection;
		/// <summary>
		/// Set in the finally block of ValidateLicense, so it becomes true even when validation
		/// fails or throws. Property reads therefore validate at most once per instance; later
		/// reads return whatever state the ClientLicense holds.
		/// </summary>
		private bool mVerifiedLicense;

		public DesawareManager()
		{
            mCcmlic = new ClientLicense(cRESOURCEFILENAME);
            // The event handler revalidates locally, so it must be attached before any install can
            // complete.
            mCcmlic.DeferredInstallComplete += new ClientLicense.DeferredInstallCompleteEventHandler(mCcmlic_DeferredInstallComplete);
			// The setter appends the file name with no separator, so InstallDir needs a trailing
			// separator: "C:\App\" becomes "C:\App\CCMv5.dlsc".
			LicenseFilePath = jaltaRen.BAL.Settings.Server.InstallDir;
		}	

		/// <summary>
		/// Runs once before first use of the class and blocks on a network ping.
		/// </summary>
		static DesawareManager()
		{
			checkActiveConnection();		
		}
		
		public bool Licensed
		{
			get
			{
				if (!this.mVerifiedLicense)
					this.ValidateLicense();
				// A demo or deferred license counts as licensed, not only a full license.
				return (this.mCcmlic.DemoVersion || this.mCcmlic.DeferredLicense || this.mCcmlic.Licensed);
			}
		}

		public bool DemoLicense
		{
			get
			{
				if (!this.mVerifiedLicense)
					this.ValidateLicense();
				return this.mCcmlic.DemoVersion;
			}
		}

		public int DemoDaysRemaining
		{
			get
			{
				if (!this.mVerifiedLicense)
					this.ValidateLicense();
				return this.mCcmlic.DemoDaysRemaining;
			}
		}

		public DateTime DemoExpires
		{
			get
			{
				if (!this.mVerifiedLicense)
					this.ValidateLicense();
				return this.mCcmlic.ExpirationDate;
			}
		}

		public bool DemoExpired
		{
			get
			{
				if (!this.mVerifiedLicense)
					this.ValidateLicense();
				// True only when none of the three license kinds holds and no demo days remain.
				return (!Licensed && !DemoLicense && DemoDaysRemaining == 0);
			}  
		}

		public DateTime InstallationDate
		{
			get
			{
				if(!this.mVerifiedLicense)
					this.ValidateLicense();
				return this.mCcmlic.InstallationDate;
			}
		}

		public string InstallationID
		{
			get
			{
				if (!this.mVerifiedLicense)
					this.ValidateLicense();
				return this.mCcmlic.InstallationSerial;
			}
		}

		public bool DeferredLicense
		{
			get
			{
				if (!this.mVerifiedLicense)
					this.ValidateLicense();
				return this.mCcmlic.DeferredLicense;
			}
		}

		public string LicenseFilePath
		{
			get
			{
				return this.mCcmlic.LicenseFilePath;
			}
			set
			{
				string DSLCFile = value;
				// The suffix check stops a second append when a full path is assigned. A null
				// value throws NullReferenceException here.
				if (!DSLCFile.EndsWith("CCMv5.dlsc"))  DSLCFile += "CCMv5.dlsc";
				this.mCcmlic.LicenseFilePath = DSLCFile;
			}

		}

		public IDictionary ServerMetaData
		{
			get
			{
				if (!this.mVerifiedLicense)
					this.ValidateLicense();
				return this.mCcmlic.ServerMetaData;
			}
		}

        public int SubscriptionExpiration
        {
            get
            {
                if (!this.mVerifiedLicense)
                    this.ValidateLicense();
                return this.mCcmlic.SubscriptionExpiration;
            }

			set
            {
				this.mCcmlic.SubscriptionExpiration = value;
            }
        }

        public int SubscriptionDaysRemaining
        {
            get
            {
                if (!this.mVerifiedLicense)
                    this.ValidateLicense();
                return this.mCcmlic.SubscriptionDaysRemaining;
            }
        }

		public string GetInstallErrorDescription(DIMACS.InstallErrorResults aInstallError)
		{
			// Maps the value by name, ignoring case; a DIMACS member with no library counterpart
			// makes Enum.Parse throw ArgumentException.
			InstallErrorResults i = (InstallErrorResults)Enum.Parse(typeof(InstallErrorResults), aInstallError.ToString(), true);
			return this.mCcmlic.GetResultDescription(i);
		}

		public DIMACS.InstallErrorResults InstallLicense(string installCode)
		{
			Logger.Log(Level.Info, "InstallLicense called. Requires Active Connection");

			DIMACS.InstallErrorResults mInstallResult;
			// Always requests ActiveConnection mode, whatever mActiveConnection says.
			InstallErrorResults i = this.mCcmlic.InstallLicense(installCode, InstallationModes.ActiveConnection);
			string errStr = this.mCcmlic.GetResultDescription(i);
			Logger.Log(Level.Info, "InstallLicense results. {0} DSLC path - {1}", errStr, this.mCcmlic.LicenseFilePath);

			mInstallResult = (DIMACS.InstallErrorResults)Enum.Parse(typeof(DIMACS.InstallErrorResults), i.ToString(), true);
			
			return mInstallResult;
		}
		
		public DIMACS.InstallErrorResults InstallDemo()
		{
			return this.InstallDemo(mActiveConnection);
		}

		public DIMACS.InstallErrorResults InstallDemo(bool requiresActiveConnection)
		{
			
			DIMACS.InstallErrorResults mInstallResult;
			InstallErrorResults i;

			if (requiresActiveConnection)
			{
				Logger.Log(Level.Info, "InstallDemo called. Requires Active Connection");

				i = this.mCcmlic.InstallDemo(InstallationModes.ActiveConnection);

                string errStr = this.mCcmlic.GetResultDescription(i);
                Logger.Log(Level.Info, "InstallDemo results. " + errStr + " DLSC path - " + this.mCcmlic.LicenseFilePath);

                mInstallResult = (DIMACS.InstallErrorResults)Enum.Parse(typeof(DIMACS.InstallErrorResults), i.ToString(), true);

				// On a network or machine-data failure, the result is replaced by a deferred
				// attempt. Recursion is only one level deep, because the false branch never
				// recurses.
				if (i == InstallErrorResults.NetError || i == InstallErrorResults.MachineDataProblem)
				{
					Logger.Log(Level.Error, "InstallDemo Failure there is a problem with the license server. Trying a deferred license");
					mInstallResult = this.InstallDemo(false);
				}
			}
			else
			{
				Logger.Log(Level.Info, "InstallDemo called. NO Active Connection");

				i = this.mCcmlic.InstallDemo(InstallationModes.ManualDeferred);
                
				string errStr = this.mCcmlic.GetResultDescription(i);
				Logger.Log(Level.Info, "InstallDemo results. " + errStr + " DLSC path - " + this.mCcmlic.LicenseFilePath);

				// Check for previous demo installs. Use the registry to ensure we leave some trace
                string subKeyRegPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Internet Explorer\\pf";
                // Creates the key in the 32-bit view before reading it. Missing values come back
                // as the defaults "Empty", 0 and false.
                jaltaRen.Framework.Common.Registry.RegistryKeyEx.CreateSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\Microsoft\Internet Explorer\pf");
				
				object installDate = Microsoft.Win32.Registry.GetValue(subKeyRegPath, "InstallDate", "Empty");
				object installType = Microsoft.Win32.Registry.GetValue(subKeyRegPath, "InstallType", 0);
				object hasInstall = Microsoft.Win32.Registry.GetValue(subKeyRegPath, "HasInstall", false);
				
				// A stored date means a demo was installed before. Example: day 0 stores type 1; a
				// second install on day 5 rewrites the date to day 5 and sets type 2 with
				// HasInstall; a third install on day 6 then yields DemoAlreadyUsed.
				if(installDate.ToString() != "Empty")
				{
					try
					{
						DateTime InstallDate = System.Convert.ToDateTime(installDate.ToString());
						// Any install more than 30 days after the stored date is refused, whatever
						// the stored type.
						if(DateTime.Now > InstallDate.AddDays(30))
						{
							i = InstallErrorResults.DemoAlreadyUsed;
						}
						else if(System.Convert.ToInt32(installType) == 1)
						{
							// Type 1 is promoted to 2 and the date is reset to today. The
							// library's result i is kept, so this install can still succeed.
							Microsoft.Win32.Registry.SetValue(subKeyRegPath, "InstallDate", DateTime.Now.Date.ToString());
							Microsoft.Win32.Registry.SetValue(subKeyRegPath, "InstallType", 2);
							Microsoft.Win32.Registry.SetValue(subKeyRegPath, "HasInstall", true);
						}
						else if (System.Convert.ToBoolean(hasInstall) || System.Convert.ToInt32(installType) == 2)
						{
							// We've seen this installation before
							i = InstallErrorResults.DemoAlreadyUsed;
						}
					}
					catch
					{
						// An unparseable date or value is also treated as a used demo.
						i = InstallErrorResults.DemoAlreadyUsed;
					}
				}
				else
				{
					// First install on this machine: the library result stands and type 1 is
					// recorded for the next check.
					Microsoft.Win32.Registry.SetValue(subKeyRegPath, "InstallDate", DateTime.Now.Date.ToString());
					Microsoft.Win32.Registry.SetValue(subKeyRegPath, "InstallType", 1);
					Microsoft.Win32.Registry.SetValue(subKeyRegPath, "HasInstall", false);
				}

				mInstallResult = (DIMACS.InstallErrorResults)Enum.Parse(typeof(DIMACS.InstallErrorResults), i.ToString(), true);
			}

			return mInstallResult;
		}

		public bool VerifyInstallCode(string installCode)
		{
			return mCcmlic.VerifyInstallationCode(installCode);
		}
		
		/// <summary>
		/// The public overload always validates online; local-only validation is reached only
		/// through the deferred-install handler.
		/// </summary>
		public void ValidateLicense()
		{
			ValidateLicense(false);
		}
		
		public DIMACS.InstallErrorResults UpdateLicense()
		{
			InstallErrorResults mLastResult = this.mCcmlic.UpdateLicense(false);
			return (DIMACS.InstallErrorResults)Enum.Parse(typeof(DIMACS.InstallErrorResults), mLastResult.ToString(), true);
		}

		public DateTime GetActivationServerTime(int aWaitTime)
		{
			return mCcmlic.GetActivationServerTime(aWaitTime);
		}

		/// <summary>
		/// Only MachineLicenseException is caught; any other exception propagates, but the finally
		/// block still marks the license as verified. Statuses other than Valid or DeferredValid
		/// are only logged, never thrown.
		/// </summary>
		private void ValidateLicense(bool LocalValidationOnly)
		{
			ValidationStatus v = ValidationStatus.Valid;
			try
			{
				if (LocalValidationOnly)
				{
					// VerificationMode is set before each VerifyLicense call so that the mode
					// matches the flag passed to it.
					this.mCcmlic.VerificationMode = VerificationModes.Local;
					v = this.mCcmlic.VerifyLicense(false);
				}
				else
				{
					this.mCcmlic.VerificationMode = VerificationModes.Online;
					v = this.mCcmlic.VerifyLicense(true);
				}
				if (v != ValidationStatus.Valid && v != ValidationStatus.DeferredValid)
				{
					Logger.Log(Level.Error, "ValidateLicense Failed {0}", this.mCcmlic.GetResultDescription(v));
				}
			}
			catch(MachineLicenseException x)
			{
				// An AsyncOperation exception means a background library operation is still
				// running; it is logged apart from other failures.
				if(x.ExceptionType == MachineLicenseException.MachineLicenseExceptionTypes.AsyncOperation)
				{
					Logger.Log(Level.Error, "Background operation in progress");
				}
				else
				{
					Logger.Log(Level.Error, "Exception occurred during ValidateLicense: {0}", x);
				}
			}
			finally
			{
				this.mVerifiedLicense = true;
			}
		}
        
		/// <summary>
		/// mActiveConnection is true only for a successful ping reply; any exception, such as a
		/// failed name lookup, leaves it false.
		/// </summary>
		private static void checkActiveConnection()
		{
			try
			{
				System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
				System.Net.NetworkInformation.PingReply pingReply = ping.Send("www.vendor.example");
				mActiveConnection = pingReply.Status == System.Net.NetworkInformation.IPStatus.Success;
			}
			catch(Exception ex)
			{
                Logger.Log(Level.Debug, "checkActiveConnection Failed {0}", ex);
				mActiveConnection = false;
			}
		}

#region InternalHandlers

		/// <summary>
		/// Runs when the library finishes a deferred install. Local validation refreshes the cached
		/// license state without another network round trip.
		/// </summary>
		private void mCcmlic_DeferredInstallComplete(Object Sender, ClientLicenseEventArgs e)
        {
            ValidateLicense(true);
        }
        

#endregion
	}
}
