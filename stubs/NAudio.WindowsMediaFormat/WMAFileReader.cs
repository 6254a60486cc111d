// Plain stand-in for NAudio.WindowsMediaFormat's WMAFileReader: decoding WMA needs the Windows
// Media Format runtime (wmvcore.dll), which is not on this machine, so opening a file throws
// as the real reader does where that runtime is missing.
using System;
using NAudio.Wave;

namespace NAudio.WindowsMediaFormat
{
    public class WMAFileReader : WaveStream
    {
        public WMAFileReader(string fileName)
        {
            throw new NotSupportedException("The Windows Media Format runtime is not on this machine: " + fileName + " can't be decoded.");
        }

        public override WaveFormat WaveFormat { get { throw new NotSupportedException(); } }

        public override long Length { get { return 0; } }

        public override long Position { get; set; }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return 0;
        }
    }
}
