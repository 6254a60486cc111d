/*
 * Creates a session room under a generated code by rewriting the arguments and handing them to
 * CreateCommand.
 */
using Ccmwa.Models;
using jaltaRen.Framework.Common.BaseServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ccmwa.Commands
{
    [Command("createsession", "Creates session.", "room", "room")]
    public class CreateSessionCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            // The room name comes from TicketHelper rather than from the arguments, so every
            // caller token can serve as topic text or options.
            string roomId = TicketHelper.GetUniqueCode(7);


            // The arguments become [code, "/topic" if absent, ...args, "/session", "/lock" if
            // absent]. Example: ["need","help"] becomes
            // [code,"/topic","need","help","/session","/lock"]. That yields topic "need help" and
            // a locked session room with a random invite code.
            List<string> newArgs = new List<string>();
            newArgs.Add(roomId);
            if(!args.Contains("/topic"))
            {
                newArgs.Add("/topic");
            }
            newArgs.AddRange(args);
            newArgs.Add("/session");
            // The caller context now points at the new room, so later code using
            // callerContext.RoomName sees it.
            callerContext.RoomName = roomId;

            if (!args.Contains("/lock"))
            {
                newArgs.Add("/lock");
            }


            new CreateCommand().Execute(context, callerContext, callingUser, newArgs.ToArray());
        }
    }
}
