/*
 * Maps a .NET culture name to a Languages value, falling back to English_UnitedStates for any name
 * it does not list.
 */
using System.Windows.Forms;
using jaltaRen.Data.DataBase;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Utils;
using jaltaRen.Framework.Common.CultureData;
using jaltaRen.Lookup;

namespace jaltaRen.Reporting
{
    internal static class TranslationUtility
    {
        /// <summary>
        /// Matching is an exact, case-sensitive string switch, so "es-CL" gives SpanishC but
        /// "es-cl", "es-MX" or a bare "fr" fall to the default. A null langCode also reaches
        /// default without throwing, because a C# string switch sends null there when no case null
        /// exists.
        /// </summary>
        public static Languages GetPFEnumForDotNetLanguageCode(string langCode)
        {
            // The fallback is set before the switch, so the default branch and any unlisted
            // culture need no assignment of their own.
            Languages language = Languages.English_UnitedStates;

            switch (langCode)
            {
                case "en-US":
                    language = Languages.English_UnitedStates;
                    break;
                case "en-GB":
                    language = Languages.EnglishUK;
                    break;
                case "it-IT":
                    language = Languages.Italian;
                    break;
                case "nl-NL":
                    language = Languages.DutchS;
                    break;
                case "fr-CA":
                    language = Languages.FrenchC;
                    break;
                case "es-ES":
                    language = Languages.Spanish;
                    break;
                case "es-CL":
                    language = Languages.SpanishC;
                    break;
                case "fr-FR":
                    language = Languages.FrenchF;
                    break;
                case "zh-CN":
                    language = Languages.SimpChinese;
                    break;
                case "pt-BR":
                    language = Languages.Portuguese;
                    break;
                case "de-DE":
                    language = Languages.German;
                    break;
                case "ru-RU":
                    language = Languages.Russian;
                    break;
                // Leaves the English_UnitedStates fallback in place for every unlisted or null
                // code.
                default:
                    break;
            }

            return language;
        }
    }
}
