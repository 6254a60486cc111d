/*
 * Pairs an open Stream with its MIME type and file name for one conversation; the class itself
 * never disposes the stream.
 */
using System.IO;

namespace Elderix.DralelioConfig.Models
{
    public class EmailFileResourceInfo
    {
        public string ConversationId { get; set; }
        public Stream FileStream { get; set; }
        public string Mimetype { get; set; }
        public string FileName { get; set; }
    }
}
