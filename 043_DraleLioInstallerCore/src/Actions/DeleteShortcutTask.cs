/*
 * Removes a named Start Menu shortcut and, when the flag parameter says so, the shortcut of the
 * same name on the all-users desktop. Initialize fills the name, folder and flag fields from the
 * task parameters. Process then checks each .lnk file through the file manager and deletes it
 * through the shortcut factory. Any exception becomes a retry message with warning severity.
 */
using System;
using System.IO;
using System.Windows.Forms;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Utils;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;

namespace DraleLio.Installer.Core.Actions
{
    public class DeleteShortcutTask : BaseActionTask
    {
        #region Private Variables

        private string mName;
        private string mPath;
        private bool mAlsoDeleteDesktopShortcut;
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        private readonly IShortCutFactory mShortCutFactory;
        #endregion

        #region Constructor

        public DeleteShortcutTask( IFileAndDirectoryManager aFileAndDirectoryManager, IShortCutFactory aShortCutFactory )
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            mShortCutFactory = aShortCutFactory;
        }

        public DeleteShortcutTask() : this( new FileAndDirectoryManager(), new ShortCutFactory() )
        {
        }

        #endregion

        #region Public Methods

        public override void Process()
        {
            ClearErrorDetail();
            Logger.Log(Level.Debug, "Started Delete Shortcut Task");
            
            try
            {
                // Initialize must run before the path is built. Without a shortcutPath parameter,
                // mPath stays null, Path.Combine throws, and the catch records the retry message.
                Initialize();

                // Existence is checked on the name plus .lnk, while DeleteShortCut takes the
                // folder and the bare name. For example, shortcutPath Apps and shortcutName Viewer
                // check <start menu>\Apps\Viewer.lnk.
                var path = Path.Combine( mPath, mName + ".lnk" );
                Logger.Log( Level.Info, "Checking if {0} exists", path );

                if( mFileAndDirectoryManager.FileExists( path ) )
                {
                    Logger.Log(Level.Debug, "{0} exists. Deleting shortcut.", path);
                    mShortCutFactory.DeleteShortCut(mPath, mName);
                }
                else
                {
                    // A missing shortcut is not an error, so a repeat run adds no message.
                    Logger.Log(Level.Info, "{0} does not exist", path);
                }

                // This uses the common desktop, not the current user's. It is checked whether or
                // not the Start Menu shortcut existed.
                var desktopFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                if( mAlsoDeleteDesktopShortcut && mFileAndDirectoryManager.FileExists( Path.Combine( desktopFolderPath, mName + ".lnk" ) ) )
                {
                    Logger.Log(Level.Debug, "Deleting {0}", desktopFolderPath, mName);
                    mShortCutFactory.DeleteShortCut(desktopFolderPath, mName);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "An error occurred while deleting shortcuts {0}", ex);
                mErrors.AppendLine(
                    "Exception caught while attempting to delete shortcut. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail(ErrorSeverity.Warning, null);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Path and name are cleared so values from an earlier run do not carry over. Keys match
        /// case-insensitively, unknown keys are ignored, and a repeated key keeps its last value.
        /// </summary>
        private void Initialize()
        {
            mPath = null;
            mName = null;

            foreach( TaskParameter parameter in Parameters )
            {
                Logger.Log( this, Level.Verbose, "Parameter: {0}, {1}", parameter.Key, parameter.Value );

                if ( String.Compare( parameter.Key, "shortcutPath", StringComparison.InvariantCultureIgnoreCase ) == 0 )
                {
                    // The path value is joined onto the expanded [STARTMENU] folder without being
                    // expanded itself, unlike shortcutName.
                    mPath = Path.Combine(Utility.ExpandEnvironmentAndSpecialFolders("[STARTMENU]"), parameter.Value);
                    Logger.Log(Level.Debug, "mPath is set to {0}", mPath);
                }
                else if ( String.Compare( parameter.Key, "shortcutName", StringComparison.InvariantCultureIgnoreCase ) == 0 )
                {
                    mName = Utility.ExpandEnvironmentAndSpecialFolders( parameter.Value );
                    Logger.Log( Level.Debug, "mName is set to {0}", mName );
                }
                else if ( String.Compare( parameter.Key, "alsoDeleteDesktopShortcut", StringComparison.InvariantCultureIgnoreCase ) == 0 )
                {
                    // Convert.ToBoolean gives false for null, accepts true or false in any case,
                    // and throws FormatException on other text, which Process catches.
                    mAlsoDeleteDesktopShortcut = Convert.ToBoolean( parameter.Value );
                    Logger.Log( Level.Debug, "mAlsoDeleteDesktopShortcut is set to {0}", mAlsoDeleteDesktopShortcut.ToString() );
                }
            }
        }

        #endregion
    }
}
