/*
 * Reads the playing time of a .wav, .mp3 or .wma file with the matching NAudio reader, and can
 * render it as a fixed 16-character text. When a reader fails, the exception is logged along with
 * one of the two message codes defined here. TimeSpan.MinValue is then returned as a failure
 * marker, which GetSoundLengthAsString turns into an empty string.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using NAudio.Wave;
using NAudio.WindowsMediaFormat;

namespace YourSiteExplorer.Audio {
    public static class SoundInfo {
        /// <summary>
        /// Code logged by the last, catch-all branch of GetSoundLength, which receives only
        /// exceptions that none of the narrower catches matched.
        /// </summary>
        internal const string cVWM0017 = "VWM0017";
        internal const string cVWM0017Message = "No Sound Card Detected";
        internal const string cVWM0017Details = "There was no sound card detected, or the sound card might be disabled.  Cannot retrieve the length of the file.";
        /// <summary>
        /// Code logged when reading the file fails with a format, end-of-stream, null-reference or
        /// COM error.
        /// </summary>
        internal const string cVWM0018 = "VWM0018";
        internal const string cVWM0018Message = "Invalid Audio File Detected";
        internal const string cVWM0018Details = "The selected audio file is not valid and cannot be used for Music on Hold";
        
        public static TimeSpan GetSoundLength(string fileName) {
            long length = new FileInfo(fileName).Length;
            // An empty file yields zero without opening any reader; this length check sits outside
            // the try block, so an exception from FileInfo reaches the caller.
            if (length == 0) return TimeSpan.Zero;
            TimeSpan duration = TimeSpan.FromMilliseconds(0);
            try {
                 string fileExt = Path.GetExtension(fileName);
                WaveStream reader = null;
                 // The extension is lower-cased so .WAV and .wav both match; each using block
                 // disposes its reader once TotalTime has been read.
                 if (fileExt.ToLower().EndsWith(".wav")) {
                     using (reader = new WaveFileReader(fileName)) {
                         duration = reader.TotalTime;
                     }
                 } else if (fileExt.ToLower().EndsWith(".mp3")) {
                     using (reader = new Mp3FileReader(fileName)) {
                         duration = reader.TotalTime;
                     }
                 } else if (fileExt.ToLower().EndsWith(".wma")) {
                     using (reader = new WMAFileReader(fileName)) {
                         duration = reader.TotalTime;
                     }
                 } else {
                     // An unsupported extension is only logged, and duration stays zero rather
                     // than MinValue, so callers see a zero length, not a failure.
                     Logger.Log(Level.CommonObjects, "GetSoundLength did not find extension for {0} ", fileName);
                 }
            }
            catch (FormatException e) {
                Logger.Log(e);
                new ZenvafenSystemMessage(cVWM0018, cVWM0018Message, cVWM0018Details, Level.CommonObjects).Log();
                duration = TimeSpan.MinValue;
            }
            catch (EndOfStreamException e) {
                Logger.Log(e);
                new ZenvafenSystemMessage(cVWM0018, cVWM0018Message, cVWM0018Details, Level.CommonObjects).Log();
                duration = TimeSpan.MinValue;
            }
            catch (NullReferenceException e) {
                Logger.Log(e);
                new ZenvafenSystemMessage(cVWM0018, cVWM0018Message, cVWM0018Details, Level.CommonObjects).Log();
                duration = TimeSpan.MinValue;
            }
            catch (COMException e) {
                Logger.Log(e);
                new ZenvafenSystemMessage(cVWM0018, cVWM0018Message, cVWM0018Details, Level.CommonObjects).Log();
                duration = TimeSpan.MinValue;
            }
            catch (Exception e) {
                Logger.Log(e);
                new ZenvafenSystemMessage(cVWM0017, cVWM0017Message, cVWM0017Details, Level.CommonObjects).Log();
                duration = TimeSpan.MinValue;
            }
            return duration;
        }

        public static string GetSoundLengthAsString(string fileName) {
            TimeSpan duration = GetSoundLength(fileName);
            if (duration == TimeSpan.MinValue) {
                return string.Empty;
            }
            string lenString = duration.ToString("c");
            // The "c" format omits the fraction for whole seconds, so 00:03:00 gets a dot and zero
            // padding to 00:03:00.0000000; a longer value such as 1.02:03:04.5000000 with a day
            // part is cut to 1.02:03:04.50000.
            if (lenString.Length >= 16) return lenString.Substring(0, 16);
            return new StringBuilder(lenString).Append('.').ToString().PadRight(16, '0');
        }
    }
}
