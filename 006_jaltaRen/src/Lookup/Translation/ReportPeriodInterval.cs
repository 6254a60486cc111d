/*
 * Supplies the translation table for report period interval ids; the constructor only passes the
 * language to TranslatorBase.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class ReportPeriodInterval : TranslatorBase
    {
        #region overrides
        protected override void LoadHashTable()
        {
            // Ids 0, 1, 2 and 4 have entries; id 3 has none.
            m_ResKeys.Add(0, 386);
            m_ResKeys.Add(1, 40);
            m_ResKeys.Add(2, 41);
            m_ResKeys.Add(4, 42);
        }
        #endregion overrides

        #region constructors
        public ReportPeriodInterval(Languages eLanguage) : base(eLanguage) { }
        #endregion constructors
    }
}
