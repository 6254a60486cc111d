/*
 * Carries an uploaded file as Base64 text together with its type configuration.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class FileUploadModel
    {
        public String Base64String { get; set; }
        public FileConfigModel Config { get; set; }
    }
}
