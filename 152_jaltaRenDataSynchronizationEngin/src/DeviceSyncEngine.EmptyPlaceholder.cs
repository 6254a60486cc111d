/*
 * Declares DeviceSyncEngine as a public class that has no members or behavior.
 */
namespace jaltaRen.DataSynchronizationEngine
{
    public class DeviceSyncEngine
    {
    }
}
