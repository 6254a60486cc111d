/*
 * Service alarm conditions held as bit flags, so several can be active in one value.
 */
using jaltaRen.Lookup;
using System;

namespace jaltaRen.Alarms.ServiceAlarms
{
    /// <summary>
    /// Each member is its own power of two, so eDISKLOWALARM | eSQLALARM is 32 + 256 = 288 and each
    /// bit tests separately.
    /// </summary>
    [FlagsAttribute]
    public enum eACTIVE_ALARMS
    {
        eNONE = 0,
        eALARMACTIVE = 1,
        eNODEONLINEALARM = 2,
        eSMRDTIMEOUTALARM = 4,
        eACDTIMEOUTALARM = 8,
        eFILEERRORALARM = 16,
        eDISKLOWALARM = 32,
        eINVALIDCONFIGALARM = 64,
        eSMDRNOTEXTENDEDALARM = 128,
        eSQLALARM = 256,
        eMITAIALARM = 512,
        eTOOMANYAGENTALARM = 1024,
        eTOOMANYNODESALARM = 2048,
        eEXCHANGEALARM = 4096,
        eIQUEUEALARM = 8192,
        eSMDRERRORALARM = 16384,
        eACDERRORALARM = 32768
    }
}
