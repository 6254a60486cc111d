/*
 * Maps node type codes 0 to 22 to resource keys, with codes 6, 8, 9, 12, 13 and 20 missing; codes
 * 19, 21 and 22 use named keys.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class NodeTypes : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            m_ResKeys.Add(0, 430);
            m_ResKeys.Add(1, 431);
            // Codes 2 and 3 take 434 and 432, out of order, so key = code + 430 holds only for
            // codes 0, 1 and 4.
            m_ResKeys.Add(2, 434);
            m_ResKeys.Add(3, 432);
            m_ResKeys.Add(4, 433);
            m_ResKeys.Add(5, 435);
            m_ResKeys.Add(7, 437);
            m_ResKeys.Add(10, 449);
            m_ResKeys.Add(11, 443);
            m_ResKeys.Add(14, 442);
            m_ResKeys.Add(15, 440);
            m_ResKeys.Add(16, 441);
            m_ResKeys.Add(17, 544);
            m_ResKeys.Add(18, 546);
            m_ResKeys.Add(19, "Callator5000");
            m_ResKeys.Add(21, "VWM");
            m_ResKeys.Add(22, "MCC_SMS");
        }

        public NodeTypes(Languages eLanguage)
            : base(eLanguage)
        {
        }
    }
}
