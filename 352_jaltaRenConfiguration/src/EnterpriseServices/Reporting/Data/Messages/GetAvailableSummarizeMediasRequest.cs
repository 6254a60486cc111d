/*
 * Pairs a request for the available summarize medias, which adds no fields to its base Request,
 * with a response that returns them as a SummarizeMedia array in Medias. Both fix their XML type
 * name and namespace by attribute, so renaming a class leaves the serialized name unchanged.
 */
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	#region Request Messages
	/// <summary>
	/// Describes a command message requesting the available summarize medias
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="GetAvailableSummarizeMediasRequest")]
	public class GetAvailableSummarizeMediasRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request 
	{
		public GetAvailableSummarizeMediasRequest() : base() {}
	} 
	#endregion

	#region Response Messages
	/// <summary>
	/// Describes a command message returning the available summarize medias
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="GetAvailableSummarizeMediasResponse")]
	public class GetAvailableSummarizeMediasResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response 
	{
		/// <summary>
		/// Null until set, so a response built by the parameterless constructor carries no array at
		/// all rather than an empty one.
		/// </summary>
		private SummarizeMedia[] m_Medias;
		
		public GetAvailableSummarizeMediasResponse() : base() {}

		public SummarizeMedia[] Medias
		{
			get {return m_Medias;}
			set {m_Medias = value;}
		}
	}
	#endregion
}
