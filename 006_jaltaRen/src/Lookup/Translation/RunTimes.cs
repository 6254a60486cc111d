/*
 * Supplies the translation table for runtime ids 1 to 11; the constructor only passes the language
 * to TranslatorBase.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class Runtimes : TranslatorBase
    {
        #region overrides
        protected override void LoadHashTable()
        {
            // Ids 1 to 10 take keys 187 to 196, so id n uses n + 186; id 11 breaks the run with
            // 567.
            m_ResKeys.Add(1, 187);
            m_ResKeys.Add(2, 188);
            m_ResKeys.Add(3, 189);
            m_ResKeys.Add(4, 190);
            m_ResKeys.Add(5, 191);
            m_ResKeys.Add(6, 192);
            m_ResKeys.Add(7, 193);
            m_ResKeys.Add(8, 194);
            m_ResKeys.Add(9, 195);
            m_ResKeys.Add(10, 196);
            m_ResKeys.Add(11, 567);
        }
        #endregion overrides

        #region constructors
        public Runtimes(Languages eLanguage) : base(eLanguage) { }
        #endregion constructors
    }
}
