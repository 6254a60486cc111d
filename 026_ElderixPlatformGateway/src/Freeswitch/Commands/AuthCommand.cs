/*
 * Builds the "auth" command that carries a password, keeps the password out of its text form and
 * turns the raw response into a success flag.
 */
using System;
using Elderix.PlatformGateway.Common;

namespace Elderix.PlatformGateway.Freeswitch.Commands
{
    public class AuthCommand: CmdBase
    {
        private readonly string mPassword;

        public AuthCommand(string password)
        {
            MaskCommand = true;
            mPassword = password;
        }
        public override string Command
        {
            get { return "auth"; }
        }

        public override string Arguments
        {
            get { return mPassword; }
        }

        public override CommandReply CmdReply
        {
            get { return mCmdReply; }
        }

        /// <summary>
        /// The password never appears here; a fixed placeholder is printed in its place.
        /// </summary>
        public override string ToString ()
        {
            return String.Format ("{0} {1}",Command,"<password>");
        }

        /// <summary>
        /// Success is a plain substring test: any reply containing "+OK", such as "+OK accepted",
        /// counts. The reply is stored before it is returned, so CmdReply gives it back afterwards.
        /// </summary>
        public override CommandReply CreateReply(string dataToParse)
        {
            bool success = false;
            if (dataToParse.Contains("+OK"))
            {
                success = true;
            }
            var commandReply = new CommandReply(success, dataToParse);
            mCmdReply = commandReply;
            return commandReply;
        }
    }
}
