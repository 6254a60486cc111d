/*
 * Lists the field names of a reply template. Members up to Type take 0 to 9, and the rest carry
 * explicit values 10 to 22.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum ReplyTemplatePropertyName

    {
        Id,
        DateCreated,
        DateModified,
        SiteKey,
        CustomerText,
        Template,
        TemplateText,
        Media,
        Tags,
        Type,
        /// <summary>
        /// A member inserted before Type would push Type to 10, so it would share that value with
        /// Actions.
        /// </summary>
        Actions = 10,
        BodyNoHtml = 11,
        BodyRawText = 12,
        Category = 13,
        CreatedBy = 14,
        ElasticDateIndexed = 15,
        LastModifiedBy = 16,
        LastModifiedDateTime = 17,
        MessageDate = 18,
        ModifiedBy = 19,
        Name = 20,
        Number = 21,
        ReplyTemplate = 22,
    }
}
