/*
 * Describes a background API request made of a command, an argument and a caller-supplied job id,
 * which goes on its own "job-uuid:" header line.
 */
using System;
using Elderix.PlatformGateway.Common;

namespace Elderix.PlatformGateway.Freeswitch.Commands
{
    public class BgApiCmd : CmdBase
    {
        private readonly string mArg;
        private readonly string mJobId;
        private readonly string mCommand;

        public BgApiCmd(string cmd, string arg, string jobId)
        {
            mArg = arg;
            mJobId = jobId;
            mCommand = cmd;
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
        /// For example, cmd "status", arg "" and job "42" give "bgapi status \njob-uuid: 42",
        /// keeping the space before the newline.
        /// </summary>
        public override string ToString()
        {
            return String.Format("bgapi {0} {1}\njob-uuid: {2}", mCommand, mArg, mJobId);
        }
    }
  
}
