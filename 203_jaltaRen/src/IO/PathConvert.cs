using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;

namespace jaltaRen.IO
{
    /// <summary>
    /// Extension methods on string that convert between short, long, mapped-drive and UNC forms of
    /// a path, and pull an executable name from a command line.
    /// </summary>
    public static class PathConvert
    {
        #region external references
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)] string path,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath, int shortPathLength);

        /// <summary>
        /// No CharSet is given, so the default marshals these strings as ANSI, while
        /// GetShortPathName above uses Auto.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern uint GetLongPathName(string aShortname, StringBuilder aLongNameBuffer, uint aBufferSize);
        #endregion
        public static string ToLongPathName(this string shortName)
        {
            // The call's return value, which reports failure or a larger size needed, is not read.
            // The result is whatever text the call left in the 256-character buffer.
            StringBuilder resultBuilder = new StringBuilder(256);
            GetLongPathName(shortName, resultBuilder, (uint)resultBuilder.Capacity);
            return resultBuilder.ToString();
        }
        public static string ToShortPathName(this string longName)
        {
            StringBuilder stringBuilder = new System.Text.StringBuilder(256);
            PathConvert.GetShortPathName(longName, stringBuilder, stringBuilder.Capacity);
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Resolves a path to a network location, if it exists. This will convert a mapped drive letter to the full UNC path
        /// </summary>
        /// <param name="aFilePath"></param>
        /// <example>X:\Resources\ will be resolved to \\server\shared\resources assuming that X:\ is mapped to a network drive</example>
        /// <returns></returns>
        public static string ToNormalizedPath(this string aFilePath)
        {
            string lFileName = Path.GetFullPath(aFilePath);
            String lRoot = Path.GetPathRoot(aFilePath);
            // Only network drives are considered. The root must equal the drive name exactly, as
            // in X:\, with the same letter case.
            DriveInfo lDrive = DriveInfo.GetDrives().FirstOrDefault(aInfo => aInfo.DriveType == DriveType.Network && aInfo.Name == lRoot);
            if (lDrive != null && lRoot != null)
            {
                // win32_NetworkConnection lists LocalName as the bare drive letter and colon, as
                // in X:.
                lRoot = lRoot.Substring(0, 2);
                // the Name property appears to return with a trailing slash. We don't want that.
                
                using (ManagementObjectSearcher lSearcher = new ManagementObjectSearcher(String.Format("SELECT RemoteName FROM win32_NetworkConnection WHERE LocalName = '{0}'", lRoot)))
                {
                    // With no matching connection, the local full path is returned below.
                    ManagementObject lManageObject = lSearcher.Get().Cast<ManagementObject>().FirstOrDefault();
                    if (lManageObject != null)
                    {
                        // replace the mapped drive with the remotename (UNC path)
                        return lFileName.Replace(lRoot, (string)lManageObject["RemoteName"]);
                    }
                }
            }
            return lFileName;
        }

        /// <summary>
        /// Extracts the name of the .exe from an image path.
        /// </summary>
        /// <param name="imagePath">The string that contains the image path.</param>
        /// <remarks>Ex. \Devenv.exe /run </remarks>
        /// <returns>The name of the image..</returns>
        public static string ExtractFileName( this string imagePath )
        {
            // Must return something so set it at the current path
            string imageName = imagePath;

            // Strip by quotes if there are any
            int beginQuoteIndex = imagePath.IndexOf( "\"" );
            int endQuotedIndex = imagePath.LastIndexOf( "\"" );
            // Text between the first and last quote is taken, so spaces inside a quoted path
            // survive. For example, "C:\Program Files\App\app.exe" /run gives C:\Program
            // Files\App\app.exe.
            if ( beginQuoteIndex != -1 && endQuotedIndex != -1 )
            {
                imageName = imagePath.Substring( beginQuoteIndex + 1, endQuotedIndex - beginQuoteIndex - 1 );
            }

            // Strip extraneous arguments
            int extensionIndex = imageName.LastIndexOf( "." );
            // Arguments are cut at the first space after the last dot, so C:\Tools\devenv.exe /run
            // becomes C:\Tools\devenv.exe. A name with no dot is left whole.
            int extraArgsIndex = extensionIndex == -1 ? -1 : imageName.IndexOf( " ", extensionIndex );
            if ( extraArgsIndex != -1 )
            {
                imageName = imageName.Substring( 0, extraArgsIndex );
            }

            // GetFileName keeps only the text after the last directory separator, e.g. app.exe.
            return System.IO.Path.GetFileName( imageName );
        }
    }
}
