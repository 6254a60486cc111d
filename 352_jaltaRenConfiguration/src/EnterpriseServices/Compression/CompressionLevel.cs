namespace jaltaRen.Configuration.EnterpriseServices.Compression
{
  /// <summary>
  /// Represents the valid values for compression level.
  /// </summary>
  public enum CompressionLevel
  {
    /// <summary>
    /// The compression operation should complete as quickly as possible, even if the resulting file is not optimally compressed.
    /// </summary>
    Fast = 1,

    /// <summary>
    /// Makes use of both the fast and optimal compression operations to provide a balance between compressed file size and the time it takes to compress the file.
    /// <para>In the .NET this will map to the Optimal compression level.</para>
    /// </summary>
    Normal = -1,

    /// <summary>
    /// The compression operation should be optimally compressed, even if the operation takes a longer time to complete.
    /// </summary>
    Maximum = 9,

    /// <summary>
    /// No compression should be performed on the file.
    /// </summary>
    NoCompression = 0,
  }
}
