/*
 * Wraps a DirectoryInfo behind IDirectoryInfoWrapper, so callers read a directory's creation time
 * and full path through an interface they can substitute.
 */
namespace jaltaRen.Framework.Common.Wrappers.FileAndDirectory
{
    using System;
    using System.IO;

    public class DirectoryInfoWrapper : IDirectoryInfoWrapper
    {
        private readonly DirectoryInfo mDirectoryInfo;

        public DirectoryInfoWrapper(string path)
        {
            // DirectoryInfo throws here on a null or empty path.
            mDirectoryInfo = new DirectoryInfo(path);
        }

        public DateTime CreationTimeUtc
        {
            get
            {
                return mDirectoryInfo.CreationTimeUtc;
            }
        }

        public string FullName
        {
            get
            {
                return mDirectoryInfo.FullName;
            }
        }
    }
}
