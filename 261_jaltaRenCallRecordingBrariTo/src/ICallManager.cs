/*
 * Keeps track of in-progress calls by ID and extension.
 */
using System;

namespace jaltaRen.CallRecording.BrariTo
{
    /// <summary>
    /// Interface for a call manager.
    /// </summary>
    public interface ICallManager : IDisposable
    {
        void AddCall(DateTime startTime, uint callID, string recItemText);

        void RemoveCall(uint callID);

        void Reset();

        uint GetCallInProgress(string extension);

        /// <summary>
        /// A timeout of -1 waits indefinitely.
        /// </summary>
        bool WaitForAdd(int waitTimeoutMS = -1);
    }
}
