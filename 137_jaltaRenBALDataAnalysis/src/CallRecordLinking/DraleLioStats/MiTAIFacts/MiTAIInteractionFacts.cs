using System;
using Elderix.DraleLio.Reporting;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts
{
    /// <summary>
    /// This handles the raw MiTAI events for the inbound interactions.
    /// </summary>
    public class MiTAIInteractionFacts : InteractionFacts
    {
        #region Constructors

        /// <summary>
        /// Constructs the MiTAI InteractionFacts.  
        /// </summary>
        public MiTAIInteractionFacts()
        {}
        #endregion

        /// <summary>
        /// Dispatches the events to their respective processes.  
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public override void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                // The base class sees every event first, so anything it sets on this interaction
                // is already in place when the waiting-event fields below are filled in.
                base.DispatchDraleLioEvent(dralelioEvt);
                
                switch (dralelioEvt.Type)
                {

                    //If a call is place in queue but not answered before it is released from the queue...
                    //This means it is waiting for an agent to become free.
                    case EventType.TSCallIsWaiting:
                        //If we do not have an ANI set and this event has a waiting device (capport ani value), set the ANI to the the Waiting Device
                        if (string.IsNullOrEmpty(ANI) && !string.IsNullOrEmpty(dralelioEvt.WaitingDevice))
                        {
                            // Each of these fills a value only while it is still empty, so the
                            // first waiting event that carries one wins and later events never
                            // overwrite it.
                            ANI = dralelioEvt.WaitingDevice;
                        }
                        //If we do not have a DNIS set and this event has a monitored DN (capport dnis value), set the DNIS to the the MonitoredDN
                        if (string.IsNullOrEmpty(DNIS) && !string.IsNullOrEmpty(dralelioEvt.MonitoredDN))
                        {
                            DNIS = dralelioEvt.MonitoredDN;
                        }
                        //If we do not have a CallerID set and this event has a caller name, set the CallerID to the the caller name
                        if (string.IsNullOrEmpty(CallerID) && !string.IsNullOrEmpty(dralelioEvt.CallerName))
                        {
                            CallerID = dralelioEvt.CallerName;
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so one bad event leaves the interaction
                // partly updated rather than stopping the event stream.
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Sets the ANI value from the event
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void UpdateANIFromIVRPort(DralelioRawReportingEvent dralelioEvt)
        {
            // The caller name is replaced only together with a changed caller number; if the
            // number is unchanged, a differing name on the event is ignored.
            if (dralelioEvt.CallerNumber != this.ANI)
            {
                this.ANI = dralelioEvt.CallerNumber;
                this.CallerID = dralelioEvt.CallerName;
            }
        }

        /// <summary>
        /// Sets the DNIS from the DigitsDialed - Transferred, Routes, etc
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void UpdateDnisToExternalDigitsDialed(DralelioRawReportingEvent dralelioEvt)
        {
            if (dralelioEvt.DigitsDialed != DNIS)
            {
                this.DNIS = dralelioEvt.DigitsDialed;
            }
        }

        /// <summary>
        /// Sets the DNIS from the DigitsDialed - Calls originated internally.
        /// </summary>
        /// <param name="deviceMgr"></param>
        /// <param name="dralelioEvt"></param>
        public void UpdateDnisToInternalDigitsDialed(DeviceMgr deviceMgr, DralelioRawReportingEvent dralelioEvt)
        {
            // Calls not originated internally keep their current DNIS untouched.
            if (!this.CallOriginatedInternal)
            {
                return;
            }

            // The lookup uses the current DNIS, so this only rewrites the DNIS when that value is
            // a hunt group on the event's node, i.e. the call was dialed to a queue.
            var huntGroup = deviceMgr.GetHuntGroupAnyMediaServer(dralelioEvt.NodeID.ToString(), this.DNIS);
            
            // The call was dispatched to a queue - update the DNIS with the digits dialed.
            if (huntGroup != null && dralelioEvt.DigitsDialed != this.DNIS)
            {
                this.DNIS = dralelioEvt.DigitsDialed;
            }
        }
        
    }
}
