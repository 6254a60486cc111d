/*
 * Declares the token calls beneath the auth service, working with the library Token type rather
 * than ProxyToken. Guest, user and client grants take the client id and secret on every call, and
 * GetClaims returns the Claims for a given token.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using CloudLinkProxy.Models;
using JalreNo;
using JalreNo.Authentication.Generated.Model;
using Exception = System.Exception;
namespace CloudLinkProxy.Services.CloudlinkServices.Auth
{
    public interface ICloudlinkAuthWrapper
    {
        Task<Token> GetGuestToken(string clientId, string clientSecret, string accountId, string userId, string name);
        Task<Token> GetUserToken(string clientId, string clientSecret, string cloudlinkId);
        Task<Token> GetClientToken(string clientId, string clientSecret);
        Task<Token> GetToken(string dralelioAppId, string code);
        Task<Token> RefreshToken(Token aToken);
        Task<Claims> GetClaims(Token aToken);
        Task<Token> SetToken(Token aToken);
        Task ClearToken();
    }
}
