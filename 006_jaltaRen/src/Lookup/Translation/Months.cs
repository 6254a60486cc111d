/*
 * Maps month numbers 1 to 12 to resource keys with the same numbers, so code and key are equal;
 * any other code, including 0, has no entry.
 */
using System.Linq;
using jaltaRen.Lookup.Translation;
using System.Resources;
using jaltaRen.Framework.Common;

namespace jaltaRen.Lookup.Translation
{
    public class Months : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            // Unlike in MonthFullNames, month names are not keys here.
            m_ResKeys.Add(1, 1);
            m_ResKeys.Add(2, 2);
            m_ResKeys.Add(3, 3);
            m_ResKeys.Add(4, 4);
            m_ResKeys.Add(5, 5);
            m_ResKeys.Add(6, 6);
            m_ResKeys.Add(7, 7);
            m_ResKeys.Add(8, 8);
            m_ResKeys.Add(9, 9);
            m_ResKeys.Add(10, 10);
            m_ResKeys.Add(11, 11);
            m_ResKeys.Add(12, 12);
        }
        public Months(Languages eLanguage)
            : base(eLanguage)
        {
        }
    }
}
