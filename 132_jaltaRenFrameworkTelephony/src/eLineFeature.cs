/*
 * Lists paired set and remove operations for do-not-disturb, auto answer, call forwarding and
 * make-busy.
 */
namespace jaltaRen.Framework.Telephony
{
    public enum eLineFeature
    {
        SET_DND,
        REMOVE_DND,
        SET_AUTO_ANSWER,
        REMOVE_AUTO_ANSWER,
        SET_CALLFOWARDING,
        REMOVE_CALLFOWARDING,
        SET_MAKEBUSY,
        REMOVE_MAKEBUSY
    }
}
