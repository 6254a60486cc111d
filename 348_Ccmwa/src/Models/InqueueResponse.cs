namespace jaltaRen.Ccmwa.Models
{
    /// <summary>
    /// Where a waiting conversation stands: its place in the queue and the queue's estimated wait
    /// in seconds.
    /// </summary>
    public class InqueueResponse
    {
        public InqueueResponse()
        {
        }

        public InqueueResponse(int positionInQueue, int estimatedWaitTime)
        {
            PositionInQueue = positionInQueue;
            EstimatedWaitTime = estimatedWaitTime;
        }

        public int PositionInQueue { get; set; }
        public int EstimatedWaitTime { get; set; }
    }
}
