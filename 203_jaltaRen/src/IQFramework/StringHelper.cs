using System;

namespace jaltaRen.IQFramework
{
    /// <summary>
    /// Utilities for Strings
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// This method takes a full-path filename and strips the filename down to just the filename
        /// </summary>
        /// <param name="fullPath">Full path</param>
        /// <returns>Filename by itself.</returns>
        public static string StripPath(string fullPath)
        {
            // Only backslash is treated as a separator; forward-slash paths are returned
            // unchanged, and null input returns null.
            string fileName = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(fullPath) && fullPath.Contains("\\"))
                {
                    //Set the filename and strip out the path.
                    fileName = fullPath.Substring(fullPath.LastIndexOf("\\") + 1);
                }
                else
                {
                    fileName = fullPath;
                }
            }
            catch (Exception)
            {
                //Swallow
            }
            return fileName;
        }
    }
}
