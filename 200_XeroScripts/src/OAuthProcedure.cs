/*
 * Adds OAuth handling to StoredProcedure through its two virtual hooks. ApplyOptions rewrites
 * connection inputs under the lowercase keys the OAuth flow uses, upper-casing AuthMode,
 * ApprovalPrompt, ResponseType and AccessType on the way. ApplyAuthentication maps lowercase
 * result fields to their output names and passes each lowercase original, with a xero: prefix, to
 * xJ.
 */
using rsbUtils150S;

namespace Xero.Scripts
{
    internal class OAuthProcedure : StoredProcedure
    {
        //The following is used for OAuth.

        protected internal override void ApplyOptions(@is conn)
        {
            if (!Ps.lP(conn.xB("AuthMode")))
            {
                conn.xv("authmode", conn.xB("AuthMode").ToUpper());
            }

            if (!Ps.lP(conn.xB("CallbackURL")))
            {
                conn.xv("redirect_uri", conn.xB("CallbackURL"));
            }

            if (!Ps.lP(conn.xB("ApprovalPrompt")))
            {
                conn.xv("approval_prompt", conn.xB("ApprovalPrompt").ToUpper());
            }

            if (!Ps.lP(conn.xB("ResponseType")))
            {
                conn.xv("response_type", conn.xB("ResponseType").ToUpper());
            }
            
            if (!Ps.lP(conn.xB("AccessType")))
            {
                conn.xv("access_type", conn.xB("AccessType").ToUpper());
            }

            // Checks the lowercase "authmode" key that the first block passes to xv. This step
            // comes after the AccessType step, so in APP mode its OFFLINE value is passed to xv
            // later than any AccessType input.
            if (!Ps.lP(conn.xB("authmode")))
            {
               string mode = conn.xB("authmode");

               if (NY.xY(mode, "APP"))
                {
                    conn.xv("access_type", "OFFLINE");
                }
            }

            if (!Ps.lP(conn.xB("OAuthRefreshToken")))
            {
                conn.xv("refreshToken", conn.xB("OAuthRefreshToken"));
            }
        }

        protected internal override void ApplyAuthentication(@is rs)
        {
            if (!Ps.lP(rs.xB("authtoken")))
            {
                // Only xeroGetUserAuthorizationURL gets an AuthToken field. The xero:authtoken
                // call to xJ happens for every operation that returns an authtoken.
                if (NY.xY(Operation, "xeroGetUserAuthorizationURL"))
                {
                    rs.xv("AuthToken", rs.xB("authtoken"));
                }
                rs.xJ("xero:authtoken");
            }

            if (!Ps.lP(rs.xB("authkey")))
            {
                rs.xv("AuthKey", rs.xB("authkey"));
                rs.xJ("xero:authkey");
            }

            if (!Ps.lP(rs.xB("refresh_token")))
            {
                rs.xv("OAuthRefreshToken", rs.xB("refresh_token"));
                rs.xJ("xero:refresh_token");
            }

            if (!Ps.lP(rs.xB("expires_in")))
            {
                rs.xv("ExpiresIn", rs.xB("expires_in"));
                rs.xJ("xero:expires_in");
            }

            if (!Ps.lP(rs.xB("url")))
            {
                rs.xv("URL", rs.xB("url"));
                rs.xJ("xero:url");
            }
        }

    }
}
