/*
 * Makes sure the license file named by DlscFilename sits in the install directory. When it is
 * missing there, the file is moved from the folder of the assembly holding this task's type. When
 * it is missing from both places, the task records an error and sets HasErrors. Uninstall runs
 * skip all of this.
 */
using System;
using System.IO;
using System.Reflection;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Data;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.Installer.Core.Actions
{
    public class MigrateLicenseTask : BaseActionTask
    {
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;

        /// <summary>
        /// This field is public and not readonly, so any code can change the file name that both
        /// the check and the move use.
        /// </summary>
        public static string DlscFilename = "CCMv5.dlsc";

        public MigrateLicenseTask( IFileAndDirectoryManager aFileAndDirectoryManager )
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
        }

        public MigrateLicenseTask() : this( new FileAndDirectoryManager() )
        {
        }


        public override void Process()
        {
            Logger.Log(Level.Info, "Migrate License Task started");

            ClearErrorDetail();

            if ( GlobalData.ConfigurationData.UninstallMode )
            {
                Logger.Log( Level.Debug, "Uninstall mode detected.  Bypassing license migration." );
                return;
            }

            try
            {
                // This first check calls File.Exists directly, not through
                // mFileAndDirectoryManager, so a substituted manager does not affect it.
                if ( !File.Exists( Path.Combine( SettingsCommonWrapper.InstallDir, DlscFilename ) ) )
                {
                    Logger.Log( Level.Debug, "No license present in the installdir.  Migrate existing license." );
                    // GetType() returns the runtime type, so a derived task looks beside its own
                    // assembly.
                    var source =
                        Path.Combine(
                            new FileInfo( Assembly.GetAssembly( GetType() ).Location ).Directory.FullName, DlscFilename );
                    if( !mFileAndDirectoryManager.FileExists( source) )
                    {
                        Logger.Log( Level.Error, "No license exists anywhere!  Your system will not function." );
                        // Only this case sets HasErrors directly; the exception path only appends
                        // a message.
                        HasErrors = true;
                        mErrors.AppendLine(
                            "No license can be found on your system.  Please re-run the installer to deploy this software." );
                    }
                    else
                    {
                        Logger.Log( Level.Info, "Migrating license file" );
                        if ( !mFileAndDirectoryManager.DirectoryExists( SettingsCommonWrapper.InstallDir ) )
                        {
                            mFileAndDirectoryManager.CreateDirectory( Common.InstallDir );
                        }
                        var destination = Path.Combine( SettingsCommonWrapper.InstallDir, DlscFilename );
                        if( mFileAndDirectoryManager.FileExists(destination))
                        {
                            // Setting the attributes to Normal clears flags such as read-only on a
                            // file already at the destination before the move.
                            mFileAndDirectoryManager.SetAttributes( destination, FileAttributes.Normal );
                        }
                        // This is a move, not a copy, so after success the file no longer exists
                        // beside the assembly.
                        mFileAndDirectoryManager.Move( source, destination );
                        Logger.Log( Level.Debug, "License migration completed successfully." );
                    }
                }
                else
                {
                    Logger.Log( Level.Debug, "System license present.  No migration required." );
                }
            }
            catch( Exception ex )
            {
                Logger.Log( Level.Error, "Exception caught while attempting to migrate license: " + ex );
                mErrors.AppendLine(
                    "Exception caught while attempting to migrate license. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
            // This is logged on every path except the uninstall return, including after a caught
            // exception.
            Logger.Log(Level.Info, "Migrate License Task completed");
        }
    }
}
