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
			{Languages.Chinese_Simplified, Resources.LanguageChineseSimplified},
			{Languages.Dutch_TheNetherlands, Resources.LanguageDutchNetherlands},
			{Languages.English_UnitedKingdom, Resources.LanguageEnglishUK},
			{Languages.English_UnitedStates, Resources.LanguageEnglisUS},
			{Languages.French_Canada, Resources.LanguageFrnchCanada},
			{Languages.French_France, Resources.LanguageFrenchFrance},
			{Languages.German_Germany, Resources.LanguageGermanGermany},
			{Languages.Italian_Italy, Resources.LanguageItalianItaly},
			{Languages.Portuguese_Brazil, Resources.LanguagePortugueseBrasil},
			{Languages.Russian_Russia, Resources.LanguageRussianRussia},
			{Languages.Spanish_Chile, Resources.LanguageSpanishChile},
			{Languages.Spanish_Spain, Resources.LanguageSpanishSpain},
			{Languages.Swedish_Sweden, Resources.LanguageSwedishSweden},
			{Languages.Norwegian_Norway, Resources.LanguageNorwegianNorway},
			{Languages.Welsh_UnitedKingdom, Resources.LanguageWelshUnitedKingdom}
		};
	}
}
