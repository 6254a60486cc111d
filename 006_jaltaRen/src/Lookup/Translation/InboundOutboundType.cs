/*
 * Maps inbound/outbound codes 0 to 2 to resource keys; code 0 takes 450, while codes 1 and 2 take
 * 1101 and 1102.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
     public class InboundOutboundType : TranslatorBase
    {

        protected override void LoadHashTable()
        {
            m_ResKeys.Add(0, 450);
            m_ResKeys.Add(1, 1101);
            m_ResKeys.Add(2, 1102);
        }

        public InboundOutboundType(Languages eLanguage)
            : base(eLanguage)
        {
        }

    }
}
