namespace JalreNo.Chat.Generated
{
    /// <summary>
    /// The chat client's constructor: every call of its partials goes through this requester,
    /// built for the chat service as the admin and presence clients are for theirs.
    /// </summary>
    public partial class ChatService
    {
        protected readonly ServiceRequester serviceRequester;

        public ChatService(CloudLinkParams param)
        {
            serviceRequester = new ServiceRequester("chat", param);
        }
    }
}
