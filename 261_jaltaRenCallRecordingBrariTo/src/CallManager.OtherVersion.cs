/*
 * Tracks the calls currently being recorded in two maps: one from call ID to call, and one from
 * extension to the latest call ID on it. Each map is guarded by its own lock, and AddCall and
 * RemoveCall always update the call map before the extension map. An AutoResetEvent lets a caller
 * block in WaitForAdd until a call appears on an extension that had none.
 */
using System;
using System.Collections.Generic;
using jaltaRen.CallRecording.BrariTo.Exceptions;
using log4net;
using System.Threading;

namespace jaltaRen.CallRecording.BrariTo
{
    /// <summary>
    /// Main call recording collection.
    /// </summary>
    public class CallManager : ICallManager
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(CallManager));
        private Dictionary<uint, Call> callsByCallID = new Dictionary<uint, Call>();
        private Dictionary<string, uint> callIDsByExtension = new Dictionary<string, uint>();
        /// <summary>
        /// Set only when an extension gains its first current call; it releases one waiter and then
        /// resets itself.
        /// </summary>
        private AutoResetEvent addEvent = new AutoResetEvent(false);

        #region ICallManager Members

        /// <summary>
        /// Add a call to the collection.
        /// </summary>
        public void AddCall(DateTime startTime, uint callID, string recItemText)
        {
            logger.InfoFormat("Adding call with ID: {0} and item text: {1}", callID, recItemText);

            lock (callsByCallID)
            {
                // A duplicate call ID leaves both maps unchanged and does not signal.
                if (callsByCallID.ContainsKey(callID))
                    return;

                callsByCallID.Add(callID, new Call(startTime, callID, recItemText));
            }

            lock (callIDsByExtension)
            {
                if (callIDsByExtension.ContainsKey(recItemText))
                {
                    // A newer call on the same extension replaces the old mapping without
                    // signalling waiters.
                    callIDsByExtension[recItemText] = callID;
                }
                else
                {
                    callIDsByExtension.Add(recItemText, callID);
                    addEvent.Set();
                }
            }
        }

        public bool WaitForAdd(int waitTimeoutMS)
        {
            // Returns true if signalled within the timeout; -1 waits without limit.
            return addEvent.WaitOne(waitTimeoutMS);
        }

        /// <summary>
        /// Remove a call from the collection.
        /// </summary>
        public void RemoveCall(uint callID)
        {
            logger.InfoFormat("Removing call with callID: {0}", callID);

            Call call;
            lock (callsByCallID)
            {
                // Unknown IDs throw instead of being ignored, so callers must expect
                // CallNotFoundException.
                if (!callsByCallID.ContainsKey(callID))
                    throw new CallNotFoundException("Call with ID " + callID.ToString() + " not found in collection");

                call = callsByCallID[callID];
                callsByCallID.Remove(callID);
            }

            lock (callIDsByExtension)
            {
                // The mapping is removed only if it still points to this call. Example: call 5 and
                // then call 7 start on "201", so "201" maps to 7; removing 5 leaves "201" mapped
                // to 7.
                if (callIDsByExtension.ContainsKey(call.recItemText) &&
                    callIDsByExtension[call.recItemText] == callID)
                {
                    callIDsByExtension.Remove(call.recItemText);
                }
            }
        }

        public void Reset()
        {
            lock (callsByCallID)
            {
                // The maps are cleared in place so that every thread keeps locking the same instance.
                callsByCallID.Clear();
            }

            lock (callIDsByExtension)
            {
                callIDsByExtension.Clear();
            }
        }

        public uint GetCallInProgress(string extension)
        {
            lock (callIDsByExtension)
            {
                // Returns 0 when the extension has no current call.
                return callIDsByExtension.ContainsKey(extension) ? callIDsByExtension[extension] : 0;
            }
        }

        #endregion
    }
}
