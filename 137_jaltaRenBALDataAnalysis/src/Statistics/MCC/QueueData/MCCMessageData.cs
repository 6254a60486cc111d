/*
 * Holds one message's last sequence number and two flags that decide whether its later time to
 * answer is added.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    public class MCCMessageData
    {
        public bool PegCurrent { get; set; }
        public bool PegNext { get; set; }
        public int SeqNumber { get; set; }
    }
}
