/*
 * Presents one recorder to callers and forwards every operation to an inner IManualControlRecorder
 * implementation. The implementation is chosen on each Connect: TracerWebServicesRecorder if the
 * tracer web services answer for the given connection data, otherwise AsciiStreamApiRecorder.
 * Before the first Connect, an AsciiStreamApiRecorder is already in place, so IsConnected,
 * ValidateConfig and Dispose work on a fresh instance.
 */
using System;
using System.ComponentModel;
using System.Data;
using jaltaRen.CallRecording.Calvonia.AsciiStream;
using jaltaRen.CallRecording.Calvonia.TracerWebServices;
using jaltaRen.CallRecording.Requests;
using jaltaRen.CallRecording.Responses;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CallRecording.Calvonia
{
    [DisplayName("MiVoice Call Recording")]
    public class CalvoniaWrapper : IManualControlRecorder
    {
        /// <summary>
        /// Replaced on every Connect. The wrapper disposes the previous instance, so it owns
        /// whatever this field holds.
        /// </summary>
        private IManualControlRecorder mCalvoniaRecorder = new AsciiStreamApiRecorder();

        public bool IsConnected => mCalvoniaRecorder.IsConnected;

        public void Dispose()
        {
            mCalvoniaRecorder.Dispose();
        }

        public DataTable DefaultConnectionData()
        {
            return ConnectionInfo.CreateTemplate();
        }

        public void ValidateConfig(DataTable aConnectionInfo)
        {
            // Validation goes to whichever recorder is current, which is the ASCII-stream one
            // until a Connect selects the web-services one.
            mCalvoniaRecorder.ValidateConfig(aConnectionInfo);
        }

        public void Connect(ConnectRequest connectRequest)
        {
            // CreateFrom runs first, so malformed connection data throws here, before the existing
            // recorder is disposed.
            var tracerWebServicesIsAvailable = TracerWebServicesRecorder.IsAvailable(ConnectionInfo.CreateFrom(connectRequest.ConnectionInfo));

            try
            {
                // Failures while tearing down the old recorder are only logged, so a broken
                // previous connection cannot block the switch to a new one.
                mCalvoniaRecorder.Dispose();
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }

            if (tracerWebServicesIsAvailable)
            {
                Logger.Log(this, Level.Verbose, "Creating TracerWebServicesRecorder");
                mCalvoniaRecorder = new TracerWebServicesRecorder();
            }
            else
            {
                Logger.Log(this, Level.Verbose, "Creating AsciiStreamApiRecorder");
                mCalvoniaRecorder = new AsciiStreamApiRecorder();
            }

            // Connect runs on the newly built recorder. If it throws, the new recorder stays in
            // the field, unconnected.
            mCalvoniaRecorder.Connect(connectRequest);
        }

        public void Disconnect()
        {
            mCalvoniaRecorder.Disconnect();
        }

        public TagRecordingResponse TagRecording(TagRecordingRequest aRequest)
        {
            return mCalvoniaRecorder.TagRecording(aRequest);
        }

        public GetRecordsResponse GetRecords(GetRecordsRequest aRequest)
        {
            return mCalvoniaRecorder.GetRecords(aRequest);
        }

        public GetPreRecordingUrlResponse GetPreRecordingUrl(GetPreRecordingUrlRequest aRequest)
        {
            return mCalvoniaRecorder.GetPreRecordingUrl(aRequest);
        }

        public void StartRecording(StartRecordingRequest aRequest)
        {
            mCalvoniaRecorder.StartRecording(aRequest);
        }

        public void StopRecording(StopRecordingRequest aRequest)
        {
            mCalvoniaRecorder.StopRecording(aRequest);
        }
    }
}
