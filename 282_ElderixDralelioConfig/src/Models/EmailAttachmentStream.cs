/*
 * Holds one attachment's content both as a MemoryStream and as a byte array, together with its
 * MIME type string.
 */
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    public class EmailAttachmentStream
    {
        public System.IO.MemoryStream AttachmentMemoryStream { get; set; }
        public byte[] AttachmentByteArray { get; set; }
        public string MimeType { get; set; }
    }
}
