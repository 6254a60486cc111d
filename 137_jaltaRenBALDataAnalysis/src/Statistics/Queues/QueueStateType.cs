namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    /// <summary>
    /// The queue state that a realtime QueueNowData carries (073 SrvrMsgDataFactory writes it:
    /// 0 out of service, 1 in service, 2 closed, 3 closed by business hours).
    /// </summary>
    public enum QueueStateType
    {
        OutOfService = 0,
        InService = 1,
        Closed = 2,
        DoNotDisturb = 3,
    }
}
