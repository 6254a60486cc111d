/*
 * Defines the contract for a connector that starts, stops and recovers a set of chat bots. It
 * looks bots up by id or by chat, SMS or both server kinds, and publishes ringing, completion and
 * message events as observable streams. Each bot logs in and out and acts on rooms and
 * conversations through async calls that return Task<bool> or view models.
 */
using jaltaRen.Ccmwa;
using jaltaRen.Ccmwa.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;


namespace Elderix.Routing.Common.Ccmwa
{
    public interface ICcmwaConnector
    {
        Task Start();
        void Stop();
        void Recover();

        bool Recovering { get; set; }
        /// <summary>
        /// Optional defaults such as tryLogin = true are compiled into each call made through the
        /// interface, so callers get true even if an implementation declares another default.
        /// </summary>
        IChatBot GetBot(Guid id, bool tryLogin = true);
        IEnumerable<IChatBot> GetChatServerBots();
        IEnumerable<IChatBot> GetSmsServerBots();
        IEnumerable<IChatBot> GetSmsAndChatServerBots();
        IChatBot GetFirstLoggedMediaServerBot();
        IChatBot GetFirstLoggedInSmsBot();
        bool IsExceptionStartMustBeCalled(Exception ex);


        /// <summary>
        /// Consumers subscribe to these streams and must dispose the returned handle to stop
        /// receiving items.
        /// </summary>
        IObservable<SupportRequestViewModel> OnRinging { get; }
        IObservable<SupportCompleteViewModel> OnComplete { get; }
        IObservable<MessageViewModel> OnMessageInSmsRoom { get; }
        IObservable<MessageViewModel> OnMessageReceived { get; }
    }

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
        Task<IEnumerable<MessageViewModel>> GetRoomMessages(string name, int maxMessages = 100);
        Task<bool> DeleteRoom(string name);
        Task<bool> IsActiveConversation(string conversationId);
        Task<bool> AuditClosedChatConversations();
        Task<bool> JunkConversation(string roomName);
        Task<bool> NoReplyConversation(string roomName);
        Task<bool> CloseConversation(string roomName);
        Task<bool> NudgeRoom(string roomName);
        Task<bool> AuditSystemInboxChatSMSConversations(List<string> systemInboxConversations);
        Task<bool> EndConversation(string roomName, string userId);
    }
}
