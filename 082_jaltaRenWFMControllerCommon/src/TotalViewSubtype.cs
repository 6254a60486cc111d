/*
 * Enumerates three TotalView subtypes with fixed integer values.
 */
namespace jaltaRen.WFM.Controller.Common
{
    public enum TotalViewSubtype
    {
        TotalView = 0,
        Monet = 1,
        Rennovan = 2
    }
}
