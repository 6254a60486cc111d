using System;
using System.Runtime.Serialization;

namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// Search result item used in results returned from search calls. These values are indexed by solr - What is stored in the internalXml in mongo vs what
    /// is sent back from this class is 2 different things.
    /// </summary>
    [DataContract]
    public class PopularitySearchResultItem
    {
        /// <summary>
        /// Unique Identifier across popularity..
        /// </summary>
        [DataMember]
        public string Id { get; set; }
        
        /// <summary>
        /// Date Created
        /// </summary>
        [DataMember]
        public DateTime DateCreatedUtc { get; set; }

        /// <summary>
        /// Date Modified
        /// </summary>
        [DataMember]
        public DateTime DateModified { get; set; }

        /// <summary>
        /// The site guid the popularity is associated to
        /// </summary>
        [DataMember]
        public Guid SiteId { get; set; }

        /// <summary>
        /// The employee that did the reuse/like/unlike
        /// </summary>
        [DataMember]
        public Guid EmployeeId { get; set; }

        /// <summary>
        /// The name of the employee 
        /// </summary>
        [DataMember]
        public string EmployeeName { get; set; }

        /// <summary>
        /// Unique id of the interaction that was used in the like/reuse
        /// </summary>
        [DataMember]
        public string InteractionId { get; set; }

        /// <summary>
        /// The case Id of the interaction that was used in the like/reuse
        /// </summary>
        [DataMember]
        public string CaseId { get; set; }

        /// <summary>
        /// Whether or not this is a liked response.
        /// </summary>
        [DataMember]
        public bool Liked { get; set; }

        /// <summary>
        /// The date the response was liked.
        /// </summary>
        [DataMember]
        public DateTime DateLiked { get; set; }

        /// <summary>
        /// How many times the response was used
        /// </summary>
        [DataMember]
        public int Reuses { get; set; }

        /// <summary>
        /// When the response was last used
        /// </summary>
        [DataMember]
        public DateTime DateLastReused { get; set; }

        /// <summary>
        /// Appended by callers as a sentinel when a result list is cut short. It is static and not
        /// readonly, so any assignment changes it for every caller; the same text is declared in
        /// the other search result classes.
        /// </summary>
        public static string MoreItemsString = "MORE ITEMS AVAILABLE";
        /// <summary>
        /// Method hack to serialize without errors.
        /// </summary>
        public PopularitySearchResultItem()
        {
            // DataContractSerializer does not run constructors when deserializing, so these
            // defaults apply only to items built in code. Strings start empty rather than null so
            // that code filling an item needs no null checks.
            Id = string.Empty;
            // default(DateTime) is DateTime.MinValue with Kind Unspecified. Every date here uses
            // it to mean "not set", and DateLiked and DateLastReused keep it until a like or reuse
            // happens.
            DateCreatedUtc = default(DateTime);
            DateModified = default(DateTime);
            SiteId = Guid.Empty;
            EmployeeId = Guid.Empty;
            EmployeeName = string.Empty;
            InteractionId = string.Empty;
            CaseId = string.Empty;
            Liked = false;
            DateLiked = default(DateTime);
            Reuses = 0;
            DateLastReused = default(DateTime);
        }

        /// <summary>
        /// Copies each argument as given, with no null or range checks. Null strings and negative
        /// reuse counts are stored unchanged.
        /// </summary>
        public PopularitySearchResultItem(
            string id,
            DateTime dateCreatedUtc,
            DateTime dateModifiedUtc, 
            Guid siteId,
            Guid employeeId,
            string employeeName,
            string interactionId,
            string caseId,
            bool liked,
            DateTime dateLiked,
            int reuses,
            DateTime dateLastReused
        )
        {
            Id                  = id;
            DateCreatedUtc      = dateCreatedUtc;
            // The parameter is named as UTC, but the property name does not say so; nothing here
            // converts or checks DateTimeKind.
            DateModified        = dateModifiedUtc;
            SiteId              = siteId;
            EmployeeId          = employeeId;
            EmployeeName        = employeeName;
            InteractionId       = interactionId;
            CaseId              = caseId;
            Liked               = liked;
            DateLiked           = dateLiked;
            Reuses              = reuses;
            DateLastReused      = dateLastReused;
        }
    }
}
