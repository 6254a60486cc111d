/*
 * Carries a presence change: Action and Delta both cast the base state data to PresenceData,
 * returning its action type and its item list on each access.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Realtime;

namespace jaltaRen.RTClient
{
    public class PresenceEventArgs : MonitorEventArgs
    {
        public PresenceEventArgs(BaseStateData data) : base(data) { }

        public PresenceActionTypes Action
        {
            get 
            { 
                var delta = m_data as PresenceData;
                return delta.Action;
            }
        }

        public IList<PresenceDataItem> Delta
        {
            get
            {
                var delta = m_data as PresenceData;
                return delta.Items;
            }            
        }
    }
}
