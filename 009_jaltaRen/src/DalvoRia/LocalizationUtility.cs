using System;
using System.Collections.Generic;
using System.Web;
using jaltaRen.Lookup;
using jaltaRen.Server.Registry;
using jaltaRen.Framework.Common.Logging;

namespace DalvoRia
{
    public class LocalizationUtility 
    {
        /// <summary>
        /// Mapping of culture codes to directory suffix used for pathing down to the help location of each HTML help set.
        /// </summary>
        public static Dictionary<string, string> CultureToDir = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            {"nl-BE", "nl"},
            {"nl-NL", "nl"},
            {"fr-FR", "frfr"},
            {"es-ES", "eses"},
            {"en-US", "en"},
            {"en-GB", "en"},
            {"fr-CA", "frca"},
            {"es-CL", "escl"},
            {"zh-CN", "zhcn"},
            {"pt-BR", "ptbr"},
            {"it-IT", "itit"},
            {"de-DE", "de"},
            {"sv-SE", "svse"},
            {"nb-NO", "nbno"},
            {"cy-GB", "cygb"}
        };

        /// <summary>
        /// Gets the site's default language code from the registry, falling back to en-US.
        /// </summary>
        public static string GetSiteDefaultLanguageCodeFromRegistry()
        {
            // This preset value is kept when anything below fails.
            string result = jaltaRen.Lookup.Utility.getLanguageCodeForID(Languages.English_UnitedStates);
            try
            {
                // The registry value's text must name a Languages member, or Enum.Parse throws.
                // The result is the member's culture code, such as "en-US".
                result = jaltaRen.Lookup.Utility.getLanguageCodeForID((Languages)Enum.Parse(typeof(Languages), new V46110ZENVAFENCommon().DefaultLanguage.ToString()));
            }
            catch (Exception defaultLanguageException)
            {
                Logger.Log(Level.WARN, string.Format("LocalizationUtility: Unable to retrieve the default language code from the registry. Setting language to en-US instead. Error was: {0}", defaultLanguageException.InnerException));
            }

            return result;
        }

        /// <summary>
        /// Maps the session's language code to the matching language.
        /// </summary>
        public static Languages GetLanguageEnumForSessionLangCode()
        {
            Languages result = Languages.English_UnitedStates;
            // The match is exact and case-sensitive. Codes not listed, such as "ru-RU", fall back
            // to en_us.
            switch (GetLanguageCodeFromSession())
            {
                case "en-US":
                    result = Languages.English_UnitedStates;
                    break;
                case "en-GB":
                    result = Languages.English_UnitedKingdom;
                    break;
                case "it-IT":
                    result = Languages.Italian_Italy;
                    break;
                case "nl-NL":
                    result = Languages.Dutch_TheNetherlands;
                    break;
                case "fr-CA":
                    result = Languages.French_Canada;
                    break;
                case "es-ES":
                    result = Languages.Spanish_Spain;
                    break;
                case "es-CL":
                    result = Languages.Spanish_Chile;
                    break;
                case "fr-FR":
                    result = Languages.French_France;
                    break;
                case "zh-CN":
                    result = Languages.Chinese_Simplified;
                    break;
                case "pt-BR":
                    result = Languages.Portuguese_Brazil;
                    break;
                case "sv-SE":
                    result = Languages.Swedish_Sweden;
                    break;
                case "nb-NO":
                    result = Languages.Norwegian_Norway;
                    break;
                case "cy-GB":
                    result = Languages.Welsh_UnitedKingdom;
                    break;
                default:
                    result = Languages.English_UnitedStates;
                    break;
            }
            return result;
        }

        public static string GetLanguageCodeFromSession()
        {
            // Falls back to the registry default when the session has no language code.
            string result;
            // A session must exist. Only null triggers the registry fallback, and any other stored
            // object is turned into text with ToString.
            if (HttpContext.Current.Session["LangCode"] == null)
            {
                result = GetSiteDefaultLanguageCodeFromRegistry();
            }
            else
            {
                result = HttpContext.Current.Session["LangCode"].ToString();
            }

            return result;
        }
    }
}
