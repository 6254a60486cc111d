/*
 * Extends IMedia with separately settable ACD and SMDR times, read-only time data, a date-change
 * notification, and a pulse taking elapsed seconds as double.
 */
using jaltaRen.BAL.DataAnalysis.Statistics;
using System;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public interface IStatisticsMedia : IMedia
    {
        DateTime ACDTime { get; set; }
        DateTime SMDRTime { get; set; }
        VoiceMediaServerTimeData TimeData { get; }
        void ACDDateChanged();
        void PulseTime(double seconds);
    }
}
