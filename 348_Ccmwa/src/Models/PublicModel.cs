namespace Ccmwa.Models
{
    /// <summary>
    /// What the public chat and contact pages are given: the client configuration script and the
    /// tag templates that load the client's files.
    /// </summary>
    public class PublicModel
    {
        public string JsConfigPath { get; set; }
        public string LinkTagTemplate { get; set; }
        public string ScriptTagTemplate { get; set; }
        public string LinkTagNoCacheTemplate { get; set; }
        public string ScriptTagNoCacheTemplate { get; set; }
        public string BasePath { get; set; }
        public bool UseInternalClientConfig { get; set; }
    }
}
