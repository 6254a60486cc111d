/*
 * Answers environment questions for the reporting tool: a fixed zero application version, a fixed
 * non-admin result, a compact Windows version string, and whether Report Viewer is present. The
 * Report Viewer check first asks product detection for the required redistributables. It falls
 * back to a registry key only when detection cannot decide.
 */
using System;
using System.Linq;
using System.Security.Principal;

using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Reporting.Properties;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Reporting.Common
{
    public class FlexibleReportingAdministration
    {
        ApplicationSettings m_AppSettings = new ApplicationSettings();

        public Version GetLastLiveApplicationcVersion()
        {
            Version version = new Version(0, 0, 0, 0);

            return version;
        }

        /// <summary>
        /// Always reports false, whatever rights the current user has.
        /// </summary>
        public bool CheckAdmin()
        {
            return false;
        }

        public string GetWindowsVersion()
        {
            try
            {
                // The string is Major plus Minor divided by ten, then the pointer size: Windows
                // 6.1 in a 64-bit process gives "6.1|8", and in a 32-bit process "6.1|4".
                return ((double)Environment.OSVersion.Version.Major + (((double)Environment.OSVersion.Version.Minor) / 10)) + "|" + IntPtr.Size;
            }
            catch (Exception)
            {
                return "";
            }
        }


        public bool IsReportViewerInstalled(out string[] missingComponents)
        {
            // Report Viewer Checking

            var detectedRegion = ProductDetectorUtil.Detect(ReportControl.MicrosoftReportViewer.RequiredRedistributables);
            // Stays Unknown when the detector finds nothing for the redistributables.
            var state = ProductDetection.State.Unknown;

            if (detectedRegion != null)
            {
                state = detectedRegion.CheckInstalled();
            }

            // Null when detection reports installed; otherwise filled with every required redistributable's name before the registry check.
            missingComponents = state == ProductDetection.State.Installed ? null : ReportControl.MicrosoftReportViewer.RequiredRedistributables.Select(p => p.GDNDisplayName).ToArray();

            // Only an undecided result reaches the registry, and any other detection state is
            // kept, so a definite not-installed result never gets this fallback.
            if (state == ProductDetection.State.Unknown)
            {
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\ReportViewer\\v14.0"))
                {
                    if (key != null)
                    {
                        state = ProductDetection.State.Installed;
                        missingComponents = null;
                    }
                }
            }

            return (state == ProductDetection.State.Installed);
        }
    }
}
