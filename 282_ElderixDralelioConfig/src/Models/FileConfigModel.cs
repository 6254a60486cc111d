/*
 * Pairs a file type with the file extension string that goes with it.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class FileConfigModel
    {
        public FileType FileType { get; set; }
        public String Extension { get; set; }
    }
}
