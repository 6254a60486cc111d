namespace jaltaRen.Configuration.EnterpriseServices.Communications.Types
{
  /// <summary>
  /// Represents valid Chat user status values.
  /// </summary>
  public enum ChatUserStatus
  {
    /// <summary>
    /// Status Unknown
    /// </summary>
    Unknown = 0,
    /// <summary>
    /// Status Offline
    /// </summary>
    Offline = 1,
    /// <summary>
    /// Status Online
    /// </summary>
    Online = 2,
    /// <summary>
    /// Status Invisible
    /// </summary>
    Invisible = 6,
    /// <summary>
    /// Status Busy
    /// </summary>
    Busy = 10,
    /// <summary>
    /// Status Be Right Back
    /// </summary>
    BeRightBack = 14,
    /// <summary>
    /// Status Idle
    /// </summary>
    Idle = 18,
    /// <summary>
    /// Status Away
    /// </summary>
    Away = 34,
    /// <summary>
    /// Status On The Phone
    /// </summary>
    OnThePhone = 50,
    /// <summary>
    /// Status Out To Lunch
    /// </summary>
    OutToLunch = 66,
    /// <summary>
    /// Status In A Meeting
    /// </summary>
    InAMeeting = 82,
    /// <summary>
    /// Status Out Of Office
    /// </summary>
    OutOfOffice = 98,
    /// <summary>
    /// Status Do Not Disturb
    /// </summary>
    DoNotDisturb = 114,
    /// <summary>
    /// Status In A Conference
    /// </summary>
    InAConference = 130,
    /// <summary>
    /// Status Inactive
    /// </summary>
    Inactive = 162,
    /// <summary>
    /// Status Local Finding Server
    /// </summary>
    LocalFindingServer = 256,
    /// <summary>
    /// Status Local Connecting To Server
    /// </summary>
    LocalConnectingToServer = 512,
    /// <summary>
    /// Status Local Synchronizing With Server
    /// </summary>
    LocalSynchronizingWithServer = 768,
    /// <summary>
    /// Status Local Disconnecting From Server
    /// </summary>
    LocalDisconnectingFromServer = 1024,
    Available = 1025,
    UnRegistered = 1026,
    AnsweringInbound = 1027,
    AnsweringOutbound = 1028,
    OnACallWaitingForInbound = 1029,
    MultipleConnections = 1030,
    ConnectedButNotLoggedIn = 1031,
    WorkReady = 1032,
    WorkNotReady = 1033,
    Unavailable = 1034,
  }
}
