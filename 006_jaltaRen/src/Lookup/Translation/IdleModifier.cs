/*
 * Maps idle modifier codes 0 to 4 to consecutive resource keys 2062 to 2066, so key = code + 2062.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class IdleModifier : TranslatorBase
    {
        public IdleModifier(Languages eLanguage)
            : base(eLanguage)
        {
        }

        protected override void LoadHashTable()
        {
            m_ResKeys.Add(0, 2062);
            m_ResKeys.Add(1, 2063);
            m_ResKeys.Add(2, 2064);
            m_ResKeys.Add(3, 2065);
            m_ResKeys.Add(4, 2066);
        }
    }
}
