using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Types
{
	//********************************************************************* 
	// Languages
    //********************************************************************* 
    /// <summary>
    /// Supported locales
    /// </summary>
    /// <remarks>
    /// <para>
    /// The following table shows sample values contained in these elements.
    /// <list type="table">
    /// <listheader><term>Element</term><description>Value</description></listheader>
    /// <item><term>Languages</term><description>English_UnitedStates = 1, // en-US</description></item>
    /// <item><term>Languages</term><description>French_Canada = 2, // fr-CA</description></item>
    /// <item><term>Languages</term><description>Spanish_Spain = 3, // es-ES</description></item>
    /// <item><term>Languages</term><description>English_UnitedKingdom = 5, // en-GB</description></item>
    /// <item><term>Languages</term><description>Dutch_TheNetherlands = 9, // nl-NL</description></item>
    /// <item><term>Languages</term><description>Portuguese_Portugal = 10, // pt-PT</description></item>
    /// <item><term>Languages</term><description>German_Germany = 11, // de-DE</description></item>
    /// <item><term>Languages</term><description>Italian_Italy = 12, // it-IT</description></item>
    /// <item><term>Languages</term><description>French_France = 13, // fr-FR</description></item>
    /// <item><term>Languages</term><description>Spanish_Chile = 14, // es-CL</description></item>
    /// <item><term>Languages</term><description>Chinese_Simplified = 15, // zh-CN</description></item>
    /// <item><term>Languages</term><description>Portuguese_Brazil = 16 // pt-BR</description></item>
    /// </list>
    /// </para>
    /// </remarks>
    [XmlTypeAttribute (Namespace="http://www.jaltaren.com/es/2005/07/reporting/types/")]
	public enum Languages
	{
		/// <summary>
		/// English
		/// </summary>
		English_UnitedStates = 1, // en-US

        /// <summary>
		/// French Canada
		/// </summary>
		French_Canada = 2, // fr-CA

		/// <summary>
		/// Espanish
		/// </summary>
		Spanish_Spain = 3, // es-ES

        /// <summary>
		/// Englih United Ki
		/// </summary>
		English_UnitedKingdom = 5, // en-GB

		/// <summary>
		/// Dutch
		/// </summary>
		Dutch_TheNetherlands = 9, // nl-NL

        /// <summary>
		/// Portugese
		/// </summary>
		Portuguese_Portugal = 10, // pt-PT

		/// <summary>
		/// German
		/// </summary>
		German_Germany = 11, // de-DE

        /// <summary>
        /// Italian
        /// </summary>
        Italian_Italy = 12, // it-IT

      		/// <summary>
        /// French_France
        /// </summary>
        French_France = 13, // fr-FR

  		/// <summary>
        /// Spanish_Chile
        /// </summary>
        Spanish_Chile = 14, // es-CL

          		/// <summary>
        /// Chinese_Simplified
        /// </summary>
        Chinese_Simplified = 15, // zh-CN

       		/// <summary>
        /// Protuguese_Brazil
        /// </summary>
        Portuguese_Brazil = 16 // pt-BR
	}
}
