/*
 * Get-only shape of one employee's like and reuse of an interaction within a case, with the dates
 * of the last like and the last reuse.
 */
using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public interface IPopularityRecord : IIndexRecord
    {
        Guid EmployeeId { get; }
        string EmployeeName { get; }
        string InteractionId { get; }
        string CaseId { get; }
        bool? Liked { get; }
        DateTime? DateLiked { get; }
        int? Reuses { get; }
        DateTime? DateLastReused { get; }
    }

}
