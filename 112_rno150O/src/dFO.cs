using System;
using System.Security.Cryptography;

using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace rno150O {
    internal class dFO : dFd, FF {

        public void I(EQ config) {
            bbt = config;
            dVA _client = new dVA(bbt.GE());
            try {
                RenewToken(_client);
            }
            catch(Exception ex) {
                // Failures already raised as nm by RenewToken are wrapped a second time here with
                // nC.HC's text.
                throw new nm(nC.HC(ex));
            }
            finally {
                if(!_client.d()) {
                    _client.w();
                }
            }
        }
        private void RenewToken(dVA client) {
            string _contents = "";
            o(true);
            md headers = new md();

            string url = "https://appcenter.intuit.com/api/v1/connection/reconnect";

            try {
                h("Requesting data from url: " + nC.uC(url));
                // On failure, Q(client) is called instead of throwing when client.F() returns a
                // non-empty value; otherwise the error is wrapped in nm.
                _contents = E.a(client, "GET", url, headers, bbt.Mc("qbedition"), "");
            }
            catch(Exception ex) {
                if(client.F() != null && client.F().Length > 0) {
                    Q(client);
                }
                else {
                    throw new nm(nC.HC(ex));
                }
            }

            //Save new token
            long _expiresIn = 2592000 * 6;
            // expiresin is always written as 2592000 times 6 (15552000) and is not read from the
            // response.
            this.bbt.MH("expiresin", "" + _expiresIn);  //Default -- 6 months
            did _response = new did();
            try {
                // If the token or secret can't be read, the catch looks for an ErrorMessage under
                // ReconnectResponse and then under PlatformResponse, where the later one wins when
                // both exist, and falls back to the raw response text.
                _response.AA(_contents);
                _response.B("/ReconnectResponse/OAuthToken");
                this.bbt.MH("oauthaccesstoken", _response.h());
                _response.B("/ReconnectResponse/OAuthTokenSecret");
                this.bbt.MH("oauthaccesstokensecret", _response.h());
                this.bbt.GJ();
            }
            catch(Exception ex) {
                string _errorMessage = "";
                try {
                    _response.B("/ReconnectResponse/ErrorMessage/");
                    _errorMessage = _response.h();
                }
                catch(Exception e) { }
                try {
                    _response.B("/PlatformResponse/ErrorMessage/");
                    _errorMessage = _response.h();
                }
                catch(Exception e) { }

                if(nC.us(_errorMessage)) {
                    _errorMessage = _contents;
                }
                throw new nm("Invalid response or error detected when attempting to renew the Access Token: " + _errorMessage);
            }
        }

        /// <summary>
        /// The markup lists the shared dFd inputs, timeout, proxy and firewall settings, and the
        /// three values RenewToken writes.
        /// </summary>
        public string X() {
            mP _instance = new mP();
            _instance.GV("<rsb:info desc='Renews an access token. This will effectively make a request to get a new access token which will replace one that will expire soon. The Access Token used in this request will stop working on a successful response.'>");
            _instance.GV(dFd.p);
            _instance.GV(dFd.W);
            _instance.GV(dFd.B);
            _instance.GV(dFd.bbu);
            _instance.GV(dFd.c);
            _instance.GV("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            _instance.GV("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            _instance.GV("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            _instance.GV("<output name='oauthaccesstoken' desc='The new access token.'/>");
            _instance.GV("<output name='oauthaccesstokensecret' desc='The new access token secret.'/>");
            _instance.GV("<output name='expiresin' desc='When the new token expires.'/>");
            _instance.GV("</rsb:info>");
            return _instance.ToString();
        }
    }
}
