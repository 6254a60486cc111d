using System;
using Xunit;
using Pool = jaltaRen.Threading.ThreadPool;

namespace jaltaRen.Tests.Framework.Threading
{
    /// <summary>
    /// The program's own thread pool: a stopped pool starts again, and a queued job's completion
    /// signal is set once the job is done.
    /// </summary>
    public class ThreadPoolTests
    {
        [Fact]
        public void A_stopped_pool_with_an_auditing_thread_starts_again()
        {
            var pool = new Pool(0, 2, true, "restart");
            Assert.True(pool.StartThreadPool());
            pool.StopThreadPool();
            Assert.True(pool.StartThreadPool());
            pool.StopThreadPool();
        }

        [Fact]
        public void The_completion_signal_is_set_when_the_completion_callback_throws()
        {
            var pool = new Pool(0, 2, false, "completion");
            pool.StartThreadPool();
            try
            {
                var item = pool.QueueWorkItem("job", state => { }, state => { throw new InvalidOperationException("completion"); }, TimeSpan.Zero, null);
                Assert.True(item.CompletionSignal.WaitOne(TimeSpan.FromSeconds(10)));
            }
            finally
            {
                pool.StopThreadPool();
            }
        }
    }
}
