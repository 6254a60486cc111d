/*
 * Numbers each supported language and region. Codes run from 1 to 21 with gaps at 4, 6 to 8, 13,
 * 17, 19 and 20, so some ints in that range name no language.
 */
namespace jaltaRen.BAL
{
    public enum Languages
    {
        English_UnitedStates = 1,
        French_Canada = 2,
        Spanish_Spain = 3,        
        English_UnitedKingdom = 5,
        Dutch_TheNetherlands = 9,
        Portuguese_Portugal = 10,
        German_Germany = 11,
        Italian_Italy = 12,
        Spanish_Chile = 14,
        Chinese_Simplified = 15,
        Portuguese_Brazil = 16,
        Russian_Russia = 18,
        Welsh_UnitedKingdom = 21
    }
}
