/*
 * Language identifiers with explicit, non-contiguous numbers, most tagged with a culture name
 * through the StringValue attribute.
 */
using jaltaRen.Framework.Common;

namespace jaltaRen.Lookup
{
    public enum Languages
    {
        /// <summary>
        /// Each member's value is its explicit number, not its position: None is declared further
        /// down yet is still 0 and so the enum's default value, and the numbers 4, 6 to 8 and 17
        /// have no member.
        /// </summary>
        [StringValue("en-US")] English_UnitedStates = 1,
        [StringValue("fr-CA")] French_Canada = 2,
        [StringValue("es-ES")] Spanish_Spain = 3,
        [StringValue("en-GB")] English_UnitedKingdom = 5,
        [StringValue("nl")] Dutch_TheNetherlands = 9,
        [StringValue("de-DE")] German_Germany = 11,
        [StringValue("it-IT")] Italian_Italy = 12,
        [StringValue("fr-FR")] French_France = 13,
        [StringValue("es-CL")] Spanish_Chile = 14,
        [StringValue("zh-CN")] Chinese_Simplified = 15,
        [StringValue("pt-BR")] Portuguese_Brazil = 16,
        [StringValue("ru-RU")] Russian_Russia = 18,
        [StringValue("sv-SE")] Swedish_Sweden = 19,
        [StringValue("nb-NO")] Norwegian_Norway = 20,
        [StringValue("cy-GB")] Welsh_UnitedKingdom = 21,
        [StringValue("en-CA")] English_Canada = 22,
        // no language set
        None = 0,
        // the speech providers' languages: European Portuguese (the value the other Languages enums give it), Australian and Irish English
        [StringValue("pt-PT")] Portuguese_Portugal = 10,
        [StringValue("en-AU")] English_AU = 23,
        [StringValue("en-IE")] Irish = 24,
        [StringValue("cs-CZ")] cs_CZ = 25,
        [StringValue("af-ZA")] Afrikaans = 26,
        // another version's names, with the cultures that 087's ExcelReportBuilder maps them to
        [StringValue("en-US")] EnglishUS = 27,
        [StringValue("nl")] Dutch = 28,
        [StringValue("fr-CA")] French = 29,
        [StringValue("es-ES")] Spanish = 30,
        [StringValue("de-DE")] German = 31,
        [StringValue("it-IT")] Italian = 32,
        [StringValue("es-CL")] SpanishChile = 33,
        [StringValue("fr-FR")] FrenchFrance = 34,
        [StringValue("zh-CN")] ChineseSimplified = 35,
        [StringValue("pt-BR")] PortugueseBrazil = 36,
        /// <summary>
        /// The only member besides None without a StringValue, so it has no culture name attached.
        /// </summary>
        AmericanEnglish = 37,
    }
}
