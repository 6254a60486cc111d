/*
 * Paired line features: each even value sets a feature, and the next odd value removes it.
 */
namespace jaltaRen.Ivr.Common
{
    public enum eLineFeature
    {
        SET_DND = 0,
        REMOVE_DND = 1,
        SET_AUTO_ANSWER = 2,
        REMOVE_AUTO_ANSWER = 3,
        SET_CALLFOWARDING = 4,
        REMOVE_CALLFOWARDING = 5,
        SET_MAKEBUSY = 6,
        REMOVE_MAKEBUSY = 7
    }
}
