/*
 * Plain data holder for database and tracking-table size figures. Every value is set from outside
 * and nothing is computed here.
 */
using System.Data.Entity;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    public class DatabaseUseage
    {
        // Holds database size information
        public string DatabaseName { get; set; }
        public decimal DatabaseSize { get; set; }
        public decimal UnallocatedSpace { get; set; }

        // Holds table size information
        public decimal Reserved { get; set; }
        public decimal Data { get; set; }
        public decimal IndexSize { get; set; }
        public decimal Unused { get; set; }

        /// <summary>
        /// Percentages are stored as given; nothing here derives them from the size fields.
        /// </summary>
        public decimal UnallocatedPercentage { get; set; }
        public decimal UnusedPercentage { get; set; }

        public string TrackingTableName { get; set; }
        public decimal TrackingTableRows { get; set; }
        public decimal TrackingTableUsedInDatabasePercentage { get; set; }

        /// <summary>
        /// Unit is a separate string, and no value is converted by it.
        /// </summary>
        public string Unit { get; set; }
    }
}
