/*
 * Facade enums for hot-desking users, PBX network elements and ring group modes.
 * HotDeskingUserType keeps None (0, the default) separate from No (1).
 */
namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades
{
    public enum HotDeskingUserType
    {
        None,
        No,
        Yes
    }

    public enum PbxNetworkElementType
    {
        ICP3300 = 3
    }

    public enum RingGroupMode
    {
        All,
        TerminalCascade,
        Terminal,
        CircularCascade,
        Circular
    }
}
