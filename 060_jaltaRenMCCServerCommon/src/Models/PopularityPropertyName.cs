/*
 * Lists the field names of a popularity record. Members up to Type take implicit values 0 to 12,
 * and the rest carry explicit values 13 to 25.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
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
        Type,
        /// <summary>
        /// The explicit values start at 13, right after Type, so a member inserted before Type
        /// would share 13 with Actions.
        /// </summary>
        Actions = 13,
        CreatedBy = 14,
        ElasticDateIndexed = 15,
        FilterQuery = 16,
        IndexName = 17,
        IsLongTerm = 18,
        ItemId = 19,
        KeywordEn = 20,
        KeywordFr = 21,
        LastModifiedDateTime = 22,
        MessageDate = 23,
        ProductId = 24,
        RelatedId = 25,
    }
}
