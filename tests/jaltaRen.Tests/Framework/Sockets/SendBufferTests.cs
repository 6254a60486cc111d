using Xunit;

namespace jaltaRen.Tests.Framework.Sockets
{
    using jaltaRen.Net.Sockets;

    public class SendBufferTests
    {
        [Fact]
        public void A_read_larger_than_the_buffered_bytes_returns_just_those_bytes()
        {
            var buffer = new SendBuffer();
            buffer.Write(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 8);
            buffer.Read(8);
            buffer.Write(new byte[] { 9, 10, 11 }, 3);

            Assert.Equal(new byte[] { 9, 10, 11 }, buffer.Read(10));
            Assert.Equal(0L, buffer.DataSize);
        }
    }
}
