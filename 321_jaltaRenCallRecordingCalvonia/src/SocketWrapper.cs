/*
 * Manages one TCP connection to the recorder as a text line stream. ConnectTo opens the socket and
 * starts a background thread that reads lines and raises ResponseReceived for each one. Send
 * writes raw text. cConnectionLock serializes connect, disconnect and send. Each listener thread
 * is tied to the reader that was current when it started, and it stops once Disconnect or a
 * reconnect replaces that reader, so an old thread cannot tear down a newer connection.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CallRecording.Calvonia
{
    internal class SocketWrapper : IDisposable
    {
        /// <summary>
        /// Guards mSocket, mReader, mWriter and mListeningThread. Because Monitor locks are
        /// reentrant, Disconnect can be called while this lock is already held.
        /// </summary>
        private readonly object cConnectionLock = new object();

        private TcpClient mSocket;
        private StreamReader mReader;
        private StreamWriter mWriter;
        private bool mIsListening;
        private Thread mListeningThread;

        public delegate void ReceivedMessage(string aMessage);

        public event ReceivedMessage ResponseReceived;

        public void ConnectTo(string aHostName, int aPort)
        {
            lock (cConnectionLock)
            {
                // Clears any existing connection, dropped or still live, before opening a new one.
                if (mSocket != null)
                {
                    Disconnect();
                }

                mSocket = new TcpClient(aHostName, aPort);
                mReader = new StreamReader(mSocket.GetStream());
                // AutoFlush sends each Write immediately. Send adds no line terminator, so callers
                // must supply any framing the server expects.
                mWriter = new StreamWriter(mSocket.GetStream()) { AutoFlush = true };

                LogSocketEvent("Calvonia connection established");

                var listeningThread = new Thread(ListenAndDispense);
                listeningThread.Name = "Socket Listener";
                listeningThread.IsBackground = true;
                listeningThread.Priority = ThreadPriority.BelowNormal;
                // The flag is set before Start so the new thread's loop condition is already true
                // when it first runs.
                mIsListening = true;
                mListeningThread = listeningThread;
                listeningThread.Start();
            }
        }

        public void Disconnect()
        {
            lock (cConnectionLock)
            {
                // Clearing the flag and then closing the reader makes a blocked ReadLine fail. The
                // listener then sees mReader no longer matches its reader and exits.
                mIsListening = false;

                if (mSocket != null)
                {
                    LogSocketEvent("Releasing Calvonia Socket");
                    mReader.Close();
                    mWriter.Close();
                    mSocket.Close();
                    mReader = null;
                    mWriter = null;
                    mSocket = null;
                }
            }
        }

        public void Send(string aMessage)
        {
            lock (cConnectionLock)
            {
                if (IsConnected)
                {
                    mWriter.Write(aMessage);
                }
                else
                {
                    throw new NotConnectedException();
                }
            }
        }

        /// <summary>
        /// TcpClient.Connected reflects the last socket operation, so a peer that has dropped may
        /// still count as connected until a read or write fails.
        /// </summary>
        public bool IsConnected => mSocket != null && mSocket.Connected;

        public void Dispose()
        {
            Disconnect();
        }

        private void LogSocketEvent(string eventHeader)
        {
            Thread currentThread = Thread.CurrentThread;

            if (Logger.ShouldLog(Level.Debug))
            {
                // Reads mSocket, so this is only called while a socket exists: just after it opens
                // and just before it is released.
                Logger.Log(this, Level.Debug, "{0} - Local Endpoint:  {1}, Calling thread name/id:  {2}/{3}", eventHeader, mSocket.Client.LocalEndPoint, currentThread.Name, currentThread.ManagedThreadId);
            }
        }

        private void ListenAndDispense()
        {
            StreamReader reader;
            lock (cConnectionLock)
            {
                // If ConnectTo has already started a newer thread before this one runs, this
                // thread gets null and exits without reading.
                reader = mListeningThread == Thread.CurrentThread ? mReader : null;
            }

            // Comparing against mReader stops this loop once a reconnect or disconnect has
            // replaced the reader it was started with.
            while (mIsListening && reader != null && reader == mReader)
            {
                try
                {
                    var message = reader.ReadLine();
                    // A null line means the remote side closed the stream. The connection is torn
                    // down only if this thread's reader is still the current one.
                    if (message == null)
                    {
                        lock (cConnectionLock)
                        {
                            if (reader == mReader)
                            {
                                Disconnect();
                            }
                        }
                        break;
                    }
                    if (ResponseReceived != null && message != null)
                    {
                        // Handlers run on the listener thread, outside the lock, so a slow handler
                        // delays reading of later lines.
                        ResponseReceived(message);
                    }
                }
                catch (IOException exception)
                {
                    lock (cConnectionLock)
                    {
                        if (reader == mReader)
                        {
                            // Read errors disconnect only the connection this thread belongs to.
                            // Errors from a reader that has already been replaced are ignored, and
                            // the loop then exits.
                            SocketReadDisconnect(exception);
                        }
                    }
                }
                catch (ObjectDisposedException exception)
                {
                    lock (cConnectionLock)
                    {
                        if (reader == mReader)
                        {
                            SocketReadDisconnect(exception);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any other exception, including one thrown by a ResponseReceived handler, is
                    // logged and reading continues.
                    Logger.Log(this, exception);
                }
            }
        }

        private void SocketReadDisconnect(Exception exception)
        {
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(this, Level.Debug, "Socket disconnect occurred with error:  {0}", exception);
            }

            Disconnect();
        }
    }
}
