/*
 * Matches asynchronous command responses to the commands they answer. Register stores a command
 * under its sequence number. Enqueue can be called from any thread and queues a (sequence number,
 * return code) pair. ThreadStart launches a background worker that takes each pair in turn, looks
 * up the command, and raises ResponseReceived with the command and the return code. A response
 * whose number is not registered when the worker reaches it is dropped without notice. No event is
 * raised until ThreadStart has been called.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jaltaRen.RTStream;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Each client proxy manages it's own asynchrounus command registry: register, unregister, response events
    /// </summary>
    public class AsyncCommandRegistry : IAsyncCommandRegistry
    //------------------------------------------------------------
    {
        //--------------------------------------------------------------------
        public event jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult.ResponseReceivedType ResponseReceived;
        //---------------------------------------------------------------------------------------------------------------------------------------------
        private readonly ISimpleQueue<Tuple<short, object>> queue;
        /// <summary>
        /// Keyed by sequence number. It is always accessed under a lock on itself, because Register
        /// and Unregister run on caller threads while lookups run on the worker thread.
        /// </summary>
        private readonly Dictionary<short, DeviceCtrlMsg> registeredCommands;
        /// <summary>
        /// The default BlockingQueue makes the worker's Dequeue wait until a response is enqueued,
        /// so the loop does not spin.
        /// </summary>
        public AsyncCommandRegistry() : this(new BlockingQueue<Tuple<short, object>>()) { }
        //--------------------------------------------------------------------
        public AsyncCommandRegistry(ISimpleQueue<Tuple<short, object>> queue)
        //--------------------------------------------------------------------
        {
            this.queue = queue;
            this.registeredCommands = new Dictionary<short, DeviceCtrlMsg>();
        }
        //--------------------------------------------------------------------
        public void Register(short sequenceNumber, DeviceCtrlMsg command)
        //--------------------------------------------------------------------
        {
            lock (registeredCommands)
            {
                // Dictionary.Add throws ArgumentException if the sequence number is already
                // registered, so a number must be unregistered before it is reused.
                registeredCommands.Add(sequenceNumber, command);
            }
        }
        //--------------------------------------------------------------------
        public void Unregister(short sequenceNumber)
        //--------------------------------------------------------------------
        {
            lock (registeredCommands)
            {
                // Removing a number that is not registered does nothing and does not throw.
                registeredCommands.Remove(sequenceNumber);
            }
        }
        //--------------------------------------------------------------------
        public void Enqueue(short sequenceNumber, object returnCode)
        //--------------------------------------------------------------------
        {
            // The registry is not consulted here. The command only has to be registered by the
            // time the worker dequeues this pair.
            queue.Enqueue(new Tuple<short, object>(sequenceNumber, returnCode));
        }
        //--------------------------------------------------------------------
        public void ThreadStart()
        //--------------------------------------------------------------------
        {
            Thread t = new Thread(new ThreadStart(this.ThreadProc));
            // A background thread does not keep the process alive when the application exits.
            t.IsBackground = true;
            t.Start();
        }
        //--------------------------------------------------------------------
        private void ThreadProc()
        //--------------------------------------------------------------------
        {
            // The loop has no exit condition, so the worker runs until the process ends.
            while (true)
            {
                DequeueAndRaiseEvent();
            }
        }
        //--------------------------------------------------------------------
        private void DequeueAndRaiseEvent()
        //--------------------------------------------------------------------
        {
            Tuple<short, object> lTuple = queue.Dequeue();
            DeviceCtrlMsg command;
            bool found;
            lock (registeredCommands)
            {
                // Only the lookup is locked, so the event handler below runs outside the lock and
                // may call Register or Unregister itself.
                found = registeredCommands.TryGetValue(lTuple.X, out command);
            }
            // If there is no subscriber, or the number is unknown, the response is discarded.
            // Handlers run on the worker thread, so WinForms code in them must marshal to the UI
            // thread.
            if (ResponseReceived != null && found)
            {
                ResponseReceived(command, lTuple.Y);
            }
        }
    }
}
