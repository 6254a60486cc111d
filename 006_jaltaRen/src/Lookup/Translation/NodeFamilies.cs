/*
 * Maps node family codes 0 to 15 to resource keys; codes 0 to 13 use scattered numeric keys, and
 * codes 14 and 15 use named keys.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class NodeFamilies : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            m_ResKeys.Add(0, 201);
            // Key 387 is also what ExtensionTypes gives code 1, and 389 matches its code 3, so
            // those texts are shared.
            m_ResKeys.Add(1, 387);
            m_ResKeys.Add(2, 388);
            m_ResKeys.Add(3, 389);
            m_ResKeys.Add(4, 390);
            m_ResKeys.Add(5, 391);
            m_ResKeys.Add(6, 392);
            m_ResKeys.Add(7, 429);
            m_ResKeys.Add(8, 473);
            m_ResKeys.Add(9, 546);
            m_ResKeys.Add(10, 588);
            m_ResKeys.Add(11, 601);
            m_ResKeys.Add(12, 984);
            m_ResKeys.Add(13, 1093);
            m_ResKeys.Add(14, "VWM_NodeFamily");
            m_ResKeys.Add(15, "MCC_SMS_NodeFamily");
        }

        public NodeFamilies(Languages eLanguage)
            : base(eLanguage)
        {
        }

    }
}
