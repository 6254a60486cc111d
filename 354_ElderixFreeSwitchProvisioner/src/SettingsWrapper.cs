/*
 * Holds the FreeSWITCH folder and file names that the provisioner combines into configuration
 * paths. The consts are fixed, while the public static string fields can be reassigned at run
 * time. The install directory depends on the logger mode: in FS mode it is derived from the app
 * domain's base directory, and otherwise it is whatever a caller set.
 */
using System;
using System.IO;

namespace Elderix.FreeSwitch_Provisioner
{
    public static class SettingsWrapper
    {
        public const string AutoLoadFolder = @"autoload_configs";
        public const string AclConfFile =  @"acl.conf.xml";
        public const string SipProfileFolder = @"sip_profiles\external";
        public const string EventSocketConfFile = @"event_socket.conf.xml";
        private static string mFreeSwitchDirectory = null;
        /// <summary>
        /// This is recomputed on each access. Until FreeSwitchInstallDir is set outside FS mode it
        /// is null, and Path.Combine then throws ArgumentNullException.
        /// </summary>
        public static string ConferenceFolder => Path.Combine(FreeSwitchInstallDir, @"conf");
        public static string DirectoryFolder => Path.Combine(FreeSwitchInstallDir, @"conf\directory\default");
        #region TestStuff

        /// <summary>
        /// In FS mode the getter ignores any value given to the setter.
        /// </summary>
        public static string FreeSwitchInstallDir
        {
            get
            {
                if (Logger.LoggerType == LoggerType.FS)
                {
                    return new FileInfo(AppDomain.CurrentDomain.BaseDirectory).Directory.ToString();
                }
                return mFreeSwitchDirectory;
            }
            set
            {
                mFreeSwitchDirectory = value;
            }
        }


        /// <summary>
        /// In FS mode "Managed" is appended to the base directory; otherwise the base directory is
        /// returned unchanged.
        /// </summary>
        public static string RunningDirectory
        {
            get
            {
                if (Logger.LoggerType == LoggerType.FS)
                {
                    return Path.Combine(new FileInfo(AppDomain.CurrentDomain.BaseDirectory).ToString(), "Managed");
                }
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }
        #endregion TestStuff
        /// <summary>
        /// These relative paths use backslashes, which are folder separators on Windows.
        /// </summary>
        public static string SipTemplate = @"Templates\sip_profile_template.xml";
        public static string XmlRpcTemplate = "xml_rpc.conf.xml";
        public static string DialPlanFolder = "dialplan";
        public static string DialPlanPublicFile = "public.xml";
        public static string NuanceFile = "nuance-mrcp-v2.xml";
        public static string MrcpProfileFolder = @"mrcp_profiles";
        public static string MohFile = "local_stream.conf.xml";
        public static string TemplateFolder = @"Templates";
        public static string TenantDialPlanFile = @"Templates\tenantDialPlan.xml";
        public static string VarsConfFile = @"vars.xml";
        public static string SipExternalConfFile = @"sip_profiles\external.xml";
        public static string SipInternalConfFile = @"sip_profiles\internal.xml";
    }
}
