using System.IO;

namespace jaltaRen.MCC.Server.Common.Models {
    /// <summary>
    /// Carries one attachment file between layers. The stream is held as given, and its lifetime
    /// belongs to whoever reads it.
    /// </summary>
    public class FileResourceInfo {
        /// <summary>
        /// The unique id for a given conversation id.
        /// </summary>
        public string ConversationId {
            get; set;
        }

        /// <summary>
        /// The unique id/virtual path to the file 
        /// </summary>
        public string WebPath {
            get; set;
        }

        /// <summary>
        /// Represent file stream
        /// </summary>
        public Stream FileStream {
            get; set;
        }

        /// <summary>
        /// Represent mime type of email attachment.
        /// </summary>
        public string Mimetype {
            get; set;
        }

        /// <summary>
        /// The name of attachment file name.
        /// </summary>
        public string FileName {
            get; set;

        }
    }
}
