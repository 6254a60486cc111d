/*
 * Tests whether a TCP connection to a server can be made from a given local address within a
 * timeout. It logs the outcome and raises ConnectionSucceeded or ConnectionFailed. CanConnectTo
 * binds a new socket to the local address, starts an asynchronous connect, and waits on its
 * handle. StopTest can close the socket recorded in the shared static field from another thread,
 * which ends a pending wait early and makes the test fail.
 */
using System;
using System.Net;
using System.Net.Sockets;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Net
{
    public static class IPConnectionHelper
    {
        public static event EventHandler ConnectionFailed;
        public static event EventHandler ConnectionSucceeded;

        /// <summary>
        /// Timeout is in milliseconds. A loopback local address skips the socket test entirely, so
        /// the result is false and ConnectionFailed is raised with the timeout log message.
        /// Exceptions from logging are caught by the outer handler, and the current result is
        /// returned.
        /// </summary>
        public static bool CanConnectTo(IPAddress localAddress, IPAddress serverAddress, int port, int timeout)
        {
            Boolean aResult = false;

            try
            {
                if (!IPAddress.IsLoopback(localAddress))
                {
                    // The latest socket is kept in a static field, which lets StopTest close a test
                    // in progress from another thread. Each call works on its own socket.
                    Socket aSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    mSocket = aSocket;

                    try
                    {                        
                        Logger.Log(Level.Info, "Attempting connectivity test from [{0}] to [{1}:{2}]", localAddress.ToString(), serverAddress.ToString(), port);

                        // Port 0 lets the system pick the local port, while the bound address
                        // fixes the adapter the connection leaves from.
                        aSocket.Bind(new IPEndPoint(localAddress, 0));
                        IAsyncResult result = aSocket.BeginConnect(serverAddress, port, null, null);


                        // A signalled handle only means the connect finished. EndConnect throws if
                        // the connect was refused or the socket was closed by StopTest, and the
                        // catch below turns that into false.
                        if (result.AsyncWaitHandle.WaitOne(timeout, true))
                        {
                            aSocket.EndConnect(result);
                            CleanUp(aSocket);
                            aResult = true;
                        }
                        else
                        {
                            CleanUp(aSocket); 
                        }
                    }                    
                    catch (Exception)
                    {
                        // Any connect or bind failure closes the socket and leaves the result
                        // false.
                        CleanUp(aSocket);    
                    }

                }

                if (aResult)
                {
                    Logger.Log(Level.Info, "Successfully connected to [{0}:{1}] using NetworkCard [{2}]", serverAddress.ToString(), port, localAddress.ToString());
                    OnConnectionSucceeded();
                }
                else
                {
                    Logger.Log(Level.Warning, "Connection to [{0}:{1}] using NetworkCard [{2}] Timed out after [{3} ms]", serverAddress.ToString(), port, localAddress.ToString(), timeout);
                    OnConnectionFailed();
                }
            }
            catch (Exception aException)
            {
                Logger.Log(aException);
            }

            return aResult;
        }

        /// <summary>
        /// The static field is not cleared after a test, so this may close a socket that is already
        /// closed. Any exception is swallowed.
        /// </summary>
        public static void StopTest()
        {
            try {
                if (mSocket != null)
                {
                    mSocket.Close();
                }
            } catch {}
        }

        /// <summary>
        /// Handlers get a null sender, and exceptions they throw are swallowed, so handlers cannot
        /// change the result of CanConnectTo.
        /// </summary>
        private static void OnConnectionSucceeded()
        {
            try {
                if (ConnectionSucceeded != null )
                { 
                    ConnectionSucceeded(null, EventArgs.Empty);
                }
            } catch {}
        }

        private static void OnConnectionFailed()
        {
            try
            {
                if (ConnectionFailed != null)
                {
                    ConnectionFailed(null, EventArgs.Empty);
                }
            } catch {}
        }

        private static void CleanUp(Socket aSocket)
        {
            try {
                // Shutdown is attempted only on a connected socket. Close always runs unless
                // Shutdown throws, and any exception is swallowed.
                if (aSocket.Connected)
                {
                    aSocket.Shutdown(SocketShutdown.Both);
                }
                aSocket.Close();
            } catch {}
       }

        private static Socket mSocket;
    }
}
