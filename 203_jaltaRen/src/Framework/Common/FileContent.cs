/*
 * A JSON-serializable record of a file's bytes and its path names, each property written under a
 * key equal to its own name.
 */
using Newtonsoft.Json;

namespace jaltaRen.Framework.Common
{
    [JsonObject]
    public class FileContent
    {
        [JsonProperty("Content")]
        public byte[] Content { get; set; }

        [JsonProperty("FilePath")]
        public string FilePath { get; set; }

        [JsonProperty("FolderPath")]
        public string FolderPath { get; set; }

        [JsonProperty("FullName")]
        public string FullName { get; set; }
    }
}
