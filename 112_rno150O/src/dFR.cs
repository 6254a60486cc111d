using System;
using System.Threading;

namespace rno150O {
    internal class dFR : dFd, FF {
        public void I(EQ config) {
            bbt = config;
            dVA _client = new dVA(bbt.GE());
            try {
                n(_client);
            }
            catch(Exception ex) {
                throw new nm(nC.HC(ex));
            }
            finally {
                _client.F();
            }
        }
        public void n(dVA client) {
            string _contents = "";
            o(true);
            md headers = new md();

            string baseUrl = "https://quickbooks.api.intuit.com";
            // The sandbox host is used only when usesandbox is set and nC.e reads it as true, with
            // false as the default.
            if(!nC.us(bbt.Mc("usesandbox"))) {
                if(nC.e(bbt.Mc("usesandbox"), false)) {
                    baseUrl = "https://sandbox-quickbooks.api.intuit.com";
                }
            }
            // The url entity (or the entity name when none is set) is lowercased for the URL path,
            // while the request body keeps the case given in the config.
            string urlEntity = nC.us(bbt.Mc("urlentity")) ? bbt.Mc("entityname") : bbt.Mc("urlentity");
            // realmid and id pass through nC.uK and nC.uO before being joined as
            // base/v3/company/realm/entity/id.
            string url = baseUrl + "/v3/company/" + nC.uK(bbt.Mc("realmid")) + "/" + urlEntity.ToLower() + "/" + nC.uO(bbt.Mc("id"));

            try {
                h("Requesting data from url: " + nC.uC(url));
                _contents = E.a(client, "GET", url, headers, bbt.Mc("qbedition"), "");
                // The raw response is logged only when verbosity is above 1.
                if(!nC.us(bbt.Mc("verbosity")) && nC.P(bbt.Mc("verbosity"), 1) > 1) {
                    u("Response", _contents);
                }
            }
            catch(Exception ex) {
                // When client.F() returns a non-empty value, Q(client) is called instead of
                // throwing; otherwise the error is wrapped in nm.
                if(client.F() != null && client.F().Length > 0) {
                    Q(client);
                }
                else {
                    throw new nm(nC.HC(ex));
                }
            }

            //Convert retrieved data to update format
            dFm _retriever = new dFm(bbt);
            // dFm collects the elements below /IntuitResponse/entityname. An empty top-level list
            // means the id matched nothing, so the update stops before posting.
            _retriever.j("/IntuitResponse", bbt.Mc("entityname"), _contents);
            if(_retriever.y().m() < 1) {
                throw new nm("Unable to locate a match for the specified " + bbt.Mc("entityname") + " Id.");
            }

            // The update is posted to the entity path without the id. The body wraps the fetched
            // values, written out by the inherited s, in the entity element with the schema
            // namespace.
            url = baseUrl + "/v3/company/" + nC.uK(bbt.Mc("realmid")) + "/" + urlEntity.ToLower();

            string body = "<" + bbt.Mc("entityname") + " xmlns=\"http://schema.intuit.com/finance/v3\">\r\n" + s(_retriever) + "</" + bbt.Mc("entityname") + ">\r\n";

            // The content type is set to application/xml on both the client and E before the POST
            // body is sent.
            client.t("application/xml");
            E.s("application/xml");
            try {
                h("REQUEST: " + nC.uC(url) + "\r\nREQUEST Post Data:\r\n" + body + "\r\n");
                _contents = E.a(client, "POST", url, headers, bbt.Mc("qbedition"), body);
                h("RESPONSE: \r\n" + _contents + "\r\n");
            }
            catch(Exception ex) {
                // Unlike the fetch, a failed POST always goes to Q(client), with no check of
                // client.F().
                Q(client);
            }

            // pushonaggregate and linekey are passed on before d, so the response can be split
            // into one row per line item.
            dFL _deserializer = new dFL(bbt);
            if(!nC.us(bbt.Mc("pushonaggregate"))) {
                _deserializer.m(bbt.Mc("pushonaggregate"));
            }
            if(!nC.us(bbt.Mc("linekey"))) {
                _deserializer.P(bbt.Mc("linekey"));
            }
            _deserializer.d("/IntuitResponse", bbt.Mc("entityname"), _contents);
        }

        public string X() {
            mP _instance = new mP();
            _instance.GV("<rsb:info desc='Update an existing object in QuickBooks via Intuit Partner Platform.'>");
            _instance.GV(dFd.p);
            _instance.GV(dFd.W);
            _instance.GV(dFd.B);
            _instance.GV(dFd.c);
            // The descriptor lists urlentity, entityname, the numbered property inputs and
            // pushonaggregate alongside the connection settings, with output * since the result
            // fields depend on the entity.
            _instance.GV("<input  name=urlentity         desc='An alternative entity to use in the url if the entityname does not match the entity used in the url. For example, you use Terms in the url but the response entity is SalesTerms.'");
            _instance.GV("<input  name=entityname        desc='The name of the object in QuickBooks. Casing does matter.' required=true");
            _instance.GV("<input  name=property#         desc='The name of the property to be added.' />");
            _instance.GV("<input  name=propertyvalue#    desc='The value of the property to be added.' />");
            _instance.GV("<input  name=propertytype#     desc='The type of the property to update.' values='string,date,datetime,double,integer,boolean,aggregate,guid,attr,reference' default='string'/>");
            _instance.GV("<input  name=pushonaggregate        desc='The name of an aggregate element to push on. Useful for making pushes at the pushing LineItem level.'/>");
            _instance.GV("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            _instance.GV("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            _instance.GV("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            _instance.GV("<output name='*' desc='*'/>");
            _instance.GV("</rsb:info>");
            return _instance.ToString();
        }

        protected internal override int Gl() {
            return 0;
        }
    }
}
