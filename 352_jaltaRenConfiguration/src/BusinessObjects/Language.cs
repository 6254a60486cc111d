using System.Collections.Generic;
using jaltaRen.Configuration;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.Properties;
	/// <summary>
	/// The class that represents a language.
	/// </summary>
	public class Language
	{
		/// <summary>
		/// A Dictionary that associates a language with its string equivalent.
		/// </summary>
		public new static Dictionary<Languages, string> LanguageStrings = new Dictionary<Languages, string>
		{
			{Languages.ChineseSimplified, Resources.LanguageChineseSimplified},
			{Languages.DutchNetherlands, Resources.LanguageDutchNetherlands},
			{Languages.EnglishUK, Resources.LanguageEnglishUK},
			{Languages.EnglisUS, Resources.LanguageEnglisUS},
			{Languages.FrnchCanada, Resources.LanguageFrnchCanada},
			{Languages.FrenchFrance, Resources.LanguageFrenchFrance},
			{Languages.GermanGermany, Resources.LanguageGermanGermany},
			{Languages.ItalianItaly, Resources.LanguageItalianItaly},
			{Languages.PortugueseBrasil, Resources.LanguagePortugueseBrasil},
			{Languages.RussianRussia, Resources.LanguageRussianRussia},
			{Languages.SpanishChile, Resources.LanguageSpanishChile},
			{Languages.SpanishSpain, Resources.LanguageSpanishSpain},
			{Languages.SwedishSweden, Resources.LanguageSwedishSweden},
			{Languages.NorwegianNorway, Resources.LanguageNorwegianNorway},
			{Languages.WelshUnitedKingdom, Resources.LanguageWelshUnitedKingdom}
		};
	}
}
