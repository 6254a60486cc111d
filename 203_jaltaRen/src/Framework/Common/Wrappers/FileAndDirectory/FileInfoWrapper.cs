/*
 * Wraps a FileInfo behind IFileInfoWrapper, so callers read a file's size and folder through an
 * interface they can substitute.
 */
namespace jaltaRen.Framework.Common.Wrappers.FileAndDirectory
{
    using System.IO;

    public class FileInfoWrapper : IFileInfoWrapper
    {
        private readonly FileInfo mFileInfo;

        public FileInfoWrapper(string path)
        {
            mFileInfo = new FileInfo(path);
        }

        /// <summary>
        /// Length throws FileNotFoundException when the file does not exist.
        /// </summary>
        public long Length
        {
            get
            {
                return mFileInfo.Length;
            }
        }

        public string DirectoryName
        {
            get
            {
                return mFileInfo.DirectoryName;
            }
        }
    }
}
