/*
 * Signs Twitter API calls with OAuth and sends them through an IPWorks HTTPS component. The
 * constructor reads the RSBContext inputs once and sets the inherited OAuth state for one of three
 * setups: a bearer token, a username and password sent as x_auth form data, or a stored token,
 * secret and verifier. Request encodes the parameters into the URL or the form body, gets the
 * Authorization header from OAuthBase and fires the call. While the call runs, the certificate
 * handler can compare the server certificate with a file named in the inputs, reading them through
 * the field that Request sets first.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using nsoftware.IPWorksSSL;
using MelmeTro.oputils.oauth;
using melmetro.oputils;
using System.Text;
using melmetro;
using CertStore;

namespace MelmeTro.TwitterOps {
    public class TwitterOAuthContext : OAuthContext, IEHTTPSEvents {
        /// <summary>
        /// Assigned by each Request call before any HTTPS traffic and read by
        /// FireSSLServerAuthentication; it is null until the first Request.
        /// </summary>
        internal RSBContext context;

        /// <summary>
        /// The bearer-token setup runs only when authmode ends up true and Hc returns false for the
        /// token input, and it returns early. Every other case sets the OAuth 1.0a endpoints,
        /// client id, secret and callback, then picks credentials by the authmode input.
        /// </summary>
        internal TwitterOAuthContext(RSBContext ctx) {
            //Check to see if we want to authenticate using app only authentication
            bool authmode = false;
            // RsbUtils.HE is consulted only when Hc returns false for the flag input; otherwise
            // authmode stays false.
            if (!RsbUtils.Hc(ctx.GetInput("use_app_only_authentication")))
            {
                authmode = RsbUtils.HE(ctx.GetInput("use_app_only_authentication"), false);
            }
            // The flag alone is not enough: without a token the code falls through to the OAuth
            // 1.0a setup below.
            if (!RsbUtils.Hc(ctx.GetInput("token")) && authmode)
            {
                //App Only Authentication (Bearer Token)
                SetVersion("2.0");
                SetAccessTokenURL("https://api.twitter.com/oauth2/token");
                SetToken(RsbUtils.HP(ctx.GetInput("token")));
                return;
            }
            else {

                SetClientId(ctx.GetInput("oauth_client_id"));
                SetClientSecret(ctx.GetInput("oauth_client_secret"));
                SetAccessTokenURL("https://api.twitter.com/oauth/access_token");
                SetAuthorizeURL("https://api.twitter.com/oauth/authorize");
                SetRequestTokenURL("https://api.twitter.com/oauth/request_token");
                SetCallbackURL(ctx.GetInput("callbackurl"));

                //Check to see if we want to authenticate using the client based model
                string authmode2 = RsbUtils.HN(ctx.GetInput("authmode"), "Web").ToUpper();
                // The value was uppercased, so "app", "App" and "APP" all skip user credentials
                // here; any other value loads them.
                if (!authmode2.Equals("APP")) {
                    var user = ctx.GetInput("user");
                    var password = ctx.GetInput("password");
                    // When Hc returns false for both user and password, they are sent as encoded
                    // x_auth form fields. Otherwise the token, secret_key and verifier inputs are
                    // set instead.
                    if (!RsbUtils.Hc(user) && !RsbUtils.Hc(password)) {
                        string postdata = "x_auth_mode=client_auth&x_auth_username=";
                        postdata += Core.Encode(user);
                        postdata += "&x_auth_password=";
                        postdata += Core.Encode(password);
                        SetPostData(postdata);
                    } else {
                        SetToken(ctx.GetInput("token"));
                        SetTokenSecret(ctx.GetInput("secret_key"));
                        SetVerifier(ctx.GetInput("verifier"));
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to the full overload with an empty QueryParams.
        /// </summary>
        public string Request(EHTTPS https, string method, string url, RSBContext ctx) {
            return Request(https, method, url, new QueryParams(),ctx);
        }

        /// <summary>
        /// Returns the UTF-8 response text only when "200" appears in the status line; other
        /// statuses or a decoding error return an empty string. The operation classes ignore this
        /// value and read _https.SSLEncodedIdentity themselves.
        /// </summary>
        public string Request(EHTTPS https, string method, string url, QueryParams parameters, RSBContext ctx) {
            // Registering this object routes the component's events, including
            // FireSSLServerAuthentication, to the handlers below. context is stored next so that
            // handler can read the inputs.
            https.RegisterClass(this);
            context = ctx;

            //Encode parameters
            string parameter_string = "";
            // Each pair is written as key=value followed by "&", so the J call ends one before
            // buffer.Gz(). For example, count=200 and cursor=-1 give "count=200&cursor=-1". Only
            // values go through Core.Encode; keys are written unchanged.
            if ((parameters != null)&&(parameters.Gz() > 0)) {
                TextBuilder buffer = new TextBuilder();
                IDictionaryEnumerator enumerator = parameters.GetEnumerator();
                while (enumerator.MoveNext()) {
                    DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
                    buffer.GB(entry.Key + "=");
                    buffer.GB(Core.Encode(entry.Value.ToString()));
                    buffer.GB("&");
                }
                parameter_string = TextHelper.J(buffer, 0, buffer.Gz()-1);
            }

            //Append the parameters to the url
            method = method.ToUpper();
            string responseString = "";
            if (method.Equals("GET")) {
                url += (parameter_string.Length > 0) ? "?" + parameter_string : "";
            } else if (method.Equals("POST")) {
                // The body is set both on the component, which sends it, and on this context,
                // which is passed to GetAuthorizationString.
                https.PostData = parameter_string;
                https.ContentType = "application/x-www-form-urlencoded";
                SetPostData(parameter_string);
                SetContentType("application/x-www-form-urlencoded");
            }

            https.CookieHandling = 2;
            // The URL already holds the query string at this point, so GetAuthorizationString
            // receives the full GET URL.
            https.OtherHeaders = "Authorization=\"" + OAuthBase.GetAuthorizationString(this, method, url) + "\"";
            if (method.Equals("GET")) {
                LogInfo(ctx, "Retreiving data from url:  " + url, ctx.GetInput("logfile"));
                https.Get(url);
            } else if (method.Equals("POST")) {
                LogInfo(ctx, "Posting to url: " + url, ctx.GetInput("logfile"));
                LogInfo(ctx, "Post Data", parameter_string, ctx.GetInput("logfile"));
                https.Post(url);
            }

            if (https.StatusLine.IndexOf("200") >= 0) {
                try {
                    byte[] responseByteArray = https.SSLEncodedIdentity;
                    responseString = System.Text.Encoding.UTF8.GetString(responseByteArray);
                } catch (Exception e) {
                    Console.Write(e.StackTrace);
                }
            }
            LogInfo(ctx, "Response:", responseString, ctx.GetInput("logfile"));
            return responseString;
        }

        /// <summary>
        /// Writes the heading through the three-argument overload, then extradata on its own line.
        /// Nothing is written when Hc returns true for logfile.
        /// </summary>
        public void LogInfo(RSBContext ctx, string logstring, string extradata, string logfile) {
            if (!RsbUtils.Hc(logfile)) {
                LogInfo(ctx, logstring, logfile);
                if (!RsbUtils.Hc(extradata)) {
                    RsbUtils.k(ctx, extradata + "\r\n", logfile);
                }
            }
        }

        /// <summary>
        /// Writes one tab-separated line holding the timestamp, verbosity and message, with a line
        /// break before it. Verbosity is "2" when Hc returns true for that input.
        /// </summary>
        public void LogInfo(RSBContext ctx, string logstring, string logfile) {
            if (!RsbUtils.Hc(logfile)) {
                String verbosity = ctx.GetInput("verbosity");
                if (RsbUtils.Hc(verbosity))
                    verbosity = "2";
                String dt = RsbUtils.HM(RsbUtils.HG(), RsbUtils.cor);
                RsbUtils.k(ctx, "\r\n" + dt + "\t" + verbosity + "\t" + logstring + "\r\n", logfile);
            }
        }

        #region IEHTTPSEvents Members

        public void FireConnected(int StatusCode, string Description) {
        }

        public void FireConnectionStatus(string ConnectionEvent, int StatusCode, string Description) {
        }

        public void FireDisconnected(int StatusCode, string Description) {
        }

        public void FireEndTransfer(int Direction) {
        }

        public void FireError(int ErrorCode, string Description) {
        }

        public void FireHeader(string Field, string Value) {
        }

        public void FireRedirect(string Location, bool[] Accept) {
        }

        /// <summary>
        /// An sslcert of "TRUSTED" in any case, or "*", is cleared, so accept[0] stays as it
        /// arrived. Any other name is read as a certificate file: accept[0] is forced false and set
        /// true only when the two fingerprints match. An exception raised after that leaves it
        /// false. Rejections and exceptions are logged, and an error while logging is swallowed.
        /// </summary>
        public void FireSSLServerAuthentication(byte[] CertEncoded, string subject, string issuer, string CertStatus, bool[] accept) {
            try {
                string certname = context.GetInput("sslcert");
                if (!RsbUtils.Hc(certname) && (certname.ToUpper().Equals("TRUSTED") || certname.Equals("*")))
                    certname = "";
                if (!RsbUtils.Hc(certname))
                {
                    accept[0] = false;

                    var sslcert = new ECertMgr();
                    sslcert.importFromBytes(CertEncoded);
                    string fingerprint = sslcert.CertFingerprint;

                    var filecert = new ECertMgr();
                    filecert.importFromFile(RsbUtils.Hq(certname));
                    string fingerprintFromFile = filecert.CertFingerprint;

                    if (fingerprint.Equals(fingerprintFromFile))
                    {
                        accept[0] = true;
                    }
                }
                if (!accept[0]) {
                    LogInfo(context, "SSL Certificate was not accepted. Certificate Subject: " + subject + "\r\n", context.GetInput("logfile"));
                }
            } catch (Exception ex) {
                try {
                    LogInfo(context, "Error", RsbUtils.HO(ex), context.GetInput("logfile"));
                } catch (Exception) {
                }
            }
        }

        public void FireSSLStatus(string Message) {
        }

        public void FireSetCookie(string Name, string Value, string Expires, string Domain, string Path, bool Secure) {
        }

        public void FireStartTransfer(int Direction) {
        }

        public void FireStatus(string HTTPVersion, int StatusCode, string Description) {
        }

        public void FireTransfer(int Direction, long BytesTransferred, int PercentDone, byte[] Text) {
        }
        #endregion
    }
}
