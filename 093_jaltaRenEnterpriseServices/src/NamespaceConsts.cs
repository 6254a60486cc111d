/*
 * Supplies the XML namespace strings that serializable types and messages pass to their XmlType
 * attributes. Every public constant nests under one base address. Most areas, such as
 * communications, configuration, management, reporting and applications, have a base string plus
 * messages/ and types/ children.
 */
namespace jaltaRen.EnterpriseServices
{
	/// <summary>
	/// Contain all namespace used in jaltaRen.EnterpriseServices 
	/// </summary>
	public class NamespaceConsts
	{
		#region Constant

		#region Included items

		private const string MESSAGES= "messages/";
		private const string TYPES	 = "types/";

		#endregion

		#region our supporting namespaces

		/// <summary>
		/// Changing any of these strings changes the namespace of every type serialized with it.
		/// Documents written under the old value will then no longer deserialize into those types.
		/// </summary>
		public const string ESJULY2005	= "http://www.jaltaren.example/es/2005/07/";

		public const string ESMESSAGES	= "http://www.jaltaren.example/es/2005/07/messages/";
		public const string ESTYPES		= "http://www.jaltaren.example/es/2005/07/types/";
		//Communications
		public const string ESCOMM		   = "http://www.jaltaren.example/es/2005/07/communications/";
		public const string ESCOMMMESSAGES = "http://www.jaltaren.example/es/2005/07/communications/messages/";
		public const string ESCOMMTYPES	   = "http://www.jaltaren.example/es/2005/07/communications/types/";

		//Configuration
		public const string ESCONFIG		 = "http://www.jaltaren.example/es/2005/07/configuration/";
		public const string ESCONFIGMESSAGES = "http://www.jaltaren.example/es/2005/07/configuration/messages/";
		public const string ESCONFIGTYPES	 = "http://www.jaltaren.example/es/2005/07/configuration/types/";

		//Management
		public const string ESMGMT			= "http://www.jaltaren.example/es/2005/07/management/";
		public const string ESMGMTMESSAGES	= "http://www.jaltaren.example/es/2005/07/management/messages/";
		/// <summary>
		/// Used by the management types in this document, such as SMTPServer, SystemInfo and
		/// UserIdentity.
		/// </summary>
		public const string ESMGMTTYPES		= "http://www.jaltaren.example/es/2005/07/management/types/";

		//Reporting
		public const string ESREPORTING		  = "http://www.jaltaren.example/es/2005/07/reporting/";
		public const string ESREPORTINGMESSAGES = "http://www.jaltaren.example/es/2005/07/reporting/messages/";
		public const string ESREPORTINGTYPES	  = "http://www.jaltaren.example/es/2005/07/reporting/types/";

		//Data
		public const string ESDATA		   = "http://www.jaltaren.example/es/2005/07/reporting/data/";
		public const string ESDATAMESSAGES = "http://www.jaltaren.example/es/2005/07/reporting/data/messages/";
		public const string ESDATATYPES	   = "http://www.jaltaren.example/es/2005/07/reporting/data/types/";

		//Applications
		public const string ESAPPLICATIONS		  = "http://www.jaltaren.example/es/2005/07/applications/";
		public const string ESAPPLICATIONSMESSAGES= "http://www.jaltaren.example/es/2005/07/applications/messages/";
		public const string ESAPPLICATIONSTYPES	  = "http://www.jaltaren.example/es/2005/07/applications/types/";

		//CallRecording
		public const string CallRecording = "http://www.jaltaren.example/es/2005/07/callrecording/";

		#endregion

		#endregion
	}
}
