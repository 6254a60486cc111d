using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections.Generic;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [System.Xml.Serialization.XmlType(Namespace = ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "BackupRestoreBase")]
    public class BackupRestoreBase :
        jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
    }

    /// <summary>
    /// This is the only message here that is also a WCF data contract. Every property meant to
    /// travel over WCF needs its own DataMember attribute, or it is dropped silently.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "BackupResponse")]
    [DataContract]
    public class BackupResponse :
        jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        public BackupResponse()
        {
        }

        [DataMember]
        public bool IsLocal { get; set; }
        /// <summary>
        /// Starts null, so a response that carried no backup payload reports null here rather than
        /// an empty array.
        /// </summary>
        private byte[] m_backupData = null;
        [DataMember]
        public byte[] BackupData
        {
            get
            {
                return this.m_backupData;
            }
            set
            {
                this.m_backupData = value;
            }
        }

        private string m_defaultServerBackupPath;
        [DataMember]
        public string DefaultServerBackupPath
        {
            get
            {
                return this.m_defaultServerBackupPath;
            }
            set
            {
                this.m_defaultServerBackupPath = value;
            }
        }

        private string mBackedupFilePath;
        [DataMember]
        public string BackedupFilePath
        {
            // Has a DataMember attribute like its neighbours, so a rename changes the WCF contract
            // as well as the XML one.
            get { return this.mBackedupFilePath; }
            set { this.mBackedupFilePath = value; }
        }

        private string mBackedupFileFullName;
        [DataMember]
        public string BackedupFileFullName
        {
            get { return this.mBackedupFileFullName; }
            set { this.mBackedupFileFullName = value; }
        }
    }

    /// <summary>
    /// Has no explicit TypeName, so the XML type name follows the class name, and renaming the
    /// class changes the wire contract.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS)]
    public class CancelScheduledVADataJobsRequest :
        jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, which is the path the XML
        /// serializer takes.
        /// </summary>
        private List<Guid> m_workItemIDs;

        public CancelScheduledVADataJobsRequest()
        {
        }

        /// <summary>
        /// Wraps a single id in a new one-element list.
        /// </summary>
        public CancelScheduledVADataJobsRequest(Guid workItemId)
        {
            this.m_workItemIDs = new List<Guid>();
            this.m_workItemIDs.Add(workItemId);
        }

        public CancelScheduledVADataJobsRequest(List<Guid> workItemIds)
        {
            // Keeps the caller's list itself rather than a copy, so later changes the caller makes
            // to that list show through this property.
            this.m_workItemIDs = workItemIds;
        }

        public List<Guid> WorkItemIDs
        {
            get { return this.m_workItemIDs; }
            set { this.m_workItemIDs = value; }
        }
    }

    /// <summary>
    /// Like the request type, it takes its XML type name from the class name.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS)]
    public class CancelScheduledVADataJobsResponse :
        jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "RegisterEnterpriseComputerRequest")]
    public class RegisterEnterpriseComputerRequest :
        jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "RegisterEnterpriseComputerResponse")]
    public class RegisterEnterpriseComputerResponse : 
        jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "ClearCacheRequest")]
    public class ClearCacheRequest :
        jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Returns a new instance on each read, so changing the result never affects a later
        /// caller.
        /// </summary>
        public static ClearCacheRequest Empty
        {
            get
            {
                ClearCacheRequest request = new ClearCacheRequest();
                return request;
            }
        }

        /// <summary>
        /// Defaults to ConfigurationElement.Everything, so a request left unconfigured targets every
        /// element.
        /// </summary>
        private
        jaltaRen.Lookup.ConfigurationElement m_configElement =
            jaltaRen.Lookup.ConfigurationElement.Everything;

        public jaltaRen.Lookup.ConfigurationElement ConfigElement
        {
            get { return this.m_configElement; }
            set { this.m_configElement = value; }
        }

        private bool m_configDataChanged = false;

        public bool ConfigDataChanged
        {
            get { return this.m_configDataChanged; }
            set { this.m_configDataChanged = value; }
        }

        /// <summary>
        /// Off by default, so the throttle stays in effect unless a caller turns it off.
        /// </summary>
        private bool m_disableConfigChangedThrottle = false;

        public bool DisableConfigChangedThrottle
        {
            get { return this.m_disableConfigChangedThrottle; }
            set { this.m_disableConfigChangedThrottle = value; }
        }
    }

    /// <summary>
    /// Carries no fields. The request alone starts the synchronization, and the reply returns a
    /// WorkItemID to follow it by.
    /// </summary>
    public class SyncronizeVADataRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
      public SyncronizeVADataRequest()
      {
      }
    }

    public class SyncronizeVADataResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
      private System.Guid m_workItemID ;

      public System.Guid WorkItemID 
      { 
        get { return m_workItemID; }
        set { m_workItemID = value; }
      }

      public SyncronizeVADataResponse()
      {
      }
    }
}
