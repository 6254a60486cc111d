/*
 * Keeps one process-wide list of mock connections and routes each sent message to the connection
 * whose phone number matches the message's destination, so an outgoing message on one mock
 * connection becomes an incoming message on another. MockConnection.Connect adds a connection here
 * and Disconnect removes it. All reads and writes of the list go through one lock.
 */
using Sms.Common.Models;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;

namespace Sms.Providers.Mock
{
    public static class ConnectionInterface
    {
        /// <summary>
        /// Shared by every MockConnection; AddConnection keeps at most one entry per phone number.
        /// </summary>
        private static readonly List<MockConnection> mConnectionList = new List<MockConnection>();
        private static readonly object mConnectionLock = new object();

        public static void AddConnection(MockConnection connection)
        {
            lock (mConnectionLock)
            {
                // make sure we don't have a connection for this device already
                if (mConnectionList.All(c => c.PhoneNumber != connection.PhoneNumber))
                {
                    // If the number is already registered, the new connection is not added and the
                    // first one keeps receiving that number's messages.
                    mConnectionList.Add(connection);
                }
            }
        }

        public static void RemoveConnection(MockConnection connection)
        {
            lock (mConnectionLock)
            {
                mConnectionList.Remove(connection);
            }
        }

        public static bool SendMessage(MessageEntity message)
        {
            lock (mConnectionLock)
            {
                // find the connection that matches this message's destination
                MockConnection connection = mConnectionList.FirstOrDefault(c => c.PhoneNumber == message.To);
                if (connection != null)
                {
                    connection.AddMessage(message);
                }
                else
                {
                    // When no connection is registered for message.To, the message is only logged
                    // and is delivered nowhere.
                    Logger.Log(Level.Info, "Mock Message successfully sent. [{0}]", message.ToString());
                }
            }
            // The result is true on both paths.
            return true;
        }
    }
}
