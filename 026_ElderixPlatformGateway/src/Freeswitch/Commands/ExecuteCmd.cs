/*
 * Builds a message telling the channel with the given uuid to run a named application with an
 * argument. It is rendered as a SendMsg block of header lines.
 */
using Elderix.PlatformGateway.Common;
using System;

namespace Elderix.PlatformGateway.Freeswitch.Commands
{
    public class ExecuteCmd : CmdBase
    {
        private readonly string mArg;
        private readonly string mUuid;
        private readonly string mCommand;


        public  override string Command
        {
            get { return mCommand; }
        }

        public  override string Arguments
        {
            get { return mArg; }
        }

        public override CommandReply CmdReply
        {
            get { return mCmdReply; }
        }


        /// <summary>
        /// Only the uuid is set here, so Command and Arguments stay null and ToString emits empty
        /// execute-app-name and execute-app-arg headers.
        /// </summary>
        public ExecuteCmd (string uuid)
        {
            if (string.IsNullOrEmpty(uuid))
            {
                throw new ArgumentNullException("uuid");
            }
            mUuid = uuid;
        }

        /// <summary>
        /// All three strings must be non-empty. The argument is checked first, so when several are
        /// missing the exception names "arg".
        /// </summary>
        public ExecuteCmd (string uuid, string callCommand, string arg, bool waitForResponse = true)
        {
            if (string.IsNullOrEmpty(arg))
            {
                throw new ArgumentNullException("arg");
            }
            if (string.IsNullOrEmpty(uuid))
            {
                throw new ArgumentNullException("uuid");
            }
            if (string.IsNullOrEmpty(callCommand))
            {
                throw new ArgumentNullException("callCommand");
            }
            mArg = arg;
            mUuid = uuid;
            mCommand = callCommand;
            WaitForResponse = waitForResponse;
        }

        public override string ToString ()
        {
            // The header call-command is always the literal "execute", and the trailing newline
            // ends the last header.
            return String.Format ("SendMsg {0}\ncall-command: {1}\nexecute-app-name: {2}\nexecute-app-arg: {3}\n", mUuid, "execute", mCommand, mArg);
        }
    }
}
