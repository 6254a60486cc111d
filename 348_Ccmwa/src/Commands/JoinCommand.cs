/*
 * Adds a user to a room, either normally or silently. A bot may join on behalf of another user
 * named after "/user". Internal users look the room up with the administrative flag set. The user
 * joining may be swapped for the same employee's agent of the other media type, so SMS rooms get
 * SMS agents and chat rooms get chat agents. Silent membership is synced on both sides before the
 * join, each change is committed separately, and clients are told of the join even when the user
 * was already a member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ccmwa.Infrastructure;
using Ccmwa.Models;
using Ccmwa.Repositories;
using Ccmwa.Services;
using System.Web;
using PF = jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Ccmwa.Properties;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Logging;

namespace Ccmwa.Commands
{
    [Command("join", "Join a channel of your choice. If it is private and you have an invite code, enter it after the room name.", "room [invitecode]", "user")]
    public class JoinCommand : UserCommand
    {
        /// <summary>
        /// Option marker whose following argument names the user a bot joins on behalf of.
        /// </summary>
        public const string UserCommand = "/user";
        /// <summary>
        /// Option marker that makes the join silent; it is found anywhere in the argument list.
        /// </summary>
        public const string SilentCommand = "/silent";
        /// <summary>
        /// Agent configuration used to find the joining user's agent record and that agent's
        /// counterpart of the other media type.
        /// </summary>
        public IDeviceConfiguration DeviceConfiguration { get; set; }

        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            // setup for the opt in/out approach to administrative rights.
            bool wantsAdministrativePrivileges = false;
            var targetUser = callingUser;

            if (args.Length == 0)
            {
                throw new InvalidOperationException(Properties.Resources.JoinWhichRoom);
            }

            var roomName = HttpUtility.HtmlDecode(args[0]);
            string inviteCode = null;

            // A second argument counts as an invite code only when it does not start with "/", so
            // "/join lobby /silent" passes no code.
            if (args.Length > 1 && !args[1].StartsWith("/"))
            {
                inviteCode = args[1];
            }

            var isSilent = args.Contains(SilentCommand);

            // Only bots can redirect the join, and when the "/user" value is missing or empty the
            // bot itself joins.
            if (callingUser.IsBot)
            { 
                var alternateUserName = CommandHelper.GetCommandValue(args, UserCommand);
                if(!String.IsNullOrEmpty(alternateUserName))
                    targetUser = context.Repository.GetUserByName(alternateUserName);
            }
            else if (callingUser.IsInternal)
            {
                // Only internal non-bot users pass true to VerifyRoom; everyone else, bots
                // included, passes false.
                wantsAdministrativePrivileges = true; 
            }

            var targetRoom = context.Repository.VerifyRoom(roomName, wantsAdministrativePrivileges);
            // Agents are matched by comparing the string form of their ID with the user's Id, and
            // when nothing matches the media-type switch below is skipped.
            var device = DeviceConfiguration.GetAgents().Query(agents=>agents.FirstOrDefault(a=> a.ID.ToString()==targetUser.Id));

            //Switch agent according to room type and agent type EC-13394 EC-13469
            if(device !=null && targetRoom.IsSmsRoom && device.MediaServerType != NodeTypes.Sms)
            {
                // The replacement is the first agent with the same employee reference and the SMS
                // type. If there is no such agent, or no chat user with that ID, the original user
                // is kept.
                var switchAgent= DeviceConfiguration.GetAgents().Query(qs => qs.Where(a => a.EmployeeRefId == device.EmployeeRefId && a.MediaServerType == NodeTypes.Sms)).FirstOrDefault();
                Logger.Log(Level.Info, "A chat agent was being added to SMS room [{0}]. The original agent being added was id:{1} name:{2}", roomName, targetUser.Id, targetUser.Name);
                if (switchAgent != null)
                {
                    targetUser = context.Repository.GetUserById(switchAgent.ID.ToString()) ?? targetUser;
                }
                else
                {
                    Logger.Log(Level.Warning, "A chat agent was being added to SMS room [{0}] but we were unable to find sms agent for employee id: {1}", roomName, device.EmployeeRefId);
                }
                if (targetUser != null) {
                    Logger.Log(Level.Info, "A chat agent was being added to SMS room [{0}]. This agent was replaced with sms agent id:{0} name:{1}", targetUser.Id, targetUser.Name);
                }
            }
            else if (device != null && !targetRoom.IsSmsRoom && device.MediaServerType != NodeTypes.Chat)
            {
                // This is the mirror case: an agent not of the chat type joining a non-SMS room is
                // swapped for the same employee's chat agent, with the same fallbacks.
                var switchAgent = DeviceConfiguration.GetAgents().Query(qs => qs.Where(a => a.EmployeeRefId == device.EmployeeRefId && a.MediaServerType == NodeTypes.Chat)).FirstOrDefault();
                Logger.Log(Level.Info, "An SMS agent was being added to chat room [{0}]. The original agent being added was id:{1} name:{2}", roomName, targetUser.Id, targetUser.Name);
                if (switchAgent != null)
                {
                    targetUser = context.Repository.GetUserById(switchAgent.ID.ToString()) ?? targetUser;
                }
                else
                {
                    Logger.Log(Level.Warning, "An SMS agent was being added to chat room [{0}] but we were unable to find chat agent for employee id: {1}", roomName, device.EmployeeRefId);
                }
                if (targetUser != null)
                {
                    Logger.Log(Level.Info, "An SMS agent was being added to chat room [{0}]. This agent was replaced with chat agent id:{0} name:{1}", targetUser.Id, targetUser.Name);
                }
            }

            //!EC-13394 EC-13469
                
            Logger.Log(Level.Debug, "/join {0} isSilent:{1} callingUserId:{2} callingUserName:{3}", roomName, isSilent, targetUser.Id, targetUser.Name);

            Logger.Log(Level.Debug, "Joining [{0}]. Verified room.", roomName);


            // A silent join adds the user to both the room's SilentUsers and the user's
            // SilentRooms and commits; a user already listed is left unchanged, so no duplicate
            // entry is made.
            if (isSilent)
            {
                if (!targetRoom.SilentUsers.Contains(targetUser))
                {
                    targetRoom.SilentUsers.Add(targetUser);

                    targetUser.SilentRooms.Add(targetRoom);

                    Logger.Log(Level.Debug, "Joining [{0}]. Committing silent user [{1}] to DB...", roomName, targetUser.Name);
                    context.Repository.CommitChanges();
                    Logger.Log(Level.Debug, "Joining [{0}]. Committed silent user [{1}] to DB.", roomName, targetUser.Name);
                }
            }
            else
            {
                // A normal join removes any earlier silent membership from both sides, so a user
                // who first joined silently becomes a visible member again.
                if (targetRoom.SilentUsers.Contains(targetUser))
                {
                    targetRoom.SilentUsers.Remove(targetUser);

                    targetUser.SilentRooms.Remove(targetRoom);

                    Logger.Log(Level.Debug, "Joining [{0}]. Removing silent user [{1}] to DB...", roomName, targetUser.Name);
                    context.Repository.CommitChanges();
                    Logger.Log(Level.Debug, "Joining [{0}]. Committed silent user [{1}] to DB.", roomName, targetUser.Name);
                }            
            }


            // The service join and its commit run only for users not already in the room, so a
            // repeated join goes straight to the notification.
            if (!context.Repository.IsUserInRoom(context.Cache, targetUser, targetRoom))
            {
                context.Service.JoinRoom(targetUser, targetRoom, inviteCode, isSilent);
                Logger.Log(Level.Debug, "Joining [{0}]. Joining user [{1}] to room in DB...", roomName, targetUser.Name);
                context.Repository.CommitChanges();
                Logger.Log(Level.Debug, "Joining [{0}]. Joined user [{1}] to room in DB.", roomName, targetUser.Name);
            }

            // The notification uses the caller's client ID, even when a bot joined for another
            // user or the agent was swapped.
            context.NotificationService.JoinRoom(targetUser, callerContext.ClientId, targetRoom);
        }        
    }
}
