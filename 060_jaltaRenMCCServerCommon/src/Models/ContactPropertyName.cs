/*
 * Lists the field names of a contact record. The implicit members run from 0 to 12 and end at
 * Type, and the explicit ones continue from 13 to 23.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum ContactPropertyName
    {
        Id,
        DateCreated,
        DateModified,
        SiteKey,
        Name,
        Email,
        Phone,
        ReversePhone,
        MobilePhone,
        ReverseMobilePhone,
        Custom,
        Extension,
        Type,
        /// <summary>
        /// A member inserted above would push Type to 13, so it would share that value with
        /// AccountId.
        /// </summary>
        AccountId = 13,
        Actions = 14,
        ContactId = 15,
        ContactName = 16,
        CreatedBy = 17,
        DateIndexed = 18,
        ElasticDateIndexed = 19,
        InboundAddress = 20,
        LastModifiedDateTime = 21,
        MessageDate = 22,
        ModifiedBy = 23,
    }
}
