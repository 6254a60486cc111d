/*
 * LbN sends a list request and flattens the reply into rows. u requires criteria, calls r and g,
 * and Tp places n, criteria and N() into ListTemplate. During parsing, TC and TG track element
 * depth and join nested element names with underscores into path, ky passes each text value to
 * y.yj under that path, and the end of each element at depth 3 triggers y.To, so each such element
 * gives one row. Elements whose names end in ListResult or ListResponse count toward depth but
 * never join the path.
 */
using System;
using System.Collections.Generic;

namespace dpp150w
{
    class LbN : LLX, bX
    {
        private static string ListTemplate = "<Get{0}List xmlns=\"http://schemas.microsoft.com/dynamics/gp/2010/01\">{1}{2}</Get{0}List>";
        public string a()
        {
            cM info = new cM();
            info.Ts("<rsb:info desc='Get records in Dynamics GP.'>");
            info.Ts(T);
            info.Ts(H);
            info.Ts(Q);
            info.Ts(bfc);
            info.Ts(K);
            info.Ts("<input name='criteria' desc='A xml document that specifies which records are returned.' required='true'/>");
            info.Ts("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            info.Ts("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            info.Ts("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            info.Ts("<output name='*' desc='Output of the criteria.' />");
            info.Ts("</rsb:info>");
            string result = info.ToString();
            return result;
        }

        private string criteria;
        public LbN()
        {
        }

        public void u(sD b)
        {
            criteria = b.yG("criteria");
            if (iP.nA(criteria))
            {
                throw new iH("Criteria is null or empty.");
            }
            r(b);
            g();
        }

        protected internal override void Tp()
        {
            s = string.Format(ListTemplate, n, criteria, N());
        }

        private string path = "";
        private int depth = 0;

        /// <summary>
        /// Ignored elements change neither depth nor path, and TG skips them the same way, so depth
        /// stays balanced.
        /// </summary>
        protected internal override void TC(string name, bool ignore)
        {
            if (ignore)
            {
                return;
            }
            depth++;
            // Example: with GetXListResponse at depth 1 and GetXListResult at depth 2, a record
            // element lands at depth 3 and resets path, and its child Name at depth 4 makes path
            // Name.
            if (name.EndsWith("ListResult") || name.EndsWith("ListResponse"))
            {
                return;
            }
            if (depth == 3)
            {
                path = "";
            }
            else if (path.Equals(""))
            {
                path = name;
            }
            else
            {
                // A deeper element appends to the path: inside Address, a City element turns path
                // Address into Address_City, and its text is written under that name.
                path = path + "_" + name;
            }
        }

        protected internal override void TG(string name, bool ignore)
        {
            if (ignore)
            {
                return;
            }
            // Closing a depth-3 element ends one record, so y.To is called once per record
            // element.
            if (depth == 3)
            {
                y.To();
            }
            else if (path.Equals(name))
            {
                path = "";
            }
            else
            {
                // Removes the closed name from the path. Only the trailing "_name" part is cut,
                // so earlier parts of the path stay as they are.
                if (path.EndsWith("_" + name, StringComparison.Ordinal))
                    path = path.Substring(0, path.Length - name.Length - 1);
            }
            // depth drops for every end tag that is not ignored, including the ListResult and
            // ListResponse wrappers, matching the increment in TC.
            depth--;
        }

        protected internal override void ky(string text)
        {
            y.yj(path, text);
        }
    }
}
