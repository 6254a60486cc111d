/*
 * Tracks calls in progress on the recorder and lets other threads look one up by extension or
 * block until a call is added. Every access to CallList happens under a lock on the list itself.
 * AddCall sets a manual-reset event that WaitForAdd waits on and then resets. Dispose clears the
 * list and leaves the event set, which releases any waiter and makes every later wait return at
 * once.
 */
using log4net;
using jaltaRen.CallRecording.BrariTo.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace jaltaRen.CallRecording.BrariTo
{
    public class CallManager : ICallManager
    {
        #region Private Fields

        private static ILog logger = LogManager.GetLogger(typeof(CallManager));

        private ManualResetEvent addCallSignal;
        private bool disposed;

        #endregion

        #region Properties
        
        /// <summary>
        /// Also serves as the lock object for all list access in this class.
        /// </summary>
        public List<Call> CallList { get; private set; }
        private readonly Regex recItemFormat = new Regex(@"\d+"); 

        #endregion

        public CallManager()
        {
            this.CallList = new List<Call>();
            this.addCallSignal = new ManualResetEvent(false);
        }

        #region Public Methods

        public void AddCall(DateTime startTime, uint callID, string recItemText)
        {
            ThrowIfDisposed();

            logger.InfoFormat("CallID {0} on {1} starting", callID, recItemText);

            lock (CallList)
            {
                // Duplicate call IDs are ignored, which keeps RemoveCall's SingleOrDefault from
                // finding more than one match.
                if (!CallList.Any(c => c.callID == callID))
                {
                    CallList.Add(new Call(startTime, callID, recItemText));
                }
            }

            // Signals even for a duplicate ID, so the waiter still wakes and retries its queue.
            addCallSignal.Set();
        }

        public void RemoveCall(uint callID)
        {
            ThrowIfDisposed();

            logger.InfoFormat("Call ID {0} ending", callID);

            lock (CallList)
            {
                Call callToRemove = CallList.SingleOrDefault(c => c.callID == callID);

                if (callToRemove != null)
                {
                    CallList.Remove(callToRemove);
                }
            }
        }

        public void Reset()
        {
            ThrowIfDisposed();

            lock (CallList)
            {
                CallList.Clear();
            }
        }

        public uint GetCallInProgress(string extension)
        {
            ThrowIfDisposed();

            lock (CallList)
            {
                var call = FindCallForExtension(extension);

                if (call != null)
                {
                    logger.InfoFormat("CallID: {0} found in progress for extension: {1}", call.callID, extension);
                    return call.callID;
                }
                else
                {
                    // Reports not-found with an exception rather than a sentinel ID; Annotator and
                    // JaltaRenRecorder both catch it.
                    throw new CallNotFoundException("No call in progress for extension " + extension);
                }
            }
        }

        /// <summary>
        /// A timeout of -1 waits indefinitely; the method returns false only if the timeout elapses
        /// first.
        /// </summary>
        public bool WaitForAdd(int waitTimeoutMS = -1)
        {
            var signalWasSet = addCallSignal.WaitOne(waitTimeoutMS);

            if (!disposed)
            {
                // Resetting makes the next wait block until another AddCall. After disposal the
                // event is left set, so the processing loop keeps waking and sees the disposed
                // flag.
                addCallSignal.Reset();
            }

            return signalWasSet;
        }

        public void Dispose()
        {
            // Reset runs before disposed is set because Reset itself throws once disposed is true.
            Reset(); 
            this.disposed = true;
            this.addCallSignal.Set(); // Release WaitForAdd()
        }

        #endregion

        /// <summary>
        /// Takes the first run of digits in the recording item text as the extension. For example,
        /// text "Ext 2041 line" matches extension "2041". Must be called while holding the CallList
        /// lock. If two calls match the same extension, the most recently added one is returned.
        /// </summary>
        private Call FindCallForExtension(string extension)
        {
            var call = CallList.LastOrDefault(c => 
                {
                    bool callFound = false;
                    var match = recItemFormat.Match(c.recItemText);

                    if (match.Success)
                    {
                        callFound = match.Value == extension;
                    }
                    return callFound;
                });
            return call;
        }

        private void ThrowIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException("CallManager");
            }
        }
    }
}
