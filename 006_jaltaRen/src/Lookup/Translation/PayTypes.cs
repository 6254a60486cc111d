using System.Linq;

namespace jaltaRen.Lookup.Translation
{
    /// <summary>
    /// Maps pay type codes 1 to 3 to resource keys 478 to 480.
    /// </summary>
    public class PayTypes : TranslatorBase
    {

        protected override void LoadHashTable()
        {
            m_ResKeys.Add(1, 478);
            m_ResKeys.Add(2, 479);
            m_ResKeys.Add(3, 480);
        }

        public PayTypes(Languages eLanguage)
            : base(eLanguage)
        {
        }

    }
}
