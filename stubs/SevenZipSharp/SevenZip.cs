// Stand-in for SevenZipSharp (namespace SevenZip), the managed wrapper of the native 7-Zip library.
// No served package writes 7z archives on this platform, so SevenZipCompressor writes a zip archive
// with System.IO.Compression: the level maps onto the zip levels, and every method but Copy
// deflates. SevenZipSfx writes the self-extractor's install settings followed by the archive, in
// the layout of a 7-Zip SFX configuration block; no native extractor module is prepended.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace SevenZip
{
    public enum CompressionLevel { None, Fast, Low, Normal, High, Ultra }

    public enum CompressionMethod { Copy, Deflate, Deflate64, BZip2, Lzma, Lzma2, Ppmd, Default }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(byte percentDone, byte percentDelta)
        {
            PercentDone = percentDone;
            PercentDelta = percentDelta;
        }

        public byte PercentDone { get; }
        public byte PercentDelta { get; }
    }

    public interface ISevenZipCompressor
    {
        CompressionLevel CompressionLevel { get; set; }
        CompressionMethod CompressionMethod { get; set; }
        event EventHandler<ProgressEventArgs> Compressing;
        void SetLibraryPath(string libraryPath);
        /// <summary>Writes each file (value: its path) under its archive name (key).</summary>
        void CompressFileDictionary(Dictionary<string, string> fileDictionary, string archiveName);
    }

    public class SevenZipCompressor : ISevenZipCompressor
    {
        public CompressionLevel CompressionLevel { get; set; } = CompressionLevel.Normal;
        public CompressionMethod CompressionMethod { get; set; } = CompressionMethod.Default;
        public event EventHandler<ProgressEventArgs> Compressing;

        /// <summary>The native library is not used: zip is written by the framework.</summary>
        public void SetLibraryPath(string libraryPath) { }

        public void CompressFileDictionary(Dictionary<string, string> fileDictionary, string archiveName)
        {
            var level = CompressionMethod == CompressionMethod.Copy || CompressionLevel == CompressionLevel.None
                ? System.IO.Compression.CompressionLevel.NoCompression
                : CompressionLevel <= CompressionLevel.Low
                    ? System.IO.Compression.CompressionLevel.Fastest
                    : System.IO.Compression.CompressionLevel.Optimal;
            byte done = 0;
            int count = 0;
            using (var archive = ZipFile.Open(archiveName, ZipArchiveMode.Create))
            {
                foreach (var entry in fileDictionary)
                {
                    archive.CreateEntryFromFile(entry.Value, entry.Key.Replace('\\', '/'), level);
                    byte now = (byte)(++count * 100 / fileDictionary.Count);
                    if (now != done)
                    {
                        Compressing?.Invoke(this, new ProgressEventArgs(now, (byte)(now - done)));
                        done = now;
                    }
                }
            }
        }
    }

    public interface ISevenZipSfx
    {
        void MakeSfx(string archiveFileName, Dictionary<string, string> settings, string sfxFileName);
    }

    public class SevenZipSfx : ISevenZipSfx
    {
        public void MakeSfx(string archiveFileName, Dictionary<string, string> settings, string sfxFileName)
        {
            var config = new StringBuilder(";!@Install@!UTF-8!\r\n");
            foreach (var setting in settings)
                config.AppendFormat("{0}=\"{1}\"\r\n", setting.Key, setting.Value.Replace("\"", "\\\""));
            config.Append(";!@InstallEnd@!\r\n");
            using (var output = File.Create(sfxFileName))
            using (var archive = File.OpenRead(archiveFileName))
            {
                var bytes = Encoding.UTF8.GetBytes(config.ToString());
                output.Write(bytes, 0, bytes.Length);
                archive.CopyTo(output);
            }
        }
    }
}
