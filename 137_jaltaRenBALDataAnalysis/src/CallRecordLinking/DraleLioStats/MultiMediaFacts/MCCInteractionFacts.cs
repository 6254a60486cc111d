/*
 * Runs the base interaction dispatch for each multimedia event and then fills CallerID and DNIS
 * from the first event that carries them. CallerID prefers the sender's name over its address,
 * while DNIS prefers the destination address over its name. Once a field is set, it is never
 * overwritten. Exceptions are logged with the interaction ID and the event type.
 */
using Elderix.DraleLio.Reporting;
using jaltaRen.Framework.Common.Logging;
using System;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts
{
    public class MCCInteractionFacts : InteractionFacts
    {
        public MCCInteractionFacts()
        {
           
        }

        public override void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                 base.DispatchDraleLioEvent(dralelioEvt);

                if (string.IsNullOrEmpty(CallerID))
                    CallerID = !string.IsNullOrEmpty(dralelioEvt.FromName) ? dralelioEvt.FromName : dralelioEvt.FromAddress;

                if (string.IsNullOrEmpty(DNIS))
                    DNIS = !string.IsNullOrEmpty(dralelioEvt.ToAddress) ? dralelioEvt.ToAddress : dralelioEvt.ToName;
            }
            catch (Exception except)
            {
                // If dralelioEvt is null, this log line throws from inside the handler.
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("MCCInteractionFacts.DispatchDraleLioEvent InteractoinID = {0} EventType = [{1}] {2}", InteractionID, dralelioEvt.Type, except.ToString()));
            }
        }
    }
}
