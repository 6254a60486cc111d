/*
 * Wraps a SignalR hub connection to the "chat" hub as an asynchronous chat client. Chat actions
 * are sent as slash-command strings through Send, and queries go straight to named hub methods.
 * Server pushes arrive as Rx observables that turn JSON tokens into view models. Connect must run
 * first: it builds a fresh connection and hub proxy with InitializeHubs, then wires the
 * observables with CreateEventHandlers, then starts the connection and polls until it counts as
 * established. Shared state is the connection, the proxy and the volatile mStarted flag, which is
 * written by the start continuation and by the StateChanged handler.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json.Linq;
using jaltaRen.Ccmwa.ViewModels;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ccmwa.Client
{
    /// <summary>
    /// Most operations return tasks completed through a TaskCompletionSource inside a continuation,
    /// so hub faults come back as exceptions on the returned task rather than being thrown
    /// synchronously.
    /// </summary>
    public class ChatProxy : IChatProxy
    {
        #region IChatProxy

        public bool IsConnected
        {
            get
            {
                // All three conditions are needed: a started flag on its own can outlive a dropped
                // connection, and a Connected transport can exist before Connect has finished
                // marking the proxy as started.
                return this.mStarted && this._Connection != null && this._Connection.State == ConnectionState.Connected;
            }
        }

        public ChatProxyState State
        {
            get
            {
                // No connection exists before the first Connect or after Disconnect, and both
                // cases count as Disconnected.
                if (this._Connection == null)
                {
                    return ChatProxyState.Disconnected;
                }

                switch (this._Connection.State)
                {
                    case ConnectionState.Disconnected:
                        return ChatProxyState.Disconnected;
                    case ConnectionState.Connecting:
                    // Reconnecting is reported as Connecting, so WaitForEstablishedConnectionAsync
                    // keeps polling through a transport reconnect instead of giving up.
                    case ConnectionState.Reconnecting:
                        return ChatProxyState.Connecting;
                    case ConnectionState.Connected:
                        // The transport can report Connected before the start continuation sets
                        // mStarted; until then callers see Connecting, which keeps State
                        // consistent with IsConnected.
                        return this.mStarted ? ChatProxyState.Connected : ChatProxyState.Connecting;
                    default:
                        return ChatProxyState.Unknown;
                }
            }
        }

        public Uri Address
        {
            get; private set;
        }

        public ChatProxyConfig ChatProxyConfig
        {
            get; private set;
        }

        /// <summary>
        /// Each of these properties returns whatever the backing field holds when it is read. They
        /// are null until Connect has run CreateEventHandlers, and an observable obtained before a
        /// later Connect stays bound to the previous proxy.
        /// </summary>
        public IObservable<MessageViewModel> OnMessageReceived
        {
            get
            {
                return this._OnMessageReceived;
            }
        }

        public IObservable<MessageViewModel> OnSmsMessageReceived
        {
            get
            {
                return this._OnSmsMessageReceived;
            }
        }

        public IObservable<RoomUserViewModel> OnUserAdded
        {
            get
            {
                return this._OnUserAdded;
            }
        }

        public IObservable<RoomUserViewModel> OnUserTyping
        {
            get
            {
                return this._OnUserTyping;
            }
        }

        public IObservable<RoomViewModel> OnUserJoinedRoom
        {
            get
            {
                return this._OnUserJoinedRoom;
            }
        }

        public IObservable<RoomUserViewModel> OnUserLeaveRoom
        {
            get
            {
                return this._OnUserLeaveRoom;
            }
        }

        public IObservable<RoomViewModel> OnRoomCreated
        {
            get
            {
                return this._OnRoomCreated;
            }
        }

        public IObservable<SupportRequestViewModel> OnSupportRequest
        {
            get
            {
                return this._OnSupportRequest;
            }
        }

        public IObservable<SupportRequestViewModel> OnRequeue
        {
            get
            {
                return this._OnRequeue;
            }
        }

        /// <summary>
        /// Exposes the stream built from the hub's "sessionEnded" event; the public name and the
        /// field name differ.
        /// </summary>
        public IObservable<RoomViewModel> OnSupportComplete
        {
            get
            {
                return this._OnSessionEnded;
            }
        }

        public IObservable<RoomViewModel> OnHold
        {
            get
            {
                return this._OnSessionHold;
            }
        }

        public IObservable<RoomViewModel> OnRemoveHold
        {
            get
            {
                return this._OnSessionRemoveHold;
            }
        }

        public IObservable<RoomViewModel> OnDeclined
        {
            get
            {
                return this._OnSessionDeclined;
            }
        }

        /// <summary>
        /// Completes with false, rather than faulting, when the transport fails to start or is not
        /// established within ConnectionTimeout; true means State reached Connected in time.
        /// </summary>
        public Task<bool> Connect()
        {
            // InitializeHubs replaces _Connection and _Proxy before the state check, so the check
            // below reads the newly created connection, not any earlier one.
            this.InitializeHubs();

            if (this.State != ChatProxyState.Disconnected)
            {
                throw new InvalidOperationException("State must be Disconnected in order to call method Connect.");
            }

            var tcs = new TaskCompletionSource<bool>();

            // The observables are built from the new proxy before Start, so subscribers who read
            // the properties after this point are bound to the proxy that is about to connect.
            this.CreateEventHandlers();

            this._Connection.Start().ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    Logger.Log(this, Level.Warning, "Failed to start connection: {0}", task.Exception);
                    this.mStarted = false;
                    tcs.SetResult(false);
                    return;
                }

                Logger.Log(Level.Verbose, string.Format("Connecting with transport: {0}", this._Connection.Transport.ToString()));
                // Set before polling, because State maps a Connected transport with mStarted false
                // to Connecting, and the wait loop would otherwise never see Connected.
                this.mStarted = true;

                // The token cancels after ConnectionTimeout (10 seconds). The loop checks it only
                // between 250 ms polls, so the wait can run up to one poll past the limit.
                var _tokenSource = new CancellationTokenSource(ConnectionTimeout);
                var token = _tokenSource.Token;

                var wait = this.WaitForEstablishedConnectionAsync(token);

                // Blocking on Result here ties up the continuation's thread for the whole wait;
                // the caller's task stays pending until tcs is set.
                if (wait.Result)
                {
                    tcs.SetResult(true);
                }
                else
                {
                    Logger.Log(this, Level.Warning, "Failed to establish connection - State:[{0}]", this.State);
                    tcs.SetResult(false);
                }
            });

            return tcs.Task;
        }

        /// <summary>
        /// After this, State reports Disconnected and IsConnected false; a new Connect is needed
        /// before any hub call.
        /// </summary>
        public void Disconnect()
        {
            this._Connection.Stop();
            this._Connection = null;
            this.mStarted = false;
        }

        public void ResetConnection()
        {
            throw new NotImplementedException("Additional tests are required before using this method.");
        }

        /// <summary>
        /// Builds the command as "/nick {userId} {password} /bot /identity {username}". For
        /// example, userId "u1", password "pw", username "ann" gives "/nick u1 pw /bot /identity
        /// ann". Send masks any content starting with "/nick" in its log line, so the password is
        /// not logged.
        /// </summary>
        public Task<bool> Login(string username, string password, string userId = "")
        {
            return this.Send(string.Format("/nick {0} {1} /bot /identity {2}", userId, password, username), "", userId);
        }

        public Task<bool> Logout()
        {
            return this.Logout("");
        }

        public Task<bool> Logout(string userId = "")
        {
            return this.Send("/logout", "", userId);
        }

        /// <summary>
        /// Sends "/create {roomName}" and then fetches the room with an empty userId. Only a fault
        /// from Send stops the lookup; a false result still goes on to GetRoomInfo.
        /// </summary>
        public Task<RoomViewModel> CreateRoom(string roomName, string userId = "")
        {
            var tcs = new TaskCompletionSource<RoomViewModel>();

            this.Send(string.Format("/create {0}", roomName), roomName, userId).ContinueWith(cmd =>
            {
                if (cmd.IsFaulted)
                {
                    tcs.SetException(this.Unwrap(cmd.Exception));
                    return;
                }

                try
                {
                    // Blocking on Result inside the continuation lets a failed lookup be caught
                    // here and passed through Unwrap.
                    var room = this.GetRoomInfo(roomName, "").Result;
                    tcs.SetResult(room);
                }
                catch (Exception ex)
                {
                    tcs.SetException(this.Unwrap(ex));
                }
            });

            return tcs.Task;
        }

        /// <summary>
        /// Completes with the room's InviteCode once "/lock" succeeds. A false result from Send
        /// becomes an InvalidOperationException instead of a value.
        /// </summary>
        public Task<string> LockRoom(string roomName, string userId = "")
        {
            var tcs = new TaskCompletionSource<string>();

            this.Send(string.Format("/lock {0}", roomName), roomName, userId).ContinueWith(result =>
            {
                if (result.IsFaulted)
                {
                    // Unlike the other continuations, this passes the task's AggregateException
                    // through as is, without Unwrap.
                    tcs.SetException(result.Exception);
                    return;
                }

                if (result.Result)
                {
                    try
                    {
                        var room = this.GetRoomInfo(roomName, "").Result;
                        tcs.SetResult(room.InviteCode);
                    }
                    catch (Exception ex)
                    {
                        tcs.SetException(this.Unwrap(ex));
                    }
                }
                else
                {
                    tcs.SetException(new InvalidOperationException("/lock command failed"));
                }
            });

            return tcs.Task;
        }

        public Task<RoomViewModel> JoinRoom(string roomName, string inviteCode = "", string userId = "")
        {
            var tcs = new TaskCompletionSource<RoomViewModel>();

            // Null-conditional, so a null code stays null; string.Format renders null as empty.
            // "lobby" with " abc " gives "/join lobby abc", and with no code gives "/join lobby "
            // with a trailing space.
            inviteCode = inviteCode?.Trim();

            this.Send(string.Format("/join {0} {1}", roomName, inviteCode), roomName, userId).ContinueWith(cmd =>
            {
                if (cmd.IsFaulted)
                {
                    tcs.SetException(this.Unwrap(cmd.Exception));
                    return;
                }

                try
                {
                    // Unlike CreateRoom and LockRoom, this lookup passes the caller's userId on to
                    // GetRoomInfo.
                    var room = this.GetRoomInfo(roomName, userId).Result;
                    tcs.SetResult(room);
                }
                catch (Exception ex)
                {
                    tcs.SetException(this.Unwrap(ex));
                }
            });

            return tcs.Task;
        }

        public Task<bool> DeleteRoom(string roomName, string userId = "")
        {
            return this.Send(string.Format("/deleteroom {0}", roomName), roomName, userId);
        }

        public Task<bool> LeaveRoom(string roomName, string userId = "")
        {
            return this.Send(string.Format("/leave {0}", roomName), roomName, userId);
        }

        public Task<bool> Hold(string sessionName, string userId = "")
        {
            return this.Send(string.Format("/hold {0}", sessionName), sessionName, userId);
        }

        public Task<bool> RemoveHold(string sessionName, string userId = "")
        {
            return this.Send(string.Format("/removehold {0}", sessionName), sessionName, userId);
        }

        public Task<bool> Decline(string sessionName, string userId = "")
        {
            return this.Send(string.Format("/decline {0}", sessionName), sessionName, userId);
        }

        public Task<bool> Transfer(string sessionName, Guid destination, string userId = "")
        {
            return this.Send(string.Format("/transfer {0} {1}", sessionName, destination.ToString()), sessionName, userId);
        }

        /// <summary>
        /// isJunk takes precedence: with both flags true, only "/endsession {room} /junk" is sent
        /// and the no-reply marker is dropped.
        /// </summary>
        public Task<bool> EndSession(string roomName, string userId = "", bool isJunk = false, bool isNoReply = false)
        {
            if (isJunk == true)
            {
                return this.Send(string.Format("/endsession {0} /junk", roomName), roomName, userId);
            }
            else if (isNoReply == true)
            {
                return this.Send(string.Format("/endsession {0} /noreply", roomName), roomName, userId);
            }
            else
            {
                return this.Send(string.Format("/endsession {0}", roomName), roomName, userId);
            }
        }

        public Task<bool> CloseRoom(string roomName, string userId = "")
        {
            return this.Send(string.Format("/close {0}", roomName), roomName, userId);
        }

        /// <summary>
        /// Direct hub invocations like this one bypass Send. Their results are returned exactly as
        /// the hub reports them, and faults are not passed through Unwrap.
        /// </summary>
        public Task<RoomViewModel> GetRoomInfo(string roomName, string userId = "")
        {
            return this._Proxy.Invoke<RoomViewModel>("GetRoomInfo", roomName, userId);
        }

        public Task<IEnumerable<RoomViewModel>> GetRooms()
        {
            return this._Proxy.Invoke<IEnumerable<RoomViewModel>>("GetRooms", "");
        }

        public Task<bool> AuditClosedChatConversations()
        {
            return this._Proxy.Invoke<bool>("AuditClosedChatConversations");
        }

        public Task<bool> AuditSystemInboxChatSMSConversations(List<string> systemInboxConversations)
        {
            return this._Proxy.Invoke<bool>("AuditSystemInboxChatSMSConversations", systemInboxConversations);
        }

        public Task<IEnumerable<MessageViewModel>> GetPreviousMessages(string messageId, int count = 100)
        {
            return this._Proxy.Invoke<IEnumerable<MessageViewModel>>("GetPreviousMessages", messageId, count);
        }

        public Task<IEnumerable<MessageViewModel>> GetRoomMessages(string roomName, int count = 100, string userId = "")
        {
            return this._Proxy.Invoke<IEnumerable<MessageViewModel>>("GetRoomMessages", roomName, count);
        }

        public Task<bool> IsActiveConversation(string conversationId)
        {
            return this._Proxy.Invoke<bool>("IsActiveConversation", conversationId);
        }

        public Task<bool> IsOverConfiguredActiveChatLimit()
        {
            // The hub method name here starts with a lowercase letter, unlike the other
            // invocations in this class.
            return this._Proxy.Invoke<bool>("isOverConfiguredActiveChatLimit");
        }

        /// <summary>
        /// Every slash command in this class goes through here. roomName and userId are forwarded
        /// as separate hub arguments alongside the command text.
        /// </summary>
        public Task<bool> Send(string content, string roomName, string userId = "")
        {
            // Logging sits in its own try/catch because it reads _Connection.State, which throws
            // when _Connection is null. A logging failure is recorded and does not stop the hub
            // invocation below.
            try
            {
                Logger.Log(Level.Verbose, "Sending Content:[{0}] RoomName:[{1}] UserId:[{2}] ProxyHash:[{3}] ConnectionState:[{4}] Started:[{5}]", 
                    content != null && content.StartsWith("/nick", StringComparison.OrdinalIgnoreCase) ? "/nick ***" : content,
                    roomName, 
                    userId, 
                    this.GetHashCode(), 
                    this._Connection.State,
                    this.mStarted);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            var tcs = new TaskCompletionSource<bool>();

            this._Proxy.Invoke<bool>("Send", content, roomName, userId).ContinueWith(msg =>
            {
                if (msg.IsFaulted)
                {
                    tcs.SetException(this.Unwrap(msg.Exception));
                    return;
                }

                // The hub's boolean is negated: a hub reply of false completes this task with
                // true, and a reply of true completes it with false. Callers such as LockRoom
                // treat true from this method as success.
                tcs.SetResult(!msg.Result);
            });

            return tcs.Task;
        }

        public Task<bool> Typing(string roomName, string userId = "")
        {
            return this._Proxy.Invoke<bool>("Typing", roomName, userId);
        }

        /// <summary>
        /// The note travels in the roomName argument of Send; the command text is just "/afk".
        /// </summary>
        public Task<bool> Away(string note, string userId = "")
        {
            return this.Send("/afk", note, userId);
        }

        public Task<bool> CheckStatus()
        {
            return this._Proxy.Invoke<bool>("CheckStatus", "");
        }

        public Task<UserViewModel> GetUserInfo()
        {
            return GetUserInfo("");
        }

        public Task<UserViewModel> GetUserInfo(string userId)
        {
            return this._Proxy.Invoke<UserViewModel>("GetUserInfo", userId);
        }

        public Task<bool> NudgeRoom(string roomName)
        {
            // Sent with the default empty userId, unlike the other room commands, which take a
            // userId parameter.
            return this.Send(string.Format("/nudge {0}", roomName), roomName);
        }

        /// <summary>
        /// The phone numbers come first in the command and are also passed as the room name. For
        /// example, numbers "555", id "7", user "ann", message "hi" gives "/smsmessage 555 7 ann
        /// hi". Because the message is last, any spaces in it stay at the end of the command.
        /// </summary>
        public Task<bool> SmsMessage(string userName, string message, string smsNumbers, string inviteCode, string smsId, string userId = "")
        {
            return this.Send(string.Format("/smsmessage {0} {1} {2} {3}", smsNumbers, smsId, userName, message), smsNumbers, userId);
        }

        public Task<bool> SmsMessageFailed(string userName, string message, string smsNumbers, string smsId, string userId = "")
        {
            return this.Send(string.Format("/smsmessagefailed {0} {1} {2} {3}", smsNumbers, smsId, userName, message), smsNumbers, userId);
        }
        #endregion

        #region Private

        /// <summary>
        /// Hub name passed to CreateHubProxy; it must match the hub name the server exposes.
        /// </summary>
        private const string HubProxyName = "chat";

        private HubConnection _Connection;
        private IHubProxy _Proxy;

        /// <summary>
        /// Volatile because it is written on the Start continuation thread and in the StateChanged
        /// handler, and read from property getters on caller threads.
        /// </summary>
        private volatile bool mStarted = false;

        private IObservable<MessageViewModel> _OnMessageReceived;
        private IObservable<MessageViewModel> _OnSmsMessageReceived;
        private IObservable<RoomUserViewModel> _OnUserAdded;
        private IObservable<RoomUserViewModel> _OnUserTyping;
        private IObservable<RoomViewModel> _OnUserJoinedRoom;
        private IObservable<RoomUserViewModel> _OnUserLeaveRoom;
        private IObservable<RoomViewModel> _OnRoomCreated;
        private IObservable<SupportRequestViewModel> _OnSupportRequest;
        private IObservable<SupportRequestViewModel> _OnRequeue;
        private IObservable<RoomViewModel> _OnSessionEnded;
        private IObservable<RoomViewModel> _OnSessionHold;
        private IObservable<RoomViewModel> _OnSessionRemoveHold;
        private IObservable<RoomViewModel> _OnSessionDeclined;

        /// <summary>
        /// Built in InitializeHubs from the connection URL and prepended to most log lines, so
        /// output from several proxies can be told apart.
        /// </summary>
        private string mLoggingPrefix;

        /// <summary>
        /// Uses the SignalR client's GetError extension to pull out the HTTP response body and
        /// status code. It logs them at Error level and returns a new InvalidOperationException
        /// whose message carries both and whose inner exception is the original error.
        /// </summary>
        private Exception Unwrap(Exception ex)
        {
            var error = ex.GetError();

            Logger.Log(Level.Error, "{0} Error in signalR {1}", this.mLoggingPrefix, error);

            return new InvalidOperationException(string.Format("Response Body {0} | Status Code {1}",
                error.ResponseBody,
                error.StatusCode),
                error.Exception);
        }

        /// <summary>
        /// Upper bound for WaitForEstablishedConnectionAsync after a successful Start; about 40
        /// polls at 250 ms each.
        /// </summary>
        private static readonly TimeSpan ConnectionTimeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Each hub event becomes an observable of raw JToken argument arrays mapped to a view
        /// model. A payload that fails to parse does not end the stream: it is logged and emitted
        /// as a view model whose Exception is set, so subscribers must check Exception before using
        /// the other fields.
        /// </summary>
        private void CreateEventHandlers()
        {
            // Only the two message streams are moved to the thread pool with ObserveOn; the other
            // streams deliver on whatever thread the SignalR client raises events on.
            this._OnMessageReceived = this._Proxy.Observe("addMessage").ObserveOn(ThreadPoolScheduler.Instance).Select((tokens) =>
            {
                try
                {
                    // The first token is deserialized twice, once for the log line and once for
                    // the return value, so a bad payload fails here, before the return.
                    Logger.Log(this, Level.Verbose, "New Message: {0}", tokens[0].ToObject<MessageViewModel>().Content);

                    return tokens[0].ToObject<MessageViewModel>();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new MessageViewModel
                    {
                        Exception = ex
                    };
                }
            });

            this._OnSmsMessageReceived = this._Proxy.Observe("addSmsMessage").ObserveOn(ThreadPoolScheduler.Instance).Select((tokens) =>
            {
                try
                {
                    Logger.Log(this, Level.Verbose, "New Sms Message: {0}", tokens[0].ToObject<MessageViewModel>().Content);

                    return tokens[0].ToObject<MessageViewModel>();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new MessageViewModel
                    {
                        Exception = ex
                    };
                }
            });

            this._OnUserAdded = this._Proxy.Observe("addUser").Select((tokens) =>
            {
                try
                {
                    var user = tokens[0].ToObject<UserViewModel>();

                    // addUser carries three arguments: the user object, the room name string and
                    // an owner flag. A missing argument throws on indexing and falls into the
                    // catch.
                    return new RoomUserViewModel
                    {
                        User = user,
                        Room = tokens[1].ToObject<string>(),
                        IsOwner = tokens[2].ToObject<bool>()
                    };
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new RoomUserViewModel
                    {
                        Exception = ex
                    };
                }
            });

            this._OnUserTyping = this._Proxy.Observe("setTyping").Select((tokens) =>
            {
                try
                {
                    var user = tokens[0].ToObject<UserViewModel>();

                    return new RoomUserViewModel
                    {
                        User = user,
                        Room = tokens[1].ToObject<string>()
                    };
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new RoomUserViewModel()
                    {
                        Exception = ex
                    };
                }
            });

            this._OnUserJoinedRoom = this._Proxy.Observe("joinRoom").Select((tokens) =>
            {
                try
                {
                    return tokens[0].ToObject<RoomViewModel>();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new RoomViewModel()
                    {
                        Exception = ex
                    };
                }
            });

            this._OnUserLeaveRoom = this._Proxy.Observe("leave").Select((tokens) =>
            {
                try
                {
                    var user = tokens[0].ToObject<UserViewModel>();

                    return new RoomUserViewModel
                    {
                        User = user,
                        Room = tokens[1].ToObject<string>()
                    };
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new RoomUserViewModel()
                    {
                        Exception = ex
                    };
                }
            });

            this._OnRoomCreated = this._Proxy.Observe("createRoom").Select((tokens) =>
            {
                try
                {
                    return tokens[0].ToObject<RoomViewModel>();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new RoomViewModel()
                    {
                        Exception = ex
                    };
                }
            });

            // requestSupport carries six positional arguments in this order: room object, queue,
            // sender, id, SMS flag and initial message. Any change to that order on the server
            // breaks this mapping, and the failure surfaces as an Exception-filled view model.
            this._OnSupportRequest = this._Proxy.Observe("requestSupport").Select((tokens) =>
            {
                try
                {
                    var room = tokens[0].ToObject<RoomViewModel>();
                    var queue = tokens[1].ToObject<string>();
                    var from = tokens[2].ToObject<string>();
                    var id = tokens[3].ToObject<string>();
                    var isSms = tokens[4].ToObject<bool>();
                    var initialMessage = tokens[5].ToObject<string>();

                    Logger.Log(Level.Verbose, "{0} Request Support Received for {1} in {2} from {3}", this.mLoggingPrefix, queue, room, from);

                    return new SupportRequestViewModel
                    {
                        Room = room,
                        Queue = queue,
                        From = from,
                        Id = id,
                        IsSms = isSms,
                        InitialMessage = initialMessage
                    };
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new SupportRequestViewModel()
                    {
                        Exception = ex
                    };
                }
            });

            // requeue reuses SupportRequestViewModel and fills only Room and Queue from its two
            // arguments; From, Id, IsSms and InitialMessage keep their defaults.
            this._OnRequeue = this._Proxy.Observe("requeue").Select((tokens) =>
            {
                try
                {
                    var room = tokens[0].ToObject<RoomViewModel>();
                    var queue = tokens[1].ToObject<string>();

                    return new SupportRequestViewModel
                    {
                        Room = room,
                        Queue = queue
                    };
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new SupportRequestViewModel()
                    {
                        Exception = ex
                    };
                }
            });

            this._OnSessionEnded = this._Proxy.Observe("sessionEnded").Select((tokens) =>
            {
                try
                {
                    Logger.Log(Level.Verbose, "{0} Support Request complete", this.mLoggingPrefix);

                    return tokens[0].ToObject<RoomViewModel>();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new RoomViewModel
                    {
                        Exception = ex
                    };
                }
            });

            this._OnSessionHold = this._Proxy.Observe("holdSession").Select((tokens) =>
            {
                try
                {
                    Logger.Log(Level.Verbose, "{0} hold session", this.mLoggingPrefix);

                    return tokens[0].ToObject<RoomViewModel>();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new RoomViewModel
                    {
                        Exception = ex
                    };
                }
            });

            this._OnSessionRemoveHold = this._Proxy.Observe("removeHoldSession").Select((tokens) =>
            {
                try
                {
                    Logger.Log(Level.Verbose, "{0} remove hold session", this.mLoggingPrefix);

                    return tokens[0].ToObject<RoomViewModel>();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new RoomViewModel
                    {
                        Exception = ex
                    };
                }
            });

            this._OnSessionDeclined = this._Proxy.Observe("declineSession").Select((tokens) =>
            {
                try
                {
                    Logger.Log(Level.Verbose, "{0} decline session", this.mLoggingPrefix);

                    return tokens[0].ToObject<RoomViewModel>();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);

                    return new RoomViewModel
                    {
                        Exception = ex
                    };
                }
            });
        }
        #endregion

        /// <summary>
        /// Runs on every Connect and replaces any existing connection and proxy. Events wired to
        /// the old connection stay attached to that object and do not move to the new one.
        /// </summary>
        private void InitializeHubs()
        {
            // Chat Hub Connection
            this._Connection = new HubConnection(this.ChatProxyConfig.BaseAddress.ToString())

            {
                Credentials = CredentialCache.DefaultNetworkCredentials,
            };

            this._Connection.StateChanged += e =>
            {
                Logger.Log(Level.Verbose, "{0} Connection state changed [{1}] -> [{2}]", this.mLoggingPrefix, e.OldState, e.NewState);

                // Clearing the flag on any drop to Disconnected makes IsConnected false and lets a
                // later Connect pass its state check.
                if (e.NewState == ConnectionState.Disconnected)
                {
                    this.mStarted = false;
                }
            };

            // The proxy must be created before Start; hub invocations and the Observe
            // subscriptions in CreateEventHandlers all go through it.
            this._Proxy = this._Connection.CreateHubProxy(HubProxyName);
            this.mStarted = false;

            // Read back from the connection, so Address holds the URL as the HubConnection
            // normalised it, not necessarily the configured BaseAddress string.
            this.Address = new Uri(this._Connection.Url);

            this.mLoggingPrefix = string.Format("[ChatProxy] ({0})", this.Address);
        }

        public ChatProxy(Uri baseUri) : this(new ChatProxyConfig(baseUri))
        {
        }

        /// <summary>
        /// Stores the configuration only; no connection is made until Connect is called.
        /// </summary>
        public ChatProxy(ChatProxyConfig chatProxyConfig)
        {
            if (chatProxyConfig == null)
            {
                throw new ArgumentNullException("chatProxyConfig");
            }

            this.ChatProxyConfig = chatProxyConfig;
        }

        /// <summary>
        /// Polls State every 250 ms. It returns true on Connected and false on Disconnected, on an
        /// unexpected state (which is also logged), or when the token is cancelled. Task.Delay is
        /// not given the token, so cancellation is noticed only after the current delay ends.
        /// </summary>
        private async Task<bool> WaitForEstablishedConnectionAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                var state = this.State;

                switch (state)
                {
                    case ChatProxyState.Connected:
                        return true;

                    case ChatProxyState.Connecting:
                        await Task.Delay(250);
                        break;

                    case ChatProxyState.Disconnected:
                        return false;

                    default:
                        Logger.Log(this, Level.Error, "Unexpected ChatProxyState: {0}", state);
                        return false;
                }
            }

            // Reached only when the timeout cancels the token while State is still Connecting.
            return false;
        }
    }
}
