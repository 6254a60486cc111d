using System;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
  /// <summary>
  /// Represents ProgressState Enum Values.
  /// </summary>
  public enum ProgressState
  {
    /// <summary>
    /// Status equal to 0
    /// </summary>
    Started = 0,
    /// <summary>
    /// Status equal to 1
    /// </summary>
    Downloading = 1,
    /// <summary>
    /// Status equal to 2
    /// </summary>
    Completed = 2,
    /// <summary>
    /// Status equal to 3
    /// </summary>
    Offline = 3,
    RestorePrimary = 4,
    Aborted = 5,
  };
}
