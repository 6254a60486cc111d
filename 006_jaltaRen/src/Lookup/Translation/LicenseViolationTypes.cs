/*
 * Maps licence violation codes 1 to 4 to consecutive resource keys 978 to 981; code 0 has no
 * entry.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
     public class LicenseViolationTypes : TranslatorBase
    {

        protected override void LoadHashTable()
        {
            m_ResKeys.Add(1, 978);
            m_ResKeys.Add(2, 979);
            m_ResKeys.Add(3, 980);
            m_ResKeys.Add(4, 981);
        }

        public LicenseViolationTypes(Languages eLanguage)
            : base(eLanguage)
        {
        }

    }
}
