/*
 * Lbb fetches one record by key and turns the reply into named values. u reads id, subkey, subid
 * and ResponseOnly, requires id, and calls r(v) then r(); Tp assembles GetByKeyTemplate into s.
 * While the reply is parsed, TC, TG and ky build a tree of LLZ nodes, with bfm marking the open
 * element. Tn walks the tree below the first child of the root with WriteNode, writes values
 * through y.yj, adds the Lines content when bfh is set, and calls y.To.
 */
using System;
using System.Security;
using System.Xml;

namespace dpp150w
{
    class Lbb : LLX, bX
    {
        /// <summary>
        /// {3} is the optional sub-key text placed before the a:Id line, {1} the escaped id, {0} n
        /// forms the GetXByKey root name, and {2} the result of N().
        /// </summary>
        private static string GetByKeyTemplate = "<Get{0}ByKey xmlns=\"http://schemas.microsoft.com/dynamics/gp/2010/01\">\r\n  <key xmlns:a=\"http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.GP\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n{3}    <a:Id>{1}</a:Id>\r\n  </key>\r\n{2}</Get{0}ByKey>";
        public string a()
        {
            cM info = new cM();
            info.Ts("<rsb:info desc='Get a record by key in Dynamics GP.'>");
            info.Ts(T);
            info.Ts(H);
            info.Ts(Q);
            info.Ts(bfc);
            info.Ts(K);
            info.Ts("<input name='id' desc='The key id of the record is returned.' required='true'/>");
            info.Ts("<input name='subkey' desc='The sub key name related  to id.'/>");
            info.Ts("<input name='subid' desc='The sub id.'/>");
            info.Ts("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            info.Ts("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            info.Ts("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            info.Ts("<output name='*' desc='Output of the criteria.' />");
            info.Ts("</rsb:info>");
            string result = info.ToString();
            return result;
        }

        protected internal LLZ bfm = null;
        private string id;
        private string subKey;
        private string subId;
        private LLZ current = null;
        public Lbb()
        {
        }

        public void u(sD v)
        {
            id = v.yG("id");
            subKey = v.yG("subkey");
            subId = v.yG("subid");
            bfj = iP.J(v.yG("ResponseOnly"), false);
            if (iP.nA(id))
            {
                throw new iH("Id is null or empty");
            }
            r(v);
            r();
        }

        protected internal override void Tp()
        {
            string str = "";
            // Both subKey and subId must be non-empty for the sub-key text to appear; otherwise
            // {3} is empty.
            if (!iP.nA(subKey) && !iP.nA(subId))
            {
                str = string.Format(x, XmlConvert.EncodeName(subKey), SecurityElement.Escape(subId));
            }
            s = string.Format(GetByKeyTemplate, n, SecurityElement.Escape(id), N(), str);
        }

        protected internal override void Tn()
        {
            // bfm.L(0) is the first child of the outermost element, so that outer element itself
            // and any later siblings of the first child are not written.
            LLZ root = bfm.L(0);
            int count = root.A().TG();
            for (int i = 0; i < count; i++)
            {
                // The index passed along is the count of earlier same-named siblings kept by LLZ,
                // which WriteNode turns into a name suffix.
                WriteNode("", root.L(i), root.K(i));
            }
            if (bfh)
            {
                // 9 is the length of "<a:Lines>", so start points just past the tag. A missing tag
                // leaves start at -1, which the -1 check rejects.
                int start = l.IndexOf("<a:Lines>");
                if (start != -1) start += 9;
                int end = l.IndexOf("</a:Lines>");
                // end > start also rejects an empty <a:Lines></a:Lines>, where end equals start.
                if ((start != -1) && (end != -1) && (end > start))
                {
                    y.yj(n + "LineAggregate", co.N(l, start, end));
                }
            }
            y.To();
        }

        void WriteNode(string prefix, LLZ node, int index)
        {
            // Repeated siblings are numbered from the second one: three Line children give Line,
            // Line1 and Line2.
            string str = node.a + ((index == 0) ? "" : index.ToString());
            uM columns = node.g();
            uM paths = node.K();
            for (int i = 0; i < columns.TG(); i++)
            {
                string column = (string)columns.F(i);
                string value = (string)paths.F(i);
                // Values holding a colon are replaced with co.U(value, colon + 1); values without
                // one are written unchanged.
                int colon = value.IndexOf(":");
                if (colon != -1)
                {
                    value = co.U(value, colon + 1);
                }
                y.yj(prefix + str + "_" + column, value);
            }
            int childCount = node.A().TG();
            // Only leaves write their own text, under prefix plus name; for example a Customer
            // node with a Name leaf holding Bob yields Customer_Name = Bob.
            if (childCount == 0)
            {
                y.yj(prefix + str, node.t);
            }
            for (int i = 0; i < childCount; i++)
            {
                WriteNode(prefix + str + "_", node.L(i), node.K(i));
            }
        }
        protected internal override void ky(string text)
        {
            // Text goes to current, which after an end tag is the parent, so text following a
            // child's end tag replaces the parent's t.
            current.X(text);
        }

        protected internal override void TC(string name, bool ignore)
        {
            if (ignore)
            {
                return;
            }
            // Each start tag creates a new node, copies the W.c(i) and W.h(i) pairs for i below
            // W.B() into it, links it under bfm, and makes it the open element.
            current = new LLZ(name);
            int count = W.B();
            for (int i = 0; i < count; i++)
            {
                string str = W.c(i);
                string str2 = W.h(i);
                current.W(str, str2);
            }
            if (bfm != null)
            {
                bfm.r(current);
                current.Y(bfm);
            }
            bfm = current;
        }

        protected internal override void TG(string name, bool ignore)
        {
            if (ignore)
            {
                return;
            }
            // Only nodes with a parent move bfm back up; at the root the pointers stay put, so bfm
            // still holds the root when Tn runs.
            if (current.S() != null)
            {
                bfm = current.S();
                current = bfm;
            }
        }
    }


}
