/*
 * Supplies the translation table for SMDR call type ids 0 to 17; the constructor only passes the
 * language to TranslatorBase.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class SMDRCallType : TranslatorBase
    {
        #region overrides
        protected override void LoadHashTable()
        {
            // Each id n maps to 450 + n, so 0 gets 450 and 17 gets 467. The next key, 468, is used
            // by SMDRTransferConference for its id 1.
            m_ResKeys.Add(0, 450);
            m_ResKeys.Add(1, 451);
            m_ResKeys.Add(2, 452);
            m_ResKeys.Add(3, 453);
            m_ResKeys.Add(4, 454);
            m_ResKeys.Add(5, 455);
            m_ResKeys.Add(6, 456);
            m_ResKeys.Add(7, 457);
            m_ResKeys.Add(8, 458);
            m_ResKeys.Add(9, 459);
            m_ResKeys.Add(10, 460);
            m_ResKeys.Add(11, 461);
            m_ResKeys.Add(12, 462);
            m_ResKeys.Add(13, 463);
            m_ResKeys.Add(14, 464);
            m_ResKeys.Add(15, 465);
            m_ResKeys.Add(16, 466);
            m_ResKeys.Add(17, 467);
        }
        #endregion overrides

        #region constructor
        public SMDRCallType(Languages eLanguage) : base(eLanguage) { }
        #endregion constructor
    }
}
