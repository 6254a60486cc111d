/*
 * Three helpers for the wave code: a process-wide registry of integer addresses, a lock-guarded
 * FIFO of driver messages, and buffer size constants. The registry is a singleton reached through
 * GetInstance. Its add, remove and check calls all take one instance lock, so threads see one
 * consistent set. Bad input to the registry, such as a duplicate, a missing address or a failed
 * lookup, is logged as an error and never thrown. Each queued message pairs a driver message code
 * with a wave header.
 */
using System;
using System.Collections;

#region AddressMap
namespace jaltaRen.Common.WaveLib
{
    internal class AddressMap
    {
        /// <summary>
        /// Guards only the creation of the singleton, kept apart from _syncLock so first access
        /// does not contend with map operations.
        /// </summary>
        private static object _staticLock = new object();
        /// <summary>
        /// Stays null until the first GetInstance call creates the one instance.
        /// </summary>
        private static AddressMap _instance = null;

        /// <summary>
        /// Serializes every read and write of _map, because Hashtable allows many readers but only
        /// one writer at a time.
        /// </summary>
        private object _syncLock = new object();
        /// <summary>
        /// Used as a set: keys are addresses, values are always null; 512 is only the starting
        /// capacity and the table grows past it.
        /// </summary>
        private Hashtable _map = new Hashtable(512);

        /// <summary>
        /// Private, so code outside the class gets the map only through GetInstance.
        /// </summary>
        private AddressMap()
		{
        }

        /// <summary>
        /// Double-checked creation: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each building one.
        /// </summary>
        public static AddressMap GetInstance()
        {
            if (_instance == null)
            {
                lock (_staticLock)
                {
                    if (_instance == null)
                    {
                        _instance = new AddressMap();
                    }
                }
            }

            return _instance;
        }

        /// <summary>
        /// Hashtable.Add throws on a key already present; the bare catch swallows that (or any
        /// other exception), logs it, and leaves the existing entry unchanged.
        /// </summary>
        public void AddAddress(int address)
        {
            LoggerUtil.LogComment("AddressMap - AddAddress",
                                      string.Format("[ADDRESSMAP] - REGISTERING ADDRESS:[{0}]",
                                      address));

            lock (_syncLock)
            {
                try
                {
                    _map.Add(address, null);
                }
                catch
                {
                    LoggerUtil.LogError("AddressMap::AddAddress",
                                   string.Format("[ADDRESSMAP] - ADDRESS ALREADY EXISTS:[{0}]",
                                   address));
                }
            }
        }

        /// <summary>
        /// Removing an address that was never added, or was already removed, only logs an error and
        /// returns.
        /// </summary>
        public void RemoveAddress(int address)
        {
            LoggerUtil.LogComment("AddressMap - RemoveAddress",
                                      string.Format("[ADDRESSMAP] - UNREGISTERING ADDRESS:[{0}]",
                                      address));

            lock (_syncLock)
            {
                if (_map.ContainsKey(address))
                {
                    _map.Remove(address);
                }
                else
                {
                    LoggerUtil.LogError("AddressMap::RemoveAddress",
                                   string.Format("[ADDRESSMAP] - ADDRESS IS NOT REGISTERED:[{0}]",
                                   address));
                }
            }
        }

        /// <summary>
        /// Reports nothing to the caller: a missing address is logged and the method returns
        /// normally either way.
        /// </summary>
        public void CheckAddress(int address)
        {
            lock (_syncLock)
            {
                if (_map.ContainsKey(address))
                {
                    // No problem.

                    return;
                }

                LoggerUtil.LogError("AddressMap::CheckAddress",
                               string.Format("[ADDRESSMAP] - MAP DOES NOT CONTAIN THIS ADDRESS:[{0}]",
                               address));
            }
        }
    } // End AddressMap

}
#endregion AddressMap

#region WaveMessageQueue
namespace jaltaRen.Common.WaveLib
{
    internal class WaveMessageQueue
    {
        private object m_syncLock = null;
        private Queue m_queue = null;

        /// <summary>
        /// Read under the lock so it never sees a half-done enqueue or dequeue, though the value
        /// can change as soon as the lock is released.
        /// </summary>
        public int Count
        {
            get
            {
                int count;

                lock (m_syncLock)
                {
                    count = m_queue.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// Capacity is the starting size only; the queue grows as messages are added.
        /// </summary>
        public WaveMessageQueue(int capacity)
        {
            m_syncLock = new object();
            m_queue = new Queue(capacity);
        }

        public void Enqueue(WaveMessage message)
        {
            lock (m_syncLock)
            {
                m_queue.Enqueue(message);
            }
        }

        /// <summary>
        /// Queue.Dequeue throws InvalidOperationException when the queue is empty, and this method
        /// lets it propagate.
        /// </summary>
        public WaveMessage Dequeue()
        {
            WaveMessage message;

            lock (m_syncLock)
            {
                message = (WaveMessage)m_queue.Dequeue();
            }

            return message;
        }

        internal class WaveMessage
        {
            public uint DriverMessage;
            public WaveInterop.WAVEHDR WaveHeader;

            public WaveMessage(uint driverMessage, WaveInterop.WAVEHDR waveHeader)
            {
                DriverMessage = driverMessage;
                WaveHeader = waveHeader;
            }
        } // End WaveMessage
    }
}
#endregion WaveMessageQueue

#region Buffer Size's

namespace jaltaRen.Common.WaveLib
{
    /// <summary>
    /// Sizes in bytes, each a power of two; for example _4M is 4 × 1024 × 1024 = 4194304.
    /// </summary>
    internal class BufferSizes
    {
        public const uint _1K = 1024;
        public const uint _2K = 2048;
        public const uint _4K = 4096;
        public const uint _8K = 8192;
        public const uint _16K = 16384;
        public const uint _32K = 32768;
        public const uint _4M = 4194304;
        public const uint _16M = 16777216;
    }
} // End namespace
#endregion Buffer Size's
