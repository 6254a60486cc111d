/*
 * Converts audio files to 8 kHz mono μ-law WAV, and turns files the user picks in an open-file
 * dialog into prompt recordings or music-on-hold entries. MP3 files, MPEG Layer 3 WAV files and
 * PCM WAV files all end in the private two-stage PCM-to-μ-law conversion, and MPEG Layer 3 WAV
 * goes through a temporary PCM file first. AddCustomWaveFiles runs these converters for each
 * chosen file, compresses the result into a PromptRecording and deletes its temporary copy.
 * OpenWavStream separately turns a WAV file into a 16-bit PCM stream wrapped in WaveChannel32.
 */
using System;
using System.IO;
using System.Collections.Generic;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.IO;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

using YourSiteExplorer.Properties;
using YourSiteExplorer.Audio;

using System.Windows.Forms;

using Elderix.Routing.Workflow.Common;

using NAudio.Wave;
using NAudio;

namespace YourSiteExplorer.Utils
{
    using Resources = YourSiteExplorer.Properties.Resources;
    internal static class AudioHelper
    {
        /// <summary>
        /// Resamples to 8000 Hz 16-bit mono PCM, then encodes that as μ-law. At 8000 samples a
        /// second and 1 byte each, that gives the 8000 bytes per second and block align of 1 passed
        /// to CreateCustomFormat. The caller disposes the returned stream.
        /// </summary>
        private static NAudio.Wave.WaveFormatConversionStream ConvertPCMToMulaw(NAudio.Wave.WaveStream reader)
        {
            NAudio.Wave.WaveFormatConversionStream waveFormatConversionStream = new NAudio.Wave.WaveFormatConversionStream(new NAudio.Wave.WaveFormat(8000, 16, 1), reader);
            return new NAudio.Wave.WaveFormatConversionStream(NAudio.Wave.WaveFormat.CreateCustomFormat(NAudio.Wave.WaveFormatEncoding.MuLaw, 8000, 1, 8000, 1, 8), waveFormatConversionStream);
        }

        /// <summary>
        /// Writes the μ-law result to outputFileName and disposes the conversion stream. The reader
        /// stays open and belongs to the caller; AddCustomWaveFiles wraps it in a using block.
        /// </summary>
        public static void ConvertPCMToMulaw(NAudio.Wave.WaveStream reader, String outputFileName)
        {
            using (NAudio.Wave.WaveFormatConversionStream conversionStream8K_16bitM = ConvertPCMToMulaw(reader))
            {
                NAudio.Wave.WaveFileWriter.CreateWaveFile(outputFileName, conversionStream8K_16bitM);
            }
        }

        /// <summary>
        /// Converts in two passes through a temporary PCM file. The first pass goes
        /// to 11025 Hz, 16-bit mono: 11025 samples times 2 bytes gives 22050 bytes per second.
        /// </summary>
        public static void ConvertMpeg3ToMulaw(NAudio.Wave.WaveFileReader reader, string outputFileName)
        {
            // setup 16bit 11K mono for transform step
            NAudio.Wave.WaveFormat pcmFormat = NAudio.Wave.WaveFormat.CreateCustomFormat(NAudio.Wave.WaveFormatEncoding.Pcm, 11025, 1, 22050, 2, 16);
            // The finally block deletes this temporary PCM file even when either conversion
            // throws.
            string pcmTempFile = System.IO.Path.GetTempFileName();
            try
            {

            // write silly temp PCM file
            using (NAudio.Wave.WaveFormatConversionStream stereoPCMStream = new NAudio.Wave.WaveFormatConversionStream(pcmFormat, reader))
            {
                // Creates or truncates the temp file and closes the handle at once, so
                // CreateWaveFile can open the same path for writing.
                System.IO.FileStream fsPCM = System.IO.File.Create(pcmTempFile);
                fsPCM.Close();
                NAudio.Wave.WaveFileWriter.CreateWaveFile(pcmTempFile, stereoPCMStream);
            }

            // convert temp file to PCMU
            using (NAudio.Wave.WaveFileReader wfSilly = new NAudio.Wave.WaveFileReader(pcmTempFile))
            {
                // The intermediate PCM file is read back so that the shared 8 kHz μ-law conversion
                // works from plain PCM.
                using (NAudio.Wave.WaveFormatConversionStream str = ConvertPCMToMulaw(wfSilly))
                {
                    // write PCMU file
                    NAudio.Wave.WaveFileWriter.CreateWaveFile(outputFileName, str);
                }
            }
            }
            finally
            {
                if (System.IO.File.Exists(pcmTempFile)) System.IO.File.Delete(pcmTempFile);
            }
        }                               

        public static void ConvertMp3ToMulaw(string filename, string outFileName)
        {
            NAudio.Wave.WaveStream blockAlignedStream = new NAudio.Wave.Mp3FileReader(filename);
            // CreatePcmStream gives a PCM stream from the MP3 reader, which the μ-law conversion
            // then takes as its input.
            NAudio.Wave.WaveStream pcmStream = NAudio.Wave.WaveFormatConversionStream.CreatePcmStream(blockAlignedStream);
            
            ConvertPCMToMulaw(pcmStream, outFileName);
        }

        /// <summary>
        /// Decodes the MP3 file the same way as ConvertMp3ToMulaw but writes the PCM itself; both
        /// using statements dispose the streams.
        /// </summary>
        public static void ConvertMp3ToPCM(string filename, string outFileName)
        {
            using (NAudio.Wave.WaveStream blockAlignedStream = new NAudio.Wave.Mp3FileReader(filename))
            using (NAudio.Wave.WaveStream pcmStream = NAudio.Wave.WaveFormatConversionStream.CreatePcmStream(blockAlignedStream))
            {
                NAudio.Wave.WaveFileWriter.CreateWaveFile(outFileName, pcmStream);
            }
        }

        /// <summary>
        /// Normalises any WAV file into 16-bit PCM before wrapping it, and the caller owns the
        /// returned stream. For example, an 8-bit 22050 Hz mono PCM file skips the first branch and
        /// is converted to 16-bit 22050 Hz mono.
        /// </summary>
        public static NAudio.Wave.WaveChannel32 OpenWavStream(string filename)
        {
            NAudio.Wave.WaveStream readerStream = new NAudio.Wave.WaveFileReader(filename);
            if (readerStream.WaveFormat.Encoding != NAudio.Wave.WaveFormatEncoding.Pcm)
            {
                // Compressed encodings are decoded to PCM first. The block-align reduction stream
                // lets later reads use sizes that are not whole blocks.
                readerStream = NAudio.Wave.WaveFormatConversionStream.CreatePcmStream(readerStream);
                readerStream = new NAudio.Wave.BlockAlignReductionStream(readerStream);
            }
            if (readerStream.WaveFormat.BitsPerSample != 16)
            {
                // Keeps the sample rate and channel count and changes only the sample size to 16
                // bits.
                NAudio.Wave.WaveFormat format = new NAudio.Wave.WaveFormat(readerStream.WaveFormat.SampleRate, 16, readerStream.WaveFormat.Channels);
                readerStream = new NAudio.Wave.WaveFormatConversionStream(format, readerStream);
            }
            NAudio.Wave.WaveChannel32 inputStream = new NAudio.Wave.WaveChannel32(readerStream);
            
            return inputStream;
        }

        /// <summary>
        /// Returns one Song for each selected .wma file that still exists, carrying only its file
        /// name without extension; the audio itself is never read. Cancelling the dialog returns an
        /// empty list.
        /// </summary>
        public static List<Song> AddOCSMusicOnHoldFiles(bool multiselect)
        {
            List<Song> songsMetadata = new List<Song>();
            
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Multiselect = multiselect,
                Filter = "Music Files (*.wma) |*.wma",
            };
            DialogResult result = openFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                foreach (String filename in openFileDialog.FileNames)
                {
                    if (File.Exists(filename))
                    {
                        Song song = Song.New();
                        song.Name = Path.GetFileNameWithoutExtension(filename);
                        songsMetadata.Add(song);
                    }
                }
            }

            return songsMetadata;
        }

        /// <summary>
        /// Builds one compressed μ-law PromptRecording for each chosen file, tagged with the given
        /// language. Files whose measured length is empty or zero are not added and show an error
        /// box instead.
        /// </summary>
        public static List<PromptRecording> AddCustomWaveFiles(bool multiselect, Languages language)
        {
            List<PromptRecording> recordings = new List<PromptRecording>();

            string strFilter = "";
            // ElderixCC is checked first, so a licence for both products allows MP3 as well as
            // WAV.
            if (YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForElderixCC)
            {
                strFilter = "Music Files (*.wav;*.mp3) |*.wav;*.mp3";
            }
            else if (YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForSIPCC)
            {
                strFilter = "Music Files (*.wav) |*.wav";
            }
            OpenFileDialog openFileDialog = new OpenFileDialog() {
                Multiselect = multiselect,
                Filter = strFilter,
            };
            DialogResult result = openFileDialog.ShowDialog();

            bool bTempFile = true;
            string tempFilename = string.Empty;

            if (result == DialogResult.OK)
            {
                try
                {
                    foreach (String filename in openFileDialog.FileNames)
                    {
                        // Reset for every file, because a μ-law file earlier in the loop sets this
                        // to false.
                        bTempFile = true;
                        // For example, C:\in\Hello.wav gives PATH_MUSICFILES\temp_Hello.wav, and
                        // the "temp_" prefix is stripped again further down.
                        tempFilename = YourSiteExplorer.ObjectModel.App.PATH_MUSICFILES + "\\temp_" + Path.GetFileNameWithoutExtension(filename) + Path.GetExtension(filename);

                        if (filename.ToLower().EndsWith(".wav"))
                        {
                            using (NAudio.Wave.WaveFileReader wfreader = new NAudio.Wave.WaveFileReader(filename))
                            {
                                Logger.Log(Level.DEBUG, "AddCustomWaveFiles - Wave file format is {0}", wfreader.WaveFormat.Encoding);

                                // μ-law WAV is used as it is. MPEG Layer 3 and PCM WAV are
                                // converted into the temp path.
                                if (wfreader.WaveFormat.Encoding != NAudio.Wave.WaveFormatEncoding.MuLaw)
                                {
                                    if (wfreader.WaveFormat.Encoding == NAudio.Wave.WaveFormatEncoding.MpegLayer3)
                                    {
                                        ConvertMpeg3ToMulaw(wfreader, tempFilename);
                                    }
                                    else if (wfreader.WaveFormat.Encoding == NAudio.Wave.WaveFormatEncoding.Pcm)
                                    {
                                        ConvertPCMToMulaw(wfreader, tempFilename);
                                    }
                                }
                                else
                                {
                                    // The user's own file becomes the source, and clearing
                                    // bTempFile keeps both delete steps away from it.
                                    tempFilename = filename;
                                    bTempFile = false;
                                }
                            }
                        }
                        // MP3 files are always converted, because they never take the μ-law
                        // shortcut.
                        if (filename.ToLower().EndsWith(".mp3"))
                        {
                            ConvertMp3ToMulaw(filename, tempFilename);
                        }

                        String convertedFileName = tempFilename;
                        String recordingFilename = Path.GetFileName(tempFilename);
                        // Removes the 5-character "temp_" prefix, so temp_Hello.wav becomes
                        // Hello.wav. A μ-law source keeps its own name.
                        if (bTempFile) {recordingFilename = recordingFilename.Remove(0, "temp_".Length);}

                        PromptRecording recording = PromptRecording.New();
                        recording.FileData = Compressor.StreamFileCompressed(convertedFileName);
                        recording.Filename = recordingFilename;
                        recording.Name = recording.Filename;
                        recording.Language = language;
                        recording.PromptType = Elderix.Routing.Workflow.Common.Prompt.PromptTypes.UploadedWav;
                        recording.SetLength(SoundInfo.GetSoundLengthAsString(convertedFileName));

                        // A length of all zeros or an empty string means the converted file could
                        // not be measured, so the file is rejected.
                        if (recording.Length != "00:00:00:0000000" && recording.Length != string.Empty)
                        {
                            recordings.Add(recording);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(Resources.ErrorConvertingWavFileCaption, Resources.ErrorSelectingWavFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
                        }

                        // Each temp file is deleted inside the loop, so only one exists at a time.
                        if (bTempFile && File.Exists(convertedFileName)) File.Delete(convertedFileName);
                    }
                }
                catch (NAudio.MmException ex)
                {
                    // MmException is caught before the general handler. In both cases the loop
                    // stops: later files are skipped, but recordings already built are still
                    // returned.
                    System.Windows.Forms.MessageBox.Show(Resources.ErrorConvertingWavFileCaption, Resources.ErrorConvertingWavFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Log(Level.ERROR, "AddCustomWaveFiles - Error trying convert recording:" + ex);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(Resources.ErrorConvertingWavFileCaption, Resources.ErrorSelectingWavFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Log(Level.ERROR, "AddCustomWaveFiles - Error trying create new recording:" + ex);
                }
                finally
                {
                    // Removes the temp file of the file that was being processed when an exception
                    // ended the loop.
                    if (bTempFile && File.Exists(tempFilename)) File.Delete(tempFilename); //clean up
                }
            }

            // For SIPCC, names with characters that GetASCIIFilename changes are replaced by the
            // ASCII form and the change is logged.
            if (YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForSIPCC)
            {
                foreach (PromptRecording recording in recordings)
                {
                    string filenameUtf8 = Path.GetFileNameWithoutExtension(recording.Filename);
                    string filenameAscii = PromptRecording.GetASCIIFilename(filenameUtf8);
                    if (filenameUtf8 != filenameAscii)
                    {
                        Logger.Log(Level.INFO, "Converting Filename to ASCII:");
                        Logger.Log(Level.INFO, String.Format(" utf8 filename ='{0}'", filenameUtf8));
                        Logger.Log(Level.INFO, String.Format(" ascii filename ='{0}'", filenameAscii));
                        // The replacement comes from the name without extension, so a renamed
                        // recording's Filename and Name have no extension.
                        recording.Filename = filenameAscii;
                        recording.Name = filenameAscii;
                    }
                }
            }

            return recordings;
        }
    }
}
