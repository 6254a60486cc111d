/*
 * Numbered implicitly from 0 to 4, so Available is the default value.
 */
namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects {
    public enum AvailableReason {
        Available,
        ClearWorkTimer,
        ClearBusy,
        ClearDoNotDisturb,
        Login,
    }
}
