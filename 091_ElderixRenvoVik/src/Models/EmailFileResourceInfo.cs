/*
 * Bundles an open Stream with its conversation id, MIME type and file name.
 */
using System.IO;

namespace Elderix.RenvoVik.Models
{
    public class EmailFileResourceInfo
    {
        public string ConversationId { get; set; }
        public Stream FileStream { get; set; }
        public string Mimetype { get; set; }
        public string FileName { get; set; }
    }   
}
