/*
 * Abstracts creating a chat bot from an id, credentials and a proxy.
 */
using Elderix.Routing.Common.Ccmwa;
using jaltaRen.Ccmwa;

namespace Elderix.Routing.Multimedia.Ccmwa
{
    public interface IChatBotFactory
    {
        IChatBot CreateChatBot(string id, string username, string password, IChatProxy proxy);
    }
}
