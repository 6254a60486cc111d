using System;

namespace jaltaRen.Ccmwa.ViewModels;

/// <summary>
/// A customer's request for an agent in a room: Queue is the queue id asked for, MediaServerId the
/// chat or SMS media server that took it.
/// </summary>
public class SupportRequestViewModel
{
    public RoomViewModel Room { get; set; }

    public string Queue { get; set; }

    public string From { get; set; }

    public string FromEmail { get; set; }

    public string Id { get; set; }

    public bool IsSms { get; set; }

    public string InitialMessage { get; set; }

    public string MediaServerId { get; set; }

    public Exception Exception { get; set; }
}
