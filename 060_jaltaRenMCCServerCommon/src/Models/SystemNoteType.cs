/*
 * Lists the kinds of system note. The first seven take implicit values 0 to 6, and the later
 * members carry explicit values 7 to 10.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum SystemNoteType
    {
        CaseCreatedWithStateX,
        CaseUpdatedWithStateX,
        CaseResolvedAfterXDays,
        CaseClosedAfterXDays,
        InteractionXCouldNotBeSent,
        InteractionXHasRejectedEmailAddressesABC,
        CaseStateChanged,
        /// <summary>
        /// CaseCreated is a separate member from CaseCreatedWithStateX, with value 7 rather than 0.
        /// </summary>
        CaseCreated = 7,
        CaseStateChange = 8,
        Generic = 9,
        CaseStateUpdated = 10,
    }
}
