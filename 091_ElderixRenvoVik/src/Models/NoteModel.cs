/*
 * Holds a note's text and From string, keyed by a string Id, with creation and modification times.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    public class NoteModel : Resource
    {
        [Key] public string Id { get; set; }
        public string Text { get; set; }
        public string From { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
    }
}
