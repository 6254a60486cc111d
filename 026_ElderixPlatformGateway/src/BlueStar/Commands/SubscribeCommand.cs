/*
 * Wraps a ready-made command string as a CmdBase so it can be queued on the presence event socket.
 * The socket writes ToString() followed by a blank line, and ToString returns that string
 * unchanged.
 */
using Elderix.PlatformGateway.BlueStar.Enum;
using Elderix.PlatformGateway.Common;

namespace Elderix.PlatformGateway.BlueStar.Commands
{
    public class SubscribeCommand : CmdBase
    {
        private readonly string mCommand;
        private readonly CommandReply mCmd;
        /// <summary>
        /// Arguments always returns this empty string, so nothing is added to the command text.
        /// </summary>
        private readonly string mArgs = string.Empty;

        public SubscribeCommand(string command)
        {
            mCommand = command;
        }

        public override string ToString()
        {
            return Command;
        }

        public override string Command
        {
            get { return mCommand; }
        }

        public override string Arguments
        {
            get { return mArgs; }
        }

        public override CommandReply CmdReply
        {
            get { return mCmd; }
        }
    }
}
