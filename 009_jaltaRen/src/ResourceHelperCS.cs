/*
 * Lists, as constants, the culture names of the sixteen supported languages in the language-region
 * form that .NET CultureInfo accepts; the class has no methods or state.
 */
using System.Web;
using System.Resources;

/// <summary>
/// Culture names of the supported languages
/// </summary>

public static class ResourceHelperCS
{
    public const string SpanishSpain = "es-ES";
    public const string EnglishUnitedStates = "en-US";
    public const string EnglishUnitedKingdom = "en-GB";
    public const string FrenchFrance = "fr-FR";
    public const string DutchBelgium = "nl-BE";
    public const string DutchNetherlands = "nl-NL";
    public const string FrenchCanada = "fr-CA";
    public const string GermanGermany = "de-DE";
    public const string SpanishChile = "es-CL";
    public const string ChineseSimplified = "zh-CN";
    public const string PortugueseBrazil = "pt-BR";
    public const string ItalianItaly = "it-IT";
    public const string RussianRussia = "ru-RU";
    public const string SwedishSweden = "sv-SE";
    /// <summary>
    /// nb is the tag for Norwegian Bokmål.
    /// </summary>
    public const string NorwegianNorway = "nb-NO";
    public const string WelshUnitedKingdom = "cy-GB";
}
