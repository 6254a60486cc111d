/*
 * Lists the nested attachment field names, each with an Attachments_ prefix.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum AttachmentPropertyName
    {
        Attachments_Content,
        Attachments_Name,
        Attachments_Type,
        Attachments_Size
    }
}
