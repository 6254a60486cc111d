/*
 * Registers one mapping, key 1 to resource number 977, in the inherited key table.
 */
using System.Linq;


namespace jaltaRen.Lookup.Translation
{
    public class AgentTraceEvents : TranslatorBase
    {
        protected override void LoadHashTable() 
        {
            m_ResKeys.Add(1, 977);	
        }

        public AgentTraceEvents(Languages eLanguage)
            : base(eLanguage) { }
    }
}
