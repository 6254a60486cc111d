/*
 * Holds the caller's current room name, client id, user id and user agent for a command;
 * CreateSessionCommand overwrites RoomName with the room it is about to create.
 */
namespace Ccmwa.Commands
{
    public class CallerContext
    {
        public string RoomName
        {
            get;set;
        }

        public string ClientId
        {
            get;set;
        }

        public string UserId
        {
            get;set;
        }

        public string UserAgent
        {
            get;set;
        }
    }
}
