/*
 * Copies the folder the running installer was loaded from, with all subfolders, into a PFInstaller
 * folder under the install directory. It returns early during uninstall, or when it already runs
 * from that folder. Otherwise it empties the target, rebuilds the tree file by file through the
 * injected file manager, and turns any exception into a retry message.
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
    public class MigrateInstallerTask : BaseActionTask
    {
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;

        public MigrateInstallerTask( IFileAndDirectoryManager aFileAndDirectoryManager )
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
        }

        public MigrateInstallerTask() : this( new FileAndDirectoryManager() )
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            // HasErrors is reset here, so a flag left by an earlier run is cleared even when this
            // run succeeds or skips.
            HasErrors = false;

            if ( GlobalData.ConfigurationData.UninstallMode )
            {
                Logger.Log( Level.Debug, "Uninstall mode detected.  Bypassing MigrateInstaller task." );
                return;
            }

            try
            {
                var targetLocation = Path.Combine( SettingsCommonWrapper.InstallDir, "PFInstaller" );
                var sourceLocation = new FileInfo( Assembly.GetExecutingAssembly().Location ).DirectoryName;

                // The comparison ignores case, as Windows paths do. This return sits inside the
                // try, so ConfigureErrorDetail still runs.
                if( String.Compare( sourceLocation, targetLocation, StringComparison.InvariantCultureIgnoreCase ) == 0 )
                {
                    Logger.Log( Level.Debug, "The installer has already been migrated." );
                    return;
                }

                if( mFileAndDirectoryManager.DirectoryExists( targetLocation ) )
                {
                    // Deleting recursively first means files no longer in the source do not linger
                    // in the target. The existence check after it then creates a fresh, empty
                    // folder.
                    mFileAndDirectoryManager.DeleteDirectory( targetLocation, true );
                }

                Logger.Log( Level.Debug, "migrating installer from {0} to {1}", sourceLocation, targetLocation );

                if( !mFileAndDirectoryManager.DirectoryExists( targetLocation ) )
                {
                    mFileAndDirectoryManager.CreateDirectory( targetLocation );
                }

                foreach( var file in mFileAndDirectoryManager.GetFiles( sourceLocation, "*.*", SearchOption.AllDirectories ) )
                {
                    // Each target path swaps the source prefix for the target one. For example,
                    // C:\Setup\bin\a.dll with source C:\Setup becomes
                    // <InstallDir>\PFInstaller\bin\a.dll. Missing subfolders are created before
                    // the overwriting copy.
                    var target = file.Replace( sourceLocation, targetLocation );
                    var fileInfo = new FileInfo( target );
                    var targetDir = fileInfo.DirectoryName;
                    if ( !mFileAndDirectoryManager.DirectoryExists( targetDir ) )
                    {
                        mFileAndDirectoryManager.CreateDirectory( targetDir );
                    }
                    mFileAndDirectoryManager.Copy( file, target, true );
                }

                Logger.Log( Level.Debug, "installer migration complete." );
            }
            catch( Exception ex )
            {
                mErrors.AppendLine(
                    "There was an error while attempting to migrate the installer. Please click Retry, and if the problem persists check the log for more details.");
                Logger.Log( Level.Error, "Exception caught while attempting to migrate installer: {0}", ex );
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }
    }
}
