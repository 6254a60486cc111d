/*
 * Supplies the OAuth pieces for the Gmail test. It loads a Google service-account key file, scopes
 * it to full Gmail access while impersonating one user, and obtains an access token. It then
 * formats that token as the base64 XOAUTH2 initial response that the IMAP and SMTP logins take. A
 * grant failure caused by an invalid token signature becomes an OAuthGcpException; any other token
 * failure is logged, and an empty string is returned.
 */
using System;
using System.Text;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Gmail.v1;
using jaltaRen.Framework.Common.Logging;
using System.IO;

namespace GmailOAuth
{
    public static class GmailHelper
    {
        public static string RequestAccessToken(string serviceAccountKeyFile, string username)
        {
            var accessToken = string.Empty;
            try
            {
                var credential = GetGoogleCredential(serviceAccountKeyFile, username);
                var x = (ITokenAccess)credential.UnderlyingCredential;
                // Result blocks until the token request finishes and wraps failures in an
                // AggregateException, which is why the check below reads InnerException.
                accessToken = x.GetAccessTokenForRequestAsync().Result;
            }
            catch (Exception ex)
            {
                if (ex.InnerException?.Message != null && ex.InnerException.Message.Contains("invalid_grant") && ex.InnerException.Message.Contains("Invalid signature for token"))
                {
                    throw new OAuthGcpException("Exception while fetching Gmail access token. Please verify GCP service account key is valid and not expired.");
                }

                Logger.Log(Level.Error, "Exception while fetching Gmail access token.");
                Logger.Log(ex);
            }
            return accessToken;
        }

        public static string PrepareInitialResponse(string email, string accessToken)
        {
            var s = $"user={email}\u0001auth=Bearer {accessToken}\u0001\u0001";
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(s));
        }

        public static GoogleCredential GetGoogleCredential(string serviceAccountCredentialJsonFilePath, string oauthUsername)
        {
            GoogleCredential credential;
            using (var stream = new FileStream(serviceAccountCredentialJsonFilePath, FileMode.Open, FileAccess.Read))
            {
                // CreateWithUser makes the service account act as oauthUsername; the stream is
                // only needed while FromStream reads it.
                credential = GoogleCredential.FromStream(stream).CreateScoped(GmailService.Scope.MailGoogleCom).CreateWithUser(oauthUsername);
            }

            return credential;
        }

    }

    public class OAuthGcpException : Exception
    {
        public string ErrorCode { get; private set; }

        public OAuthGcpException(string message)
            : this(message, (Exception)null) { }

        public OAuthGcpException(string message, string errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public OAuthGcpException(string message, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = "unspecified";
        }
    }
}
