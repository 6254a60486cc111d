using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// Search result item used in results returned from search calls. These values are indexed by solr - What is stored in the internalXml in mongo vs what
    /// is sent back from this class is 2 different things.
    /// </summary>
    [DataContract]
    public class SearchResultsItem
    {
        /// <summary>
        /// Unique Identifier across mongo/solr.... 
        /// </summary>
        [DataMember]
        public string Id { get; set; }
        
        /// <summary>
        /// Subject of the email.
        /// </summary>
        [DataMember]
        public string Subject { get; set; }

        /// <summary>
        /// Who the email is addressed to.
        /// </summary>
        [DataMember]
        public string To { get; set; }

        /// <summary>
        /// Who the email was sent from.
        /// </summary>
        [DataMember]
        public string From { get; set; }

        /// <summary>
        /// Who the email was carbon copied to.
        /// </summary>
        [DataMember]
        public string Cc { get; set; }

        /// <summary>
        /// Who the email was blind carbon copied to (if applicable).
        /// </summary>
        [DataMember]
        public string Bcc { get; set; }

        /// <summary>
        /// The folder associated to the email.
        /// </summary>
        [DataMember]
        public string Folder { get; set; }

        /// <summary>
        /// The individual that has taken ownership over the email (if applicable).
        /// </summary>
        [DataMember]
        public Guid OwnerId { get; set; }

        /// <summary>
        /// Public Case Identifier for the email.
        /// </summary>
        [DataMember]
        public string CaseId { get; set; }

        /// <summary>
        /// The media type of the email.
        /// </summary>
        [DataMember]
        public MediaType Media { get; set; }

        /// <summary>
        /// The Date the email was received.
        /// </summary>
        [DataMember]
        public DateTime DateReceived { get; set; }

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
        /// The amount of times the sending of the email was attempted.
        /// </summary>
        [DataMember]
        public int SendAttempts { get; set; }

        /// <summary>
        /// Amount of times it was attempted to ring an agent with the email.
        /// </summary>
        [DataMember]
        public int RingAttempts { get; set; }

        /// <summary>
        /// SMTP Guid ID.
        /// </summary>
        [DataMember]
        public Guid SmtpId { get; set; }

        /// <summary>
        /// The ID of the agent that worked the email.
        /// </summary>
        [DataMember]
        public Guid LastAgentId { get; set; }

        /// <summary>
        /// The full name of the agent that took their last action on the email.
        /// </summary>
        [DataMember]
        public string LastAgentName { get; set; }

        /// <summary>
        /// The reporting name of the agent that took their log action on the email.
        /// </summary>
        [DataMember]
        public string LastAgentReporting { get; set; }

        /// <summary>
        /// The post action the agent last took on the email.
        /// </summary>
        [DataMember]
        public ActionType LastAgentAction { get; set; }

        /// <summary>
        /// The date where the last agent action occurred on the email.
        /// </summary>
        [DataMember]
        public DateTime LastAgentActionDate { get; set; }

        /// <summary>
        /// The ticket number of the email.
        /// </summary>
        [DataMember]
        public string Ticket { get; set; }

        /// <summary>
        /// The last queue reference for the email.
        /// </summary>
        [DataMember]
        public Guid LastQueueId { get; set; }

        /// <summary>
        /// The name of the queue that last handled the email.
        /// </summary>
        [DataMember]
        public string LastQueueName { get; set; }

        /// <summary>
        /// The alias of the queue that last handled the email.
        /// </summary>
        [DataMember]
        public string LastQueueReporting { get; set; }

        /// <summary>
        /// The type of failed reason where the email failed queue routing if applicable.
        /// </summary>
        [DataMember]
        public FailedRouteReason FailedRouteReason { get; set; }

        /// <summary>
        /// If the email was a duplicate of another email in the system.
        /// </summary>
        [DataMember]
        public string DuplicateOf { get; set; }

        /// <summary>
        /// The original message id that the email is replying to.
        /// </summary>
        [DataMember]
        public string OriginalMessageIdReplyingTo { get; set; }

        /// <summary>
        /// The original message id that the email is forwarding from.
        /// </summary>
        [DataMember]
        public string OriginalMessageIdForwardingFrom { get; set; }

        /// <summary>
        /// The note associated (mongo original only).
        /// </summary>
        [DataMember]
        public string Notes { get; set; }

        /// <summary>
        /// If the interaction includes call recording
        /// </summary>
        [DataMember]
        public string CallRecording { get; set; }

        /// <summary>
        /// Custom fields that are shared/copied to responses.
        /// </summary>
        [DataMember]
        public Dictionary<string, object> Variables { get; set; }
        #region Backend Only Values
        /// <summary>
        /// Site Guid ID (backend only).
        /// </summary>
        public Guid SiteId { get; set; }
        /// <summary>
        /// The employee that is currently handling the email.
        /// </summary>
        public Guid HandlingEmployeeId { get; set; } 
        /// <summary>
        /// @Deprecated - Contacts
        /// </summary>
        public List<NestedContactItem> Contacts { get; set; }
        /// <summary>
        /// @Deprecated - Contacts
        /// </summary>
        public List<NestedContactItem> Directory { get; set; }
        /// <summary>
        /// Not Currently Used.
        /// </summary>
        [DataMember]
        public string Temporary { get; set; }
        #endregion Backend Only Values
        #region Response Specific Values

        /// <summary>
        /// The amount of like stars the email has been manually assigned.
        /// </summary>
        [DataMember]
        public int Likes { get; set; }

        /// <summary>
        /// How many times the email has been used or reused when answering email(s).
        /// </summary>
        [DataMember]
        public int Reuses { get; set; }

        /// <summary>
        /// Whether or not the email can be suggested when answering email(s).
        /// </summary>
        [DataMember]
        public bool Suggestable { get; set; }

        /// <summary>
        /// The last description of the warning reason if available.
        /// </summary>
        [DataMember]
        public string LastWarningReason { get; set; }

        /// <summary>
        /// The date where the last warning was set.
        /// </summary>
        [DataMember]
        public DateTime DateLastWarned { get; set; }

        /// <summary>
        /// Who the last warning was set by.
        /// </summary>
        [DataMember]
        public string LastWarnedBy { get; set; }

        /// <summary>
        /// The global reply template if applicable associated with the email.
        /// </summary>
        [DataMember]
        public string GlobalReplyTemplateId { get; set; }
        #endregion Response Specific Values

        /// <summary>
        /// Sentinel text shared with the other search result items. It is static and writable, so
        /// an assignment is seen process-wide.
        /// </summary>
        public static string MoreItemsString = "MORE ITEMS AVAILABLE";

        /// <summary>
        /// Method hack to serialize without errors.
        /// </summary>
        public SearchResultsItem()
        {
            // Defaults for items built in code. DataContractSerializer does not call this
            // constructor, so a deserialized item only has what the payload carried.
            Id = string.Empty;
            Subject = string.Empty;
            To = string.Empty;
            From = string.Empty;
            Cc = string.Empty;
            Bcc = string.Empty;
            Folder = string.Empty;
            OwnerId = Guid.Empty;
            CaseId = string.Empty;
            Media = MediaType.Unknown;
            DateReceived = default(DateTime);
            DateCreatedUtc = default(DateTime);
            DateModified = default(DateTime);
            SendAttempts = 0;
            RingAttempts = 0;
            SmtpId = Guid.Empty;
            LastAgentId = Guid.Empty;
            LastAgentAction = ActionType.Default;
            // DateTime.MinValue is the same value as default(DateTime), so this date compares
            // equal to the other unset dates.
            LastAgentActionDate = DateTime.MinValue;
            LastAgentName = string.Empty;
            LastAgentReporting = string.Empty;
            Ticket = string.Empty;
            LastQueueId = Guid.Empty;
            // LastQueueReporting is a [DataMember], so it is sent with the other queue values.
            LastQueueReporting = string.Empty;

            DuplicateOf = string.Empty;
            FailedRouteReason = FailedRouteReason.None;

            OriginalMessageIdReplyingTo = string.Empty;
            OriginalMessageIdForwardingFrom = string.Empty;
            Notes = string.Empty;
            CallRecording = string.Empty;

            // Variables is a [DataMember] typed as Dictionary<string, object>. Values whose
            // runtime types the serializer does not know will fail to serialize unless those types
            // are declared as known types.
            Variables = new Dictionary<string, object>();

            // SiteId, HandlingEmployeeId, Contacts and Directory have no [DataMember], so they are
            // filled only on the back end and are dropped on the wire.
            SiteId = Guid.Empty;
            HandlingEmployeeId = Guid.Empty;
            Contacts = new List<NestedContactItem>();
            Directory = new List<NestedContactItem>();
            // Temporary is a [DataMember], so it is sent even though it is grouped with the
            // back-end values.
            Temporary = string.Empty;

            Likes = 0;
            Reuses = 0;
            // New items can be suggested by default. A deserialized item gets false instead when
            // Suggestable is missing from the payload, because this constructor is not run.
            Suggestable = true;
            LastWarningReason = string.Empty;
            DateLastWarned = default(DateTime);
            LastWarnedBy = string.Empty;

            GlobalReplyTemplateId = string.Empty;
        }

        /// <summary>
        /// Required parameters come first, and the optional ones default to FailedRouteReason.None,
        /// ActionType.Default, an unset date and empty strings. Reference arguments are stored as
        /// given, without null checks.
        /// </summary>
        public SearchResultsItem(
            string id,
            string subject,
            string to,
            string from,
            string cc,
            string bcc,
            string folder,
            Guid ownerId,
            string caseId,
            MediaType mediaType,
            DateTime dateReceived,
            DateTime dateCreatedUtc,
            DateTime dateModified,
            Guid smtpId,
            int sendAttempts,
            int ringAttempts,
            Guid lastAgentId,
            string lastAgentName,
            string lastAgentReporting,
            string ticket,
            Guid lastQueueId,
            string lastQueueReporting,
            string duplicateOf,
            string originalMessageIdReplyingTo,
            string originalMessageIdForwardingFrom,
            Guid siteId,
            Guid handlingEmployeeId,
            int likes,
            int reuses,
            bool suggestable,
            string lastWarningReason,
            DateTime dateLastWarned,
            string lastWarnedBy,
            string globalReplyTemplateId,
            FailedRouteReason failedRouteReasoon = FailedRouteReason.None,
            ActionType lastAgentAction = ActionType.Default,
            DateTime lastAgentActionDate = default(DateTime),
            string notes = "",
            string callRecording = ""
        )
        {
            Id                               = id;
            Subject                          = subject;
            To                               = to;
            From                             = from;
            Cc                               = cc;
            Bcc                              = bcc;
            Folder                           = folder;
            OwnerId                          = ownerId;
            CaseId                           = caseId;
            Media                            = mediaType;
            DateReceived                     = dateReceived;
            DateCreatedUtc                   = dateCreatedUtc;
            DateModified                     = dateModified;
            SendAttempts                     = sendAttempts;
            RingAttempts                     = ringAttempts;
            SmtpId                           = smtpId;
            LastAgentId                      = lastAgentId;
            LastAgentName                    = lastAgentName;
            LastAgentReporting               = lastAgentReporting;
            Ticket                           = ticket;
            LastQueueId                      = lastQueueId;
            LastQueueReporting               = lastQueueReporting;
            DuplicateOf                      = duplicateOf;
            // The parameter spelling failedRouteReasoon is part of the signature, so any caller
            // passing it as a named argument must use that exact spelling.
            FailedRouteReason                = failedRouteReasoon;
            LastAgentAction                  = lastAgentAction;
            LastAgentActionDate              = lastAgentActionDate;
            OriginalMessageIdReplyingTo      = originalMessageIdReplyingTo;
            OriginalMessageIdForwardingFrom  = originalMessageIdForwardingFrom;
            Notes                            = notes;
            CallRecording                    = callRecording;

            SiteId                           = siteId;
            HandlingEmployeeId               = handlingEmployeeId   ;      
            Likes                            = likes;
            Reuses                           = reuses               ;
            Suggestable                      = suggestable           ;
            LastWarningReason                = lastWarningReason;
            DateLastWarned                   = dateLastWarned;
            LastWarnedBy                     = lastWarnedBy         ;
            GlobalReplyTemplateId            = globalReplyTemplateId;

            // Variables and the back-end lists always start empty here; no parameter supplies
            // them, so callers fill them after construction.
            Variables                        = new Dictionary<string, object>();
            Contacts                         = new List<NestedContactItem>();
            Directory                        = new List<NestedContactItem>();
            Temporary                        = string.Empty;
        }
    }
}
