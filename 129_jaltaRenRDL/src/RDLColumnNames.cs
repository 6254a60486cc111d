namespace jaltaRen.Lookup.Translation
{
    /// <summary>
    /// Translates the column captions of an RDL report, keyed by the textbox name the report
    /// definition gives the column (RDLReader's header and static matrix columns). A name with no
    /// caption gives the "MISSING RESOURCE" text, as the other translators do. No name-to-resource
    /// table ships with this source, so ContainsKey is false for every name.
    /// </summary>
    public class RDLColumnNames : TranslatorBase
    {
        public RDLColumnNames(Languages eLanguage) : base(eLanguage) { }

        protected override void LoadHashTable() { }

        public string getSingleStringValueForKey(string key)
        {
            return m_CachedResources[key] as string ?? string.Format("MISSING RESOURCE id:{0} lang:{1}", key, m_Language);
        }
    }
}
