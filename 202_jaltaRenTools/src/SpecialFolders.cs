/*
 * Resolves Windows shell folder paths, by name or by enum value, from a lookup that is filled once
 * from the registry. Before any member runs, the static constructor reads every value under the
 * Explorer Shell Folders key into one shared NameValueCollection. It reads the current user's key
 * first and the local machine's key second. The enum overload turns a member into the registry
 * value name used as the lookup key. It then hands that name to the string overload, which does
 * the lookup.
 */
using System;

namespace jaltaRen.Tools
{
    public class SpecialFoldersEx
    {
        /// <summary>
        /// The static constructor fills this once, and the rest of the class only reads it. Keys
        /// are registry value names, and values are their data as strings. The parameterless
        /// constructor compares keys without regard to case.
        /// </summary>
        static System.Collections.Specialized.NameValueCollection folders;
        /// <summary>
        /// Member numbers are not registry data; each one only selects a case in the enum overload
        /// of GetFolderPath.
        /// </summary>
        public enum SpecialFolders
        {
            AppData = 0,
            Cookies = 1,
            Desktop = 2,
            Favorites = 3,
            NetHood = 4,
            Personal = 5,
            MyPictures = 6,
            PrintHood = 7,
            Recent = 8,
            SendTo = 9,
            StartMenu = 10,
            Templates = 11,
            Programs = 12,
            Startup = 13,
            LocalSettings = 14,
            LocalAppData = 15,
            Cache = 16,
            History = 17,
            Fonts = 18,
            MyMusic = 19,
            AdministrativeTools = 20,
            CDBurning = 21,
            MyVideo = 22,
            CommonAdministrativeTools = 23,
            CommonAppData = 24,
            CommonDesktop = 25,
            CommonDocuments = 26,
            CommonFavorites = 27,
            CommonPrograms = 28,
            CommonStartMenu = 29,
            CommonStartup = 30,
            CommonTemplates = 31,
            CommonMusic = 32,
            CommonPictures = 33,
            CommonVideo = 34
        }
        /// <summary>
        /// Runs once, before the class is first used. Both keys must exist: OpenSubKey returns null
        /// for a missing key, GetValueNames then throws, and the type fails to initialize.
        /// </summary>
        static SpecialFoldersEx()
        {
            Microsoft.Win32.RegistryKey x;
            string[] vNames;
            string s;

            folders = new System.Collections.Specialized.NameValueCollection();

            // Current-user entries are added first, so for a name present in both hives the user's
            // path comes first.
            x = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders\\");
            vNames = x.GetValueNames();
            foreach (string k in vNames)
            {
                // The empty default covers a value removed between listing and reading.
                // Convert.ToString turns the returned object into text.
                s = System.Convert.ToString(x.GetValue(k, ""));
                // Add appends to an existing key instead of replacing it. A name found in both
                // hives therefore reads back as both paths joined by a comma, e.g. "C:\A,C:\B".
                folders.Add(k, s);
            }
            x.Close();
            // Machine-wide entries are merged into the same collection after the user's.
            x = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders\\");
            vNames = x.GetValueNames();
            foreach (string k in vNames)
            {
                s = System.Convert.ToString(x.GetValue(k, ""));
                folders.Add(k, s);
            }
            x.Close();
        }
        /// <summary>
        /// Looks up one registry value name, such as "Desktop", ignoring case. A name not in the
        /// collection yields null from the indexer, not an empty string.
        /// </summary>
        static public string GetFolderPath(string folderName)
        {
            string fname;
            try
            {
                fname = folders[folderName];
            }
            catch (Exception ex)
            {
                // sometimes it's not in there, who  knows why
                fname = "";
            }
            return fname;
        }
        /// <summary>
        /// Maps the enum member to its registry value name and delegates to the string overload.
        /// Both overloads therefore return the same result for the same folder.
        /// </summary>
        static public string GetFolderPath(SpecialFolders folder)
        {
            string s;
            // Most names are the enum name with spaces inserted, e.g. MyMusic becomes "My Music".
            // CommonMusic, CommonPictures and CommonVideo are passed exactly as spelled, without a
            // space.
            switch (folder)
            {
                case SpecialFolders.AdministrativeTools:
                    s = "Administrative Tools";
                    break;
                case SpecialFolders.AppData:
                    s = "AppData";
                    break;
                case SpecialFolders.Cache:
                    s = "Cache";
                    break;
                case SpecialFolders.CDBurning:
                    s = "CD Burning";
                    break;
                case SpecialFolders.Cookies:
                    s = "Cookies";
                    break;
                case SpecialFolders.Desktop:
                    s = "Desktop";
                    break;
                case SpecialFolders.Favorites:
                    s = "Favorites";
                    break;
                case SpecialFolders.Fonts:
                    s = "Fonts";
                    break;
                case SpecialFolders.History:
                    s = "History";
                    break;
                case SpecialFolders.LocalAppData:
                    s = "Local AppData";
                    break;
                case SpecialFolders.LocalSettings:
                    s = "Local Settings";
                    break;
                case SpecialFolders.MyMusic:
                    s = "My Music";
                    break;
                case SpecialFolders.MyPictures:
                    s = "My Pictures";
                    break;
                case SpecialFolders.MyVideo:
                    s = "My Video";
                    break;
                case SpecialFolders.NetHood:
                    s = "NetHood";
                    break;
                case SpecialFolders.Personal:
                    s = "Personal";
                    break;
                case SpecialFolders.PrintHood:
                    s = "PrintHood";
                    break;
                case SpecialFolders.Programs:
                    s = "Programs";
                    break;
                case SpecialFolders.Recent:
                    s = "Recent";
                    break;
                case SpecialFolders.SendTo:
                    s = "SendTo";
                    break;
                case SpecialFolders.StartMenu:
                    s = "Start Menu";
                    break;
                case SpecialFolders.Templates:
                    s = "Templates";
                    break;
                case SpecialFolders.Startup:
                    s = "Startup";
                    break;
                case SpecialFolders.CommonAdministrativeTools:
                    s = "Common Administrative Tools";
                    break;
                case SpecialFolders.CommonAppData:
                    s = "Common AppData";
                    break;
                case SpecialFolders.CommonDesktop:
                    s = "Common Desktop";
                    break;
                case SpecialFolders.CommonDocuments:
                    s = "Common Documents";
                    break;
                case SpecialFolders.CommonFavorites:
                    s = "Common Favorites";
                    break;
                case SpecialFolders.CommonMusic:
                    s = "CommonMusic";
                    break;
                case SpecialFolders.CommonPictures:
                    s = "CommonPictures";
                    break;
                case SpecialFolders.CommonPrograms:
                    s = "Common Programs";
                    break;
                case SpecialFolders.CommonStartMenu:
                    s = "Common Start Menu";
                    break;
                case SpecialFolders.CommonStartup:
                    s = "Common Startup";
                    break;
                case SpecialFolders.CommonTemplates:
                    s = "Common Templates";
                    break;
                case SpecialFolders.CommonVideo:
                    s = "CommonVideo";
                    break;
                // Reached only by a value outside the enum, e.g. (SpecialFolders)99, which is then
                // looked up under the empty name.
                default:
                    s = "";
                    break;
            }
            // The string overload does the lookup, so a folder absent from the collection comes
            // back as null here too.
            return GetFolderPath(s);
        }
    }
}
