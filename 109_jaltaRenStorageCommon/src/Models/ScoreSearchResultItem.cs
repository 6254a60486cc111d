using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// Search result item used in results returned from search calls. These values are indexed by solr - What is stored in the internalXml in mongo vs what
    /// is sent back from this class is 2 different things.
    /// </summary>
    [DataContract]
    public class ScoreSearchResultItem
    {
        /// <summary>
        /// Unique Identifier across mongo/solr.... 
        /// </summary>
        [DataMember]
        public string Id { get; set; }
        
        /// <summary>
        /// Site Guid ID.
        /// </summary>
        [DataMember]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Date Created.
        /// </summary>
        [DataMember]
        public DateTime DateCreatedUtc { get; set; }

        /// <summary>
        /// Date Modified.
        /// </summary>
        [DataMember]
        public DateTime DateModified { get; set; }

        /// <summary>
        /// Reference to the response this scoring is for
        /// </summary>
        [DataMember]
        public string ResponseId { get; set; }

        /// <summary>
        /// The score
        /// </summary>
        [DataMember]
        public double Score { get; set; }

        /// <summary>
        /// How many tmes the response was liked.
        /// </summary>
        [DataMember]
        public int Likes { get; set; }

        /// <summary>
        /// How many times the response was reused.
        /// </summary>
        [DataMember]
        public int Reuses { get; set; }

        /// <summary>
        /// The last reason the response was flagged as a warning.
        /// </summary>
        [DataMember]
        public string LastWarningReason { get; set; }

        /// <summary>
        /// The date the response was last flagged as a warning.
        /// </summary>
        [DataMember]
        public DateTime DateLastWarned { get; set; }

        /// <summary>
        /// The person that last warned about the response
        /// </summary>
        [DataMember]
        public string LastWarnedBy { get; set; }
        /// <summary>
        /// The name of the employee that sent the original email
        /// </summary>
        [DataMember]
        public string FromName { get; set; }

        /// <summary>
        /// The subject of the original email
        /// </summary>
        [DataMember]
        public string Subject { get; set; }

        /// <summary>
        /// The case Id of the interaction that was used in the like/reuse
        /// </summary>
        [DataMember]
        public string CaseId { get; set; }
        /// <summary>
        /// The media type for the email/chat
        /// </summary>
        [DataMember]
        public MediaType Media { get; set; }

        /// <summary>
        /// The employee that did the scoring action.
        /// </summary>
        [DataMember]
        public Guid LastAgentId { get; set; }

        /// <summary>
        /// The name of the employee 
        /// </summary>
        [DataMember]
        public string LastAgentName { get; set; }

        /// <summary>
        /// The reporting group that the agent is associated with.
        /// </summary>
        [DataMember]
        public string LastAgentReporting { get; set; }

        /// <summary>
        /// The queue handled the case that the agent was scoring
        /// </summary>
        [DataMember]
        public Guid LastQueueId { get; set; }

        /// <summary>
        /// The name of the queue
        /// </summary>
        [DataMember]
        public string LastQueueName { get; set; }

        /// <summary>
        /// The reporitng group of the queue
        /// </summary>
        [DataMember]
        public string LastQueueReporting { get; set; }

        [DataMember]
        public IList<NestedUserNoteItem> UserNotes { get; set; }

        [DataMember]
        public IList<NestedContactItem> Contacts { get; set; }

        [DataMember]
        public string Folder { get; set; }

        [DataMember]
        public string Body { get; set; }

        [DataMember]
        public string BodyText { get; set; }

        [DataMember]
        public string CustomerText { get; set; }

        /// <summary>
        /// Where the response came from
        /// </summary>
        [DataMember]
        public string Source { get; set; }

        /// <summary>
        /// Same sentinel text as the other search result items. It is static and writable, so a
        /// change applies to every caller.
        /// </summary>
        public static string MoreItemsString = "MORE ITEMS AVAILABLE";
        /// <summary>
        /// Method hack to serialize without errors.
        /// </summary>
        public ScoreSearchResultItem()
        {
            // Code-built defaults only. Deserialization bypasses this constructor, and members
            // absent from the payload stay null or zero.
            Id = string.Empty;
            SiteId = Guid.Empty;
            DateCreatedUtc = default(DateTime);
            DateModified = default(DateTime);
            ResponseId = string.Empty;
            Score = 0;
            Likes = 0;
            Reuses = 0;
            LastWarningReason = string.Empty;
            DateLastWarned = default(DateTime);
            LastWarnedBy = string.Empty;
            FromName = string.Empty;
            Subject = string.Empty;
            CaseId = string.Empty;
            // MediaType.Unknown is used as the "unknown media" value, matching SearchResultsItem.
            Media = MediaType.Unknown;
            LastAgentId = Guid.Empty;
            LastAgentName = string.Empty;
            LastAgentReporting = string.Empty;
            LastQueueId = Guid.Empty;
            LastQueueName = string.Empty;
            // LastQueueReporting is a [DataMember], so this value is sent to clients along with
            // the other queue fields.
            LastQueueReporting = string.Empty;
            // Each instance gets its own empty lists, so UserNotes and Contacts are never null
            // when built through this constructor.
            UserNotes = new List<NestedUserNoteItem>();
            Contacts = new List<NestedContactItem>();
            Folder = string.Empty;
            Body = string.Empty;
            BodyText = string.Empty;
            CustomerText = string.Empty;
            Source = string.Empty;
        }
        /// <summary>
        /// The score parameter is an int and widens to the double Score, so anything built through
        /// here holds a whole number. For example, 7 is stored as 7.0.
        /// </summary>
        public ScoreSearchResultItem(
            string id,
            Guid siteId,
            DateTime dateCreatedUtc,
            DateTime dateModified,
            string responseId,
            int score,
            int likes,
            int reuses,
            string lastWarningReason,
            DateTime dateLastWarned,
            string lastWarnedBy,
            string fromName,
            string subject,
            string caseId,
            MediaType media,
            Guid lastAgentId,
            string lastAgentName,
            string lastAgentReporting,
            Guid lastQueueId,
            string lastQueueName,
            string lastQueueReporting,
            string source,
            IList<NestedUserNoteItem> userNotes = null,
            IList<NestedContactItem> contacts = null,
            string folder = "",
            string body = "",
            string bodyText = "",
            string customerText = ""
        )   
        {
            Id = id;
            SiteId = siteId;
            DateCreatedUtc = dateCreatedUtc;
            DateModified = dateModified;
            ResponseId = responseId;
            // Implicit int-to-double conversion, which is exact for every int value.
            Score = score;
            Likes = likes;
            Reuses = reuses;
            LastWarningReason = lastWarningReason;
            DateLastWarned = dateLastWarned;
            LastWarnedBy = lastWarnedBy;
            FromName = fromName;
            Subject = subject;
            CaseId = caseId;
            Media = media;
            LastAgentId = lastAgentId;
            LastAgentName = lastAgentName;
            LastAgentReporting = lastAgentReporting;
            LastQueueId = lastQueueId;
            LastQueueName = lastQueueName;
            LastQueueReporting = lastQueueReporting;
            Source = source;
            UserNotes = userNotes;
            Contacts = contacts;
            Folder = folder;
            Body = body;
            BodyText = bodyText;
            CustomerText = customerText;
        }
    }
}
