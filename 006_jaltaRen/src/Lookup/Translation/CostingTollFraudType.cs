/*
 * Maps toll fraud type codes 0 to 6 to keys 946 to 952, and answers ContainsKey for codes given as
 * text by parsing them to int, so the lookup uses the int keys the table holds.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class CostingTollFraudType : TranslatorBase
    {

        protected override void LoadHashTable()
        {
            m_ResKeys.Add(0, 946);
            m_ResKeys.Add(1, 947);
            m_ResKeys.Add(2, 948);
            m_ResKeys.Add(3, 949);
            m_ResKeys.Add(4, 950);
            m_ResKeys.Add(5, 951);
            m_ResKeys.Add(6, 952);
        }
        public CostingTollFraudType(Languages eLanguage)
            : base(eLanguage)
        {
        }
        public override bool ContainsKey(string strKey)
        {
            // The string must not be null, because Length is read first; an empty string goes
            // straight to false.
            if (strKey.Length > 0)
            {
                int key = -1;
                // If parsing fails, the string is not a code, so a non-numeric string gives false.
                if (!int.TryParse(strKey, out key))
                    return false;

                // A parsed negative such as "-2" skips the lookup and falls through to false.
                if (key >= 0)
                    return m_ResKeys.ContainsKey(key);
            }
            return false;
        }
    }
}
