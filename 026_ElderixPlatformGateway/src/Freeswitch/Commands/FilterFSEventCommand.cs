/*
 * Holds a command name and argument sent as bare text with no prefix, so "filter" with "a b"
 * becomes "filter a b". Its constructor sets no wait flag, unlike ApiCmd and ExecuteCmd.
 */
using Elderix.PlatformGateway.Common;
using System;

namespace Elderix.PlatformGateway.Freeswitch.Commands
{
    public class FilterFSEventCommand : CmdBase
    {
        private readonly string mArg;
        private readonly string mCommand;

        public FilterFSEventCommand (string cmd, string arg)
        {
            mCommand = cmd;
            mArg = arg;
        }



        public override string Command
        {
            get { return mCommand; }
        }

        public override string Arguments
        {
            get { return mArg; }
        }

        public override CommandReply CmdReply
        {
            get { return mCmdReply; }
        }


        public override string ToString ()
        {
            return String.Format ("{0} {1}",Command, Arguments );
        }
    }
}
