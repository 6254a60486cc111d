/*
 * Supplies the translation table for spectrum type ids 1 to 5, and passes the language to
 * TranslatorBase.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class SpectrumTypes : TranslatorBase
    {
        #region overrides
        protected override void LoadHashTable()
        {
            // Ids 1 to 4 take 197 to 200; id 5 takes 3000.
            m_ResKeys.Add(1, 197);
            m_ResKeys.Add(2, 198);
            m_ResKeys.Add(3, 199);
            m_ResKeys.Add(4, 200);
            m_ResKeys.Add(5, 3000);
        }
        #endregion overrides

        #region constructors
        public SpectrumTypes(Languages eLanguage) : base(eLanguage) { }
        #endregion constructors
    }
}
