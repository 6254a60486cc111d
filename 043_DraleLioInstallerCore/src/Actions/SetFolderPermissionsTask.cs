/*
 * Grants a local user account permissions on a folder, creating the folder when needed, using the
 * Folder and Username task parameters. ProcessParameters expands both values and fills
 * [INSTANCENAME] in the user name from the SQL data source in the server connection string.
 * Missing parameters or any failure become a retry message, while a user name that does not exist
 * locally is only logged. Uninstall runs do nothing.
 */
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Text.RegularExpressions;

namespace DraleLio.Installer.Core.Actions
{
    public class SetFolderPermissionsTask : BaseActionTask
    {
        private readonly INTSecurityWrapper mSecurityWrapper;
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;

        /// <summary>
        /// Both properties are reset and refilled by ProcessParameters on each run.
        /// </summary>
        private string Username { get; set; }
        private string Folder { get; set; }

        #region Constructor

        public SetFolderPermissionsTask( INTSecurityWrapper aSecurityWrapper, IFileAndDirectoryManager aFileAndDirectoryManager )
        {
            mSecurityWrapper = aSecurityWrapper;
            mFileAndDirectoryManager = aFileAndDirectoryManager;
        }

        public SetFolderPermissionsTask() : this( new NTSecurityWrapper(), new FileAndDirectoryManager() )
        {
        }

        #endregion

        public override void Process()
        {
            Logger.Log( Level.Debug, "Started SetFolderPermission task." );

            ClearErrorDetail();
            
            try
            {
                // This check is inside the try, so the finally below still runs
                // ConfigureErrorDetail on the uninstall path.
                if ( GlobalData.ConfigurationData.UninstallMode )
                {
                    Logger.Log( Level.Debug, "This task will not run on uninstall." );
                    return;
                }

                ProcessParameters();

                if ( String.IsNullOrEmpty( Username ) )
                {
                    // The thrown exceptions are caught below, so a missing parameter becomes the
                    // retry message, with the missing value shown as empty text.
                    throw new ArgumentNullException( "Username", "No username supplied.  This is a required parameter." );
                }
                if ( String.IsNullOrEmpty( Folder ) )
                {
                    throw new ArgumentNullException( "Folder", "No folder supplied.  This is a required parameter." );
                }

                // An unknown account is not an error: the folder is neither created nor changed,
                // and no message is added.
                if( mSecurityWrapper.DoesUsernameExist( Username ) )
                {
                    if( !mFileAndDirectoryManager.DirectoryExists( Folder ) )
                    {
                        mFileAndDirectoryManager.CreateDirectory( Folder );
                    }
                    mSecurityWrapper.SetPermissionsForFolder( Folder, Username );
                }
                else
                {
                    Logger.Log( Level.Debug, "User account {0} doesn't exist on the local machine.", Username );
                }
            }
            catch( Exception ex )
            {
                Logger.Log(Level.Error, "Exception caught while attempting to set folder permission: {0}", ex );
                mErrors.AppendLine(
                    string.Format("Couldn't set permission for {0} on folder {1}. Please click Retry, and if the problem persists check the log for more details.", Username, Folder ) );
            }
            finally
            {
                ConfigureErrorDetail();
            }

            Logger.Log(Level.Debug, "Finished SetFolderPermission task.");
        }

        private void ProcessParameters()
        {
            Folder = null;
            Username = null;

            // Keys match case-insensitively and are tested with two separate ifs. A repeated key
            // keeps its last value, and other keys are ignored.
            foreach( var parameter in Parameters )
            {
                Logger.Log( this, Level.Debug, "Parameter: {0}, {1}", parameter.Key, parameter.Value );

                if ( parameter.Key.Equals( "Folder", StringComparison.InvariantCultureIgnoreCase ) )
                {
                    Folder = Utility.ExpandEnvironmentAndSpecialFolders( parameter.Value );
                }
                if ( parameter.Key.Equals( "Username", StringComparison.InvariantCultureIgnoreCase ) )
                {
                    Username = parameter.Value;
                    // [INSTANCENAME] becomes the SQL instance part of the data source, or "." when
                    // there is none. For example "srv\\ZENVAFEN" gives "ZENVAFEN", and "srv" gives ".".
                    if( Regex.IsMatch( Username, @".*\[INSTANCENAME\].*",RegexOptions.IgnoreCase ) )
                    {
                        // The connection string is read only when the placeholder is present, so
                        // other user names do not depend on server settings.
                        var connectionStringBuilder = new ConnectionStringBuilder( SettingsServerWrapper.ConnectionString );
                        // Split takes only the second segment, so a data source of srv\A\B gives
                        // A.
                        var instanceName = connectionStringBuilder.DataSource.Contains( @"\" ) ? connectionStringBuilder.DataSource.Split( '\\' )[1] : ".";
                        Username = Regex.Replace( Username, @"\[INSTANCENAME\]", instanceName, RegexOptions.IgnoreCase );
                    }

                    // Expansion runs after [INSTANCENAME] is replaced, so that placeholder is
                    // already gone when the remaining ones are expanded.
                    Username = Utility.ExpandEnvironmentAndSpecialFolders(Username);
                }
            }
            Logger.Log( Level.Debug, "Attempting to give {0} full permission to {1}", Username, Folder );
        }
    }
}
