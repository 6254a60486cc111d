/*
 * Each translator class maps a small key (an integer, or a name for the coverage names) to a
 * resource entry, filling the shared table m_ResKeys in its LoadHashTable override.
 * SummaryCoverageNames goes further and looks up every entry's string through m_ResMan, storing
 * the text in m_CachedResources for later lookups by name. CallDirection and EventType accept keys
 * as text in ContainsKey and convert them to integers before checking. StringTranslator stands
 * apart from the translator base: it picks a satellite resource set from the language when it is
 * built and reads strings from it by name.
 */
using System.Linq;
using System.Data;
using System.Text;

namespace jaltaRen.Lookup.Translation
{
    /// <remarks>
	/// SummaryCoverageNames Class.
    /// </remarks>
    public class SummaryCoverageNames : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            // Keys and values are identical here, so each cached entry reads the resource with the
            // same name, e.g. "Overtime" reads resource "Overtime".
            m_ResKeys.Add("Forecasted", "Forecasted");
            m_ResKeys.Add("onBreak", "onBreak");
            m_ResKeys.Add("Scheduled", "Scheduled");
            m_ResKeys.Add("nonAcdJob", "nonAcdJob");
            m_ResKeys.Add("AcdJob", "AcdJob");
            m_ResKeys.Add("AtWork", "AtWork");
            m_ResKeys.Add("OverUnder", "OverUnder");
            m_ResKeys.Add("Overtime", "Overtime");
        }

        public SummaryCoverageNames(Languages eLanguage) : base(eLanguage) { }

        protected override void LoadCachedResources()
        {
            // Relies on m_ResKeys already being filled by LoadHashTable and on m_ResMan being set;
            // each value is turned to text because GetString takes a resource name.
            foreach (string sKey in m_ResKeys.Keys)
            {
                m_CachedResources.Add(sKey, m_ResMan.GetString(m_ResKeys[sKey].ToString()));
            }
        }

        public string getSingleStringValueForKey(string sKeyFieldName)
        {
            // There is no fallback: the cached entry is dereferenced directly, so a name that was
            // never loaded cannot yield an empty string.
            return m_CachedResources[sKeyFieldName].ToString();
        }
    }

    /// <remarks>
	/// ComparisonOperators Class.
    /// </remarks>
    public class ComparisonOperators : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            m_ResKeys.Add(0, 4006);
            m_ResKeys.Add(1, 4007);
            m_ResKeys.Add(2, 4008);
            m_ResKeys.Add(3, 4009);
            m_ResKeys.Add(4, 4010);
            m_ResKeys.Add(5, 4011);
            m_ResKeys.Add(6, 4012);
            m_ResKeys.Add(7, 4027);
        }

        public ComparisonOperators(Languages eLanguage) : base(eLanguage) { }

        /// <summary>
        /// Keys 0 to 6 give the operator names; any other value gives an empty string, and this
        /// includes 7, even though LoadHashTable registers it.
        /// </summary>
        public string GetRDLValue(int iKey)
        {
            switch (iKey)
            {
                case 0:
                    return "GreaterThan";

                case 1:
                    return "GreaterThanOrEqual";

                case 2:
                    return "LessThan";

                case 3:
                    return "LessThanOrEqual";

                case 4:
                    return "Equal";

                case 5:
                    return "NotEqual";

                case 6:
                    return "Between";
            }

            return string.Empty;
        }
    }

    /// <remarks>
	/// CallDirection Class.
    /// </remarks>
    public class CallDirection : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            m_ResKeys.Add(0, 4018);
            m_ResKeys.Add(1, 4014);
            m_ResKeys.Add(2, 4015);
        }

        public CallDirection(Languages eLanguage) : base(eLanguage) { }

        public override bool ContainsKey(string strKey)
        {
            // An empty string is rejected before parsing, so "" returns false.
            if (strKey.Length > 0)
            {
                int iKey = -1;
                if (!int.TryParse(strKey, out iKey))
                {
                    // TryParse leaves 0 in iKey when it fails, so without this reset "abc" would
                    // be checked as key 0 and report true.
                    iKey = -1;
                }

                // Negative numbers such as "-1" are rejected here, so only keys 0 to 2 can match:
                // "2" gives true, "3" gives false.
                if (iKey >= 0)
                {
                    // The lookup uses the parsed int, because the table's keys are ints and the
                    // raw string "1" would not match them.
                    return m_ResKeys.ContainsKey(iKey);
                }
            }

            return false;
        }


    }

    /// <remarks>
	/// EventType Class.
    /// </remarks>
    public class EventType : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            m_ResKeys.Add(0, 4028);
            m_ResKeys.Add(1, 4029);
            m_ResKeys.Add(2, 4051);
            m_ResKeys.Add(3, 4031);
            m_ResKeys.Add(4, 4032);
            m_ResKeys.Add(5, 4033);
            m_ResKeys.Add(6, 4034);
            m_ResKeys.Add(7, 4035);
            m_ResKeys.Add(8, 4036);
            m_ResKeys.Add(9, 4037);
            m_ResKeys.Add(10, 4038);
            m_ResKeys.Add(11, 4039);
            m_ResKeys.Add(12, 4040);
            m_ResKeys.Add(13, 4041);
            m_ResKeys.Add(14, 4042);
            m_ResKeys.Add(15, 4043);
            m_ResKeys.Add(16, 4044);
            m_ResKeys.Add(17, 4045);
            m_ResKeys.Add(18, 4046);
            m_ResKeys.Add(19, 4047);
            m_ResKeys.Add(20, 4048);
            m_ResKeys.Add(21, 4049);
            m_ResKeys.Add(22, 4050);
            m_ResKeys.Add(23, 4056);
            m_ResKeys.Add(24, 4057);
            m_ResKeys.Add(25, 4058);
            m_ResKeys.Add(26, 4059);
            m_ResKeys.Add(27, 4060);
            m_ResKeys.Add(28, 4061);
            m_ResKeys.Add(29, 4062);
            m_ResKeys.Add(30, 4063);
            m_ResKeys.Add(31, 4064);
            m_ResKeys.Add(32, 4065);
            m_ResKeys.Add(33, 4070);
            m_ResKeys.Add(34, 4071);
        }

        public EventType(Languages eLanguage) : base(eLanguage) { }

        /// <summary>
        /// Same parsing rule as in CallDirection. The table holds keys 0 to 34, so "34" returns
        /// true, while "35", "x" and "-3" return false.
        /// </summary>
        public override bool ContainsKey(string strKey)
        {
            if (strKey.Length > 0)
            {
                int iKey = -1;
                if (!int.TryParse(strKey, out iKey))
                {
                    iKey = -1;
                }

                if (iKey >= 0)
                {
                    return m_ResKeys.ContainsKey(iKey);
                }
            }

            return false;
        }
    }

    /// <remarks>
	/// StringTranslator Class.
    /// </remarks>
    public class StringTranslator
    {
        /// <summary>
        /// Set only by LoadResFile, which the constructor calls, so it is non-null after
        /// construction.
        /// </summary>
        protected System.Resources.ResourceManager m_ResMan = null;
        /// <summary>
        /// Kept only to choose the resource set in LoadResFile; changing it later has no effect
        /// unless LoadResFile runs again.
        /// </summary>
        private Languages m_Language = Languages.English_UnitedKingdom;

        public StringTranslator(Languages language)
        {
            m_Language = language;
            LoadResFile();
        }

        /// <summary>
        /// Builds the resource base name from the language, for example Dutch gives "LookupEx.nl"
        /// and the full name "jaltaRen.Framework.ContactCenterManagement.LookupEx.nl".
        /// </summary>
        protected void LoadResFile()
        {
            string sKey = "LookupEx.";

            switch (m_Language)
            {
                // Both English variants share the "en" resource set, and so does any language
                // without its own case, via the default branch.
                case Languages.English_UnitedKingdom:
                case Languages.English_UnitedStates:
                    sKey += "en";
                    break;

                case Languages.Dutch_TheNetherlands:
                    sKey += "nl";
                    break;

                case Languages.French_Canada:
                    sKey += "fr-CA";
                    break;

                case Languages.Spanish_Spain:
                    sKey += "es-ES";
                    break;

                case Languages.German_Germany:
                    sKey += "de-DE";
                    break;

                case Languages.Italian_Italy:
                    sKey += "it-IT";
                    break;

                case Languages.French_France:
                    sKey += "fr-FR";
                    break;

                case Languages.Spanish_Chile:
                    sKey += "es-CL";
                    break;

                case Languages.Chinese_Simplified:
                    sKey += "zh-CN";
                    break;

                case Languages.Portuguese_Brazil:
                    sKey += "pt-BR";
                    break;

                case Languages.Russian_Russia:
                    sKey += "ru-RU";
                    break;

                #region Languages - Unique.
                case Languages.Welsh_UnitedKingdom:
                    sKey += "cy-GB";
                    break;
                #endregion

                default:
                    sKey += "en";
                    break;
            }

            // Resources are looked up in the executing assembly, so the named resource set must be
            // embedded in the same assembly as this class.
            m_ResMan = new System.Resources.ResourceManager(@"jaltaRen.Framework.ContactCenterManagement." + sKey, System.Reflection.Assembly.GetExecutingAssembly());
        }

        public string getStringForResource(string resName)
        {
            // The empty-string branch only applies if m_ResMan was never assigned. Otherwise
            // ResourceManager.GetString returns null for a name it does not find, not an empty
            // string.
            if (m_ResMan != null)
            {
                return m_ResMan.GetString(resName);
            }
            return string.Empty;
        }
    }

    /// <remarks>
	/// SummarySchedulePeriodInterval Class.
    /// </remarks>
    public class SummarySchedulePeriodInterval : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            // Keys start at 1, so there is no entry for 0, unlike the other integer-keyed tables
            // in this file.
            m_ResKeys.Add(1, 40);
            m_ResKeys.Add(2, 41);
            m_ResKeys.Add(3, 42);
            m_ResKeys.Add(4, 7000);
            m_ResKeys.Add(5, 7001);
            m_ResKeys.Add(6, 7002);
            m_ResKeys.Add(7, 7003);
        }

        public SummarySchedulePeriodInterval(Languages eLanguage) : base(eLanguage) { }
    }
    }
