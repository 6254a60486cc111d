/*
 * Builds one batch of update requests for a range of indexed entities and hands it to a client. h
 * returns the descriptor text for the inputs and outputs. J calls w with the input, then B
 * assembles the batch from this.e, and the client from tR(d()) receives the endpoint URL and the
 * batch through AW. tb takes a list of per-entity results and emits one group of success,
 * errorcode and errormessage values per entry, with bvl.oA after each entry.
 */
using System;
using System.Xml.XPath;
using System.IO.Compression;
using System.Data.Common;
using System.Security.Cryptography.X509Certificates;

namespace alreza
{
	/// <summary>Addaption Assistant class for DynamicsCRM.</summary>
    internal class bgD : bpM, by, bps
	{
		public String h()
		{
			// The fragments passed to temp.tx, in this order, make up the descriptor that
			// temp.ToString() returns; the two bDu pieces go between the opening tag and the
			// sslcert input.
			bIa temp = new bIa();

			temp.tx("<rsb:info                         desc='Update given entities.'>");
			temp.tx(bDu.y);
			temp.tx(bDu.G);
			temp.tx("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
			temp.tx("<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>");
			temp.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			temp.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			temp.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			temp.tx("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			temp.tx("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");
			// B reads these two inputs to set the first index and the number of indexed entities
			// in the batch.
			temp.tx("<input name='entitycount'          desc='The number of entity to add' required='true' />");
			temp.tx("<input name='entitystartIndex'     desc='The start index of entity to add' required='true' />");

			temp.tx("");
			temp.tx("<output name='success'             desc='Whether or not the entity was added.' />");
			temp.tx("<output name='id'                  desc='Id of the new entity.' />");
			temp.tx("</rsb:info>");

			String info = temp.ToString();
			return info;
		}
        
		public void J(bau a)
		{
			// w runs before the try block, so anything it throws reaches the caller unwrapped
			// rather than as a CoreException.
			this.w(a);
			try 
			{
                String request = this.B();
                // The value stored under bDh.O gets the fixed service path appended: a base value
                // X becomes X/XRMServices/2011/Organization.svc.
                String orgUri = e.oE(bDh.O) + "/XRMServices/2011/Organization.svc";

                // d() builds the subscriber from this instance and tR pairs it with this.e to make
                // the client; both are virtual, so a subclass can replace either step.
                bnV com = this.tR(this.d());
                com.AW(orgUri, request);
			}
			catch(rs r) 
			{
				// rs errors are rethrown as they are, so the general handler below does not wrap
				// them a second time.
				throw r;
			}
			catch(Exception e) 
			{
                // Any other exception becomes an rs built by bgM.T with the detail CoreException
                // and the text from bIq.q(e).
                throw bgM.T("CoreException", bIq.q(e)); // Core exception returned if other Exceptions occur
			}
		}
        public void tb(Object a)
        {
            // The cast accepts only a La<bnh>; an object of any other type fails here before any
            // output is written.
            La<bnh> results = (La<bnh>)a;
            for (int i = 0; i < results.a(); i++)
            {
                bnh result = results.Am(i);

                // A passing result reports only success; a failing one also reports result.O as
                // errorcode and result.K as errormessage.
                if (result.Q)
                {
                    bvl.Pi("success", "true");
                }
                else
                {
                    bvl.Pi("success", "false");
                    bvl.Pi("errorcode", result.O);
                    bvl.Pi("errormessage", result.K);
                }

                // oA follows every result, so three results give three output groups and an empty
                // list gives none.
                bvl.oA();
            }
        }
		protected internal virtual bnV tR(bnC a) 
		{
			bnV client = bnV.U(this.e, a);
			return client;
		}
		protected internal virtual bnC d() 
		{
			bnC subscriber = bnC.q(this);
			return subscriber;
		}
        protected internal virtual String B()
        {
            // Both values go through Cr.I with 0 as the second argument; together they choose
            // which indexed attributes enter the batch.
            int count = Cr.I(this.e.oE("entitycount"), 0);
            int startIndex = Cr.I(this.e.oE("entitystartindex"), 0);
            bIa temp = new bIa();

            // Indexes run from startIndex up to but not including startIndex + count: a start of 2
            // with a count of 3 reads indexes 2, 3 and 4, and a count of 0 leaves the batch empty.
            for (int i = startIndex; i < startIndex + count; i++)
            {
                String entityset = this.e.AK(bDh.E, i);
                String entityid = this.e.AK(bDh.hj, i);
                String requestName = this.e.AK(bDh.T, i);
                // An empty entity set or id stops the whole batch at the first bad index; nothing
                // is sent, because J calls AW only after B returns.
                if (Cr.KY(entityset))
                {
                    // This text matches a key registered in bgM character for character, including
                    // the missing final period.
                    throw bgM.T("CoreException", "The EntitySet attribute is null or empty");
                }

                if (Cr.KY(entityid))
                {
                    throw bgM.T("CoreException", "The Id attribute is null or empty");
                }

                // Cr.Wo receives l and five values in this order: entity set, request name, id,
                // then the fixed words UpdateRequest and Update.
                temp.tx(Cr.Wo(l, new String[] { entityset, requestName, entityid, "UpdateRequest", "Update" }));
            }
            // The fragments for every index go to bpM.B together, so the whole range travels as
            // one request string.
            String request = bpM.B(temp.ToString());
            return request;
        }
	}
}
