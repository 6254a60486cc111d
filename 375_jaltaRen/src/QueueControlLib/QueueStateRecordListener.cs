/*
 * Forwards queue DND changes seen in analysed ACD records to the engine, passing the queue key,
 * the action and the record's ACD time. Nothing is received until ListenForEvents is called, and
 * with a null linker nothing is ever subscribed.
 */
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;

namespace jaltaRen.QueueControlLib
{
    public class QueueStateRecordListener
    {
        private QueueControlEngine engine;
        private ObjectLinkerMgr linker;

        public QueueStateRecordListener(ObjectLinkerMgr linker, QueueControlEngine engine)
        {
            this.linker = linker;
            this.engine = engine;
        }

        public void ListenForEvents()
        {
            if (linker != null)
            {
                //Subscribe to see all processed records
                linker.RegisterOnRecordAnalysedListener(OnRecordAnalysed);
            }
        }

        private void OnRecordAnalysed(object sender, StateMachineEventArgs args)
        {
            // Records of other types, and ACD records without a queue, are skipped.
            if (!(args.Record is SX2KACDRecord)) return;

            SX2KACDRecord record = (SX2KACDRecord)args.Record;
            if (((SX2KACDRecord)args.Record).Queue == null) return;

            SX2KACDParser parser = (SX2KACDParser)record.Parser;
            if (parser.IsMiTAIQueueSetDNDEvent
                || parser.IsMiTAIQueueRemoveDNDEvent)
            {
                // If the parser reports both flags, the set event wins and SetDNDReceived is sent.
                var action = parser.IsMiTAIQueueSetDNDEvent ? QueueControlAction.SetDNDReceived : QueueControlAction.RemDNDReceived;
                engine.QueueStateRecordReceived(record.Queue.PKey, action, record.ACDTime);
            }
        }
    }
}
