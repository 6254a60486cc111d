/*
 * Logs in to a Dynamics CRM server by sending a WS-Trust Issue request and storing the encrypted
 * token it returns, with its expiry, on the task. Oz drives the flow. RequestClaim reads and
 * checks the task attributes, works out the URN scope and picks a federation or username path.
 * RequestSecurityToken builds the security fragment, fills the envelope template, posts it and
 * pulls out the EncryptedData element. When the reply cannot be read, ParseFault turns a SOAP
 * fault in it into a DY. Failures are raised through IMv.H, which uses the shared message table
 * defined beside this class.
 */
using rms220i.a;
using rms220i.b;
using System;
using System.Data.CData.SSDLQ;
using System.Data.CData.SSDLW;
using System.Data.CData.SSDLY;
using System.Linq;

namespace rms220i
{
    /// <summary>
    /// Implements ItA and RY. The login entry point is Oz, and LoginResult carries the values it
    /// writes back to the task.
    /// </summary>
    internal class IMK : ItA, RY
    {
        /// <summary>
        /// Returns an empty string on every call and reads no state.
        /// </summary>
        public string Fl()
        {
            return "";
        }

        /// <summary>
        /// The expiry is written under IHN.lh and the token under IHN.AP, both before task.te()
        /// runs. If RequestClaim throws, neither value is written and te is never called.
        /// </summary>
        public void Oz(MxH task)
        {
            try
            {
                IMK.LoginResult claim = this.RequestClaim(task);
                task.hr(IHN.lh, claim.Expires);
                task.hr(IHN.AP, claim.Token);
                task.te();
            }
            catch (Exception ex)
            {
                // An AH is passed on unchanged. Any other exception, including those raised during
                // validation, is wrapped in the generic login message below.
                bool flag = ex is AH;
                checked
                {
                    if (flag)
                    {
                        AH ex2 = (AH)ex;
                        throw ex2;
                    }
                    // AC.Fr(ex) fills the {0} of "Failed to login CRM Server: {0}". That key has a
                    // translation entry in IMv, so the wrapper follows the same lookup as the
                    // other messages.
                    throw IMv.H("CoreException", "Failed to login CRM Server: {0}", new object[]
                    {
                        AC.Fr(ex)
                    });
                }
            }
        }

        /// <summary>
        /// Checks that the URL, user and password are present, then works out the URN address and
        /// RALRANOR endpoint. It fails with a specific message for each of these values that is missing.
        /// </summary>
        private IMK.LoginResult RequestClaim(MxH task)
        {
            // The URL is read first and checked before the user and password. When several values
            // are missing, only the first check that fails is reported.
            string text = task.th(IHN.Q);
            bool flag = AC.OJ(text);
            checked
            {
                IMK.LoginResult result;
                if (flag)
                {
                    throw IMv.H("CoreException", "The URL attribute is null or empty.", new object[0]);
                }
                string username = task.th(IHN.g);
                flag = AC.OJ(username);
                if (flag)
                {
                    throw IMv.H("CoreException", "The user attribute is null or empty", new object[0]);
                }
                string password = task.th(IHN.R);
                flag = AC.OJ(password);
                if (flag)
                {
                    throw IMv.H("CoreException", "The password attribute is null or empty", new object[0]);
                }
                // An explicit value under IHN.cij takes priority. The URN is derived from the URL
                // only when AC.OJ flags that attribute. Derivation throws if the URL matches no
                // known host.
                string text2 = "";
                flag = AC.OJ(task.th(IHN.cij));
                if (flag)
                {
                    text2 = IMK.GetUrnAddress(text);
                }
                else
                {
                    text2 = task.th(IHN.cij);
                }
                // The endpoint read here decides between the two RequestSecurityToken calls below.
                // If it or the URN is flagged by AC.OJ, the method throws before anything is sent.
                string text3 = task.th(IHN.b);
                flag = (AC.OJ(text3) || AC.OJ(text2));
                if (flag)
                {
                    throw IMv.H("CoreExcecption", "The urnAddress or ralranorEndpoint could not be obtained.", new object[0]);
                }
                // mwY is the same object that RequestSecurityToken receives as rr. It reads IHN.c,
                // IHN.AN and IHN.As from it for both HTTP calls.
                MwY mwY = task.tr();
                AC.hu(task.tt(), mwY, false);
                // When the configured endpoint equals the fixed RALRANOR address, no federation URL is
                // passed and the plain username token is used. Any other endpoint is treated as a
                // federation URL, while the final request still goes to the fixed RALRANOR address.
                if (text3.Equals("https://login.microsoftonline.com/RST2.srf"))
                {
                    // A null spnegoUrl makes RequestSecurityToken embed a plain username token
                    // instead of running the federation exchange.
                    result = this.RequestSecurityToken(AC.OA(username), AC.OA(password), "https://login.microsoftonline.com/RST2.srf", null, text2, mwY);
                }
                else
                {
                    // Here the configured endpoint becomes spnegoUrl and receives the federation
                    // request. The Issue request is still posted to the fixed address.
                    result = this.RequestSecurityToken(AC.OA(username), AC.OA(password), "https://login.microsoftonline.com/RST2.srf", text3, text2, mwY);
                }
                return result;
            }
        }

        /// <summary>
        /// Plain holder for the login outcome. Expires is the same timestamp string placed in the
        /// request's Expires element, and Token is the content taken from the EncryptedData node.
        /// </summary>
        internal sealed class LoginResult
        {
            public string Expires;

            public string Token;
        }

        /// <summary>
        /// The security fragment is built one of two ways. It is either the username template
        /// filled with username and password, or the result of a federation round trip. In that
        /// round trip, Ite.D builds a request for the "urn:federation:MicrosoftOnline" scope, IDe.h
        /// posts it to spnegoUrl, and Ite.Q turns the reply into the fragment. Both Ite calls use
        /// the value read from IHN.c.
        /// </summary>
        private IMK.LoginResult RequestSecurityToken(string username, string password, string ralranorUrl, string spnegoUrl, string urnAddress, MwY rr)
        {
            string text = "";
            checked
            {
                bool flag = AC.OJ(spnegoUrl);
                if (flag)
                {
                    text = string.Format(IMK.UsernameTokenTemplate, username, password);
                }
                else
                {
                    Ite ite = new Ite();
                    string text2 = rr.tq(IHN.c);
                    string federationRequest = ite.D(username, password, "urn:federation:MicrosoftOnline", spnegoUrl, text2);
                    string text3 = IDe.h(rr, spnegoUrl, federationRequest, "application/soap+xml", null, rr.tq(IHN.AN), AC.R(rr.tq(IHN.As), 0), null);
                    text = ite.Q(text3, text2);
                }
                // IDR.R() supplies the created and expires timestamps. The template adds a "Z"
                // after each, so the strings are written without a zone suffix. array[1] is reused
                // below as LoginResult.Expires.
                string[] array = IDR.R();
                string arg = IMK.RequestSecurityTokenTemplate;
                object[] formatArgs = new object[6];
                formatArgs[0] = array[0];
                formatArgs[1] = array[1];
                formatArgs[2] = text;
                // A new GUID on every call becomes the MessageID, written after the "urn:uuid:"
                // prefix in the template.
                formatArgs[3] = Guid.NewGuid().ToString();
                formatArgs[4] = urnAddress;
                formatArgs[5] = ralranorUrl;
                // Fills the template slots: 0 created, 1 expires, 2 security fragment, 3 message
                // id, 4 URN scope, 5 RALRANOR address used as the To header.
                string text5 = string.Format(arg, formatArgs);
                string text6 = "";
                // The Issue envelope goes to ralranorUrl with the same IHN.AN and IHN.As settings
                // as the federation call, plus the extra M argument.
                string text7 = IDe.h(rr, ralranorUrl, text5, "application/soap+xml", null, rr.tq(IHN.AN), AC.R(rr.tq(IHN.As), 0), M);
                IMK.LoginResult result;
                try
                {
                    DFC dfc = new DFC();
                    dfc.GQ(text7);
                    // A reply without the EncryptedData node is rejected. The DY thrown here is
                    // caught by the handler below, which checks for a SOAP fault first and only
                    // then wraps the error.
                    flag = !dfc.GV("/Envelope/Body/RequestSecurityTokenResponse/RequestedSecurityToken/EncryptedData");
                    if (flag)
                    {
                        throw new DY("CoreException", "Failed to login CRM Server: unexpected response. This can be caused by invalid connection settings.");
                    }
                    // The node must be selected with Y before dfc.S() is called, because S reads
                    // from the current selection.
                    dfc.Y("/Envelope/Body/RequestSecurityTokenResponse/RequestedSecurityToken/EncryptedData");
                    text6 = dfc.S();
                }
                catch (Exception ex)
                {
                    // A reply that AC.OJ flags skips ParseFault. Otherwise a Fault in the reply
                    // replaces the original error. When ParseFault returns null, MqD.w(ex) becomes
                    // the message text, with no format arguments.
                    flag = AC.OJ(text7);
                    if (!flag)
                    {
                        DY ex2 = IMK.ParseFault(text7);
                        flag = (ex2 != null);
                        if (flag)
                        {
                            throw ex2;
                        }
                    }
                    throw IMv.H("CoreException", MqD.w(ex), new object[0]);
                }
                IMK.LoginResult loginResult = new IMK.LoginResult();
                loginResult.Expires = array[1];
                loginResult.Token = text6;
                result = loginResult;
                return result;
            }
        }

        /// <summary>
        /// The URL is lowercased, so the host match ignores case. Example: a URL containing
        /// "CRM4.Dynamics.com" becomes "crm4.dynamics.com", misses the first three checks, and
        /// returns "urn:crmemea:dynamics.com".
        /// </summary>
        private static string GetUrnAddress(string url)
        {
            bool flag = url.ToLower().Contains("crm.dynamics.com");
            string result;
            checked
            {
                if (flag)
                {
                    result = "urn:crmna:dynamics.com";
                }
                else
                {
                    flag = url.ToLower().Contains("crm2.dynamics.com");
                    if (flag)
                    {
                        result = "urn:crmsam:dynamics.com";
                    }
                    else
                    {
                        flag = url.ToLower().Contains("crm3.dynamics.com");
                        if (flag)
                        {
                            result = "urn:crmcan:dynamics.com";
                        }
                        else
                        {
                            flag = url.ToLower().Contains("crm4.dynamics.com");
                            if (flag)
                            {
                                result = "urn:crmemea:dynamics.com";
                            }
                            else
                            {
                                flag = url.ToLower().Contains("crm5.dynamics.com");
                                if (flag)
                                {
                                    result = "urn:crmapac:dynamics.com";
                                }
                                else
                                {
                                    flag = url.ToLower().Contains("crm6.dynamics.com");
                                    if (flag)
                                    {
                                        result = "urn:crmoce:dynamics.com";
                                    }
                                    else
                                    {
                                        flag = url.ToLower().Contains("crm7.dynamics.com");
                                        if (flag)
                                        {
                                            result = "urn:crmjpn:dynamics.com";
                                        }
                                        else
                                        {
                                            flag = url.ToLower().Contains("crm8.dynamics.com");
                                            if (flag)
                                            {
                                                result = "urn:crmind:dynamics.com";
                                            }
                                            else
                                            {
                                                flag = url.ToLower().Contains("crm9.dynamics.com");
                                                if (flag)
                                                {
                                                    result = "urn:crmgcc:dynamics.com";
                                                }
                                                else
                                                {
                                                    // "crm10" and "crm11" hosts do not contain any
                                                    // earlier search string such as "crm.dynamics.com"
                                                    // or "crm2.dynamics.com". They therefore reach their
                                                    // own checks instead of being caught by a shorter
                                                    // one.
                                                    flag = url.ToLower().Contains("crm10.dynamics.com");
                                                    if (flag)
                                                    {
                                                        result = "urn:crmtip:dynamics.com";
                                                    }
                                                    else
                                                    {
                                                        flag = url.ToLower().Contains("crm11.dynamics.com");
                                                        if (flag)
                                                        {
                                                            result = "urn:crmgbr:dynamics.com";
                                                        }
                                                        else
                                                        {
                                                            flag = url.ToLower().Contains("crm12.dynamics.com");
                                                            if (flag)
                                                            {
                                                                result = "urn:crmfra:dynamics.com";
                                                            }
                                                            else
                                                            {
                                                                // This final check uses a different domain and is
                                                                // the only branch that throws. Any URL matching none
                                                                // of the hosts gets the URN error.
                                                                flag = url.ToLower().Contains("crm.dynamics.cn");
                                                                if (!flag)
                                                                {
                                                                    throw IMv.H("CoreException", "The URN address could not be obtained from the Dynamics CRM URL.", new object[0]);
                                                                }
                                                                result = "urn:crmchnazure:dynamicschn.cn";
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns null when the reply has no /Envelope/Body/Fault, so the caller falls back to its
        /// generic message. The fault text is built in order: the Reason text, or the Subcode value
        /// only when the Reason is flagged; then the internal error detail. Each piece has a
        /// default. Example: Reason "Authentication Failure" with no detail gives "[Authentication
        /// Failure] " followed by the whole reply.
        /// </summary>
        private static DY ParseFault(string response)
        {
            bool flag = false;
            DY result = null;
            DFC dfc = new DFC();
            dfc.Gd("ResolveXPathOnSet=true");
            dfc.GQ(response);
            checked
            {
                flag = dfc.GV("/Envelope/Body/Fault");
                if (flag)
                {
                    string text = null;
                    string text2 = null;
                    flag = dfc.GV("/Envelope/Body/Fault/Reason/Text");
                    if (flag)
                    {
                        dfc.Y("/Envelope/Body/Fault/Reason/Text");
                        text = dfc.H();
                    }
                    // The Subcode is read only when AC.OJ flags the Reason text, so a Reason
                    // always wins over the Subcode.
                    flag = (AC.OJ(text) && dfc.GV("/Envelope/Body/Fault/Code/Subcode/Value"));
                    if (flag)
                    {
                        dfc.Y("/Envelope/Body/Fault/Code/Subcode/Value");
                        text = dfc.H();
                    }
                    flag = dfc.GV("/Envelope/Body/Fault/Detail/error/internalerror/text");
                    if (flag)
                    {
                        dfc.Y("/Envelope/Body/Fault/Detail/error/internalerror/text");
                        text2 = dfc.H();
                    }
                    flag = AC.OJ(text);
                    if (flag)
                    {
                        text = "CoreException";
                    }
                    flag = AC.OJ(text2);
                    if (flag)
                    {
                        // With no internal error text, the full raw reply becomes the detail part
                        // of the message.
                        text2 = response;
                    }
                    result = IMv.H("CoreException", AC.kL("[{0}] {1}", new string[]
                    {
                        text,
                        text2
                    }), new object[0]);
                }
                return result;
            }
        }

        /// <summary>
        /// Uses o: and u: prefixes without declaring them. It relies on being placed inside the
        /// envelope's o:Security element, where both prefixes are in scope. {0} and {1} are
        /// inserted without XML escaping.
        /// </summary>
        private static string UsernameTokenTemplate = "\n<o:UsernameToken u:Id=\"uuid-14bed392-2320-44ae-859d-fa4ec83df57a-1\">\n    <o:Username>{0}</o:Username>\n    <o:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">{1}</o:Password>\n</o:UsernameToken>";

        /// <summary>
        /// Takes six slots: 0 and 1 are the timestamps, 2 is the security fragment, 3 is the
        /// message GUID, 4 is the URN scope and 5 is the To address. The o: namespace is declared
        /// on Security itself, which is why the fragment in slot 2 can use it.
        /// </summary>
        private static string RequestSecurityTokenTemplate = "\n<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"\n    xmlns:a=\"http://www.w3.org/2005/08/addressing\"\n    xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">\n    <soap:Header>\n        <a:Action soap:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue\n        </a:Action>\n        <a:MessageID>urn:uuid:{3}\n        </a:MessageID>\n        <a:ReplyTo>\n            <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>\n        </a:ReplyTo>\n        <a:To soap:mustUnderstand=\"1\">{5}\n        </a:To>\n        <o:Security soap:mustUnderstand=\"1\"\n            xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">\n            <u:Timestamp u:Id=\"_0\">\n                <u:Created>{0}Z</u:Created>\n                <u:Expires>{1}Z</u:Expires>\n            </u:Timestamp>{2}\n        </o:Security>\n    </soap:Header>\n    <soap:Body>\n        <t:RequestSecurityToken xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">\n            <wsp:AppliesTo xmlns:wsp=\"http://schemas.xmlsoap.org/ws/2004/09/policy\">\n                <a:EndpointReference>\n                    <a:Address>{4}</a:Address>\n                </a:EndpointReference>\n            </wsp:AppliesTo>\n            <t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue\n            </t:RequestType>\n        </t:RequestSecurityToken>\n    </soap:Body>\n</soap:Envelope>";
    }
}
