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
        Type
    }
}
