/*
 * Enumerates line operations such as monitoring, calling, hold, transfer, answer and hangup. Each
 * member has a fixed value from 0 to 15, so int casts keep their meaning.
 */
namespace jaltaRen.Framework.Telephony
{
    public enum eLineCommand
    {
        SET_MONITOR = 0,        
        REMOVE_MONITOR = 1,       
        MAKE_CALL = 2,          
        CONSULTATION_CALL = 3,     
        UNHOLD = 4,
        HOLD = 5,
        COMPLETE_TRANSFER = 6,  
        BLIND_TRANSFER = 7,       
        ANSWER = 8,
        HANGUP = 9,
        CANCEL_CONSULT_CALL = 10, 
        SWAP_HOLD = 11,
        REDIRECT = 12,
        TAP = 13,
        OFFHOOK_ONHOOK = 14,
        UNKNOWN = 15
    }
}
