namespace Ccmwa.Models
{
    /// <summary>
    /// How one section of a client config script is delimited, and its place (Index) in the file.
    /// </summary>
    public class ClientConfigurationSection
    {
        public int Index { get; set; }
        public string SectionName { get; set; }
        public string SectionStartDelimiter { get; set; }
        public string SectionEndDelimiter { get; set; }
        public string LastLineDelimiter { get; set; }
        public string NestedSectionStartDelimiter { get; set; }
        public string NestedSectionEndDelimiter { get; set; }
        public string NestedLastLineDelimiter { get; set; }
    }
}
