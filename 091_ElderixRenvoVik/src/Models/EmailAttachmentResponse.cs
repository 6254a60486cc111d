/*
 * Pairs an attachment file name with a display name that includes its size.
 */
namespace Elderix.RenvoVik.Models
{
    public class EmailAttachmentResponse
    {
        public string FileName { get; set; }

        public string FormattedFileNameWithSize { get; set; }
    }
}
