/*
 * Carries the inputs for fetching one report's property bag: the report's Guid, a language and a
 * property-bag property type. Each value sits in a private field behind a public read/write
 * property, which is what XmlSerializer reads and writes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportPropertyBagRequest : jaltaRen.EnterpriseServices.Messages.Request
	{
		private System.Guid m_ReportID;
		private jaltaRen.EnterpriseServices.Reporting.Types.Languages m_Language;
		private jaltaRen.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes m_PropertyBagPropertyType;

		/// <summary>
		/// Left empty because XmlSerializer needs a public parameterless constructor. Fields never
		/// set stay Guid.Empty and each enum's zero value.
		/// </summary>
		public GetReportPropertyBagRequest()
		{
		}
		public System.Guid ReportID
		{
			get {return m_ReportID;}
			set {m_ReportID = value;}
		}
		public jaltaRen.EnterpriseServices.Reporting.Types.Languages Language
		{
			get{return m_Language;}
			set{m_Language = value;}
		}
		public jaltaRen.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes PropertyBagPropertyType
		{
			get{return m_PropertyBagPropertyType;}
			set{m_PropertyBagPropertyType = value;}
		}
	}
}
