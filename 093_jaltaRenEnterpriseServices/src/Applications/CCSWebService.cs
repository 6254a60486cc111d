/*
 * Exposes GetScheduleData as a SOAP web method under the WSE policy named pfSecurity. Each request
 * is passed to a server-side CCSService created with this object, and that service's response is
 * returned unchanged.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3;
using System.Xml.Serialization;
//# User added imports start
//# User added imports end

namespace jaltaRen.Configuration.EnterpriseServices.Applications
{
	[Microsoft.Web.Services3.Policy("pfSecurity")]
	[WebService(Namespace = "http://www.jaltaren.com/es/2005/07/applications/")]
	[WebServiceBinding(Name = "CCSService", Namespace = "http://www.jaltaren.com/es/2005/07/applications/")]
	public class CCSWebService : WebService
	{
		private CCSService m_svc;

		public CCSWebService()
		{
			m_svc = new CCSService();
		}

		/// <summary>
		/// With the Bare parameter style, the GetScheduleDataRequest element is the whole SOAP
		/// body. The reply is written as a GetScheduleDataResponse element in the management
		/// messages namespace, not the applications one, so clients must read that namespace.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetScheduleDataResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
		public Messages.GetScheduleDataResponse GetScheduleData(
							[System.Xml.Serialization.XmlElementAttribute("GetScheduleDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/applications/messages/")]
							Messages.GetScheduleDataRequest request
							)
		{
			return m_svc.GetScheduleData(request);
		}
	}
}
