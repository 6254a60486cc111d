/*
 * Holds two strings for one email attachment: its file name and a formatted name with size, as set
 * by callers.
 */
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    public class EmailAttachmentResponse
    {
        public string FileName { get; set; }
        public string FormattedFileNameWithSize { get; set; }
    }
}
