/*
 * Call direction codes as unsigned values; zero means the direction is unknown.
 */
namespace BrariTo.RAI
{
    public enum RaiCallDirection : uint
    {
        Unknown = 0x00000000,
        Incoming = 0x00000001,
        Outgoing = 0x00000002,
        Turret = 0x00000003
    }
}
