using FileType = Elderix.DralelioConfig.Models.FileType;
using jaltaRen.Common;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// A class for holding the configuration information of a file to be uploaded.
    /// The UploadFile helper call should be used to create an instance of this class.
    /// </summary>
    public class FileConfigModel
    {        
        /// <summary>
        /// Upload settings paired with the base64 payload in FileUploadModel; the type and
        /// extension describe the content.
        /// </summary>
        public FileType FileType { get; set; }
        public string Extension { get; set; }
    }
}
