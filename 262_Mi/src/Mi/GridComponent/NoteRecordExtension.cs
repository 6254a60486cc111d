/*
 * Copies a nested index note into a new NoteModel field by field, mapping the record's Text to
 * Content, and creates a fresh instance on each call.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

namespace Mi.GridComponent
{
	internal static class NoteRecordExtension
    {
        public static NoteModel ToNoteModel(this NestedNoteRecord note)
        {
            return new NoteModel
            {
                Id = note.Id,
                From = note.From,
                Content = note.Text,
                CreatedOn = note.CreatedOn,
                ModifiedOn = note.ModifiedOn
            };
        }
	}
}
