/// <summary>
/// Options for indicating the comparison method.
/// </summary>
public enum CompareByOptions
{
    /// <summary>
    /// Indicates comparison by <see cref="System.IO.FileInfo.FullName"/>.
    /// </summary>
    FileName = 0,

    /// <summary>
    /// Indicates comparison by <see cref="System.IO.FileSystemInfo.LastWriteTime"/>.
    /// </summary>
    LastWriteTime = 1,

    /// <summary>
    /// Indicates comparison by <see cref="System.IO.FileInfo.Length"/>.
    /// </summary>
    Length = 2
};
