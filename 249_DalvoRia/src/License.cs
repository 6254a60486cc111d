using System.IO;

namespace DalvoRia
{
    /// <summary>
    /// The site's licence file.
    /// </summary>
    public static class License
    {
        /// <summary>
        /// Stores the licence the enterprise handed the management page at the path it names; the
        /// licence's reader still judges it.
        /// </summary>
        public static void UpdateLicenseFile(string path, string license)
        {
            File.WriteAllText(path, license);
        }
    }
}
