/*
 * Deletes one entity. r returns a descriptor with elementName and id as required inputs plus its
 * own timeout, proxy, firewall and logfile inputs. W checks both inputs and calls Y with "delete"
 * and the target from this.s. The oY override then writes the success and id outputs.
 */
using EvdeFen.Eloqua.System;

namespace duo150U
{
    class IIv : IIt, Ug
    {
        public string r()
        {
            Fe ww = new Fe();
            ww.oY("<rsb:info               desc='Deletes a given entity.'>");
            ww.oY(IIP.P);
            ww.oY("<input name='elementName'       desc='The element type.' required='true' />");
            ww.oY("<input name='id'                desc='Id of the entity that is being deleted.' required='true' />");
            ww.oY("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            // These proxy and firewall inputs are written here in full rather than through IIP.P,
            // so a change there does not reach this descriptor.
            ww.oY("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            ww.oY("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            ww.oY("<input name='logfile'           desc='The connector will log the exchange/transferred data to this file.'/>");
            ww.oY("<output name='success'  desc='Whether or not the entity was deleted.' />");
            ww.oY("<output name='id'       desc='Id of the deleted entity.' />");
            ww.oY("</rsb:info>");
            return ww.ToString();
        }

        public void W(dh maps)
        {
            string id = maps.pv("id");
            // id is checked before elementName, so when both are missing only the id error is
            // raised.
            if (tM.eV(id))
            {
                throw IIz.J("DeleteRow", "To delete, you must specify a positive number for the row count.");
            }
            string name = maps.pv("elementName");
            if (tM.eV(name))
            {
                throw IIz.J("DeleteRow", "You must specify an element name.");
            }
            try
            {
                Y(maps, "delete", this.s(name, "delete", maps), null);
            }
            catch (System.Exception u)
            {
                // Any failure of Y is rethrown as th with the text of u.H() appended, not through
                // IIz.J.
                throw new th("Unable to delete the entry. " + u.H());
            }
        }

        /// <summary>
        /// The response text s is not read. Reaching this override sets success to "true" and
        /// echoes the id input as the id output.
        /// </summary>
        protected internal override void oY(dh maps, string s)
        {
            maps.ph("success", "true");
            maps.ph("id", maps.pv("id"));
        }
    }
}
