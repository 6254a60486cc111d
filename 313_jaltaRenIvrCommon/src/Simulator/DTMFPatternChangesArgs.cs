/*
 * Event data carrying a list of DTMF patterns; the list starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Ivr.Common.Simulator
{
    [Serializable]
    public class DTMFPatternChangesArgs : EventArgs
    {
        public List<DTMFPattern> DTMF { get; set; }
        public DTMFPatternChangesArgs()
        {
            this.DTMF = new List<DTMFPattern>();
        }
    }
}
