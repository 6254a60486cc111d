/*
 * Maps keys 0 to 4 to resource numbers 444 to 448, one to one and in order, in the inherited key
 * table.
 */
using System.Linq;


namespace jaltaRen.Lookup.Translation
{
    public class AuditCalls : TranslatorBase
    {
        protected override void LoadHashTable() 
        {
            m_ResKeys.Add(0, 444);	
            m_ResKeys.Add(1, 445);	
            m_ResKeys.Add(2, 446);	
            m_ResKeys.Add(3, 447);	
            m_ResKeys.Add(4, 448);	
        }

        public AuditCalls(Languages eLanguage)
            : base(eLanguage) { }
    }
}
