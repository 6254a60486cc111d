/*
 * Defines the request and response messages that the configuration web service reads from and
 * writes into SOAP bodies through XmlSerializer. Each class gets its schema type name and
 * namespace from its XmlType attribute and exposes its payload as public fields or properties,
 * which are what XmlSerializer writes. On deserialization, XmlSerializer calls the parameterless
 * constructor and then sets only the members present in the XML. Every message also carries the
 * members of its Request, BackupRestoreBase, Response or ResponseBase base. Reference-typed
 * payload defaults to null and is left out of the XML while null.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections.Generic;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{

    /// <summary>
    /// Each XmlType here sets TypeName to a literal string, and schemas and serializers match on
    /// that name. Renaming the C# class alone does not change the XML type name, but editing
    /// TypeName breaks existing clients.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "MccBackupRequest")]
    public class MccBackupRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// The options for this backup; as an auto-property with no initializer, it is null unless
        /// the caller sends the element.
        /// </summary>
        public jaltaRen.EnterpriseServices.Client.BackupOptions BackupOptions { get; set; }
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetBackupFileListRequest")]
    public class GetBackupFileListRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// A value-type flag, so it is always written and reads as false when the element is
        /// absent.
        /// </summary>
        public bool IncludeServerFiles
        { get; set; }
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetBackupFileListResponse")]
    public class GetBackupFileListResponse :
        jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Serialized as a wrapper element with one child per string. A null array is omitted
        /// entirely, while an empty array produces an empty wrapper, so callers can tell "no list"
        /// from "empty list".
        /// </summary>
        public string[] Files{ get; set; }
    }

    /// <summary>
    /// Derives from BackupRestoreBase rather than directly from Request, so it carries that base's
    /// members in addition to the restore-specific ones below.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "RestoreRequest")]
    public class RestoreRequest : BackupRestoreBase
    {
        public RestoreRequest()
        {
            // XmlSerializer runs this constructor before applying the incoming elements, so
            // ContinuousRestore stays true unless the caller sends it. For example, a request with
            // only FileName set deserializes with ContinuousRestore true,
            // TruncateTargetBeforeRestore false and RemoveData false.
            this.ContinuousRestore = true;
        }

        public string FileName { get; set; }
        /// <summary>
        /// SqlBulkCopyOptions is a flags enum, which XmlSerializer writes as space-separated member
        /// names. KeepIdentity combined with CheckConstraints travels as "KeepIdentity
        /// CheckConstraints"; if never set, the value is Default.
        /// </summary>
        public System.Data.SqlClient.SqlBulkCopyOptions SqlBulkCopyOptions { get; set; }
        public bool TruncateTargetBeforeRestore { get; set; }
        public bool RemoveData { get; set; }
        public bool ContinuousRestore { get; set; }
        /// <summary>
        /// XmlSerializer writes a byte array as base64 text, so a 3,000,000-byte backup becomes
        /// 4,000,000 characters inside the SOAP body. When null, no element is sent.
        /// </summary>
        public byte[] BackupFileData { get; set; }
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "RestoreResponse")]
    public class RestoreResponse : 
        jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetYourSiteDataRequest")]
    public class GetYourSiteDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetYourSiteDataResponse")]
    public class GetYourSiteDataResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        /// <summary>
        /// A public field with a null initializer; XmlSerializer handles public fields like
        /// properties, and a null YourSite is left out of the response.
        /// </summary>
        public jaltaRen.Lookup.YourSite YourSite = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateYourSiteDataRequest")]
    public class UpdateYourSiteDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public jaltaRen.Lookup.YourSite YourSite = null;
        /// <summary>
        /// Both flags are value types, so they are always serialized and arrive as false when a
        /// caller omits them.
        /// </summary>
        public bool IsEnterpriseInstall { get; set; }
        public bool IsUpgrade { get; set; }
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateYourSiteDataResponse")]
    public class UpdateYourSiteDataResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetEnterpriseDataRequest")]
    public class GetEnterpriseDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetEnterpriseDataResponse")]
    public class GetEnterpriseDataResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        public jaltaRen.Lookup.EnterpriseDefinition EnterpriseDefinition = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateEnterpriseDataRequest")]
    public class UpdateEnterpriseDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public jaltaRen.Lookup.EnterpriseDefinition EnterpriseDefinition = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateEnterpriseDataResponse")]
    public class UpdateEnterpriseDataResponse : 
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetAgentDataResponse")]
    public class GetAgentDataResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        public jaltaRen.Lookup.AgentDefinition AgentDefinition = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateAgentDataRequest")]
    public class UpdateAgentDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public jaltaRen.Lookup.AgentDefinition AgentDefinition = null;
        /// <summary>
        /// This private backing field is not serialized; only the public IsEnterpriseUpdate
        /// property is, and it reads false unless the caller sends true.
        /// </summary>
        private bool m_isEnterpriseUpdate = false;

        public bool IsEnterpriseUpdate
        {
            get { return m_isEnterpriseUpdate; }
            set { m_isEnterpriseUpdate = value; }
        }
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateAgentDataResponse")]
    public class UpdateAgentDataResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetEmployeeDataRequest")]
    public class GetEmployeeDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// A public Guid field, so it can never be null after deserialization.
        /// GetExtensionDataRequest, GetQueueDataRequest, GetEmailContactsDataRequest and
        /// GetScheduleDataRequest declare the same field.
        /// </summary>
        public System.Guid SiteId;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetEmployeeDataResponse")]
    public class GetEmployeeDataResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        /// <summary>
        /// Carries the employee definition together with a YourSite value; either may be null, and
        /// a null one is left out of the reply. The extension and queue responses use the same
        /// two-field layout.
        /// </summary>
        public jaltaRen.Lookup.EmployeeDefinition EmployeeData = null;
        public jaltaRen.Lookup.YourSite YourSiteData = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateEmployeeDataRequest")]
    public class UpdateEmployeeDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public jaltaRen.Lookup.EmployeeDefinition EmployeeData = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateEmployeeDataResponse")]
    public class UpdateEmployeeDataResponse : 
        jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetExtensionDataRequest")]
    public class GetExtensionDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public System.Guid SiteId;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetExtensionDataResponse")]
    public class GetExtensionDataResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        public jaltaRen.Lookup.ExtensionDefinition ExtensionData = null;
        public jaltaRen.Lookup.YourSite YourSiteData = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateExtensionDataRequest")]
    public class UpdateExtensionDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public jaltaRen.Lookup.ExtensionDefinition ExtensionData = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateExtensionDataResponse")]
    public class UpdateExtensionDataResponse :
        jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetQueueDataRequest")]
    public class GetQueueDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public System.Guid SiteId;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetQueueDataResponse")]
    public class GetQueueDataResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        public jaltaRen.Lookup.QueueDefinition QueueData = null;
        public jaltaRen.Lookup.YourSite YourSiteData = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateQueueDataRequest")]
    public class UpdateQueueDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public jaltaRen.Lookup.QueueDefinition QueueData = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateQueueDataResponse")]
    public class UpdateQueueDataResponse :
        jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetEmailContactsDataRequest")]
    public class GetEmailContactsDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public System.Guid SiteId;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetEmailContactsDataResponse")]
    public class GetEmailContactsDataResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        public jaltaRen.Lookup.EmailContactsDefinition EmailContactsData = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetScheduleDataRequest")]
    public class GetScheduleDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public System.Guid SiteId;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetScheduleDataResponse")]
    public class GetScheduleDataResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        public jaltaRen.Lookup.ScheduleDefinition ScheduleData = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateServerAddressRequest")]
    public class UpdateServerAddressRequest : 
        jaltaRen.EnterpriseServices.Messages.Request
    {
    }

    [System.Xml.Serialization.XmlType(Namespace = 
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateServerAddressResponse")]
    public class UpdateServerAddressResponse :
        jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [System.Xml.Serialization.XmlType(Namespace = 
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "ProcessQuickConfigurationRequest")]
    public class ProcessQuickConfigurationRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// ProcessQuickConfigurationRequest and PreprocessQuickConfigurationRequest both hold the
        /// same QuickConfigurationData type in ConfigData, so one data object can be sent to both
        /// operations.
        /// </summary>
        public jaltaRen.MCC.QuickConfig.QuickConfigurationData ConfigData = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "ProcessQuickConfigurationResponse")]
    public class ProcessQuickConfigurationResponse:
        jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "PreprocessQuickConfigurationRequest")]
    public class PreprocessQuickConfigurationRequest : 
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public jaltaRen.MCC.QuickConfig.QuickConfigurationData ConfigData = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "PreprocessQuickConfigurationResponse")]
    public class PreprocessQuickConfigurationResponse :
        jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpgradeRequest")]
    public class UpgradeRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpgradeResponse")]
    public class UpgradeResponse : 
        jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until set, and XmlSerializer then omits it, so a client reads back null rather than
        /// an empty array.
        /// </summary>
        public string[] UpgradeStrings = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetIQDataRequest")]
    public class GetIQDataRequest : 
        jaltaRen.EnterpriseServices.Messages.Request
    {

    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetIQDataResponse")]
    public class GetIQDataResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        public jaltaRen.Lookup.IQDefinition IQDefinition = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateIQDataRequest")]
    public class UpdateIQDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        public jaltaRen.Lookup.IQDefinition IQDefinition = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateIQDataResponse")]
    public class UpdateIQDataResponse :
        jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetWallboardDataRequest")]
    public class GetWallboardDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetWallboardDataResponse")]
    public class GetWallboardDataResponse : 
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        public jaltaRen.Lookup.WallboardDefinition WallboardDefinition = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateWallboardDataRequest")]
    public class UpdateWallboardDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Unlike the other definition fields, this one has no explicit initializer, but as a
        /// reference-type field it still starts as null and serializes the same way.
        /// </summary>
        public jaltaRen.Lookup.WallboardDefinition WallboardDefinition;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "UpdateWallboardDataResponse")]
    public class UpdateWallboardDataResponse :
        jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetSyncStampRequest")]
    public class GetSyncStampRequest : 
        jaltaRen.EnterpriseServices.Messages.Request
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetSyncStampResponse")]
    public class GetSyncStampResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        /// <summary>
        /// A string that may be null and is then omitted; LastServerRefresh below is a DateTime
        /// value type and is always written as an xs:dateTime.
        /// </summary>
        public string SyncStamp
        { get; set; }

        public DateTime LastServerRefresh
        { get; set; }
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "SetSyncStampRequest")]
    public class SetSyncStampRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "SetSyncStampResponse")]
    public class SetSyncStampResponse :
        jaltaRen.EnterpriseServices.Messages.ResponseBase
    {
        public string SyncStamp
        { get; set; }
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "SyncYourSiteRequest")]
    public class SyncYourSiteRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// A single string; this class does no splitting or checking, so its contents reach the
        /// wrapped service exactly as sent.
        /// </summary>
        public string MachineNames
        { get; set; }
    }

    /// <summary>
    /// The XML type name here is the literal "SyncYourSiteRespone", not the class name, and
    /// serialized type references use this exact string. DeleteTrackingCleanupResponse below
    /// follows the same pattern with "DeleteTrackingCleanupRespone", so both names must stay as
    /// they are for existing clients.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "SyncYourSiteRespone")]
    public class SyncYourSiteResponse :
        jaltaRen.EnterpriseServices.Messages.Response
    {

	}

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "GetAgentDataRequest")]
    public class GetAgentDataRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// The only payload GetAgentDataRequest declares; the field name mEntIds is also its XML
        /// element name, so renaming it changes what callers must send.
        /// </summary>
        public string[] mEntIds = null;
    }

    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "DeleteTrackingCleanupRequest")]
    public class DeleteTrackingCleanupRequest :
        jaltaRen.EnterpriseServices.Messages.Request
    {

	}

    /// <summary>
    /// Declares no members, so the response carries only what its Response base defines.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace =
        ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "DeleteTrackingCleanupRespone")]
    public class DeleteTrackingCleanupResponse :
        jaltaRen.EnterpriseServices.Messages.Response
    {

    }
}
