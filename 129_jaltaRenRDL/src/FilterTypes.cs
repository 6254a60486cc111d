/*
 * Filter kinds numbered upward from zero, starting with TopN at 0.
 */
namespace jaltaRen.RDL
{
    public enum FilterTypes
    {
        TopN = 0,
        CallDirection,
        CallTypes,
        CallPartyAcctCode,
        CallPartyDNIS,
        CallPartyTrunk,
        CallPartyExtension,
        CallPartyPhoneNumber,
        /// <summary>
        /// Value is 8, the last member.
        /// </summary>
        Value
    }
}
