/*
 * Turns an external login's claims into a user record. FromIdentity reads the NameIdentifier
 * claim, rejects missing or locally issued ones, and picks a Facebook, Microsoft or Google mapper
 * by issuer, falling back to a basic record. The mappers read standard claim types and differ
 * mainly in how Picture is set. None of these factories set Reporting, SiteRefId,
 * SecurityRoleRefId or AuthenticationType, so those keep their default values.
 */
using AuthenticationType = Elderix.DralelioConfig.Services.AuthenticationType;
using Elderix.RenvoVik.Services;
using Microsoft.AspNet.Identity;
using System;
using System.Security.Claims;

namespace Elderix.RenvoVik.Models
{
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

    public static UserInfoModel FromIdentity(ClaimsIdentity identity)
    {
      // A null identity returns null rather than throwing.
      if (identity == null)
      {
        return null;
      }

      Claim nameIdentifierClaim = identity.FindFirst(ClaimTypes.NameIdentifier);

      // A missing NameIdentifier, or one with an empty issuer or value, also yields null, so
      // callers must treat null as meaning there is no usable external login.
      if (nameIdentifierClaim == null || string.IsNullOrEmpty(nameIdentifierClaim.Issuer) || string.IsNullOrEmpty(nameIdentifierClaim.Value))
      {
        return null;
      }

      // LOCAL AUTHORITY is the default issuer of ClaimsIdentity, so claims the application issued
      // itself are not treated as external logins; this test is case-sensitive, unlike the ones
      // below.
      if (nameIdentifierClaim.Issuer == "LOCAL AUTHORITY")
      {
        return null;
      }

      // Issuer names are lower-cased before comparison, so Facebook and FACEBOOK both match.
      if (nameIdentifierClaim.Issuer.ToLower() == "facebook")
      {
        return FromFacebookIdentity(identity);
      }

      if (nameIdentifierClaim.Issuer.ToLower() == "microsoft")
      {
        return FromMicrosoftAccountIdentity(identity);
      }

      if (nameIdentifierClaim.Issuer.ToLower() == "google")
      {
        return FromGoogleIdentity(identity);
      }

      // return a basic, unknown identity type
      return new UserInfoModel
      {
        Id = identity.FindFirstValue(ClaimTypes.Sid),
        LoginProvider = nameIdentifierClaim.Issuer,
        ProviderKey = nameIdentifierClaim.Value,
        UserName = identity.FindFirstValue(ClaimTypes.Name)
      };
    }

    /// <summary>
    /// Assumes a NameIdentifier claim exists; called directly without one, it throws
    /// NullReferenceException. FindFirstValue returns null for absent claims, so missing fields
    /// stay null.
    /// </summary>
    public static UserInfoModel FromFacebookIdentity(ClaimsIdentity identity)
    {
      Claim nameIdentifierClaim = identity.FindFirst(ClaimTypes.NameIdentifier);

      // Picture is built by inserting the provider key into the Graph API picture path, so key
      // 12345 gives a path ending in 12345/picture.
      return new UserInfoModel
      {
        Id = identity.FindFirstValue(ClaimTypes.Sid),
        LoginProvider = nameIdentifierClaim.Issuer,
        ProviderKey = nameIdentifierClaim.Value,
        UserName = identity.FindFirstValue("Username"),
        Name = identity.FindFirstValue(ClaimTypes.Name),
        Email = identity.FindFirstValue(ClaimTypes.Email),
        FirstName = identity.FindFirstValue(ClaimTypes.GivenName),
        LastName = identity.FindFirstValue(ClaimTypes.Surname),
        Gender = identity.FindFirstValue(ClaimTypes.Gender),
        DateOfBirth = identity.FindFirstValue(ClaimTypes.DateOfBirth),
        Picture = $"https://graph.facebook.com/{nameIdentifierClaim.Value}/picture"
      };
    }

    public static UserInfoModel FromMicrosoftAccountIdentity(ClaimsIdentity identity)
    {
      Claim nameIdentifierClaim = identity.FindFirst(ClaimTypes.NameIdentifier);

      // Same mapping as for Facebook except Picture, which puts the provider key into the Live API
      // picture path.
      return new UserInfoModel
      {
        Id = identity.FindFirstValue(ClaimTypes.Sid),
        LoginProvider = nameIdentifierClaim.Issuer,
        ProviderKey = nameIdentifierClaim.Value,
        UserName = identity.FindFirstValue("Username"),
        Name = identity.FindFirstValue(ClaimTypes.Name),
        Email = identity.FindFirstValue(ClaimTypes.Email),
        FirstName = identity.FindFirstValue(ClaimTypes.GivenName),
        LastName = identity.FindFirstValue(ClaimTypes.Surname),
        Gender = identity.FindFirstValue(ClaimTypes.Gender),
        DateOfBirth = identity.FindFirstValue(ClaimTypes.DateOfBirth),
        Picture = $"https://apis.live.net/v5.0/{nameIdentifierClaim.Value}/picture"
      };
    }

    public static UserInfoModel FromGoogleIdentity(ClaimsIdentity identity)
    {
      Claim nameIdentifierClaim = identity.FindFirst(ClaimTypes.NameIdentifier);

      // Google differs only in taking Picture from a claim named Picture instead of building it
      // from the key.
      return new UserInfoModel
      {
        Id = identity.FindFirstValue(ClaimTypes.Sid),
        LoginProvider = nameIdentifierClaim.Issuer,
        ProviderKey = nameIdentifierClaim.Value,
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
