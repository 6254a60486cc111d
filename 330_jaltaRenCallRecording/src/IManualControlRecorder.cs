/*
 * Recorder contract extended with explicit start and stop, which RecorderController calls.
 */
using System;
using jaltaRen.CallRecording.Requests;

namespace jaltaRen.CallRecording
{
    public interface IManualControlRecorder : ICallRecorder, IDisposable
    {
        void StartRecording(StartRecordingRequest aRequest);
        void StopRecording(StopRecordingRequest aRequest);
    }
}
