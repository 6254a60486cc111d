namespace JalreNo.Chat.Generated.Model
{
    /// <summary>
    /// CloudLink chat model, written from its callers: only the members they use.
    /// </summary>
    public class ParticipantTypingAction
    {
    }
}
