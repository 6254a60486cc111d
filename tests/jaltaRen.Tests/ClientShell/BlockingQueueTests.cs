using System.Threading;
using jaltaRen.WinForms.Monitors;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // Each async command registry reads its responses from its own blocking queue.
    public class BlockingQueueTests
    {
        [Fact]
        public void AnItemWakesTheReaderOfItsOwnQueueWhileAnotherQueueHasAReader()
        {
            var other = new BlockingQueue<string>();
            var own = new BlockingQueue<string>();
            var otherReader = new Thread(() => other.Dequeue()) { IsBackground = true };
            otherReader.Start();
            Thread.Sleep(300);
            string read = null;
            var ownReader = new Thread(() => read = own.Dequeue()) { IsBackground = true };
            ownReader.Start();
            Thread.Sleep(300);

            own.Enqueue("reply");

            Assert.True(ownReader.Join(3000));
            Assert.Equal("reply", read);
            other.Enqueue("done");
            otherReader.Join(3000);
        }
    }
}
