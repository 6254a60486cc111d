/*
 * Event data for an account code entered on a device at a given time; the constructor fills all
 * three properties, which stay publicly settable.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.EventArguments
{
    public class ClassificationCodeEnteredArgs : EventArgs
    {
        public ClassificationCodeEnteredArgs(DateTime currentTime, Device device, AccCode classificationCode)
        {
            this.CurrentTime = currentTime;
            this.Device = device;
            this.AccountCode = classificationCode;
        }

        public DateTime CurrentTime { get; set; }
        public Device Device { get; set; }
        public AccCode AccountCode { get; set; }
    }
}
