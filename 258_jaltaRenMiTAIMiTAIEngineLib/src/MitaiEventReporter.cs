/*
 * Delivers MiTAI events to MiTAIEventReceived subscribers in arrival order, holding back events
 * whose monitor handle the device manager does not yet recognise. ReportEvent passes an event
 * straight through only when nothing is buffered and its handle is known; otherwise it queues the
 * event with an expiry 1.5 seconds ahead. AuditEvents drains the queue from the front. Each
 * released event passes through DeviceManager.NotifyOfEvent before it is raised.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiEventReporter
    {
        /// <summary>
        /// Longest time an event with an unrecognised handle is held; once it passes, the event is
        /// released anyway.
        /// </summary>
        protected static TimeSpan maxDelay = TimeSpan.FromMilliseconds(1500);

        private class BufferedMitaiEvent
        {
            public BufferedMitaiEvent(PF_MiTAI_EVENT bufferedEvent, DateTime bufferExpiryTime)
            {
                MitaiEvent = bufferedEvent;
                EventTime = bufferExpiryTime;
            }

            public PF_MiTAI_EVENT MitaiEvent { get; set;}

            /// <summary>
            /// Holds the expiry time (arrival plus maxDelay), not the arrival time.
            /// </summary>
            public DateTime EventTime { get; set; }
        }

        public IMitaiDeviceManager DeviceManager { get; set; }

        private event MiTAIEngine.MiTAIEventHandler miTAIEventReceived;
        /// <summary>
        /// FIFO buffer; only its front is removed, which keeps events in the order they were
        /// reported.
        /// </summary>
        List<BufferedMitaiEvent> events = new List<BufferedMitaiEvent>();
        public MitaiEventReporter(IMitaiDeviceManager deviceManager)
        {
            DeviceManager = deviceManager;
        }

        public int PendingEventCount
        {
            get
            {
                return events.Count;
            }
        }

        public event MiTAIEngine.MiTAIEventHandler MiTAIEventReceived
        {
            add
            {
                miTAIEventReceived += value;
            }
            remove { miTAIEventReceived -= value; }
}


        private void InvokeMiTAIEventReceived(MiTAIEngine.MiTAIEventArgs e)
        {
            if (miTAIEventReceived != null)
            {
                miTAIEventReceived(this, e);
            }
        }

        public void ReportEvent(PF_MiTAI_EVENT newEvent)
        {
            // The bypass needs an empty buffer, so an event with a known handle never overtakes
            // events already waiting.
            if (events.Count == 0 && DeviceManager.IsHandleRecognised(newEvent.m_hmon))
            {
                ReleaseEvent(newEvent);
            }
            else
            {
                events.Add(new BufferedMitaiEvent(newEvent, GetCurrentTime().Add(maxDelay)));
            }
        }

        private void ReleaseEvent(PF_MiTAI_EVENT newEvent)
        {
            PF_MiTAI_EVENT eventToSend = newEvent;
            // The device manager may return a different event; that one is raised, while the log
            // line records the original event's text.
            eventToSend = DeviceManager.NotifyOfEvent(eventToSend);
            Logger.Log(Level.Verbose, newEvent.m_strEvent);

            InvokeMiTAIEventReceived(new MiTAIEngine.MiTAIEventArgs(eventToSend.m_strEvent));
        }

        /// <summary>
        /// Virtual so a subclass can supply the clock used for the expiry checks.
        /// </summary>
        protected virtual DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        public void AuditEvents()
        {
            var now = GetCurrentTime();
            var removeCount = 0;

            // Releases a contiguous prefix. An event is released when its handle is now known or
            // its expiry has passed, and the first event that is neither stops the loop (with a
            // log line unless its handle is 0 or the global monitor). For example, with [A known,
            // B unknown and unexpired, C known], A is released, the loop stops at B, and C waits
            // until B goes.
            for (int i = 0; i < events.Count; i++)
            {
                if (DeviceManager.IsHandleRecognised(events[i].MitaiEvent.m_hmon) || events[i].EventTime < now)
                {
                    ReleaseEvent(events[i].MitaiEvent);
                    removeCount++;
                }
                else if(!DeviceManager.IsHandleRecognised(events[i].MitaiEvent.m_hmon))
                {
                    if (events[i].MitaiEvent.m_hmon == 0 || events[i].MitaiEvent.m_hmon == DeviceManager.GlobalMonitor)
                    {
                        break;
                    }

                    Logger.Log(Level.Verbose, new Token(typeof(MitaiEventReporter)), "Received event on un-recognised handle [" + events[i].MitaiEvent.m_hmon.ToString() + "]");
                    break;
                }
            }

            if (removeCount > 0)
            {
                // Cutting from index 0 is correct because the released events always form the
                // front of the list.
                events.RemoveRange(0, removeCount);
            }
        }
    }
}
