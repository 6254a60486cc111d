namespace jaltaRen.MitaiProxyServer
{
    /// <summary>
    /// The class of a queue row (tblConfig_Queue.QueueType, which holds the configuration's
    /// QueueType): an ACD path queue is QueueType.Path, 0. The proxy loads only these queues.
    /// </summary>
    public enum DeviceClass
    {
        Acd = 0,
    }
}
