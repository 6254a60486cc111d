/*
 * Runs request/response exchanges with the recorder over a SocketWrapper. Transact sends a
 * command, records a pending Transaction keyed by the command's RequestId and blocks until the
 * listener thread delivers a response with that ID or the timeout expires. ReceivedResponse runs
 * on the socket's listener thread: it skips keep-alives, matches responses to pending transactions
 * and logs the rest. Connect must run first, since it sets the timeout and opens the socket.
 * Disconnect wakes every waiter with a synthetic failure response.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using jaltaRen.CallRecording.Calvonia.AsciiStream;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CallRecording.Calvonia
{
    internal class TransactionManager
    {
        private TimeSpan mTimeOut;
        private readonly SocketWrapper mSocketWrapper = new SocketWrapper();
        private readonly ConcurrentDictionary<Guid, Transaction> mPendingTransactions = new ConcurrentDictionary<Guid, Transaction>();
        private readonly object mLock = new object();

        public TransactionManager()
        {
            // Subscribed once, for the life of this object. The handler is invoked on the
            // SocketWrapper listener thread.
            mSocketWrapper.ResponseReceived += ReceivedResponse;
        }

        public void Connect(ConnectionInfo aConnectionInfo)
        {
            mTimeOut = aConnectionInfo.TransactionTimeout;
            mSocketWrapper.ConnectTo(aConnectionInfo.RecorderServer, aConnectionInfo.RecorderPort);
        }

        public void Disconnect()
        {
            lock (mLock)
            {
                mSocketWrapper.Disconnect();

                foreach (var transaction in mPendingTransactions.Values)
                {
                    // Each waiter receives a "CLIENT_DISCONNECT" failure response with an empty
                    // ID, so Transact returns it as a parsed result instead of timing out.
                    transaction.Response = new ResponseMessage("CLIENT_DISCONNECT", Guid.Empty, "F", "Client disconnected").ToString();
                    transaction.Release();
                }

                mPendingTransactions.Clear();
            }
        }

        public ResponseMessage Transact(ICalvoniaMessage command)
        {
            Transaction transaction;

            lock (mLock)
            {
                // Sending and registering under mLock, which ReceivedResponse also takes, means a
                // reply that arrives very quickly cannot be looked up before its transaction is
                // recorded. If Send throws, nothing is registered.
                mSocketWrapper.Send(command.ToString());

                transaction = new Transaction();
                // If a transaction with the same RequestId is already pending, TryAdd fails and
                // this call can only end by timing out.
                mPendingTransactions.TryAdd(command.RequestId, transaction);
            }

            // The wait happens outside the lock so the listener thread can deliver the response.
            bool timedOut = !transaction.Wait(mTimeOut);

            Transaction removedTransaction;
            lock (mLock)
            {
                // The transaction is removed under the lock before its wait handle is disposed, so
                // a late response can no longer find it and call Release on a disposed handle.
                mPendingTransactions.TryRemove(command.RequestId, out removedTransaction);
            }

            transaction.Dispose();

            if (!timedOut)
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(this, Level.Debug, "Calvonia server response:  {0}", transaction.Response);
                }

                return MessageParser.ParseAndCast<ResponseMessage>(transaction.Response);
            }

            throw new TransactionTimedOutException(string.Format("Transaction id {0} timed out", command.RequestId));
        }

        public bool IsConnected => mSocketWrapper.IsConnected;

        #region Private Vars and Methods

        private void ReceivedResponse(string message)
        {
            try
            {
                // Keep-alives are filtered out before ID parsing, so they never reach the
                // pending-transaction lookup.
                if (MessageParser.IsTracer4KeepAlive(message))
                {
                    LogKeepAlive(message);
                    return;
                }

                var requestId = MessageParser.ParseId(message);

                lock (mLock)
                {
                    Transaction transaction;
                    // A response with no pending match, such as one arriving after its Transact
                    // has timed out, is logged as a warning, unless it is a login response, which
                    // is logged like a keep-alive.
                    if (mPendingTransactions.TryGetValue(requestId, out transaction) && transaction != null)
                    {
                        transaction.Response = message;
                        transaction.Release();
                    }
                    else if (MessageParser.IsLoginResponse(message))
                    {
                        LogKeepAlive(message);
                    }
                    else
                    {
                        Logger.Log(this, Level.Warning, "Missing Calvonia request id - response id received that doesn't have a matching request id.  Calvonia server message for missing request {0}", message);
                    }
                }
            }
            catch(BadMessageFormatException exception)
            {
                // Only format errors are caught here. Any other exception propagates to
                // SocketWrapper's read loop, which logs it and keeps reading.
                Logger.Log(this, exception);
            }
        }

        private void LogKeepAlive(string message)
        {
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(this, Level.Debug, "Calvonia Keep Alive - Received keep alive message: {0}", message);
            }
        }

        /// <summary>
        /// Pairs a response string with an AutoResetEvent that starts unsignaled. A Release that
        /// comes before Wait leaves the event set, so the later Wait still returns true.
        /// </summary>
        private class Transaction
        {
            private readonly AutoResetEvent mWaitHandle;

            public string Response;

            public Transaction()
            {
                mWaitHandle = new AutoResetEvent(false);
            }

            public bool Wait(TimeSpan aTimeOut)
            {
                return mWaitHandle.WaitOne(aTimeOut, false);
            }

            public void Release()
            {
                mWaitHandle.Set();
            }

            public void Dispose()
            {
                mWaitHandle.Dispose();
            }
        }

        #endregion
    }
}
