/*
 * Holds a note's text, sender, and creation and modification times, keyed by a string Id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.DralelioConfig.Models
{
    public class NoteModel : Resource
    {
        [Key]
        public string Id { get; set; }
        public string Text { get; set; }
        public string From { get; set; }
        /// <summary>
        /// The timestamps keep their UTC offset.
        /// </summary>
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
    }
}
