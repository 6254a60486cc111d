/*
 * Stages Start reports; delay1 and delay2 alternate while waiting.
 */
namespace AppStart
{
    public enum StatusType
    {
        noUpdate,
        downloading,
        delay1,
        delay2,
        closing,
        failed,
        serverUnavailable
    }
}
