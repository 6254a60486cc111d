namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    /// <summary>
    /// Matches IExternalMessageHandler.OnExternalMessage, so that method can be subscribed
    /// directly. messageData is untyped, so sender and receiver must agree on its type for each
    /// messageName.
    /// </summary>
    public delegate void ExternalMessageHandler(
        object sender,
        string messageName,
        object messageData);

    /// <summary>
    /// All clients (i.e. allocated widgets) can send messages to  other other clients 
    /// The  clients simply post their messages to the underlying shell who will deliver 
    /// it to the correct recepient.
    /// </summary>
    public interface IExternalMessageHandler
    {
        /// <summary>
        /// Messaging is also delivered via events. To listen for events any client can simply
        /// register itself as the client gets instiated.
        /// </summary>
        void OnExternalMessage(
            object sender,
            string messageName,
            object messageData);
    }
}
