/*
 * Thin async adapter over the shared JalreNo authentication client in
 * JalreNo.Config.Authentication. The four token methods other than GetGuestToken differ only in
 * grant type and in which fields they fill, and all four go through CreateToken. CreateToken
 * builds one CreateTokenRequest and returns the response body. GetClaims, SetToken and ClearToken
 * forward straight to WhoAmI, SetToken and Logout on the same client.
 */
using System;
using System.Threading.Tasks;
using JalreNo;
using JalreNo.Authentication;
using JalreNo.Authentication.Generated.Model;

namespace CloudLinkProxy.Services.CloudlinkServices.Auth
{
    public class CloudlinkAuthWrapper : ICloudlinkAuthWrapper
    {
        /// <summary>
        /// Guest tokens use a separate CreateGuestToken request keyed by account, with the user id
        /// sent as principalId and the response body returned as the token.
        /// </summary>
        public async Task<Token> GetGuestToken(string clientId, string clientSecret, string accountId, string userId, string name)
        {
            var response = await JalreNo.Config.Authentication.CreateGuestToken(new AuthenticationService.CreateGuestTokenRequest
            {
                accountId = accountId, principalId = userId, name = name
            });
            return response.Body;
        }

        /// <summary>
        /// Uses the same client_credentials grant as GetClientToken, but sends the cloudlink id as
        /// the request's userId.
        /// </summary>
        public async Task<Token> GetUserToken(string clientId, string clientSecret, string cloudlinkId)
        {
            var token = await CreateToken("client_credentials", clientId, clientSecret, null, null, null, cloudlinkId, null, null, null);
            return token;
        }

        public async Task<Token> GetClientToken(string clientId, string clientSecret)
        {
            var token = await CreateToken("client_credentials", clientId, clientSecret, null, null, null, null, null, null, null);
            return token;
        }

        /// <summary>
        /// Authorization-code exchange: the app id is sent as clientId and no secret is sent.
        /// </summary>
        public async Task<Token> GetToken(string dralelioAppId, string code)
        {
            var token = await CreateToken("authorization_code", dralelioAppId, null, null, null, null, null, null, null, code);
            return token;
        }

        /// <summary>
        /// Only the refresh token taken from the given token is sent, with no client id or secret.
        /// </summary>
        public async Task<Token> RefreshToken(Token aToken)
        {
            var token = await CreateToken("refresh_token", null, null, null, null, null, null, null, aToken.RefreshToken, null);
            return token;
        }

        public async Task<Claims> GetClaims(Token aToken)
        {
            var claims = await JalreNo.Config.Authentication.WhoAmI(aToken);
            return claims;
        }

        public async Task<Token> SetToken(Token aToken)
        {
            var token = await JalreNo.Config.Authentication.SetToken(aToken);
            return token;
        }

        public async Task ClearToken()
        {
            await JalreNo.Config.Authentication.Logout();
        }

        /// <summary>
        /// Every field the caller does not use is passed as null, and callers fill fields by
        /// position, so argument order must match this signature.
        /// </summary>
        private static async Task<Token> CreateToken(string aGrantType, string aClientId, string aClientSecret,
            string aEmail, string aName,string aUsername, string userId, string aPassword, string aToken, string aCode)
        {
            var response = await JalreNo.Config.Authentication.CreateToken(new AuthenticationService.CreateTokenRequest
            {
                clientId = aClientId, clientSecret = aClientSecret, grantType = aGrantType, userId = userId, username = aUsername,
                email = aEmail, name = aName, password = aPassword, token = aToken, code = aCode
            });
            return response.Body;
        }
    }
}
