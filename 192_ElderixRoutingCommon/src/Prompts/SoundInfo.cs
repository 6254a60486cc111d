/*
 * Opens a WAV file with NAudio and returns its total play time, disposing the reader afterwards.
 */
using System;
using NAudio.Wave;

namespace Elderix.Routing.Common.Prompts
{
    public static class SoundInfo
    {
        public static TimeSpan GetSoundLength(string fileName)
        {
            using (var reader = new WaveFileReader(fileName))
            {
                return reader.TotalTime;
            }
        }
    }
}
