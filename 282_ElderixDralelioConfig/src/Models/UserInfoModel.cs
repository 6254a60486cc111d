/*
 * Builds a user profile from a claims identity for external sign-in. FromIdentity checks the
 * NameIdentifier claim and returns null when it is missing or incomplete, or when a local
 * authority issued it. Otherwise it picks a builder by the claim's issuer: Facebook, Microsoft,
 * Google, or a generic builder that fills four fields. The three provider builders read the same
 * standard claims and differ only in how they fill Picture. Role, site, names for contact, system
 * flag and authentication type are left at their defaults by all of these methods.
 */
namespace Elderix.DralelioConfig.Models
{
    using Microsoft.AspNet.Identity;
    using Elderix.DralelioConfig.Services;
    using System;
    using System.Security.Claims;

    public class UserInfoModel
    {
        public string Id { get; set; }

        public string LoginProvider { get; set; }

        public string ProviderKey { get; set; }

        public string UserName { get; set; }

        public string Name { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Gender { get; set; }

        public string DateOfBirth { get; set; }

        public string Email { get; set; }

        public string Picture { get; set; }

        public bool HasRegistered { get; set; }

        public string Reporting { get; set; }

        public Guid SecurityRoleRefId { get; set; }

        public Guid SiteRefId { get; set; }

        public string Nickname { get; set; }

        public string UserAttributeId { get; set; }

        public string TelephoneNumber { get; set; }

        public string MobileNumber { get; set; }

        public bool IsSystem { get; set; }

        public AuthenticationType AuthenticationType { get; set; }

        /// <summary>
        /// Provider matching ignores case through ToLower, but LOCAL AUTHORITY must match exactly.
        /// For example, an issuer of Google goes to FromGoogleIdentity, while "local authority" in
        /// lower case falls through to the generic branch.
        /// </summary>
        public static UserInfoModel FromIdentity(ClaimsIdentity identity)
        {
            if (identity == null)
            {
                return null;
            }
            // Only the first NameIdentifier claim is used. Its Issuer picks the provider, and its
            // Value becomes ProviderKey.
            var providerKeyClaim = identity.FindFirst(ClaimTypes.NameIdentifier);
            // Both Issuer and Value must be non-empty before any builder runs; an empty issuer
            // could not be matched to a provider.
            if (providerKeyClaim == null || string.IsNullOrEmpty(providerKeyClaim.Issuer)
                || string.IsNullOrEmpty(providerKeyClaim.Value))
            {
                return null;
            }
            // This is an exact, case-sensitive comparison, and a locally issued identity yields no
            // external user info.
            if (providerKeyClaim.Issuer == "LOCAL AUTHORITY")
            {
                return null;
            }
            else if (providerKeyClaim.Issuer.ToLower() == "facebook")
            {
                return FromFacebookIdentity(identity);
            }
            else if (providerKeyClaim.Issuer.ToLower() == "microsoft")
            {
                return FromMicrosoftAccountIdentity(identity);
            }
            else if (providerKeyClaim.Issuer.ToLower() == "google")
            {
                return FromGoogleIdentity(identity);
            }
            else
            {
                // For any other issuer, only Sid, issuer, claim value and the Name claim are
                // copied. Here the Name claim fills UserName, whereas the provider builders take
                // UserName from a custom Username claim and put the Name claim into Name.
                return new UserInfoModel
                {
                    Id = identity.FindFirstValue(ClaimTypes.Sid),
                    LoginProvider = providerKeyClaim.Issuer,
                    ProviderKey = providerKeyClaim.Value,
                    UserName = identity.FindFirstValue(ClaimTypes.Name)
                };
            }
        }

        /// <summary>
        /// Requires a non-null identity holding a NameIdentifier claim, because the claim is
        /// dereferenced without a check. FindFirstValue returns null for each claim that is absent,
        /// so missing profile fields stay null.
        /// </summary>
        public static UserInfoModel FromFacebookIdentity(ClaimsIdentity identity)
        {
            var providerKeyClaim = identity.FindFirst(ClaimTypes.NameIdentifier);

            // Picture is built by inserting the provider key into a Graph picture address, so it
            // is set even when the identity carries no picture claim.
            return new UserInfoModel
            {
                Id = identity.FindFirstValue(ClaimTypes.Sid),
                LoginProvider = providerKeyClaim.Issuer,
                ProviderKey = providerKeyClaim.Value,
                UserName = identity.FindFirstValue("Username"),
                Name = identity.FindFirstValue(ClaimTypes.Name),
                Email = identity.FindFirstValue(ClaimTypes.Email),
                FirstName = identity.FindFirstValue(ClaimTypes.GivenName),
                LastName = identity.FindFirstValue(ClaimTypes.Surname),
                Gender = identity.FindFirstValue(ClaimTypes.Gender),
                DateOfBirth = identity.FindFirstValue(ClaimTypes.DateOfBirth),
                Picture = $"https://graph.facebook.com/{providerKeyClaim.Value}/picture",
            };
        }

        /// <summary>
        /// Fills the same fields as the Facebook builder under the same precondition; only the
        /// picture address built from the provider key differs.
        /// </summary>
        public static UserInfoModel FromMicrosoftAccountIdentity(ClaimsIdentity identity)
        {
            var providerKeyClaim = identity.FindFirst(ClaimTypes.NameIdentifier);

            return new UserInfoModel
            {
                Id = identity.FindFirstValue(ClaimTypes.Sid),
                LoginProvider = providerKeyClaim.Issuer,
                ProviderKey = providerKeyClaim.Value,
                UserName = identity.FindFirstValue("Username"),
                Name = identity.FindFirstValue(ClaimTypes.Name),
                Email = identity.FindFirstValue(ClaimTypes.Email),
                FirstName = identity.FindFirstValue(ClaimTypes.GivenName),
                LastName = identity.FindFirstValue(ClaimTypes.Surname),
                Gender = identity.FindFirstValue(ClaimTypes.Gender),
                DateOfBirth = identity.FindFirstValue(ClaimTypes.DateOfBirth),
                Picture = $"https://apis.live.net/v5.0/{providerKeyClaim.Value}/picture"
            };
        }

        /// <summary>
        /// Under the same precondition as the other builders. Picture comes from a custom Picture
        /// claim instead of being built from the key, so it is null when that claim is absent.
        /// </summary>
        public static UserInfoModel FromGoogleIdentity(ClaimsIdentity identity)
        {
            var providerKeyClaim = identity.FindFirst(ClaimTypes.NameIdentifier);

            return new UserInfoModel
            {
                Id = identity.FindFirstValue(ClaimTypes.Sid),
                LoginProvider = providerKeyClaim.Issuer,
                ProviderKey = providerKeyClaim.Value,
                UserName = identity.FindFirstValue("Username"),
                Name = identity.FindFirstValue(ClaimTypes.Name),
                Email = identity.FindFirstValue(ClaimTypes.Email),
                FirstName = identity.FindFirstValue(ClaimTypes.GivenName),
                LastName = identity.FindFirstValue(ClaimTypes.Surname),
                Gender = identity.FindFirstValue(ClaimTypes.Gender),
                DateOfBirth = identity.FindFirstValue(ClaimTypes.DateOfBirth),
                Picture = identity.FindFirstValue("Picture")
            };
        }
    }
}
