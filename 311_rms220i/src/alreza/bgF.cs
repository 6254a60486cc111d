/*
 * Builds one batch of delete requests for a range of indexed entities and hands it to a client. h
 * returns the descriptor text for the inputs and outputs. J calls w, then T builds the batch from
 * the input object a, X and tL supply the client, and AW receives the endpoint URL and the batch.
 * Each entity adds one copy of requestTemplate, a DeleteRequest whose logical name and id come
 * from that entity's indexed attributes. tb turns the returned result list into one output group
 * per entry.
 */
using System;
using System.Xml.XPath;
using System.IO.Compression;
using System.Data.Common;
using System.Security.Cryptography.X509Certificates;

namespace alreza
{
	/// <summary>Addaption Assistant class for DynamicsCRM.</summary>
	internal class bgF : bpM, by, bps
	{        
		public String h()
		{
			// The bDu pieces are added in G, y order here, the reverse of bgD; entityset# and
			// entityid# name the indexed attributes T reads at each position.
			bIa temp = new bIa();

			temp.tx("<rsb:info                         desc='Update given entities.'>");
			temp.tx(bDu.G);
			temp.tx(bDu.y);
			temp.tx("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
			temp.tx("<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>");
			temp.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			temp.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			temp.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			temp.tx("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			temp.tx("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");
			temp.tx("<input name='entityset#'          desc='The entity set to update, the attribute value must match to requestname,' required='true' />");            
			temp.tx("<input name='entityid#'         desc='The entity id to update, the attribute value must match to requestname,' required='true' />");
            temp.tx("<input name='entitycount'        desc='The number of entity id to delete' required='true' />");
			temp.tx("<input name='entitystartIndex'   desc='The start index of entity to delete' required='true' />");
			temp.tx("");
			temp.tx("<output name='success'             desc='Whether or not the entity was updated.' />");
            temp.tx("<output name='id'                  desc='Id of the entity.' />");
			temp.tx("</rsb:info>");

			String info = temp.ToString();
			return info;
		}

		public void J(bau a)
		{
			// w is called outside the try block, so its exceptions reach the caller unwrapped.
			this.w(a);
			try 
			{
                // Unlike bgD, the batch contents, the index range and the endpoint base are read
                // from a rather than from this.e; only tL uses this.e.
                String request = this.T(a);
                bnC subscriber = this.X();
                bnV com = this.tL(subscriber);

                // The value stored under bDh.O gets the fixed service path appended: a base value
                // X becomes X/XRMServices/2011/Organization.svc.
                String orgUri = a.ov(bDh.O) + "/XRMServices/2011/Organization.svc";
                com.AW(orgUri, request);
			}
			catch(rs r) 
			{
				// rs errors are rethrown unchanged, so the general handler does not wrap them
				// again.
				throw r;
			}
			catch(Exception e) 
			{
				// Other exceptions become a new rs built directly, not through bgM.T, with
				// CoreException and the text from bIq.q(e).
				throw new rs("CoreException", bIq.q(e)); // Core exception returned if other uncaught exceptions occur
			}
		}
		protected internal virtual bnV tL(bnC a) 
		{
			bnV client = bnV.U(this.e, a);
			return client;
		}
        protected internal virtual String T(bau a)
		{
            // Cr.I gets 0 as its second argument for both values; the loop covers indexes
            // startIndex through startIndex + count - 1, so a start of 1 with a count of 2 reads
            // indexes 1 and 2.
            int count = Cr.I(a.ov("entitycount"), 0);
            int startIndex = Cr.I(a.ov("entitystartindex"), 0);
            bIa temp = new bIa();

            for (int i = startIndex; i < startIndex + count; i++)
            {
                // Nothing here checks for empty values: whatever a.Pm returns for bDh.E and bDh.G
                // at index i is passed on.
                String attr = a.Pm(bDh.E, i);
                String attr2 = a.Pm(bDh.G, i);
                // attr and attr2 are passed to Cr.Wo in the positions of the template's {0}
                // (LogicalName) and {1} (Id) placeholders.
                temp.tx(Cr.Wo(requestTemplate, new String[] { attr, attr2 }));
            }

            // The fragments for every index go to bpM.B together, producing one request string for
            // the whole range.
            String request = bpM.B(temp.ToString());
            return request;
		}

		protected internal virtual bnC X()
		{
			// J creates this subscriber before the client because tL takes it as its argument.
			bnC subscriber = bnC.q(this);
			return subscriber;
		}

        public void tb(Object a)
		{
            // The cast accepts only a La<bnh>; each entry then yields success, plus errorcode and
            // errormessage when result.Q is false, and oA follows every entry.
            La<bnh> results = (La<bnh>)a;
            for(int i = 0; i < results.a(); i ++)
            {
            bnh result = results.Am(i);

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

            bvl.oA();
            }
		}

        /// <value>The soap request template.</value>
        static String requestTemplate = "\n" +
"  <c:OrganizationRequest i:type=\"a:DeleteRequest\">\n" +
"    <a:Parameters>\n" +
"      <a:KeyValuePairOfstringanyType>\n" +
"        <b:key>Target</b:key>\n" +
"        <b:value i:type=\"a:EntityReference\">\n" +
"          <a:Id>{1}</a:Id>\n" +
"          <a:LogicalName>{0}</a:LogicalName>\n" +
"          <a:RelatedEntities xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n" +
"        </b:value>\n" +
"      </a:KeyValuePairOfstringanyType>\n" +
"    </a:Parameters>\n" +
"    <a:RequestId i:nil=\"true\" />\n" +
"    <a:RequestName>Delete</a:RequestName>\n" +
"  </c:OrganizationRequest>";
	}
}
