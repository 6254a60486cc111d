/*
 * Holds process-wide static state for data analysis: the site configuration dataset, license
 * information, run-mode and summarize flags, and working directories. LoadYourSiteData and
 * LoadLicenseInformation log in to the enterprise services first, retrying until login succeeds,
 * then fetch data from the configuration or management service and store it through the locked
 * properties. Storing a site dataset copies it and reapplies the data-analytics flags from its
 * first enterprise row. In test mode the fetched data is also written as XML into
 * TestModeResultsOutputDir. The directory properties fall back to settings-based defaults when
 * unset.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.Settings;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    /// <summary>
    /// Every member is static, so all callers in the process share one copy of these values.
    /// </summary>
    public class Global
    {
        public static int MainEnterpriseThreadID { get; set; }

        /// <summary>
        /// Kept apart from mYoursite; assigning it never triggers a copy or a reload of the
        /// analytics flags.
        /// </summary>
        private static DSYourSite m_CachedYoursite = null;
        /// <summary>
        /// Starts as an empty dataset rather than null, so the first LoadYourSiteData call finds
        /// zero enterprise rows and fetches.
        /// </summary>
        private static DSYourSite mYoursite = new DSYourSite();
        private static List<string> m_VoiceTrunkList = null;
        private const string VoiceTrunkFile = "VoiceTrunks.config";
        /// <summary>
        /// syncObject guards the site dataset fields and syncLicense guards m_License, so license
        /// access never waits on site updates.
        /// </summary>
        private static Object syncObject = new object();
        private static Object syncLicense = new object();
        private static LicenseInformation m_License = null;
        private static bool m_IsTestMode = false;
        private static string m_TestModeResultsOutputDir;
        private static DateTime m_CurrentDay;
        private static string m_DataDirectory;
        private static bool m_IsOnDemandSummarizeMode = false;
        private static bool m_TestModeForceSQLInsert = false;
        private static string m_FlushingOutputDir;
        private static bool m_IsRunningInLiveRealtimeMode = false;
        private static bool m_RunningInEnterpriseService = false;
        static bool m_IsRunningInSuperAuditorMode = false;

        /// <summary>
        /// Gives AdvancedInspection a null-object engine, so it is non-null until a real engine is
        /// assigned.
        /// </summary>
        static Global()
        {
            AdvancedInspection = new jaltaRen.BAL.DataAnalysis.AdvancedInspection.NullAdvancedInspectionEngine();
        }

        public static bool UseRealtimeFilingInsteadOfBulkFiling {get;set;} 
        public static jaltaRen.BAL.DataAnalysis.AdvancedInspection.IAdvancedInspectionEngine AdvancedInspection{get;set;}
        public static DSYourSite CachedYoursiteDS
        {
            get
            {
                return m_CachedYoursite;
            }
            set
            {
                lock (syncObject)
                {
                    m_CachedYoursite = value;
                }
            }
        }

        public static DSYourSite YoursiteDS
        {
            get
            {
                lock (syncObject)
                {
                    return mYoursite;
                }
            }
            set
            {
                if (value != null)
                {
                    // The incoming dataset is copied while holding a lock on that dataset, so
                    // later changes by the caller do not reach the shared copy.
                    DSYourSite tmpCopy = null;
                    lock (value)
                    {
                        tmpCopy = (DSYourSite)value.Copy();
                    }

                    SetYourSiteInternal(tmpCopy);
                }
                else
                {
                    // A null value is stored as is; LoadConsolidatedReportingSettings then leaves
                    // the flags unchanged but still logs them.
                    SetYourSiteInternal(value);
                }
            }
        }

        public static LicenseInformation License
        {
            get
            {
                lock (syncLicense)
                {
                    return m_License;
                }
            }
            set
            {
                lock (syncLicense)
                {
                    m_License = value;
                }
            }
        }

        public static bool IsTestMode
        {
            get { return m_IsTestMode; }
            set { m_IsTestMode = value; }
        }

        public static bool WriteTestResultsToFile { get; set; }

        public static bool TestModeForceSQLInsert
        {
            get { return m_TestModeForceSQLInsert; }
            set { m_TestModeForceSQLInsert = value; }
        }

        public static bool EnableDataAnalytics { get; set; }
        public static bool EnableDataAnalyticsManualSummary { get; set; }
        public static bool EnableDataAnalyticsNightlySummary { get; set; }
        public static bool EnableDataAnalyticsKeepFeatureEvents { get; set; }
        public static bool EnableDataAnalyticsKeepCallEvents { get; set; }
        public static bool SortDataAnalyticsEvents { get; set; }
        public static int AuditCallsEveryXSeconds { get; set; }

        public static bool IsOnDemandSummarizeMode
        {
            get { return m_IsOnDemandSummarizeMode; }
            set { m_IsOnDemandSummarizeMode = value; }
        }

        public static bool SummarizeVoiceData { get; set; }
        public static bool SummarizeEmailData { get; set; }
        public static bool SummarizeChatData { get; set; }
        public static bool SummarizeOpenMediaData { get; set; }
        public static bool SummarizeSmsData { get; set; }

        
        public static bool IsRunningInLiveRealtimeMode 
        {
            get { return m_IsRunningInLiveRealtimeMode; }
            set { m_IsRunningInLiveRealtimeMode = value; }
        }
        public static bool RunningInEnterpriseService
        {
            get { return m_RunningInEnterpriseService; }
            set { m_RunningInEnterpriseService = value; }
        }

        public static bool IsRunningInSuperAuditorMode
        {
            get { return m_IsRunningInSuperAuditorMode; }
            set { m_IsRunningInSuperAuditorMode = value; }
        }


        public static string TestModeResultsOutputDir
        {
            get
            {
                // An unset or empty value defaults to the server install directory plus
                // "Summarize", and that result is cached for later reads.
                if (string.IsNullOrEmpty(m_TestModeResultsOutputDir))
                    m_TestModeResultsOutputDir = Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir, "Summarize");

                return m_TestModeResultsOutputDir;
            }

            set { m_TestModeResultsOutputDir = value; }
        }

        public static string DataDirectory
        {
            get
            {
                // Falls back to the common data directory setting. If that is also empty, it
                // throws, and nothing is cached, so every later read checks the setting again.
                if (string.IsNullOrEmpty(m_DataDirectory))
                {
                    m_DataDirectory = jaltaRen.BAL.Settings.Common.DataDir;
                    if (string.IsNullOrEmpty(m_DataDirectory))
                        throw new ArgumentException("Global.DataDirectory is not specified and no location could be found in registry"); 
                }
                return m_DataDirectory;
            }

            set { m_DataDirectory = value; }
        }

        public static string FlushingOutputDir
        {
            get
            {
                // This default is built from the common install directory, while
                // TestModeResultsOutputDir is built from the server one.
                if (string.IsNullOrEmpty(m_FlushingOutputDir))
                    m_FlushingOutputDir = Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, "Summarize");

                return m_FlushingOutputDir;
            }

            set { m_FlushingOutputDir = value; }
        }

        public static DateTime CurrentDay
        {
            get { return m_CurrentDay; }
            set { m_CurrentDay = value; }
        }

        public static List<string> VoiceMailTrunks
        {
            get
            {

                // The list is assigned before the file is read. If reading fails, the empty or
                // partly filled list stays cached and the file is not read again.
                if (m_VoiceTrunkList == null)
                {

                    try
                    {
                        m_VoiceTrunkList = new List<string>();

                        jaltaRen.Server.Registry.V46110ZENVAFENCommon installReg = new jaltaRen.Server.Registry.V46110ZENVAFENCommon();

                        // The path is built by plain concatenation, so it only points inside the
                        // install directory when InstallDir ends with a directory separator.
                        if (File.Exists(string.Format("{0}{1}", installReg.InstallDir, VoiceTrunkFile)))
                        {
                            FileInfo file = new FileInfo(string.Format("{0}{1}", installReg.InstallDir, VoiceTrunkFile));

                            TextReader tr = file.OpenText();
                            string input;
                            while ((input = tr.ReadLine()) != null)
                            {
                                // Duplicate lines are dropped with an exact, case-sensitive match.
                                // For example, lines "A", "B", "A" give the list [A, B].
                                if (!m_VoiceTrunkList.Contains(input))
                                    m_VoiceTrunkList.Add(input);
                            }
                            tr.Close();
                        }

                    }
                    catch (Exception)
                    {
                        // Ignore all exceptions including UnauthorizedAccessException;
                        // there is a backup solution.
                    }
                }

                return m_VoiceTrunkList;

            }
        }

        public static void LoadLicenseInformation()
        {
            LoadLicenseInformation(false);
        }

        public static void LoadLicenseInformation(bool forceReload)
        {
            // Fetches only when no license is cached or a reload is forced; otherwise the call
            // does nothing.
            if (License == null || forceReload)
            {
                // Authenticate to the configuration service.
                if (!Authentication.Instance.IsLoggedIn)
                {
                    // Blocks until login succeeds, because login retries without limit.
                    login();
                }

                // Get SysAdmin level license information.
                GetLicenseInformationResponse licenseResponse = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest { IncludeAllocationInformation = true });
                if (licenseResponse.HasErrors)
                {
                    // On a service error the cached License is left as it was.
                    throw new Exception("License Load Failure : " + licenseResponse.Error.Message);
                }

                License = licenseResponse.License;

                if (IsTestMode)
                {
                    // The zeroed field stays in the cached License, so in test mode later readers
                    // also see 0.
                    License.TotalWorkforceSchedulingEmployeeLicenses = 0; //making the field 0 for file comparison.
                    var xs = new System.Xml.Serialization.XmlSerializer(typeof(LicenseInformation));
                    using (FileStream file = File.Create(Path.Combine(TestModeResultsOutputDir, "License.xml")))
                    {
                        xs.Serialize(file, License);
                    }
                }

            }

        }

        public static void LoadYourSiteData()
        {
            LoadYourSiteData(false);
        }

        public static void LoadYourSiteData(bool forceReload)
        {

            // Fetches when the dataset is null, has no enterprise rows, or a reload is forced.
            if ((YoursiteDS == null || YoursiteDS.tblEnterpriseConfig_Enterprise.Count == 0) || forceReload)
            {
                if (!Authentication.Instance.IsLoggedIn)
                {
                    login();
                }

                // This goes through the YoursiteDS setter, so the result is copied and the
                // analytics flags are reapplied under syncObject.
                YoursiteDS = ServiceFactory.Configuration.CreateEnterpriseConfigService().SyncYourSite().Data;

                if (IsTestMode)
                {
                    YoursiteDS.WriteXml(Path.Combine(TestModeResultsOutputDir, "DSYourSite.xml"));
                }

            }

            // Runs even when nothing was fetched, so the flags are always refreshed from the
            // current dataset and logged.
            LoadConsolidatedReportingSettings();
        }

        private static void login()
        {
            // Retries every 5 seconds with no limit and logs each failure, so the calling thread
            // stays blocked until the service accepts the login.
            if (!Authentication.Instance.IsLoggedIn)
            {
                var login = jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Failure;

                while (login != jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
                {
                    login = Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, true, null, null);

                    if (login != LoginStatus.Success)
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Login failed to enterprise services. Try again in 5 seconds");
                        Thread.Sleep(5000);
                    }
                }
            }
        }

        private static void SetYourSiteInternal(DSYourSite value)
        {
            lock (syncObject)
            {
                // The swap and the flag refresh happen under the same lock that the YoursiteDS
                // getter takes, so a reader never gets the dataset partway through this update.
                mYoursite = value;
                LoadConsolidatedReportingSettings();
            }
        }

        private static void LoadConsolidatedReportingSettings()
        {
            // Only the first enterprise row is used. With no rows, or a null dataset, the four
            // flags keep their previous values.
            if (mYoursite != null && mYoursite.tblEnterpriseConfig_Enterprise != null && mYoursite.tblEnterpriseConfig_Enterprise.Count > 0)
            {
                DSYourSite.tblEnterpriseConfig_EnterpriseRow site = mYoursite.tblEnterpriseConfig_Enterprise[0];
                EnableDataAnalytics = site.EnableDataAnalytics;
                EnableDataAnalyticsKeepCallEvents = site.EnableDataAnalyticsKeepCallEvents;
                EnableDataAnalyticsManualSummary = site.EnableDataAnalyticsManualSummary;
                EnableDataAnalyticsNightlySummary = site.EnableDataAnalyticsNightlySummary;
            }

            Logger.Log(Level.Debug, string.Format("LoadConsolidatedReportingSettings -  EnableDataAnalytics = [{0}] EnableDataAnalyticsKeepCallEvents = [{1}] EnableDataAnalyticsManualSummary = [{2}] EnableDataAnalyticsNightlySummary = [{3}]", EnableDataAnalytics, EnableDataAnalyticsKeepCallEvents, EnableDataAnalyticsManualSummary, EnableDataAnalyticsNightlySummary));
        }
    }

}
