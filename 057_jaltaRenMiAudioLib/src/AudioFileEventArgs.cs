/*
 * Event data holding one audio file name, set in the constructor and read back unchanged through
 * AudioFile.
 */
using System;

namespace jaltaRen.MiAudioLib
{
    public class AudioFileEventArgs : EventArgs
    {
        private string m_strFilename;

        public AudioFileEventArgs(string strFilename)
        {
            m_strFilename = strFilename;
        }

        public string AudioFile
        {
            get
            {
                return m_strFilename;
            }
        }
    }
}
