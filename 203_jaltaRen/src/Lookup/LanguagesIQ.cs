/*
 * Culture-tagged language enum converted through LocalizedEnumConverter.
 */
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Lookup
{
    [TypeConverter(typeof(LocalizedEnumConverter<LanguagesIQ>))]
    public enum LanguagesIQ
    {
        [StringValue("en-US")] English_UnitedStates = 1,
        [StringValue("fr-CA")] French_Canada = 2,
        [StringValue("es-ES")] Spanish_Spain = 3,
        [StringValue("en-GB")] English_UnitedKingdom = 5,
        [StringValue("nl")] Dutch_TheNetherlands = 9,
        [StringValue("pt-PT")] Portuguese_Portugal = 10,
        /// <summary>
        /// From here the numbers part from Languages: 11 is Italian_Italy here but German_Germany
        /// there, and 12 is French_France here but Italian_Italy there, so casting ints between the
        /// two enums changes the language.
        /// </summary>
        [StringValue("it-IT")] Italian_Italy = 11,
        [StringValue("fr-FR")] French_France = 12,
        [StringValue("es-CL")] Spanish_Chile = 13,
        [StringValue("zh-CN")] Chinese_Simplified = 14,
        [StringValue("pt-BR")] Portuguese_Brazil = 15

    }

}
