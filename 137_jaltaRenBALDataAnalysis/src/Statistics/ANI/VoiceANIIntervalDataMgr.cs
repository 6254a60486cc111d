using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.BAL.DataAnalysis.Statistics.ANI
{
    /// <summary>
    ///     "Call Stats that track voice calls going through the switch.
    ///     Credit is done through Interval and Date.  This class performs the binning
    ///     to periodic information not what is real time for the day.  This is the
    ///     central workhorse for all historical statistics, capturing calling patterns
    ///     by VoiceANI."
    /// </summary>
    public class VoiceANIIntervalDataMgr : IntervalDataMgr
    {
        #region Constructors

        public VoiceANIIntervalDataMgr(ANIDigits ani)
            : base(ani)
        {            
        }

        #endregion Constructors

        #region CreditInterval        
                
        /// <summary>
        ///     Credits the device with the record information on an interval basis
        /// </summary>
        /// <param name="record">Call Credit Record to apply</param>
        public IntervalData CreditInterval(IRecord record)      
        {
            IntervalData interval = null;

            // Records that are not CostedRecord are ignored and the method returns null.
            if (record is CostedRecord)
            {
                {
                    var SMDRCallRecord = RecordHelper.SMDRCast(record);

                    if (SMDRCallRecord == null)
                    {
                        // A cast failure is logged and yields null, with no interval created.
                        Logger.Log(Level.Warning, "SMDRCast Failed: " + record.RecordType.ToString());
                        return null;
                    }

                    // Both binning algorithms need to determine if the call was ACD so we
                    //      we can determine interval time so we can know which bin in which
                    //      to put the stats. This is different from the ACD/non-ACD stats which
                    //      acts independently

                    int usePstnPortIndex = 0;
                    // The first matching answer check fills isAcdCall and usePstnPortIndex, and
                    // CostInterval then uses them to choose the bin.
                    bool isAcdCall = false;

                    // Has it answered by ACD
                    if (SMDRCallRecord.CreditAnswerACD(Device, ref isAcdCall, ref usePstnPortIndex) ||
                        SMDRCallRecord.CreditAnswerNonACD(Device, ref isAcdCall, ref usePstnPortIndex))
                    {
                     
                        if (record is CostedRecord)
                        {
                            // Find the correct interval interval for the call segment's end time.
                            // In theory the call segment endtime should equal the Bin Time however 
                            // we use the segment end time for completeness
                            interval = GetCreateInterval(SMDRCallRecord.Parser.RecordTime);

                            // We want to the total call times, the total hold times, and everything
                            // in between from the start of the call to the end of the call. Rather
                            // than reconstruct it from bits and fragments we are pulling it from the
                            // memory controllers shadowed cost records, in every time 
                            if (interval != null)
                            {
                                // The whole costed record is credited in one call, using the ACD
                                // flag and the port index found above.
                                interval.CostInterval(record as CostedRecord, isAcdCall, usePstnPortIndex);
                            }
                        }
                    }
                }
            }
            return interval;
        }       

        #endregion CreditInterval

        /// <summary>
        /// Factory used by the base manager when a time has no bin yet, so every bin here is a
        /// plain IntervalData.
        /// </summary>
        protected override IntervalData CreateIntervalData(System.DateTime date)
        {
            return new IntervalData(date, Device);
        }
    }
}
