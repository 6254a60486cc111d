using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;

namespace jaltaRen.CustomControls.WPF
{
    /// <summary>
    /// Delegate that is fired when a conversation is removed from the _ConversationManager
    /// </summary>
    /// <param name="e">list of conversation arguments</param>
    public delegate void ConversationRemovedDelegate(ConversationManagerEventArgs e);

    /// <summary>
    /// Delegate that is fired when a new conversation is added to the _ConversationManager
    /// </summary>
    /// <param name="e">list of conversation arguments</param>
    public delegate void NewConversationDelegate(ConversationManagerEventArgs e);

    /// <summary>
    /// Delegate that is fired when the client Lync state changes
    /// </summary>
    /// <param name="e">state change arguments</param>
    public delegate void LyncStateChangedDelegate(ClientStateChangedEventArgs e);

    /// <summary>
    /// Delegate that is fired when the client Lync Client disconnects
    /// </summary>
    public delegate void ClientDisconnectedDelegate();

    /// <summary>
    /// Delegate that is fired when Resize is called
    /// </summary>
    public delegate void ResizeConversationDelegate();

    /// <summary>
    /// Delegate that is fired when one of the conversation window's button is invoked.
    /// </summary>
    /// <param name="commandParameter">id of the button as a string</param>
    public delegate void ConversationWindowButtonDelegate(string commandParameter);

    /// <summary>
    /// Delegate that is fired when the ConversationPanel Window's Dock Button is invoked.
    /// </summary>
    /// <param name="conversationId">id of Conversation</param>
    public delegate void DockConversationDelegate(string conversationId);

    /// <summary>
    /// Delegate that is fird when one of the conversation Panels Transfer buttons is invoked
    /// </summary>
    /// <param name="conferencingUri">string conferencing Uri</param>
    /// <param name="transferToSip">string SIP URI of transfer recipient</param>
    public delegate void TransferToButtonDelegate(string conferencingUri, string transferToSip);

    /// <summary>
    /// Delegate for when the window closes.
    /// </summary>
    /// <param name="windowId">string id of window</param>
    public delegate void WindowClosedDelegate(string windowId);

    /// <summary>
    /// Delegate for the hiding of the Conversation Panel
    /// </summary>
    public delegate void HideConversationPanelDelegate();

    /// <summary>
    /// Delegate for bring into focus the Conversation Panel UI
    /// </summary>
    public delegate void FocusConversationPanelDelegate();
}
