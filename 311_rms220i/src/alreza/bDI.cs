/*
 * Deletes one CRM entity. h describes the inputs and outputs. J builds the Delete SOAP body
 * through H, which reads the id and entity set from this.e after this.w(input) has run, and sends
 * it with bnV.AQ to Organization.svc. tb then writes a success flag, or the error code and
 * message. The service comes from the virtual tm, overridden in bDe and bDy, and its variables
 * come from the virtual w.
 */
using System;
using System.Security;

namespace alreza
{
	internal class bDI : bpM, by, bps
	{
		protected internal string I = "";
		protected internal string V = "";

		public bDI()
		{
		}

		/// <summary>
		/// {0} takes the escaped entity set name and {1} the escaped id.
		/// </summary>
		private static string DeleteTemplate = "\n  <soap:Body>\n      <Delete xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n        <entityName>{0}</entityName>\n        <id>{1}</id>\n      </Delete>\n   </soap:Body>\n</soap:Envelope>";

		/// <summary>
		/// Builds the rsb:info description: the shared bDu.G and bDu.y fragments, the certificate,
		/// Kerberos, timeout, proxy, firewall and logging inputs, the required id and entityset
		/// inputs, and the success and id outputs.
		/// </summary>
		public string h()
		{
			bIa info = new bIa();
			info.tx("<rsb:info             desc='Deletes a given entity.'>");
			info.tx(bDu.G);
			info.tx(bDu.y);
			info.tx("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
			info.tx("<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>");
			info.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			info.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			info.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			info.tx("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			info.tx("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");
			info.tx("<input name='id'      desc='Id of the item that is being deleted.' required='true' />");
			info.tx("<input name='entityset'      desc='Id of the item that is being deleted.' required='true' />");
			info.tx("");
			info.tx("<output name='success'  desc='Whether or not the entity was deleted.' />");
			info.tx("<output name='id'       desc='Id of the deleted entity.' />");
			info.tx("</rsb:info>");
			return info.ToString();
		}

		public void J(bau input)
		{
			this.w(input);
			// The body is built before the try block, so a missing id or entity set raises its own
			// CoreException directly instead of going through the wrapping catch.
			string soapBody = H();

			try
			{
				bnV cRMService = tm(this.w());
				cRMService.AQ(this.e.oE(bDh.O) + "/XRMServices/2011/Organization.svc", soapBody);
			}
			catch (rs error)
			{
				throw;
			}
			catch (Exception exception)
			{
				throw bgM.T("CoreException", bIq.q(exception), new object[0x0]);
			}
		}

		/// <summary>
		/// Unlike bDF.tb, this writes only the success flag and, on failure, the error fields, and
		/// it does not call oA.
		/// </summary>
		public void tb(object result)
		{
			bnh response = (bnh)result;

			if (response.Q)
			{
				this.bvl.Pi("success", "true");
			}
			else
			{
				this.bvl.Pi("success", "false");
				this.bvl.Pi("errorcode", response.O);
				this.bvl.Pi("errormessage", response.K);
			}
		}

		protected internal virtual bnV tm(bnC variables)
		{
			bnV service = bnV.U(this.e, variables);
			return service;
		}

		/// <summary>
		/// Builds the runtime variables with bnC.s, while bDF uses bnC.B and bDg uses bnC.p.
		/// </summary>
		protected internal virtual bnC w()
		{
			bnC variables = bnC.s(this);
			return variables;
		}

		protected internal virtual string H()
		{
			// The id is checked first, so when both inputs are empty the error names the Id
			// attribute.
			I = this.e.oE(bDh.hj);

			if (Cr.KY(I))
			{
				throw bgM.T("CoreException", "The Id attribute is null or empty", new object[0]);
			}

			this.V = this.e.oE(bDh.E);

			if (Cr.KY(this.V))
			{
				throw bgM.T("CoreException", "The EntitySet attribute is null or empty", new object[0]);
			}

			string body = bDI.DeleteTemplate;

			string[] args = new string[2];
			// Escaping keeps XML special characters in the values from breaking the body. For
			// example, "a&b" becomes "a&amp;b".
			args[0] = SecurityElement.Escape(this.V);
			args[1] = SecurityElement.Escape(I);
			body = Cr.Wo(body, args);
			return body;
		}
	}
}
