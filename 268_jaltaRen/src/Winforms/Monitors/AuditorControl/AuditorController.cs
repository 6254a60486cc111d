/*
 * Drives auditor replay for a monitor task by turning view commands into changes on the
 * AuditorState held by the UI process controller. Entering auditor mode sets the shared
 * IsInAuditorMode property and switches the real-time client into replay mode. Completing the task
 * detaches the state's client handlers and switches both back before the base task completes. Time
 * navigation writes CurrentTime and then asks the state to move the client there.
 */
using System;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.RealTime;

namespace jaltaRen.WinForms.Monitors.AuditorControl
{
    public class AuditorController : ControllerBase
    {
        public AuditorController(Navigator navigator)
            : base(navigator)
        {
        }

        /// <summary>
        /// Handlers are detached and replay mode is turned off before the base class completes the
        /// task.
        /// </summary>
        public override void CompleteTask()
        {
            AuditorState.RemoveEventHandlers();
            toggleRealTimeMode(false);
            base.CompleteTask();
        }

        /// <summary>
        /// The as cast returns null when State is not an AuditorState, and every member below would
        /// then throw.
        /// </summary>
        public AuditorState AuditorState
        {
            get { return State as AuditorState; }
        }

        public void ActivateAuditorMode()
        {
            toggleRealTimeMode(true);
        }

        public void Stop()
        {
            AuditorState.Stop();
            GotoStartOfDay();
        }

        /// <summary>
        /// Resets and seeks only when the time is not already midnight, so a stop at 00:00:00 sends
        /// no extra move to the client.
        /// </summary>
        public void GotoStartOfDay()
        {
            if (AuditorState.CurrentTime != TimeSpan.FromSeconds(0))
            {
                AuditorState.CurrentTime = TimeSpan.FromSeconds(0);
                AuditorState.MoveToCurrentTime();
            }
        }

        public void Pause()
        {
            AuditorState.Pause();
        }
        public void Play()
        {
            AuditorState.Play();
        }
        public void SetSpeed(int iSpeed)
        {
            AuditorState.ReplaySpeed = iSpeed;
        }
        public void SetSmallJump(int iSecs)
        {
            AuditorState.SmallJumpInterval = iSecs;
        }
        public void SetBigJump(int iSecs)
        {
            AuditorState.BigJumpInterval = iSecs;
        }

        public void Jump(Boolean bigJump)
        {
            TimeSpan ts = AuditorState.CurrentTime;
            TimeSpan span = ts.Add(bigJump ? TimeSpan.FromSeconds(AuditorState.BigJumpInterval) : TimeSpan.FromSeconds(AuditorState.SmallJumpInterval));

            // CurrentTime rejects values outside [0, 24h), so the result is clamped first; e.g.
            // 23:59:30 plus a 60-second big jump gives 24:00:30, which becomes 23:59:59.
            if (span < TimeSpan.FromSeconds(0))
            {
                span = TimeSpan.FromSeconds(0);
            }
            else if (span >= TimeSpan.FromDays(1))
            {
                span = new TimeSpan(23, 59, 59);
            }

            AuditorState.CurrentTime = span;
            AuditorState.MoveToCurrentTime();
        }
        public void SetAuditorDate(DateTime dtDay)
        {
            AuditorState.ReplayDay = dtDay;
        }
        /// <summary>
        /// Unlike Jump and GotoStartOfDay, this only updates the state and raises its time-change
        /// event; it does not call MoveToCurrentTime.
        /// </summary>
        public void MoveTo(TimeSpan tsPoint)
        {
            AuditorState.CurrentTime = tsPoint;
        }

        /// <summary>
        /// Sets the shared IsInAuditorMode flag and puts the factory's real-time client into or out
        /// of replay mode: true enters auditor mode, false leaves it.
        /// </summary>
        private void toggleRealTimeMode(Boolean bAuditor)
        {
            AuditorState.AddSharedProperty("IsInAuditorMode", bAuditor, true);

            IRealTimeClient rtClient = RealTimeFactory.GetRealtimeClient();
            rtClient.SetReplayMode(bAuditor);
        }
    }
}
