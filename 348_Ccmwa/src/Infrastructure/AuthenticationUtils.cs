/*
 * Pulls credentials out of an HTTP Authorization header and validates them. The MVC and Web API
 * header readers both hand the raw header string to one private parser. That parser splits the
 * scheme from the value, base64-decodes the value and classifies it as Basic, Token or Cookie.
 * Authenticate then checks Basic pairs against the authentication service, compares Token values
 * with a fixed service token after RSA decryption, and falls back to the current WebSecurity user
 * for anything else.
 */
using Ccmwa.Services;
using jaltaRen.Framework.Common.Security.Cryptography;
using System;
using System.Linq;
using System.Text;
using System.Web.Http.Controllers;
using System.Web.Mvc;

namespace Ccmwa.Infrastructure
{
    public class AuthenticationUtils
    {
        private static string DecodeFrom64(string encodedData)
        {
            // FromBase64String throws FormatException on malformed input. The parser's catch turns
            // that into a false result.
            byte[] encodedDataAsBytes = Convert.FromBase64String(encodedData);
            string returnValue = Encoding.UTF8.GetString(encodedDataAsBytes);
            return returnValue;
        }

        public static bool GetAuthenticationParametersFromHeader(AuthorizationContext actionContext, out string usernameOrToken, out string password, out AuthType authType)
        {
            authType = AuthType.Basic;
            bool success = false;
            usernameOrToken = string.Empty;
            password = string.Empty;

            // A missing header returns false with Basic type and empty credentials, and nothing is
            // parsed.
            if (actionContext.HttpContext.Request.Headers.AllKeys.Contains("Authorization"))
            {
                string authenticationValueFromHeader = actionContext.HttpContext.Request.Headers["Authorization"];
                return GetAuthenticationParametersFromHeader(authenticationValueFromHeader, out usernameOrToken, out password, out authType);
            }

            return success;
        }

        public static bool GetAuthenticationParametersFromHeader(HttpActionContext actionContext, out string usernameOrToken, out string password, out AuthType authType)
        {
            authType = AuthType.Basic;
            bool success = false;
            usernameOrToken = string.Empty;
            password = string.Empty;

            System.Collections.Generic.IEnumerable<string> authValues;
            if (actionContext.Request.Headers.TryGetValues("Authorization", out authValues))
            {
                // When several Authorization values are sent, only the first is parsed.
                string authenticationValueFromHeader = authValues.FirstOrDefault();
                return GetAuthenticationParametersFromHeader(authenticationValueFromHeader, out usernameOrToken, out password, out authType);
            }

            return success;
        }

        /// <summary>
        /// usernameOrToken is passed by value, so the names assigned below are not visible to
        /// callers. Only the returned bool reports the outcome.
        /// </summary>
        public static bool Authenticate(string usernameOrToken, string password, AuthType authType, IAuthenticationService authenticationService)
        {
            bool success = false;
            if (authType == AuthType.Basic)
            {
                // traditional username/password combo
                var employee = authenticationService.ValidateUser(usernameOrToken, password, false);
                if (employee != null)
                {
                    success = true;
                    usernameOrToken = employee.Username;
                }
            }
            else if (authType == AuthType.Token)
            {
                // token based authentication
                if (RsaUtils.Decrypt(usernameOrToken) == RsaUtils.ServiceAuthenticationToken)
                {
                    success = true;
                    usernameOrToken = "ZenvafenServiceAccount";
                }
            }
            else
            {
                // This branch ignores the header contents and relies only on the ambient
                // WebSecurity login state.
                if (WebMatrix.WebData.WebSecurity.IsAuthenticated)
                {
                    success = true;
                    usernameOrToken = WebMatrix.WebData.WebSecurity.CurrentUserName;
                }
            }

            return success;
        }

        static bool GetAuthenticationParametersFromHeader(string headerVal, out string usernameOrToken, out string password, out AuthType authType)
        {
            authType = AuthType.Basic;
            bool success = false;
            usernameOrToken = string.Empty;
            password = string.Empty;

            try
            {
                // Splitting "Basic <value>" on spaces puts the scheme at index 0 and the encoded
                // part at index 1. A null header throws here and is reported as failure by the
                // catch.
                string[] arrTokenValues = headerVal.Split(new char[] { ' ' });
                // Contains is a case-sensitive substring test, so any first word containing
                // "Basic" selects this branch.
                if (arrTokenValues[0].Contains("Basic"))
                {
                    // if this is a "Basic" authorization scheme then it's going to contain a base64 encoded "username:password" value
                    authType = AuthType.Basic;
                    // The split limit of 2 keeps any later colons inside the password. A decoded
                    // value with no colon yields one element, so authArray[1] throws and the
                    // method returns false.
                    string[] authArray = AuthenticationUtils.DecodeFrom64(arrTokenValues[1]).Split(new char[] { ':' }, 2);
                    usernameOrToken = authArray[0];
                    password = authArray[1];                    
                }
                else if (arrTokenValues[0].Contains("Token"))
                {
                    // using a token based authentication
                    authType = AuthType.Token;
                    // A bare "Token" with no second part throws IndexOutOfRangeException, which
                    // the catch below turns into false.
                    usernameOrToken = AuthenticationUtils.DecodeFrom64(arrTokenValues[1]);
                }
                else
                {
                    // return the token in either case
                    authType = AuthType.Cookie;
                    // Unlike the other schemes, a header with no value part succeeds here with an
                    // empty usernameOrToken.
                    if (arrTokenValues.Length > 1)
                    {
                        usernameOrToken = AuthenticationUtils.DecodeFrom64(arrTokenValues[1]);
                    }
                }
                success = true;
            }
            catch
            {
                success = false;
            }

            return success;
        }
    }
}
