/*
 * Records audio from a chosen wave device into a file, using a WaveIn and a WaveOut taken from the
 * WaveManager instance obtained at construction. StartRecording first ends any running recording
 * and releases the previous WaveIn and WaveOut. It then takes fresh ones and starts the WaveIn on
 * the file name. StopRecording stops the WaveIn and raises RecordingCompleted with that name. An
 * ApplicationException while starting is turned into a RecordingError event rather than thrown.
 */
using System;

using jaltaRen.Common.WaveLib;
using jaltaRen.Framework.Common.WaveLib.EventArgs;

namespace jaltaRen.Framework.Common.WaveLib
{
    public class Recorder : IDisposable
    {
        #region Fields

        private WaveManager m_wm;
        private WaveIn m_recorder;
        private WaveOut m_player;
        private string m_filename;

        #endregion
        #region Events

        public event EventHandler<RecordingEventArgs> RecordingCompleted;
        public event EventHandler<RecordingEventArgs> RecordingError;

        #endregion

        #region Properties

        public bool Started { get; set; }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Hands the WaveIn back through the manager, then disposes the manager and the player; the
        /// fields are left set.
        /// </summary>
        public void Dispose()
        {
            if (m_wm != null)
            {
                //Stop recording
                m_wm.DisposeWave(m_recorder);

                //Let the wave devices release their resources
                m_wm.Dispose();
            }
            if (m_player != null)
            {
                m_player.Dispose();
            }
        }

        #endregion

        #region Public Methods

        public Recorder()
        {
            m_wm = WaveManager.GetInstance();
        }

        /// <summary>
        /// Record an audio stream
        /// </summary>
        /// <param name="filename">recording file path</param>
        /// <param name="deviceID">wave device ID</param>
        public void StartRecording(string filename, int deviceID)
        {
            // Stopping first means an active recording raises RecordingCompleted for its old file
            // name before the new one begins.
            StopRecording();
            if (m_recorder != null)
            {
                m_wm.DisposeWave(m_recorder);
                m_recorder = null;
            }
            if (m_player != null)
            {
                m_player.Dispose();
                m_player = null;
            }
            try
            {
                m_player = m_wm.GetNext(deviceID);
                m_recorder = m_wm.GetNextWaveIn(deviceID);
                m_filename = filename;
                // Started becomes true only after Start returns; if anything above throws, it
                // stays false.
                m_recorder.Start(m_filename);
                Started = true;
            }
            catch (ApplicationException ex)
            {
                // StopRecording resets Started and raises RecordingCompleted only when the WaveIn
                // reports IsRecording.
                StopRecording();
                // status stays -1 unless the exception message is exactly "2"; a message such as
                // "open - 2" still yields -1.
                int status = -1;
                if (ex.Message == "2")
                {
                    status = 2;
                }
                LoggerUtil.LogError("Start Recording failed", ex.StackTrace);
                OnRecordingError(this, new RecordingEventArgs(status));
            }
        }

        /// <summary>
        /// Stop recording and report the recorded file name
        /// </summary>
        public void StopRecording()
        {
            try
            {
                // Completion is reported only for a recorder that is still recording; otherwise
                // the call only clears Started.
                if (m_recorder != null && m_recorder.IsRecording)
                {
                    m_recorder.Stop();
                    RecordingEventArgs e = new RecordingEventArgs();
                    e.FileName = m_filename;
                    OnRecordingCompleted(this, e);
                }
            }
            finally
            {
                // Started is reset even when Stop throws, and that exception still reaches the
                // caller.
                Started = false;
            }
        }

        #endregion

        #region Event Invocators

        protected void OnRecordingCompleted(object sender, RecordingEventArgs e)
        {
            jaltaRen.Common.EventsHelper.Fire(RecordingCompleted, sender, e);
        }

        protected void OnRecordingError(object sender, RecordingEventArgs e)
        {
            jaltaRen.Common.EventsHelper.Fire(RecordingError, sender, e);
        }

        #endregion
    }
}
