/*
 * Line features paired as set and remove, numbered from 0 by position, so each SET_ value is even
 * and its REMOVE_ is the next odd value.
 */
namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: User defined enumeration 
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
