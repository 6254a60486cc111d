/*
 * Lists connector type names matched, ignoring case, against the registry setting.
 */
namespace jaltaRen.WFM.Dispatcher
{
    public enum WFMType
    {
        QuaneFen,
        TotalView,
        Impact360,
        BluePumpkin,
        Monet,
        Rennovan
    }
}
