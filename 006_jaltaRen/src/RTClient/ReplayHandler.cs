/*
 * Sends replay commands (load a day, play, step forward, stop, pause) to the server through the
 * client, and turns incoming replay status messages into events. Commands only send a message, so
 * any progress is reported later, when Handle receives a status message.
 */
using System;

using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class ReplayHandler : RTSrvrMsgHandler
    {
        public ReplayHandler(global::jaltaRen.RTClient.RTClient client)
            : base(client)
        { }

        public event EventHandler<ReplayStatusEventArgs> LoadDayProgress;
        public event EventHandler<ReplayStatusEventArgs> ZoomProgress;

        public void LoadDay(DateTime day)
        {
            VerifyConnection();
            m_client.SendMsg(new ReplayLoadDayMsg(-1, day));
        }

        public void Play(TimeSpan start, int speed)
        {
            VerifyConnection();
            m_client.SendMsg(new ReplayPlayMsg(-1, start, speed));
        }

        public void Forward(TimeSpan start, TimeSpan increment)
        {
            VerifyConnection();
            m_client.SendMsg(new ReplayForwardMsg(-1, start, increment));
        }

        public void Stop()
        {
            VerifyConnection();
            m_client.SendMsg(new ReplayStopMsg(-1));
        }

        public void Pause()
        {
            VerifyConnection();
            m_client.SendMsg(new ReplayPauseMsg(-1));
        }

        protected internal override void Handle(SrvrMsg msg)
        {
            // Messages of other types are ignored here, and the cast below relies on ReplayStatus
            // messages being SrvrReplayStatusMsg instances.
            if (msg.MsgType == SrvrMsgType.ReplayStatus)
            {
                OnReplayStatus(msg as SrvrReplayStatusMsg);
            }
        }

        protected void OnReplayStatus(SrvrReplayStatusMsg msg)
        {
            // Status types not listed in this switch raise no event.
            switch (msg.StatusType)
            {
                // A day that is not loaded is reported through the same event as load progress, so
                // the event alone does not tell the two apart.
                case ReplayStatusTypes.LoadDayProgress:
                case ReplayStatusTypes.DayNotLoaded:
                    // With no subscribers the event is null and no args object is built.
                    if (LoadDayProgress != null)
                    {
                        LoadDayProgress(this, new ReplayStatusEventArgs(msg));
                    }
                    break;

                case ReplayStatusTypes.ZoomProgress:
                    if (ZoomProgress != null)
                    {
                        ZoomProgress(this, new ReplayStatusEventArgs(msg));
                    }
                    break;
            }
        }
    }
}
