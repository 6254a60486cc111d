/*
 * Checks that the drives used by the installation have room for the packages about to be deployed,
 * and that the install drive stays above the configured free-space thresholds. Process reads
 * optional thresholds from Parameters and sums the file sizes of each DeployPackageTask's
 * packageLocation. It then multiplies that sum by how many of the backup, install and ProgramData
 * directories share each drive. Uninstall runs, and runs whose product version equals the
 * configured version, skip all checks. Results go to mErrors, and severity is raised to Error for
 * shortfalls or failures.
 */
#region Using Directives
#region .NET
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
#endregion // .NET

#region 3rd Party

#endregion // 3rd Party

#region jaltaRen
using jaltaRen.Configuration.TaskManagement;


using jaltaRen.Framework.Common.Utils;



#endregion // jaltaRen

#region Project
using DraleLio.Installer.Core.Data;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Collections;
#endregion
#endregion

namespace DraleLio.Installer.Core.Actions.SystemCheckTasks
{
	public class CheckMinimumHardDriveSpaceTask : BaseActionTask
	{
        private readonly IHardDriveUtility mHardDriveUtility;
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;

		#region Constructors

		public CheckMinimumHardDriveSpaceTask(IHardDriveUtility hardDriveUtility, IFileAndDirectoryManager fileAndDirectoryManager)
		{
			mHardDriveUtility = hardDriveUtility;
            mFileAndDirectoryManager = fileAndDirectoryManager;
		}

		public CheckMinimumHardDriveSpaceTask()
			: this(new HardDriveUtility(), new FileAndDirectoryManager())
		{
		}

		#endregion

		#region Member Variables

        /// <summary>
        /// Defaults are in gigabytes; Initialize may overwrite both from the minimumHardDriveSpace
        /// and criticalHDSpace parameters before they are used.
        /// </summary>
        private int mMinimumNumberOfGB = 1;
		private int mCriticalNumberOfGB = 5;

		#endregion

		#region Public Members

		public override void Process()
		{
			Dictionary<string, long> deploymentPackages;

			Int64 requiredHardDriveSpace;
			ClearErrorDetail();
			ErrorSeverity severity = ErrorSeverity.Warning;
			try
			{
				if (GlobalData.ConfigurationData.UninstallMode || jaltaRen.BAL.Settings.SettingsCommonWrapper.ProductVersion == GlobalData.ConfigurationData.Version)
				{
					//We will not be deploying, thus we don't look at the hard drive space.
					//And also skip this check if a product version vs configdata version shows its an upgrade, will be caught later if its not.
					Logger.Log(Level.Info, "Uninstalling or Repair/Change mode detected - hard drive space check irrelevant");
					return;
				}

				// Parameters are read before validation so configured sizes are the ones
				// validated. Initialize keeps the defaults when no Parameters are supplied.
				Initialize();

				ValidateParameters();

				// A backup path starting with two backslashes is treated as UNC and gets no drive;
				// otherwise its first character is taken as the drive letter. A path shorter than
				// two characters throws here and is caught by the general catch with Error
				// severity.
				var isBackupDirUncPath = SettingsCommonWrapper.BackupDir.Substring(0, 2) == @"\\";
				IDriveInfoWrapper backupDirectoryDrive = isBackupDirUncPath ? null : mHardDriveUtility.GetDriveInfo(SettingsCommonWrapper.BackupDir.Substring(0, 1));

                if (isBackupDirUncPath)
				{
					AppendLineToErrorAndLog(Level.Warn, "The installer is unable to detect the available hard drive space because the path for the backup directory location is a UNC path.");
				    severity = ErrorSeverity.Warning;
				}
				// The install and system drives are also resolved from the first character only;
				// the system drive comes from the expanded %programdata% path.
				var installationDirectoryDrive = mHardDriveUtility.GetDriveInfo(SettingsCommonWrapper.InstallDir.Substring(0,1));
				var systemDrive = mHardDriveUtility.GetDriveInfo((Utility.ExpandEnvironmentAndSpecialFolders("%programdata%").Substring(0, 1)));
				var deploymentSteps = GlobalData.ConfigurationData.DeploymentSteps;
				if (deploymentSteps!= null)
				{
					var deployPackageTasks = deploymentSteps.OfType<DeployPackageTask>().ToList();

                    deploymentPackages = new Dictionary<string, long>();

					deployPackageTasks.ForEach(dpt =>
						{
							var packageLocationParameter =
								dpt.Parameters.FirstOrDefault(param => 
									String.Compare(param.Key, "packageLocation", StringComparison.InvariantCultureIgnoreCase) == 0);

                            if (packageLocationParameter != null)
                            {
                                var location = packageLocationParameter.Value;

                                // Each package location is used as a dictionary key, so two tasks
                                // pointing at the same location make Add throw, which the general
                                // catch reports as an Error.
                                var length = mFileAndDirectoryManager.GetFileInfo(location).Length;
                                deploymentPackages.Add(location, length);
                            }
						});

                    requiredHardDriveSpace = 0;
					deploymentPackages.ForEach(
						package => requiredHardDriveSpace = requiredHardDriveSpace + package.Value);

					// Counts how many of the three directories live on each drive, keyed by
					// lower-cased name so that differently cased names merge. Example: install and
					// ProgramData are on C:, backup is on D:, and the packages total 2GB, so C:
					// must have 4GB free and D: 2GB. When the backup path is UNC, only two
					// directories are counted.
					var driveSpaceCount  =  new Dictionary<string, int>();

                    if (backupDirectoryDrive != null)
                    {
                        driveSpaceCount.Add(backupDirectoryDrive.Name.ToLower(), 1);
                    }

					if (driveSpaceCount.ContainsKey(installationDirectoryDrive.Name.ToLower()))
					{
						driveSpaceCount[installationDirectoryDrive.Name.ToLower()]++;
					}
					else
					{
						driveSpaceCount.Add(installationDirectoryDrive.Name.ToLower(), 1);
					}

					if (driveSpaceCount.ContainsKey(systemDrive.Name.ToLower()))
					{
						driveSpaceCount[systemDrive.Name.ToLower()]++;
					}
					else
					{
						driveSpaceCount.Add(systemDrive.Name.ToLower(), 1);
					}

                    // Every drive is checked and each shortfall adds its own line, so several
                    // drives can be reported at once.
                    foreach (var drive in driveSpaceCount)
					{
						if (mHardDriveUtility.GetDriveInfo(drive.Key).TotalFreeSpace < drive.Value*requiredHardDriveSpace)
						{
							severity = ErrorSeverity.Error;
							mErrors.AppendLine(string.Format("Not enough space free on drive {0}", drive.Key));
						}
					}
				}

				// The critical threshold is tested first, so a drive at or below it reports only
				// the blocking error and not the recommendation message. This test runs even when
				// no deployment steps are configured.
				if (Utility.FromBytesToGigaBytes(installationDirectoryDrive.TotalFreeSpace) <= mCriticalNumberOfGB)
				{
					mErrors.AppendLine(string.Format("The installation cannot proceed with less than {0}GB hard drive space.  Please clear up some space or deploy to a different drive.", mCriticalNumberOfGB));
					severity = ErrorSeverity.Error;
				}
				else if (Utility.FromBytesToGigaBytes(installationDirectoryDrive.TotalFreeSpace) <= mMinimumNumberOfGB)
				{
					mErrors.AppendLine(string.Format("The minimum recommended amount of hard drive space is {0}GB.", mMinimumNumberOfGB));
				}
			}
			catch (InvalidDriveException ex)
			{
				AppendLineToErrorAndLog(Level.Warn,
									 "Invalid hard drive detected. The hard drive of the installation directory must be a rooted fixed drive.");
				severity = ErrorSeverity.Error;
			}
			catch (Exception ex)
			{
				AppendLineToErrorAndLog(Level.Error, "Exception caught while attempting to check hard drive space: {0}", ex);
				severity = ErrorSeverity.Error;
			}
			finally
			{
				ConfigureErrorDetail(severity);
			}
		}

		#endregion

		#region Private Members

		/// <summary>
		/// A non-positive minimum only adds a message; severity is left as it was.
		/// </summary>
		private void ValidateParameters()
		{
            
			if (mMinimumNumberOfGB <= 0)
			{
				Logger.Log(Level.Error, @"The Hard Drive Space pre-req has was supplied with an invalid minimum size: {0} GB", mMinimumNumberOfGB);
				mErrors.AppendLine(string.Format(@"The Hard Drive Space pre-req has was supplied with an invalid minimum size: {0} GB", mMinimumNumberOfGB));
			}
		}
		private void Initialize()
		{
			
				if (Parameters == null)
					return;
				// Keys are matched ignoring case, and when a key appears more than once the last
				// one wins. A value Convert.ToInt32 cannot read throws, and Process reports it as
				// an Error.
				foreach (TaskParameter parameter in Parameters)
				{
					if (String.Equals(parameter.Key, "minimumHardDriveSpace", StringComparison.InvariantCultureIgnoreCase))
					{
						mMinimumNumberOfGB = Convert.ToInt32(parameter.Value);
					}

					if (String.Equals(parameter.Key, "criticalHDSpace", StringComparison.InvariantCultureIgnoreCase))
					{
						mCriticalNumberOfGB = Convert.ToInt32(parameter.Value);
					}
				}
			}

		#endregion
	}
}
