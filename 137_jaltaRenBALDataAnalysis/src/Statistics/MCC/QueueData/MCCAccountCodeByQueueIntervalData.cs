namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    using System;


    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
    

    /// <summary>
    /// Interval data for one account code within one MCC queue.
    /// </summary>
    internal class MCCAccountCodeByQueueIntervalData : MCCDeviceByDeviceIntervalData
    {
        public MCCAccountCodeByQueueIntervalData(DateTime data, Device accCode, Device queue)
            : base(data, accCode, queue)
        {
            if (DeviceTypes.AccountCode != accCode.Type)
            {
                throw new Exception("AccountCode device passed in is not an account code");
            }

            if (DeviceTypes.Queue != queue.Type)
            {
                throw new Exception("Queue device passed in is not a queue");
            }
        }

        /// <summary>
        /// Returns an integer that specifies the "type" of MediaServer that the device originated
        /// from (Email, OpenMedia, etc). The SSP Resource File uses this value to query for parameters
        /// stored in the database. Exposed here because the resource files bundled with SSP are
        /// compiled as strongly-typed global resources (for .NET use).
        /// </summary>
        public override int NodeFamily
        {
            get
            {
               
                    // Email maps to 2, open-media to 4 and every other media type to 7; without a
                    // queue or media server the value is 0.
                    int nf = 2; 
                    if (this.ParentDevice != null && this.ParentDevice.MediaServer != null)
                    {
                        switch (this.ParentDevice.MediaServer.NodeType)
                        {
                            case NodeTypes.MCCEmail: nf = 2; break;
                            case NodeTypes.MCCOpenMedia: nf = 4; break;
                            default: nf = 7; break;
                        }
                    }
                    else
                    {
                        nf = 0; /* should never get here */
                    }
                
                return nf;
            }
        }

        /// <summary>
        /// Returns true only when the record credits this queue; the duration is added whether or
        /// not the code was accepted, while AccountCodes grows only for accepted codes.
        /// </summary>
        protected override bool CreditSMDR(IRecord record)
        {
            bool credit = false;

            if (Device == null) return credit;

            ALVOTORecord mccRecord = record as ALVOTORecord;
            if (mccRecord == null) return credit;

            int duration = 0;
            bool accepted = false;

            if (mccRecord.CreditAccountCode(this.ParentDevice, ref accepted, ref duration))
            {
                if (accepted)
                {
                    AccountCodes++;
                }
                CompletedDurationSecs += duration;
                credit = true;
            }

            return credit;
        }
    }
}
