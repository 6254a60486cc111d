using System;

namespace jaltaRen.Ccmwa.ViewModels;

/// <summary>
/// One chat or SMS message of a room. Exception is set instead of the data when the message could
/// not be read.
/// </summary>
public class MessageViewModel
{
    public string Content { get; set; }

    public DateTimeOffset When { get; set; }

    public UserViewModel User { get; set; }

    public string Room { get; set; }

    public DateTimeOffset RoomCreatedOn { get; set; }

    public Exception Exception { get; set; }
}
