/*
 * Builds the XML namespace strings for the services from one dated base string, using plain
 * concatenation so that every value is a compile-time constant. Each service gets a root ending in
 * a slash, plus messages and types variants formed by appending fixed suffixes.
 */
namespace jaltaRen.Configuration.EnterpriseServices
{
	/// <summary>
	/// Namespace constants used for WSE namepsaces
	/// </summary>
	public class NamespaceConsts
	{
	#region es namespace
		// ESMessage base
		private const string MESSAGES = "messages/";
		/// <summary>
		/// Both suffixes are private, so only the composed namespaces are visible outside the
		/// class.
		/// </summary>
		private const string TYPES = "types/";
		// base
		public const string ESJULY2005 = "http://www.jaltaren.com/es/2005/07/";

		// es message
		public const string ESMESSAGES = ESJULY2005 + MESSAGES;
		public const string ESTYPES = ESJULY2005 + TYPES;

		// communications service
		public const string ESCOMM = ESJULY2005 + "communications/";	
		public const string ESCOMMMESSAGES = ESCOMM + MESSAGES;
		public const string ESCOMMTYPES = ESCOMM + TYPES;

		// configuration service
		public const string ESCONFIG = ESJULY2005 + "configuration/";
		public const string ESCONFIGMESSAGES = ESCONFIG + MESSAGES;
		public const string ESCONFIGTYPES = ESCONFIG + TYPES;

		// management service
		public const string ESMGMT = ESJULY2005 + "management/";
		public const string ESMGMTMESSAGES = ESMGMT + MESSAGES;
		public const string ESMGMTTYPES = ESMGMT + TYPES;

		// reporting service
		public const string ESREPORTING = ESJULY2005 + "reporting/";
		public const string ESREPORTINGMESSAGES = ESREPORTING + MESSAGES;
		public const string ESREPORTINGTYPES = ESREPORTING + TYPES;

		// data service
		public const string ESDATA = ESREPORTING + "data/";
		public const string ESDATAMESSAGES = ESDATA + MESSAGES;
		public const string ESDATATYPES = ESDATA + TYPES;

		// applications service
		public const string ESAPPLICATIONS = ESJULY2005 + "applications/";
		public const string ESAPPLICATIONSMESSAGES = ESAPPLICATIONS + MESSAGES;
		public const string ESAPPLICATIONSTYPES = ESAPPLICATIONS + TYPES;

		// call recording namespace
		public const string CallRecording = ESJULY2005 + "callrecording/";
	#endregion
	} // class
}
