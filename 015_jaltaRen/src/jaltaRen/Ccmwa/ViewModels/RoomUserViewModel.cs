using System;

namespace jaltaRen.Ccmwa.ViewModels;

/// <summary>
/// A user joining, typing in or leaving a room.
/// </summary>
public class RoomUserViewModel
{
    public UserViewModel User { get; set; }

    public string Room { get; set; }

    public bool IsOwner { get; set; }

    public Exception Exception { get; set; }
}
