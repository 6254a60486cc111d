/*
 * Opens a file for reading while still letting others read and write it, and exposes it as a
 * StreamWrapper2.
 */
using System;
using System.IO;

namespace SqlFunctions {
    sealed class FileReadStream : StreamWrapper2 {
        internal FileReadStream(FileInfoWrapper file)
            : this(file.GetFullPath()) {
        }

        internal FileReadStream(string path) {
            try {
                base.InnerStream = FileInfoWrapper.OpenStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            catch (IOException) {
                throw;
            }
            catch (Exception innerException) {
                throw new IOException(innerException.Message, innerException);
            }
        }
    }
}
