// Written for this build: the command base of Elderix.PlatformGateway.Common, which is not in the tree,
// from the commands that derive from it (Freeswitch/Commands, BlueStar/Commands) and the event sockets
// that queue, send and answer them.
using System;
using System.Threading;

namespace Elderix.PlatformGateway.Common
{
    /// <summary>
    /// A command sent on a switch socket. The socket writes ToString (or "Command Arguments" when
    /// MaskCommand is set), hands the reply text to CreateReply through CallBackCommandReply, then
    /// sets ReplySignal to release a caller waiting for the reply.
    /// </summary>
    public abstract class CmdBase
    {
        protected CommandReply mCmdReply;

        protected CmdBase()
        {
            CreationDate = DateTime.Now;
            ReplySignal = new ManualResetEvent(false);
        }

        public abstract string Command { get; }
        public abstract string Arguments { get; }
        public abstract CommandReply CmdReply { get; }

        public DateTime CreationDate { get; private set; }
        public bool WaitForResponse { get; set; }
        public bool MaskCommand { get; protected set; }
        public ManualResetEvent ReplySignal { get; set; }
        public Action<CommandReply> CallBackCommandReply { get; set; }

        /// <summary>
        /// Builds the reply from the reply text and keeps it as CmdReply: a reply (or its Reply-Text
        /// header) beginning "-ERR" is a failure, any other a success.
        /// </summary>
        public virtual CommandReply CreateReply(string dataToParse)
        {
            var failed = dataToParse == null || dataToParse.StartsWith("-ERR") || dataToParse.Contains("Reply-Text: -ERR");
            mCmdReply = new CommandReply(!failed, dataToParse);
            return mCmdReply;
        }
    }
}
