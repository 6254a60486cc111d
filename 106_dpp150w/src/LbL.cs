/*
 * LbL builds a delete request: u reads id, subkey, subid and deletekey, requires id, and calls r
 * and O; Tp then assembles DeleteTemplate into s, and Tn sets success to "true" and calls y.To.
 * The element that wraps the id and an optional sub-key part before it come from the inputs, each
 * passed through XmlConvert.EncodeName when used as an element name or SecurityElement.Escape when
 * used as text.
 */
using System.Security;
using System.Xml;

namespace dpp150w
{
    class LbL : LLX, bX
    {
        /// <summary>
        /// {5} names the element wrapping the id, {4} is the optional sub-key text placed before
        /// the a:Id line, {1} is the escaped id, {0} n forms the DeleteX root name, and {2} and {3}
        /// take N() and bfg.
        /// </summary>
        private static string DeleteTemplate = "<Delete{0} xmlns=\"http://schemas.microsoft.com/dynamics/gp/2010/01\">\n  <{5} xmlns:a=\"http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.GP\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n{4}    <a:Id>{1}</a:Id>\n  </{5}>\n{2}{3}</Delete{0}>";
        public string a()
        {
            cM info = new cM();
            info.Ts("<rsb:info desc='Delete a record in Dynamics GP.'>");
            info.Ts(T);
            info.Ts(H);
            info.Ts(Q);
            info.Ts(bfc);
            info.Ts(K);
            info.Ts("<input name='id' desc='The key id of the record to delete' required='true'/>");
            info.Ts("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            info.Ts("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            info.Ts("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            info.Ts("<output name='success'  desc='Whether or not the record was updated.' />");
            info.Ts("</rsb:info>");
            string result = info.ToString();
            return result;
        }

        private string id = "";
        private string subKey;
        private string subId;
        private string deleteKey;
        public LbL()
        {
        }

        public void u(sD x)
        {
            id = x.yG("id");
            subKey = x.yG("subkey");
            subId = x.yG("subid");
            deleteKey = x.yG("deletekey");
            // Only id is checked here; subkey, subid and deletekey may be empty and are handled in
            // Tp.
            if (iP.nA(id))
            {
                throw new iH("Criteria is null or empty.");
            }
            r(x);
            O();
        }

        protected internal override void Tp()
        {
            string subKeyXml = "";
            // The sub-key text is added only when neither subKey nor subId makes iP.nA true; with
            // either one missing, {4} stays empty and that part is left out.
            if (!iP.nA(subKey) && !iP.nA(subId))
            {
                // EncodeName turns characters not allowed in an XML name into escape sequences,
                // for example a space becomes _x0020_, so subKey can serve as an element name;
                // Escape replaces <, >, &, quotes and apostrophes in subId.
                subKeyXml = string.Format(x, XmlConvert.EncodeName(subKey), SecurityElement.Escape(subId));
            }
            if (iP.nA(this.deleteKey))
            {
                // Without a deletekey input the id is wrapped in a key element; the default is
                // written back to the field, so any later Tp call on this object also uses key.
                deleteKey = "key";
            }
            s = string.Format(DeleteTemplate, n, SecurityElement.Escape(id), N(), bfg, subKeyXml, XmlConvert.EncodeName(deleteKey));
        }

        protected internal override void Tn()
        {
            y.yj("success", "true");
            y.To();
        }
    }
}
