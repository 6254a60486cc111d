/*
 * Plain holder for a record's id, creation date, media, case, site key, archive path, interaction,
 * like and reuse data. It carries no Nest mapping and no normalization: every property stores
 * exactly what it is given. Only id and dateCreated must be passed to the constructor, and the
 * rest default to null.
 */
using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public class RecordBase
    {
        private string id;
        private DateTime? dateCreated;
        private string media;
        private string caseId;
        private Guid? siteKey;
        private string archivePath;
        private string interactionId;
        private bool? liked;
        private int? reuses;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Unlike the dates on the index records, this one gets no UTC conversion or truncation.
        /// </summary>
        public DateTime? DateCreated
        {
            get { return dateCreated; }
            set { dateCreated = value; }
        }

        public string Media
        {
            get { return media; }
            set { media = value; }
        }

        /// <summary>
        /// Case exposes the caseId field and constructor parameter under a different name.
        /// </summary>
        public string Case
        {
            get { return caseId; }
            set { caseId = value; }
        }

        public Guid? SiteKey
        {
            get { return siteKey; }
            set { siteKey = value; }
        }

        public string ArchivePath
        {
            get { return archivePath; }
            set { archivePath = value; }
        }

        public string InteractionId
        {
            get { return interactionId; }
            set { interactionId = value; }
        }

        public bool? Liked
        {
            get { return liked; }
            set { liked = value; }
        }

        public int? Reuses
        {
            get { return reuses; }
            set { reuses = value; }
        }

        /// <summary>
        /// The message file's path, set by ElasticsearchUtil.MoveToArchive for the caller's report.
        /// </summary>
        public string _messagePath { get; set; }

        public RecordBase(string id, DateTime? dateCreated,
                          string media = null, string caseId = null, Guid? siteKey = null,
                          string archivePath = null, string interactionId = null,
                          bool? liked = null, int? reuses = null)
        {
            // Assigns through the property setters; since they only store values, this is the same
            // as setting the fields directly.
            Id = id;
            DateCreated = dateCreated;
            Media = media;
            Case = caseId;
            SiteKey = siteKey;
            ArchivePath = archivePath;
            InteractionId = interactionId;
            Liked = liked;
            Reuses = reuses;
        }
    }
}
