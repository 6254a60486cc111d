/*
 * Lists the nested note field names, each with a Notes_ prefix, valued 0 to 4.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum NestedNotePropertyName
    {
        Notes_Id,
        Notes_Text,
        Notes_From,
        Notes_CreatedOn,
        Notes_ModifiedOn
    }
}
