using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    /// <summary>
    /// A file or folder that a web application of the Enterprise can not reach; the message (or
    /// the friendly message) names it.
    /// </summary>
    [Serializable]
    public class FileOrDirectoryDoesNotExistsException : ConfigException
    {
        public FileOrDirectoryDoesNotExistsException()
        { }

        public FileOrDirectoryDoesNotExistsException(string message)
            : base(message)
        { }

        protected FileOrDirectoryDoesNotExistsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
