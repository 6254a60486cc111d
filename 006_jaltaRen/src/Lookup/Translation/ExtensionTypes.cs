/*
 * Maps extension type codes 1 to 5 to resource keys that are not in order; code 4 takes 1201 and
 * code 5 takes 1056.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class ExtensionTypes : TranslatorBase
    {

        protected override void LoadHashTable()
        {
            m_ResKeys.Add(1, 387);
            m_ResKeys.Add(2, 393);
            m_ResKeys.Add(3, 389);
            m_ResKeys.Add(4, 1201);
            m_ResKeys.Add(5, 1056);
        }

        public ExtensionTypes(Languages eLanguage)
            : base(eLanguage)
        {
        }

    }
}
