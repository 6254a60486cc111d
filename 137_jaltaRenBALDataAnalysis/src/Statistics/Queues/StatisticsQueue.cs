/*
 * Turns records and calls into queue statistics, spread over several per-queue stores created in
 * the constructor: interval data, QueueNow (live state and wait estimates), a device-by-device
 * manager and a spectrum manager. CreditDevice(IRecord) runs the base check first. It then applies
 * the business-hours filter and routes the record by kind (ACD, then SMDR, then classification
 * code) to those stores. It ends by refreshing the estimated wait time from the interval totals.
 * Flush, ResetStats and ACDDateChanged pass the same lifecycle on to the stores, using times that
 * StatisticManager gives for this queue's media server.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Sequencer;
    using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
    using jaltaRen.Framework.Common.Logging;

    public abstract class StatisticsQueue : Queue
    {
        protected StatisticsQueue(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            SpectrumDataMgr = new QueueSpectrumDataMgr(this);
            QueueNow = new QueueNowData(this);
            DeviceByDeviceManager = new DeviceByStatisticsQueueDataMgr(this);

            // IVQ
            this.MyQueueCallData = new QueueCallData(this);
            // CallData is set to the same QueueCallData instance. Assigning MyQueueCallData later
            // through its auto-property setter only changes that property and leaves CallData on
            // this object.
            this.CallData = MyQueueCallData;
        }

        public QueueCallData MyQueueCallData { get; set; }

        #region Flush()

        /// <summary>
        /// Flushes any pending data this instance of the queue is holding.
        /// </summary>
        /// <returns>True indicates the operation was successful. False otherwise.</returns>
        public override bool Flush()
        {
            // If the base flush fails, none of the three stores below is flushed.
            if (!base.Flush())
            {
                return false;
            }

            // Flushing uses the SMDR time for the media server, while ResetStats and
            // ACDDateChanged use the ACD time.
            this.IntervalData.Flush(StatisticManager.GetSMDRTimeByMedia(MediaServer.ID));
            DeviceByDeviceManager.Flush(StatisticManager.GetSMDRTimeByMedia(MediaServer.ID));
            SpectrumDataMgr.Flush(StatisticManager.GetSMDRTimeByMedia(MediaServer.ID));

            return true;
        }

        #endregion

        /// <summary>
        /// Credit the device with a Call Record
        /// </summary>
        /// <param name="record">The record that has to be credited</param>
        /// <returns>True if successful</returns>
        public override bool CreditDevice(IRecord record)
        {
            // If the base crediting rejects the record, nothing below runs, including the
            // wait-time estimate.
            if (!base.CreditDevice(record))
            {
                return false;
            }

            if (this.PassesCredittingConditions(record))
            {
                // The checks go in this order, so a record that counts as ACD is never also
                // credited as SMDR or as a classification code.
                if (RecordHelper.IsACD(record))
                {
                    this.CreditACD(record as IACDRecord);
                }
                else if (RecordHelper.IsSMDR(record))
                {
                    this.CreditSMDR(record);
                }
                else if (record is ClassificationCodeRecord)
                {
                    this.CreditClassificationCode(record);
                }
            }

            // This runs for every record the base accepts, even one that failed the crediting
            // conditions or matched no kind. So the estimate always reflects the current interval
            // totals.
            QueueTotalsData queueTotalsData = this.IntervalData.QueueTotals;
            if (queueTotalsData != null)
            {
                QueueNow.CalculateEstimateWaitTime(queueTotalsData.AvgTalkTime, queueTotalsData.AverageSpeedOfAnswer);
            }

            return true;
        }

        /// <summary>
        /// Credits the device.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True indicates the operation was successful. False otherwise.</returns>
        public override bool CreditDevice(Call call)
        {
            // This overload skips the base call and the business-hours filter. It only credits
            // device-by-device statistics against the call's DNIS device, for each record where
            // this queue is the called, calling, third or digits-dialed party. It always returns
            // true.
            foreach (ISMDRRecord record in call.RecordList)
            {
                if (this.IsLinkedToRecord(record))
                {
                    this.DeviceByDeviceManager.Credit(call.DNISDevice, record);
                }
            }

            return true;
        }

        #region ResetStats()

        /// <summary>
        /// Resets all statistics on the queue including all devices registered w/ the queue.
        /// </summary>
        public override void ResetStats()
        {
            // Interval statistics are only reset when both the interval data and the
            // StatisticManager exist, because the reset needs the ACD time from StatisticManager.
            if (this.IntervalData != null && this.StatisticManager != null)
            {
                this.IntervalData.ResetStats(this.StatisticManager.GetACDTimeByMedia(MediaServer.ID));
            }
            if (this.QueueNow != null)
            {
                this.QueueNow.ResetStats();
            }
        }

        #endregion

        #region ACDDateChanged()

        /// <summary>
        /// Resets internal queue data if it becomes unsynchronized with the StatisticMgr MidnightBoundry.
        /// </summary>
        public override void ACDDateChanged()
        {
            base.ACDDateChanged();

            this.IntervalData.ACDDateChanged();
            this.MyQueueCallData.ACDDateChanged();

            // The device-by-device reset takes the ACD time through GetMediaID(), not
            // MediaServer.ID as the other methods do.
            this.DeviceByDeviceManager.ResetStats(this.StatisticManager.GetACDTimeByMedia(this.GetMediaID()));
        }

        #endregion

        /// <summary>
        /// Credittings the filter.
        /// </summary>
        /// <param name="record">The record to check</param>
        /// <returns>True if record can be credited else false.</returns>
        public override bool PassesCredittingConditions(IRecord record)
        {
            bool result = true;
            // A record starts out passing. Only an SMDR record, on a queue that doesn't report
            // outside business hours, can fail here, and it fails when its own start time is
            // outside business hours.
            if (RecordHelper.IsSMDR(record) &&
                !this.ReportOutsideOfBusinessHours &&
                !this.IsWithinBusinessHours(RecordHelper.SMDRCast(record).Parser.RecordStarted))
            {
                result = false;
            }

            if (!this.ReportOutsideOfBusinessHours && RecordHelper.IsSMDR(record))
            {
                DateTime recordStartedTime = RecordHelper.SMDRCast(((SMDRRecord)record).AssociatedCall.FirstRecord).Parser.RecordStarted;
                // This can turn a failure back into a pass. It applies when the first record of
                // the associated call started strictly between today's start and end times, which
                // are computed from the current ACD time. Example: hours 08:00–17:00, a record
                // starting 17:20 and a first record at 16:50 gives true. A first record at exactly
                // 08:00 is not strictly inside, so the result stays false.
                if (
                    (recordStartedTime.TimeOfDay < this.GetEndTimeForDay(this.StatisticManager.GetACDTimeByMedia(this.GetMediaID()))) && 
                    (recordStartedTime.TimeOfDay > this.GetStartTimeForDay(this.StatisticManager.GetACDTimeByMedia(this.GetMediaID())))
                    )
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks if device is present in QueueNow Data
        /// </summary>
        /// <param name="device">.Device being checked</param>
        /// <returns>True if device exists in queuenow</returns>
        internal bool IsDevicePresent(Device device)
        {
            return this.QueueNow.IsPresent(device);
        }

        private bool IsLinkedToRecord(ISMDRRecord record)
        {
            // Each of the four parties is compared with this queue by object reference.
            return record.CalledParty == this || record.CallingParty == this || record.ThirdParty == this || record.DigitsDialedQueue == this;
        }

        /// <summary>
        /// Credit ACDRecord 
        /// </summary>
        /// <param name="record">The record that has to be credited</param>
        protected void CreditACD(IACDRecord record)
        {
            // Determine if the ACD record triggered a queue state change
            bool isOldClosed = this.QueueNow.IsClosed;
            // The closed state is read before crediting so that a change can be detected. The
            // state-changed event is only fired when a StatisticManager is present, but the
            // interval is credited either way.
            this.QueueNow.Credit(record);
            if (this.StatisticManager != null)
            {
                if (isOldClosed != this.QueueNow.IsClosed)
                {
                    this.FireQueueStateChangedEvent(this.StatisticManager.GetACDTimeByMedia(this.MediaServer.ID));
                }
            }

            this.IntervalData.CreditInterval(record);
        }

        /// <summary>
        /// Credit the SMDR Record
        /// </summary>
        /// <param name="record">The record that has to be credited</param>
        protected void CreditSMDR(IRecord record)
        {
            this.IntervalData.CreditInterval(record);

            ISMDRRecord smdrRecord = RecordHelper.SMDRCast(record);

            // The interval has already been credited at this point, so a failed cast skips only
            // the device and spectrum crediting.
            if (smdrRecord == null)
            {
                Logger.Log(Level.Error, "SMDR record became null when converted to ISMDRecord");
                return;
            }

            if (smdrRecord.CalledAgent != null)
            {
                this.DeviceByDeviceManager.Credit(smdrRecord.CalledAgent, record);
            }

            if (smdrRecord.ThirdAgent != null && smdrRecord.IsRequeuedCall)
            {
                this.DeviceByDeviceManager.Credit(smdrRecord.ThirdAgent, record);
            }

            // A record that is both requeued and conferenced credits ThirdAgent twice, once under
            // each condition.
            if (smdrRecord.ThirdAgent != null && smdrRecord.IsConferencedCall)
            {
                this.DeviceByDeviceManager.Credit(smdrRecord.ThirdAgent, record);
            }

            if (smdrRecord.DNISDigits != null)
            {
                this.DeviceByDeviceManager.Credit(smdrRecord.DNISDigits, record);
            }

            if (smdrRecord.ANIDigits != null)
            {
                this.DeviceByDeviceManager.Credit(smdrRecord.ANIDigits, record);
            }

            if (Device.CreditAsAccountCode(smdrRecord))
            {
                this.DeviceByDeviceManager.Credit(smdrRecord.AccountCode, record);
            }

            // if this is a RingListHuntGroup CalledExtension
            if (smdrRecord.CalledExtn != null && IsRingGroup)
            {
                // The called extension is only credited when this queue is a ring group.
                this.DeviceByDeviceManager.Credit(smdrRecord.CalledExtn, record);
            }

            // Calculate the Spectrumness
            if (this.SpectrumDataMgr != null)
            {
                this.SpectrumDataMgr.CreditInterval(record);
            }
        }

        protected void CreditClassificationCode(IRecord record)
        {
            this.IntervalData.CreditInterval(record);

            // A record that isn't a ClassificationCodeRecord has still been credited to the
            // interval, but gets no device-by-device credit.
            ClassificationCodeRecord classificationCodeRecord = record as ClassificationCodeRecord;
            if (classificationCodeRecord != null)
            {
                this.DeviceByDeviceManager.Credit(classificationCodeRecord.ClassificationCode, record);
            }
        }
    }
}
