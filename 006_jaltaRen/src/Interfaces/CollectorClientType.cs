/*
 * DataCollector is 0; MaxClientType (100) sits just below Onboard (101).
 */
namespace jaltaRen.Interfaces
{
    public enum CollectorClientType
    {
        DataCollector,

        MaxClientType = 100,

        Onboard = 101,
    }
}
