/*
 * Maps period interval codes to resource keys. Code 3 is absent, and codes 5 to 7 take 2102, 2104
 * and 2103, so by key, code 7 comes before code 6.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
     public class FRPeriodInterval : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            m_ResKeys.Add(0, 386);
            m_ResKeys.Add(1, 40);
            m_ResKeys.Add(2, 41);
            m_ResKeys.Add(4, 42);
            m_ResKeys.Add(5, 2102);
            m_ResKeys.Add(6, 2104);
            m_ResKeys.Add(7, 2103);
        }

        public FRPeriodInterval(Languages eLanguage)
            : base(eLanguage)
        {

        }

    }
}
