/*
 * Supplies the translation table for SMDR transfer and conference ids 0 to 5, and passes the
 * language to TranslatorBase.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class SMDRTransferConference : TranslatorBase
    {
        #region overrides
        protected override void LoadHashTable()
        {
            // Id 0 takes 935, while ids 1 to 5 take 468 to 472.
            m_ResKeys.Add(0, 935);
            m_ResKeys.Add(1, 468);
            m_ResKeys.Add(2, 469);
            m_ResKeys.Add(3, 470);
            m_ResKeys.Add(4, 471);
            m_ResKeys.Add(5, 472);
        }
        #endregion overrides

        #region constructor
        public SMDRTransferConference(Languages eLanguage) : base(eLanguage) { }
        #endregion constructor
    }
}
