/*
 * Declares two enumerations whose members have explicit integer values, so each name always maps
 * to the same number.
 */
namespace Microsoft.Office.Communicator {
    
    
    public enum CONTACTTYPE {
        
        /// <summary>
        /// Zero is what an unset field of this enum type holds by default.
        /// </summary>
        CONTACTTYPE_NONE = 0,
        
        CONTACTTYPE_LCS = 1,
        
        CONTACTTYPE_REF_OUTLOOK = 2,
        
        CONTACTTYPE_REF_GAL = 3,
        
        CONTACTTYPE_REF_WAB = 4,
    }
    
    public enum CONTACT_ALERT_TYPE {
        
        CONTACT_ALERT_TYPE_NONE = 0,
        
        CONTACT_ALERT_TYPE_SMARTCAMP = 1,
    }
}
