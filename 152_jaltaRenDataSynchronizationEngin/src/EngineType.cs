/*
 * Names the engine kinds; the Active Directory engine reports ActiveDirectory.
 */
namespace jaltaRen.DataSynchronizationEngine
{
    public enum EngineType
    {
        ActiveDirectory = 0,
        Elderix = 1
    }
}
