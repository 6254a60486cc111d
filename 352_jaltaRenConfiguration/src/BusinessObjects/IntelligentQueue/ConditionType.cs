/*
 * Intelligent-queue condition kinds, bound to a LocalizedEnumConverter and numbered explicitly
 * from -1 to 27 with no gaps.
 */
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    [TypeConverter(typeof(LocalizedEnumConverter<ConditionType>))]
    public enum ConditionType
    {
        /// <summary>
        /// default(ConditionType) is Ani (0), not Unknown, so a field that was never assigned reads
        /// as Ani.
        /// </summary>
        Unknown = -1,
        Ani = 0,
        Dnis = 1,
        Menu = 2,
        CollectedDigit = 3,
        DBQuery = 4,
        Redirect = 5,
        HuntGroup = 6,
        Queue = 7,
        Schedule = 8,
        Transfer = 9,
        Rule = 10,
        ModeOfOperation = 11,
        VariableCompare = 12,
        Ask = 13,
        From = 14,
        To = 15,
        MakeCall = 16,
        Conference = 17,
        Record = 18,
        SetDeviceModeOfOperation = 19,
        SetSystemModeOfOperation = 20,
        Execute = 21,
        OfferToAgent = 22,
        OfferToPreferredAgent = 23,
        OfferToAgentGroup = 24,
        ConnectToCaller = 25,
        SaveCallbackRequest = 26,
        GetCallbackRequest = 27,
    }
}
