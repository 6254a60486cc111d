using System.Threading;
using jaltaRen.MiTAI.MiTAIEngineLib;
using Xunit;

namespace jaltaRen.Tests.MiTAI
{
    public class MitaiThreadPoolTests
    {
        // A second choke within the first one's delay keeps the workers idle for its own full
        // delay: the first choke's timer (due at 4 s) no longer lifts it; the second (due at
        // 6 s) still does.
        [Fact]
        public void SecondChokeIsNotLiftedByTheFirstChokesTimer()
        {
            var pool = new WorkerPool { ConnectionChokeDelay = 4 };
            var worker = pool.AddWorker();

            pool.ChokeCommands();
            Thread.Sleep(2000);
            pool.ChokeCommands();
            Thread.Sleep(3000);
            Assert.True(worker.RemainIdle);

            for (int i = 0; i < 50 && worker.RemainIdle; i++) Thread.Sleep(100);
            Assert.False(worker.RemainIdle);
        }

        private class WorkerPool : MitaiThreadPool
        {
            public CommandProcessingThread AddWorker()
            {
                var worker = new CommandProcessingThread();
                this.runningThreads.Add(worker);
                return worker;
            }
        }
    }
}
