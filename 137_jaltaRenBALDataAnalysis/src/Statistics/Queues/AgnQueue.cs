/*
 * Queue statistics object for queues whose crediting is driven by conversation events. The
 * constructor wires up its now, interval, spectrum, device-by-device and conversation data
 * managers, and CallData and MyAgnConvData point to the same AgnConvData instance. Load adds
 * per-queue settings from the configuration table. CreditConvEvent runs the base crediting, marks
 * the conversation as ACD, and uses EventAffectsMe to send queue-entry events and queue-exit
 * events to separate handlers. Flush writes all three statistic managers at one ACD time for the
 * media server.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using Elderix.PlatformGateway.Messaging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public class AgnQueue : Queue
    {
        public override bool IsCredittingEventBased { get { return true; } }

        public bool CancelWKTOnClassCode { private set; get; }

        public AgnConvData MyAgnConvData { get; set; }

        /// <summary>
        /// The managers are created after the base constructor runs, so any values the base
        /// assigned to these properties are replaced.
        /// </summary>
        public AgnQueue(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            QueueNow = new AgnQueueNowData(this);
            IntervalData = new VoiceQueueIntervalDataMgr(this);
            SpectrumDataMgr = new QueueSpectrumDataMgr(this);
            DeviceByDeviceManager = new DeviceByStatisticsQueueDataMgr(this);
            MyAgnConvData = new AgnConvData(this, deviceMgr);
            CallData = MyAgnConvData;
        }

        /// <summary>
        /// Returns false only when base loading fails. A failure while reading the configuration
        /// row is logged, and the method still returns true, which leaves the three settings at
        /// their earlier values.
        /// </summary>
        public override bool Load()
        {
            if (!base.Load())
                return false;

            try
            {
                // Reads the row by this queue's key from the global configuration dataset. All
                // three settings come from this same row.
                DSYourSite.tblConfig_QueueRow row = Devices.Global.YoursiteDS.tblConfig_Queue.FindByPkey(PKey);
                CancelWKTOnClassCode = row.ClassificationCodeCancelsWorkTimer;
                IsClassificationCodeMandatory = row.IsClassificationCodeMandatory;
                IncludeWorkTimer = row.IncludeWorkTimer;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,
                           "Error loading VisualQueue with ID {0}: {1} {2}",
                           ID,
                           ex.Message,
                           ex.StackTrace);
            }
            return true;
        }

        /// <summary>
        /// Keeps the base's affects-me result but clears any join or leave flags the base set, so
        /// only the rules below decide them. Q and QR events join the conversation, while QA, QI
        /// and DEF events leave it. In each case the queue must be the primary device or the
        /// event's Q-type device. QO and any other event types keep the base result with both flags
        /// false.
        /// </summary>
        public override bool EventAffectsMe(ConvEvent cEvent, ref bool joinConv, ref bool leaveConv)
        {
            bool affectsMe = base.EventAffectsMe(cEvent, ref joinConv, ref leaveConv);

            leaveConv = false;
            joinConv = false;
            switch (cEvent.EventType)
            {
                case EventType.Q:
                case EventType.QR:
                    {
                        if (Equals(cEvent.PrimaryDevice) || Equals(cEvent.GetDeviceByType(DeviceType.Q)))
                        {
                            affectsMe = true;
                            joinConv = true;
                        }

                        break;
                    }
                case EventType.QA:
                case EventType.QI:
                case EventType.DEF:
                    {
                        if (Equals(cEvent.PrimaryDevice) || Equals(cEvent.GetDeviceByType(DeviceType.Q)))
                        {
                            affectsMe = true;
                            leaveConv = true;
                        }

                        break;
                    }

                case EventType.QO:
                    break;
            }

            return (affectsMe);
        }

        /// <summary>
        /// Runs base crediting first, then sets IsACD on any attached metadata. Only after that
        /// does it check whether the event concerns this queue.
        /// </summary>
        public override void CreditConvEvent(ConvEvent cEvent)
        {
            base.CreditConvEvent(cEvent);
            if (cEvent.ConversationMetadata != null)
            {
                // DE23164
                cEvent.ConversationMetadata.IsACD = true;
            }
            bool joinConv = false;
            bool leaveConv = false;

            // The join and leave flags are computed again here and then not used. The choice of
            // handler depends only on the event type.
            if (EventAffectsMe(cEvent, ref joinConv, ref leaveConv))
            {
                switch (cEvent.EventType)
                {
                    case EventType.QO:
                        // ignore
                        break;
                    case EventType.Q:
                    case EventType.QR:
                        {
                            HandleQueuedEvent(cEvent);
                            break;
                        }

                    case EventType.QA:
                    case EventType.QI:
                    case EventType.DEF:
                        {
                            HandleDequeuedEvent(cEvent);
                            break;
                        }

                }
            }
        }

        /// <summary>
        /// Stops and returns false if the base flush fails. Otherwise the interval, spectrum and
        /// device-by-device managers all flush at the same ACD time for this queue's media server.
        /// </summary>
        public override bool Flush()
        {
            if (!base.Flush())
                return false;

            DateTime acdTime = StatisticManager.GetACDTimeByMedia(MediaServer.ID);
            IntervalData.Flush(acdTime);
            SpectrumDataMgr.Flush(acdTime);
            DeviceByDeviceManager.Flush(acdTime);
            return true;
        }
    }
}
