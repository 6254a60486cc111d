/*
 * Gives callers manual start and stop over any recorder, and throws FeatureNotSupported when the
 * recorder lacks that capability.
 */
using jaltaRen.CallRecording.Requests;

namespace jaltaRen.CallRecording
{
    public class RecorderController
    {
        private readonly IManualControlRecorder mCallRecorder;

        public RecorderController(ICallRecorder aCallRecorder)
        {
            // The as-cast leaves the field null when the recorder does not implement
            // IManualControlRecorder, and SupportsManualControl tests for exactly that null. A
            // null argument is treated as unsupported in the same way.
            mCallRecorder = aCallRecorder as IManualControlRecorder;
        }

        public bool SupportsManualControl()
        {
            return mCallRecorder != null;
        }

        public void StartRecording(StartRecordingRequest aRequest)
        {
            if (SupportsManualControl())
            {
                mCallRecorder.StartRecording(aRequest);
                return;
            }

            throw new FeatureNotSupported();
        }

        public void StopRecording(StopRecordingRequest aRequest)
        {
            if (SupportsManualControl())
            {
                mCallRecorder.StopRecording(aRequest);
                return;
            }

            throw new FeatureNotSupported();
        }
    }
}
