namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Template located by folder path.
    /// </summary>
    public class ReplyTemplateModel
    {
        public string Path { get; set; }
        public string Template { get; set; }
        public string TemplateName { get; set; }
    }
}
