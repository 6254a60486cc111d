using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.Interfaces;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.RTStream;

namespace jaltaRen.QueueControlLib
{
    /// <summary>
    /// This class represents an offboard Queue control device.  Queue control sources may be any input potentially
    /// from other Elderix nodes that are not served by this PIEMS node.  Detailed states may be collected from other nodes.
    /// </summary>
    public class OffBoardCallControlDevice : MitaiCallControlDevice
    {
        /// <summary>
        /// Adds nothing to the base device; the separate type lets callers tell off-board queue
        /// sources apart from local ones.
        /// </summary>
        public OffBoardCallControlDevice(ObjectLinkerMgr objectLinker, IQueueControlHandler realTimeInterface, Guid media, string dialable, string name, string reporting)
            : base(objectLinker, realTimeInterface, media, dialable, name, reporting)
        {
        }
    }
}
