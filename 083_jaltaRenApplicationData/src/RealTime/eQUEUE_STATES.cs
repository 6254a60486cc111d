namespace jaltaRen.Realtime
{
    /// <summary>
    /// A queue's realtime state as QueueStateData.State carries it: 0 disabled, 1 enabled (open),
    /// 2 on DND, as the monitors read it; CLOSED follows them.
    /// </summary>
    public enum eQUEUE_STATES : sbyte
    {
        NA = 0,
        OPEN = 1,
        DND = 2,
        CLOSED = 3,
    }
}
