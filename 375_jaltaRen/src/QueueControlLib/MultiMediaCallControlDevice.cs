using System;
using System.Timers;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.Interfaces;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.RTStream;

namespace jaltaRen.QueueControlLib
{
    /// <summary>
    /// This class is a multimedia queue device.  MMQ 's MUST have a static DN. No run-time DN change is performed.
    /// </summary>
    public class MultiMediaCallControlDevice : MitaiCallControlDevice
    {
        /// <summary>
        /// Same behaviour as the base device; the DN passed in here is kept for the life of the
        /// object.
        /// </summary>
        public MultiMediaCallControlDevice(ObjectLinkerMgr objectLinker, IQueueControlHandler realTimeInterface, Guid media, string dialable, string name, string reporting)
            : base(objectLinker, realTimeInterface, media, dialable, name, reporting)
        {
        }
    }
}
