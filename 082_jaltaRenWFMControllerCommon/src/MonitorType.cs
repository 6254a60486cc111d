namespace jaltaRen.WFM.Controller.Common
{
    /// <summary>
    /// Which devices an RTSuperClient loads from DSYourSite and monitors on its real-time stream:
    /// queues (now or totals), agents or employees. It is not sent to the server.
    /// </summary>
    public enum MonitorType
    {
        QueueNow,
        QueueTotals,
        AgentState,
        EmployeeState
    }
}
