/*
 * Maps cost allocation call type codes 0 to 15 to their description resource keys, which lie in
 * 1067 to 1082 but not in code order, so no offset formula can stand in for the table.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation {
    public class CostAllocationCallTypesDescription : TranslatorBase
    {
        protected override void LoadHashTable()
        {
           // Code 0 takes the highest key, 1082, and code 2 the lowest, 1067.
           m_ResKeys.Add(0, 1082);
           m_ResKeys.Add(1, 1078);
           m_ResKeys.Add(2, 1067);
           m_ResKeys.Add(3, 1068);
           m_ResKeys.Add(4, 1073);
           m_ResKeys.Add(5, 1069);
           m_ResKeys.Add(6, 1070);
           m_ResKeys.Add(7, 1074);
           m_ResKeys.Add(8, 1072);
           m_ResKeys.Add(9, 1071);
           m_ResKeys.Add(10, 1075);
           m_ResKeys.Add(11, 1079);
           m_ResKeys.Add(12, 1076);
           m_ResKeys.Add(13, 1077);
           m_ResKeys.Add(14, 1080);
           m_ResKeys.Add(15, 1081);
        }
        public CostAllocationCallTypesDescription(Languages eLanguage)
            : base(eLanguage)
        {
        }
    }
}
