/*
 * Adds an error flag and an exception to the inherited work item request; the ACD and SMDR
 * inspector search start and update requests derive from it and carry both.
 */
using jaltaRen.Configuration.EnterpriseServices.Types;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	#region Request Messages
	/// <summary>
	/// Describes a data processing work item command message that carries an error condition
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="DataProcessingRequest")]
	public class DataProcessingRequest : jaltaRen.Configuration.EnterpriseServices.Messages.WorkItemRequest 
	{
		/// <summary>
		/// Set separately from m_Error; nothing here keeps the flag and the exception in step.
		/// </summary>
		private bool m_ErrorOccurred;
		private ESException m_Error;

		public DataProcessingRequest() : base() {}

		public bool ErrorOccurred
		{
			get {return m_ErrorOccurred;}
			set {m_ErrorOccurred = value;}
		}

		public ESException Error
		{
			get {return m_Error;}
			set {m_Error = value;}
		}
	}

	#endregion

}
