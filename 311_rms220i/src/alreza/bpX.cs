/*
 * Sends a Create request for one entity record to the organization SOAP service and reports the
 * outcome. J drives the flow: w loads shared state, T and tG build the context and client, X fills
 * CreateTemplate from the entityset, attribute and newid inputs, and the body is posted to the
 * service path under the url input. tb receives the response object, writes the success and Id
 * outputs to the same item, and then calls oA on it. h returns the operation's description of its
 * inputs and outputs.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace alreza
{
	internal class bpX : bpM, by, bps
	{
		/// <summary>
		/// {0} entity logical name, {1} attribute XML, {2} id from bpM.M. Like bpM.r, it opens at
		/// soap:Body and closes the envelope.
		/// </summary>
		private static string CreateTemplate = "\n  <soap:Body>\n      <Create xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n         <entity xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n            <b:Attributes xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n{1}\n            </b:Attributes>\n            <b:EntityState i:nil=\"true\"/>\n            <b:FormattedValues xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n            <b:Id>{2}</b:Id>\n            <b:LogicalName>{0}</b:LogicalName>\n            <b:RelatedEntities xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n         </entity>\n      </Create>\n   </soap:Body>\n</soap:Envelope>";

		public bpX()
		{
		}

		/// <summary>
		/// Describes the inputs and outputs as rsb:info XML text; the shared bDu.y and bDu.G
		/// fragments sit between the header and the specific inputs.
		/// </summary>
		public string h()
		{
			bIa info = new bIa();
			info.tx("<rsb:info                     desc='Adds a given entity.'>");
			info.tx(bDu.y);
			info.tx(bDu.G);
			info.tx("<input name='entityset'       desc='The entity set to add to.' required='true' />");
			info.tx("<input name='newid'           desc='The new key id of record.' />");
			info.tx("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
			info.tx("<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>");
			info.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			info.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			info.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			info.tx("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			info.tx("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");
			info.tx("");
			info.tx("<output name='success'  desc='Whether or not the entity was deleted.' />");
			info.tx("<output name='id'       desc='Id of the new entity.' />");
			info.tx("</rsb:info>");
			string text = info.ToString();
			return text;
		}

		/// <summary>
		/// w must come before T and tG, because tG reads the field e that w sets.
		/// </summary>
		public void J(bau item)
		{
			this.w(item);
			bnC context = this.T();
			bnV client = this.tG(context);
			string url = item.ov(bDh.O);
			try
			{
				string body = this.X(item);
				client.AR(string.Concat(url, "/XRMServices/2011/Organization.svc"), body);
			}
			catch (rs serviceException)
			{
				// An rs passes through unwrapped; this catch sits before the general one so those
				// errors keep their type.
				throw serviceException;
			}
			catch (Exception exception)
			{
				// Any other failure, including one from building the body, becomes a CoreException
				// whose message comes from bIq.q.
				throw bgM.T("CoreException", bIq.q(exception), new object[0]);
			}
		}

		/// <summary>
		/// Builds the Create body. Because newid goes through bpM.M, a malformed id throws before
		/// anything is posted.
		/// </summary>
		protected internal string X(bau item)
		{
			string entitySet = item.ov(bDh.E);
			string attributes = item.ov(bDh.T);
			string id = bpM.M(item.ov(bDh.N));
			string template = bpX.CreateTemplate;
			string[] values = new string[] { entitySet, attributes, id };
			string body = Cr.Wo(template, values);
			return body;
		}

		/// <summary>
		/// Virtual so a subclass can supply another context; the default wraps this instance.
		/// </summary>
		protected internal virtual bnC T()
		{
			bnC context = bnC.O(this);
			return context;
		}

		/// <summary>
		/// The default client factory uses bnV.U; bpF overrides it to use bnV.X.
		/// </summary>
		protected internal virtual bnV tG(bnC context)
		{
			bnV client = bnV.U(this.e, context);
			return client;
		}

		/// <summary>
		/// Expects a bns, so any other type throws InvalidCastException. When k is false only
		/// success=false is written; otherwise success=true and Id takes result.d.
		/// </summary>
		public void tb(object response)
		{
			bns result = (bns)response;
			if (!result.k)
			{
				this.bvl.Pi("success", "false");
			}
			else
			{
				this.bvl.Pi("success", "true");
				this.bvl.Pi("Id", result.d);
			}
			// Runs after the outputs are set, on the item stored by w.
			this.bvl.oA();
		}
	}
}
