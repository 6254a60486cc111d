/*
 * Int node type codes with gaps; no member is 0, so default(eNODETYPE) has no name.
 */
namespace jaltaRen.Realtime
{
    public enum eNODETYPE : int
    {
        eSX200ACD = 1,
        eSX2KACD = 2,
        eSX200ACDREALTIME = 3,
        eSX2KUCD = 4,
        eSX2KACDMITAL = 5,
        eEMAIL6150 = 7,
        eCHAT6150 = 14,
        eICP3300 = 15,
        eICP3300MITAI = 16,
        eOPENMEDIA6150 = 17,
        eCallator5000 = 19,
    }
}
