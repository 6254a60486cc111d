/*
 * Keeps SIP devices on a border gateway in step with agents over the gateway's REST API, and
 * obtains OAuth 1.0 access credentials for that gateway. Authenticate runs three legs in order: a
 * request token from initiate, a verifier from the Location header of authorize, then an access
 * token and token secret from token. Each leg needs the previous leg's output, and an empty result
 * ends the chain. The device calls sign each request with the consumer key and the token pair
 * already stored on the GatewayMediaServer, and build a new RestClient per call. They find an
 * agent's device by the string "{agent ID}-{dialable}", which creation also writes as the device
 * comment. Failures are logged at Critical and raised as MbgWriteBackException, except that a
 * missing device gives an empty guid on lookup and a quiet return on delete.
 */
extern alias RestSharpNew;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharpNew::RestSharp;
using RestSharpNew::RestSharp.Authenticators;
using System;
using System.Linq;
using Csla;
using System.Net;
using Logging = jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Every member is static and no static field is shared, so the methods keep no state between
    /// calls beyond what the gateway record and the remote gateway hold.
    /// </summary>
    internal class ElderixBorderGatewayWriteBackHelper
    {
        /// <summary>
        /// Returns a default credential, with both fields null, when the gateway is null or when
        /// initiate or authorize gives nothing. A failed token leg also leaves both fields null, so
        /// callers must test OauthToken rather than wait for an exception. Only ServerDomain, the
        /// consumer key, the shared secret and the admin login are read from the gateway here; its
        /// stored token pair is not used.
        /// </summary>
        public static OauthCredential Authenticate(GatewayMediaServer gatewayMediaServer)
        {
            OauthCredential oauthCredential = new OauthCredential();

            if (gatewayMediaServer == null)
            {
                return oauthCredential;
            }

            string authenticationToken = OAuthInitiate(gatewayMediaServer);

            if (authenticationToken.IsNullOrEmpty())
            {
                return oauthCredential;
            }

            string verificationKey = OAuthAuthorize(gatewayMediaServer, authenticationToken);

            if (verificationKey.IsNullOrEmpty())
            {
                return oauthCredential;
            }

            oauthCredential = OAuthVerify(gatewayMediaServer, authenticationToken, verificationKey);

            return oauthCredential;
        }

        /// <summary>
        /// Chooses create or update by asking the gateway whether a device keyed to this agent
        /// exists: an empty guid means create. CreateSipDevice and UpdateSipDevice each reload the
        /// gateway record, and update queries the guid again, so one upsert makes two lookups
        /// against the gateway.
        /// </summary>
        public static void UpsertSipDevice(Agent agent)
        {
            GatewayMediaServer gatewayMediaServer = GatewayMediaServer.GetByID(agent.GatewayMediaServerRefId);

            if (gatewayMediaServer == null)
            {
                Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, String.Format(Resources.UnableToUpdateSipDeviceBecauseElderixBorderGatewayDoesNotExist, agent.GetDialable(), agent.GatewayMediaServerRefId));

                throw new MbgWriteBackException(String.Format(Resources.UnableToUpdateSipDeviceBecauseElderixBorderGatewayDoesNotExist, agent.GetDialable(), agent.GatewayMediaServerRefId));
            }

            if (GetSipDeviceGuid(agent, gatewayMediaServer).IsNullOrEmpty())
            {
                CreateSipDevice(agent);
                return;
            }

            UpdateSipDevice(agent);
        }

        /// <summary>
        /// Before posting, three things must line up: the gateway record, at least one ICP on the
        /// gateway, and the agent's PBX among LookUpManager.MediaServerVoiceOnly. Any gap is logged
        /// and thrown before a request is sent. The ICP whose address equals one of the PBX
        /// addresses supplies the icp value of the new device.
        /// </summary>
        private static void CreateSipDevice(Agent agent)
        {
            GatewayMediaServer gatewayMediaServer = GatewayMediaServer.GetByID(agent.GatewayMediaServerRefId);

            if (gatewayMediaServer == null)
            {
                Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, String.Format(Resources.UnableToCreateSipDeviceBecauseElderixBorderGatewayDoesNotExist, agent.GetDialable(), agent.GatewayMediaServerRefId));

                throw new MbgWriteBackException(String.Format(Resources.UnableToCreateSipDeviceBecauseElderixBorderGatewayDoesNotExist, agent.GetDialable(), agent.GatewayMediaServerRefId));
            }

            JArray mbgIcps = GetAllIcps(gatewayMediaServer);

            // GetAllIcps also returns an empty array when its request fails, so an HTTP or
            // transport error shows up here as the no-ICPs-programmed message.
            if (mbgIcps.Count == 0)
            {
                Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, String.Format(Resources.UnableToCreateSipDeviceBecauseElderixBorderGatewayDoesNotHaveAnyIcpsProgrammed, agent.GetDialable(), gatewayMediaServer.Name));

                throw new MbgWriteBackException(String.Format(Resources.UnableToCreateSipDeviceBecauseElderixBorderGatewayDoesNotHaveAnyIcpsProgrammed, agent.GetDialable(), gatewayMediaServer.Name));
            }

            string mbgIcpGuid = String.Empty;
            MediaServerBase mediaServerBase = LookUpManager.MediaServerVoiceOnly.FirstOrDefault(ms => ms.ID.Equals(agent.MediaServerRefId));

            if (mediaServerBase == null)
            {
                Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, String.Format(Resources.UnableToCreateSipDeviceBecauseTheAgentPbxCanNotBeFound, agent.GetDialable(), agent.LastName, agent.FirstName, agent.MediaServerRefId));

                throw new MbgWriteBackException(String.Format(Resources.UnableToCreateSipDeviceBecauseTheAgentPbxCanNotBeFound, agent.GetDialable(), agent.LastName, agent.FirstName, agent.MediaServerRefId));
            }

            // IPAddress may hold several addresses separated by commas. Entries are not trimmed:
            // splitting "A, B" gives "A" and " B", and the leading space makes the second entry
            // differ from an ICP address of "B".
            var agentMediaServerIPAddress = mediaServerBase.IPAddress.Split(',');

            // Scans ICPs in the order the gateway returned them. The inner break leaves the
            // address loop and the check below leaves the ICP loop, so the first ICP matching any
            // PBX address wins, and its name is used as the ICP guid. ToUpper on both sides makes
            // the comparison case-insensitive.
            foreach (var device in mbgIcps)
            {
                foreach (var address in agentMediaServerIPAddress)
                {
                    if (device["address"].ToString().ToUpper() == address.ToUpper())
                    {
                        mbgIcpGuid = device["name"].ToString();
                        break;
                    }
                }

                if (!mbgIcpGuid.IsNullOrEmpty())
                {
                    break;
                }
            }

            if (mbgIcpGuid.IsNullOrEmpty())
            {
                Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, String.Format(Resources.UnableToCreateSipDeviceBecauseACorrespondingIcpOnElderixBorderGatewayThatMatchTheAgentPbxCanNotBeFound, agent.GetDialable(), agent.LastName, agent.FirstName, agent.MediaServerRefId));

                throw new MbgWriteBackException(String.Format(Resources.UnableToCreateSipDeviceBecauseACorrespondingIcpOnElderixBorderGatewayThatMatchTheAgentPbxCanNotBeFound, agent.GetDialable(), agent.LastName, agent.FirstName, agent.MediaServerRefId));
            }

            // Device calls sign with a protected-resource OAuth 1.0 signature built from the token
            // pair stored on the gateway record, not from the result of Authenticate.
            var options = new RestClientOptions($"https://{gatewayMediaServer.ServerDomain}")
            {
                Authenticator = OAuth1Authenticator.ForProtectedResource(gatewayMediaServer.ConsumerId, gatewayMediaServer.SharedSecret, gatewayMediaServer.OauthToken, gatewayMediaServer.OauthTokenSecret)
            };

            // Stops the client from sending Expect: 100-continue, so the body goes out with the
            // headers instead of waiting for an interim response.
            options.Expect100Continue = false;

            using (var client = new RestClient(options))
            {
                var request = new RestRequest("/mslrest/mbg/v2/devices/sip/", Method.Post);

                request.AddHeader("Accept", "*/*");
                request.RequestFormat = DataFormat.Json;
                // The body gives the device a random MAC from GeneratePseudoMAC, the agent's full
                // name, TLS turned on, the decrypted softphone password as authPassword and the
                // dialable number as username. The comment field repeats the key that
                // GetSipDeviceGuid later searches by.
                request.AddJsonBody(new
                {
                    icp = mbgIcpGuid,
                    mac = GeneratePseudoMAC(),
                    name = $"{agent.FirstName} {agent.LastName}",
                    enableTLS = true,
                    authPassword = SecurityUtils.Decrypt(agent.IntegratedSoftphonePassword),
                    username = agent.GetDialable(),
                    inuseUsername = agent.IntegratedSoftphonePassword,
                    comment = $"{agent.ID.ToString()}-{agent.GetDialable()}"
                });
                // Any status outside the success range is logged and thrown together with the
                // response body text.
                RestResponse response = client.Execute(request);
                if (!response.IsSuccessStatusCode)
                {
                    Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, String.Format(Resources.UnableToCreateSipDeviceDueTo, agent.GetDialable(), response.Content));

                    throw new MbgWriteBackException(String.Format(Resources.UnableToCreateSipDeviceDueTo, agent.GetDialable(), response.Content));
                }
            }
        }

        /// <summary>
        /// Sends only authPassword and inuseUsername in the PUT body; name, ICP, MAC and comment
        /// are not included. A device that is missing by the time this runs is reported as not
        /// found rather than created.
        /// </summary>
        private static void UpdateSipDevice(Agent agent)
        {
            GatewayMediaServer gatewayMediaServer = GatewayMediaServer.GetByID(agent.GatewayMediaServerRefId);

            if (gatewayMediaServer == null)
            {
                Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, String.Format(Resources.UnableToUpdateSipDeviceBecauseElderixBorderGatewayDoesNotExist, agent.GetDialable(), agent.GatewayMediaServerRefId));

                throw new MbgWriteBackException(String.Format(Resources.UnableToUpdateSipDeviceBecauseElderixBorderGatewayDoesNotExist, agent.GetDialable(), agent.GatewayMediaServerRefId));
            }

            string sipDeviceGuid = GetSipDeviceGuid(agent, gatewayMediaServer);

            if (sipDeviceGuid.IsNullOrEmpty())
            {
                Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, String.Format(Resources.UnableToUpdateSipDeviceBecauseItCanNotBeFoundOnElderixBorderGateway, agent.GetDialable()));

                throw new MbgWriteBackException(String.Format(Resources.UnableToUpdateSipDeviceBecauseItCanNotBeFoundOnElderixBorderGateway, agent.GetDialable()));
            }

            var options = new RestClientOptions("https://" + gatewayMediaServer.ServerDomain)
            {
                Authenticator = OAuth1Authenticator.ForProtectedResource(gatewayMediaServer.ConsumerId, gatewayMediaServer.SharedSecret, gatewayMediaServer.OauthToken, gatewayMediaServer.OauthTokenSecret)
            };

            options.Expect100Continue = false;

            using (var client = new RestClient(options))
            {
                var request = new RestRequest($"/mslrest/mbg/v2/devices/sip/{sipDeviceGuid}/", Method.Put);

                request.AddHeader("Accept", "*/*");
                request.RequestFormat = DataFormat.Json;
                request.AddJsonBody(new
                {
                    authPassword = SecurityUtils.Decrypt(agent.IntegratedSoftphonePassword),
                    inuseUsername = agent.IntegratedSoftphonePassword
                });
                RestResponse response = client.Execute(request);
                if (!response.IsSuccessStatusCode)
                {
                    Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, String.Format(Resources.UnableToUpdateSipDeviceDueTo, agent.GetDialable(), response.Content));

                    throw new MbgWriteBackException(String.Format(Resources.UnableToUpdateSipDeviceDueTo, agent.GetDialable(), response.Content));
                }
            }
        }

        /// <summary>
        /// Uses the gateway passed in instead of looking one up from agent.GatewayMediaServerRefId.
        /// A device that is absent is logged at Debug and treated as already gone, so a repeated
        /// delete does not throw.
        /// </summary>
        public static void DeleteSipDevice(Agent agent, GatewayMediaServer gatewayMediaServer)
        {
            if (gatewayMediaServer == null)
            {
                Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, String.Format(Resources.UnableToDeleteSipDeviceBecauseElderixBorderGatewayDoesNotExist, agent.GetDialable(), agent.GatewayMediaServerRefId));

                throw new MbgWriteBackException(String.Format(Resources.UnableToDeleteSipDeviceBecauseElderixBorderGatewayDoesNotExist, agent.GetDialable(), agent.GatewayMediaServerRefId));
            }


            var options = new RestClientOptions("https://" + gatewayMediaServer.ServerDomain)
            {
                Authenticator = OAuth1Authenticator.ForProtectedResource(gatewayMediaServer.ConsumerId, gatewayMediaServer.SharedSecret, gatewayMediaServer.OauthToken, gatewayMediaServer.OauthTokenSecret)
            };

            string sipDeviceGuid = GetSipDeviceGuid(agent, gatewayMediaServer);

            if (sipDeviceGuid.IsNullOrEmpty())
            {
                Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, $"The SIP device ({agent.GetDialable()}) that is to be deleted doesn't exist on MBG.");
                return;
            }

            using (var client = new RestClient(options))
            {
                var request = new RestRequest($"/mslrest/mbg/v2/devices/sip/{sipDeviceGuid}/", Method.Delete);
                request.AddHeader("Accept", "*/*");
                request.RequestFormat = DataFormat.Json;
                RestResponse response = client.Execute(request);
                if (!response.IsSuccessStatusCode)
                {
                    Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, String.Format(Resources.UnableToDeleteSipDeviceDueTo, agent.GetDialable(), response.Content));

                    throw new MbgWriteBackException(String.Format(Resources.UnableToDeleteSipDeviceDueTo, agent.GetDialable(), response.Content));
                }
            }
        }

        /// <summary>
        /// Maps the gateway's answer to three outcomes. A 404 gives an empty string, meaning no
        /// device. Any other failure throws. Success gives the guid property of the JSON body,
        /// which is null if the property is absent and empty if the body is null. Callers treat
        /// null and empty alike through IsNullOrEmpty.
        /// </summary>
        private static string GetSipDeviceGuid(Agent agent, GatewayMediaServer gatewayMediaServer)
        {
            var options = new RestClientOptions("https://" + gatewayMediaServer.ServerDomain)
            {
                Authenticator = OAuth1Authenticator.ForProtectedResource(gatewayMediaServer.ConsumerId, gatewayMediaServer.SharedSecret, gatewayMediaServer.OauthToken, gatewayMediaServer.OauthTokenSecret)
            };

            using (var client = new RestClient(options))
            {
                // Agent 5 with dialable 2001 gives "5-2001", the same string CreateSipDevice
                // writes as the comment.
                string comment = $"{agent.ID.ToString()}-{agent.GetDialable()}";

                var request = new RestRequest($"/mslrest/mbg/v2/devices/sip/setside_username/{comment}/", Method.Get);
                request.AddHeader("Accept", "*/*");
                RestResponse response = client.Execute(request);

                if (!response.IsSuccessStatusCode)
                {
                    if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        return string.Empty;
                    }
                    else if (response.StatusCode.ToString() == "0")
                    {
                        throw new MbgWriteBackException(response.ErrorMessage);
                    }
                    else
                    {
                        throw new MbgWriteBackException(response.Content);
                    }
                }

                var sipDeviceGuid = "";

                if (response.Content != null)
                {
                    JObject responseJson = (JObject)JsonConvert.DeserializeObject(response.Content);
                    sipDeviceGuid = (string)responseJson["guid"];
                }

                return sipDeviceGuid;
            }
        }

        /// <summary>
        /// On success the ICP list is read from the "response" property of the JSON body. A failed
        /// call or a null body returns the empty array, so callers see zero ICPs rather than an
        /// exception.
        /// </summary>
        private static JArray GetAllIcps(GatewayMediaServer gatewayMediaServer)
        {
            JArray mbgIcps = new JArray();

            var options = new RestClientOptions("https://" + gatewayMediaServer.ServerDomain)
            {
                Authenticator = OAuth1Authenticator.ForProtectedResource(gatewayMediaServer.ConsumerId, gatewayMediaServer.SharedSecret, gatewayMediaServer.OauthToken, gatewayMediaServer.OauthTokenSecret)
            };

            using (var client = new RestClient(options))
            {
                var request = new RestRequest("/mslrest/mbg/v2/icps/all/", Method.Get);
                request.AddHeader("Accept", "*/*");
                RestResponse response = client.Execute(request);
                if (response.IsSuccessStatusCode && response.Content != null)
                    return (JArray)((dynamic)JsonConvert.DeserializeObject(response.Content)).response;
            }

            return mbgIcps;
        }

        /// <summary>
        /// Signs with the consumer key and shared secret only, because no token exists yet. Parses
        /// a form-encoded body such as "oauth_token=abc&amp;oauth_token_secret=def" by splitting on
        /// '&amp;' and '='. Only oauth_token is kept, URL-decoded, and a later duplicate overwrites
        /// an earlier one. An unsuccessful status returns an empty string, which ends Authenticate.
        /// </summary>
        private static string OAuthInitiate(GatewayMediaServer gatewayMediaServer)
        {
            var options = new RestClientOptions("https://" + gatewayMediaServer.ServerDomain)
            {
                Authenticator = OAuth1Authenticator.ForRequestToken(gatewayMediaServer.ConsumerId, gatewayMediaServer.SharedSecret)
            };

            using (var client = new RestClient(options))
            {
                string oauthToken = "";
                var request = new RestRequest("/mslrest/initiate", Method.Post);
                RestResponse response = client.Execute(request);
                if (response.IsSuccessStatusCode)
                {
                    string[] keys = response.Content.Split('&');
                    foreach (string key in keys)
                    {
                        if (key.Split('=')[0].Equals("oauth_token"))
                        {
                            oauthToken = WebUtility.UrlDecode(key.Split('=')[1]);
                        }
                    }
                }
                return oauthToken;
            }
        }

        /// <summary>
        /// Posts the admin username, the decrypted admin password and the request token as form
        /// fields, then reads oauth_verifier from the Location header of the reply. A reply with no
        /// Location header, or a header without that key, gives an empty string.
        /// </summary>
        private static string OAuthAuthorize(GatewayMediaServer gatewayMediaServer, string oauthToken)
        {
            var options = new RestClientOptions("https://" + gatewayMediaServer.ServerDomain)
            {
                Authenticator = OAuth1Authenticator.ForAccessToken(gatewayMediaServer.ConsumerId, gatewayMediaServer.SharedSecret, oauthToken, null)
            };

            options.Expect100Continue = false;
            // With redirects followed, the client would read the redirected response, and the
            // Location header carrying oauth_verifier would not be returned here.
            options.FollowRedirects = false;

            using (var client = new RestClient(options))
            {
                var request = new RestRequest("/mslrest/authorize", Method.Post);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.AddHeader("Accept", "*/*");
                request.AddParameter("username", gatewayMediaServer.AdminUsername);
                request.AddParameter("password", SecurityUtils.Decrypt(gatewayMediaServer.AdminPassword));
                request.AddParameter("tokenid", oauthToken);
                RestResponse response = client.Execute(request);
                string verificationCode = "";
                if (response.Headers != null)
                {
                    foreach (Parameter header in response.Headers)
                    {
                        if ((header.Name == "Location") && (header.Value != null))
                        {
                            // The whole header value is split on '&', so the first piece includes
                            // the URL up to its first '=' and never equals "oauth_verifier". The
                            // verifier value is taken as is, without URL decoding.
                            string[] entries = header.Value.ToString().Split('&');
                            foreach (string entry in entries)
                            {
                                // Each '&' piece must contain '='; otherwise indexing [1] below
                                // throws IndexOutOfRangeException out of Authenticate.
                                string key = entry.Split('=')[0];
                                string value = entry.Split('=')[1];
                                if (key.Equals("oauth_verifier"))
                                {
                                    verificationCode = value;
                                }
                            }
                        }
                    }
                }
                return verificationCode;
            }
        }

        /// <summary>
        /// Exchanges the request token plus the verifier, sent as a query parameter, for the access
        /// token and token secret. A failed call leaves both fields null.
        /// </summary>
        private static OauthCredential OAuthVerify(GatewayMediaServer gatewayMediaServer, string oauthToken, string oauthVerifier)
        {
            var options = new RestClientOptions("https://" + gatewayMediaServer.ServerDomain)
            {
                Authenticator = OAuth1Authenticator.ForAccessToken(gatewayMediaServer.ConsumerId, gatewayMediaServer.SharedSecret, oauthToken, null)
            };

            using (var client = new RestClient(options))
            {
                OauthCredential oauthCredential = new OauthCredential();

                RestRequest request = new RestRequest("/mslrest/token", Method.Post);
                request.AddQueryParameter("oauth_verifier", oauthVerifier);
                RestResponse response = client.Execute(request);

                if (response.IsSuccessStatusCode)
                {
                    // TrimEnd removes trailing whitespace such as a newline, which would otherwise
                    // end up in the last value before decoding.
                    string[] parameters = response.Content.TrimEnd().Split('&');
                    foreach (string parameter in parameters)
                    {
                        string key = parameter.Split('=')[0];
                        string value = parameter.Split('=')[1];
                        if (key.Equals("oauth_token"))
                        {
                            oauthCredential.OauthToken = WebUtility.UrlDecode(value);
                        }
                        else if (key.Equals("oauth_token_secret"))
                        {
                            oauthCredential.OauthTokenSecret = WebUtility.UrlDecode(value);
                        }
                    }
                }

                return oauthCredential;
            }
        }

        /// <summary>
        /// Produces six random bytes as colon-separated uppercase hex. Each byte becomes two digits
        /// plus a colon, and the final colon is trimmed, giving 17 characters; for example bytes 2
        /// and 171 begin "02:AB:".
        /// </summary>
        private static string GeneratePseudoMAC()
        {
            Random rnd = new Random();
            byte[] macByte = new byte[6];
            rnd.NextBytes(macByte);

            //Mark the address as a locally administered unicast address
            macByte[0] = (byte)2;

            return string.Concat(macByte.Select(x => string.Format("{0}:", x.ToString("X2")))).TrimEnd(':');
        }

        /// <summary>
        /// As a value type, a default instance has both fields null; Authenticate returns such an
        /// instance whenever a leg fails.
        /// </summary>
        public struct OauthCredential
        {
            public string OauthToken;
            public string OauthTokenSecret;
        }
    }
}
