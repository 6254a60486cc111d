/*
 * Wraps an IChatProxy for one bot identity. Each proxy call is turned into a task that is
 * completed through a TaskCompletionSource when the proxy task finishes. In the wrappers, a
 * synchronous exception from the proxy call and a faulted proxy task both fail the returned task.
 * In both cases the connector is asked whether the exception calls for Recover. Login and Logout
 * also update IsLoggedIn on success. Most calls pass the bot's Id to the proxy, and the three
 * session-ending calls differ only in the flags they pass to EndSession.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elderix.Routing.Common.Ccmwa;
using jaltaRen.Ccmwa;
using jaltaRen.Ccmwa.ViewModels;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Multimedia.Ccmwa
{
    public class ChatBot : IChatBot
    {
        #region Private Properties

        /// <summary>
        /// Optional. Every recovery path checks it for null, so a bot built without a connector
        /// still reports failures but never calls Recover.
        /// </summary>
        private readonly ICcmwaConnector mCcmwaConnector;
        #endregion

        #region Public

        public IChatProxy Proxy { get; private set; }
        public string Id { get; private set; }
        public string Username { get; private set; }
        public string Password { get; private set; }

        /// <summary>
        /// Has a public setter, so callers can change it directly. Login and Logout change it only
        /// when the proxy task completes without a fault, and a failed call leaves it as it was.
        /// </summary>
        public bool IsLoggedIn { get; set; }

        /// <summary>
        /// Stores the arguments without checking them. A null Proxy shows up later as a
        /// NullReferenceException, which each wrapper's catch block turns into a failed task.
        /// </summary>
        public ChatBot(string id, string username, string password, IChatProxy proxy, ICcmwaConnector ccmwaConnector)
        {
            Id = id;
            Username = username;
            Password = password;
            Proxy = proxy;
            mCcmwaConnector = ccmwaConnector;
        }

        /// <summary>
        /// Returns at once with an uncompleted task. Username, Password and Id are forwarded to the
        /// proxy unchanged, and the outcome arrives through the continuation.
        /// </summary>
        public Task<bool> Login()
        {
            Logger.Log(this, Level.Debug, "[{0}] Logging in...", Username);
            // The source lets the continuation below, or the catch block, settle the single task
            // returned to the caller.
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.Login(Username, Password, Id).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        Logger.Log(this, Level.Info, "[{0}] Failed to login!", Username);
                        // b.Exception is the AggregateException of the faulted proxy task, and the
                        // fallback keeps SetException from ever receiving null. The returned task
                        // is failed before Recover is called.
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));

                        // The connector decides from the exception whether Recover is needed. Any
                        // other failure is only passed on to the caller through the failed task.
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        // IsLoggedIn is set before the task completes, so code continuing from the
                        // returned task already sees the bot as logged in.
                        IsLoggedIn = true;
                        Logger.Log(this, Level.Debug, "[{0}] Logged in.", Username);
                        tcs.SetResult(!b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                // Handles exceptions thrown while starting the proxy call, before any task exists,
                // for example when Proxy is null. On this path Recover runs before the task is
                // failed, which is the reverse of the order in the continuation.
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Follows the same pattern as Login but sends only the bot's Id. On success it sets
        /// IsLoggedIn to false.
        /// </summary>
        public Task<bool> Logout()
        {
            Logger.Log(this, Level.Debug, "[{0}] Logging out...", Username);
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.Logout(Id).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        Logger.Log(this, Level.Info, "Failed to logout!");
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));

                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        // Cleared before the task completes, mirroring the order in Login.
                        IsLoggedIn = false;
                        Logger.Log(this, Level.Debug, "Logged out.");
                        tcs.SetResult(!b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// inviteCode and userId default to empty strings and are forwarded as given. The
        /// RoomViewModel produced by the proxy becomes the task's result unchanged.
        /// </summary>
        public Task<RoomViewModel> JoinRoom(string roomName, string inviteCode = "", string userId = "")
        {
            var tcs = new TaskCompletionSource<RoomViewModel>();

            try
            {
                Proxy.JoinRoom(roomName, inviteCode, userId).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        // As in every wrapper, the caller's task fails first and recovery is
                        // considered afterwards on the continuation's thread.
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Same pattern as JoinRoom, without an invite code. The proxy's boolean becomes the result
        /// as is.
        /// </summary>
        public Task<bool> LeaveRoom(string roomName, string userId = "")
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.LeaveRoom(roomName, userId).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Sends content to roomName, and to userId when one is given (it defaults to empty). The
        /// proxy's boolean becomes the result unchanged.
        /// </summary>
        public Task<bool> Send(string content, string roomName, string userId = "")
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.Send(content, roomName, userId).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Takes only the room name; no bot Id or user id is sent.
        /// </summary>
        public Task<bool> NudgeRoom(string roomName)
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.NudgeRoom(roomName).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Forwards the caller's username rather than the bot's, and appends the bot's Id as the
        /// final argument. smsNumbers is a single string passed through as given.
        /// </summary>
        public Task<bool> SmsMessage(string username, string message, string smsNumbers, string inviteCode, string smsId)
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.SmsMessage(username, message, smsNumbers, inviteCode, smsId, Id).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        public Task<bool> SmsMessage(string username, string message, string smsNumbers, string inviteCode)
        {
            var tcs = new TaskCompletionSource<bool>();

            return tcs.Task;
        }

        /// <summary>
        /// maxMessages defaults to 100. The proxy's third argument is always an empty string here.
        /// </summary>
        public Task<IEnumerable<MessageViewModel>> GetRoomMessages(string name, int maxMessages = 100)
        {
            var tcs = new TaskCompletionSource<IEnumerable<MessageViewModel>>();

            try
            {
                // The proxy's sequence of messages becomes the task result without being copied or
                // enumerated.
                Proxy.GetRoomMessages(name, maxMessages, "").ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Deletes the named room, passing the bot's Id with the request.
        /// </summary>
        public Task<bool> DeleteRoom(string name)
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.DeleteRoom(name, Id).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Returns whatever the proxy reports for conversationId. This method makes no check of its
        /// own.
        /// </summary>
        public Task<bool> IsActiveConversation(string conversationId)
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.IsActiveConversation(conversationId).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Takes no arguments and sends no bot Id. Success or failure follows the proxy task.
        /// </summary>
        public Task<bool> AuditClosedChatConversations()
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.AuditClosedChatConversations().ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// The list is handed to the proxy as the same object. This method neither reads nor copies
        /// it.
        /// </summary>
        public Task<bool> AuditSystemInboxChatSMSConversations(System.Collections.Generic.List<string> systemInboxConversations)
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.AuditSystemInboxChatSMSConversations(systemInboxConversations).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// JunkConversation, NoReplyConversation and EndConversation all call EndSession and differ
        /// only in the last two flags. This one passes true, false, the no-reply call passes false,
        /// true, and a plain end passes false, false.
        /// </summary>
        public Task<bool> JunkConversation(string roomName)
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                // Ends the session as this bot by passing its Id.
                Proxy.EndSession(roomName, Id, true, false).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Identical to JunkConversation except that the two EndSession flags are swapped to false,
        /// true.
        /// </summary>
        public Task<bool> NoReplyConversation(string roomName)
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.EndSession(roomName, Id, false, true).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Unlike the other two session-ending calls, the caller supplies the user id instead of
        /// the bot's Id, and both flags are false.
        /// </summary>
        public Task<bool> EndConversation(string roomName, string userId)
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.EndSession(roomName, userId, false, false).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Uses CloseRoom rather than EndSession and passes the bot's Id. The proxy's boolean
        /// becomes the result unchanged.
        /// </summary>
        public Task<bool> CloseConversation(string roomName)
        {
            var tcs = new TaskCompletionSource<bool>();

            try
            {
                Proxy.CloseRoom(roomName, Id).ContinueWith(b =>
                {
                    if (b.IsFaulted)
                    {
                        tcs.SetException(b.Exception ?? new Exception("No exception returned."));
                        if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(b.Exception))
                        {
                            mCcmwaConnector.Recover();
                        }
                    }
                    else
                    {
                        tcs.SetResult(b.Result);
                    }
                });
            }
            catch (Exception e)
            {
                if (mCcmwaConnector != null && mCcmwaConnector.IsExceptionStartMustBeCalled(e))
                {
                    mCcmwaConnector.Recover();
                }
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        #endregion
    }
}
