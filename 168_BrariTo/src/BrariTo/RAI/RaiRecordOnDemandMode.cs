/*
 * Record-on-demand modes; numbering starts at one, so zero is undefined.
 */
namespace BrariTo.RAI
{
    public enum RaiRecordOnDemandMode
    {
        Permanent = 0x1,
        Temporary = 0x2
    }
}
