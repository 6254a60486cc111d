namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// A class for holding the configuration and base64 encoded string of the file to be uploaded.
    /// </summary>
    public class FileUploadModel
    {
        /// <summary>
        /// File content as base64 text; decoding follows the settings in Config.
        /// </summary>
        public string Base64String { get; set; }
        public FileConfigModel Config { get; set; }
    }
}
