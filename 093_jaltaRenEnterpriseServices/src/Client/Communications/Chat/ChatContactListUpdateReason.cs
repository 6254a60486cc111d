/*
 * Three reasons for a chat contact list update, numbered 0 to 2.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
    public enum ChatContactListUpdateReason
    {
        UserLoggedIn = 0,
        UserLoggedOut = 1,
        UserStatusChanged = 2
    }
}
