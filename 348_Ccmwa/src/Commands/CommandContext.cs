/*
 * Bundles the repository, cache, chat service and notification service that each command's Execute
 * receives.
 */
using Ccmwa.Services;

namespace Ccmwa.Commands
{
    public class CommandContext
    {
        public IJabbrRepository Repository { get; set; }
        public ICache Cache { get; set; }
        public IChatService Service { get; set; }
        public INotificationService NotificationService { get; set; }
    }
}
