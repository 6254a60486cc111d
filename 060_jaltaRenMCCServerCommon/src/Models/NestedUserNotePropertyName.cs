/*
 * Lists the nested user-note field names, each with a UserNotes_ prefix. Unlike the plain note
 * names, this set adds CustomerText.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum NestedUserNotePropertyName
    {
        UserNotes_Id,
        UserNotes_CustomerText,
        UserNotes_Text,
        UserNotes_From,
        UserNotes_CreatedOn,
        UserNotes_ModifiedOn
    }
}
