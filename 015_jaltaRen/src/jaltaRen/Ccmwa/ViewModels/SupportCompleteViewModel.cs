namespace jaltaRen.Ccmwa.ViewModels;

/// <summary>
/// A finished conversation: the room with its handling agent and recent messages.
/// </summary>
public class SupportCompleteViewModel
{
    public RoomViewModel Room { get; set; }
}
