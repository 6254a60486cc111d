/*
 * Selects which queues a setting applies to. In ApplyToQueuesOption the default value 0 is
 * QueueSpectrum, not NotSet (3).
 */
namespace jaltaRen.Configuration.BusinessObjects.Enums
{
    public enum ApplyToQueuesMode
    {
        OnSameMediaServer,
        OnSelectedQueues
    }

    public enum ApplyToQueuesOption
    {
        QueueSpectrum,
        BusinessHour,
        BusinessHours = 2,
        NotSet = 3,
    }
}
