/*
 * Defines the case search result sent through data contracts and the small nested records it
 * holds: notes, user notes, contacts, media types, queues and agents, plus a two-string NewFrom
 * record. Where a type has a parameterless constructor, that constructor sets every member to a
 * non-null default (empty string, Guid.Empty, DateTime.MinValue, empty list, the Unknown enum
 * member). A freshly built item can therefore be read without null checks. The full constructors
 * instead put each argument straight into its property, keeping caller-owned lists and any nulls
 * as given.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

using jaltaRen.Framework.ContactCenterManagement.MCC;

namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// Flattened view of one case: its sender's contact fields, the last media type, queue and
    /// agent, and lists of what is attached to the case. Only members marked [DataMember] take part
    /// in data-contract serialization.
    /// </summary>
    [DataContract]
    public class CaseSearchResultItem
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public Guid SiteId { get; set; }
        [DataMember]
        public DateTime DateCreatedUtc { get; set; }
        [DataMember]
        public DateTime DateModified { get; set; }
        /// <summary>
        /// A default-built item holds DateTime.MinValue here, so an unset value reads as the
        /// smallest DateTime rather than as null.
        /// </summary>
        [DataMember]
        public DateTime DateClosedUtc { get; set; }
        [DataMember]
        public CaseState State { get; set; }
        [DataMember]
        public bool WasReopened { get; set; }
        [DataMember]
        public string Subject { get; set; }
        [DataMember]
        public string FromContactId { get; set; }
        [DataMember]
        public string FromName { get; set; }
        [DataMember]
        public string FromEmail { get; set; }
        [DataMember]
        public string FromPhone { get; set; }
        [DataMember]
        public string FromReversePhone { get; set; }
        [DataMember]
        public string FromMobilePhone { get; set; }
        [DataMember]
        public string FromReverseMobilePhone { get; set; }
        [DataMember]
        public MediaType LastMediaType { get; set; }
        [DataMember]
        public string LastQueueName { get; set; }
        [DataMember]
        public Guid LastQueueId { get; set; }
        [DataMember]
        public string LastQueueReporting { get; set; }
        [DataMember]
        public string LastAgentName { get; set; }
        [DataMember]
        public Guid LastAgentId { get; set; }
        [DataMember]
        public string LastAgentReporting { get; set; }
        [DataMember]
        public IList<NestedNoteItem> Notes { get; set; }
        [DataMember]
        public IList<NestedUserNoteItem> UserNotes { get; set; }
        [DataMember]
        public IList<NestedContactItem> Contacts { get; set; }
        /// <summary>
        /// Uses the same item type as Contacts, so both lists carry the same six contact fields and
        /// differ only in which property holds them.
        /// </summary>
        [DataMember]
        public IList<NestedContactItem> Directory { get; set; }
        [DataMember]
        public IList<NestedMediaTypeItem> MediaTypes { get; set; }
        [DataMember]
        public IList<NestedQueueItem> Queues { get; set; }
        [DataMember]
        public IList<NestedAgentItem> Agents { get; set; }
        [DataMember]
        public Guid AgentIdToNotify { get; set; }
        [DataMember]
        public DateTime NotificationDateTime { get; set; }

        /// <summary>
        /// The full constructor takes no argument for this member, so an item built that way keeps
        /// DateTime.MinValue here until it is set directly.
        /// </summary>
        [DataMember]
        public DateTime DateStateModified { get; set; }

        [DataMember]
        public int Likes { get; set; }

        [DataMember]
        public int Reuses { get; set; }

        /// <summary>
        /// The only flag the parameterless constructor sets to true; WasReopened starts false.
        /// </summary>
        [DataMember]
        public bool Suggestable { get; set; }

        [DataMember]
        public string LastWarningReason { get; set; }

        [DataMember]
        public DateTime DateLastWarned { get; set; }

        [DataMember]
        public string LastWarnedBy { get; set; }

        [DataMember]
        public string GlobalReplyTemplateId { get; set; }


        /// <summary>
        /// Holds the same text as ContactSearchResultItem.MoreItemsString but is a separate field.
        /// Being static and not a [DataMember], it is shared across instances and never serialized.
        /// </summary>
        public static string MoreItemsString = "MORE ITEMS AVAILABLE";

        /// <summary>
        /// Each list gets its own new List, so items added to one instance's Notes or Agents never
        /// show up in another's.
        /// </summary>
        public CaseSearchResultItem()
        {
            Id = string.Empty;
            SiteId = Guid.Empty;
            DateCreatedUtc = new DateTime();
            DateModified = new DateTime();
            DateClosedUtc = new DateTime();
            State = CaseState.Unknown;
            WasReopened = false;
            Subject = string.Empty;
            FromContactId = string.Empty;
            FromName = string.Empty;
            FromEmail = string.Empty;
            FromPhone = string.Empty;
            FromReversePhone = string.Empty;
            FromMobilePhone = string.Empty;
            FromReverseMobilePhone = string.Empty;
            LastMediaType = MediaType.Unknown;
            LastQueueName = string.Empty;
            LastQueueId = Guid.Empty;
            LastQueueReporting = string.Empty;
            LastAgentName = string.Empty;
            LastAgentId = Guid.Empty;
            LastAgentReporting = string.Empty;
            Notes = new List<NestedNoteItem>();
            UserNotes = new List<NestedUserNoteItem>();
            Contacts = new List<NestedContactItem>();
            Directory = new List<NestedContactItem>();
            MediaTypes = new List<NestedMediaTypeItem>();
            Queues = new List<NestedQueueItem>();
            Agents = new List<NestedAgentItem>();
            AgentIdToNotify = Guid.Empty;
            NotificationDateTime = new DateTime();
            DateStateModified = new DateTime();
            Likes = 0;
            Reuses = 0;
            Suggestable = true;
            LastWarningReason = string.Empty;
            DateLastWarned = new DateTime();
            LastWarnedBy = string.Empty;
            GlobalReplyTemplateId = string.Empty;
        }

        /// <summary>
        /// Stores the arguments in declaration order with no copies. queues and agents are typed
        /// List&lt;&gt; rather than IList&lt;&gt; like the other collections, so callers must pass
        /// concrete List instances for those two. Every list stays the caller's object, so a later
        /// change made through either reference is seen through both.
        /// </summary>
        public CaseSearchResultItem(string id, Guid siteId, DateTime dateCreatedUtc, DateTime dateModifiedUtc, DateTime dateClosedUtc,
            CaseState state, bool wasReopened, string subject, string fromContactId, string fromName, string fromEmail, string fromPhone,
            string fromReversePhone, string fromMobilePhone, string fromReverseMobilePhone, MediaType lastMediaType, string lastQueueName,
            Guid lastQueueId, string lastQueueReporting, string lastAgentName, Guid lastAgentId, string lastAgentReporting,
            IList<NestedNoteItem> notes, IList<NestedUserNoteItem> userNotes, IList<NestedContactItem> contacts, IList<NestedContactItem> directory,
            IList<NestedMediaTypeItem> mediaTypes, List<NestedQueueItem> queues, List<NestedAgentItem> agents, Guid agentIdToNotify, DateTime notificationDateTime, int likes, int reuses, bool suggestable, string lastWarningReason, DateTime dateLastWarned, string lastWarnedBy, string globalReplyTemplateId)
        {
            Id = id;
            SiteId = siteId;
            DateCreatedUtc = dateCreatedUtc;
            DateModified = dateModifiedUtc;
            DateClosedUtc = dateClosedUtc;
            State = state;
            WasReopened = wasReopened;
            Subject = subject;
            FromContactId = fromContactId;
            FromName = fromName;
            FromEmail = fromEmail;
            FromPhone = fromPhone;
            FromReversePhone = fromReversePhone;
            FromMobilePhone = fromMobilePhone;
            FromReverseMobilePhone = fromReverseMobilePhone;
            LastMediaType = lastMediaType;
            LastQueueName = lastQueueName;
            LastQueueId = lastQueueId;
            LastQueueReporting = lastQueueReporting;
            LastAgentName = lastAgentName;
            LastAgentId = lastAgentId;
            LastAgentReporting = lastAgentReporting;
            Notes = notes;
            UserNotes = userNotes;
            Contacts = contacts;
            Directory = directory;
            MediaTypes = mediaTypes;
            Queues = queues;
            Agents = agents;
            AgentIdToNotify = agentIdToNotify;
            NotificationDateTime = notificationDateTime;
            Likes = likes;
            Reuses = reuses;
            Suggestable = suggestable;
            LastWarningReason = lastWarningReason;
            DateLastWarned = dateLastWarned;
            LastWarnedBy = lastWarnedBy;
            GlobalReplyTemplateId = globalReplyTemplateId;
        }
    }

    /// <summary>
    /// Agent entry for CaseSearchResultItem.Agents: a Guid id, reporting and name strings, and a
    /// timestamp that defaults to DateTime.MinValue.
    /// </summary>
    public class NestedAgentItem
    {
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public string Reporting { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DateTime LastAssignedToCaseOnUtc { get; set; }

        public NestedAgentItem()
        {
            Id = Guid.Empty;
            Reporting = string.Empty;
            Name = string.Empty;
            LastAssignedToCaseOnUtc = new DateTime();
        }

        /// <summary>
        /// Stores the arguments unchanged; a null reporting or name is not replaced by an empty
        /// string.
        /// </summary>
        public NestedAgentItem(Guid id, string reporting, string name, DateTime lastAssignedToCaseOnUtc)
        {
            Id = id;
            Reporting = reporting;
            Name = name;
            LastAssignedToCaseOnUtc = lastAssignedToCaseOnUtc;
        }
    }

    /// <summary>
    /// Contact entry used by both Contacts and Directory of CaseSearchResultItem. It keeps a string
    /// Id, unlike the Guid ids of agents and queues, and has no reverse-phone fields.
    /// </summary>
    public class NestedContactItem
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public string MobilePhone { get; set; }
        [DataMember]
        public string Extension { get; set; }

        public NestedContactItem()
        {
            Id = string.Empty;
            Name = string.Empty;
            Email = string.Empty;
            Phone = string.Empty;
            MobilePhone = string.Empty;
            Extension = string.Empty;
        }

        public NestedContactItem(string id, string name, string email, string phone, string mobilePhone, string extension)
        {
            Id = id;
            Name = name;
            Email = email;
            Phone = phone;
            MobilePhone = mobilePhone;
            Extension = extension;
        }
    }

    /// <summary>
    /// Holds the media type as a string, whereas CaseSearchResultItem.LastMediaType uses the
    /// MediaType enum. Nothing here converts between the two.
    /// </summary>
    public class NestedMediaTypeItem
    {
        [DataMember]
        public string MediaType { get; set; }

        public NestedMediaTypeItem()
        {
            MediaType = string.Empty;
        }

        public NestedMediaTypeItem(string mediaType)
        {
            MediaType = mediaType;
        }
    }

    /// <summary>
    /// Queue entry for CaseSearchResultItem.Queues, shaped like NestedAgentItem but without the
    /// timestamp.
    /// </summary>
    public class NestedQueueItem
    {
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public string Reporting { get; set; }
        [DataMember]
        public string Name { get; set; }

        public NestedQueueItem()
        {
            Id = Guid.Empty;
            Reporting = string.Empty;
            Name = string.Empty;
        }

        public NestedQueueItem(Guid id, string reporting, string name)
        {
            Id = id;
            Reporting = reporting;
            Name = name;
        }
    }

    /// <summary>
    /// Same shape as NestedNoteItem, with one extra string, CustomerText, alongside Text.
    /// </summary>
    public class NestedUserNoteItem
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string CustomerText { get; set; }
        [DataMember]
        public string Text { get; set; }
        [DataMember]
        public string From { get; set; }
        [DataMember]
        public DateTime CreatedOnUtc { get; set; }
        [DataMember]
        public DateTime ModifiedOnUtc { get; set; }

        public NestedUserNoteItem()
        {
            Id = string.Empty;
            CustomerText = string.Empty;
            Text = string.Empty;
            From = string.Empty;
            CreatedOnUtc = new DateTime();
            ModifiedOnUtc = new DateTime();
        }

        public NestedUserNoteItem(string id, string customerText, string text, string from, DateTime createdOnUtc, DateTime modifiedOnUtc)
        {
            Id = id;
            CustomerText = customerText;
            Text = text;
            From = from;
            CreatedOnUtc = createdOnUtc;
            ModifiedOnUtc = modifiedOnUtc;
        }
    }

    /// <summary>
    /// Plain pair of strings with no attributes and no constructor, so both start as null, unlike
    /// the other types here, which start with empty strings.
    /// </summary>
    public class NewFrom
    {
        public string FromName { get; set; }
        public string Signature { get; set; }
    }

    /// <summary>
    /// Note entry for CaseSearchResultItem.Notes: a string id, text, a sender string, and created
    /// and modified timestamps that default to empty strings and DateTime.MinValue.
    /// </summary>
    public class NestedNoteItem
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Text { get; set; }
        [DataMember]
        public string From { get; set; }
        [DataMember]
        public DateTime CreatedOnUtc { get; set; }
        [DataMember]
        public DateTime ModifiedOnUtc { get; set; }

        public NestedNoteItem()
        {
            Id = string.Empty;
            Text = string.Empty;
            From = string.Empty;
            CreatedOnUtc = new DateTime();
            ModifiedOnUtc = new DateTime();
        }

        public NestedNoteItem(string id, string text, string from, DateTime createdOnUtc, DateTime modifiedOnUtc)
        {
            Id = id;
            Text = text;
            From = from;
            CreatedOnUtc = createdOnUtc;
            ModifiedOnUtc = modifiedOnUtc;
        }
    }
}
