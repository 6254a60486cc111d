using System;

namespace jaltaRen.Framework.Common.WaveLib.EventArgs
{
    /// <summary>
    /// Event argument for WaveInRecorder..
    /// </summary>
    public class RecordingEventArgs : System.EventArgs
    {
        private bool m_checked;
        private string m_filename;
        private int m_errNumber;

        /// <summary>
        /// The  file physical storing path while recording..
        /// </summary>
        public string FileName
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        /// <summary>
        /// Send to indicate whether recording should be stopped or continued..
        /// </summary>
        public bool Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        /// <summary>
        /// The error number..
        /// </summary>
        public int ErrorNumber
        {
            get { return m_errNumber; }
            set { m_errNumber = value; }
        }

        public RecordingEventArgs() { }

        /// <summary>
        /// Used to report an error code to handlers.
        /// </summary>
        public RecordingEventArgs(int errNumber)
        {
            m_errNumber = errNumber;
        }
    }
}
