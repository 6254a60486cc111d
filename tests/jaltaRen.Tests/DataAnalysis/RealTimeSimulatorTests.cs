using System;
using System.Threading;
using jaltaRen.BAL.DataAnalysis;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// 302's RealTimeSimulator replays a loaded day on the caller's thread: Play blocks until the
    /// repetitions finish or the playback is stopped, and Pause holds it until Play or Stop.
    /// </summary>
    public class RealTimeSimulatorTests
    {
        // A simulator whose load of the day (no records) has completed.
        private class LoadedSimulator : RealTimeSimulator
        {
            public LoadedSimulator() : base(true)
            {
                m_replayDates = new[] { DateTime.Today };
                OnReplayProcessingComplete(this, null);
            }
        }

        [Fact]
        public void Stop_while_paused_ends_the_playback()
        {
            var sim = new LoadedSimulator();
            var paused = new ManualResetEvent(false);
            sim.SimulationPausedEvent += (s, e) => paused.Set();
            var player = new Thread(() => sim.Play(TimeSpan.Zero, TimeSpan.FromDays(1), 1, false)) { IsBackground = true };
            player.Start();
            for (int tries = 0; tries < 100 && sim.State != RealTimeSimulator.ExecutionState.Playing; tries++)
                Thread.Sleep(50);

            sim.Pause();
            Assert.True(paused.WaitOne(TimeSpan.FromSeconds(10)));
            sim.Stop();

            Assert.True(player.Join(TimeSpan.FromSeconds(10)));
            Assert.Equal(RealTimeSimulator.ExecutionState.Stopped, sim.State);
        }
    }
}
