namespace jaltaRen.MCC.Server.Common.Models
{
    /// <summary>
    /// Popularity index fields; the Liked and Reuses names match those on IPopularityRecord.
    /// </summary>
    public enum PopularityPropertyName
    {
        Id,
        DateCreated,
        DateModified,
        SiteKey,
        EmployeeId,
        EmployeeName,
        InteractionId,
        CaseId,
        Liked,
        DateLiked,
        Reuses,
        DateLastReused,
        Type
    }
}
