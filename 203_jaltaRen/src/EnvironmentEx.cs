using System;
using System.Collections.Specialized;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen
{
    /// <summary>
    /// A class to wrap frequently call extensions to the .NET <see
    /// cref="Environment"/> class.
    /// </summary>
    public class EnvironmentEx
    {
        /// <summary>
        /// The path to the special folders section of the registry.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Provides access to the folder paths in the Windows registry.
        /// </para>
        /// </remarks>
        /// <seealso href="http://msdn.microsoft.com/library/microsoft.win32.registry.aspx"/>
        /// <seealso href="http://msdn.microsoft.com/library/ewy2t5e0.aspx"/>
        private const string mShellFoldersPath =
            @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders\";

        ///<summary>
        /// A name:value collection of folder keys and their value paths.
        ///</summary>
        private static readonly NameValueCollection mFolders = new NameValueCollection();

        #region SpecialFolders enumeration
        ///<summary>
        /// A list of Windows folders that can be queried.
        ///</summary>
        public enum SpecialFolders
        {
            /// <summary>
            /// Contains application data of the user.
            /// </summary>
            AppData,

            /// <summary>
            /// Contains cookies.
            /// </summary>
            Cookies,

            /// <summary>
            /// Desktop.
            /// </summary>
            Desktop,

            /// <summary>
            /// Contains favorites.
            /// </summary>
            Favorites,

            /// <summary>
            /// Contains net favorites.
            /// </summary>
            NetHood,

            /// <summary>
            /// Contains personal items.
            /// </summary>
            Personal,

            /// <summary>
            /// Contains Pictures.
            /// </summary>
            MyPictures,

            /// <summary>
            /// Contains printers.
            /// </summary>
            PrintHood,

            /// <summary>
            /// Contains recently used items.
            /// </summary>
            Recent,

            /// <summary>
            /// Contains the location of the system's send to menu.
            /// </summary>
            SendTo,

            /// <summary>
            /// Contains the location of the start menu.
            /// </summary>
            StartMenu,

            /// <summary>
            /// Contains templates.
            /// </summary>
            Templates,

            /// <summary>
            /// Contains Programs list.
            /// </summary>
            Programs,

            /// <summary>
            /// Contains the startup items.
            /// </summary>
            Startup,

            /// <summary>
            /// Contains users local settings.
            /// </summary>
            LocalSettings,

            /// <summary>
            /// Contains the users local AppData folder.
            /// </summary>
            LocalAppData,

            /// <summary>
            /// Contains all ActiveX download information.
            /// </summary>
            Cache,

            /// <summary>
            /// Contains a record of all sites visited.
            /// </summary>
            History,

            /// <summary>
            /// Contains font descriptions.
            /// </summary>
            Fonts,

            /// <summary>
            /// Contains default My Music managed by WMP.
            /// </summary>
            MyMusic,

            /// <summary>
            /// Contains administration tools.
            /// </summary>
            AdministrativeTools,

            /// <summary>
            /// Track and save files prior to burning them onto a CD.
            /// </summary>
            CDBurning,

            /// <summary>
            /// Contains default My Videos folder.
            /// </summary>
            MyVideo,

            /// <summary>
            /// Contains administration tools for All Users.
            /// </summary>
            CommonAdministrativeTools,

            /// <summary>
            /// Stores data for an application that is specific to all users 
            /// and is typically supplied by the software vendor to ensure 
            /// proper operation of their application.
            /// </summary>
            CommonAppData,

            /// <summary>
            /// Contains shortcuts that appear on the Desktop for all users.
            /// </summary>
            CommonDesktop,

            /// <summary>
            /// Stores documents that are common to all users.
            /// </summary>
            CommonDocuments,

            /// <summary>
            /// Stores favorites that are common to all users.
            /// </summary>
            CommonFavorites,

            /// <summary>
            /// Contains the programs that appear in the Programs menu of the 
            /// start menu.
            /// </summary>
            CommonPrograms,

            /// <summary>
            /// Contains the start menu shortcuts that are common to all users.
            /// </summary>
            CommonStartMenu,

            /// <summary>
            /// Contains shortcuts for programs that are to run a startup for all users.
            /// </summary>
            CommonStartup,

            /// <summary>
            /// Contians the templates that appear for all users in the New 
            /// dialog box of Windows Explorer.
            /// </summary>
            CommonTemplates,

            /// <summary>
            /// Contains default Music common to all users.
            /// </summary>
            CommonMusic,

            /// <summary>
            /// Contains default Public Pictures folder.
            /// </summary>
            CommonPictures,

            /// <summary>
            /// Contains default Public Videos folder.
            /// </summary>
            CommonVideo
        }
        #endregion

        #region  Public members
        /// <summary>
        /// Get the path referenced by <paramref name="folder"/>.
        /// </summary>
        /// <param name="folder">The <see cref="SpecialFolders"/> value.</param>
        /// <returns>The path for the specified <paramref name="folder"/> value.</returns>
        public static string GetFolderPath( SpecialFolders folder )
        {
            // Fills the shared cache from the registry before the first lookup. Every later call
            // reads the cached values, so folder moves made after that point are not picked up by
            // this class.
            LazyLoad();

            // The cache is keyed by registry value names, not by the enum text, so the enum is
            // mapped first.
            return GetFolderPath(ConvertToSystemFolderName(folder));
        }

        /// <summary>
        /// Gets whether or not the system has the .NET Framework 3.5 SP1
        /// installed.
        /// </summary>
        public static bool IsDotNet35Sp1Installed()
        {
            // Systems reporting a version at or above 6.1.7100.0 return true without touching the
            // disk. Only older versions are checked by folder.
            if (Environment.OSVersion.Version < new Version("6.1.7100.0"))
            {
                var systemRoot = Environment.GetEnvironmentVariable("SystemRoot");
                // Without SystemRoot there is no base for the folder paths, so the answer is false
                // rather than an exception from Path.Combine.
                if(systemRoot == null) { return false; }
                var dotNetFolder32 = System.IO.Path.Combine(
                    systemRoot,
                    @"Microsoft.NET\Framework\v3.5\Microsoft .NET Framework 3.5 SP1");
                var dotNetFolder64 = System.IO.Path.Combine(
                    systemRoot,
                    @"Microsoft.NET\Framework64\v3.5\Microsoft .NET Framework 3.5 SP1");
                // Either the 32-bit or the 64-bit framework folder is enough. Only the directory's
                // existence is checked.
                return System.IO.Directory.Exists(dotNetFolder32) ||
                    System.IO.Directory.Exists(dotNetFolder64);
            }
            else
            {         
                return true;
            }
        }

        /// <summary>
        /// Checks the process to ensure that its 64-bit.
        /// </summary>
        /// <remarks>
        /// 32-bit system would be 4 if it were
        /// </remarks>
        public static bool Is64BitMode()
        {
            // IntPtr is 8 bytes in a 64-bit process and 4 in a 32-bit one. This reports the
            // bitness of the running process, not of the operating system, so a 32-bit process on
            // 64-bit Windows returns false.
            int intPtr = System.Runtime.InteropServices.Marshal.SizeOf( typeof( IntPtr ) );
            return intPtr == 8;
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Determines if the shell folder cache has been initialized and if 
        /// not it will initialize it.
        /// </summary>
        private static void LazyLoad()
        {
            // The cache is filled only while it is empty, so both hives are read once and their
            // values appended together. Nothing in this class ever clears it.
            lock( mFolders )
            {
                if(mFolders.IsNullOrEmpty())
                {
                    // Current user is read before local machine. NameValueCollection.Add keeps every
                    // value added under the same name, so a name present in both hives is returned as
                    // both paths joined by a comma, current-user path first.
                    AddShellFolders( Registry.CurrentUser );
                    AddShellFolders( Registry.LocalMachine );
                }
            }
        }

        /// <summary>
        /// Add the shells folders to the cache.
        /// </summary>
        /// <param name="registryHive">
        /// The registry hive to pull shell folder information from 
        /// (shell path is standard across all hives).
        /// </param>
        /// <remarks>
        /// The operation will open the register at:
        ///<code>
        ///HKEY_????????\Software\Microsoft\Windows\CurrentVersion\Explorer
        ///\Shell Folders
        ///</code>
        /// and then read each value and put it into the folder cache.
        /// </remarks>
        private static void AddShellFolders( RegistryKey registryHive )
        {
            // OpenSubKey opens the key read-only and returns null rather than throwing when it is
            // absent. The using block closes the handle once the values are copied.
            using ( RegistryKey key = registryHive.OpenSubKey( mShellFoldersPath ) )
            {
                if ( key == null )
                {
                    // A missing key is logged and skipped so the other hive can still fill the
                    // cache.
                    Logger.Log( Level.Warning,
                                @"Unable to open registry path {0}\{1}",
                                registryHive, mShellFoldersPath );
                    return;
                }

                // Get the registry value names
                string[] valueNames = key.GetValueNames();
                foreach ( var valueName in valueNames )
                {
                    // GetValue expands environment variables in expandable string values. The
                    // empty default keeps a value deleted between listing and reading from coming
                    // back as null. Convert.ToString turns any non-string value into text.
                    mFolders.Add( valueName, Convert.ToString( key.GetValue( valueName, "" ) ) );
                }
            }
        }

        /// <summary>
        /// Get a folder path from the cache.
        /// </summary>
        /// <param name="folderName">The folder name to get.</param>
        /// <returns>
        /// The folder as a string or null if no folder found.
        /// </returns>
        private static string GetFolderPath( string folderName )
        {
            try
            {
                // NameValueCollection matches names without regard to case and returns null for a
                // name it does not hold, so a folder found in neither hive yields null.
                return mFolders[folderName];
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts the <see cref="SpecialFolders"/> to the name of the 
        /// registry value.
        /// </summary>
        /// <param name="folder">The value to convert.</param>
        /// <returns>The windows name of the folder.</returns>
        private static string ConvertToSystemFolderName( SpecialFolders folder )
        {
            // Each string must equal the registry value name exactly. The lookup ignores case but
            // not spacing. CommonMusic, CommonPictures and CommonVideo carry no space while the
            // other common names do, so copy names as written rather than deriving them from the
            // enum text.
            if( folder == SpecialFolders.AdministrativeTools ) { return "Administrative Tools"; }
            if( folder == SpecialFolders.AppData ) { return "AppData"; }
            if( folder == SpecialFolders.Cache ) { return "Cache"; }
            if( folder == SpecialFolders.CDBurning ) { return "CD Burning"; }
            if( folder == SpecialFolders.Cookies ) { return "Cookies"; }
            if( folder == SpecialFolders.Desktop ) { return "Desktop"; }
            if( folder == SpecialFolders.Favorites ) { return "Favorites"; }
            if( folder == SpecialFolders.Fonts ) { return "Fonts"; }
            if( folder == SpecialFolders.History ) { return "History"; }
            if( folder == SpecialFolders.LocalAppData ) { return "Local AppData"; }
            if( folder == SpecialFolders.LocalSettings ) { return "Local Settings"; }
            if( folder == SpecialFolders.MyMusic ) { return "My Music"; }
            if( folder == SpecialFolders.MyPictures ) { return "My Pictures"; }
            if( folder == SpecialFolders.MyVideo ) { return "My Video"; }
            if( folder == SpecialFolders.NetHood ) { return "NetHood"; }
            if( folder == SpecialFolders.Personal ) { return "Personal"; }
            if( folder == SpecialFolders.PrintHood ) { return "PrintHood"; }
            if( folder == SpecialFolders.Programs ) { return "Programs"; }
            if( folder == SpecialFolders.Recent ) { return "Recent"; }
            if( folder == SpecialFolders.SendTo ) { return "SendTo"; }
            if( folder == SpecialFolders.StartMenu ) { return "Start Menu"; }
            if( folder == SpecialFolders.Templates ) { return "Templates"; }
            if( folder == SpecialFolders.Startup ) { return "Startup"; }
            if( folder == SpecialFolders.CommonAdministrativeTools ) { return "Common Administrative Tools"; }
            if( folder == SpecialFolders.CommonAppData ) { return "Common AppData"; }
            if( folder == SpecialFolders.CommonDesktop ) { return "Common Desktop"; }
            if( folder == SpecialFolders.CommonDocuments ) { return "Common Documents"; }
            if( folder == SpecialFolders.CommonFavorites ) { return "Common Favorites"; }
            if( folder == SpecialFolders.CommonMusic ) { return "CommonMusic"; }
            if( folder == SpecialFolders.CommonPictures ) { return "CommonPictures"; }
            if( folder == SpecialFolders.CommonPrograms ) { return "Common Programs"; }
            if( folder == SpecialFolders.CommonStartMenu ) { return "Common Start Menu"; }
            if( folder == SpecialFolders.CommonStartup ) { return "Common Startup"; }
            if( folder == SpecialFolders.CommonTemplates ) { return "Common Templates"; }
            if( folder == SpecialFolders.CommonVideo ) { return "CommonVideo"; }

            // An enum member without a line above falls through to here, so new members of
            // SpecialFolders need a matching entry.
            return string.Empty;
        }
        #endregion
    }
}
