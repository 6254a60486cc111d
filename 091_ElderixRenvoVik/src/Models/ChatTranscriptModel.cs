/*
 * Holds a chat transcript as one string body.
 */
namespace Elderix.RenvoVik.Models
{
    public class ChatTranscriptModel
    {
        public string Body { get; set; }
    }
}
