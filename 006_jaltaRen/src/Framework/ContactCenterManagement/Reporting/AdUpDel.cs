/*
 * Change kinds numbered 0, 1 and 2; Added is the default.
 */
namespace jaltaRen.Framework.ContactCenterManagement.Reporting {
    public enum AdUpDel {
        Added,

        Updated,

        Deleted
    }
}
