using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace BrowserConnector.SFDCServiceReference
{
    /// <summary>
    /// The connector's web reference to the Salesforce SOAP API (written from its callers: the
    /// listener checks a session id with getServerTimestamp, with the session and call-option
    /// headers). Url is set to the org's API address from the page's origin.
    /// </summary>
    [WebServiceBinding(Name = "SoapBinding", Namespace = "urn:partner.soap.sforce.com")]
    public class MelvefenService : SoapHttpClientProtocol
    {
        public SessionHeader SessionHeaderValue;

        public CallOptions CallOptionsValue;

        [SoapHeader("SessionHeaderValue")]
        [SoapHeader("CallOptionsValue")]
        [SoapDocumentMethod("", RequestNamespace = "urn:partner.soap.sforce.com", ResponseNamespace = "urn:partner.soap.sforce.com", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public GetServerTimestampResult getServerTimestamp()
        {
            object[] results = Invoke("getServerTimestamp", new object[0]);
            return (GetServerTimestampResult)results[0];
        }
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    [XmlRoot(Namespace = "urn:partner.soap.sforce.com", IsNullable = false)]
    public class SessionHeader : SoapHeader
    {
        public string sessionId;
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    [XmlRoot(Namespace = "urn:partner.soap.sforce.com", IsNullable = false)]
    public class CallOptions : SoapHeader
    {
        public string client;
    }

    [XmlType(Namespace = "urn:partner.soap.sforce.com")]
    public class GetServerTimestampResult
    {
        public System.DateTime timestamp;
    }

    /// <summary>
    /// The API's fault codes that the connector acts on.
    /// </summary>
    [XmlType(Namespace = "urn:fault.partner.soap.sforce.com")]
    public enum StatusCode
    {
        INVALID_SESSION_ID,
    }
}
