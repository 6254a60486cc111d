/*
 * Exposes a multimedia service over ASMX/SOAP by forwarding each call to a service object built by
 * the client-side service factory. GetClientHistory is a document-style web method with bare
 * parameters, so the request and response XML element names and namespace are set explicitly.
 * FireWallboardNetworkCommand has no WebMethod attribute, so ASMX does not publish it, but direct
 * callers can still use it.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;

namespace jaltaRen.EnterpriseServices.Configuration
{
	#region WEB SERVICE
	[WebServiceBinding( Name = "MultiMediaService", Namespace = Constants.WebServicesNamespace )]
    [WebService(Namespace = Constants.WebServicesNamespace)]
    [Policy(Constants.SecurityPolicyName)]
	public class MultiMediaWebService : WebService, IMultiMediaService
	{
		private jaltaRen.EnterpriseServices.Client.Configuration.MultiMediaService m_svc;

		public MultiMediaWebService()
		{
			// ASMX creates a new web service instance for each request, so this factory call also
			// runs once per request.
			m_svc = jaltaRen.EnterpriseServices.Client.ServiceFactory.Configuration.CreateMultiMediaService();
		}

		[WebMethod, SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("GetClientHistoryResponse", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)]
		public Messages.GetClientHistoryResponse GetClientHistory( [XmlElement("GetClientHistoryRequest", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)] Messages.GetClientHistoryRequest request )
		{
			return m_svc.GetClientHistory( request );
		}

		/// <summary>
		/// Passes the event arguments to the wrapped service unchanged and returns nothing to the
		/// caller.
		/// </summary>
		public void FireWallboardNetworkCommand(Types.WallboardNetworkCommandEventArgs e)
		{
			m_svc.FireWallboardNetworkCommand(e);
		}
	}
	#endregion
}
