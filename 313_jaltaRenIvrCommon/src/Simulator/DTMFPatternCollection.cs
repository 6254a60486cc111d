/*
 * Serializable holder for a list of DTMF patterns, created empty so callers can add to it at once.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Ivr.Common.Simulator
{
    [Serializable]
    public class DTMFPatternCollection
    {
        public List<DTMFPattern> Patterns { get; set; }
        public DTMFPatternCollection()
        {
            this.Patterns = new List<DTMFPattern>();
        }

    }
}
