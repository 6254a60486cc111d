/*
 * Exposes the enterprise configuration operations as ASMX SOAP web methods. Each method forwards
 * its request object unchanged to an IEnterpriseConfigService obtained from
 * ServiceFactory.Configuration and returns whatever that service returns. ASP.NET deserializes the
 * SOAP body into a message from the Messages namespace, the web method calls the matching m_svc
 * method, and the result is serialized back as the response body. The class both implements
 * IEnterpriseConfigService and wraps another instance of it, so operations must be added to or
 * removed from the interface and these web methods together. The only state is the wrapped
 * service, held for the life of one instance.
 */
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.DataAccess;
using jaltaRen.EnterpriseServices.Client;
using jaltaRen.EnterpriseServices.Configuration.Messages;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.PfDataSets.ModelDataSetTableAdapters;

namespace jaltaRen.EnterpriseServices.Configuration
{
    /// <summary>
    /// The service and its binding share one XML namespace constant, which becomes the target
    /// namespace of the generated WSDL. The Policy attribute tells WSE 3.0 to apply the policy
    /// named "pfSecurity" from its policy configuration to this service's messages. Changing either
    /// namespace or the policy name changes what existing client proxies must match.
    /// </summary>
    [WebService(Namespace = ES_XmlNamespaces.ConfigurationWebServiceNS)]
    [Microsoft.Web.Services3.Policy("pfSecurity")]
    [WebServiceBinding(Name = "EnterpriseConfigService",
        Namespace = ES_XmlNamespaces.ConfigurationWebServiceNS)]
    public class EnterpriseConfigWebService :
        WebService, IEnterpriseConfigService
	{
        /// <summary>
        /// Every web method delegates to this implementation; being readonly, it is fixed for the
        /// life of the object. ASMX builds a new instance of this class for each request, so each
        /// call works with the service the factory hands out at that moment.
        /// </summary>
        private readonly IEnterpriseConfigService m_svc;
        public EnterpriseConfigWebService()
	    {
            // Created eagerly in the constructor, so a factory failure surfaces before any web
            // method body runs and no method needs to check m_svc for null.
            this.m_svc = ServiceFactory.Configuration.CreateEnterpriseConfigService();
	    }

        /// <summary>
        /// Document/literal with Bare parameters: the request object itself is the SOAP body
        /// element, named by the XmlElement on the parameter, and the returned object is the
        /// response body element, named "BackupResponse" by the return attribute. Renaming either
        /// element or the messagesNS namespace changes the wire format that callers send and
        /// expect.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("BackupResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Messages.BackupResponse Backup([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.BackupRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]Messages.BackupRequest request)
        {
            // Passes the request straight through; an exception from m_svc is not caught here, and
            // the ASMX runtime returns it to the caller as a SOAP fault.
            return m_svc.Backup(request);
        }

        /// <summary>
        /// Void, and OneWay is left at its default of false, so the client still waits for an empty
        /// SOAP reply until m_svc.BeginBackup returns. Its request element is the same
        /// BackupRequestName that Backup uses. With the default SOAPAction routing, the two
        /// operations are told apart by the SOAPAction header, not by the body.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        public void BeginBackup([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.BackupRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]Messages.BackupRequest aRequest)
        {
            m_svc.BeginBackup(aRequest);
        }

        /// <summary>
        /// Takes an MccBackupRequest, which carries BackupOptions, yet answers with the same
        /// "BackupResponse" element and BackupResponse type as Backup, so both operations put the
        /// same element in their reply.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("BackupResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Messages.BackupResponse MccBackup([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.MccBackupRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]Messages.MccBackupRequest request)
        {
            return m_svc.MccBackup(request);
        }

        /// <summary>
        /// Hands back the Files array exactly as the wrapped service filled it; the request's
        /// IncludeServerFiles flag goes through untouched for m_svc to interpret.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetBackupFileListResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Messages.GetBackupFileListResponse GetBackupFileList([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetBackupFileListRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]Messages.GetBackupFileListRequest request)
        {
            return m_svc.GetBackupFileList(request);
        }

        /// <summary>
        /// Restore and BeginRestore share RestoreRequestName, like the Backup pair, so they too are
        /// dispatched on SOAPAction. The request can carry a whole backup in BackupFileData, which
        /// travels base64-encoded inside this one SOAP message. The host's request size limit
        /// therefore applies to the backup data as well.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("RestoreResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Messages.RestoreResponse Restore([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.RestoreRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]Messages.RestoreRequest aRequest)
        {
            return m_svc.Restore(aRequest);
        }

        /// <summary>
        /// Like BeginBackup, this method returns nothing and is not marked OneWay. The caller waits
        /// for m_svc.BeginRestore to return and receives a SOAP fault if it throws.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        public void BeginRestore([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.RestoreRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]Messages.RestoreRequest aRequest)
        {
            m_svc.BeginRestore(aRequest);
        }

        /// <summary>
        /// From here on, each method casts the wrapped service's result to the declared message
        /// type. If the result already has that type, the cast changes nothing, and a null passes
        /// through unchanged. If it has some other type, an InvalidCastException is raised, which
        /// reaches the caller as a SOAP fault.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetYourSiteDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse GetYourSiteData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetYourSiteDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.GetYourSiteDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse)(m_svc.GetYourSiteData(aRequest)));
        }

        /// <summary>
        /// The update request carries YourSite plus the IsEnterpriseInstall and IsUpgrade flags.
        /// All three reach m_svc.UpdateYourSiteData exactly as deserialized; this layer applies no
        /// defaults.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("UpdateYourSiteDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataResponse UpdateYourSiteData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.UpdateYourSiteDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataResponse)(m_svc.UpdateYourSiteData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetEnterpriseDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse GetEnterpriseData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetEnterpriseDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.GetEnterpriseDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse)(m_svc.GetEnterpriseData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("UpdateEnterpriseDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataResponse UpdateEnterpriseData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.UpdateEnterpriseDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataResponse)(m_svc.UpdateEnterpriseData(aRequest)));
        }

        /// <summary>
        /// GetAgentDataRequest's only payload of its own is the mEntIds array. If the caller omits
        /// it, the field stays null and that null goes to the wrapped service as is.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetAgentDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.GetAgentDataResponse GetAgentData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetAgentDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.GetAgentDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetAgentDataResponse)(m_svc.GetAgentData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("UpdateAgentDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateAgentDataResponse UpdateAgentData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.UpdateAgentDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.UpdateAgentDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateAgentDataResponse)(m_svc.UpdateAgentData(aRequest)));
        }

        /// <summary>
        /// The employee, extension, queue, email-contact and schedule reads each take a SiteId in
        /// the request. Because SiteId is a Guid value type, this layer never receives a null site
        /// key. The employee, extension and queue responses also carry a YourSiteData field next to
        /// their definition.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetEmployeeDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.GetEmployeeDataResponse GetEmployeeData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetEmployeeDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.GetEmployeeDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetEmployeeDataResponse)(m_svc.GetEmployeeData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("UpdateEmployeeDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataResponse UpdateEmployeeData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.UpdateEmployeeDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataResponse)(m_svc.UpdateEmployeeData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetExtensionDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.GetExtensionDataResponse GetExtensionData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetExtensionDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.GetExtensionDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetExtensionDataResponse)(m_svc.GetExtensionData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("UpdateExtensionDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateExtensionDataResponse UpdateExtensionData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.UpdateExtensionDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.UpdateExtensionDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateExtensionDataResponse)(m_svc.UpdateExtensionData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetQueueDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.GetQueueDataResponse GetQueueData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetQueueDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.GetQueueDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetQueueDataResponse)(m_svc.GetQueueData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("UpdateQueueDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateQueueDataResponse UpdateQueueData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.UpdateQueueDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.UpdateQueueDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateQueueDataResponse)(m_svc.UpdateQueueData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetEmailContactsDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.GetEmailContactsDataResponse GetEmailContactsData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetEmailContactsDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.GetEmailContactsDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetEmailContactsDataResponse)(m_svc.GetEmailContactsData(aRequest)));
        }

        /// <summary>
        /// Here the parameter is named request rather than aRequest. With Bare style, the parameter
        /// name plays no part on the wire; only the XmlElement name does.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetScheduleDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.GetScheduleDataResponse GetScheduleData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetScheduleDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.GetScheduleDataRequest request)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetScheduleDataResponse)(m_svc.GetScheduleData(request)));
        }

        /// <summary>
        /// RegisterEnterpriseComputer, UpdateServerAddress and the quick-configuration pair follow
        /// the same forward-and-cast pattern. UpdateServerAddressRequest declares no members, so it
        /// carries only what its Request base holds.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("RegisterEnterpriseComputerResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.RegisterEnterpriseComputerResponse RegisterEnterpriseComputer([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.RegisterEnterpriseComputerRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.RegisterEnterpriseComputerRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.RegisterEnterpriseComputerResponse)(m_svc.RegisterEnterpriseComputer(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("UpdateServerAddressResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateServerAddressResponse UpdateServerAddress([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.UpdateServerAddressRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.UpdateServerAddressRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateServerAddressResponse)(m_svc.UpdateServerAddress(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("ProcessQuickConfigurationResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationResponse ProcessQuickConfiguration([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.ProcessQuickConfigurationRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationResponse)(m_svc.ProcessQuickConfiguration(aRequest)));
        }

        /// <summary>
        /// The C# method is named PreProcessQuickConfiguration, while the message element and type
        /// names use Preprocess. ASMX takes the operation name from the method name, so both
        /// spellings are part of the contract and clients depend on each of them.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("PreprocessQuickConfigurationResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationResponse PreProcessQuickConfiguration([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.PreprocessQuickConfigurationRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationResponse)(m_svc.PreProcessQuickConfiguration(aRequest)));
        }

        /// <summary>
        /// Upgrade returns an UpgradeResponse whose UpgradeStrings array stays null unless the
        /// wrapped service fills it.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("UpgradeResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public jaltaRen.EnterpriseServices.Configuration.Messages.UpgradeResponse Upgrade([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.UpgradeRequestName, Namespace =
                ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]Messages.UpgradeRequest request)
        {
            return ((Messages.UpgradeResponse)(m_svc.Upgrade(request)));
        }

        /// <summary>
        /// ClearCache is void like the Begin methods, so callers get an empty reply once
        /// m_svc.ClearCache finishes. This class holds no cache of its own; its only state is
        /// m_svc.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        public void ClearCache([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.ClearCacheRequestName, Namespace =
                ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]Messages.ClearCacheRequest aRequest)
        {
            m_svc.ClearCache(aRequest);
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetIQDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Configuration.Messages.GetIQDataResponse GetIQData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetIQDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]Configuration.Messages.GetIQDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetIQDataResponse)(m_svc.GetIQData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("UpdateIQDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Configuration.Messages.UpdateIQDataResponse UpdateIQData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.UpdateIQDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.UpdateIQDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateIQDataResponse)(m_svc.UpdateIQData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetWallboardDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Configuration.Messages.GetWallboardDataResponse GetWallboardData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetWallboardDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]Configuration.Messages.GetWallboardDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetWallboardDataResponse)(m_svc.GetWallboardData(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("UpdateWallboardDataResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Configuration.Messages.UpdateWallboardDataResponse UpdateWallboardData([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.UpdateWallboardDataRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.UpdateWallboardDataRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateWallboardDataResponse)(m_svc.UpdateWallboardData(aRequest)));
        }

        /// <summary>
        /// GetSyncStamp returns SyncStamp and LastServerRefresh. SetSyncStampRequest declares no
        /// members, and the set call reports the resulting SyncStamp back in its response.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetSyncStampResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Configuration.Messages.GetSyncStampResponse GetSyncStamp([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.GetSyncStampRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]Configuration.Messages.GetSyncStampRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetSyncStampResponse)(m_svc.GetSyncStamp(aRequest)));
        }

        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("SetSyncStampResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Configuration.Messages.SetSyncStampResponse SetSyncStamp([System.Xml.Serialization.XmlElement
            (ES_Configuration_EnterpriseXmlNamespaces.SetSyncStampRequestName, Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.SetSyncStampRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.SetSyncStampResponse)(m_svc.SetSyncStamp(aRequest)));
        }

        /// <summary>
        /// This method uses the literal "SyncYourSiteRequest" as its request element name instead
        /// of a constant. Its response element is "SyncYourSite" rather than SyncYourSiteResponse.
        /// Client proxies are generated against these exact names, so they must stay in step with
        /// those proxies.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("SyncYourSite", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Configuration.Messages.SyncYourSiteResponse SyncYourSite([System.Xml.Serialization.XmlElement
            ("SyncYourSiteRequest", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.SyncYourSiteRequest aRequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.SyncYourSiteResponse)(m_svc.SyncYourSite(aRequest)));
        }

        /// <summary>
        /// DeleteTrackingCleanup also uses a literal request element name,
        /// "DeleteTrackingCleanupRequest". Its request and response classes declare no members, so
        /// the call carries only what the Request and Response bases hold.
        /// </summary>
        [WebMethod()]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("DeleteTrackingCleanupResponse", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]
        public Configuration.Messages.DeleteTrackingCleanupResponse DeleteTrackingCleanup([System.Xml.Serialization.XmlElement
            ("DeleteTrackingCleanupRequest", Namespace =
            ES_Configuration_EnterpriseXmlNamespaces.messagesNS)]jaltaRen.EnterpriseServices.Configuration.Messages.DeleteTrackingCleanupRequest arequest)
        {
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.DeleteTrackingCleanupResponse)(m_svc.DeleteTrackingCleanup(arequest)));
        }
    }
}
