/*
 * LbD builds a create request for one record: u reads the required record input, calls r and then
 * F, and Tp fills CreateTemplate into s. Tn ends the exchange by setting success to "true" through
 * y.yj and then calling y.To.
 */
namespace dpp150w
{
    class LbD : LLX, bX
    {
        /// <summary>
        /// Placeholder {0} is n and appears in both the opening and closing element name, so with n
        /// of Customer the root element is CreateCustomer; {1} is the record input, {2} the result
        /// of N() and {3} bfg.
        /// </summary>
        private static string CreateTemplate = "<Create{0} xmlns=\"http://schemas.microsoft.com/dynamics/gp/2010/01\">{1}{2}{3}</Create{0}>";

        /// <summary>
        /// Builds the operation description from the shared parts T, H, Q, bfc and K, followed by
        /// the record, timeout, proxy and firewall inputs and the success output, added to info in
        /// that order.
        /// </summary>
        public string a()
        {
            cM info = new cM();
            info.Ts("<rsb:info desc='Create a record in Dynamics GP.'>");
            info.Ts(T);
            info.Ts(H);
            info.Ts(Q);
            info.Ts(bfc);
            info.Ts(K);
            info.Ts("<input name='record' desc='A xml document to create record into Dynamics GP, related to gpObject.' required='true'/>");
            info.Ts("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            info.Ts("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            info.Ts("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            info.Ts("<output name='success'  desc='Whether or not the record was created.' />");
            info.Ts("</rsb:info>");
            string result = info.ToString();
            return result;
        }

        private string record = "";

        public LbD()
        {
        }

        public void u(sD c)
        {
            record = c.yG("record");
            // An input for which iP.nA is true stops the call here with iH, before r and F run.
            if (iP.nA(record))
            {
                throw new iH("Criteria is null or empty.");
            }
            r(c);
            F();
        }

        protected internal override void Tp()
        {
            // The record input is placed as XML markup without escaping, unlike the id values in
            // the delete and get-by-key requests.
            s = string.Format(CreateTemplate, n, record, N(), bfg);
        }

        protected internal override void Tn()
        {
            base.y.yj("success", "true");
            base.y.To();
        }
    }
}
