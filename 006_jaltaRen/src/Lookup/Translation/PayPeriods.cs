using System.Linq;

namespace jaltaRen.Lookup.Translation
{
   /// <summary>
   /// Maps pay period codes 1 to 4 to resource keys 481 to 484. These keys directly follow the
   /// PayTypes keys.
   /// </summary>
   public class PayPeriods : TranslatorBase
    {

        protected override void LoadHashTable()
        {
            m_ResKeys.Add(1, 481);
            m_ResKeys.Add(2, 482);
            m_ResKeys.Add(3, 483);
            m_ResKeys.Add(4, 484);
        }

        public PayPeriods(Languages eLanguage)
            : base(eLanguage)
        {
        }

    }
}
