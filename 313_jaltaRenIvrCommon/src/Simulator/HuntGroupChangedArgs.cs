/*
 * Event data carrying hunt group names; the list stays null until it is set.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Ivr.Common.Simulator
{
    [Serializable]
    public class HuntGroupChangedArgs : EventArgs
    {
        public List<string> HuntGroups { get; set; }
    }
}
