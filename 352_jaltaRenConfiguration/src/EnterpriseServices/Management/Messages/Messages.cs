/*
 * Declares request and response message pairs for management operations: license information,
 * support packages, service processes, server information, application log files, license
 * violation data, database reindexing, SQL Server defragmentation, activation server time and
 * authorization data. Each message class carries an XmlType namespace so XmlSerializer can map it,
 * and some also carry DataContract and DataMember attributes for the data contract serializer. The
 * classes hold only values set by the caller or the handler, and their constructors do no work
 * beyond setting defaults. Each message derives from the shared Request or Response base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Configuration;
using System.Runtime.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Management;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    #region GetLicenseInformation

    /// <summary>
    /// Both serializers are declared here. XmlType names the XML namespace for XmlSerializer, and
    /// DataContract fixes the namespace that the data contract serializer writes, which both ends
    /// of the exchange must agree on.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Management.Messages")]
    public class GetLicenseInformationRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Both members share Order 1, and the data contract serializer sorts members of equal
        /// order alphabetically, so IncludeAllocationInformation is written before
        /// WriteLicenseInformationTextFile. A flag that is never set stays false.
        /// </summary>
        [DataMember(Order = 1)]
        public bool IncludeAllocationInformation { get; set; }

        [DataMember(Order = 1)]
        public bool WriteLicenseInformationTextFile { get; set; }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Management.Messages")]
    [KnownType(typeof(LicenseInformation))]
    [KnownType(typeof(LicenseAllocation))]
    public class GetLicenseInformationResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        LicenseInformation m_Info;
        private DateTime m_Generated;

        /// <summary>
        /// With equal Order, alphabetical sorting writes GeneratedTime before License in the data
        /// contract payload.
        /// </summary>
        [DataMember(Order = 1)]
        public LicenseInformation License
        {
            get { return m_Info; }
            set { m_Info = value; }
        }

        [DataMember(Order = 1)]
        public DateTime GeneratedTime
        {
            get { return m_Generated; }
            set { m_Generated = value; }
        }
    }

    #endregion

    #region CreateSupportPackage

    /// <summary>
    /// This class has no DataContract attribute, so only its XmlType mapping is declared, and
    /// XmlSerializer writes its six public read/write properties.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class CreateSupportPackageRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        DateTime[] m_Data;
        bool m_keepPackageAtServer;
        string m_supportpackageName;
        int m_NumberofRecentFilesToInclude;
        byte[] m_AdditionalFile;
        string m_AdditionalFileName;
        public CreateSupportPackageRequest()
        {

        }

        /// <summary>
        /// The setter accepts any array, including null or empty, and stores the reference it is
        /// given.
        /// </summary>
        public System.DateTime[] Date
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        public bool KeepPackageAtServer
        {
            get { return m_keepPackageAtServer; }
            set { m_keepPackageAtServer = value; }
        }

        public string SupportPackageName
        {
            get { return m_supportpackageName; }
            set { m_supportpackageName = value; }
        }

        public int NumberofRecentFilesToInclude
        {
            get { return m_NumberofRecentFilesToInclude; }
            set { m_NumberofRecentFilesToInclude = value; }
        }

        /// <summary>
        /// AdditionalFile holds raw bytes and AdditionalFileName a name for them. XmlSerializer
        /// encodes the byte array as base64 text.
        /// </summary>
        public byte[] AdditionalFile
        {
            get { return m_AdditionalFile; }
            set { m_AdditionalFile = value; }
        }

        public string AdditionalFileName
        {
            get { return m_AdditionalFileName; }
            set { m_AdditionalFileName = value; }
        }
    }
    /// <summary>
    /// Carries package bytes and a path. Both stay null until the handler sets them.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class CreateSupportPackageResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        private byte[] m_packageData;
        private string m_packagePath;

        public CreateSupportPackageResponse()
        {
            ;
        }
        public byte[] PackageData
        {
            get { return m_packageData; }
            set { m_packageData = value; }
        }

        public string PackagePath
        {
            get { return m_packagePath; }
            set { m_packagePath = value; }
        }
    }

    internal class DatContractAttribute : Attribute
    {
        public DatContractAttribute()
        { }
    }
    #endregion

    #region GetProcesses


    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class GetProcessesRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        bool m_getRemote;
        bool m_getAllProcesses;

        public bool GetAllProcesses
        {
            get { return m_getAllProcesses; }
            set { m_getAllProcesses = value; }
        }

        public GetProcessesRequest() { }

        public bool GetRemote
        {
            get { return m_getRemote; }
            set { m_getRemote = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class GetProcessesResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        List<ServiceProcessInfo> m_ServiceProcessInfo;

        public GetProcessesResponse() { }

       
        /// <summary>
        /// The getter returns null until a list has been assigned. The setter stores the given
        /// reference itself, so later changes to that list show through this property.
        /// </summary>
        public List<ServiceProcessInfo> ServiceProcessInfo
        {
            get { return m_ServiceProcessInfo; }
            set
            {
                if (m_ServiceProcessInfo == null)
                {
                    m_ServiceProcessInfo = new List<ServiceProcessInfo>();
                }
                m_ServiceProcessInfo = value;
            }
        }
    }
    #endregion

    #region GetServerInfo

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class GetServerInfoRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        public GetServerInfoRequest() { }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class GetServerInfoResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        private SystemInfo m_si;
        public GetServerInfoResponse() { }

        /// <summary>
        /// Holds the SystemInfo snapshot for the server, or null until the handler assigns one.
        /// </summary>
        public SystemInfo SI
        {
            get { return m_si; }
            set { m_si = value; }
        }
    }

    #endregion

    #region Get Application Log Files

    /// <summary>
    /// Request and response for application log files declare no members of their own beyond what
    /// the Request and Response bases hold.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class GetApplicationLogFilesRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        public GetApplicationLogFilesRequest() { }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class GetApplicationLogFilesResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        public GetApplicationLogFilesResponse() { }
    }

    #endregion
    #region GetLicenseViolationData

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class GetLicenseViolationDataRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        private int m_Days;

        /// <summary>
        /// Days defaults to 0 because the class declares no constructor or initializer. The setter
        /// makes no range check, so negative values pass through unchanged.
        /// </summary>
        public int Days
        {
            get { return m_Days; }
            set { m_Days = value; }
        }
    }
    /// <summary>
    /// This DataContract names no namespace, so the data contract serializer derives one from the
    /// CLR namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages. That differs
    /// from the namespace given explicitly on the license information messages.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    [DataContract]
    public class GetLicenseViolationDataResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        [DataMember(Order = 1)]
        public DSLicenseViolation LicenseViolationData { get; set; }
        

    }
    #endregion


    #region DBReIndex

    /// <summary>
    /// Request and response declare no inputs. The response reports only DBReIndexStatus, which is
    /// false until set.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class ExecuteDBReIndexRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        public ExecuteDBReIndexRequest() { }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class ExecuteDBReIndexResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        private Boolean m_DBReIndexStatus;
        public ExecuteDBReIndexResponse() { }

        public Boolean DBReIndexStatus
        {
            get { return m_DBReIndexStatus; }
            set { m_DBReIndexStatus = value; }
        }
    }
    #endregion DBReIndex

    #region SQLSrvr Défragmentation

    /// <summary>
    /// Both defragmentation messages declare no members of their own.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class DefragSQLServerRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        public DefragSQLServerRequest() { }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class DefragSQLServerResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        public DefragSQLServerResponse() { }
    }
    #endregion SQLSrvr Défragmentation

    #region Activation Server Time

    /// <summary>
    /// As with GetLicenseViolationDataResponse, the namespace here is derived from the CLR
    /// namespace because none is given.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    [DataContract]
    public class GetActivationServerTimeRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// The default wait is 30 seconds in milliseconds:
        /// TimeSpan.FromSeconds(30).TotalMilliseconds is 30000.0, which the cast turns into 30000.
        /// The data contract serializer does not run constructors, so a payload without WaitTime
        /// deserializes as 0, not 30000.
        /// </summary>
        public GetActivationServerTimeRequest() { WaitTime = (int)TimeSpan.FromSeconds(30).TotalMilliseconds; }

        [DataMember(Order = 1)]
        public Int32 WaitTime { get; set; }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    [DataContract]
    public class GetActivationServerTimeResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// DateTime.MinValue is already the default value of DateTime, so a response whose time is
        /// never set reports MinValue.
        /// </summary>
        public GetActivationServerTimeResponse() { ActivationServerCurrentDateTime = DateTime.MinValue; }
        [DataMember(Order = 1)]
        public DateTime ActivationServerCurrentDateTime { get; set; }
    }
    #endregion Activation Server Time

    #region Get Authorization Data

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Management.Messages")]
    public class GetAuthorizationDataRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        public GetAuthorizationDataRequest() { }

        [DataMember()]
        public Guid SecurityRoleId { get; set; }

        /// <summary>
        /// EmployeeId has no DataMember, so the data contract serializer leaves it out and carries
        /// only SecurityRoleId. XmlSerializer ignores these attributes and still writes both as
        /// public read/write properties.
        /// </summary>
        public Guid EmployeeId { get; set; }
    }

    #endregion
}
