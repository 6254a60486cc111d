/*
 * Distinguishes a single queue (0) from a queue group (1).
 */
namespace jaltaRen.Framework.Telephony
{
    public enum eQueueType
    {
        QUEUE,
        QUEUEGROUP
    }
}
