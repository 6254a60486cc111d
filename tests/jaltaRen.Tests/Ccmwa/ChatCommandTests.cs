using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Ccmwa.Commands;
using Ccmwa.Models;
using Ccmwa.Repositories;
using Ccmwa.Services;
using Xunit;

namespace jaltaRen.Tests.Ccmwa
{
    public class ChatCommandTests
    {
        // The hub's part (telling the clients) is recorded; each test has its own store and cache.
        private class Notifications : RealProxy
        {
            public readonly List<string> Calls = new List<string>();

            public Notifications() : base(typeof(INotificationService)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Add(call.MethodName);
                object result = call.MethodName == "isNotWhiteListed" ? (object)false : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        private class Cache : ICache
        {
            private readonly Dictionary<string, object> mItems = new Dictionary<string, object>();
            public object Get(string key) { object value; return mItems.TryGetValue(key, out value) ? value : null; }
            public void Set(string key, object value, TimeSpan expiresIn) { mItems[key] = value; }
            public void Remove(string key) { mItems.Remove(key); }
        }

        private readonly Notifications mNotifications = new Notifications();
        private readonly CommandContext mContext;

        public ChatCommandTests()
        {
            var repository = new InMemoryRepository();
            var cache = new Cache();
            mContext = new CommandContext
            {
                Repository = repository,
                Cache = cache,
                Service = new ChatService(cache, repository),
                NotificationService = (INotificationService)mNotifications.GetTransparentProxy()
            };
        }

        private ChatUser LogOn(string name, string clientId)
        {
            var caller = new CallerContext { ClientId = clientId };
            ((ICommand)new NickCommand()).Execute(mContext, caller, new[] { name, "secret" });
            return mContext.Repository.GetUserByClientId(clientId);
        }

        private void Run(ICommand command, ChatUser user, string roomName, params string[] args)
        {
            command.Execute(mContext, new CallerContext { UserId = user.Id, RoomName = roomName }, args);
        }

        [Fact]
        public void ACustomersSessionIsALockedRoomItOwnsAndSitsIn()
        {
            ChatUser customer = LogOn("alice", "c1");

            var caller = new CallerContext { UserId = customer.Id, ClientId = "c1" };
            ((ICommand)new CreateSessionCommand()).Execute(mContext, caller, new[] { "help", "with", "billing" });

            ChatRoom room = mContext.Repository.VerifyRoom(caller.RoomName);
            Assert.True(room.Private);
            Assert.True(room.IsSession);
            Assert.Equal("help with billing", room.Topic);
            Assert.Contains(customer, room.Users);
            Assert.Contains(customer, room.Owners);
            Assert.False(String.IsNullOrEmpty(room.InviteCode));
            Assert.Equal(new[] { "OnUserCreated", "CreateRoom", "JoinRoom" }, mNotifications.Calls);
        }

        [Fact]
        public void AWrongPasswordLeavesARegisteredUsersIdentityAlone()
        {
            ChatUser user = LogOn("alice", "c1");

            var caller = new CallerContext { ClientId = "c2" };
            Assert.Throws<InvalidOperationException>(() =>
                ((ICommand)new NickCommand()).Execute(mContext, caller, new[] { "alice", "wrong", "/identity", "Alice", "Smith" }));

            Assert.Equal("alice", user.Identity);
            Assert.DoesNotContain("OnUserNameChanged", mNotifications.Calls);
        }

        [Fact]
        public void ALockedRoomLetsInOnlyThoseWithItsInviteCode()
        {
            ChatUser owner = LogOn("alice", "c1");
            ChatUser agent = LogOn("bob", "c2");
            Run(new CreateCommand(), owner, null, "sales", "/lock", "c0de");

            var refused = Assert.Throws<InvalidOperationException>(() => Run(new JoinCommand { DeviceConfiguration = new DeviceConfigurationServiceMock() }, agent, null, "sales"));
            Assert.StartsWith("Unable to join 'sales' this room is locked", refused.Message);

            Run(new JoinCommand { DeviceConfiguration = new DeviceConfigurationServiceMock() }, agent, null, "sales", "c0de");
            Assert.Contains(agent, mContext.Repository.GetRoomByName("sales").Users);
        }

        [Fact]
        public void OnlyTheRoomsOwnersChangeItsTopic()
        {
            ChatUser owner = LogOn("alice", "c1");
            ChatUser guest = LogOn("bob", "c2");
            Run(new CreateCommand(), owner, null, "sales", "/topic", "prices");
            Run(new JoinCommand { DeviceConfiguration = new DeviceConfigurationServiceMock() }, guest, null, "sales");

            Assert.Throws<InvalidOperationException>(() => Run(new TopicCommand(), guest, "sales", "mine"));
            Run(new TopicCommand(), owner, "sales", "new", "prices");

            Assert.Equal("new prices", mContext.Repository.GetRoomByName("sales").Topic);
        }

        [Fact]
        public void ACommandFromAnUnknownUserOrANonAdminIsRefused()
        {
            ChatUser user = LogOn("alice", "c1");
            Run(new CreateCommand(), user, null, "sales", "/topic", "prices");

            var unknown = Assert.Throws<InvalidOperationException>(() =>
                ((ICommand)new TopicCommand()).Execute(mContext, new CallerContext { UserId = "nobody", RoomName = "sales" }, new[] { "x" }));
            Assert.Equal("'You aren't logged in'", unknown.Message);

            var notAdmin = Assert.Throws<InvalidOperationException>(() => Run(new DeleteRoomCommand(), user, null, "sales"));
            Assert.Equal("You're not an admin", notAdmin.Message);
            Assert.NotNull(mContext.Repository.GetRoomByName("sales"));
        }

        [Fact]
        public void ARoomIsCreatedWithOnlyTheSessionOrOnlyTheMediaServerOption()
        {
            ChatUser owner = LogOn("alice", "c1");

            Run(new CreateCommand(), owner, null, "help", "/session");
            Run(new CreateCommand(), owner, null, "sales", "/mediaServerid", "501");

            Assert.True(mContext.Repository.GetRoomByName("help").IsSession);
            Assert.Equal("501", mContext.Repository.GetRoomByName("sales").MediaServerId);
        }

        [Fact]
        public void ANudgeNamingAUserNudgesThatUserAndOneNamingARoomNudgesTheRoom()
        {
            ChatUser owner = LogOn("alice", "c1");
            ChatUser guest = LogOn("bob", "c2");
            Run(new CreateCommand(), owner, null, "sales", "/topic", "prices");

            Run(new NudgeCommand(), owner, "sales", "bob");
            Assert.NotNull(guest.LastNudged);

            // The chat bot keeps a room alive by nudging it by name.
            Run(new NudgeCommand(), owner, null, "sales");
            Assert.NotNull(mContext.Repository.GetRoomByName("sales").LastNudged);
        }

        [Fact]
        public void AnSmsIsSaidInItsRoomAsItsSenderOnceHoweverOftenItIsDelivered()
        {
            ChatUser bot = LogOn("smsbot", "b1");
            bot.IsBot = true;
            ChatUser sender = LogOn("15550001", "c1");
            ChatRoom room = mContext.Service.AddRoom(bot, "sms1", true, true, null, "15550001_15550002", "");
            mContext.Service.JoinRoom(sender, room, room.InviteCode);
            string smsId = Guid.NewGuid().ToString();

            Run(new SmsMessageCommand(), bot, null, "15550001_15550002", smsId, "+15550001", "where", "is", "it");
            Run(new SmsMessageCommand(), bot, null, "15550001_15550002", smsId, "+15550001", "where", "is", "it");

            ChatMessage said = Assert.Single(room.Messages);
            Assert.Equal("where is it", said.Content);
            Assert.Same(sender, said.User);
            Assert.Equal(smsId, said.SmsId);
            Assert.Single(mNotifications.Calls, "AddMessage");
        }
    }
}
