/*
 * Takes a read-only snapshot of one enterprise configuration row: licence limits, server address
 * and ports, maintenance options, demo and licensing flags, and costing settings. The constructor
 * copies each column into a private field, and the matching getter exposes it. Nothing changes
 * after construction, so new configuration needs a new instance. IsLifeCycleReportsOn is the one
 * value that also depends on a global statistics setting and is not taken from the row alone.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class Enterprise
    {
        /// <summary>
        /// Primary key of the enterprise row, exposed as Pkey.
        /// </summary>
        private Guid m_pkey;
        private string m_Name;

        /// <summary>
        /// Time the row was last modified, as the row held it when this snapshot was built.
        /// </summary>
        private DateTime m_LastModified;
        private string m_LicenceSerialNumber;
        /// <summary>
        /// The LicenceMax* fields hold per-media capacity limits read as whole numbers. The row
        /// columns are spelled "License" while these fields are spelled "Licence".
        /// </summary>
        private int m_LicenceMaxVoice;
        private int m_LicenceMaxVoiceMiTAI;
        private int m_LicenceMaxiQueue;
        private int m_LicenceMaxEmail;
        private int m_LicenceMaxOpenMedia;
        private int m_LicenceMaxMultiMediaAgents;
        private int m_LicenceMaxKnowledgebase;
        private int m_LicenceMaxChat;
        private int m_LicenceMaxWebCollaboration;
        private DateTime m_LicenceMaitenanceExpires;
        /// <summary>
        /// Server connection details: the address, an alternate HTTP port and whether SSL is in
        /// use.
        /// </summary>
        private string m_ServerIPAddress;
        private int m_ServerAltHTTPPort;
        private bool m_IsUsingSSL;
        /// <summary>
        /// Maintenance options that say whether SQL and IIS are started and stopped around
        /// maintenance.
        /// </summary>
        private bool m_MaintStartStopSQL;
        private bool m_MaintStartStopIIS;
        private int m_SuperAdvisorPort;
        private int m_SuperAuditorPort;
        private string m_Version;
        /// <summary>
        /// Day threshold, read straight from the ZipFilesOlderThanXDays column.
        /// </summary>
        private int m_ZipFilesOlderThanXDays;
        private int m_MaintMinutes;
        /// <summary>
        /// Exposed as an int exactly as the row stores it, not converted to a bool. IsLicenced is
        /// handled the same way.
        /// </summary>
        private int m_IsDemo;
        private DateTime m_DemoExpires;
        private string m_SiteKey;
        private int m_IsLicenced;
        private int m_LicenceMax6120Employees;
        /// <summary>
        /// Filled from the row's IsLicensedFor6125 column, despite this field's name.
        /// </summary>
        private bool m_isLicensedForAdherence;
        private bool m_ShowWarrantyExpiredMsg;
        private int m_MaxCostAllocEmployee;
        private int m_MaxCostAllocMedia;
        /// <summary>
        /// Cost threshold, stored as a double after an explicit cast from the row's value.
        /// </summary>
        private double m_TollFraudMaxCost;
        /// <summary>
        /// True when either the row enables it or the global statistics settings ask for conference
        /// records to be processed in life cycle.
        /// </summary>
        private bool m_IsLifeCycleReportsOn;
        private bool m_IsUseSiteBasedSecurity;

        public Guid Pkey
        {
            get { return m_pkey; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public DateTime LastModified
        {
            get { return m_LastModified; }
        }

        public string LicenceSerialNumber
        {
            get { return m_LicenceSerialNumber; }
        }

        public int LicenceMaxVoice
        {
            get { return m_LicenceMaxVoice; }
        }

        public int LicenceMaxVoiceMiTAI
        {
            get { return m_LicenceMaxVoiceMiTAI; }
        }

        public int LicenceMaxiQueue
        {
            get { return m_LicenceMaxiQueue; }
        }

        public int LicenceMaxEmail
        {
            get { return m_LicenceMaxEmail; }
        }

        public int LicenceMaxOpenMedia
        {
            get { return m_LicenceMaxOpenMedia; }
        }

        public int LicenceMaxMultiMediaAgents
        {
            get { return m_LicenceMaxMultiMediaAgents; }
        }

        public int LicenceMaxKnowledgebase
        {
            get { return m_LicenceMaxKnowledgebase; }
        }

        public int LicenceMaxChat
        {
            get { return m_LicenceMaxChat; }
        }

        public int LicenceMaxWebCollaboration
        {
            get { return m_LicenceMaxWebCollaboration; }
        }

        public DateTime LicenceMaitenanceExpires
        {
            get { return m_LicenceMaitenanceExpires; }
        }

        public string ServerIPAddress
        {
            get { return m_ServerIPAddress; }
        }

        public int ServerAltHTTPPort
        {
            get { return m_ServerAltHTTPPort; }
        }

        public bool IsUsingSSL
        {
            get { return m_IsUsingSSL; }
        }

        public bool MaintStartStopSQL
        {
            get { return m_MaintStartStopSQL; }
        }

        public bool MaintStartStopIIS
        {
            get { return m_MaintStartStopIIS; }
        }

        public int SuperAdvisorPort
        {
            get { return m_SuperAdvisorPort; }
        }

        public int SuperAuditorPort
        {
            get { return m_SuperAuditorPort; }
        }

        public string Version
        {
            get { return m_Version; }
        }

        public int ZipFilesOlderThanXDays
        {
            get { return m_ZipFilesOlderThanXDays; }
        }

        public int MaintMinutes
        {
            get { return m_MaintMinutes; }
        }

        public int IsDemo
        {
            get { return m_IsDemo; }
        }

        public DateTime DemoExpires
        {
            get { return m_DemoExpires; }
        }

        public string SiteKey
        {
            get { return m_SiteKey; }
        }

        public int IsLicenced
        {
            get { return m_IsLicenced; }
        }

        public int LicenceMax6120Employees
        {
            get { return m_LicenceMax6120Employees; }
        }

        public bool IsLicensedForAdherence
        {
            get { return m_isLicensedForAdherence; }
        }

        public bool ShowWarrantyExpiredMsg
        {
            get { return m_ShowWarrantyExpiredMsg; }
        }

        public int MaxCostAllocEmployee
        {
            get { return m_MaxCostAllocEmployee; }
        }

        public int MaxCostAllocMedia
        {
            get { return m_MaxCostAllocMedia; }
        }

        public double TollFraudMaxCost
        {
            get { return m_TollFraudMaxCost; }
        }

        public bool IsLifeCycleReportsOn
        {
            get { return m_IsLifeCycleReportsOn; }
        }

        public bool IsUseSiteBasedSecurity
        {
            get { return m_IsUseSiteBasedSecurity; }
        }

        /// <summary>
        /// Copies the fields in the order written. If reading a column or the global setting
        /// throws, the exception is swallowed. Fields assigned before the failure keep their
        /// values, and the rest stay at their defaults (null, 0, false, DateTime.MinValue). A null
        /// config throws at the first access and is swallowed as well, which leaves every field at
        /// its default.
        /// </summary>
        public Enterprise(tblEnterpriseConfig_EnterpriseRow config)
        {
            try
            {
                m_pkey = config.Pkey;
                m_Name = config.Name;

                m_LastModified = config.LastModified;
                m_LicenceSerialNumber = config.LicenseSerialNumber;
                m_LicenceMaxVoice = config.LicenseMaxVoice;
                m_LicenceMaxVoiceMiTAI = config.LicenseMaxVoiceMiTAI;
                m_LicenceMaxiQueue = config.LicenseMaxiQueue;
                m_LicenceMaxEmail = config.LicenseMaxEmail;
                m_LicenceMaxOpenMedia = config.LicenseMaxOpenMedia;
                m_LicenceMaxMultiMediaAgents = config.LicenseMaxMultiMediaAgents;
                m_LicenceMaxKnowledgebase = config.LicenseMaxKnowledgeBase;
                m_LicenceMaxChat = config.LicenseMaxChat;
                m_LicenceMaxWebCollaboration = config.LicenseMaxWebCollaboration;
                // Maintenance expiry date, exposed as LicenceMaitenanceExpires.
                m_LicenceMaitenanceExpires = config.LicenseMaintenanceExpires;
                m_ServerIPAddress = config.ServerIPAddress;
                m_ServerAltHTTPPort = config.ServerAlternateHTTPPort;
                m_IsUsingSSL = config.ServerIsUsingSSL;
                m_MaintStartStopSQL = config.Maintenace_StartStopSQL;
                m_MaintStartStopIIS = config.Maintenance_StartStopIIS;
                m_SuperAdvisorPort = config.SuperAdvisorPort;
                m_SuperAuditorPort = config.SuperAuditorPort;
                m_Version = config.Version;
                m_ZipFilesOlderThanXDays = config.ZipFilesOlderThanXDays;
                m_MaintMinutes = config.MaintMinutes;
                m_IsDemo = config.IsDemo;
                m_DemoExpires = config.DemoExpires;
                // Site key string, kept as read from the row.
                m_SiteKey = config.SiteKey;
                m_IsLicenced = config.IsLicensed;
                m_LicenceMax6120Employees = config.LicenseMax6120Employees;
                m_isLicensedForAdherence = config.IsLicensedFor6125;
                m_ShowWarrantyExpiredMsg = config.ShowWarrantyExpiredSystemMessage;
                m_MaxCostAllocEmployee = config.LicenseMaxCostAllocationEmployees;
                m_MaxCostAllocMedia = config.LicenseMaxCostAllocationMediaServers;
                // Reads the row's call-costing threshold column and casts it to double.
                m_TollFraudMaxCost = (double)config.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud;
                // Reads the global statistics settings, so that object must be reachable when an
                // Enterprise is built.
                m_IsLifeCycleReportsOn = config.IsLifeCycleReportsOn || Statistics.GlobalStats.StatisticGlobal.Settings.ProcessConferenceRecordsInLifeCycle;
                m_IsUseSiteBasedSecurity = config.UseSiteBasedSecurity;
            }
            catch (Exception)
            {
            }
        }
    }
}
