namespace jaltaRen.Ccmwa.ViewModels;

/// <summary>
/// A finished conversation: the room with its handling agent and recent messages, who it came
/// from, and whether the agent closed it as junk, as needing no reply, or as abandoned.
/// </summary>
public class SupportCompleteViewModel
{
    public RoomViewModel Room { get; set; }

    public string From { get; set; }

    public string FromEmail { get; set; }

    public bool IsJunk { get; set; }

    public bool IsNoReply { get; set; }

    public bool IsAbandon { get; set; }
}
