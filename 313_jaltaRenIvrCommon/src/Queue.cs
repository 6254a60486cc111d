/*
 * Abstract serializable base for queues. Subclasses supply the identifying fields, and this class
 * adds a formatted dump, an Active flag that logs each change, and equality. Equals treats a queue
 * as equal to another IQueue that shares any one of several keys, or to a string naming it.
 * Because any key can match, GetHashCode is constant and every queue lands in the same hash
 * bucket.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common {
    [Serializable]
    public abstract class Queue : IQueue {
        #region IQueue Members

        public abstract string QueueID { get; set; }

        public abstract int Type { get; set; }

        public abstract Guid PKey { get; }

        public abstract string Name { get; }

        public abstract int NodeID { get; }

        public abstract string NodeName { get; }

        public abstract string NodeIP { get; }

        public abstract string DN { get; }

        /// <summary>
        /// Lists the fields on separate CRLF-terminated lines.
        /// </summary>
        public string ToStringFormatted() {
            return string.Format("NodeID: {0}\r\nNode Name: {1}\r\nQueueID: {2}\r\nQueueName: {3}\r\nQueueType: {4}\r\nQueueIP: {5}\r\nDN: {6}\r\nGUID: {7}",
                NodeID, NodeName, QueueID, Name, Type, NodeIP, DN, PKey);
        }

        private bool m_active;

        public bool Active {
            get {
                return m_active;
            }
            set {
                // Logs old and new values, for example "[Q:Sales]- Active Status [False] ->
                // [True]", even when the value is unchanged.
                Logger.Log(Level.Verbose, string.Format("{0}- Active Status [{1}] -> [{2}]", this, m_active, value));
                m_active = value;
            }
        }

        #endregion

        #region Constructors

        public Queue() {
        }

        #endregion

        #region Overrides

        public override bool Equals(object compObj) {
            bool strRet = false;

            try {
                if (compObj is IQueue) {
                    IQueue queue = (IQueue)compObj;

                    // Any single match is enough. For example, two queues with different PKeys but
                    // NodeID 3, QueueID "10" and Type 1 are equal. A DN match counts only when the
                    // other queue's DN is non-empty.
                    if (queue.PKey == this.PKey
                    || (queue.NodeID == this.NodeID && queue.QueueID == this.QueueID && queue.Type == this.Type)
                    || (queue.DN != null && queue.DN != string.Empty && queue.DN == this.DN)) {
                        strRet = true;
                    }
                }
                else if (compObj is string) {
                    string strName = (string)compObj;
                    // The name is compared case-insensitively, so "SALES" equals a queue named
                    // "sales". The DN must match exactly.
                    if (this.Name.ToLower() == strName.ToLower()
                    || this.DN == strName) {
                        strRet = true;
                    }
                }
            }
            catch (Exception exp) {
                // Any exception, such as a null Name, is logged and Equals returns false.
                Logger.Log(exp);
            }

            return strRet;
        }

        //we override because we override equals
        public override int GetHashCode() {
            // Queues can compare equal on any one of several keys, so the hash is the same for
            // every queue.
            return 0;
        }

        public override string ToString() {
            return "[Q:" + Name + "]";
        }

        #endregion
    }
}
