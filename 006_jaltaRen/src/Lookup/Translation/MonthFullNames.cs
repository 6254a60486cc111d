/*
 * Turns month numbers or month names into resource text and can rewrite a DataTable column with
 * it. LoadHashTable gives each month two keys, its number and its name, both pointing at one
 * resource key. LoadCachedResources reads every key's text through m_ResMan into
 * m_CachedResources, and getSingleStringValueForKey reads from that cache.
 */
using System.Data;
using System.Linq;
using System.Text;
using jaltaRen.Lookup.Translation;
using System.Resources;
using jaltaRen.Framework.Common;

namespace jaltaRen.Lookup.Translation
{
    public class MonthFullNames : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            m_ResKeys.Add(1, 1025);
            m_ResKeys.Add(2, 1026);
            m_ResKeys.Add(3, 1027);
            m_ResKeys.Add(4, 1028);
            m_ResKeys.Add(5, 1029);
            m_ResKeys.Add(6, 1030);
            m_ResKeys.Add(7, 1031);
            m_ResKeys.Add(8, 1032);
            m_ResKeys.Add(9, 1033);
            m_ResKeys.Add(10, 1034);
            m_ResKeys.Add(11, 1035);
            m_ResKeys.Add(12, 1036);
            // The name keys duplicate the number keys, so the cache holds 24 entries, and "March"
            // and 3 give the same text, from resource 1027.
            m_ResKeys.Add("January", 1025);
            m_ResKeys.Add("February", 1026);
            m_ResKeys.Add("March", 1027);
            m_ResKeys.Add("April", 1028);
            m_ResKeys.Add("May", 1029);
            m_ResKeys.Add("June", 1030);
            m_ResKeys.Add("July", 1031);
            m_ResKeys.Add("August", 1032);
            m_ResKeys.Add("September", 1033);
            m_ResKeys.Add("October", 1034);
            m_ResKeys.Add("November", 1035);
            m_ResKeys.Add("December", 1036);
        }
        public MonthFullNames(Languages eLanguage)
            : base(eLanguage)
        {
        }
        public override DataTable replaceDataTableColumnValue(string sKeyFieldName, string sValueFieldName, DataTable MyDataTable)
        {
            // Rows are changed in place, and the same table is returned.
            foreach (DataRow row in MyDataTable.Rows)
            {
                // The key cell is cast to string, so it must hold text such as "March"; a numeric
                // cell fails the cast, and the text "3" does not match the int key 3.
                row[sValueFieldName] = getSingleStringValueForKey((string)row[sKeyFieldName]);
            }
            return MyDataTable;
        }

        protected override void LoadCachedResources()
        {
            foreach (object key in m_ResKeys.Keys)
            {
                // The resource key's ToString gives the name that is looked up, so 1025 becomes
                // "1025"; the loop needs LoadHashTable to have filled m_ResKeys first.
                m_CachedResources.Add(key, m_ResMan.GetString(m_ResKeys[key].ToString()));
            }
        }
        public string getSingleStringValueForKey(string key)
        {
            return m_CachedResources[key].ToString();
        }
    }
}
