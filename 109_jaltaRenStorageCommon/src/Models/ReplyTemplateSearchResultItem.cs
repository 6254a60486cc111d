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
    public class ReplyTemplateSearchResultItem
    {
        /// <summary>
        /// Unique Identifier across mongo/solr.... 
        /// </summary>
        [DataMember]
        public string Id { get; set; }
        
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
        /// Site Guid ID.
        /// </summary>
        [DataMember]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Email message body
        /// </summary>
        [DataMember]
        public string CustomerText { get; set; }

        /// <summary>
        /// Template used to send the email
        /// </summary>
        [DataMember]
        public string Template { get; set; }

        /// <summary>
        /// Template text
        /// </summary>
        [DataMember]
        public string TemplateText { get; set; }

        /// <summary>
        /// Template media
        /// </summary>
        [DataMember]
        public string Media { get; set; }

        /// <summary>
        /// Tags 
        /// </summary>
        [DataMember]
        public string Tags { get; set; }

        /// <summary>
        /// List of queues that this reply template is associated with.
        /// </summary>
        [DataMember]
        public IList<NestedQueueItem> Queues { get; set; }

        /// <summary>
        /// Same sentinel text as the other search result items. Because the field is static and
        /// writable, changing it here affects all users of this class.
        /// </summary>
        public static string MoreItemsString = "MORE ITEMS AVAILABLE";
        /// <summary>
        /// Method hack to serialize without errors.
        /// </summary>
        public ReplyTemplateSearchResultItem()
        {
            // Gives code-built items empty strings and an empty queue list. A deserialized item
            // gets neither, because DataContractSerializer skips constructors.
            Id = string.Empty;
            DateCreatedUtc = default(DateTime);
            DateModified = default(DateTime);
            SiteId = Guid.Empty;
            CustomerText = string.Empty;
            Template = string.Empty;
            Media = string.Empty;
            Tags = string.Empty;
            // A new list per instance, so two items built with this constructor never share a
            // queue collection.
            Queues = new List<NestedQueueItem>();
        }

        /// <summary>
        /// Stores the queues list by reference, so later changes by the caller show through Queues.
        /// A null list stays null.
        /// </summary>
        public ReplyTemplateSearchResultItem(
            string id,
            DateTime dateCreatedUtc,
            DateTime dateModifiedUtc,
            Guid siteId,
            string customerText,
            string template,
            string media,
            string tags,
            List<NestedQueueItem> queues
        )
        {
            Id               = id;
            DateCreatedUtc   = dateCreatedUtc;
            DateModified     = dateModifiedUtc;
            SiteId           = siteId;
            CustomerText     = customerText;
            Template         = template;
            Media            = media;
            Tags             = tags;
            Queues           = queues;
        }
    }
}
