using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using jaltaRen.Ccmwa.ViewModels;

namespace jaltaRen.Ccmwa;

public interface IChatProxy
{
    Task<bool> Connect();

    void Disconnect();

    /// <summary>
    /// userId defaults to an empty string, as it does in most of the members below.
    /// </summary>
    Task<bool> Login(string username, string password, string userId = "");
    /// <summary>
    /// Logout() and Logout(string userId = "") both exist, so a call with no arguments binds to the
    /// parameterless overload.
    /// </summary>
    Task<bool> Logout();

    Task<bool> Logout(string userId = "");

    Task<RoomViewModel> CreateRoom(string roomName, string userId = "");

    Task<string> LockRoom(string roomName, string userId = "");
    /// <summary>
    /// Joins the room.
    /// </summary>
    /// <param name="roomName">Name of the room.</param>
    /// <param name="inviteCode">The invite code.</param>
    /// <param name="userId">The user name required for chat providers</param>
    /// <returns>The room if the user managed to join, <c>null</c> otherwise.</returns>
    Task<RoomViewModel> JoinRoom(string roomName, string inviteCode = "", string userId = "");

    Task<bool> DeleteRoom(string roomName, string userId = "");

    Task<bool> LeaveRoom(string roomName, string userId = "");

    Task<bool> EndSession(string roomName, string userId = "", bool isJunk = false, bool isNoReply = false);

    Task<bool> CloseRoom(string roomName, string userId = "");

    Task<RoomViewModel> GetRoomInfo(string roomName, string userId = "");

    Task<IEnumerable<RoomViewModel>> GetRooms();

    /// <summary>
    /// count defaults to 100 messages.
    /// </summary>
    Task<IEnumerable<MessageViewModel>> GetPreviousMessages(string messageId, int count = 100);

    Task<IEnumerable<MessageViewModel>> GetRoomMessages(string roomName, int count = 100, string userId = "");

    Task<bool> IsActiveConversation(string conversationId);

    Task<bool> IsOverConfiguredActiveChatLimit();

    bool IsConnected { get; }

    ChatProxyConfig ChatProxyConfig { get; }

    ChatProxyState State { get; }

    Uri Address { get; }

    /// <summary>
    /// Events are pushed as observables, so consumers subscribe instead of polling.
    /// </summary>
    IObservable<MessageViewModel> OnMessageReceived { get; }

    IObservable<MessageViewModel> OnSmsMessageReceived { get; }
    IObservable<RoomUserViewModel> OnUserAdded { get; }

    IObservable<RoomUserViewModel> OnUserTyping { get; }

    IObservable<RoomViewModel> OnUserJoinedRoom { get; }

    IObservable<RoomUserViewModel> OnUserLeaveRoom { get; }

    IObservable<RoomViewModel> OnRoomCreated { get; }

    IObservable<SupportRequestViewModel> OnSupportRequest { get; }

    IObservable<SupportRequestViewModel> OnRequeue { get; }

    IObservable<RoomViewModel> OnSupportComplete { get; }

    Task<bool> Send(string content, string roomName, string userId = "");

    Task<bool> Typing(string roomName, string userId = "");

    Task<bool> Away(string note, string userId = "");

    Task<bool> CheckStatus();

    Task<UserViewModel> GetUserInfo();

    Task<UserViewModel> GetUserInfo(string userId);

    Task<bool> SmsMessage(string userName, string message, string smsNumbers, string inviteCode, string smsId, string userId = "");

    Task<bool> SmsMessageFailed(string userName, string message, string smsNumbers, string smsId, string userId = "");

    Task<bool> AuditClosedChatConversations();

    Task<bool> AuditSystemInboxChatSMSConversations(List<string> systemInboxConversations);

    /// <summary>
    /// Task that communicates with chat provider to nudge a chat room idle timer
    /// </summary>
    /// <param name="roomName">Name of the chat room being nudged.</param>
    /// <returns>The true if room was nudged and timer was reset or false if chat room could not be nudged</returns>
    Task<bool> NudgeRoom(string roomName);
    }
