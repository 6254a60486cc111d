namespace jaltaRen.Lookup.Translation
{
    /// <summary>
    /// Translates RDL report names, keyed by the report's GUID (tblRDL_Reports.Pkey) as text. A key
    /// with no name gives the "MISSING RESOURCE" text, on which ReportNames falls back to the
    /// report's integer code. No GUID-to-resource table ships with this source, so every report
    /// takes that fallback.
    /// </summary>
    public class RDLReportNames : TranslatorBase
    {
        public RDLReportNames(Languages eLanguage) : base(eLanguage) { }

        protected override void LoadHashTable() { }

        public string getSingleStringValueForKey(string key)
        {
            return m_CachedResources[key] as string ?? string.Format("MISSING RESOURCE id:{0} lang:{1}", key, m_Language);
        }
    }
}
