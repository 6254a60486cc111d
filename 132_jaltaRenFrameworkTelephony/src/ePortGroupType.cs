/*
 * Port group kinds with fixed values; UNASSIGNED is -1 and the rest run from 0 to 3.
 */
namespace jaltaRen.Framework.Telephony
{
    public enum ePortGroupType
    {
        UNASSIGNED = -1,
        MESSAGING = 0,   
        RAD = 1,          
        CALLBACK = 2,   
        UPIQ = 3 
    }
}
