/*
 * Runs once for each finished call: the constructor subscribes to the statistics manager's
 * call-tracking OnCallEnded event. The handler takes the call metadata from the event arguments
 * and calls StatStreamHelper.BuildRecordToFlush once for each event recorded on that call.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Statistics;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle
{
    public class ConversationTraceMgr
    {
        StatisticMgr mStatsMgr;

        public ConversationTraceMgr(jaltaRen.BAL.DataAnalysis.Statistics.StatisticMgr statsMgr)
        {
            mStatsMgr = statsMgr;

            mStatsMgr.CallTracking.OnCallEnded += new EventHandler<ConvStateChangedEventArgs>(Linker_OnCallFinished);
        }

        protected void Linker_OnCallFinished(object sender, ConvStateChangedEventArgs args)
        {
            ConvMetadata newConv = args.CallInfo;

            List<string> lstPrintableEvents = new List<string>();

            // A call with no events makes no BuildRecordToFlush calls.
            foreach (CallEventData objData in newConv.Events)
            {
                StatStreamHelper.BuildRecordToFlush();
            }
        }
    }
}
