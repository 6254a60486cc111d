/*
 * Sends forecast data to be stored as one DSForecasting.
 */
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Reporting.Types;

namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class StoreForecastDataRequest : jaltaRen.EnterpriseServices.Messages.Request
	{
		private DSForecasting m_DSForecasting;

		public StoreForecastDataRequest()
		{
		}
		/// <summary>
		/// The property shares its name with its type, so the XML element is named DSForecasting.
		/// It is null unless set.
		/// </summary>
		public DSForecasting DSForecasting
		{
			get {return m_DSForecasting;}
			set {m_DSForecasting = value;}
		}
	}
}
