/*
 * Opens a file for writing as a StreamWrapper2, either creating or truncating it or appending to
 * its end. No sharing is allowed unless a FileShare is given.
 */
using System;
using System.IO;

namespace SqlFunctions {
    sealed class FileWriteStream : StreamWrapper2 {
        internal FileWriteStream(string path)
            : this(path, false) {
        }

        internal FileWriteStream(string path, bool append)
            : this(path, append, FileShare.None) {
        }

        internal FileWriteStream(string path, bool append, FileShare share) {
            try {
                base.InnerStream = FileInfoWrapper.OpenStream(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write, share);
            }
            catch (Exception innerException) {
                throw new IOException(innerException.Message, innerException);
            }
        }
    }
}
