/*
 * Holds the date range, sent-files flag and archive path that the view models read and write.
 */
using System;

namespace UsageStatisticsUploader.Models
{
    public class Archive
    {
        public DateTime StartDate { get; set; }
        
        public DateTime EndDate { get; set; }

        public bool CollectSent { get; set; }

        public string ArchiveLocation { get; set; }
    }
}
