/*
 * Holds attachment content both as a MemoryStream and as a byte array, plus its MIME type.
 */
using System.IO;

namespace Elderix.RenvoVik.Models
{
    public class EmailAttachmentStream
    {
        public MemoryStream AttachmentMemoryStream { get; set; }

        public byte[] AttachmentByteArray { get; set; }

        public string MimeType { get; set; }
    }
}
