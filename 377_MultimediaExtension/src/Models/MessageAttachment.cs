/*
 * Plain data holder for an attachment's name, size and location.
 */
namespace MultimediaExtension.Models
{
    public class MessageAttachment
    {
        public string Name { get; set; }
        public double Size { get; set; }
        public string Location { get; set; }
    }
}
