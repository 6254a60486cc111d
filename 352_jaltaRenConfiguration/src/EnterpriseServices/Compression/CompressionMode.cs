namespace jaltaRen.Configuration.EnterpriseServices.Compression
{
  /// <summary>
  /// Specifies the compression mode.
  /// </summary>
  public enum CompressionMode
  {
    /// <summary>
    /// No compression to be performed on the object.
    /// </summary>
    None = 0,

    /// <summary>
    /// Uses GZip compression.
    /// </summary>
    GZip = 1,

    /// <summary>
    /// Uses Deflate compression.
    /// </summary>
    Deflate = 2
  }
}
