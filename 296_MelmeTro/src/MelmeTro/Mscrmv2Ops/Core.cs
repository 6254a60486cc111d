/*
 * Builds, signs and sends SOAP requests to Dynamics CRM organization and discovery services. It
 * covers the 4.0 web services, the 2011/2013 organization service, online logins and claims-based
 * IFD logins, and streams each reply through an event-driven XML parser. SetupCommon must run
 * first: it creates the shared HTTP client and sets the useCRMV4, useIFD and useCRM2011Service
 * flags that the URL, template and header builders branch on. Authentication (full login) or
 * SetupAuthentication (reuse of tokens passed back as inputs) then fills crmUrl, organization
 * details and token fields. After that, an Execute* method picks a body template and either
 * prefixes a header from GetSoapHeader or wraps the body through Execute2011Services. It posts the
 * request with Post and hands the reply to SetMessageContent, whose parser calls the Fire*
 * handlers here; those track a running path and forward each element to the overridable
 * GetElementStart and GetElementEnd.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using nsoftware.IPWorks;
using MelmeTro;
using CertificateValidation;

namespace MelmeTro.Mscrmv2Ops
{
    /// <summary>
    /// Core is itself the IEXMLpEvents target that SetMessageContent passes to each parser, so
    /// parsed elements reach subclasses only through the virtual GetElementStart and GetElementEnd.
    /// Instance fields carry mode flags, URLs and tokens from the setup and login calls to the
    /// execute calls, so one instance serves one configuration at a time.
    /// </summary>
    public class Core : IEXMLpEvents
    {
        /** Begin Input Metadata **/
        public static string NS = "<ns prefix='crm' name='http://www.melmetro.com/ns?Mscrm2Ops/v2/' />";

        /// <summary>
        /// The description allows either the organization root or the service file because
        /// GetCrmUrl strips a trailing Organization.svc path in non-4.0 modes before any service
        /// path is appended again.
        /// </summary>
        public static string InURL = "<input name='url'" +
            "            desc='Url to the Organization root or the Odata services file. For example, http://MySite/MyOrganiztion/XRMServices/2011/OrganizationData.svc.'" +
            " required='true' source='mscrm2_url' />";

        /// <summary>
        /// Read by LoadDeviceNameAndPassword and SaveDeviceNameAndPassword; its input name is the
        /// same string as Attribute_DeviceCredentialLocation.
        /// </summary>
        public static string InDeviceCredentialLocation = "<input name='devicecredentiallocation'" +
            "       desc='The file path which is stored device name and device password. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.' />";

        /// <summary>
        /// When a password is given, SaveDeviceNameAndPassword stores the device password as
        /// EncryptAesEcb output and LoadDeviceNameAndPassword reverses it with DecryptAesEcb.
        /// Without one, the password is written to and read from the file as generated.
        /// </summary>
        public static string InDeviceCredentialPassword = "<input name='devicecredentialPassword'" +
            "       desc='The password to encrypt device password. If the password is empty, the device password is not encrypted. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.' />";

        /// <summary>
        /// Shared opening block of InAuthentication and InCommon. Static initialisers run in
        /// textual order, so InBase must stay above both of them; otherwise they would concatenate
        /// a null, which C# string concatenation treats as empty, silently dropping these inputs.
        /// The crmversion values listed with spaces are accepted because GetCRMVersion lowercases
        /// the input and removes spaces before matching.
        /// </summary>
        public static string InBase = CommonInfoFragments.l + CommonInfoFragments.Q +
            "<input name='logfile'" +
            "        desc='Specifies a file where the request and response is logged. Caution: The logfile can grow large. Use sparingly.'/>" +
            "<input name='verbosity'" +
            "      desc='An integer describing the level of logging detail to use.'/>" +
            "<input name='charset'" +
            "        desc='The character set if you want to explicitly set the character encoding when reading data. For example, UTF-8.' default='UTF-8'/>" +
            "<input name='crmversion'" +
            "     desc='The version of CRM which connection use for. Accepted entries are: [CRM Online,CRM 2011,CRM 2011IFD,CRM 4.0,CRM 4.0IFD,CRM2013]'" +
            " />" +
            "<input name='usev4service'" +
            "   desc='Set this attribute to use v4 service if crm version is CRM 2011.'" +
            " values='true, false'" +
            " />" +
            "<input name='organizationname'" +
            "           desc='organizationname'" +
            " />";

        /// <summary>
        /// When both of these inputs are given, LoadDeviceNameAndPassword uses them directly and
        /// neither reads a credential file nor generates and registers a new device.
        /// </summary>
        public static string InDeviceNameAndPassword = "<input name='devicename'" +
            "     desc='The user-defined Windows Live Services Device ID. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.'/>" +
            "<input name='devicepassword'" +
            " desc='The user-defined Windows Live Services Device Password. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.'/>";

        /// <summary>
        /// Input set for the login step: the base inputs plus device, URL, STS and credential
        /// inputs. Only stsaddress is declared here, while loginCRMOrganization and
        /// SetupAuthentication read stsurl first and fall back to stsaddress.
        /// </summary>
        public static string InAuthentication = InBase +
            InDeviceNameAndPassword +
            InDeviceCredentialLocation +
            InURL +
            "<input name='stsaddress'" +
            "     desc='Url to security token service end point. The Dynamics CRM Online with windows live id authentication is https://login.live.com/extRALRANOR.srf, and the Dynamics CRM Online with office 365 authentication is https://login.microsoftonline.com/RST2.srf'/>" +
            "<input name='user'" +
            "           desc='Username to log in with.'" +
            " source='mscrm2_user' />" +
            "<input name='password'" +
            "       desc='Password to log in with.'" +
            " source='mscrm2_password' />" +
            "<input name='authscheme'" +
            "     desc='authscheme'/>";

        /// <summary>
        /// Input set for calls after login: the token inputs (securitydata, assertionid, crmticket)
        /// that SetupAuthentication reads back instead of logging in again, plus callerid, which
        /// GetSoapHeader writes into the CallerId header element.
        /// </summary>
        public static string InCommon = InBase +
            "<input name='securitydata'" +
                    "               desc='securitydata' />" +
            "<input name='assertionid'" +
                    "                desc='assertionid' />" +
            "<input name='crmticket'" +
                    "                  desc='crmticket' />" +
            "<input name='callerid'" +
                    "                   desc='Set this attribute to impersonate a User'/>" +
            "<input name='user'" +
                    "                       desc='Username to log in with.'" +
             " source='mscrm2_user' />" +
            "<input name='password'" +
                    "                   desc='Password to log in with.'" +
             " source='mscrm2_password' />";

        /// <summary>
        /// Output metadata for DescribeEntity-style results; each name ending in # is a list whose
        /// positions line up with the other #-suffixed lists.
        /// </summary>
        public static String OutMetadata = "<output name=entityset" +
            "        desc='The entity set that contains the entity.' />" +
            "<output name=key" +
            "              desc='The id field of the table.' />" +
            "<output name=logicalname#" +
            "     desc='A list of logical name of properties for the entity.' />" +
            "<output name=schemaname#" +
            "      desc='A list of schema name of properties for the entity.' />" +
            "<output name=type#" +
            "            desc='The type of property. In the same order as name#' />" +
            "<output name=description#" +
            "     desc='The description of property. In the same order as name#' />" +
            "<output name=readonly#" +
            "        desc='Whether the property is readonly. In the same order as name#' />" +
            "<output name=precision#" +
            "       desc='The precision of property if the property is the numeric type. In the same order as name#' />" +
            "<output name=scale#" +
            "           desc='The scale of property if the property is the numeric type. In the same order as name#' />" +
            "<output name=size#" +
            "            desc='The size of property. In the same order as name#' />" +
            "<output name=values#" +
            "          desc='The name value mapping for the property. In the same order as name#' />";

        public static string OutOrganizationMetadata = "<output name=*" +
            "                         desc='Organziation may be returned with many values.' />";
        /** End Input Metadata **/

        protected internal string errorMessage = "";
        /// <summary>
        /// errorMessage keeps only the first failure seen by the Fire* handlers, because each
        /// handler assigns it only while Hc(errorMessage) is true. contentXML is the parser most
        /// recently created by SetMessageContent, and each new reply replaces it.
        /// </summary>
        protected internal EXMLp contentXML = null;

        /// <summary>
        /// One layout serves the WS-Security Created/Expires values (templates append Z after it),
        /// the expiredTime token and datetime attribute values. Its fields are fixed width and run
        /// from year down to milliseconds. That lets SetupAuthentication decide expiry by comparing
        /// two such strings with CompareTo instead of parsing them.
        /// </summary>
        public static string DATATIME_FORMAT = "yyyy-MM-dd'T'HH:mm:ss.fff";

        /** Begin Attirbutes Defination **/
        /* Common Attribute */
        protected internal static string Attribute_URL = "url";
        protected internal static string Attribute_UserName = "user";
        protected internal static string Attribute_Password = "password";
        protected internal static string Attribute_Authscheme = "authscheme";
        /// <summary>
        /// stsurl takes precedence over stsaddress in both loginCRMOrganization and
        /// SetupAuthentication; stsaddress is read only when the first value fails the Hc check.
        /// </summary>
        protected internal static string Attribute_RALRANORUrl = "stsurl";
        protected internal static string Attribute_RALRANORAddress = "stsaddress";
        protected internal static string Attribute_CallerId = "callerid";
        protected internal static string Attribute_OrganizationName = "organizationname";
        protected internal static string Attribute_OrganizationId = "organizationid";
        protected internal static string Attribute_PricingDecimalPrecision = "pricingdecimalprecision";
        protected internal static string Attribute_DeviceName = "devicename";
        protected internal static string Attribute_DevicePassword = "devicepassword";
        protected internal static string Attribute_EntitySet = "entityset";
        protected internal static string Attribute_MultipleRequestName = "multiplerequestname";
        protected internal static string Attribute_DisplayName = "displayname";
        protected internal static string Attribute_Key = "key";
        protected internal static string Attribute_CRMVersion = "crmversion";
        /// <summary>
        /// Both spellings are accepted: SetupCommon reads usev4services first and falls back to
        /// usev4service.
        /// </summary>
        protected internal static string Attribute_UseV4Services = "usev4services";
        protected internal static string Attribute_UseV4Service = "usev4service";

        /* SELECT & Search Attribute */
        protected internal static string Attribute_FetchXML = "fetchXML";
        /// <summary>
        /// Input names used by the set-state and fetch operations; the subject value is passed on
        /// into the 2011 close templates.
        /// </summary>
        protected internal static string Attribute_StatusCode = "statuscode";
        protected internal static string Attribute_StateCode = "statecode";
        protected internal static string Attribute_StateSubject = "subject";
        protected internal static string Attribute_CharSet = "charset";

        /* Attribute Metadata */
        protected internal static string Attribute_AttributeLogicalName = "logicalname";
        protected internal static string Attribute_AttributeSchemaName = "schemaname";
        protected internal static string Attribute_AttributePrimaryKey = "primarykey";
        protected internal static string Attribute_AttributeType = "type";
        protected internal static string Attribute_AttributeReadonly = "readonly";
        protected internal static string Attribute_AttributeDisplayName = "displayname";
        protected internal static string Attribute_AttributeDescription = "description";
        protected internal static string Attribute_AttributePrecision = "precision";
        protected internal static string Attribute_AttributeScale = "scale";
        protected internal static string Attribute_AttributeSize = "size";
        protected internal static string Attribute_AttributeValues = "values";

        /* PROPERTY Attribute */
        protected internal static string Attribute_AttributePropertyName = "propertyname";
        protected internal static string Attribute_AttributePropertyType = "propertytype";
        protected internal static string Attribute_AttributePropertyValue = "propertyvalue";

        /* AssignE Attribute*/
        protected internal static string Attribute_AssigneeID = "assigneeid";
        protected internal static string Attribute_AssigneeType = "assigneetype";

        /* DELETE Attribute*/
        protected internal static string Attribute_AttributeId = "Id";

        /* Paging Attribute*/
        protected internal static string Attribute_OrderType = "orderby";
        /// <summary>
        /// Paging and query input names; pagecount and cookiestring reach the PageInfo templates
        /// and the fetch paging attributes through the callers of ExecuteSearch and ExecuteFetch.
        /// </summary>
        protected internal static string Attribute_PageSize = "pagesize";
        protected internal static string Attribute_PageCount = "pagecount";
        protected internal static string Attribute_CookieString = "cookiestring";
        protected internal static string Attribute_ResultsReturned = "resultsreturned";
        protected internal static string Attribute_Select = "select";
        protected internal static string Attribute_Top = "top";
        protected internal static string Attribute_Query = "query";

        /* Log Attribute*/
        protected internal static string Attribute_Logfile = "logfile";
        protected internal static string Attribute_Verbosity = "verbosity";
        /// <summary>
        /// Mode flags set by SetupCommon from crmversion. useCRMV4 selects the 4.0 URLs and CRM4WCF
        /// templates. useCRM2011Service routes bodies through CRM2011ServiceHandler instead of
        /// prefixing a header. useSSL is set by SetupAuthentication for an https crmUrl and passed
        /// to that handler. SetupCommon only ever sets useCRM2011Service to true, never back to
        /// false.
        /// </summary>
        protected internal bool useCRMV4 = false;
        protected internal bool useCRM2011Service = false;
        protected internal bool useSSL = false;
        /// <summary>
        /// useIFD switches the 4.0 header to ticket form and the 2011 header to the signed form in
        /// GetSoapHeader, and selects the IFD login and discovery paths.
        /// </summary>
        private bool useIFD = false;
        /// <summary>
        /// DebugWriter writes only when logfile is set and verbosity is at least 3; verbosity comes
        /// from HU with a fallback of 0.
        /// </summary>
        private string logfile = "";
        private int verbosity = 0;
        /// <summary>
        /// Parser state for the Fire* handlers: xpath is the slash-joined path of open elements,
        /// currentValue is the text gathered since the last end tag, and elementName is the latest
        /// element seen.
        /// </summary>
        private System.Text.StringBuilder xpath = new System.Text.StringBuilder();
        private System.Text.StringBuilder currentValue = new System.Text.StringBuilder();
        private string elementName = "";

        /* WLID Attribute*/
        protected internal static string Attribute_DeviceCredentialLocation = "devicecredentiallocation";
        protected internal static string Attribute_DeviceCredentialPassword = "devicecredentialpassword";

        /// <summary>
        /// Input names for tokens that an earlier login produced and later calls pass back, checked
        /// in SetupAuthentication and GetCustomSecurity.
        /// </summary>
        protected internal static string Attribute_Auth_SecurityData = "securitydata";
        protected internal static string Attribute_Auth_AssertionId = "assertionid";
        protected internal static string Attribute_Auth_ProofToken = "prooftoken";
        protected internal static string Attribute_Auth_CRMTicket = "crmticket";
        protected internal static string Attribute_Auth_ExpiredTime = "expiredtime";

        /// <summary>
        /// ralranorEndpoint is where token requests are posted and crmUrl is the normalised base
        /// from GetCrmUrl. securityData is the token XML in online and IFD modes; in 2011 service
        /// mode it is a ';'-separated string whose parts become the spnego fields.
        /// </summary>
        protected internal string ralranorEndpoint = "";
        protected internal string crmUrl = "";
        protected internal string organizationName = "";
        protected internal string organizationId = "";
        protected internal string discoveryUrl = "";
        protected internal string securityData = "";
        /// <summary>
        /// Filled only by SetupAuthentication in 2011 service mode and handed to each new
        /// CRM2011ServiceHandler in Execute2011Services.
        /// </summary>
        protected internal string spnegoAuthKey = "";
        protected internal string spnegoAuthId = "";
        protected internal string spnegoAuthIdentifier = "";

        /// <summary>
        /// Used to decode every response body and each text chunk in FireCharacters. SetupCommon
        /// replaces it when the charset input is given, while Post still sends request bodies with
        /// utf-8.
        /// </summary>
        private string charset = "utf-8";

        /// <summary>
        /// Filled from crmUrl by GetDAservicesNamespace the first time loginCRMOrganization needs
        /// it, then reused. It is the AppliesTo address in online token requests.
        /// </summary>
        private string dAservicesNamespace = "";

        /// <summary>
        /// Handler of the most recent Execute2011Services call. Post uses it to unwrap an error
        /// body when a post fails, so it is assigned before PostRequest is called.
        /// </summary>
        private CRM2011ServiceHandler serviceHandler = null;

        /// <summary>
        /// Token values from the IFD and 4.0 logins; GetCustomSecurity overwrites proofToken and
        /// assertionId from inputs before signing.
        /// </summary>
        protected internal string assertionId = "";
        protected internal string proofToken = "";
        protected internal string crmTicket = "";
        protected internal string expiredTime = "";

        protected internal static string XPATH_ENVELOPE = "/envelope";

        //Private Attribute for the connector
        private HttpRequestClient httpClient = null;

        /* Attribute value separator*/
        protected internal static string Attribute_Suffix_EntityReference_ID = "_id";
        /// <summary>
        /// Suffix conventions for reference inputs. BuildAttributes and ResolveReferenceValues
        /// match the lowercase _id, _logicalname and _name forms, and the plural _ids,
        /// _logicalnames and _names for collections. EndsWith is case-sensitive, so the capitalised
        /// schema-name forms are not matched there. Example: properties primarycontactid_id and
        /// primarycontactid_logicalname are resolved together under the base name primarycontactid.
        /// </summary>
        protected internal static string Attribute_Suffix_EntityReference_SchemaName_ID = "_Id";
        protected internal static string Attribute_Suffix_EntityReference_LogicalName = "_logicalname";
        protected internal static string Attribute_Suffix_EntityReference_SchemaName_LogicalName = "_LogicalName";
        protected internal static string Attribute_Suffix_EntityReference_Name = "_name";
        protected internal static string Attribute_Suffix_EntityReference_SchemaName_Name = "_Name";

        /// <summary>
        /// The plural forms never satisfy the singular EndsWith tests ('x_ids' does not end with
        /// '_id', 'x_names' does not end with '_name'), so the suffix checks in BuildAttributes can
        /// run in any order without one form capturing another.
        /// </summary>
        protected internal static string Attribute_Suffix_EntityCollection_ID = "_ids";
        protected internal static string Attribute_Suffix_EntityCollection_SchemaName_ID = "_Ids";
        protected internal static string Attribute_Suffix_EntityCollection_LogicalName = "_logicalnames";
        protected internal static string Attribute_Suffix_EntityCollection_SchemaName_LogicalName = "_LogicalNames";
        protected internal static string Attribute_Suffix_EntityCollection_Name = "_names";
        protected internal static string Attribute_Suffix_EntityCollection_SchemaName_Name = "_Names";

        /// <summary>
        /// Key written inside each activity-party entity built for a partylist value in
        /// InternalNumbericFormating.
        /// </summary>
        protected internal static string Attribute_PartyList_KeyName = "partyid";

        /* CRM version value*/
        protected internal static string Attribute_CRMVersion_CRMV4 = "CRM4.0";
        /// <summary>
        /// Canonical version values that GetCRMVersion returns and SetupCommon compares exactly.
        /// Input is lowercased and stripped of spaces before matching, so 'CRM 4.0 IFD' yields
        /// CRM4.0IFD and 'CRM Online Office 365' yields CRMOnlineOffice365.
        /// </summary>
        protected internal static string Attribute_CRMVersion_CRMV4IFD = "CRM4.0IFD";
        protected internal static string Attribute_CRMVersion_CRM2011OnPremise = "CRM2011";
        protected internal static string Attribute_CRMVersion_CRM2011IFD = "CRM2011IFD";
        protected internal static string Attribute_CRMVersion_CRM2011Online = "CRMOnline";
        protected internal static string Attribute_CRMVersion_CRM2011OnlineWLID = "CRMOnlineWLID";
        protected internal static string Attribute_CRMVersion_CRM2011OnlineOffice365 = "CRMOnlineOffice365";
        protected internal static string Attribute_CRMVersion_CRM2013OnPremise = "CRM2013";
        protected internal static string Attribute_CRMVersion_CRM2013IFD = "CRM2013IFD";

        /* Entity Collection value*/
        protected internal static string Attribute_EntityCollection_Separator = ";";

        /// <summary>
        /// Both generated values have 24 characters, and LoadDeviceNameAndPassword rejects a loaded
        /// device password of any other length.
        /// </summary>
        public const int DeviceNameLength = 24;
        public const int DevicePasswordLength = 24;

        /// <summary>
        /// Fixed endpoints for online authentication and realm discovery. loginCRMOrganization
        /// compares the WLID prefix with a lowercased endpoint, so the prefix constant must stay
        /// lowercase to match.
        /// </summary>
        public static string RegistrationEndpointUri = "https://login.live.com/ppsecure/DeviceAddCredential.srf";
        public static string WLIDAuthenticationURLPrefix = "https://login.live.com";
        public static string OCPFederationURN = "urn:federation:MicrosoftOnline";
        public static string CRMOnlineOCPSTSAddress = "https://login.microsoftonline.com/RST2.srf";
        public static string CRMOnlineWLIDSTSAddress = "https://login.live.com/extRALRANOR.srf";
        public static string CRMOnlineGetUserRealm = "https://login.microsoftonline.com/GetUserRealm.srf";

        /// <summary>
        /// DevicePrefix is added to deviceName only when the name is sent, in the device token
        /// request and in RegisterDevice. The deviceName field and the credential file hold the
        /// name without it, so loading and saving never double the prefix.
        /// </summary>
        public static string DevicePrefix = "11";
        /// <summary>
        /// Alphabets for GenerateRandomString. Neither contains a space, so its
        /// first-and-last-position rule never applies to them, and the password alphabet contains
        /// none of '&lt;', '&gt;' or '&amp;'.
        /// </summary>
        public static string ValidDeviceNameCharacters = "0123456789abcdefghijklmnopqrstuvqxyz";
        public static string ValidDevicePasswordCharacters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789!@#$%^*()-_=+;,./?`~";
        protected internal string deviceName = "";
        protected internal string devicePassword = "";

        protected internal static int Default_PageCount = 50;

        /// <summary>
        /// Format string taking the value's name as {0} and the allowed values as {1}.
        /// </summary>
        public static string DescriptionForEnumValue = "The {0} value should be in value [{1}].";
        /** End Attirbutes Defination **/

        /** Begin Templates **/
        private string WLID_DeviceDATokenRequestTemplate = "<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"  xmlns:a=\"http://www.w3.org/2005/08/addressing\"  xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">    <soap:Header>    <a:Action soap:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue</a:Action>    <a:MessageID>urn:uuid:{4}</a:MessageID>    <a:ReplyTo>        <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>    </a:ReplyTo>    <a:To soap:mustUnderstand=\"1\">{5}</a:To>    <o:Security soap:mustUnderstand=\"1\"    xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">        <u:Timestamp u:Id=\"_0\">        <u:Created>{0}Z</u:Created>        <u:Expires>{1}Z</u:Expires>        </u:Timestamp>        <o:UsernameToken u:Id=\"devicesoftware\">        <o:Username>{2}</o:Username>        <o:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">{3}</o:Password>        </o:UsernameToken>    </o:Security>    </soap:Header>    <soap:Body>    <t:RequestSecurityToken xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">        <wsp:AppliesTo xmlns:wsp=\"http://schemas.xmlsoap.org/ws/2004/09/policy\">        <a:EndpointReference>            <a:Address>http://passport.net/tb</a:Address>        </a:EndpointReference>        </wsp:AppliesTo>        <t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue</t:RequestType>    </t:RequestSecurityToken>    </soap:Body></soap:Envelope>";

        /// <summary>
        /// User token request carrying the device token. {0}/{1} are the times, {2}/{3} the user
        /// name and password, {4} the device token placed as CipherValue, {5} the message id, {6}
        /// the AppliesTo address (dAservicesNamespace) and {7} the To header (the STS endpoint).
        /// </summary>
        private static String WLID_DeviceAddCredentialServiceRequestTemplate = "<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"  xmlns:a=\"http://www.w3.org/2005/08/addressing\"  xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">" +
            "  <soap:Header>" +
            "    <a:Action soap:mustUnderstand=\"1\">" +
            "    http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue</a:Action>" +
            "    <a:MessageID>" +
            "    urn:uuid:{5}</a:MessageID>" +
            "    <a:ReplyTo>" +
            "      <a:Address>" +
            "      http://www.w3.org/2005/08/addressing/anonymous</a:Address>" +
            "    </a:ReplyTo>" +
            "    <a:To soap:mustUnderstand=\"1\">{7}</a:To>" +
            "    <o:Security soap:mustUnderstand=\"1\"" +
            "    xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">" +
            "      <u:Timestamp u:Id=\"_0\">" +
            "        <u:Created>{0}Z</u:Created>" +
            "        <u:Expires>{1}Z</u:Expires>" +
            "      </u:Timestamp>" +
            "      <o:UsernameToken u:Id=\"user\">" +
            "        <o:Username>{2}</o:Username>" +
            "        <o:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">{3}</o:Password>" +
            "      </o:UsernameToken>" +
            "      <wsse:BinarySecurityToken ValueType=\"urn:liveid:device\"" +
            "      xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">" +
            "        <EncryptedData Id=\"BinaryDAToken0\"" +
            "        Type=\"http://www.w3.org/2001/04/xmlenc#Element\"" +
            "        xmlns=\"http://www.w3.org/2001/04/xmlenc#\">" +
            "          <EncryptionMethod Algorithm=\"http://www.w3.org/2001/04/xmlenc#tripledes-cbc\">" +
            "          </EncryptionMethod>" +
            "          <ds:KeyInfo xmlns:ds=\"http://www.w3.org/2000/09/xmldsig#\">" +
            "            <ds:KeyName>http://Passport.NET/RALRANOR</ds:KeyName>" +
            "          </ds:KeyInfo>" +
            "          <CipherData>" +
            "            <CipherValue>{4}</CipherValue>" +
            "          </CipherData>" +
            "        </EncryptedData>" +
            "      </wsse:BinarySecurityToken>" +
            "    </o:Security>" +
            "  </soap:Header>" +
            "  <soap:Body>" +
            "    <t:RequestSecurityToken xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">" +
            "      <wsp:AppliesTo xmlns:wsp=\"http://schemas.xmlsoap.org/ws/2004/09/policy\">" +
            "        <a:EndpointReference>" +
            "          <a:Address>{6}</a:Address>" +
            "        </a:EndpointReference>" +
            "      </wsp:AppliesTo>" +
            "      <wsp:PolicyReference URI=\"MBI_FED_SSL\"" +
            "      xmlns:wsp=\"http://schemas.xmlsoap.org/ws/2004/09/policy\" />" +
            "      <t:RequestType>" +
            "      http://schemas.xmlsoap.org/ws/2005/02/trust/Issue</t:RequestType>" +
            "    </t:RequestSecurityToken>" +
            "  </soap:Body></soap:Envelope>";

        /// <summary>
        /// Generic token request used by loginCRMOnlineOCP. {2} receives a whole security-token
        /// element (either the username token below or a federation token from ADFSAuth), {3} the
        /// message id, {4} the AppliesTo address and {5} the To header.
        /// </summary>
        private static String WLID_GenericSoapRequestTemplate = "\n<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"\n    xmlns:a=\"http://www.w3.org/2005/08/addressing\"\n    xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">\n    <soap:Header>\n        <a:Action soap:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue\n        </a:Action>\n        <a:MessageID>urn:uuid:{3}\n        </a:MessageID>\n        <a:ReplyTo>\n            <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>\n        </a:ReplyTo>\n        <a:To soap:mustUnderstand=\"1\">{5}\n        </a:To>\n        <o:Security soap:mustUnderstand=\"1\"\n            xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">\n            <u:Timestamp u:Id=\"_0\">\n                <u:Created>{0}Z</u:Created>\n                <u:Expires>{1}Z</u:Expires>\n            </u:Timestamp>{2}\n        </o:Security>\n    </soap:Header>\n    <soap:Body>\n        <t:RequestSecurityToken xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">\n            <wsp:AppliesTo xmlns:wsp=\"http://schemas.xmlsoap.org/ws/2004/09/policy\">\n                <a:EndpointReference>\n                    <a:Address>{4}</a:Address>\n                </a:EndpointReference>\n            </wsp:AppliesTo>\n            <t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue\n            </t:RequestType>\n        </t:RequestSecurityToken>\n    </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// Username token inserted into the generic request; its u:Id is fixed, and
        /// loginCRMOnlineOCP passes the credentials through StringHelper.HJ before formatting.
        /// </summary>
        private static string Spnego_UsernameMixed_CustomSecurityTokenTemplate = "\n            <o:UsernameToken u:Id=\"uuid-14bed392-2320-44ae-859d-fa4ec83df57a-1\">\n                <o:Username>{0}</o:Username>\n                <o:Password\n                    Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">{1}</o:Password>\n            </o:UsernameToken>";

        /// <summary>
        /// Header for 2011 organization and discovery calls. It leaves the envelope open, and every
        /// 2011 body template closes it with &lt;/soap:Envelope&gt;, so a header and a body are
        /// only complete together. {0} is the timestamp, {1} the To url, {2} the security data plus
        /// any signature, {3} the message id, {4} the action and {5} the caller id.
        /// </summary>
        private static string Spnego_Header_Template = "\n<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"\n  xmlns:a=\"http://www.w3.org/2005/08/addressing\"\n  xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" \n  xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">\n  <soap:Header>\n    <a:Action soap:mustUnderstand=\"1\">\n    {4}</a:Action>\n    <CallerId xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts\">{5}</CallerId>\n    <a:MessageID>\n    urn:uuid:{3}</a:MessageID>\n    <a:ReplyTo>\n      <a:Address>\n      http://www.w3.org/2005/08/addressing/anonymous</a:Address>\n    </a:ReplyTo>\n    <a:To soap:mustUnderstand=\"1\">\n    {1}</a:To>\n    <o:Security soap:mustUnderstand=\"1\"\n    xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">{0}{2}\n    </o:Security>\n  </soap:Header>";

        /// <summary>
        /// Header for the 4.0 web services: {0} organization name, {1} authentication type number,
        /// {2} optional CrmTicket element, {3} caller id. It declares the web and cor prefixes,
        /// which the CRM4WCF body templates use without declaring them.
        /// </summary>
        private static String Online_WCF_CreateHeader_Template = "\n<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\" \n  xmlns:web=\"http://schemas.microsoft.com/crm/2007/WebServices\" \n  xmlns:cor=\"http://schemas.microsoft.com/crm/2007/CoreTypes\">\n  <soap:Header>\n    <CrmAuthenticationToken xmlns=\"http://schemas.microsoft.com/crm/2007/WebServices\">\n      <AuthenticationType xmlns=\"http://schemas.microsoft.com/crm/2007/CoreTypes\">{1}</AuthenticationType>{2}\n      <OrganizationName xmlns=\"http://schemas.microsoft.com/crm/2007/CoreTypes\">{0}</OrganizationName>\n      <cor:CallerId>{3}</cor:CallerId>\n    </CrmAuthenticationToken>\n  </soap:Header>";

        /// <summary>
        /// Ticket element that GetSoapHeader adds to the 4.0 header only in IFD mode.
        /// </summary>
        private static String OnlineWCFCreateCrmTicketHeader_Template = "\n      <CrmTicket xmlns=\"http://schemas.microsoft.com/crm/2007/CoreTypes\">{0}</CrmTicket>";

        /// <summary>
        /// Complete 4.0 discovery envelope posted without any header; LoadOrganizationCRMV4 fills
        /// {0} and {1} with the user name and password as given.
        /// </summary>
        private static string WLID_RetrieveCRMOrganizationRequestTemplate = "\n<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:crm=\"http://schemas.microsoft.com/crm/2007/CrmDiscoveryService\">\n   <soap:Header/>\n   <soap:Body>\n      <crm:Execute>\n         <crm:Request xsi:type=\"crm:RetrieveOrganizationsRequest\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <crm:UserId>{0}</crm:UserId>\n            <crm:Password>{1}</crm:Password>\n         </crm:Request>\n      </crm:Execute>\n   </soap:Body>\n</soap:Envelope>";
        /// <summary>
        /// Body only; LoadOrganizationCRM2011 prefixes it with a discovery-service header built by
        /// GetSoapHeader with isDiscoverService true.
        /// </summary>
        private static String RetrieveCRMOrganizationRequestTemplate = "\n  <soap:Body>\n      <dis:Execute xmlns:dis=\"http://schemas.microsoft.com/xrm/2011/Contracts/Discovery\">\n         <dis:request xsi:type=\"dis:RetrieveOrganizationsRequest\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <dis:AccessType>Default</dis:AccessType>\n            <dis:Release>Current</dis:Release>\n         </dis:request>\n      </dis:Execute>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// Complete SOAP 1.1 envelope, which is why loginCRMV4ByUserNameAndPassword posts it as
        /// text/xml rather than Post's default application/soap+xml. {0}/{1} are the user id and
        /// password and {2} the organization name.
        /// </summary>
        private static string WLID_RetrieveCRMTicketRequestTemplate = "\n<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\n   <soap:Body>\n      <Execute xmlns=\"http://schemas.microsoft.com/crm/2007/CrmDiscoveryService\">\n         <Request xsi:type=\"RetrieveCrmTicketRequest\">\n            <OrganizationName>{2}</OrganizationName>\n            <UserId>{0}</UserId>\n            <Password>{1}</Password>\n         </Request>\n      </Execute>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// Timestamp whose u:Id _0 is the target of the Reference URI #_0 in the SignedInfo
        /// template. GetSoapHeader passes the same formatted string to GetCustomSecurity and into
        /// the header, so the digest covers exactly the text that is sent.
        /// </summary>
        private static string Spnego_Timestamp_Template = "<u:Timestamp xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"_0\"><u:Created>{0}Z</u:Created><u:Expires>{1}Z</u:Expires></u:Timestamp>";

        /// <summary>
        /// {0} is the digest of the timestamp string. GetCustomSecurity signs this formatted text
        /// itself, so any whitespace change here changes the signature input.
        /// </summary>
        private static string Spnego_SignedInfo_Template = "<SignedInfo xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><CanonicalizationMethod Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"></CanonicalizationMethod><SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#hmac-sha1\"></SignatureMethod><Reference URI=\"#_0\"><Transforms><Transform Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"></Transform></Transforms><DigestMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#sha1\"></DigestMethod><DigestValue>{0}</DigestValue></Reference></SignedInfo>";

        /// <summary>
        /// {0} is the SignedInfo text, {1} the signature value and {2} the assertion id written as
        /// the key identifier.
        /// </summary>
        private static string Spnego_Signature_Template = "\n<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\">{0}\n  <SignatureValue>{1}</SignatureValue>\n  <KeyInfo>\n    <o:SecurityTokenReference xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">\n      <o:KeyIdentifier ValueType=\"http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.0#SAMLAssertionID\">{2}</o:KeyIdentifier>\n    </o:SecurityTokenReference>\n  </KeyInfo>\n</Signature>";

        /// <summary>
        /// 2011 QueryExpression body: {0} entity, {1} order expressions, {2} ColumnSet, {3}
        /// PageInfo, and {4} the raw query input placed before EntityName.
        /// </summary>
        private static string OnlineWCF_CreateRetrieveMultipleRequestTemplate = "\n  <soap:Body>\n    <RetrieveMultiple xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n      <query i:type=\"b:QueryExpression\"\n      xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\"\n      xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">{2}{4}\n        <b:EntityName>{0}</b:EntityName>\n        <b:Orders>{1}\n        </b:Orders>{3}\n      </query>\n    </RetrieveMultiple>\n  </soap:Body>\n</soap:Envelope>";
        private static string OnlineWCF_CreateOrderExpressRequestTemplate = "\n           <b:OrderExpression>\n              <b:AttributeName>{0}</b:AttributeName>\n              <b:OrderType>{1}</b:OrderType>\n           </b:OrderExpression>";
        private static string OnlineWCF_CreateColumnSetRequestTemplate = "\n        <b:ColumnSet>\n          <b:AllColumns>{0}</b:AllColumns>\n          <b:Columns>{1}\n          </b:Columns>\n        </b:ColumnSet>";
        private static string OnlineWCF_CreateAttributeInfoRequestTemplate = "\n              <arr:string xmlns:arr=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">{0}</arr:string>";
        /// <summary>
        /// In 2011 mode PageInfo always asks for the total record count; the 4.0 PageInfo has no
        /// such element.
        /// </summary>
        private static string OnlineWCF_CreatePagingInfoRequestTemplate = "\n         <b:PageInfo>\n           <b:Count>{0}</b:Count>\n           <b:PageNumber>{1}</b:PageNumber>\n           <b:PagingCookie>{2}</b:PagingCookie>\n           <b:ReturnTotalRecordCount>true</b:ReturnTotalRecordCount>\n         </b:PageInfo>";

        /// <summary>
        /// 4.0 form of the same query: the ColumnSet, PageInfo and query text fill {2}{3}{4} ahead
        /// of the Orders element {1}.
        /// </summary>
        private static string CRM4WCF_CreateRetrieveMultipleRequestTemplate = "\n   <soap:Body>\n      <web:RetrieveMultiple>\n         <web:query xsi:type=\"quer:QueryExpression\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"\n            xmlns:quer=\"http://schemas.microsoft.com/crm/2006/Query\">\n            <quer:EntityName>{0}</quer:EntityName>{2}{3}{4}\n            <quer:Orders>{1}\n            </quer:Orders>\n         </web:query>\n      </web:RetrieveMultiple>\n   </soap:Body>\n</soap:Envelope>";
        private static string CRM4WCF_CreateOrderExpressRequestTemplate = "\n               <quer:Order>\n                  <quer:AttributeName>{0}</quer:AttributeName>\n                  <quer:OrderType>{1}</quer:OrderType>\n               </quer:Order>";
        private static string CRM4WCF_CreatePagingInfoRequestTemplate = "\n            <quer:PageInfo>\n               <quer:Count>{0}</quer:Count>\n               <quer:PageNumber>{1}</quer:PageNumber>\n               <quer:PagingCookie>{2}</quer:PagingCookie>\n            </quer:PageInfo>";
        /// <summary>
        /// In 4.0 mode the AllColumns form is used when no columns were listed; otherwise the
        /// ColumnSet form wraps the quer:Attribute entries.
        /// </summary>
        private static string CRM4WCF_CreateAllColumnsInfoRequestTemplate = "\n            <quer:ColumnSet xsi:type=\"quer:AllColumns\"/>";
        private static string CRM4WCF_CreateColumnSetInfoRequestTemplate = "\n            <quer:ColumnSet xsi:type=\"quer:ColumnSet\">\n              <quer:Attributes>{0}\n               </quer:Attributes>\n            </quer:ColumnSet>";
        private static string CRM4WCF_CreateAttributeInfoRequestTemplate = "\n                <quer:Attribute>{0}</quer:Attribute>";

        /// <summary>
        /// FetchExpression body; {0} is the fetch XML after ExecuteFetch has added paging
        /// attributes, removed CRLF pairs and passed it through HJ.
        /// </summary>
        private static string OnlineWCF_CreateFetchRequestTemplate = "\n  <soap:Body>\n    <RetrieveMultiple xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <query i:type=\"b:FetchExpression\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n        <b:Query>{0}\n        </b:Query>\n      </query>\n    </RetrieveMultiple>\n  </soap:Body>\n</soap:Envelope>";

        private static string CRM4WCF_CreateFetchRequestTemplate = "\n   <soap:Body>\n      <web:Fetch>\n         <web:fetchXml>{0}\n         </web:fetchXml>\n      </web:Fetch>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// Entity list request: the 2011 form asks for entity-level metadata only and the 4.0 form
        /// for EntitiesOnly, both as if published.
        /// </summary>
        private static string CRM2011_RetrieveAllEntitiesRequestTemplate = "\n  <soap:Body>\n    <Execute\n    xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\"\n    xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"a:RetrieveAllEntitiesRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n        <a:Parameters xmlns:b=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n          <a:KeyValuePairOfstringanyType>\n            <b:key>EntityFilters</b:key>\n            <b:value i:type=\"c:EntityFilters\" xmlns:c=\"http://schemas.microsoft.com/xrm/2011/Metadata\">Entity</b:value>\n          </a:KeyValuePairOfstringanyType>\n          <a:KeyValuePairOfstringanyType>\n            <b:key>RetrieveAsIfPublished</b:key>\n            <b:value i:type=\"c:boolean\" xmlns:c=\"http://www.w3.org/2001/XMLSchema\">true</b:value>\n          </a:KeyValuePairOfstringanyType>\n        </a:Parameters>\n        <a:RequestId i:nil=\"true\"/>\n        <a:RequestName>RetrieveAllEntities</a:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";
        private static string CRM4WCF_RetrieveAllEntitiesRequestTemplate = "\n   <soap:Body>\n      <web:Execute>\n         <web:Request xsi:type=\"web:RetrieveAllEntitiesRequest\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <web:MetadataItems>EntitiesOnly</web:MetadataItems>\n            <web:RetrieveAsIfPublished>true</web:RetrieveAsIfPublished>\n         </web:Request>\n      </web:Execute>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// Single-entity metadata request including attributes; {0} is the lowercased entity set
        /// name from GetEntitySetName.
        /// </summary>
        private static string CRM2011_RetrieveEntitiesRequestTemplate = "\n  <soap:Body>\n    <Execute\n    xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\"\n    xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"a:RetrieveEntityRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n        <a:Parameters xmlns:b=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n          <a:KeyValuePairOfstringanyType>\n            <b:key>EntityFilters</b:key>\n            <b:value i:type=\"c:EntityFilters\" xmlns:c=\"http://schemas.microsoft.com/xrm/2011/Metadata\">Attributes</b:value>\n          </a:KeyValuePairOfstringanyType>\n          <a:KeyValuePairOfstringanyType>\n            <b:key>RetrieveAsIfPublished</b:key>\n            <b:value i:type=\"c:boolean\" xmlns:c=\"http://www.w3.org/2001/XMLSchema\">true</b:value>\n          </a:KeyValuePairOfstringanyType>\n          <a:KeyValuePairOfstringanyType>\n            <b:key>LogicalName</b:key>\n            <b:value i:type=\"c:string\" xmlns:c=\"http://www.w3.org/2001/XMLSchema\">{0}</b:value>\n          </a:KeyValuePairOfstringanyType>\n          <a:KeyValuePairOfstringanyType>\n            <b:key>MetadataId</b:key>\n            <b:value i:type=\"ser:guid\"  xmlns:ser=\"http://schemas.microsoft.com/2003/10/Serialization/\">00000000-0000-0000-0000-000000000000</b:value>\n          </a:KeyValuePairOfstringanyType>\n        </a:Parameters>\n        <a:RequestId i:nil=\"true\"/>\n        <a:RequestName>RetrieveEntity</a:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";
        private static string CRM4WCF_RetrieveEntitiesRequestTemplate = "\n  <soap:Body>\n      <web:Execute>\n         <web:Request xsi:type=\"web:RetrieveEntityRequest\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <web:MetadataId>00000000-0000-0000-0000-000000000000</web:MetadataId>\n            <web:EntityItems>IncludeAttributes</web:EntityItems>\n            <web:LogicalName>{0}</web:LogicalName>\n            <web:RetrieveAsIfPublished>true</web:RetrieveAsIfPublished>\n         </web:Request>\n      </web:Execute>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// 2011 Create body: {0} entity name, {1} the key/value pairs built by FormatAttribute, {2}
        /// the id from GetNewId. The c prefix declared on b:Attributes is the one
        /// Online2011Parameter_Template uses.
        /// </summary>
        private static string OnlineWCF_CreateEntitySoapRequestTemplate = "\n  <soap:Body>\n      <Create xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n         <entity xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n            <b:Attributes xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n{1}\n            </b:Attributes>\n            <b:EntityState i:nil=\"true\"/>\n            <b:FormattedValues xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n            <b:Id>{2}</b:Id>\n            <b:LogicalName>{0}</b:LogicalName>\n            <b:RelatedEntities xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n         </entity>\n      </Create>\n   </soap:Body>\n</soap:Envelope>";
        /// <summary>
        /// One item inside an ExecuteMultiple batch: {3} is the request type (CreateRequest or
        /// UpdateRequest) and {4} the request name, both filled by the two Excute builders.
        /// </summary>
        private static string OnlineWCF_CreateEntityCreateRequestTemplate = "\n  <c:OrganizationRequest i:type=\"a:{3}\">\n    <a:Parameters>\n      <a:KeyValuePairOfstringanyType>\n        <b:key>Target</b:key>\n        <b:value i:type=\"a:Entity\">\n          <a:Attributes xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n{1}\n          </a:Attributes>\n          <a:EntityState i:nil=\"true\"/>\n          <a:FormattedValues xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n          <a:Id>{2}</a:Id>\n          <a:LogicalName>{0}</a:LogicalName>\n          <a:RelatedEntities xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n        </b:value>\n      </a:KeyValuePairOfstringanyType>\n    </a:Parameters>\n    <a:RequestId i:nil=\"true\" />\n    <a:RequestName>{4}</a:RequestName>\n  </c:OrganizationRequest>";
        /// <summary>
        /// Batch wrapper: {0} is the concatenated item list. The settings stop at the first error
        /// and ask for responses.
        /// </summary>
        private static string OnlineWCF_CreateExecuteMultipleRequestTemplate = "\n <soap:Body>\n   <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n     <request i:type=\"a:ExecuteMultipleRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n       <a:Parameters xmlns:b=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n         <a:KeyValuePairOfstringanyType>\n           <b:key>Requests</b:key>\n           <b:value i:type=\"c:OrganizationRequestCollection\" xmlns:c=\"http://schemas.microsoft.com/xrm/2012/Contracts\">{0}\n           </b:value>\n         </a:KeyValuePairOfstringanyType>\n         <a:KeyValuePairOfstringanyType>\n           <b:key>Settings</b:key>\n           <b:value i:type=\"c:ExecuteMultipleSettings\" xmlns:c=\"http://schemas.microsoft.com/xrm/2012/Contracts\">\n             <c:ContinueOnError>false</c:ContinueOnError>\n             <c:ReturnResponses>true</c:ReturnResponses>\n           </b:value>\n         </a:KeyValuePairOfstringanyType>\n       </a:Parameters>\n       <a:RequestId i:nil=\"true\"/>\n       <a:RequestName>ExecuteMultiple</a:RequestName>\n     </request>\n   </Execute>\n </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// 4.0 create: {0} is both the xsi type and the entity; there is no id slot, so a newid
        /// input has no effect in 4.0 mode.
        /// </summary>
        private static string CRM2011_CreateEntityRequestTemplate = "\n   <soap:Body>\n      <web:Create>\n         <web:entity xsi:type=\"web:{0}\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n{1}\n         </web:entity>\n      </web:Create>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// 2011 Update body with the same slots as Create: {0} entity, {1} attributes, {2} record
        /// id.
        /// </summary>
        private static string OnlineWCF_CreateEntityUpdateRequestTemplate = "\n  <soap:Body>\n      <Update xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n         <entity xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <b:Attributes xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n{1}\n            </b:Attributes>\n            <b:EntityState i:nil=\"true\"/>\n            <b:FormattedValues xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n            <b:Id>{2}</b:Id>\n            <b:LogicalName>{0}</b:LogicalName>\n            <b:RelatedEntities xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n         </entity>\n      </Update>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// 2011 marketing-list membership requests: {0} list id, {1} member entity id.
        /// </summary>
        private static string OnlineWCF_CreateAddMemberListRequestTemplate = "\n  <soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"b:AddMemberListRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:b=\"http://schemas.microsoft.com/crm/2011/Contracts\">\n        <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n          <a:KeyValuePairOfstringanyType>\n            <c:key>ListId</c:key>\n            <c:value i:type=\"d:guid\" xmlns:d=\"http://schemas.microsoft.com/2003/10/Serialization/\">{0}</c:value>\n          </a:KeyValuePairOfstringanyType>\n          <a:KeyValuePairOfstringanyType>\n            <c:key>EntityId</c:key>\n            <c:value i:type=\"d:guid\" xmlns:d=\"http://schemas.microsoft.com/2003/10/Serialization/\">{1}</c:value>\n          </a:KeyValuePairOfstringanyType>\n        </a:Parameters>\n        <a:RequestId i:nil=\"true\" />\n        <a:RequestName>AddMemberList</a:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";
        private static string OnlineWCF_CreateRemoveMemberListRequestTemplate = "\n  <soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"b:RemoveMemberListRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:b=\"http://schemas.microsoft.com/crm/2011/Contracts\">\n        <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n          <a:KeyValuePairOfstringanyType>\n            <c:key>ListId</c:key>\n            <c:value i:type=\"d:guid\" xmlns:d=\"http://schemas.microsoft.com/2003/10/Serialization/\">{0}</c:value>\n          </a:KeyValuePairOfstringanyType>\n          <a:KeyValuePairOfstringanyType>\n            <c:key>EntityId</c:key>\n            <c:value i:type=\"d:guid\" xmlns:d=\"http://schemas.microsoft.com/2003/10/Serialization/\">{1}</c:value>\n          </a:KeyValuePairOfstringanyType>\n        </a:Parameters>\n        <a:RequestId i:nil=\"true\" />\n        <a:RequestName>RemoveMemberList</a:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// 4.0 forms of the list membership requests, with the same {0} list id and {1} entity id.
        /// </summary>
        private static string CRM4WCF_AddMemberListRequestTemplate = "\n  <soap:Body>\n      <Execute xmlns=\"http://schemas.microsoft.com/crm/2007/WebServices\">\n         <Request xsi:type=\"AddMemberListRequest\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <ListId>{0}</ListId>\n            <EntityId>{1}</EntityId>\n         </Request>\n      </Execute>\n   </soap:Body>\n</soap:Envelope>";

        private static string CRM4WCF_RemoveMemberListRequestTemplate = "\n  <soap:Body>\n      <Execute xmlns=\"http://schemas.microsoft.com/crm/2007/WebServices\">\n         <Request xsi:type=\"RemoveMemberListRequest\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <ListId>{0}</ListId>\n            <EntityId>{1}</EntityId>\n         </Request>\n      </Execute>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// The add form carries {2}, the entity name; the matching remove form below has no entity
        /// name slot.
        /// </summary>
        private static string OnlineWCF_CreateAddItemCampaignRequestTemplate = "\n  <soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"b:AddItemCampaignRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:b=\"http://schemas.microsoft.com/crm/2011/Contracts\">\n        <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n          <a:KeyValuePairOfstringanyType>\n            <c:key>CampaignId</c:key>\n            <c:value i:type=\"d:guid\" xmlns:d=\"http://schemas.microsoft.com/2003/10/Serialization/\">{0}</c:value>\n          </a:KeyValuePairOfstringanyType>\n          <a:KeyValuePairOfstringanyType>\n            <c:key>EntityId</c:key>\n            <c:value i:type=\"d:guid\" xmlns:d=\"http://schemas.microsoft.com/2003/10/Serialization/\">{1}</c:value>\n          </a:KeyValuePairOfstringanyType>\n          <a:KeyValuePairOfstringanyType>\n            <c:key>EntityName</c:key>\n            <c:value i:type=\"d:string\" xmlns:d=\"http://www.w3.org/2001/XMLSchema\">{2}</c:value>\n          </a:KeyValuePairOfstringanyType>\n        </a:Parameters>\n        <a:RequestId i:nil=\"true\" />\n        <a:RequestName>AddItemCampaign</a:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";
        private static string OnlineWCF_CreateRemoveItemCampaignRequestTemplate = "\n  <soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"b:RemoveItemCampaignRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:b=\"http://schemas.microsoft.com/crm/2011/Contracts\">\n        <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n          <a:KeyValuePairOfstringanyType>\n            <c:key>CampaignId</c:key>\n            <c:value i:type=\"d:guid\" xmlns:d=\"http://schemas.microsoft.com/2003/10/Serialization/\">{0}</c:value>\n          </a:KeyValuePairOfstringanyType>\n          <a:KeyValuePairOfstringanyType>\n            <c:key>EntityId</c:key>\n            <c:value i:type=\"d:guid\" xmlns:d=\"http://schemas.microsoft.com/2003/10/Serialization/\">{1}</c:value>\n          </a:KeyValuePairOfstringanyType>\n        </a:Parameters>\n        <a:RequestId i:nil=\"true\" />\n        <a:RequestName>RemoveItemCampaign</a:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// 4.0 campaign item requests; as in the 2011 forms, only the add request has the
        /// EntityName slot {2}.
        /// </summary>
        private static string CRM4WCF_AddItemCampaignRequestTemplate = "\n  <soap:Body>\n      <Execute xmlns=\"http://schemas.microsoft.com/crm/2007/WebServices\">\n         <Request xsi:type=\"AddItemCampaignRequest\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <CampaignId>{0}</CampaignId>\n            <EntityId>{1}</EntityId>\n            <EntityName>{2}</EntityName>\n         </Request>\n      </Execute>\n   </soap:Body>\n</soap:Envelope>";

        private static string CRM4WCF_RemoveItemCampaignRequestTemplate = "\n  <soap:Body>\n      <Execute xmlns=\"http://schemas.microsoft.com/crm/2007/WebServices\">\n         <Request xsi:type=\"RemoveItemCampaignRequest\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <CampaignId>{0}</CampaignId>\n            <EntityId>{1}</EntityId>\n         </Request>\n      </Execute>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// 4.0 update: the primary key element {2} and its value {3} come before the attribute
        /// elements {1}.
        /// </summary>
        private static string CRM4WCF_CreateEntityUpdateRequestTemplate = "\n   <soap:Body>\n      <web:Update>\n         <web:entity xsi:type=\"web:{0}\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <web:{2}>{3}</web:{2}>{1}\n         </web:entity>\n      </web:Update>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// Delete bodies: {0} entity name, {1} record id, in 2011 and 4.0 forms.
        /// </summary>
        private static String OnlineWCF_DeleteEntitySoapRequestTemplate = "\n  <soap:Body>\n      <Delete xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n        <entityName>{0}</entityName>\n        <id>{1}</id>\n      </Delete>\n   </soap:Body>\n</soap:Envelope>";

        private static string CRM4WCF_CreateEntityDeleteRequestTemplate = "\n   <soap:Body>\n      <web:Delete>\n         <web:entityName>{0}</web:entityName>\n         <web:id>{1}</web:id>\n      </web:Delete>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// 2011 attribute pair: {0} is the key and {1} one of the two value forms below. The typed
        /// form binds d to the namespace {1}, names the type as {0} and holds {2}; the nil form is
        /// used for empty values.
        /// </summary>
        private static string Online2011Parameter_Template = "\n               <b:KeyValuePairOfstringanyType>\n                  <c:key>{0}</c:key>{1}\n               </b:KeyValuePairOfstringanyType>";
        private static string Online2011ParameterValue_Template = "\n                  <c:value i:type=\"d:{0}\" xmlns:d=\"{1}\">{2}</c:value>";
        private static string Online2011ParameterValue_NULLValue = "\n                  <c:value i:nil=\"true\" />";

        /// <summary>
        /// 4.0 attribute element: {0} name, {1} content, {2} extra attribute text such as a
        /// type="…" or xsi:nil="true" attribute.
        /// </summary>
        private static string CRM4WCFParameterValue_Template = "\n            <web:{0} {2}>{1}</web:{0}>";

        /// <summary>
        /// 2011 Assign: {0}/{1} are the target logical name and id, {2}/{3} the assignee type and
        /// id.
        /// </summary>
        private static string Online_WCF_RetrieveAssignRequestTemplate = "\n  <soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" \n        xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"b:AssignRequest\"\n        xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\"\n        xmlns:b=\"http://schemas.microsoft.com/crm/2011/Contracts\">\n      <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n        <a:KeyValuePairOfstringanyType>\n          <c:key>Target</c:key>\n          <c:value i:type=\"a:EntityReference\">\n            <a:Id>{1}</a:Id>\n            <a:LogicalName>{0}</a:LogicalName>\n            <a:Name i:nil=\"true\" />\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n        <a:KeyValuePairOfstringanyType>\n          <c:key>Assignee</c:key>\n          <c:value i:type=\"a:EntityReference\">\n            <a:Id>{3}</a:Id>\n            <a:LogicalName>{2}</a:LogicalName>\n            <a:Name i:nil=\"true\" />\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n      </a:Parameters>\n      <a:RequestId i:nil=\"true\" />\n      <a:RequestName>Assign</a:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// 4.0 Assign: {0} is the TargetOwned type from GetRequestTargetOwned, {1} the record id,
        /// {2} User or Team, {3} the assignee id.
        /// </summary>
        private static string CRM4WCF_RetrieveAssignRequestTemplate = "    <soap:Body>      <web:Execute>         <web:Request xsi:type=\"web:AssignRequest\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">            <web:Target xsi:type=\"web:{0}\">              <web:EntityId>{1}</web:EntityId>            </web:Target>            <Assignee xmlns=\"http://schemas.microsoft.com/crm/2007/WebServices\">               <cor1:PrincipalId xmlns:cor1=\"http://schemas.microsoft.com/crm/2006/CoreTypes\">{3}</cor1:PrincipalId>               <cor1:Type xmlns:cor1=\"http://schemas.microsoft.com/crm/2006/CoreTypes\">{2}</cor1:Type>            </Assignee>         </web:Request>      </web:Execute>   </soap:Body></soap:Envelope>";

        /// <summary>
        /// 4.0 organization retrieve; {0} is organizationId, so LoadOrganizationCRMV4 must have run
        /// first.
        /// </summary>
        private static string CRM4WCF_RetrieveOrganizationRequestTemplate = "\n  <soap:Body>\n      <Execute xmlns=\"http://schemas.microsoft.com/crm/2007/WebServices\">\n         <Request xsi:type=\"RetrieveRequest\" ReturnDynamicEntities=\"true\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <Target xsi:type=\"TargetRetrieveOrganization\">\n               <EntityId>{0}</EntityId>\n            </Target>\n            <ColumnSet xsi:type=\"q1:AllColumns\" xmlns:q1=\"http://schemas.microsoft.com/crm/2006/Query\"/>\n         </Request>\n      </Execute>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// 4.0 generic set-state: {0} request type, {1} the entity name used to build the
        /// &lt;Entity&gt;State and &lt;Entity&gt;Status element names, {2} id, {3} state, {4}
        /// status.
        /// </summary>
        private static string templateSetState = "\n   <soap:Body>\n      <web:Execute>\n         <Request xsi:type=\"{0}\" xmlns=\"http://schemas.microsoft.com/crm/2007/WebServices\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <EntityId>{2}</EntityId>\n            <{1}State>{3}</{1}State>\n            <{1}Status>{4}</{1}Status>\n         </Request>\n      </web:Execute>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// 4.0 close/win/lose request: {0} request type, {1} wrapper element, {2} the id element,
        /// {3} id and {4} status.
        /// </summary>
        private static string templateSetState2 = "\n  <soap:Body>\n    <web:Execute>\n      <Request xsi:type=\"{0}\" xmlns=\"http://schemas.microsoft.com/crm/2007/WebServices\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n        <{1}>\n          <{2}>{3}</{2}>\n        </{1}>\n        <Status>{4}</Status>\n      </Request>\n    </web:Execute>\n  </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// Two-stage templates: formatting templateSetState2 here fills the fixed parts and passes
        /// the strings "{0}", "{1}", "{2}" back in as arguments, so the result keeps those
        /// placeholders for a second String.Format at request time. Example:
        /// OnlineWCF_CreateCloseIncidentTemplate keeps {0} for the incident id and {1} for the
        /// status. Static initialisers run in textual order, so templateSetState2 must stay
        /// declared above these fields.
        /// </summary>
        private static string OnlineWCF_CreateSetStateTemplate = string.Format(templateSetState2, "{0}", "OpportunityClose", "opportunityid", "{1}", "{2}");
        private static string OnlineWCF_CreateCloseIncidentTemplate = string.Format(templateSetState2, "CloseIncidentRequest", "IncidentResolution", "incidentid", "{0}", "{1}");
        private static string OnlineWCF_CreateCloseQuoteTemplate = string.Format(templateSetState2, "CloseQuoteRequest", "QuoteClose", "quoteid", "{0}", "{1}");

        /// <summary>
        /// Plain 2011 SetState: {0} logical name, {1} id, {2} state value, {3} status value.
        /// </summary>
        private static string OnlineWCF_CreateSetStateTemplate2011 = "\n<soap:Body>\n  <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n    <request xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n        <a:KeyValuePairOfstringanyType>\n          <c:key>EntityMoniker</c:key>\n          <c:value i:type=\"a:EntityReference\">\n            <a:Id>{1}</a:Id>\n            <a:LogicalName>{0}</a:LogicalName>\n            <a:Name i:nil=\"true\" />\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n        <a:KeyValuePairOfstringanyType>\n          <c:key>State</c:key>\n          <c:value i:type=\"a:OptionSetValue\">\n            <a:Value>{2}</a:Value>\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n        <a:KeyValuePairOfstringanyType>\n          <c:key>Status</c:key>\n          <c:value i:type=\"a:OptionSetValue\">\n            <a:Value>{3}</a:Value>\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n      </a:Parameters>\n      <a:RequestId i:nil=\"true\" />\n      <a:RequestName>SetState</a:RequestName>\n    </request>\n  </Execute>\n</soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// Generic 2011 close request: {0} parameter key, {1} reference attribute, {2} id, {3}
        /// referenced logical name, {4} subject, {5} activity entity, {6} status, {7} request name.
        /// </summary>
        private static string templateOnlineWCF_CreateUpdateStateRequestTemplate2011 = "\n<soap:Body>\n  <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n    <request xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n        <a:KeyValuePairOfstringanyType>\n          <c:key>{0}</c:key>\n          <c:value i:type=\"a:Entity\">\n            <a:Attributes>\n              <a:KeyValuePairOfstringanyType>\n                <c:key>{1}</c:key>\n                <c:value i:type=\"a:EntityReference\">\n                  <a:Id>{2}</a:Id>\n                  <a:LogicalName>{3}</a:LogicalName>\n                  <a:Name i:nil=\"true\" />\n                </c:value>\n              </a:KeyValuePairOfstringanyType>\n              <a:KeyValuePairOfstringanyType>\n                <c:key>subject</c:key>\n                <c:value i:type=\"d:string\" xmlns:d=\"http://www.w3.org/2001/XMLSchema\">{4}</c:value>\n              </a:KeyValuePairOfstringanyType>\n            </a:Attributes>\n            <a:EntityState i:nil=\"true\" />\n            <a:FormattedValues />\n            <a:Id>00000000-0000-0000-0000-000000000000</a:Id>\n            <a:LogicalName>{5}</a:LogicalName>\n            <a:RelatedEntities />\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n        <a:KeyValuePairOfstringanyType>\n          <c:key>Status</c:key>\n          <c:value i:type=\"a:OptionSetValue\">\n            <a:Value>{6}</a:Value>\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n      </a:Parameters>\n      <a:RequestId i:nil=\"true\" />\n      <a:RequestName>{7}</a:RequestName>\n    </request>\n  </Execute>\n</soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// Partially filled like the 4.0 set-state templates and declared after its base for the
        /// same reason. The remaining slots are {0} id, {1} subject, {2} status and {3} request
        /// name, so one template serves WinOpportunity and LoseOpportunity by varying {3}.
        /// </summary>
        private static string OnlineWCF_CreateSetStateTemplate2011Lost = string.Format(templateOnlineWCF_CreateUpdateStateRequestTemplate2011, new object[] { "OpportunityClose", "opportunityid", "{0}", "opportunity", "{1}", "opportunityclose", "{2}", "{3}" });
        /// <summary>
        /// The request name is fixed here, leaving {0} id, {1} subject and {2} status for the
        /// second formatting.
        /// </summary>
        private static string OnlineWCF_CreateSetStateTemplate2011CloseIncident = string.Format(templateOnlineWCF_CreateUpdateStateRequestTemplate2011, new object[] { "IncidentResolution", "incidentid", "{0}", "incident", "{1}", "incidentresolution", "{2}", "CloseIncident" });

        private static string OnlineWCF_CreateSetStateTemplate2011CloseQuote = string.Format(templateOnlineWCF_CreateUpdateStateRequestTemplate2011, new object[] { "QuoteClose", "quoteid", "{0}", "quote", "{1}", "quoteclose", "{2}", "CloseQuote" });

        /// <summary>
        /// All-columns retrieve of one record: {0} entity name and {1} id, in 2011 and 4.0 forms.
        /// </summary>
        private static string CRM2011_RetrieveTemplate = "\n   <soap:Body>\n     <Retrieve xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n         <entityName>{0}</entityName>\n         <id>{1}</id>\n         <columnSet xmlns:con=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n            <con:AllColumns>true</con:AllColumns>\n         </columnSet>\n      </Retrieve>\n   </soap:Body>\n</soap:Envelope>";

        private static string CRM4WCF_RetrieveTemplate = "\n<soap:Body>\n      <web:Retrieve>\n         <web:entityName>{0}</web:entityName>\n         <web:id>{1}</web:id>\n         <web:columnSet xsi:type=\"ns2:AllColumns\" xmlns:ns2=\"http://schemas.microsoft.com/crm/2006/Query\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"/>\n      </web:Retrieve>\n   </soap:Body>\n</soap:Envelope>";

        /// <summary>
        /// Credential file layout: {0} is the device name without DevicePrefix and {1} the
        /// password, either as generated or as EncryptAesEcb output; LoadDeviceNameAndPassword
        /// reads it back from /Data/User and /Data/User/Pwd.
        /// </summary>
        private static string DeviceSettingsFileTemplate = "<?xml version=\"1.0\"?>\n<Data version=\"1\">\n  <User username=\"{0}\" type=\"Logical\">\n    <Pwd>{1}</Pwd>\n  </User>\n</Data>";
        /** End Templates **/

        protected internal void Authentication(RSBContext ctx)
        {
            // Full login. SetupCommon must have run, since the mode flags and httpClient come from
            // it. User and password are required unless the value of httpClient.Hy() passes Hc or
            // equals ntlm in any case. Dispatch tests useCRMV4 first, then useCRM2011Service; any
            // other mode goes to loginCRMOrganization.
            String dcUrl = ctx.GetInput(Attribute_URL);
            if (StringHelper.Hc(dcUrl))
                throw new ConnectorException("The url attribute is null or empty.");

            // GetCrmUrl depends on useCRMV4 and useCRM2011Service, so the same url input
            // normalises differently per mode.
            crmUrl = GetCrmUrl(ctx, dcUrl);

            String userName = ctx.GetInput(Attribute_UserName);
            String passWord = ctx.GetInput(Attribute_Password);
            String authScheme = this.httpClient.Hy();
            if (!(StringHelper.Hc(authScheme) || authScheme.ToLower().Equals("ntlm")))
            {
                if (StringHelper.Hc(userName))
                {
                    throw new ConnectorException("The user attribute is null or empty");
                }

                if (StringHelper.Hc(passWord))
                {
                    throw new ConnectorException("The password attribute is null or empty");
                }
            }

            // expiredTime starts as the expiry half of a fresh timestamp pair;
            // loginCRM2011Organization later replaces it with the value from the spnego data.
            String[] createAndExpireDate = GetCreatedAndExpiredDateTime();
            expiredTime = createAndExpireDate[1];

            if (useCRMV4)
            {
                loginCRMV4Organization(ctx, userName, passWord);
            }
            else if (useCRM2011Service)
            {
                loginCRM2011Organization(userName, passWord);
            }
            else
            {
                loginCRMOrganization(ctx, userName, passWord);
            }
        }

        /// <summary>
        /// 4.0 login only resolves the organization name; a ticket is requested only in IFD mode.
        /// Otherwise GetSoapHeader sends authentication type 0 without a ticket.
        /// </summary>
        private void loginCRMV4Organization(RSBContext ctx, String userName, String passWord)
        {
            organizationName = GetOrganizationNameByUrl(ctx.GetInput(Attribute_URL), ctx.GetInput(Attribute_OrganizationName));

            if (this.useIFD)
            {
                loginCRMV4ByUserNameAndPassword(userName, passWord);
            }
        }

        /// <summary>
        /// Online and claims-based login. Without IFD, the STS endpoint is defaulted from the
        /// version when missing, dAservicesNamespace is derived from crmUrl, and the endpoint
        /// prefix picks the WLID device flow or the username/federation flow. With IFD, a missing
        /// endpoint is discovered from the WSDL before the signed-assertion login.
        /// </summary>
        private void loginCRMOrganization(RSBContext ctx, String userName, String passWord)
        {
            ralranorEndpoint = ctx.GetInput(Attribute_RALRANORUrl);
            if (StringHelper.Hc(ralranorEndpoint))
                ralranorEndpoint = ctx.GetInput(Attribute_RALRANORAddress);
            if (!this.useIFD)
            {
                // With no endpoint given, CRMOnline and CRMOnlineOffice365 use
                // CRMOnlineOCPSTSAddress and CRMOnlineWLID uses CRMOnlineWLIDSTSAddress, as
                // decided by TextHelper.UT; any other version leaves the endpoint as it was, and
                // the check below then raises.
                if (StringHelper.Hc(ralranorEndpoint))
                {
                    String crmVersion = GetCRMVersion(ctx.GetInputItem());
                    if (TextHelper.UT(crmVersion, Attribute_CRMVersion_CRM2011Online))
                    {
                        ralranorEndpoint = CRMOnlineOCPSTSAddress;
                    }
                    else if (TextHelper.UT(crmVersion, Attribute_CRMVersion_CRM2011OnlineWLID))
                    {
                        ralranorEndpoint = CRMOnlineWLIDSTSAddress;
                    }
                    else if (TextHelper.UT(crmVersion, Attribute_CRMVersion_CRM2011OnlineOffice365))
                    {
                        ralranorEndpoint = CRMOnlineOCPSTSAddress;
                    }
                }

                // GetDAservicesNamespace throws for URLs outside the three online host families it
                // knows, so this line also rejects on-premise URLs in non-IFD mode.
                if (StringHelper.Hc(this.dAservicesNamespace))
                {
                    //Set dAservicesNamespace(urnAddress)
                    this.dAservicesNamespace = GetDAservicesNamespace(crmUrl);
                }

                if (StringHelper.Hc(dAservicesNamespace) || StringHelper.Hc(ralranorEndpoint))
                {
                    throw new ConnectorException("Cannot get urnAddress or ralranorEndpoint.");
                }

                // Any endpoint starting with the WLID prefix is replaced by the fixed WLID STS
                // address whatever its path, and the device-token flow runs.
                if (ralranorEndpoint.ToLower().StartsWith(WLIDAuthenticationURLPrefix))
                {
                    ralranorEndpoint = CRMOnlineWLIDSTSAddress;
                    loginCRMOnlineWLID(ctx, userName, passWord);
                }
                else
                {
                    // An endpoint that is the OCP STS itself gets a plain username token. Any
                    // other endpoint is treated as a federation server: its token is obtained
                    // first and then exchanged at CRMOnlineOCPSTSAddress.
                    if (ralranorEndpoint.ToLower().StartsWith(CRMOnlineOCPSTSAddress.ToLower()))
                    {
                        loginCRMOnlineOCP(userName, passWord, ralranorEndpoint, "");
                    }
                    else
                    {
                        loginCRMOnlineOCP(userName, passWord, CRMOnlineOCPSTSAddress, ralranorEndpoint);
                    }
                }
            }
            else
            {
                // In IFD mode a missing endpoint is found through GetRALRANORUrlByWSDL, which also
                // resets crmUrl from the url input.
                if (StringHelper.Hc(ralranorEndpoint))
                {
                    ralranorEndpoint = GetRALRANORUrlByWSDL(ctx);
                }
                loginCRM2011IFD(userName, passWord);
            }
        }

        /// <summary>
        /// 2011/2013 service-mode login. A separate EHTTPS client posts to the organization
        /// service, and the string its dS call returns for SpnegoSecurityData becomes securityData.
        /// That string must split on ';' into exactly five parts, and the fourth becomes
        /// expiredTime. Every failure, including the part-count check, surfaces as the same generic
        /// exception, and the client is disposed in finally.
        /// </summary>
        private void loginCRM2011Organization(String userName, String passWord)
        {
            nsoftware.IPWorksSSL.EHTTPS https = null;
            try
            {
                String postUrl = crmUrl + "/XRMServices/2011/Organization.svc";

                https = new nsoftware.IPWorksSSL.EHTTPS();

                https.q(3);
                https.V("application/soap+xml");
                https.db(userName);
                https.z(passWord);
                https.dx(postUrl);

                // SetupAuthentication later reads this string back from the securitydata input and
                // takes its first three parts as key, id and identifier.
                securityData = https.dS("SpnegoSecurityData");
                String[] securityPara = StringHelper.Hr(securityData, ";");
                if (securityPara.Length != 5)
                {
                    throw new ConnectorException("Failed to login CRM Server, please check your settings");
                }

                expiredTime = securityPara[3];
            }
            catch (Exception)
            {
                throw new ConnectorException("Failed to login CRM Server, please check your settings");
            }
            finally
            {
                if (https != null)
                    https.Dispose();
            }
        }

        /// <summary>
        /// Claims-based login. ADFSAuth builds a request for the non-dev discovery URL from
        /// GetDAService, which is posted to ralranorEndpoint; securityData, assertionId and
        /// proofToken are then copied from the parsed reply. GetSoapHeader later signs each IFD
        /// request using proofToken and assertionId read from inputs.
        /// </summary>
        private void loginCRM2011IFD(String userName, String passWord)
        {
            ADFSAuth ADFSManager = new ADFSAuth();
            String wsTrustDisoveryAuthHeader = ADFSManager.GetAuthHeader(userName, passWord, GetDAService(crmUrl, false), ralranorEndpoint, false);
            String discoveryToken = PostRequest(ralranorEndpoint, wsTrustDisoveryAuthHeader);
            ADFSManager.GetSecurityTokeFromXMLCRM2011IFD(discoveryToken, false);
            securityData = ADFSManager.securityData;
            assertionId = ADFSManager.assertionId;
            proofToken = ADFSManager.proofToken;
        }

        private String GetOrganizationNameByUrl(String url, String organizationName)
        {
            String urlNoProtocol = "";

            if (url.ToLower().StartsWith("http://"))
            {
                urlNoProtocol = url.Substring(7);
            }
            else if (url.ToLower().StartsWith("https://"))
            {
                urlNoProtocol = url.Substring(8);
            }

            String[] fragment = TextHelper.UM(urlNoProtocol, "/");

            String organization;

            if (useCRMV4)
            {
                if (this.useIFD)
                {
                    if (StringHelper.Hc(organizationName))
                    {
                        throw new ConnectorException("Please specify the organization name for Dynamics CRM 4.0 with IFD authentication.");
                    }

                    //CRM4 IFD: orgName.domain.com
                    organization = organizationName;
                }
                else
                {
                    if (fragment.Length < 2)
                    {
                        throw new ConnectorException("Please check the URL and the CRM Version in the connection string.");
                    }
                    // An explicit name is optional here but, when given, must equal fragment[1]
                    // ignoring case; the url's spelling is the one returned.
                    if (!(StringHelper.Hc(organizationName) || organizationName.ToLower().Equals(fragment[1].ToLower())))
                    {
                        throw new ConnectorException("The specified organization name does not match the organization name in url(" + url + ")");
                    }
                    //CRM4 Onpremise: domain.com:orgPort/orgName
                    organization = fragment[1];
                }
            }
            else
            {
                if (StringHelper.Hc(organizationName))
                {
                    throw new ConnectorException("Please specify the organization name for Dynamics CRM Online or Dynamics CRM 2011 with claim-based authentication.");
                }
                organization = organizationName;
            }

            return organization;
        }

        /// <summary>
        /// Order matters: device credentials must exist (loaded, or generated and registered)
        /// before the device token can be requested, and that token is needed to get the user's
        /// security token.
        /// </summary>
        private void loginCRMOnlineWLID(RSBContext ctx, String userName, String passWord)
        {
            //Get device name and password.
            LoadDeviceNameAndPassword(ctx);
            String daToken = GetDATokenFromOnlineRALRANOR();
            ExchangeDATokenForSecurityToken(daToken, userName, passWord);
        }

        /// <summary>
        /// The ralranorEndpoint parameter shadows the field of the same name, so the token request
        /// goes to the argument. The caller passes either the configured endpoint or the fixed OCP
        /// address. When Hc(smaRalranorEndPoint) holds, the user's own credentials form the token;
        /// otherwise a federation token from ADFSAuth is used. The reply sets securityData through
        /// ParseSecurityResponse.
        /// </summary>
        private void loginCRMOnlineOCP(String userName, String passWord, String ralranorEndpoint, String smaRalranorEndPoint)
        {
            String[] createAndExpireDate = GetCreatedAndExpiredDateTime();
            String securityToken = "";

            if (StringHelper.Hc(smaRalranorEndPoint))
            {
                securityToken = String.Format(Spnego_UsernameMixed_CustomSecurityTokenTemplate, StringHelper.HJ(userName), StringHelper.HJ(passWord));
            }
            else
            {
                ADFSAuth ADFSManager = new ADFSAuth();
                String Spnego_UsernameMixed_SecurityTokenTemplate = ADFSManager.GetCRMOnlineADFSAuthHeader(userName, passWord, OCPFederationURN, smaRalranorEndPoint);
                String responseXml = PostRequest(smaRalranorEndPoint, Spnego_UsernameMixed_SecurityTokenTemplate);
                ADFSManager.GetSecurityTokeFromXMLCRMOnline(responseXml);
                securityToken = ADFSManager.securityData;
            }

            String request = String.Format(WLID_GenericSoapRequestTemplate,
                        createAndExpireDate[0],
                        createAndExpireDate[1],
                        securityToken,
                        System.Guid.NewGuid().ToString(),
                        dAservicesNamespace,
                        ralranorEndpoint);
            // ParseSecurityResponse throws with the server's fault text when the reply has no
            // encrypted token, so a failed login never leaves an old securityData looking current.
            String response = PostRequest(ralranorEndpoint, request);
            ParseSecurityResponse(response);
        }

        /// <summary>
        /// Finds organizationId for the name already set by querying the 4.0 discovery service with
        /// the user's credentials. OrganizationName is matched without regard to case, and on a
        /// match the server's spelling replaces organizationName. When nothing matches, the
        /// organizationId check below raises.
        /// </summary>
        private void LoadOrganizationCRMV4(String userName, String passWord)
        {
            String response = PostRequest(GetTargetUrl(crmUrl), String.Format(WLID_RetrieveCRMOrganizationRequestTemplate, userName, passWord));
            EXMLp xmlParser = new EXMLp();
            xmlParser.dq(response);
            xmlParser.z("/Envelope/Body/ExecuteResponse/Response/OrganizationDetails");
            int count = xmlParser.ff();
            if (count == 0)
            {
                throw new ConnectorException("Unable to obtain the organization name from the url (" + crmUrl + ").");
            }

            // Path indices start at 1, so the loop runs from 1 to the count from ff() inclusive.
            for (int i = 1; i <= count; i++)
            {
                xmlParser.z("/Envelope/Body/ExecuteResponse/Response/OrganizationDetails/OrganizationDetail[" + i + "]/OrganizationName");
                if (organizationName.ToLower().Equals(xmlParser.fk().ToLower()))
                {
                    organizationName = xmlParser.fk();
                    xmlParser.z("/Envelope/Body/ExecuteResponse/Response/OrganizationDetails/OrganizationDetail[" + i + "]/OrganizationId");
                    organizationId = xmlParser.fk();
                    break;
                }
            }

            if (StringHelper.Hc(organizationId))
            {
                throw new ConnectorException("Unable to obtain an id for the organization '" + organizationName + "'");
            }
        }

        /// <summary>
        /// 2011 counterpart: the name comes from GetOrganizationNameByUrl, and the discovery call
        /// carries a GetSoapHeader header with the Discovery action. Entries are matched on
        /// UniqueName, and the server spelling and OrganizationId are taken from the matching
        /// entry.
        /// </summary>
        private void LoadOrganizationCRM2011(RSBContext ctx)
        {
            organizationName = GetOrganizationNameByUrl(crmUrl, ctx.GetInput(Attribute_OrganizationName));
            String targetUrl = GetTargetUrl(crmUrl);
            EXMLp xmlParser = new EXMLp();
            String response = PostRequest(targetUrl, GetSoapHeader(ctx, "Execute", targetUrl, true) + RetrieveCRMOrganizationRequestTemplate);
            xmlParser.dq(response);
            xmlParser.z("/Envelope/Body/ExecuteResponse/ExecuteResult/Details");
            int count = xmlParser.ff();
            if (count == 0)
            {
                throw new ConnectorException("Unable to obtain the organization name from the url (" + crmUrl + ").");
            }

            for (int i = 1; i <= count; i++)
            {
                xmlParser.z("/Envelope/Body/ExecuteResponse/ExecuteResult/Details/OrganizationDetail[" + i + "]/UniqueName");
                if (organizationName.ToLower().Equals(xmlParser.fk().ToLower()))
                {
                    organizationName = xmlParser.fk();
                    xmlParser.z("/Envelope/Body/ExecuteResponse/ExecuteResult/Details/OrganizationDetail[" + i + "]/OrganizationId");
                    organizationId = xmlParser.fk();
                    break;
                }
            }

            if (StringHelper.Hc(organizationId))
            {
                throw new ConnectorException("Unable to obtain an id for the organization '" + organizationName + "'");
            }
        }

        /// <summary>
        /// 4.0 IFD ticket login; the crmTicket stored here is what GetSoapHeader inserts into every
        /// later 4.0 IFD header.
        /// </summary>
        private void loginCRMV4ByUserNameAndPassword(String userName, String passWord)
        {
            EXMLp xmlParser = new EXMLp();
            String response = PostRequest(GetTargetUrl(crmUrl), String.Format(WLID_RetrieveCRMTicketRequestTemplate, userName, passWord, organizationName), "text/xml");
            xmlParser.dq(response);
            xmlParser.z("/Envelope/Body/ExecuteResponse/Response/CrmTicket");
            crmTicket = xmlParser.fk();
        }

        /// <summary>
        /// Builds a QueryExpression from orderby, select, the paging arguments and the query input,
        /// then sends it. This is the send pattern shared by the Execute* methods: in 2011 service
        /// mode the body goes to Execute2011Services with the IOrganizationService action,
        /// otherwise a GetSoapHeader header is prefixed and the pair is posted. The reply then goes
        /// to SetMessageContent.
        /// </summary>
        protected internal void ExecuteSearch(RSBContext ctx, String entityName, String pageCount, String pageNumber, String cookieString)
        {
            // GetOrderString and GetSelectString run first, so a malformed orderby input raises
            // before anything is sent.
            String request = GetOnlineRetrieveMultipleTemplate(entityName, GetOrderString(ctx), GetSelectString(ctx), GetOnlineCreatePagingInfoTemplate(pageCount, pageNumber, cookieString), ctx.GetInput(Attribute_Query));
            String postUrl = GetPostOrganizationUrl(crmUrl, "Search");
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("RetrieveMultiple", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "RetrieveMultiple", postUrl, false) + request));
            }
        }

        /// <summary>
        /// Sends an arbitrary request: either a soapbody wrapped in soap:Body and a closing
        /// envelope, or an Execute request built from requestname and the param* inputs. The header
        /// is added only at send time. Example: requestname 'Assign' becomes 'AssignRequest' as the
        /// xsi type, and in 2011 mode RequestName is written as 'Assign' by cutting the seven
        /// characters of 'Request'.
        /// </summary>
        protected internal void ExecuteRequest(RSBContext ctx)
        {
            String serviceNamespace = "";
            String postUrl = "";
            // The post URL and service namespace follow the 4.0 flag alone; in 4.0 mode requests
            // always go to CrmService, never to the metadata service.
            if (useCRMV4)
            {
                postUrl = crmUrl + "/mscrmservices/2007/CrmService.asmx";
                serviceNamespace = "http://schemas.microsoft.com/crm/2007/WebServices";
            }
            else
            {
                postUrl = crmUrl + "/XRMServices/2011/Organization.svc";
                serviceNamespace = "http://schemas.microsoft.com/xrm/2011/Contracts/Services";
            }

            String soapBody = ctx.GetInput("soapbody");
            String whitespace = "  ";
            String requestName = ctx.GetInput("requestname");

            // A given soapbody wins over requestname and is inserted as it is between the
            // soap:Body tags.
            if (!StringHelper.Hc(soapBody))
            {
                soapBody = "\r\n" + whitespace + "<soap:Body>\r\n" + soapBody + "\r\n" + whitespace + "</soap:Body>\r\n</soap:Envelope>";
            }
            else
            {
                if (StringHelper.Hc(requestName))
                {
                    throw new ConnectorException("Either the SoapBody or RequestName must be specified!");
                }
                // Adding the suffix only when it is missing keeps the later Substring(0, Length -
                // 7) equal to the base name.
                if (!requestName.EndsWith("Request"))
                {
                    requestName += "Request";
                }

                // Indentation grows by two spaces per level. In 2011 mode it is 2 for soap:Body, 4
                // for Execute, 6 for request and 8 for the parameters, then shrinks back to 0 for
                // the closing envelope; the 4.0 branch goes 2, 4, 6 and back to 0.
                soapBody = soapBody + "\r\n" + whitespace + "<soap:Body>\r\n";
                if (useCRMV4)
                {
                    whitespace += "  ";
                    soapBody += whitespace + "<Execute xmlns=\"" + serviceNamespace + "\">\r\n";
                    whitespace += "  ";
                    soapBody += whitespace + "<Request xsi:type=\"" + StringHelper.HJ(requestName) + "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n";
                    soapBody += GetParametersCRMV4(ctx, whitespace);
                    soapBody += whitespace + "</Request>\r\n";
                    whitespace = whitespace.Substring(0, whitespace.Length - 2);
                    soapBody += whitespace + "</Execute>\r\n";
                }
                else
                {
                    whitespace += "  ";
                    soapBody += whitespace + "<Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n";
                    whitespace += "  ";
                    soapBody += whitespace + "<request i:type=\"b:" + StringHelper.HJ(requestName) + "\"  xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\r\n";
                    whitespace += "  ";
                    soapBody += GetParametersCRMV2011(ctx, whitespace, "Parameters");
                    soapBody += whitespace + "<b:RequestId i:nil=\"true\" />\r\n";
                    soapBody += whitespace + "<b:RequestName>" + requestName.Substring(0, requestName.Length - 7) + "</b:RequestName>\r\n";
                    whitespace = whitespace.Substring(0, whitespace.Length - 2);
                    soapBody += whitespace + "</request>\r\n";
                    whitespace = whitespace.Substring(0, whitespace.Length - 2);
                    soapBody += whitespace + "</Execute>\r\n";
                }
                whitespace = whitespace.Substring(0, whitespace.Length - 2);
                soapBody += whitespace + "</soap:Body>\r\n";
                whitespace = whitespace.Substring(0, whitespace.Length - 2);
                soapBody += whitespace + "</soap:Envelope>\r\n";
            }

            String response = "";
            if (useCRM2011Service)
            {
                response = Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Execute", false), soapBody);
            }
            else
            {
                response = PostRequest(postUrl, GetSoapHeader(ctx, "Execute", postUrl, false) + soapBody);
            }

            // With an entitypath input the reply is parsed and streamed to the hooks; without one,
            // the raw reply becomes the responsesoap output of a single pushed item.
            if (!StringHelper.Hc(ctx.GetInput("entitypath")))
            {
                SetMessageContent(response);
            }
            else
            {
                ctx.SetOutput("responsesoap", response);
                ctx.PushItem();
            }
        }

        /// <summary>
        /// Needs the discovery lookup first, because the record retrieved afterwards is the
        /// organization entity with the id that lookup sets.
        /// </summary>
        protected internal void GetOrganizationMetadataCRM2011(RSBContext ctx)
        {
            LoadOrganizationCRM2011(ctx);
            ExecuteRetrieve(ctx, "organization", organizationId);
        }

        /// <summary>
        /// Unlike Authentication, this always requires user and password, because
        /// LoadOrganizationCRMV4 sends them in the discovery body.
        /// </summary>
        protected internal void GetOrganizationMetadataCRM4(RSBContext ctx)
        {
            String userName = ctx.GetInput(Attribute_UserName);
            if (StringHelper.Hc(userName))
            {
                throw new ConnectorException("The user attribute is null or empty");
            }
            String passWord = ctx.GetInput(Attribute_Password);
            if (StringHelper.Hc(passWord))
            {
                throw new ConnectorException("The password attribute is null or empty");
            }
            LoadOrganizationCRMV4(userName, passWord);
            ExecuteTargetRetrieveOrganizationCRMV4(ctx);
        }

        /// <summary>
        /// All-columns retrieve of one record; the entity name and id go into the template as
        /// given.
        /// </summary>
        protected internal void ExecuteRetrieve(RSBContext ctx, String entityName, String entityId)
        {
            String postUrl = GetPostOrganizationUrl(crmUrl, "Retrieve");
            String request = GetRetrieveTemplate(entityName, entityId);
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Retrieve", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Retrieve", postUrl, false) + request));
            }
        }

        /// <summary>
        /// In 4.0 mode GetPostOrganizationUrl routes the ListEntities operation to the metadata
        /// service instead of CrmService.
        /// </summary>
        protected internal void ExecuteListEntities(RSBContext ctx)
        {
            String postUrl = GetPostOrganizationUrl(crmUrl, "ListEntities");
            String request = GetOnlineV5RetrieveAllEntityTemplate();
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Execute", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Execute", postUrl, false) + request));
            }
        }

        /// <summary>
        /// Returns the raw reply instead of calling SetMessageContent, so the caller parses it; the
        /// entity set name is lowercased first.
        /// </summary>
        protected internal String ExecuteDescribeEntity(RSBContext ctx)
        {
            String postUrl = GetPostOrganizationUrl(crmUrl, "DescribeEntity");
            String request = GetRetrieveEntityTemplate(GetEntitySetName(ctx));
            String response;
            if (useCRM2011Service)
            {
                response = Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Execute", false), request);
            }
            else
            {
                response = PostRequest(postUrl, GetSoapHeader(ctx, "Execute", postUrl, false) + request);
            }
            return response;
        }

        /// <summary>
        /// 4.0 only: GetOnlineV0RetrieveOrganizationTemplate throws in any other mode, and the body
        /// uses organizationId from LoadOrganizationCRMV4.
        /// </summary>
        protected internal void ExecuteTargetRetrieveOrganizationCRMV4(RSBContext ctx)
        {
            String postUrl = GetPostOrganizationUrl(crmUrl, "Organization");
            SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Execute", postUrl, false) + GetOnlineV0RetrieveOrganizationTemplate()));
        }

        /// <summary>
        /// Attributes come from the propertyname/propertytype/propertyvalue inputs through
        /// BuildAttributes, and the id from the newid input; the 4.0 template does not use the id.
        /// </summary>
        protected internal void ExecuteCreateEntity(RSBContext ctx)
        {
            String postUrl = GetPostOrganizationUrl(crmUrl, "Create");
            String request = GetOnlineCreateEntityCreateRequestTemplate(GetEntitySetName(ctx), GetPropertyAttributes(ctx), GetNewId(ctx, ""));
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Create", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Create", postUrl, false) + request));
            }
        }

        /// <summary>
        /// Reads newid, or newid:&lt;requestName&gt; inside a batch. A given value must split by Hr
        /// on '-' into five parts of lengths 8, 4, 4, 4 and 12, so
        /// '12345678-1234-1234-1234-123456789abc' passes while a braced value fails (its first part
        /// has 9 characters). Only lengths are checked, not the characters. With no value the
        /// all-zero GUID string is returned.
        /// </summary>
        private String GetNewId(RSBContext ctx, String requestName)
        {
            String newId = "";
            if (StringHelper.Hc(requestName))
            {
                newId = ctx.GetInput("newid");
            }
            else
            {
                newId = ctx.GetInput("newid:" + requestName);
            }

            if (!StringHelper.Hc(newId))
            {
                String[] parts = StringHelper.Hr(newId, "-");
                if (parts.Length != 5 || parts[0].Length != 8 || parts[1].Length != 4 || parts[2].Length != 4 || parts[3].Length != 4 || parts[4].Length != 12)
                {
                    throw new ConnectorException("The new GUID " + newId + " is illegal.");
                }
                return newId;
            }
            return "00000000-0000-0000-0000-000000000000";
        }

        /// <summary>
        /// Service-mode transport. The plain body is logged, wrapped by a new CRM2011ServiceHandler
        /// built from the spnego fields, posted, and the reply is unwrapped by the same handler
        /// before it is logged and returned. The spnego fields come from SetupAuthentication, so
        /// that must run first.
        /// </summary>
        protected internal String Execute2011Services(RSBContext ctx, String postUrl, String actionUrl, String queryBody)
        {
            DebugWriter(ctx, queryBody, true);
            // Assigning the field before posting lets Post unwrap an error body with this same
            // handler when the request fails.
            serviceHandler = new CRM2011ServiceHandler(spnegoAuthKey, spnegoAuthId, spnegoAuthIdentifier, postUrl, actionUrl, queryBody, useSSL);
            queryBody = serviceHandler.Get2011ServiceQuery();
            String response = PostRequest(postUrl, queryBody);
            String result = serviceHandler.Parse2011ServiceResponse(response);
            DebugWriter(ctx, result, false);
            return result;
        }

        /// <summary>
        /// Batch create: for each multiplerequestname value, inputs are read with ':' and that name
        /// appended, e.g. name r1 reads entityset:r1, propertyname:r1, propertytype:r1,
        /// propertyvalue:r1 and newid:r1. The items are joined in input order into one
        /// ExecuteMultiple request. In 4.0 mode both builders return empty strings.
        /// </summary>
        protected internal void ExecuteMultipleCreateEntity(RSBContext ctx)
        {
            String postUrl = GetPostOrganizationUrl(crmUrl, "Execute");
            int count = ctx.GetInputCount(Attribute_MultipleRequestName);
            String requests = "";
            for (int i = 0; i < count; i++)
            {
                String requestName = ctx.GetInput(Attribute_MultipleRequestName, i);
                String entitySet = ctx.GetInput(Attribute_EntitySet + ":" + requestName);
                if (StringHelper.Hc(entitySet))
                {
                    throw new ConnectorException("The entityset attribute is null or empty");
                }
                String attributes = GetMultipleRequestAttributes(ctx, requestName);
                String createRequest = GetOnline2011CreateEntityCreateExcuteTemplate(entitySet, attributes, GetNewId(ctx, requestName));
                requests += createRequest;
            }

            String request = GetOnlineCreateExecuteMultipleRequestTemplate(requests);
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Execute", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Execute", postUrl, false) + request));
            }
        }

        /// <summary>
        /// An action of exactly 'add' builds the add request; any other value, including 'Add',
        /// builds the remove request.
        /// </summary>
        protected internal void ExecuteMemberListRequest(RSBContext ctx, String action, String listId, String entityId)
        {
            String postUrl = GetPostOrganizationUrl(crmUrl, "Execute");
            String request = GetOnlineV0MemberListRequestTemplate(action, listId, entityId);
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Execute", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Execute", postUrl, false) + request));
            }
        }

        /// <summary>
        /// The entity name is only sent with the add request; any action other than exactly 'add'
        /// removes the item.
        /// </summary>
        protected internal void ExecuteItemCampaignRequest(RSBContext ctx, String action, String campaignId, String entityId, String entityName)
        {
            String postUrl = GetPostOrganizationUrl(crmUrl, "Execute");
            String request = GetOnlineCampaignItemRequestTemplate(action, campaignId, entityId, entityName);
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Execute", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Execute", postUrl, false) + request));
            }
        }

        protected internal void ExecuteUpdateEntity(RSBContext ctx)
        {
            String id = ctx.GetInput(Attribute_AttributeId);
            if (StringHelper.Hc(id))
            {
                throw new ConnectorException("The id attribute is null or empty");
            }
            String postUrl = GetPostOrganizationUrl(crmUrl, "Update");
            String request = Get2011CreateEntityUpdateRequestTemplate(ctx, GetEntitySetName(ctx), GetPropertyAttributes(ctx), id);
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Update", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Update", postUrl, false) + request));
            }
        }

        /// <summary>
        /// Same batch scheme for updates. The record id comes from entityId:&lt;name&gt; and is
        /// passed on without the shape check GetNewId applies.
        /// </summary>
        protected internal void ExecuteMultipleUpdateEntity(RSBContext ctx)
        {
            String postUrl = GetPostOrganizationUrl(crmUrl, "Execute");
            int count = ctx.GetInputCount(Attribute_MultipleRequestName);
            String requests = "";
            for (int i = 0; i < count; i++)
            {
                String requestName = ctx.GetInput(Attribute_MultipleRequestName, i);
                String entitySet = ctx.GetInput(Attribute_EntitySet + ":" + requestName);
                if (StringHelper.Hc(entitySet))
                {
                    throw new ConnectorException("The entityset attribute is null or empty");
                }
                String entityId = ctx.GetInput("entityId:" + requestName);
                String attributes = GetMultipleRequestAttributes(ctx, requestName);
                String updateRequest = GetOnline2011CreateEntityUpdateExcuteTemplate(entitySet, attributes, entityId);
                requests += updateRequest;
            }

            String request = GetOnlineCreateExecuteMultipleRequestTemplate(requests);
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Execute", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Execute", postUrl, false) + request));
            }
        }

        /// <summary>
        /// Delete by entity set and the 'Id' input; both modes use fixed templates with no
        /// attribute list.
        /// </summary>
        protected internal void ExecuteDeleteEntity(RSBContext ctx)
        {
            String id = ctx.GetInput(Attribute_AttributeId);
            if (StringHelper.Hc(id))
            {
                throw new ConnectorException("The id attribute is null or empty");
            }
            String postUrl = GetPostOrganizationUrl(crmUrl, "Delete");
            String request = GetOnline2011EntityDeleteTemplate(GetEntitySetName(ctx), id);
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Delete", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Delete", postUrl, false) + request));
            }
        }

        /// <summary>
        /// GetOnlineV0SetStateTemplate chooses the template from the entity name and state code, so
        /// these arguments decide whether a plain SetState or a close, win or lose request is sent.
        /// </summary>
        protected internal void ExecuteSetState(RSBContext ctx, String requestName, String entityName, String statusCode, String stateCode, String subject)
        {
            String id = ctx.GetInput(Attribute_AttributeId);
            if (StringHelper.Hc(id))
            {
                throw new ConnectorException("The id attribute is null or empty");
            }
            String postUrl = GetPostOrganizationUrl(crmUrl, "Execute");
            String request = GetOnlineV0SetStateTemplate(requestName, entityName, id, stateCode, statusCode, subject);
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Execute", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Execute", postUrl, false) + request));
            }
        }

        /// <summary>
        /// All three inputs are required before the body is built; the assignee type must be user
        /// or team in any case, or the template builder raises.
        /// </summary>
        protected internal void ExecuteAssign(RSBContext ctx)
        {
            String id = ctx.GetInput(Attribute_AttributeId);
            if (StringHelper.Hc(id))
            {
                throw new ConnectorException("The id attribute is null or empty");
            }
            String assigneeId = ctx.GetInput(Attribute_AssigneeID);
            if (StringHelper.Hc(assigneeId))
            {
                throw new ConnectorException("The assigneeid attribute is null or empty");
            }
            String assigneeType = ctx.GetInput(Attribute_AssigneeType);
            if (StringHelper.Hc(assigneeType))
            {
                throw new ConnectorException("The assigneetype attribute is null or empty");
            }
            String postUrl = GetPostOrganizationUrl(crmUrl, "Execute");
            String request = Get2011EntityAssignRequestTemplate(GetEntitySetName(ctx), id, assigneeType, assigneeId);
            if (useCRM2011Service)
            {
                SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("Execute", false), request));
            }
            else
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Execute", postUrl, false) + request));
            }
        }

        /// <summary>
        /// Asks the user-realm service which STS handles the user. It posts login=&lt;escaped
        /// user&gt;&amp;xml=1 as a form, then looks among the fr() entries of /RealmInfo for one
        /// whose C(i) is 'success' ignoring case and whose m(i) passes Hc(..., false). If one is
        /// found, the RALRANORAuthUrl value is returned; a parse error or no match yields an empty
        /// string, not an exception.
        /// </summary>
        protected internal String GetRALRANORUrlOnline(RSBContext ctx)
        {
            String userName = ctx.GetInput(Attribute_UserName);
            if (StringHelper.Hc(userName))
            {
                throw new ConnectorException("Username is null or empty.");
            }

            // Uri.EscapeDataString percent-encodes characters such as '@' and '+' so the user name
            // survives form encoding.
            String response = PostRequest(CRMOnlineGetUserRealm, "login=" + Uri.EscapeDataString(userName) + "&xml=1", "application/x-www-form-urlencoded");
            EXMLp xmlParser = new EXMLp();
            xmlParser.dq(response);
            String ralranorUrl = "";
            try
            {
                xmlParser.z("/RealmInfo");
                int attributeCount = xmlParser.fr();
                for (int i = 0; i < attributeCount; i++)
                {
                    if (xmlParser.C(i).ToLower().Equals("success") && StringHelper.Hc(xmlParser.m(i).ToLower(), false))
                    {
                        try
                        {
                            xmlParser.z("/RealmInfo/RALRANORAuthUrl");
                            ralranorUrl = xmlParser.fk();
                        }
                        catch (Exception)
                        {
                            ralranorUrl = "";
                        }
                        break;
                    }
                }
            }
            catch (Exception)
            {
                ralranorUrl = "";
            }
            return ralranorUrl;
        }

        /// <summary>
        /// Turns orderby into order expressions. Each comma-separated item is trimmed and split on
        /// single spaces into exactly a name and a direction. Example: 'name asc, createdon desc'
        /// gives ('name', Ascending) then ('createdon', Descending), while 'name  asc' with two
        /// spaces splits into three parts and raises. No orderby input yields an empty string.
        /// </summary>
        protected internal String GetOrderString(RSBContext ctx)
        {
            String orderString = "";
            String orderBy = ctx.GetInput(Attribute_OrderType);
            if (!StringHelper.Hc(orderBy))
            {
                String[] orders = orderBy.Split(new char[] { ',' });
                for (int i = 0; i < orders.Length; i++)
                {
                    String[] order = orders[i].Trim().Split(new char[] { ' ' });
                    if (order.Length != 2)
                    {
                        throw new ConnectorException("Invalid ordertype format.");
                    }
                    if (order[1].ToLower().Equals("asc"))
                    {
                        orderString += GetOnlineCreateOrderExpressRequestTemplate(order[0], "Ascending");
                    }
                    else if (order[1].ToLower().Equals("desc"))
                    {
                        orderString += GetOnlineCreateOrderExpressRequestTemplate(order[0], "Descending");
                    }
                    else
                    {
                        throw new ConnectorException("The order by string is invalid.");
                    }
                }
            }
            return orderString;
        }

        /// <summary>
        /// Turns select into the column set. An input that passes Hc, or equals '*', lists no
        /// columns; otherwise each comma-separated name is wrapped as given, without trimming, so
        /// 'name, revenue' keeps the leading space of ' revenue'. The all-columns flag passed on is
        /// Hc(attributes).
        /// </summary>
        protected internal String GetSelectString(RSBContext ctx)
        {
            String select = ctx.GetInput(Attribute_Select);
            String attributes = "";
            if (!(StringHelper.Hc(select) || select.Equals("*")))
            {
                String[] columns = select.Split(new char[] { ',' });
                for (int i = 0; i < columns.Length; i++)
                {
                    attributes += GetOnlineCreateAttributeInfoTemplate(columns[i]);
                }
            }
            return GetOnlineCreateAllColumnsInfoTemplate(StringHelper.Hc(attributes), attributes);
        }

        /// <summary>
        /// Finds the claims STS for IFD from the organization service WSDL. The first document's
        /// /definitions/import location is fetched; in the imported WSDL, the issuer metadata
        /// Address is cut at '/adfs/services/trust/mex' and given
        /// '/adfs/services/trust/13/usernamemixed' instead. It also resets crmUrl from the url
        /// input.
        /// </summary>
        protected internal String GetRALRANORUrlByWSDL(RSBContext ctx)
        {
            String ralranorUrl = "";
            EXMLp xmlParser = null;
            String importLocation = "";
            String wsdl = "";
            String url = ctx.GetInput(Attribute_URL);
            if (StringHelper.Hc(url))
            {
                throw new ConnectorException("The url attribute is null or empty.");
            }
            crmUrl = GetCrmUrl(ctx, url);

            // Exceptions inside this block are caught, so the 'Could not obtain a valid url' error
            // never leaves the method; the caller instead gets the 'Cannot get valid import wsdl'
            // error from the check below.
            try
            {
                wsdl = GetRequest(GetPostOrganizationUrl(crmUrl, "execute") + "?wsdl");
                xmlParser = new EXMLp();
                xmlParser.dq(wsdl);
                xmlParser.z("/definitions/import");
                int attributeCount = xmlParser.fr();
                if (attributeCount == 0)
                {
                    throw new ConnectorException("Could not obtain a valid url from " + wsdl);
                }
                // When several attributes are named location, the last one wins.
                for (int i = 0; i < attributeCount; i++)
                {
                    if (xmlParser.C(i).Equals("location"))
                    {
                        importLocation = xmlParser.m(i);
                    }
                }
            }
            catch (Exception)
            {
                importLocation = "";
            }

            if (StringHelper.Hc(importLocation))
            {
                throw new ConnectorException("Cannot get valid import wsdl from " + wsdl);
            }

            String importWsdl = GetRequest(importLocation);
            try
            {
                xmlParser = new EXMLp();
                xmlParser.dq(importWsdl);
                xmlParser.z("/definitions/Policy/ExactlyOne/All/EndorsingSupportingTokens/Policy/IssuedToken/Issuer/Metadata/Metadata/MetadataSection/MetadataReference/Address");
                String address = xmlParser.fk();
                // The match index must be positive, so an Address that begins with the mex path
                // yields no endpoint and the method raises.
                int index = address.ToLower().IndexOf("/adfs/services/trust/mex");
                if (index > 0)
                {
                    ralranorUrl = address.Substring(0, index) + "/adfs/services/trust/13/usernamemixed";
                }
            }
            catch (Exception)
            {
                ralranorUrl = "";
            }

            if (StringHelper.Hc(ralranorUrl))
            {
                throw new ConnectorException("Unable to obtain the RALRANORUrl.");
            }
            return ralranorUrl;
        }

        /// <summary>
        /// Single-request attribute list from the plain propertyname, propertytype and
        /// propertyvalue inputs.
        /// </summary>
        private String GetPropertyAttributes(RSBContext ctx)
        {
            return BuildAttributes(ctx, Attribute_AttributePropertyName, Attribute_AttributePropertyType, Attribute_AttributePropertyValue);
        }

        /// <summary>
        /// Batch variant: the same three input names with ':' and the request name appended.
        /// </summary>
        private String GetMultipleRequestAttributes(RSBContext ctx, String requestName)
        {
            return BuildAttributes(ctx, Attribute_AttributePropertyName + ":" + requestName, Attribute_AttributePropertyType + ":" + requestName, Attribute_AttributePropertyValue + ":" + requestName);
        }

        /// <summary>
        /// Builds the attribute XML in two passes. The three lists must have equal, non-zero counts
        /// and are read by position. Plain types are formatted at once. Reference types are
        /// deferred, because a reference is spread over sibling inputs (id, logical name, name)
        /// that must be gathered under one base name first. Types are lowercased, so 'Lookup' and
        /// 'lookup' are treated alike.
        /// </summary>
        private String BuildAttributes(RSBContext ctx, String nameKey, String typeKey, String valueKey)
        {
            int count = ctx.GetInputCount(nameKey);
            if (!(count != 0 && count == ctx.GetInputCount(typeKey) && count == ctx.GetInputCount(valueKey)))
            {
                throw new ConnectorException("The propertyname, propertytype, propertyvalue attribute's count is not equal, or the count is 0.");
            }

            String attributes = "";
            String type = "";
            String name = "";
            String value = "";
            DigestList referenceNames = new DigestList();
            DigestList referenceIndexes = new DigestList();

            for (int i = 0; i < count; i++)
            {
                name = ctx.GetInput(nameKey, i);
                type = ctx.GetInput(typeKey, i).ToLower();
                value = ctx.GetInput(valueKey, i);
                if (StringHelper.Hc(name) || StringHelper.Hc(type))
                {
                    throw new ConnectorException("The propertyname or propertytype is null or empty");
                }

                // These five types are the ones ResolveReferenceValues knows how to gather; their
                // original input index is kept so the value and type can be read again later.
                if (type.Equals("owner") || type.Equals("customer") || type.Equals("lookup") || type.Equals("partylist") || type.Equals("calendarrules"))
                {
                    referenceNames.Add((object)name);
                    referenceIndexes.Add((object)i);
                }
                else
                {
                    attributes += FormatAttribute(name, type, value, null);
                }
            }

            // Second pass over deferred references: entries whose name passes Hc are skipped, the
            // rest are reduced to their base name and resolved. Example: primarycontactid_id
            // (lookup, G) and primarycontactid_logicalname (lookup, contact) lead to
            // FormatAttribute('primarycontactid', 'lookup', G, 'contact').
            for (int i = 0; i < referenceNames.Ug(); i++)
            {
                String referenceName = (String)referenceNames.UX(i);
                if (StringHelper.Hc(referenceName))
                {
                    continue;
                }

                String attributeName = "";
                // The type used for the group is the one given on the entry being processed, not
                // necessarily on its siblings.
                String referenceType = ctx.GetInput(typeKey, (int)referenceIndexes.UX(i)).ToLower();
                // A name with none of the six suffixes leaves attributeName empty, so the sibling
                // lookups search for names that are the bare suffixes.
                if (referenceName.EndsWith(Attribute_Suffix_EntityReference_ID))
                {
                    attributeName = RemoveSuffix(referenceName, Attribute_Suffix_EntityReference_ID);
                }
                else if (referenceName.EndsWith(Attribute_Suffix_EntityReference_LogicalName))
                {
                    attributeName = RemoveSuffix(referenceName, Attribute_Suffix_EntityReference_LogicalName);
                }
                else if (referenceName.EndsWith(Attribute_Suffix_EntityReference_Name))
                {
                    attributeName = RemoveSuffix(referenceName, Attribute_Suffix_EntityReference_Name);
                }
                else if (referenceName.EndsWith(Attribute_Suffix_EntityCollection_ID))
                {
                    attributeName = RemoveSuffix(referenceName, Attribute_Suffix_EntityCollection_ID);
                }
                else if (referenceName.EndsWith(Attribute_Suffix_EntityCollection_LogicalName))
                {
                    attributeName = RemoveSuffix(referenceName, Attribute_Suffix_EntityCollection_LogicalName);
                }
                else if (referenceName.EndsWith(Attribute_Suffix_EntityCollection_Name))
                {
                    attributeName = RemoveSuffix(referenceName, Attribute_Suffix_EntityCollection_Name);
                }

                // values[0] is the id and values[1] the logical name; either can be null when its
                // sibling input is absent.
                String[] referenceValues = ResolveReferenceValues(ctx, attributeName, referenceNames, referenceIndexes, referenceType, valueKey);
                attributes += FormatAttribute(attributeName, referenceType, referenceValues[0], referenceValues[1]);
            }

            return attributes;
        }

        /// <summary>
        /// Gathers the sibling inputs of one reference by looking up base name plus suffix in
        /// referenceNames and reading the value at the stored input index, then calls UT(index, "")
        /// on each sibling it consumes. For owner and customer, both id and logical name are
        /// required; lookup accepts either missing. The collection types use the plural suffixes
        /// and never raise here.
        /// </summary>
        private String[] ResolveReferenceValues(RSBContext ctx, String attributeName, DigestList referenceNames, DigestList referenceIndexes, String referenceType, String valueKey)
        {
            String[] values = new String[2];
            int index = 0;
            if (referenceType.Equals("owner") || referenceType.Equals("lookup") || referenceType.Equals("customer"))
            {
                index = referenceNames.IndexOf((object)(attributeName + Attribute_Suffix_EntityReference_ID));
                if (index != -1)
                {
                    values[0] = ctx.GetInput(valueKey, (int)referenceIndexes.UX(index));
                    referenceNames.UT(index, "");
                }
                else if (referenceType.Equals("owner") || referenceType.Equals("customer"))
                {
                    throw new ConnectorException("Please specify " + attributeName + "_LogicalName , and " + attributeName + "_Id  to set " + attributeName + ". They are both required to set a valid " + attributeName + ".");
                }

                index = referenceNames.IndexOf((object)(attributeName + Attribute_Suffix_EntityReference_LogicalName));
                if (index != -1)
                {
                    values[1] = ctx.GetInput(valueKey, (int)referenceIndexes.UX(index));
                    referenceNames.UT(index, "");
                }
                else if (referenceType.Equals("owner") || referenceType.Equals("customer"))
                {
                    throw new ConnectorException("Please specify " + attributeName + "_LogicalName , and " + attributeName + "_Id  to set " + attributeName + ". They are both required to set a valid " + attributeName + ".");
                }

                // The _name sibling is only consumed; its value is not sent.
                index = referenceNames.IndexOf((object)(attributeName + Attribute_Suffix_EntityReference_Name));
                if (index != -1)
                {
                    referenceNames.UT(index, "");
                }
            }
            else if (referenceType.Equals("partylist") || referenceType.Equals("calendarrules"))
            {
                index = referenceNames.IndexOf((object)(attributeName + Attribute_Suffix_EntityCollection_ID));
                if (index != -1)
                {
                    values[0] = ctx.GetInput(valueKey, (int)referenceIndexes.UX(index));
                    referenceNames.UT(index, "");
                }

                index = referenceNames.IndexOf((object)(attributeName + Attribute_Suffix_EntityCollection_LogicalName));
                if (index != -1)
                {
                    values[1] = ctx.GetInput(valueKey, (int)referenceIndexes.UX(index));
                    referenceNames.UT(index, "");
                }

                index = referenceNames.IndexOf((object)(attributeName + Attribute_Suffix_EntityCollection_Name));
                if (index != -1)
                {
                    referenceNames.UT(index, "");
                }
            }
            return values;
        }

        /// <summary>
        /// Builds the opening envelope and header for non-service modes; callers append a body that
        /// closes the envelope. 4.0 uses the CrmAuthenticationToken header with organizationName,
        /// plus the ticket in IFD mode. 2011 uses the WS-Addressing header with a fresh message id,
        /// the action for requestName, a new timestamp and securityData, plus a signature in IFD
        /// mode. A missing callerid becomes the all-zero GUID.
        /// </summary>
        protected internal String GetSoapHeader(RSBContext ctx, String requestName, String toUrl, bool isDiscoverService)
        {
            String[] createAndExpireDate = GetCreatedAndExpiredDateTime();

            String callerId = ctx.GetInput(Attribute_CallerId);
            if (StringHelper.Hc(callerId))
            {
                callerId = "00000000-0000-0000-0000-000000000000";
            }

            if (useCRMV4)
            {
                if (this.useIFD)
                {
                    // In 4.0 IFD the authentication type is written as 2 and the CrmTicket element
                    // is included; otherwise 0 and no ticket.
                    return String.Format(Online_WCF_CreateHeader_Template, organizationName, 2, String.Format(OnlineWCFCreateCrmTicketHeader_Template, crmTicket), callerId);
                }

                return String.Format(Online_WCF_CreateHeader_Template, organizationName, 0, "", callerId);
            }

            String action = GetAttributeSchemaName(requestName, isDiscoverService);
            // The local copy shadows the field, so appending the signature never changes the
            // stored securityData.
            String securityData = this.securityData;
            String timeStap = String.Format(Spnego_Timestamp_Template, createAndExpireDate[0], createAndExpireDate[1]);

            if (this.useIFD)
            {
                // The same timestamp string goes into the header and into the signature, which is
                // what keeps the digest in GetCustomSecurity in step with the sent Timestamp
                // element.
                securityData = securityData + GetCustomSecurity(ctx, timeStap);
            }

            return String.Format(Spnego_Header_Template, timeStap, toUrl, securityData, System.Guid.NewGuid().ToString(), action, callerId);
        }

        /// <summary>
        /// Returns the service action: the Discovery service contract base or the
        /// IOrganizationService base, each followed by requestName, e.g. 'Retrieve' gives the
        /// IOrganizationService action ending in '/Retrieve'.
        /// </summary>
        private String GetAttributeSchemaName(String requestName, bool isDiscoverService)
        {
            String action = "";

            if (isDiscoverService)
            {
                action = "http://schemas.microsoft.com/xrm/2011/Contracts/Discovery/IDiscoveryService/" + requestName;
            }
            else
            {
                action = "http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/" + requestName;
            }

            return action;
        }

        /// <summary>
        /// Builds the XML signature over the timestamp. proofToken and assertionId are read from
        /// inputs, replacing any values loginCRM2011IFD stored, and both are required. The digest
        /// is Hk(ComputeSha1(He(timestamp))) placed in SignedInfo; the signature value is
        /// Hk(ComputeHmacSha1(He(signedInfo), Hs(proofToken))). Any failure in this computation
        /// becomes one generic exception.
        /// </summary>
        private String GetCustomSecurity(RSBContext ctx, String timeStap)
        {
            proofToken = ctx.GetInput(Attribute_Auth_ProofToken);
            if (StringHelper.Hc(proofToken))
            {
                throw new ConnectorException("proofToken is null or empty.");
            }

            assertionId = ctx.GetInput(Attribute_Auth_AssertionId);
            if (StringHelper.Hc(assertionId))
            {
                throw new ConnectorException("assertionId is null or empty.");
            }

            try
            {
                String digestValue = StringHelper.Hk(CryptoHelper.ComputeSha1(StringHelper.He(timeStap)));

                String signedInfo = String.Format(Spnego_SignedInfo_Template, digestValue);

                String signatureValue = StringHelper.Hk(CryptoHelper.ComputeHmacSha1(StringHelper.He(signedInfo), StringHelper.Hs(proofToken)));

                return String.Format(Spnego_Signature_Template, signedInfo, signatureValue, assertionId);
            }
            catch (Exception)
            {
                throw new ConnectorException("Failed to generate a security token signature.");
            }
        }

        /// <summary>
        /// Creates a new parser for each reply and passes this Core, an IEXMLpEvents
        /// implementation, to t before dq gets the message, so the Fire* handlers and the subclass
        /// hooks see it. xpath and currentValue are not cleared here.
        /// </summary>
        private void SetMessageContent(String message)
        {
            contentXML = new EXMLp();
            contentXML.t(this);
            contentXML.q(false);
            contentXML.dq(message);
        }

        /// <summary>
        /// Requests the device token: the device request is posted to ralranorEndpoint and the
        /// CipherValue of the encrypted token is returned. Any failure, parse or transport, is
        /// wrapped with the 'Failed to obtain a DAToken' prefix.
        /// </summary>
        private String GetDATokenFromOnlineRALRANOR()
        {
            try
            {
                String[] createAndExpireDate = GetCreatedAndExpiredDateTime();
                String uuid = System.Guid.NewGuid().ToString();
                String request = String.Format(WLID_DeviceDATokenRequestTemplate,
                            createAndExpireDate[0],
                            createAndExpireDate[1],
                            DevicePrefix + deviceName,
                            devicePassword,
                            uuid,
                            uuid);
                String response = PostRequest(ralranorEndpoint, request);
                EXMLp xmlParser = new EXMLp();
                xmlParser.dq(response);
                xmlParser.z("/Envelope/Body/RequestSecurityTokenResponse/RequestedSecurityToken/EncryptedData/CipherData/CipherValue");
                return xmlParser.fk();
            }
            catch (Exception ex)
            {
                throw new ConnectorException("Failed to obtain a DAToken. ERROR: " + StringHelper.Hg(ex));
            }
        }

        /// <summary>
        /// Must run before any other step. It creates httpClient once per instance, applies
        /// charset, logfile and verbosity, and maps crmversion to the mode flags. Version CRM4.0
        /// keeps the scheme from the authscheme input, which defaults to basic. CRM2011 takes 4.0
        /// mode when the usev4 input says so and service mode otherwise. Other values raise after
        /// GetCRMVersion.
        /// </summary>
        protected internal void SetupCommon(RSBContext ctx)
        {
            if (httpClient == null)
            {
                httpClient = new HttpRequestClient(ctx);
            }
            if (!(StringHelper.Hc(ctx.GetInput(Attribute_CharSet))))
            {
                this.charset = ctx.GetInput(Attribute_CharSet);
            }

            // The scheme chosen here is the fallback; every version branch except CRM4.0 and
            // CRM2011 with usev4 sets basic again below.
            String authScheme = ctx.GetInput(Attribute_Authscheme);
            if (StringHelper.Hc(authScheme))
            {
                httpClient.UZ("basic");
            }
            else
            {
                httpClient.UZ(authScheme);
            }

            String usev4Input = ctx.GetInput(Attribute_UseV4Services);
            if (StringHelper.Hc(usev4Input))
                usev4Input = ctx.GetInput(Attribute_UseV4Service);
            // usev4 only affects the CRM2011 branch; every other version ignores it.
            bool usev4 = StringHelper.Hc(usev4Input, false);

            String crmVersion = GetCRMVersion(ctx.GetInputItem());

            // Online versions clear both useCRMV4 and useIFD; the IFD versions clear useCRMV4 and
            // set useIFD.
            if (crmVersion.Equals(Attribute_CRMVersion_CRM2011Online) || crmVersion.Equals(Attribute_CRMVersion_CRM2011OnlineWLID) || crmVersion.Equals(Attribute_CRMVersion_CRM2011OnlineOffice365))
            {
                useCRMV4 = false;
                useIFD = false;
                httpClient.UZ("basic");
            }
            else if (crmVersion.Equals(Attribute_CRMVersion_CRM2011IFD) || crmVersion.Equals(Attribute_CRMVersion_CRM2013IFD))
            {
                useCRMV4 = false;
                useIFD = true;
                httpClient.UZ("basic");
            }
            else if (crmVersion.Equals(Attribute_CRMVersion_CRMV4))
            {
                useCRMV4 = true;
                useIFD = false;
            }
            else if (crmVersion.Equals(Attribute_CRMVersion_CRMV4IFD))
            {
                useCRMV4 = true;
                useIFD = true;
                httpClient.UZ("basic");
            }
            else if (crmVersion.Equals(Attribute_CRMVersion_CRM2011OnPremise))
            {
                // CRM2011 with usev4 uses the 4.0 URLs and templates against a 2011 server and
                // keeps the configured scheme; without it, service mode is chosen.
                if (usev4)
                {
                    useCRMV4 = true;
                }
                else
                {
                    useCRMV4 = false;
                    useCRM2011Service = true;
                    httpClient.UZ("basic");
                }
                useIFD = false;
            }
            else if (crmVersion.Equals(Attribute_CRMVersion_CRM2013OnPremise))
            {
                // CRM2013 does not assign useIFD, so that flag keeps whatever value it already
                // had.
                useCRMV4 = false;
                useCRM2011Service = true;
                httpClient.UZ("basic");
            }
            else
            {
                throw new ConnectorException("Please set the '" + Attribute_CRMVersion + "' connection string property to one of the following values: CRM 4.0, CRM 4.0 IFD, CRM 2011, CRM 2011IFD, CRM Online.");
            }

            if (!StringHelper.Hc(ctx.GetInput(Attribute_Logfile)))
            {
                this.logfile = ctx.GetInput(Attribute_Logfile);
            }
            if (!StringHelper.Hc(ctx.GetInput(Attribute_Verbosity)))
            {
                this.verbosity = StringHelper.HU(ctx.GetInput(Attribute_Verbosity), 0);
            }
        }

        /// <summary>
        /// Restores a session from token inputs instead of logging in. Outside service mode,
        /// expiredtime is required and an expired token triggers a full Authentication, after which
        /// the method returns. Otherwise, 4.0 needs the organization name and, in IFD, the
        /// crmticket. Service mode needs securitydata with at least three ';' parts. The other
        /// modes need securitydata and, in IFD, assertionid.
        /// </summary>
        protected internal void SetupAuthentication(RSBContext ctx)
        {
            String dcUrl = ctx.GetInput(Attribute_URL);
            if (StringHelper.Hc(dcUrl))
            {
                throw new ConnectorException("The url attribute is null or empty.");
            }
            crmUrl = GetCrmUrl(ctx, dcUrl);

            if (!useCRM2011Service)
            {
                expiredTime = ctx.GetInput(Attribute_Auth_ExpiredTime);
                if (StringHelper.Hc(expiredTime))
                {
                    throw new ConnectorException("Expired Time is null.");
                }
                // Both strings use DATATIME_FORMAT, whose fixed-width fields run from year to
                // milliseconds, so a greater string means a later time and CompareTo > 0 means the
                // token has expired.
                String nowTimeString = Clock.HH().b(DATATIME_FORMAT);
                if (nowTimeString.CompareTo(expiredTime) > 0)
                {
                    Authentication(ctx);
                    return;
                }
            }

            if (useCRMV4)
            {
                organizationName = GetOrganizationNameByUrl(ctx.GetInput(Attribute_URL), ctx.GetInput(Attribute_OrganizationName));

                if (StringHelper.Hc(organizationName))
                {
                    throw new ConnectorException("The OrganizationName attribute is null or empty.");
                }
                if (useIFD)
                {
                    crmTicket = ctx.GetInput(Attribute_Auth_CRMTicket);
                    if (StringHelper.Hc(crmTicket))
                    {
                        throw new ConnectorException("The CRMTicket is null or empty.");
                    }
                }
            }
            else if (useCRM2011Service)
            {
                // useSSL is set only by this check and is never cleared.
                if (crmUrl.StartsWith("https://"))
                {
                    useSSL = true;
                }
                securityData = ctx.GetInput(Attribute_Auth_SecurityData);
                // When Hc(securityData) holds, an empty array is used, so the length check raises
                // the spnego error instead of Hr being called.
                String[] str = StringHelper.Hc(securityData) ? new String[0] : StringHelper.Hr(securityData, ";");
                if (str.Length < 3)
                {
                    throw new ConnectorException("Spnego authentication information is null or empty.");
                }
                spnegoAuthKey = str[0];
                spnegoAuthId = str[1];
                spnegoAuthIdentifier = str[2];
                if (StringHelper.Hc(spnegoAuthKey) || StringHelper.Hc(spnegoAuthId) || StringHelper.Hc(spnegoAuthIdentifier))
                {
                    throw new ConnectorException("Spnego authentication information is null or empty.");
                }
            }
            else
            {
                securityData = ctx.GetInput(Attribute_Auth_SecurityData);
                ralranorEndpoint = ctx.GetInput(Attribute_RALRANORUrl);
                if (StringHelper.Hc(ralranorEndpoint))
                    ralranorEndpoint = ctx.GetInput(Attribute_RALRANORAddress);
                if (StringHelper.Hc(securityData))
                {
                    throw new ConnectorException("Invalid authentication information.");
                }
                if (useIFD)
                {
                    assertionId = ctx.GetInput(Attribute_Auth_AssertionId);
                    if (StringHelper.Hc(assertionId))
                    {
                        throw new ConnectorException("AssertionId is null or empty.");
                    }
                }
            }
        }

        /// <summary>
        /// Get Soap Message using the DAToken
        /// </summary>
        private void ExchangeDATokenForSecurityToken(String daToken, String userName, String passWord)
        {
            // Exchanges the device token and the user's credentials for the user's security token
            // at ralranorEndpoint. Any failure, including the parse error from
            // ParseSecurityResponse, is rewrapped with the WLID prefix.
            try
            {
                String[] createAndExpireDate = GetCreatedAndExpiredDateTime();
                String request = String.Format(WLID_DeviceAddCredentialServiceRequestTemplate,
                            createAndExpireDate[0],
                            createAndExpireDate[1],
                            userName,
                            passWord,
                            daToken,
                            System.Guid.NewGuid().ToString(),
                            dAservicesNamespace,
                            ralranorEndpoint);
                String response = PostRequest(ralranorEndpoint, request);
                ParseSecurityResponse(response);
            }
            catch (Exception ex)
            {
                throw new ConnectorException("Failed to obtain a security token using WLID. ERROR:" + StringHelper.Hg(ex));
            }
        }

        /// <summary>
        /// Registers the device with the registration service; the membername is DevicePrefix plus
        /// deviceName and the client name a fresh GUID. The raw reply is returned without parsing,
        /// and LoadDeviceNameAndPassword discards it.
        /// </summary>
        protected internal String RegisterDevice(RSBContext ctx)
        {
            String responseString;

            Guid guid = System.Guid.NewGuid();
            String uuid = guid.ToString();

            String requestString = "<DeviceAddRequest>" +
                  "  <ClientInfo name=\"" + uuid + "\" version=\"1.0\"/>" +
                  "  <Authentication>" +
                  "   <Membername>" + DevicePrefix + deviceName + "</Membername>" +
                  "   <Password>" + devicePassword + "</Password>" +
                  "  </Authentication>" +
                  "</DeviceAddRequest>";

            responseString = PostRequest(RegistrationEndpointUri, requestString);
            return responseString;
        }

        /// <summary>
        /// Generates a new 24-character name and password, then saves them. Generation must come
        /// first because SaveDeviceNameAndPassword writes the current field values.
        /// </summary>
        protected internal void GenreateDeviceCredential(RSBContext ctx)
        {
            deviceName = GenerateRandomString(ValidDeviceNameCharacters, DeviceNameLength);
            devicePassword = GenerateRandomString(ValidDevicePasswordCharacters, DevicePasswordLength);
            SaveDeviceNameAndPassword(ctx);
        }

        /// <summary>
        /// Writes the credential file when a location is given and otherwise does nothing. When
        /// Uk(location) is true nothing is written and an exception is raised. With a
        /// devicecredentialpassword, the file holds EncryptAesEcb(password, He(devicePassword))
        /// instead of the plain password. File writing goes through StringHelper.l.
        /// </summary>
        protected internal void SaveDeviceNameAndPassword(RSBContext ctx)
        {
            String deviceCredentialLocation = ctx.GetInput(Attribute_DeviceCredentialLocation);

            if (StringHelper.Hc(deviceCredentialLocation))
            {
                //Do not save
                return;
            }

            if (StringHelper.Uk(deviceCredentialLocation))
            {
                throw new ConnectorException("Unable to save device credentials. The file already exists.");
            }

            string password = ctx.GetInput(Attribute_DeviceCredentialPassword);
            try
            {
                if (StringHelper.Hc(password))
                {
                    StringHelper.l(ctx, String.Format(DeviceSettingsFileTemplate, deviceName, devicePassword), deviceCredentialLocation);
                }
                else
                {
                    StringHelper.l(ctx, String.Format(DeviceSettingsFileTemplate, deviceName, CryptoHelper.EncryptAesEcb(password, StringHelper.He(devicePassword))), deviceCredentialLocation);
                }
            }
            catch (Exception e)
            {
                throw new ConnectorException("Failed to save the device name and password. ERROR: " + StringHelper.Hg(e));
            }
        }

        /// <summary>
        /// Gets device credentials in order of preference. It uses both input values when both
        /// pass; otherwise, with no location or Uk(location) false, it generates, saves and
        /// registers a new device. Otherwise it reads the file, decrypting the password when a
        /// devicecredentialpassword is given. The generation path cannot hit the exception in
        /// SaveDeviceNameAndPassword, since that one needs Uk(location) true.
        /// </summary>
        protected internal void LoadDeviceNameAndPassword(RSBContext ctx)
        {
            deviceName = ctx.GetInput(Attribute_DeviceName);
            devicePassword = ctx.GetInput(Attribute_DevicePassword);

            if (!(StringHelper.Hc(devicePassword) || StringHelper.Hc(deviceName)))
            {
                return;
            }

            String deviceCredentialLocation = ctx.GetInput(Attribute_DeviceCredentialLocation);

            if (StringHelper.Hc(deviceCredentialLocation) || !StringHelper.Uk(deviceCredentialLocation))
            {
                //Not load.
                GenreateDeviceCredential(ctx);
                RegisterDevice(ctx);
                return;
            }

            String password = ctx.GetInput(Attribute_DeviceCredentialPassword);
            try
            {
                String content = StringHelper.UB(deviceCredentialLocation);

                EXMLp xmlParser = new EXMLp();
                xmlParser.dq(content);
                xmlParser.z("/Data/User");

                //Get the username
                int i = xmlParser.fr();
                // The name is taken from the username attribute of /Data/User; the device password
                // is stored separately in the Pwd child.
                for (int j = 0; j < i; j++)
                {
                    if ("username".Equals(xmlParser.C(j)))
                    {
                        deviceName = xmlParser.m(j);
                        break;
                    }
                }

                xmlParser.z("/Data/User/Pwd");

                //Get the password
                if (StringHelper.Hc(password))
                {
                    this.devicePassword = xmlParser.fk();
                }
                else
                {
                    this.devicePassword = StringHelper.HN(CryptoHelper.DecryptAesEcb(password, xmlParser.fk()));
                }

                // The length check runs after decryption, so any decrypted value whose length is
                // not DevicePasswordLength is rejected; the exception is then rewrapped by the
                // catch below.
                if (this.devicePassword.Length != DevicePasswordLength)
                {
                    throw new ConnectorException("Invalid device password");
                }
            }
            catch (Exception e)
            {
                throw new ConnectorException("Load Device Name and Password failed. ERROR: " + StringHelper.Hg(e));
            }

            if (StringHelper.Hc(deviceName) || StringHelper.Hc(devicePassword))
            {
                throw new ConnectorException("Please input the DeviceName and DevicePassword or specify a DeviceLocation.");
            }
        }

        /// <summary>
        /// Stores the EncryptedData element from a token reply as securityData. When parsing fails,
        /// a non-empty reply is checked for a SOAP fault with the 2011 parser (useCRMV4 false), and
        /// the fault text is raised if found; otherwise a generic parse error is raised.
        /// </summary>
        private void ParseSecurityResponse(String postResponseString)
        {
            try
            {
                EXMLp xmlParser = new EXMLp();
                xmlParser.dq(postResponseString);
                xmlParser.z("/Envelope/Body/RequestSecurityTokenResponse/RequestedSecurityToken/EncryptedData");
                securityData = xmlParser.fa();
            }
            catch (Exception)
            {
                if (!postResponseString.Equals(""))
                {
                    String serverErrorMessage = ParseError(postResponseString, false);
                    if (!serverErrorMessage.Equals(""))
                    {
                        throw new ConnectorException(serverErrorMessage);
                    }
                }
                throw new ConnectorException("Cannot parse security response");
            }
        }

        /// <summary>
        /// Builds a string of stringLength characters drawn from validCharacters with a
        /// cryptographic generator. If the alphabet contains a space, the first and last positions
        /// draw from one fewer choice and step over it, so the result never starts or ends with a
        /// space. Example: alphabet 'ab c' (space at 2); at position 0 a draw of 2 becomes 3,
        /// giving 'c'.
        /// </summary>
        private String GenerateRandomString(String validCharacters, int stringLength)
        {
            char[] stringChars = new char[stringLength];
            char[] charArray = validCharacters.ToCharArray();
            int space = -1;

            for (int j = 0; j < charArray.Length; j++)
            {
                if ((char)0x20 == charArray[j])
                {
                    space = j;
                }
            }

            using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
            {
                for (int j = 0; j < stringLength; j++)
                {
                    int numChoices = charArray.Length;
                    if (-1 != space && (0 == j || stringLength == (j + 1)))
                    {
                        //Remove the space
                        numChoices--;
                    }

                    int choice = NextRandomIndex(rand, numChoices);
                    //Step the choice over the space
                    if (numChoices != charArray.Length && choice >= space)
                    {
                        choice++;
                    }
                    stringChars[j] = charArray[choice];
                }
            }
            return new String(stringChars);
        }

        /// <summary>
        /// Maps four random bytes to an index below maxExclusive by unsigned remainder, e.g. a
        /// value of 100 with maxExclusive 36 gives 28. A non-positive bound returns 0 without
        /// drawing.
        /// </summary>
        private static int NextRandomIndex(RandomNumberGenerator rand, int maxExclusive)
        {
            if (maxExclusive <= 0)
            {
                return 0;
            }
            byte[] buffer = new byte[4];
            rand.GetBytes(buffer);
            uint value = BitConverter.ToUInt32(buffer, 0);
            return (int)(value % (uint)maxExclusive);
        }

        /// <summary>
        /// Normalises the crmversion attribute: a value that passes Hc means CRM2011, otherwise the
        /// value is lowercased, spaces are removed and it is compared with each canonical constant
        /// lowercased. Example: 'CRM Online WLID' becomes 'crmonlinewlid' and returns
        /// CRMOnlineWLID. Unknown values raise.
        /// </summary>
        public static String GetCRMVersion(RSBItem item)
        {
            String crmVersion = item.GetAttr(Attribute_CRMVersion);
            if (StringHelper.Hc(crmVersion))
            {
                return Attribute_CRMVersion_CRM2011OnPremise;
            }
            String lowerVersion = crmVersion.ToLower().Replace(" ", "");
            if (lowerVersion.Equals(Attribute_CRMVersion_CRM2011OnPremise.ToLower()))
            {
                return Attribute_CRMVersion_CRM2011OnPremise;
            }
            else if (lowerVersion.Equals(Attribute_CRMVersion_CRM2013OnPremise.ToLower()))
            {
                return Attribute_CRMVersion_CRM2013OnPremise;
            }
            else if (lowerVersion.Equals(Attribute_CRMVersion_CRMV4.ToLower()))
            {
                return Attribute_CRMVersion_CRMV4;
            }
            else if (lowerVersion.Equals(Attribute_CRMVersion_CRMV4IFD.ToLower()))
            {
                return Attribute_CRMVersion_CRMV4IFD;
            }
            else if (lowerVersion.Equals(Attribute_CRMVersion_CRM2011Online.ToLower()))
            {
                return Attribute_CRMVersion_CRM2011Online;
            }
            else if (lowerVersion.Equals(Attribute_CRMVersion_CRM2011OnlineWLID.ToLower()))
            {
                return Attribute_CRMVersion_CRM2011OnlineWLID;
            }
            else if (lowerVersion.Equals(Attribute_CRMVersion_CRM2011OnlineOffice365.ToLower()))
            {
                return Attribute_CRMVersion_CRM2011OnlineOffice365;
            }
            else if (lowerVersion.Equals(Attribute_CRMVersion_CRM2011IFD.ToLower()))
            {
                return Attribute_CRMVersion_CRM2011IFD;
            }
            else if (lowerVersion.Equals(Attribute_CRMVersion_CRM2013IFD.ToLower()))
            {
                return Attribute_CRMVersion_CRM2013IFD;
            }
            else
            {
                throw new ConnectorException("Please set the '" + Attribute_CRMVersion + "' connection string property to one of the following values: CRM 4.0, CRM 4.0 IFD, CRM 2011, CRM 2011IFD, CRM 2013, CRM 2013IFD, CRM Online, CRM Online WLID, CRM Online Office 365.");
            }
        }

        /// <summary>
        /// Extracts a readable fault. In 4.0 mode the message is returned unchanged. Otherwise the
        /// SOAP 1.2 Fault/Reason/Text is returned with a 'Server reported error: ' prefix. Any
        /// parse failure yields an empty string, which callers treat as 'no fault found'.
        /// </summary>
        protected internal static String ParseError(String message, bool useCRMV4)
        {
            try
            {
                if (useCRMV4)
                {
                    return message;
                }
                EXMLp xmlParser = new EXMLp();
                xmlParser.dt("ResolveXPathOnSet=true");
                xmlParser.dq(message);
                xmlParser.z("/Envelope/Body/Fault/Reason/Text");
                return "Server reported error: " + xmlParser.fk();
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Reads a device-registration reply from the root entries: SUCCESS through Boolean.Parse,
        /// which raises on anything but true or false; PUID as the returned message; ERROR codes
        /// that start with 'dc', parsed after their first two characters; and ERRORSUBCODE. With
        /// errorThrow true it raises in every case, success or not, appending the subcode when
        /// present.
        /// </summary>
        private String ParseDeviceAddResponse(String responseString, bool errorThrow)
        {
            EXMLp xmlParser = new EXMLp();
            xmlParser.dq(responseString);
            xmlParser.z("/");

            bool success = false;
            String message = null;
            int errorCode = 0;
            String errorSubCode = null;

            int attributeCount = xmlParser.ff();
            if (attributeCount > 0)
            {
                for (int i = 0; i < attributeCount; i++)
                {
                    String attrName = xmlParser.I(i).ToUpper();
                    if (attrName.Equals("SUCCESS"))
                    {
                        success = Boolean.Parse(xmlParser.S(i));
                    }
                    else if (attrName.Equals("PUID"))
                    {
                        message = xmlParser.S(i);
                    }
                    else if (attrName.Equals("ERROR"))
                    {
                        errorCode = 0;
                        xmlParser.z("/DeviceAddResponse/ERROR");
                        int subAttributeCount = xmlParser.fr();
                        for (int j = 1; j <= subAttributeCount; j++)
                        {
                            if ("Code".Equals(xmlParser.C(i)))
                            {
                                String errorCodeString = xmlParser.m(i);
                                if (!StringHelper.Hc(errorCodeString) && errorCodeString.StartsWith("dc"))
                                {
                                    errorCode = Int32.Parse(TextHelper.Us(errorCodeString, 2));
                                }
                            }
                        }
                    }
                    else if (attrName.Equals("ERRORSUBCODE"))
                    {
                        errorSubCode = xmlParser.S(i);
                    }
                }
            }

            if (errorThrow)
            {
                throw new ConnectorException("Failed to register the device. ERROR Code: " + errorCode + (StringHelper.Hc(errorSubCode) ? "" : errorSubCode));
            }

            return message;
        }

        /// <summary>
        /// Both overloads pass throwError false, so a failed post is reported through ParseError
        /// rather than ParseDeviceAddResponse.
        /// </summary>
        private String PostRequest(String postUrl, String requestString)
        {
            String responseString = Post(postUrl, requestString, false, null);
            return responseString;
        }

        private String PostRequest(String postUrl, String requestString, String contentType)
        {
            String responseString = Post(postUrl, requestString, false, contentType);
            return responseString;
        }

        /// <summary>
        /// Sends one POST through the shared client with a utf-8 body and returns the reply decoded
        /// with charset. The content type defaults to application/soap+xml. On failure the error
        /// body from HX() is unwrapped by the service handler in service mode, then turned into a
        /// message. A 4.0 401 under NTLM gets a credential-specific message; a 401 under another
        /// scheme falls through to the generic exception.
        /// </summary>
        private String Post(String postUrl, String requestString, bool throwError, String contentType)
        {
            String postResponseString = "";
            try
            {
                if (useCRM2011Service)
                {
                    httpClient.Hy(false);
                }
                httpClient.Hk(requestString);
                httpClient.cH("utf-8");
                if (StringHelper.Hc(contentType))
                {
                    httpClient.cU("application/soap+xml");
                }
                else
                {
                    httpClient.cU(contentType);
                }
                postResponseString = httpClient.Uk(postUrl);
            }
            catch (Exception ex)
            {
                postResponseString = httpClient.HX();
                if (!postResponseString.Equals(""))
                {
                    if (useCRM2011Service && serviceHandler != null)
                    {
                        postResponseString = serviceHandler.Parse2011ServiceResponse(postResponseString);
                    }
                    if (throwError)
                    {
                        postResponseString = ParseDeviceAddResponse(postResponseString, true);
                    }
                    else
                    {
                        postResponseString = ParseError(postResponseString, useCRMV4);
                    }
                    if (!postResponseString.Equals(""))
                    {
                        // Here a 401 is recognised from Ho(); in 4.0 mode the parsed server
                        // message is dropped in favour of these messages or the generic one.
                        if (httpClient.Ho() == 401 && useCRMV4)
                        {
                            if (httpClient.Hy().Equals("NTLM"))
                            {
                                if (StringHelper.Hc(httpClient.HN()) && StringHelper.Hc(httpClient.Hg()))
                                {
                                    throw new ConnectorException("Your credential is not found in Credential Manager, please add a Windows Credential in Credential Manager or specify your account name and password in connection string.");
                                }
                                throw new ConnectorException("The server requested authentication, please specify correct account name and password in connection string.");
                            }
                        }
                        else
                        {
                            throw new ConnectorException(postResponseString);
                        }
                    }
                }
                throw new ConnectorException(StringHelper.Hg(ex));
            }

            postResponseString = StringHelper.HB(httpClient.HB(), this.charset);

            return postResponseString;
        }

        /// <summary>
        /// GET counterpart of Post, used for the WSDL documents. Error bodies go through
        /// ParseError, and an empty decoded reply is itself an error, so callers always receive a
        /// non-empty string.
        /// </summary>
        private String GetRequest(String toUrl)
        {
            String responseString = "";
            this.httpClient.Ue(toUrl);
            try
            {
                responseString = httpClient.HH();
            }
            catch (Exception e)
            {
                responseString = httpClient.HX();
                if (!responseString.Equals(""))
                {
                    responseString = ParseError(responseString, useCRMV4);
                    if (!responseString.Equals(""))
                    {
                        throw new ConnectorException(responseString);
                    }
                }

                throw new ConnectorException(StringHelper.Hg(e));
            }
            responseString = StringHelper.HB(httpClient.HB(), this.charset);

            if (responseString == null || "".Equals(responseString))
            {
                throw new ConnectorException("Unable to get data from " + toUrl);
            }

            return responseString;
        }

        /// <summary>
        /// Returns [created, expires] formatted with DATATIME_FORMAT; expires is built from the
        /// current Clock's Hv() value plus the constant 3000000000. Each call makes a fresh pair,
        /// so every request carries its own window.
        /// </summary>
        protected internal static String[] GetCreatedAndExpiredDateTime()
        {
            String[] result = new String[2];
            Clock currentTime = Clock.HH();
            Clock expiredTime = new Clock(currentTime.Hv() + 3000000000L);
            result[0] = currentTime.b(DATATIME_FORMAT);
            result[1] = expiredTime.b(DATATIME_FORMAT);
            return result;
        }

        /// <summary>
        /// The entity set name is lowercased before use, so the 2011 templates receive logical-name
        /// casing whatever the caller typed.
        /// </summary>
        protected internal String GetEntitySetName(RSBContext ctx)
        {
            String entitySet = ctx.GetInput(Attribute_EntitySet).ToLower();
            if (StringHelper.Hc(entitySet))
            {
                throw new ConnectorException("The entityset attribute is null or empty");
            }
            return entitySet;
        }

        /// <summary>
        /// Maps the three online host families to their AppliesTo URNs, checked in order; any other
        /// host raises, which is how loginCRMOrganization rejects non-online URLs in non-IFD mode.
        /// </summary>
        private String GetDAservicesNamespace(String sUrl)
        {
            if (sUrl.ToLower().Contains("crm.dynamics.com"))
            {
                return "urn:crmna:dynamics.com";
            }
            else if (sUrl.ToLower().Contains("crm4.dynamics.com"))
            {
                return "urn:crmemea:dynamics.com";
            }
            else if (sUrl.ToLower().Contains("crm5.dynamics.com"))
            {
                return "urn:crmapac:dynamics.com";
            }

            throw new ConnectorException("Could not get urn address by Dynamics CRM url.");
        }

        /// <summary>
        /// Returns the discovery service URL: for the three online host families, the dev or disco
        /// host of that family depending on isDev, and for any other URL the Discovery.svc path
        /// appended to it.
        /// </summary>
        private String GetDAService(String sUrl, bool isDev)
        {
            if (sUrl.ToLower().IndexOf("crm.dynamics.com") != -1)
            {
                if (isDev)
                {
                    return "https://dev.crm.dynamics.com/XRMServices/2011/Discovery.svc";
                }
                else
                {
                    return "https://disco.crm.dynamics.com/XRMServices/2011/Discovery.svc";
                }
            }
            else if (sUrl.ToLower().IndexOf("crm4.dynamics.com") != -1)
            {
                if (isDev)
                {
                    return "https://dev.crm4.dynamics.com/XRMServices/2011/Discovery.svc";
                }
                else
                {
                    return "https://disco.crm4.dynamics.com/XRMServices/2011/Discovery.svc";
                }
            }
            else if (sUrl.ToLower().IndexOf("crm5.dynamics.com") != -1)
            {
                if (isDev)
                {
                    return "https://dev.crm5.dynamics.com/XRMServices/2011/Discovery.svc";
                }
                else
                {
                    return "https://disco.crm5.dynamics.com/XRMServices/2011/Discovery.svc";
                }
            }

            return sUrl + "/XRMServices/2011/Discovery.svc";
        }

        /// <summary>
        /// Ensures a single trailing slash, then appends the 4.0 SPLA discovery path; GetTargetUrl
        /// uses this for 4.0 IFD.
        /// </summary>
        private String GetOnlineV0Discovery(String urlString)
        {
            if (!urlString.EndsWith("/"))
            {
                urlString = urlString + "/";
            }
            return urlString + "mscrmservices/2007/SPLA/CrmDiscoveryService.asmx";
        }

        /// <summary>
        /// Same joining rule with the 4.0 AD discovery path; GetTargetUrl uses this for 4.0 without
        /// IFD.
        /// </summary>
        private String GetIfdDiscovery(String urlString)
        {
            if (!urlString.EndsWith("/"))
            {
                urlString = urlString + "/";
            }
            return urlString + "mscrmservices/2007/AD/CrmDiscoveryService.asmx";
        }

        private String GetCrmUrl(RSBContext ctx, String dcUrl)
        {
            if (useCRMV4)
            {
                String urlString = "";
                String httpOrhttps = "";
                if (dcUrl.ToLower().StartsWith("http://"))
                {
                    httpOrhttps = "http://";
                    urlString = dcUrl.Substring(7);
                }
                else if (dcUrl.ToLower().StartsWith("https://"))
                {
                    httpOrhttps = "https://";
                    urlString = dcUrl.Substring(8);
                }

                if (urlString.IndexOf("/") != -1)
                {
                    return httpOrhttps + urlString.Substring(0, urlString.IndexOf("/"));
                }
                else
                {
                    return httpOrhttps + urlString;
                }
            }
            else
            {
                if (dcUrl.ToLower().IndexOf("/xrmservices/2011/organization.svc") != -1)
                {
                    //Remove "XRMServices/2011/Organization.svc";
                    dcUrl = dcUrl.Substring(0, dcUrl.Length - "/xrmservices/2011/organization.svc".Length);
                }
                else
                {
                    if (dcUrl.EndsWith("/"))
                    {
                        //Remove the ending "/";
                        dcUrl = dcUrl.Substring(0, dcUrl.Length - 1);
                    }
                    if (useCRM2011Service)
                    {
                        String organizationName = ctx.GetInput(Attribute_OrganizationName);
                        if (StringHelper.Hc(organizationName))
                        {
                            return dcUrl;
                        }

                        String lowerOrganizationName = organizationName.ToLower();
                        if (dcUrl.ToLower().EndsWith(lowerOrganizationName))
                        {
                            return dcUrl;
                        }

                        dcUrl = dcUrl + "/" + organizationName;
                    }
                }

                return dcUrl;
            }
        }

        /// <summary>
        /// 4.0 sends only the exact operation names DescribeEntity and ListEntities to the metadata
        /// service, and every other name to CrmService. Other modes always use Organization.svc.
        /// </summary>
        protected internal String GetPostOrganizationUrl(String url, String operation)
        {
            if (useCRMV4)
            {
                if (operation.Equals("DescribeEntity") || operation.Equals("ListEntities"))
                {
                    return url + "/mscrmservices/2007/MetadataService.asmx";
                }
                return url + "/mscrmservices/2007/CrmService.asmx";
            }
            return url + "/XRMServices/2011/Organization.svc";
        }

        /// <summary>
        /// Discovery URL for the organization lookups: 4.0 IFD uses the SPLA path, 4.0 without IFD
        /// the AD path, and other modes GetDAService with isDev true when the endpoint starts with
        /// the WLID prefix (a case-sensitive test here).
        /// </summary>
        private String GetTargetUrl(String url)
        {
            if (useCRMV4)
            {
                if (this.useIFD)
                {
                    return GetOnlineV0Discovery(url);
                }
                else
                {
                    return GetIfdDiscovery(url);
                }
            }
            return GetDAService(url, this.ralranorEndpoint.StartsWith(WLIDAuthenticationURLPrefix));
        }

        /// <summary>
        /// 4.0 value formatting. datetime is parsed and rewritten in DATATIME_FORMAT with Z.
        /// partylist expands ';'-separated ids and logical names into activityparty elements, and
        /// the two lists must be the same length. owner, customer and lookup add a type attribute
        /// with the logical name. Returns [name, value, extra attribute text].
        /// </summary>
        private String[] InternalPolymorphicStringFormating(String attributeName, String attributeType, String value, String attributeLogicalName)
        {
            String lowerType = attributeType.ToLower();
            String newValue = value;
            String newAttributeName = attributeName;
            String typeAttribute = "";
            if (lowerType.Equals("datetime"))
            {
                try
                {
                    //Try to transform the time format.
                    Clock time = Clock.t(newValue);
                    newValue = time.R(DATATIME_FORMAT, true) + "Z";
                }
                catch (Exception)
                {
                    throw new ConnectorException("Parse " + newValue + " to datetime failed.");
                }
            }
            else if (lowerType.Equals("partylist"))
            {
                String[] guids = TextHelper.UM(value, Attribute_EntityCollection_Separator);
                newValue = "";
                if (guids.Length != 0)
                {
                    String[] entityNames = TextHelper.UM(attributeLogicalName, Attribute_EntityCollection_Separator);
                    if (entityNames.Length == 0 || guids.Length != entityNames.Length)
                    {
                        throw new ConnectorException("Please input the same number of attributes for '" + attributeName + "_ids' and '" + attributeName + "_logicalnames'.");
                    }
                    for (int i = 0; i < guids.Length; i++)
                    {
                        newValue = newValue + "<q1:activityparty xmlns:q1=\"http://schemas.microsoft.com/crm/2007/WebServices\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:type=\"q1:activityparty\"><q1:partyid type=\"" + entityNames[i] + "\">" + guids[i] + "</q1:partyid></q1:activityparty>";
                    }
                }
            }
            else if (lowerType.Equals("owner") || lowerType.Equals("customer") || lowerType.Equals("lookup"))
            {
                if (!StringHelper.Hc(attributeLogicalName))
                {
                    typeAttribute = "type=\"" + attributeLogicalName + "\" ";
                }
            }

            String[] returnValue = { newAttributeName, newValue, typeAttribute };
            return returnValue;
        }

        /// <summary>
        /// 2011 value formatting. Returns [name, xsi type, type namespace, value XML]. Examples:
        /// integer becomes int in XMLSchema, money 12.5 becomes a Money element around
        /// &lt;d:Value&gt;12.5&lt;/d:Value&gt;, and lookup G with logical name account becomes an
        /// EntityReference with Id G and LogicalName account. Types left with an empty namespace
        /// raise at the end: calendarrules, managedproperty, state, virtual, unknown names and an
        /// empty partylist.
        /// </summary>
        private String[] InternalNumbericFormating(String attributeName, String attributeType, String value, String attributeLogicalName)
        {
            String newAttributeType = attributeType.ToLower();
            String typeNamespace = "";
            String newValue = value;
            String newAttributeName = attributeName;
            if (newAttributeType.Equals("bigint"))
            {
                newAttributeType = "long";
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (newAttributeType.Equals("boolean"))
            {
                newValue = newValue.ToLower();
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (newAttributeType.Equals("calendarrules"))
            {
                //This attribute should not be set by the query.
                typeNamespace = "";
            }
            else if (newAttributeType.Equals("datetime"))
            {
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
                newAttributeType = "dateTime";
                try
                {
                    //Try to transform the time format.
                    Clock time = Clock.t(newValue);
                    newValue = time.R(DATATIME_FORMAT, true) + "Z";
                }
                catch (Exception)
                {
                    throw new ConnectorException("Parse " + newValue + " to datetime failed.");
                }
            }
            else if (newAttributeType.Equals("decimal"))
            {
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (newAttributeType.Equals("double"))
            {
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (newAttributeType.Equals("entityname"))
            {
                //Read only. Set as string op.
                newAttributeType = "string";
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (newAttributeType.Equals("integer"))
            {
                newAttributeType = "int";
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (newAttributeType.Equals("lookup") || newAttributeType.Equals("owner") || newAttributeType.Equals("customer"))
            {
                typeNamespace = "http://schemas.microsoft.com/xrm/2011/Contracts";
                // owner and customer need id and logical name together; giving exactly one of them
                // raises, while giving neither produces nil Id and LogicalName elements.
                if ((newAttributeType.Equals("owner") || newAttributeType.Equals("customer")) && ((StringHelper.Hc(value) && !StringHelper.Hc(attributeLogicalName)) || (!StringHelper.Hc(value) && StringHelper.Hc(attributeLogicalName))))
                {
                    throw new ConnectorException("Please specify " + newAttributeName + "_LogicalName , and " + newAttributeName + "_Id  to set " + newAttributeName + ". They are both required to set a valid " + newAttributeName + ".");
                }
                if (StringHelper.Hc(value))
                {
                    newValue = "<b:Id nil=\"true\"/>";
                }
                else
                {
                    newValue = "<b:Id>" + value + "</b:Id>";
                }
                newAttributeType = "EntityReference";
                if (StringHelper.Hc(attributeLogicalName))
                {
                    newValue += "<b:LogicalName nil=\"true\"/>";
                }
                else
                {
                    newValue = newValue + "<b:LogicalName>" + attributeLogicalName + "</b:LogicalName>";
                }
            }
            else if (newAttributeType.Equals("managedproperty"))
            {
                //This attribute should not be set by the query.
                typeNamespace = "";
            }
            else if (newAttributeType.Equals("memo"))
            {
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
                newAttributeType = "string";
            }
            else if (newAttributeType.Equals("money"))
            {
                typeNamespace = "http://schemas.microsoft.com/xrm/2011/Contracts";
                newAttributeType = "Money";
                newValue = "<d:Value xmlns:d=\"http://schemas.microsoft.com/xrm/2011/Contracts\">" + newValue + "</d:Value>";
            }
            else if (newAttributeType.Equals("partylist"))
            {
                typeNamespace = "";
                if (value == null || attributeLogicalName == null)
                {
                    throw new ConnectorException("The array lengths of '" + attributeName + Attribute_Suffix_EntityCollection_ID + "' and '" + attributeName + Attribute_Suffix_EntityCollection_LogicalName + "' are not equal.");
                }
                // Example: ids 'G1;G2' with logical names 'contact;account' give two activityparty
                // entities, each holding a partyid EntityReference; differing counts or an empty
                // logical name raise.
                String[] guids = TextHelper.UM(value, Attribute_EntityCollection_Separator);
                String[] entityNames = TextHelper.UM(attributeLogicalName, Attribute_EntityCollection_Separator);
                if (guids.Length != entityNames.Length)
                {
                    throw new ConnectorException("The array lengths of '" + attributeName + Attribute_Suffix_EntityCollection_ID + "' and '" + attributeName + Attribute_Suffix_EntityCollection_LogicalName + "' are not equal.");
                }
                if (guids.Length != 0)
                {
                    typeNamespace = "http://schemas.microsoft.com/xrm/2011/Contracts";
                    newAttributeType = "EntityCollection";
                    newValue = "<d:Entities>";
                    for (int i = 0; i < guids.Length; i++)
                    {
                        newValue = newValue + "<d:Entity><d:Attributes><b:KeyValuePairOfstringanyType><c:key>" + Attribute_PartyList_KeyName + "</c:key><c:value i:type=\"d:EntityReference\">";
                        newValue = newValue + "<b:Id>" + guids[i] + "</b:Id>";
                        if (!StringHelper.Hc(entityNames[i]))
                            newValue = newValue + "<b:LogicalName>" + entityNames[i] + "</b:LogicalName>";
                        else
                            throw new ConnectorException("Please specify " + newAttributeName + "_LogicalNames , and " + newAttributeName + "_Ids  to set " + newAttributeName + ". They are both required to set a valid " + newAttributeName + ".");
                        newValue += "</c:value></b:KeyValuePairOfstringanyType></d:Attributes><d:LogicalName>activityparty</d:LogicalName></d:Entity>";
                    }
                    newValue += "</d:Entities>";
                }
            }
            else if (newAttributeType.Equals("picklist"))
            {
                typeNamespace = "http://schemas.microsoft.com/xrm/2011/Contracts";
                newAttributeType = "OptionSetValue";
                newValue = "<d:Value xmlns:d=\"http://schemas.microsoft.com/xrm/2011/Contracts\">" + newValue + "</d:Value>";
            }
            else if (newAttributeType.Equals("relationship"))
            {
                newAttributeType = "Relationship";
                newValue = "<b:PrimaryEntityRole i:nil=\"true\" />" + "<b:SchemaName>" + newValue + "</b:SchemaName>";
                typeNamespace = "http://schemas.microsoft.com/xrm/2011/Contracts";
            }
            else if (newAttributeType.Equals("state"))
            {
                //This attribute should not be set by the query.
                typeNamespace = "";
            }
            else if (newAttributeType.Equals("status"))
            {
                typeNamespace = "http://schemas.microsoft.com/xrm/2011/Contracts";
                newAttributeType = "OptionSetValue";
                newValue = "<d:Value xmlns:d=\"http://schemas.microsoft.com/xrm/2011/Contracts\">" + newValue + "</d:Value>";
            }
            else if (newAttributeType.Equals("string"))
            {
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (newAttributeType.Equals("guid") || newAttributeType.Equals("uniqueidentifier"))
            {
                typeNamespace = "http://schemas.microsoft.com/2003/10/Serialization/";
                newAttributeType = "guid";
            }
            else if (newAttributeType.Equals("virtual"))
            {
                //This attribute should not be set by the query.
                typeNamespace = "";
            }

            if (StringHelper.Hc(typeNamespace))
            {
                throw new ConnectorException("Unable to resolve the type '" + attributeType + "'.");
            }

            String[] returnValue = { newAttributeName, newAttributeType, typeNamespace, newValue };
            return returnValue;
        }

        /// <summary>
        /// Returns the text after the first ':', e.g. 'newid:r1' gives 'r1'; text without ':' is
        /// returned unchanged.
        /// </summary>
        protected internal String RemovePrefix(String attr)
        {
            if (attr.IndexOf(":") != -1)
            {
                return attr.Substring(attr.IndexOf(":") + 1);
            }
            return attr;
        }

        /// <summary>
        /// Cuts at the first occurrence of the suffix, not only at the end, e.g. 'parent_id_id'
        /// with '_id' gives 'parent'; a name without the suffix is returned unchanged.
        /// </summary>
        protected internal String RemoveSuffix(String attributeName, String suffix)
        {
            if (attributeName.IndexOf(suffix) != -1)
            {
                return attributeName.Substring(0, attributeName.IndexOf(suffix));
            }
            return attributeName;
        }

        /// <summary>
        /// The template getters below each return the 4.0 form when useCRMV4 is set and the 2011
        /// form otherwise, so they follow the mode chosen in SetupCommon.
        /// </summary>
        private String GetOnlineV5RetrieveAllEntityTemplate()
        {
            if (useCRMV4)
            {
                return CRM4WCF_RetrieveAllEntitiesRequestTemplate;
            }
            return CRM2011_RetrieveAllEntitiesRequestTemplate;
        }

        private String GetRetrieveEntityTemplate(String entityName)
        {
            if (useCRMV4)
            {
                return String.Format(CRM4WCF_RetrieveEntitiesRequestTemplate, entityName);
            }
            return String.Format(CRM2011_RetrieveEntitiesRequestTemplate, entityName);
        }

        private String GetOnlineV0RetrieveOrganizationTemplate()
        {
            if (useCRMV4)
            {
                return String.Format(CRM4WCF_RetrieveOrganizationRequestTemplate, this.organizationId);
            }
            throw new ConnectorException("This request is only supported in the CRM 4.0 web service");
        }

        private String GetOnlineRetrieveMultipleTemplate(String entityName, String orderString, String selectString, String pagingInfoString, String query)
        {
            if (useCRMV4)
            {
                return String.Format(CRM4WCF_CreateRetrieveMultipleRequestTemplate, new Object[] { entityName, orderString, selectString, pagingInfoString, query == null ? "" : query });
            }
            return String.Format(OnlineWCF_CreateRetrieveMultipleRequestTemplate, new Object[] { entityName, orderString, selectString, pagingInfoString, query == null ? "" : query });
        }

        private String GetOnlineCreateOrderExpressRequestTemplate(String attributeName, String orderType)
        {
            if (useCRMV4)
            {
                return String.Format(CRM4WCF_CreateOrderExpressRequestTemplate, new Object[] { attributeName, orderType });
            }
            return String.Format(OnlineWCF_CreateOrderExpressRequestTemplate, new Object[] { attributeName, orderType });
        }

        private String GetOnlineCreatePagingInfoTemplate(String pageCount, String pageNumber, String cookieString)
        {
            if (useCRMV4)
            {
                return String.Format(CRM4WCF_CreatePagingInfoRequestTemplate, new Object[] { pageCount, pageNumber, cookieString });
            }
            return String.Format(OnlineWCF_CreatePagingInfoRequestTemplate, new Object[] { pageCount, pageNumber, cookieString });
        }

        /// <summary>
        /// In 4.0 mode the flag chooses between two different elements; in 2011 mode one ColumnSet
        /// element carries the flag as text along with the column list.
        /// </summary>
        private String GetOnlineCreateAllColumnsInfoTemplate(Boolean isTrue, String attributes)
        {
            if (useCRMV4)
            {
                return isTrue ? CRM4WCF_CreateAllColumnsInfoRequestTemplate : String.Format(CRM4WCF_CreateColumnSetInfoRequestTemplate, new Object[] { attributes });
            }
            return String.Format(OnlineWCF_CreateColumnSetRequestTemplate, new Object[] { isTrue ? "true" : "false", attributes });
        }

        private String GetOnlineFetchTemplate(String selector)
        {
            if (useCRMV4)
            {
                return String.Format(CRM4WCF_CreateFetchRequestTemplate, new Object[] { selector });
            }
            return String.Format(OnlineWCF_CreateFetchRequestTemplate, new Object[] { selector });
        }

        private String GetOnlineCreateAttributeInfoTemplate(String attribute)
        {
            if (useCRMV4)
            {
                return String.Format(CRM4WCF_CreateAttributeInfoRequestTemplate, new Object[] { attribute });
            }
            return String.Format(OnlineWCF_CreateAttributeInfoRequestTemplate, new Object[] { attribute });
        }

        private String GetOnlineCreateEntityCreateRequestTemplate(String entityName, String attributes, String Id)
        {
            if (useCRMV4)
            {
                return String.Format(CRM2011_CreateEntityRequestTemplate, new Object[] { entityName, attributes });
            }
            return String.Format(OnlineWCF_CreateEntitySoapRequestTemplate, new Object[] { entityName, attributes, Id });
        }

        /**
         Create single item by CrmExecute2011.
        */
        private String GetOnline2011CreateEntityCreateExcuteTemplate(String entityName, String attributes, String Id)
        {
            // Returns an empty item in 4.0 mode; otherwise one CreateRequest entry for an
            // ExecuteMultiple batch.
            if (useCRMV4)
            {
                return "";
            }
            return String.Format(OnlineWCF_CreateEntityCreateRequestTemplate, new Object[] { entityName, attributes, Id, "CreateRequest", "Create" });
        }

        /**
          Update single item by CrmExecute2011.
      */
        private String GetOnline2011CreateEntityUpdateExcuteTemplate(String entityName, String attributes, String Id)
        {
            // Returns an empty item in 4.0 mode; otherwise one UpdateRequest entry with the given
            // id.
            if (useCRMV4)
            {
                return "";
            }
            return String.Format(OnlineWCF_CreateEntityCreateRequestTemplate, new Object[] { entityName, attributes, Id, "UpdateRequest", "Update" });
        }

        private String GetOnlineCreateExecuteMultipleRequestTemplate(String requestAttribute)
        {
            if (useCRMV4)
            {
                return "";
            }
            return String.Format(OnlineWCF_CreateExecuteMultipleRequestTemplate, requestAttribute);
        }

        private String GetOnlineV0MemberListRequestTemplate(String action, String listId, String entityId)
        {
            if (useCRMV4)
            {
                if (action.Equals("add"))
                    return String.Format(CRM4WCF_AddMemberListRequestTemplate, new object[] { listId, entityId });
                return String.Format(CRM4WCF_RemoveMemberListRequestTemplate, new object[] { listId, entityId });
            }

            if (action.Equals("add"))
                return String.Format(OnlineWCF_CreateAddMemberListRequestTemplate, new object[] { listId, entityId });
            return String.Format(OnlineWCF_CreateRemoveMemberListRequestTemplate, new object[] { listId, entityId });
        }

        private String GetOnlineCampaignItemRequestTemplate(String action, String campaignId, String entityId, String entityName)
        {
            if (useCRMV4)
            {
                if (action.Equals("add"))
                    return String.Format(CRM4WCF_AddItemCampaignRequestTemplate, new object[] { campaignId, entityId, entityName });
                return String.Format(CRM4WCF_RemoveItemCampaignRequestTemplate, new object[] { campaignId, entityId });
            }

            if (action.Equals("add"))
                return String.Format(OnlineWCF_CreateAddItemCampaignRequestTemplate, new object[] { campaignId, entityId, entityName });
            return String.Format(OnlineWCF_CreateRemoveItemCampaignRequestTemplate, new object[] { campaignId, entityId });
        }

        /// <summary>
        /// Formats one attribute for the current mode. Non-empty value and logical name are passed
        /// through HJ first, and the type formatter always runs, so an unknown or incomplete type
        /// raises even when the value is empty. An empty value produces the nil form: xsi:nil in
        /// 4.0, i:nil in 2011.
        /// </summary>
        private String FormatAttribute(String attributeName, String attributeType, String attributeValue, String attributeLogicalName)
        {
            String value = attributeValue;
            String logicalName = attributeLogicalName;
            if (!StringHelper.Hc(attributeValue))
            {
                value = StringHelper.HJ(attributeValue);
            }
            if (!StringHelper.Hc(attributeLogicalName))
            {
                logicalName = StringHelper.HJ(attributeLogicalName);
            }

            String[] formatted;
            if (useCRMV4)
            {
                formatted = InternalPolymorphicStringFormating(attributeName, attributeType, value, logicalName);
                if (StringHelper.Hc(value))
                {
                    return String.Format(CRM4WCFParameterValue_Template, formatted[0], "", "xsi:nil=\"true\"");
                }
                return String.Format(CRM4WCFParameterValue_Template, formatted[0], formatted[1], formatted[2]);
            }

            formatted = InternalNumbericFormating(attributeName, attributeType, value, logicalName);
            if (StringHelper.Hc(value))
            {
                return String.Format(Online2011Parameter_Template, formatted[0], Online2011ParameterValue_NULLValue);
            }
            return String.Format(Online2011Parameter_Template, formatted[0], String.Format(Online2011ParameterValue_Template, formatted[1], formatted[2], formatted[3]));
        }

        /// <summary>
        /// 4.0 updates need the primarykey input, lowercased, as the element that carries the id;
        /// 2011 puts the id in b:Id.
        /// </summary>
        private String Get2011CreateEntityUpdateRequestTemplate(RSBContext ctx, String entityName, String attributes, String Id)
        {
            if (useCRMV4)
            {
                String primaryKey = ctx.GetInput(Attribute_AttributePrimaryKey);
                if (StringHelper.Hc(primaryKey))
                {
                    throw new ConnectorException("The primary key of table should be set in MSCRM v4.0");
                }
                return String.Format(CRM4WCF_CreateEntityUpdateRequestTemplate, new Object[] { entityName, attributes, primaryKey.ToLower(), Id });
            }
            return String.Format(OnlineWCF_CreateEntityUpdateRequestTemplate, new Object[] { entityName, attributes, Id });
        }

        private String GetOnline2011EntityDeleteTemplate(String entityName, String Id)
        {
            if (useCRMV4)
            {
                return String.Format(CRM4WCF_CreateEntityDeleteRequestTemplate, new object[] { entityName, Id });
            }

            return String.Format(OnlineWCF_DeleteEntitySoapRequestTemplate, new object[] { entityName, Id });
        }

        private String GetRetrieveTemplate(String entityName, String Id)
        {
            if (useCRMV4)
            {
                return String.Format(CRM4WCF_RetrieveTemplate, entityName, Id);
            }
            return String.Format(CRM2011_RetrieveTemplate, entityName, Id);
        }

        /// <summary>
        /// Chooses the state-change body. 4.0 recognises the request names LostOpportunity,
        /// WinOpportunity, CloseIncident and CloseQuote and otherwise uses the generic set-state
        /// body. 2011 maps opportunity state 1 to WinOpportunity and 2 to LoseOpportunity, incident
        /// state 1 to CloseIncident and quote state 3 to CloseQuote; everything else becomes a
        /// plain SetState. Entity and state strings are compared case-sensitively.
        /// </summary>
        private String GetOnlineV0SetStateTemplate(String requestName, String entityName, String Id, String stateCode, String statusCode, String subject)
        {
            if (useCRMV4)
            {
                if (entityName.Equals("LostOpportunity"))
                {
                    return String.Format(OnlineWCF_CreateSetStateTemplate, new Object[] { "LoseOpportunityRequest", Id, statusCode });
                }
                else if (entityName.Equals("WinOpportunity"))
                {
                    return String.Format(OnlineWCF_CreateSetStateTemplate, new Object[] { "WinOpportunityRequest", Id, statusCode });
                }
                else if (entityName.Equals("CloseIncident"))
                {
                    return String.Format(OnlineWCF_CreateCloseIncidentTemplate, new Object[] { Id, statusCode });
                }
                else if (entityName.Equals("CloseQuote"))
                {
                    return String.Format(OnlineWCF_CreateCloseQuoteTemplate, new Object[] { Id, statusCode });
                }
                return String.Format(templateSetState, new Object[] { requestName, entityName, Id, stateCode, statusCode });
            }
            if (entityName.Equals("opportunity"))
            {
                if (stateCode.Equals("1"))
                {
                    return String.Format(OnlineWCF_CreateSetStateTemplate2011Lost, new Object[] { Id, subject, statusCode, "WinOpportunity" });
                }
                else if (stateCode.Equals("2"))
                {
                    return String.Format(OnlineWCF_CreateSetStateTemplate2011Lost, new Object[] { Id, subject, statusCode, "LoseOpportunity" });
                }
            }
            else if (entityName.Equals("incident"))
            {
                if (stateCode.Equals("1"))
                {
                    return String.Format(OnlineWCF_CreateSetStateTemplate2011CloseIncident, new Object[] { Id, subject, statusCode });
                }
            }
            else if (entityName.Equals("quote"))
            {
                if (stateCode.Equals("3"))
                {
                    return String.Format(OnlineWCF_CreateSetStateTemplate2011CloseQuote, new Object[] { Id, subject, statusCode });
                }
            }

            return String.Format(OnlineWCF_CreateSetStateTemplate2011, new Object[] { entityName, Id, stateCode, statusCode });
        }

        /// <summary>
        /// Normalises the assignee type, which must be user or team in any case. 4.0 expects User
        /// or Team and a TargetOwned target type; 2011 expects systemuser or team and a lowercased
        /// entity name.
        /// </summary>
        private String Get2011EntityAssignRequestTemplate(String entityname, String Id, String assigneeType, String assigneeID)
        {
            String assigneeTypeLower;
            if (useCRMV4)
            {
                assigneeTypeLower = assigneeType.ToLower();
                if (assigneeTypeLower.Equals("user"))
                {
                    assigneeType = "User";
                }
                else if (assigneeTypeLower.Equals("team"))
                {
                    assigneeType = "Team";
                }
                else
                {
                    throw new ConnectorException("Please input assignee type with User or Team.");
                }
                return String.Format(CRM4WCF_RetrieveAssignRequestTemplate, new Object[] { GetRequestTargetOwned(entityname), Id, assigneeType, assigneeID });
            }
            else
            {
                assigneeTypeLower = assigneeType.ToLower();
                if (assigneeTypeLower.Equals("user"))
                {
                    assigneeType = "systemuser";
                }
                else if (assigneeTypeLower.Equals("team"))
                {
                    assigneeType = "team";
                }
                else
                {
                    throw new ConnectorException("Please input assignee type with User or Team.");
                }
                return String.Format(Online_WCF_RetrieveAssignRequestTemplate, new Object[] { entityname.ToLower(), Id, assigneeType, assigneeID });
            }
        }

        /// <summary>
        /// Case-insensitive map from entity name to the 4.0 TargetOwned target type used in Assign;
        /// names not listed raise.
        /// </summary>
        private String GetRequestTargetOwned(String entityname)
        {
            String loweEntityName = entityname.ToLower();
            if (loweEntityName.Equals("campaignresponse"))
            {
                return "TargetOwnedCampaignResponse";
            }
            else if (loweEntityName.Equals("email"))
            {
                return "TargetOwnedEmail";
            }
            else if (loweEntityName.Equals("serviceappointment"))
            {
                return "TargetOwnedServiceAppointment";
            }
            else if (loweEntityName.Equals("account"))
            {
                return "TargetOwnedAccount";
            }
            else if (loweEntityName.Equals("incident"))
            {
                return "TargetOwnedIncident";
            }
            else if (loweEntityName.Equals("salesorder"))
            {
                return "TargetOwnedSalesOrder";
            }
            else if (loweEntityName.Equals("importmap"))
            {
                return "TargetOwnedImportMap";
            }
            else if (loweEntityName.Equals("phonecall"))
            {
                return "TargetOwnedPhoneCall";
            }
            else if (loweEntityName.Equals("asyncoperation"))
            {
                return "TargetOwnedAsyncOperation";
            }
            else if (loweEntityName.Equals("import"))
            {
                return "TargetOwnedImport";
            }
            else if (loweEntityName.Equals("lead"))
            {
                return "TargetOwnedLead";
            }
            else if (loweEntityName.Equals("campaignactivity"))
            {
                return "TargetOwnedCampaignActivity";
            }
            else if (loweEntityName.Equals("opportunity"))
            {
                return "TargetOwnedOpportunity";
            }
            else if (loweEntityName.Equals("opportunityclose"))
            {
                return "TargetOwnedOpportunityClose";
            }
            else if (loweEntityName.Equals("list"))
            {
                return "TargetOwnedList";
            }
            else if (loweEntityName.Equals("appointment"))
            {
                return "TargetOwnedAppointment";
            }
            else if (loweEntityName.Equals("fax"))
            {
                return "TargetOwnedFax";
            }
            else if (loweEntityName.Equals("customeropportunityrole"))
            {
                return "TargetOwnedCustomerOpportunityRole";
            }
            else if (loweEntityName.Equals("importfile"))
            {
                return "TargetOwnedImportFile";
            }
            else if (loweEntityName.Equals("bulkoperation"))
            {
                return "TargetOwnedBulkOperation";
            }
            else if (loweEntityName.Equals("quote"))
            {
                return "TargetOwnedQuote";
            }
            else if (loweEntityName.Equals("quoteclose"))
            {
                return "TargetOwnedQuoteClose";
            }
            else if (loweEntityName.Equals("contact"))
            {
                return "TargetOwnedContact";
            }
            else if (loweEntityName.Equals("letter"))
            {
                return "TargetOwnedLetter";
            }
            else if (loweEntityName.Equals("customerrelationship"))
            {
                return "TargetOwnedCustomerRelationship";
            }
            else if (loweEntityName.Equals("mailmergetemplate"))
            {
                return "TargetOwnedMailMergeTemplate";
            }
            else if (loweEntityName.Equals("bulkdeleteoperation"))
            {
                return "TargetOwnedBulkDeleteOperation";
            }
            else if (loweEntityName.Equals("dynamic"))
            {
                return "TargetOwnedDynamic";
            }
            else if (loweEntityName.Equals("task"))
            {
                return "TargetOwnedTask";
            }
            else if (loweEntityName.Equals("report"))
            {
                return "TargetOwnedCampaignResponse";
            }
            else if (loweEntityName.Equals("annotation"))
            {
                return "TargetOwnedAnnotation";
            }
            else if (loweEntityName.Equals("userquery"))
            {
                return "TargetOwnedUserQuery";
            }
            else if (loweEntityName.Equals("invoice"))
            {
                return "TargetOwnedInvoice";
            }
            else if (loweEntityName.Equals("incidentresolution"))
            {
                return "TargetOwnedIncidentResolution";
            }
            else if (loweEntityName.Equals("workflow"))
            {
                return "TargetOwnedWorkflow";
            }
            else if (loweEntityName.Equals("campaign"))
            {
                return "TargetOwnedCampaign";
            }
            else if (loweEntityName.Equals("template"))
            {
                return "TargetOwnedTemplate";
            }
            else if (loweEntityName.Equals("duplicaterule"))
            {
                return "TargetOwnedDuplicateRule";
            }
            else if (loweEntityName.Equals("orderclose"))
            {
                return "TargetOwnedOrderClose";
            }
            else
            {
                throw new ConnectorException("Cannot find the entity set named \"" + entityname + "\"'s TargetOwned type.");
            }
        }

        /// <summary>
        /// Builds the 2011 Parameters block from paramname, paramtype, paramvalue and the optional
        /// paramlogicalname, all read by position. The wrapper is written only when at least one
        /// paramname exists. rawxml values are inserted after the key as they are. Other types go
        /// through InternalNumbericFormating, whose namespace part is not written here: the type is
        /// always prefixed with b.
        /// </summary>
        protected internal String GetParametersCRMV2011(RSBContext ctx, String whitespace, String tagname)
        {
            String requestAttributes = "";
            if (ctx.GetInputCount("paramname") > 0)
            {
                requestAttributes += whitespace + "<b:" + tagname + " xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\r\n";
            }

            for (int i = 0; i < ctx.GetInputCount("paramname"); i++)
            {
                String propertyname = ctx.GetInput("paramname", i);
                String propertytype = ctx.GetInput("paramtype", i);
                String propertyvalue = ctx.GetInput("paramvalue", i);
                String logicalname = "";
                // paramlogicalname may be shorter than paramname; positions beyond its count get
                // an empty logical name.
                if (ctx.GetInputCount("paramlogicalname") > i)
                {
                    logicalname = ctx.GetInput("paramlogicalname", i);
                }

                if (!propertytype.ToLower().Equals("rawxml"))
                {
                    String[] attributeValues = InternalNumbericFormating(propertyname, propertytype, propertyvalue, logicalname);
                    whitespace = whitespace + "  ";
                    requestAttributes += whitespace + "<b:KeyValuePairOfstringanyType>\r\n";
                    whitespace = whitespace + "  ";
                    requestAttributes += whitespace + "<c:key>" + StringHelper.HJ(attributeValues[0]) + "</c:key>\r\n";
                    requestAttributes += whitespace + "<c:value i:type=\"b:" + StringHelper.HJ(attributeValues[1]) + "\">\r\n";
                    whitespace = whitespace + "  ";
                    requestAttributes += whitespace + attributeValues[3] + "\r\n";
                    whitespace = whitespace.Substring(0, whitespace.Length - 2);
                    requestAttributes += whitespace + "</c:value>\r\n";
                    whitespace = whitespace.Substring(0, whitespace.Length - 2);
                    requestAttributes += whitespace + "</b:KeyValuePairOfstringanyType>\r\n";
                    whitespace = whitespace.Substring(0, whitespace.Length - 2);
                }
                else
                {
                    whitespace = whitespace + "  ";
                    requestAttributes += whitespace + "<b:KeyValuePairOfstringanyType>\r\n";
                    whitespace = whitespace + "  ";
                    requestAttributes += whitespace + "<c:key>" + StringHelper.HJ(propertyname) + "</c:key>\r\n";
                    requestAttributes += propertyvalue;
                    whitespace = whitespace.Substring(0, whitespace.Length - 2);
                    requestAttributes += whitespace + "</b:KeyValuePairOfstringanyType>\r\n";
                }
            }

            if (ctx.GetInputCount("paramname") > 0)
            {
                requestAttributes += whitespace.Substring(0, whitespace.Length - 2) + "</b:" + tagname + ">\r\n";
            }

            return requestAttributes;
        }

        /// <summary>
        /// Builds 4.0 parameter elements named web:&lt;paramname&gt;, with a type attribute when a
        /// logical name is given. Non-rawxml values are passed through HJ. rawxml values are
        /// inserted as they are, with a line break added before a value that starts with a space
        /// and after one that does not end with a newline.
        /// </summary>
        protected internal String GetParametersCRMV4(RSBContext ctx, String whitespace)
        {
            String requestAttributes = "";

            for (int i = 0; i < ctx.GetInputCount("paramname"); i++)
            {
                String propertyname = ctx.GetInput("paramname", i);
                String propertytype = ctx.GetInput("paramtype", i);
                String propertyvalue = ctx.GetInput("paramvalue", i);
                String logicalname = "";

                if (ctx.GetInputCount("paramlogicalname") > 0)
                {
                    logicalname = ctx.GetInput("paramlogicalname", i);
                }

                if (!StringHelper.Hc(logicalname))
                {
                    requestAttributes += whitespace + "  <web:" + StringHelper.HJ(propertyname) + " type=\"" + StringHelper.HJ(logicalname) + "\">";
                }
                else
                {
                    requestAttributes += whitespace + "  <web:" + StringHelper.HJ(propertyname) + ">";
                }

                if (!propertytype.ToLower().Equals("rawxml"))
                {
                    propertyvalue = StringHelper.HJ(propertyvalue);
                    requestAttributes += propertyvalue + "</web:" + StringHelper.HJ(propertyname) + ">\r\n";
                }
                else
                {
                    if (propertyvalue.StartsWith(" "))
                    {
                        propertyvalue = "\r\n" + propertyvalue;
                    }

                    if (!propertyvalue.EndsWith("\n"))
                    {
                        propertyvalue = propertyvalue + "\r\n";
                    }

                    requestAttributes += propertyvalue + whitespace + "  </web:" + StringHelper.HJ(propertyname) + ">\r\n";
                }
            }
            return requestAttributes;
        }

        /// <summary>
        /// Runs a fetch query with paging added. Every '&lt;fetch ' gets paging-cookie, page and
        /// count attributes, e.g. "&lt;fetch mapping='logical'&gt;" with page 2, count 50 and
        /// cookie C becomes '&lt;fetch paging-cookie="C" page="2" count="50" mapping=...'. A bare
        /// '&lt;fetch&gt;' is not matched. CRLF pairs are removed and the result is passed through
        /// HJ before wrapping. 4.0 uses the Fetch action; 2011 uses RetrieveMultiple.
        /// </summary>
        protected internal void ExecuteFetch(RSBContext ctx, String pageCount, String pageNumber, String cookieString)
        {
            String fetchXML = ctx.GetInput(Attribute_FetchXML);

            if (StringHelper.Hc(fetchXML))
            {
                throw new ConnectorException("The fetchXML is null or empty.");
            }

            //Concat the paing-cookie
            fetchXML = fetchXML.Replace("<fetch ", "<fetch paging-cookie=\"" + cookieString + "\" page=\"" + pageNumber + "\" count=\"" + pageCount + "\" ");
            fetchXML = fetchXML.Replace("\r\n", "");

            fetchXML = StringHelper.HJ(fetchXML);

            String request = GetOnlineFetchTemplate(fetchXML);
            String postUrl = GetPostOrganizationUrl(crmUrl, "Fetch");

            if (useCRMV4)
            {
                SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "Fetch", postUrl, false) + request));
            }
            else
            {
                if (useCRM2011Service)
                {
                    SetMessageContent(Execute2011Services(ctx, postUrl, GetAttributeSchemaName("RetrieveMultiple", false), request));
                }
                else
                {
                    SetMessageContent(PostRequest(postUrl, GetSoapHeader(ctx, "RetrieveMultiple", postUrl, false) + request));
                }
            }
        }

        /// <summary>
        /// Appends a log entry when logfile is set and verbosity is at least 3: the version, a
        /// timestamp, the verbosity, a [Request] or [Response] tag and the text.
        /// Execute2011Services calls it with bodies before wrapping and after unwrapping, hence the
        /// 'Decrypted Message' label.
        /// </summary>
        private void DebugWriter(RSBContext ctx, String text, bool request)
        {
            if (!StringHelper.Hc(this.logfile))
            {
                if (this.verbosity >= 3)
                {
                    String timeStamp = StringHelper.Hk(StringHelper.t(), StringHelper.v);
                    String log = GetCRMVersion(ctx.GetInputItem()) + " Decrypted Message";
                    log = log + "\r\n" + timeStamp + " " + this.verbosity + (request ? " [Request]" : " [Response]") + "\r\n" + text + "\r\n";
                    log += "\r\n";
                    StringHelper.l(ctx, log, logfile);
                }
            }
        }

        /// <summary>
        /// Hook for subclasses, called on each start tag with the path that already includes the
        /// new element.
        /// </summary>
        protected internal virtual void GetElementStart(String xpath, String elementName)
        {
        }

        /// <summary>
        /// Hook for subclasses, called on each end tag with the path still including the element
        /// and all text gathered since the previous end tag.
        /// </summary>
        protected internal virtual void GetElementEnd(String xpath, String elementName, String elementValue)
        {
        }

        /// <summary>
        /// Text can arrive in several chunks per element, so each chunk is decoded with charset,
        /// passed through Hl and appended; currentValue is cleared only in FireEndElement.
        /// </summary>
        public void FireCharacters(byte[] text)
        {
            try
            {
                currentValue.Append(StringHelper.Hl(StringHelper.HB(text, this.charset)));
            }
            catch (Exception ex)
            {
                if (StringHelper.Hc(this.errorMessage))
                    this.errorMessage = "Parse XML failed. ERROR: " + StringHelper.Hg(ex);
            }
        }

        /// <summary>
        /// The remaining parser events carry nothing this class tracks and are left empty.
        /// </summary>
        public void FireComment(string s)
        {
        }

        /// <summary>
        /// Reports the element to GetElementEnd, then pops '/element' off xpath. Example: path
        /// '/Envelope/Body' ending Body checks the last five characters '/Body' and cuts the path
        /// to '/Envelope'. A mismatch leaves the path as it was and records the first error.
        /// currentValue is cleared after every end tag, even after an error.
        /// </summary>
        public void FireEndElement(string np, string element, string qName, bool isEmpty)
        {
            try
            {
                elementName = element;
                GetElementEnd(xpath.ToString(), elementName, currentValue.ToString());
                String lastGranChild = xpath.ToString().Substring(xpath.Length - elementName.Length - 1);
                if (lastGranChild.Equals("/" + element))
                {
                    xpath.Length -= elementName.Length + 1;
                }
                else if (StringHelper.Hc(this.errorMessage))
                {
                    this.errorMessage = "Parse XML failed when processing xpath.";
                }
            }
            catch (Exception ex)
            {
                if (StringHelper.Hc(this.errorMessage))
                    this.errorMessage = "Parse XML failed. ERROR: " + StringHelper.Hg(ex);
            }
            currentValue.Length = 0;
        }

        public void FireEndPrefixMapping(string s)
        {
        }

        public void FireError(int i, string s)
        {
        }

        public void FireEvalEntity(string s, string[] strings)
        {
        }

        public void FireIgnorableWhitespace(string s)
        {
        }

        public void FireMeta(string s)
        {
        }

        public void FirePI(string s)
        {
        }

        public void FireSpecialSection(string s, string s1)
        {
        }

        /// <summary>
        /// Pushes '/element' onto xpath before calling GetElementStart, so the hook sees the full
        /// path of the new element; errors are recorded only when errorMessage is still unset.
        /// </summary>
        public void FireStartElement(string np, string element, string qName, bool isEmpty)
        {
            try
            {
                xpath.Append("/" + element);
                elementName = element;
                GetElementStart(xpath.ToString(), elementName);
            }
            catch (Exception ex)
            {
                if (StringHelper.Hc(this.errorMessage))
                    this.errorMessage = "Parse XML failed. ERROR: " + StringHelper.Hg(ex);
            }
        }

        public void FireStartPrefixMapping(string s, string s1)
        {
        }
    }
}
