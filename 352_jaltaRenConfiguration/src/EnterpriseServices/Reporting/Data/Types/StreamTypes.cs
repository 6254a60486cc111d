using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types
{
	//********************************************************************* 
    // StreamTypes
    //********************************************************************* 
    /// <summary>
    /// Stream types
    /// </summary>
    [XmlTypeAttribute (Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/types/")]
	public enum StreamTypes
	{
		/// <summary>
		/// SMDR
		/// </summary>
		SMDR,
		/// <summary>
		/// ACD
		/// </summary>
		ACD,
		/// <summary>
		/// Traffic
		/// </summary>
		TRAFFIC,
        /// <summary>
        /// RawOAI
        /// </summary>
        RawOAI,
        /// <summary>
        /// Conversation Events
        /// </summary>
        ConversationEvents,
        /// <summary>
        /// DMP Sip
        /// </summary>
        Sip,
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,
        MIAI,
        ConversationEvent = 8,
    }
}
