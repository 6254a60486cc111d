/*
 * Wraps the base classification facts' event dispatch so that any exception thrown while the base
 * class handles a raw reporting event is logged through Logger and swallowed, and the caller's
 * event loop keeps running.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.Interfaces;
using jaltaRen.Framework.Common.Logging;
using Elderix.DraleLio.Reporting;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts
{
    public class MiTAIClassificationFacts : ClassificationFacts
    {
        public MiTAIClassificationFacts(Guid interactionID)
            : base(interactionID)
        {
        }

        public override void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                base.DispatchDraleLioEvent(dralelioEvt);
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
        }
    }
}
