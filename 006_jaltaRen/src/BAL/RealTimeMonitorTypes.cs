namespace jaltaRen.BAL
{
    /// <summary>
    /// Client only - defines the real time monitor types
    /// </summary>
    public enum RealTimeMonitorTypes
    {
        /// <summary>
        /// Values start at 1 and are explicit, so 0 is not a valid monitor type.
        /// </summary>
        AgentByPosition = 1,
        EmployeeByPosition = 2,

        AgentByState = 3,
        EmployeeByState = 4,

        AgentShift = 5,

        QueueByPeriod = 6,
        QueueNow = 7,

        QueueGroupNow = 8,

        CallCountGraph = 9,
        ServicePercentageGraph = 10,
        StatusGraph = 11,
        MyShift = 12
    }
}
