/*
 * Maps exchange setup action codes 1 to 26 to resource keys 518 to 543, one key for each code with
 * no gaps, and leaves everything else to TranslatorBase.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    public class ExchangeSetupActions : TranslatorBase
    {

        protected override void LoadHashTable()
        {
            // Key = code + 517, so code 10 gives 527; code 0 and any code above 26 have no entry,
            // and adding code 27 would follow the run with key 544.
            m_ResKeys.Add(1, 518);
            m_ResKeys.Add(2, 519);
            m_ResKeys.Add(3, 520);
            m_ResKeys.Add(4, 521);
            m_ResKeys.Add(5, 522);
            m_ResKeys.Add(6, 523);
            m_ResKeys.Add(7, 524);
            m_ResKeys.Add(8, 525);
            m_ResKeys.Add(9, 526);
            m_ResKeys.Add(10, 527);
            m_ResKeys.Add(11, 528);
            m_ResKeys.Add(12, 529);
            m_ResKeys.Add(13, 530);
            m_ResKeys.Add(14, 531);
            m_ResKeys.Add(15, 532);
            m_ResKeys.Add(16, 533);
            m_ResKeys.Add(17, 534);
            m_ResKeys.Add(18, 535);
            m_ResKeys.Add(19, 536);
            m_ResKeys.Add(20, 537);
            m_ResKeys.Add(21, 538);
            m_ResKeys.Add(22, 539);
            m_ResKeys.Add(23, 540);
            m_ResKeys.Add(24, 541);
            m_ResKeys.Add(25, 542);
            m_ResKeys.Add(26, 543);

        }

        public ExchangeSetupActions(Languages eLanguage)
            : base(eLanguage)
        {
        }
    }
}
