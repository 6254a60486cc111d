using System;

namespace duo150U { 
    internal class EloquaConnectionSetup	{
        public static    void Apply(dh service, oM parameters) { 
            lv languageService = (lv) service.pe("language.service");
            oM connection = languageService.pX("_connection");
            if (!tM.eV(connection.op("User")))
            { 
                parameters.oW("Username", connection.op("User"));
            }
            if (!tM.eV(connection.op("Password")))
            { 
                parameters.oW("Password", connection.op("Password"));
            }
            if (!tM.eV(connection.op("Company")))
            { 
                parameters.oW("Company", connection.op("Company"));
            }
            if (!tM.eV(connection.op("")))
            { 
                parameters.oW("__httptestfile", connection.op(""));
            }
            if (!tM.eV(connection.op("Location")))
            { 
                parameters.oW("location", connection.op("Location"));
            }
            if (!tM.eV(connection.op("PageSize")))
            { 
                parameters.oW("PageSize", connection.op("PageSize"));
            }
            if (!tM.eV(connection.op("BulkQueryTimeout")))
            { 
                parameters.oW("BulkQueryTimeout", connection.op("BulkQueryTimeout"));
            }
            if (!tM.eV(connection.op("DataRetentionDuration")))
            { 
                parameters.oW("DataRetentionDuration", connection.op("DataRetentionDuration"));
            }
            if (!tM.eV(connection.op("BulkPollingInterval")))
            { 
                parameters.oW("BulkPollingInterval", connection.op("BulkPollingInterval"));
            }
            // tM.XK gets both objects after the fixed settings are copied and before the OAuth
            // settings, so any key it sets that is also copied below can be overwritten there.
            tM.XK(parameters, connection);
            string clientId = connection.op("OAuthClientId");
            if (!tM.eV(clientId))
            { 
                parameters.oW("OAuthClientId", clientId);
            }
            string clientSecret = connection.op("OAuthClientSecret");
            if (!tM.eV(clientSecret))
            { 
                parameters.oW("OAuthClientSecret", clientSecret);
            }
            string callbackUrl = connection.op("CallbackURL");
            if (!tM.eV(callbackUrl))
            { 
                parameters.oW("CallbackURL", connection.op("CallbackURL"));
            }
            string grantType = connection.op("grantType");
            if (!tM.eV(grantType))
            { 
                parameters.oW("grantType", grantType);
            }
            // The "_OAuthAccessToken" cached by an earlier Apply takes precedence over the
            // configured "OAuthAccessToken"; the configured value is read only when tM.eV returns
            // true for the cached one.
            string accessToken = connection.op("_OAuthAccessToken");
            if (tM.eV(accessToken))
            { 
                accessToken = connection.op("OAuthAccessToken");
            }
            if (!tM.eV(accessToken))
            { 
                parameters.oW("OAuthAccessToken", accessToken);
            }
            // Same precedence as the access token: the cached refresh token first, the configured
            // one as fallback.
            string refreshToken = connection.op("_OAuthRefreshToken");
            if (tM.eV(refreshToken))
            { 
                refreshToken = connection.op("OAuthRefreshToken");
            }
            if (!tM.eV(refreshToken))
            { 
                parameters.oW("OAuthRefreshToken", refreshToken);
            }
            string sessionTimeout = connection.op("_sessiontimeout");
            // doAuthenticate comes from the caller's parameters, with true as tM.oS's second
            // argument; when it is false, neither the token request nor the Igh call below runs.
            bool doAuthenticate = tM.oS(parameters.op("doAuthenticate"), true);
            if (!tM.eV(clientId) && !tM.eV(clientSecret) && doAuthenticate) { 
                oM[] tokens = null;
                // If either token is missing from the parameters, a full token request is made
                // with the parameters as they stand, including any grantType copied above.
                if (tM.eV(parameters.op("OAuthAccessToken")) || tM.eV(parameters.op("OAuthRefreshToken")))
                { 
                    tokens = ((ds) service).pr(new IgW(), parameters);
                } else {
                    // remaining starts at -1 so that a missing or unparsable "_sessiontimeout"
                    // counts as expired: long.Parse throws, the empty catch swallows it, grantType
                    // becomes "refresh_token" and pr is called.
                    int remaining = -1;
                    tg now = tg.i();
                    try {
                        tg expires = new tg(long.Parse(sessionTimeout));
                        remaining = expires.T(now);
                    }catch (System.Exception) {
                    }
                    // A refresh also happens when expires.T(now) returned 0 or less.
                    if (remaining < 1)
                    { 
                        parameters.oW("grantType", "refresh_token");
                        tokens = ((ds) service).pr(new IgW(), parameters);
                    }
                }
                // Only the first returned row is used; its tokens and session timeout are cached
                // on the connection so the next Apply finds them in the underscore-key lookups
                // earlier in this method.
                if (tokens != null && tokens.Length > 0) { 
                    parameters.oW("oauthAccessToken", tokens[0].op("oauthAccessToken"));
                    parameters.oW("oauthRefreshToken", tokens[0].op("oauthRefreshToken"));
                    connection.oW("_OAuthAccessToken", tokens[0].op("oauthAccessToken"));
                    connection.oW("_OAuthRefreshToken", tokens[0].op("oauthRefreshToken"));
                    connection.oW("_sessiontimeout", tokens[0].op("sessiontimeout"));
                }
            }
            if (tM.eV(connection.op("_baseUrl")) && doAuthenticate)
            { 
                ((ds) service).I(new Igh(), parameters, null);
            }
            // These are copied whether or not the call above ran, so they carry whatever the
            // connection holds at this point, possibly nothing.
            parameters.oW("baseUrl", connection.op("_baseUrl"));
            parameters.oW("bulkUrl", connection.op("_bulkUrl"));
            parameters.oW("standardUrl", connection.op("_standardUrl"));
            parameters.oW("useBulkApi", connection.op("useBulkApi"));
            parameters.oW("_nextToken", connection.op("nextToken"));
            parameters.oW("_retryCount", connection.op("retryCount"));
            parameters.oW("_retryInterval", connection.op("retryInterval"));
        }
    }
}
