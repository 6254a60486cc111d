/*
 * Wraps a command name and its argument string as an API request whose text is "api", the command
 * and the arguments joined by single spaces. By default the caller waits for a response.
 */
using Elderix.PlatformGateway.Common;
using System;

namespace Elderix.PlatformGateway.Freeswitch.Commands
{
    public class ApiCmd : CmdBase
    {
        private readonly string mArg;
        private readonly string mCommand;

        public ApiCmd (string cmd, string arg,  bool waitForResponse = true)
        {
            mCommand = cmd;
            mArg = arg;
            WaitForResponse = waitForResponse;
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

        /// <summary>
        /// Null arguments format as empty, so ("status", null) gives "api status " with a trailing
        /// space.
        /// </summary>
        public override string ToString ()
        {
            return String.Format ("api {0} {1}", Command, Arguments);
        }
    }
}
