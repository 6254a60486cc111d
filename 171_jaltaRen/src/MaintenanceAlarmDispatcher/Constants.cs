namespace jaltaRen.MaintenanceAlarmDispatcher
{
    /// <summary>
    /// Time units the dispatcher's waits are written in.
    /// </summary>
    internal static class Constants
    {
        public const int cMillisecondsInOneSecond = 1000;
    }
}
