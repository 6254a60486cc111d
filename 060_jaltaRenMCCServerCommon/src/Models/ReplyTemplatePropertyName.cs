namespace jaltaRen.MCC.Server.Common.Models
{
    /// <summary>
    /// Reply template fields, matching IReplyTemplateRecord.
    /// </summary>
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
        Actions,
        BodyNoHtml,
        BodyRawText,
        Category,
        CreatedBy,
        ElasticDateIndexed,
        LastModifiedBy,
        LastModifiedDateTime,
        MessageDate,
        ModifiedBy,
        Name,
        Number,
        ReplyTemplate,
    }
}
