/*
 * Supplies the translation table for report classifier ids. The LoadHashTable override fills the
 * inherited m_ResKeys with pairs from an integer id to a resource key, and the constructor only
 * hands the chosen language to TranslatorBase.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class ReportClassifier : TranslatorBase
    {
        #region overrides
        /// <summary>
        /// Ids 1 to 44 each appear once, except 24, which has no entry. Resource keys do not follow
        /// id order: ids 3 and 4 take 394 and 395, while their neighbours take keys from 14 to 20.
        /// </summary>
        protected override void LoadHashTable()
        {
            m_ResKeys.Add(1, 14);
            m_ResKeys.Add(2, 15);
            m_ResKeys.Add(3, 394);
            m_ResKeys.Add(4, 395);
            m_ResKeys.Add(5, 17);
            m_ResKeys.Add(6, 18);
            m_ResKeys.Add(7, 19);
            m_ResKeys.Add(8, 20);
            m_ResKeys.Add(9, 5000);
            m_ResKeys.Add(10, 5001);
            m_ResKeys.Add(11, 23);
            m_ResKeys.Add(12, 24);
            m_ResKeys.Add(13, 25);
            m_ResKeys.Add(14, 26);
            m_ResKeys.Add(15, 27);
            m_ResKeys.Add(16, 391);
            m_ResKeys.Add(17, 561);
            m_ResKeys.Add(18, 562);
            m_ResKeys.Add(19, 563);
            m_ResKeys.Add(20, 564);
            m_ResKeys.Add(21, 565);
            m_ResKeys.Add(22, 589);
            m_ResKeys.Add(23, 588);
            m_ResKeys.Add(25, 16);
            m_ResKeys.Add(26, 13);
            m_ResKeys.Add(27, 668);
            m_ResKeys.Add(28, 9987);
            m_ResKeys.Add(29, 1052);
            m_ResKeys.Add(30, 1053);
            m_ResKeys.Add(31, 1054);
            m_ResKeys.Add(32, 1057);
            m_ResKeys.Add(33, 1056);
            m_ResKeys.Add(34, 1055);
            m_ResKeys.Add(35, 1058);
            m_ResKeys.Add(36, 2079);
            m_ResKeys.Add(37, 2080);
            m_ResKeys.Add(38, 4054);
            m_ResKeys.Add(39, 4055);
            m_ResKeys.Add(40, 4068);
            m_ResKeys.Add(41, 4069);
            m_ResKeys.Add(42, 4075);
            // Ids 43 and 44 are the only entries whose resource key is a string rather than a
            // number, so this table holds both kinds of key.
            m_ResKeys.Add(43, "ReportClassifier_Callflow");
            m_ResKeys.Add(44, "ReportClassifier_HuntGroup");
        }

        #endregion overrides

        #region constructor
        public ReportClassifier(Languages eLanguage) : base(eLanguage) { }
        #endregion constructor
    }
}
