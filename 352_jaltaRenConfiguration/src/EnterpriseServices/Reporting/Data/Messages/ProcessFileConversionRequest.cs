using System.Xml;
using jaltaRen.Configuration.EnterpriseServices.Messages;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	#region Request Messages

	/// <summary>
	/// Describes a command message requesting the start of file conversion for a specified source directory
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="ProcessFileConversionRequest")]
	public class ProcessFileConversionRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request 
	{
		/// <summary>
		/// Both strings stay null unless the sender sets them.
		/// </summary>
		private string m_nodeID;
		private string m_sourceDir;

		/// <summary>
		/// Public parameterless constructor required by XmlSerializer.
		/// </summary>
		public ProcessFileConversionRequest() : base () {}

		public string SourceDirectory
		{
			get {return m_sourceDir;}
			set {m_sourceDir = value;}
		}

		public string NodeID
		{
			get {return m_nodeID;}
			set {m_nodeID = value;}
		}
	}



	#endregion

	#region Response Messages
	/// <summary>
	/// Describes a command message indicating a ProcessFileConversionResponse
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="ProcessFileConversionResponse")]
	public class ProcessFileConversionResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response 
	{
		/// <summary>
		/// Carries nothing beyond the base Response.
		/// </summary>
		public ProcessFileConversionResponse() : base() {}
	}
	#endregion
}
