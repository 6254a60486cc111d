/*
 * Maps language codes to resource keys. Codes 0 to 14 use numeric keys, with codes 4 and 6 to 8
 * missing; codes 15 to 21 use named keys, with code 17 missing.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
     public class LanguageTypes : TranslatorBase
    {

        protected override void LoadHashTable()
        {
            m_ResKeys.Add(0, 386);
            m_ResKeys.Add(1, 415);
            m_ResKeys.Add(2, 416);
            m_ResKeys.Add(3, 417);
            m_ResKeys.Add(5, 419);
            m_ResKeys.Add(9, 421);
            m_ResKeys.Add(10, 422);
            m_ResKeys.Add(11, 423);
            m_ResKeys.Add(12, 424);
            m_ResKeys.Add(13, 2077);
            m_ResKeys.Add(14, 2078);
            // From here on, the values are names held as strings rather than numbers, in the same
            // table.
            m_ResKeys.Add(15, "chinesesimp");
            m_ResKeys.Add(16, "portuguesebrazil");
            m_ResKeys.Add(18, "russianrussia");
            m_ResKeys.Add(19, "swedishSweden");
            m_ResKeys.Add(20, "norwegianNorway");
            m_ResKeys.Add(21, "welshUnitedKingdom");
        }

        public LanguageTypes(Languages eLanguage)
            : base(eLanguage)
        {
        }
    }
}
