/*
 * Declares a chat account that logs in with a username and password and then works on named rooms:
 * joining, sending, reading messages, and closing, junking, nudging or deleting conversations.
 * Most operations return a boolean task; SmsHelper treats a false result as a failure and logs it.
 */
namespace Elderix.Routing.Common.Chat
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using jaltaRen.Ccmwa;
    using jaltaRen.Ccmwa.ViewModels;

    public interface IChatBot
    {
        IChatProxy Proxy { get; }

        string Id { get; }

        string Username { get; }

        string Password { get; }

        bool IsLoggedIn { get; }

        Task<bool> Login();

        Task<bool> Logout();

        Task<RoomViewModel> JoinRoom(string roomName, string inviteCode = "", string userId = "");

        Task<bool> LeaveRoom(string roomName, string userId = "");

        Task<bool> Send(string content, string roomName, string userId = "");

        Task<bool> SmsMessage(string username, string message, string smsNumbers, string inviteCode, string smsId);

        /// <summary>
        /// maxMessages caps how many messages are returned and defaults to 100;
        /// SmsHelper.DeleteRoom passes int.MaxValue to get the full transcript.
        /// </summary>
        Task<IEnumerable<MessageViewModel>> GetRoomMessages(string name, int maxMessages = 100);

        Task<bool> DeleteRoom(string name);

        Task<bool> IsActiveConversation(string conversationId);

        Task<bool> AuditClosedChatConversations();

        Task<bool> JunkConversation(string roomName);

        Task<bool> NoReplyConversation(string roomName);

        Task<bool> CloseConversation(string roomName);

        Task<bool> NudgeRoom(string roomName);

        Task<bool> AuditSystemInboxChatSMSConversations(List<string> systemInboxConversations);
    }
}
