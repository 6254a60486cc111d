namespace CloudLinkProxy.Models
{
    /// <summary>
    /// The product's own claim types that ModelExtensions.ToUserViewModel reads from a signed-in
    /// identity (the same claims the RenvoVik site reads).
    /// </summary>
    public static class ApplicationClaimTypes
    {
        public const string UserId = "http://schemas.elderix.com/ws/2014/10/identity/claims/userid";
        public const string Reporting = "http://schemas.elderix.com/ws/2014/10/identity/claims/reporting";
        public const string UserName = "http://schemas.elderix.com/ws/2014/10/identity/claims/username";
        public const string SecurityRoleId = "http://schemas.elderix.com/ws/2014/10/identity/claims/securityroleid";
        public const string SiteId = "http://schemas.elderix.com/ws/2014/10/identity/claims/siteid";
        public const string Nickname = "http://schemas.elderix.com/ws/2014/10/identity/claims/nickname";
        public const string UserAttributeId = "UserAttributeId";
    }
}
