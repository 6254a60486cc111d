/*
 * Adds a CustomerText string to the fields inherited from NoteModel.
 */
namespace Elderix.RenvoVik.Models
{
    public class UserNoteModel : NoteModel
    {
        public string CustomerText { get; set; }
    }
}
