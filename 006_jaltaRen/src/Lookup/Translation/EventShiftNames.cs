/*
 * Maps four shift name keys to resource names. LoadCachedResources looks up each mapped name in
 * the resource manager and caches the text under the original key, which
 * getSingleStringValueForKey then reads. TimeOff is the only key whose resource name differs from
 * the key.
 */
using System.Linq;
using System.Text;


namespace jaltaRen.Lookup.Translation
{
    public class EventShiftNames : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            m_ResKeys.Add("Shift", "Shift");	
            m_ResKeys.Add("TimeOff", "T_EventShiftType");
            m_ResKeys.Add("Unavailable", "Unavailable");
            m_ResKeys.Add("Break", "Break");	
        }

        public EventShiftNames(Languages eLanguage) : base(eLanguage) { }

        protected override void LoadCachedResources()
        {
            foreach (string sKey in m_ResKeys.Keys)
            {
                this.m_CachedResources.Add(sKey, this.m_ResMan.GetString(this.m_ResKeys[sKey].ToString()));
            }
        }

        public string getSingleStringValueForKey(string sKeyFieldName)
        {
            return this.m_CachedResources[sKeyFieldName].ToString();
        }
    }
}
