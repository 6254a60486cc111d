/*
 * Translates cost allocation call type codes 0 to 15 into resource keys; LoadHashTable fills the
 * table and the constructor passes the language to TranslatorBase.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation {
    public class CostAllocationCallTypes : TranslatorBase
    {
        protected override void LoadHashTable()
        {
           // The keys run in step with the codes, key = code + 678, so code 7 gives 685 and code
           // 15 gives 693.
           m_ResKeys.Add(0, 678);
           m_ResKeys.Add(1, 679);
           m_ResKeys.Add(2, 680);
           m_ResKeys.Add(3, 681);
           m_ResKeys.Add(4, 682);
           m_ResKeys.Add(5, 683);
           m_ResKeys.Add(6, 684);
           m_ResKeys.Add(7, 685);
           m_ResKeys.Add(8, 686);
           m_ResKeys.Add(9, 687);
           m_ResKeys.Add(10, 688);
           m_ResKeys.Add(11, 689);
           m_ResKeys.Add(12, 690);
           m_ResKeys.Add(13, 691);
           m_ResKeys.Add(14, 692);
           m_ResKeys.Add(15, 693);
        }
        public CostAllocationCallTypes(Languages eLanguage)
            : base(eLanguage)
        {
        }
    }
}
