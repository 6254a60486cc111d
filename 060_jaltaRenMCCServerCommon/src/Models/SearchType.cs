namespace jaltaRen.MCC.Server.Common.Models
{
    /// <summary>
    /// Different types of search available
    /// </summary>
    public enum SearchType
    {
        /// <summary>
        /// Only messages
        /// </summary>
        Messages = 0,
        /// <summary>
        /// Only voice 
        /// </summary>
        VoiceCalls,
        /// <summary>
        /// Messages and voice
        /// </summary>
        MessagesAndVoiceCalls,
        /// <summary>
        /// Contacts only
        /// </summary>
        Contacts,
        /// <summary>
        /// Cases only 
        /// </summary>
        Cases,
        /// <summary>
        /// PopularityDetails only 
        /// </summary>
        PopularityDetails,
        /// <summary>
        /// ReplyTemplates only
        /// </summary>
        ReplyTemplates,
        Equalsvalue = 7,
        Ticket = 8,
        Media = 9,
        Relevance = 10,
        Raw = 11,
        Ownership = 12,
        Term = 13,
        // named by 141's auditors and Mailer
        UseDefinedRelations = 14,
        PsaDefault = 15,
        Summary = 16,
    }
}
