/*
 * Holds the single nested media-type field name, with value 0.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum NestedMediaTypePropertyName
    {
        MediaTypes_MediaType
    }
}
