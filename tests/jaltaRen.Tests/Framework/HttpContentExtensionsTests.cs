using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.HttpExtension;
using Xunit;

namespace jaltaRen.Tests.Framework
{
    // The routing client saves downloaded media through ReadAsFileAsync and waits on its task:
    // a copy that breaks off must fail that task, not pass as a saved file.
    public class HttpContentExtensionsTests
    {
        private sealed class BrokenOffContent : HttpContent
        {
            protected override Task SerializeToStreamAsync(Stream stream, TransportContext context)
            {
                stream.Write(new byte[] { 1, 2, 3 }, 0, 3);
                var copy = new TaskCompletionSource<bool>();
                copy.SetException(new IOException("The connection was closed."));
                return copy.Task;
            }

            protected override bool TryComputeLength(out long length)
            {
                length = -1;
                return false;
            }
        }

        [Fact]
        public void ACopyThatBreaksOffFailsTheTask()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".wav");
            try
            {
                Assert.Throws<AggregateException>(() => new BrokenOffContent().ReadAsFileAsync(path, true).Wait());
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
