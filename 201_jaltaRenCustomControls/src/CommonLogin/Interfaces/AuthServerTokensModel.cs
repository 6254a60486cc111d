/*
 * Describes the outcome of one login attempt. The interface and its plain property-bag class hold
 * the access and refresh tokens, their UTC expiry, the server's response code or error text, the
 * username, and whether a password change is required. LoginService builds and returns these.
 */
namespace jaltaRen.CustomControls.CommonLogin.Interfaces
{
    using System;

    public interface IAuthServerTokensModel
    {
        string AuthenticationToken { get; set; }
        string RefreshToken { get; set; }
        /// <summary>
        /// Set to the current UTC time plus the server's expires_in seconds; DateTime.MinValue
        /// marks a failed password attempt.
        /// </summary>
        DateTime TokenExpiration { get; set; }
        string ResponseCode { get; set; }
        string ResponseErrorMessage { get; set; }
        bool MustChangePassword { get; set; }
        string ChangePasswordUri { get; set; }
        string Username { get; set; }
    }

    public class AuthServerTokensModel : IAuthServerTokensModel
    {
        public string AuthenticationToken {get; set;}
        public string RefreshToken { get; set; }
        public string ResponseCode { get; set; }
        public string ResponseErrorMessage { get; set; }
        public DateTime TokenExpiration { get; set; }
        public bool MustChangePassword { get; set; }
        public string ChangePasswordUri { get; set; }
        public string Username { get; set; }
    }
}
