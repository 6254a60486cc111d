/*
 * Describes a role as ModelBase Id and Name plus boolean flags: a system marker, access to several
 * applications, seeing suggestions, and editing, deleting and importing contacts.
 */
namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// An individual security role to use in user creation.
    /// </summary>
    public class SecurityRoleModel: ModelBase
    {
        public bool IsSystem { get; set; }
        public bool CanAccessCCCnIgnite { get; set; }
        public bool MaySeeSuggestions { get; set; }
        public bool CanAccessZENVAFENWeb { get; set; }
        public bool CanAccessWFS { get; set; }
        public bool CanAccessEmployeePortal { get; set; }
        public bool CanEditContacts { get; set; }
        public bool CanDeleteContacts { get; set; }
        public bool CanImportContacts { get; set; }
    }
}
