/*
 * Tells a single queue (0) from a queue group (1).
 */
namespace jaltaRen.Ivr.Common
{
    public enum eQueueType 
    {
        QUEUE = 0,
        QUEUEGROUP,
    }
}
