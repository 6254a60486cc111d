/*
 * Upserts a batch of records in one Execute call. J checks the parameter with w, builds the
 * request from the e options inside the try, and sends it through the AW call of a channel whose
 * info comes from bnC.q. BuildRequest fills the shared bpM.bvm template once per entity index and
 * passes the joined text to bpM.B. CreateChannel and BuildRequest are virtual, so subclasses such
 * as btM can replace the channel.
 */
using alreza;
using System;
namespace alreza
{
	internal class btK:bpM,by,bps
	{
		/// <summary>
		/// Describes the inputs and outputs; only entityset is marked required, while BuildRequest
		/// reads several indexed values.
		/// </summary>
		public string h()
		{
			bIa buf = new bIa();
			buf.tx("<rsb:info                     desc='Upsert a given entity.'>");
			buf.tx(bDu.y);
			buf.tx(bDu.G);
			buf.tx("<input name='entityset'       desc='The entity set to upsert ' required='true' />");
			buf.tx("<input name='newid'           desc='The new key id of record.' />");
            buf.tx("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
			buf.tx("<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>");
			buf.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			buf.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			buf.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			buf.tx("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			buf.tx("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");
			buf.tx("");
			buf.tx("<output name='success'  desc='Whether or not the entity was upsert.' />");
			buf.tx("<output name='id'       desc='Id of the new entity.' />");
			buf.tx("</rsb:info>");
			string result = buf.ToString();
			return result;
		}
		public void J(bau parameter)
		{
			this.w(parameter);
			bnV channel = this.CreateChannel();
			// The URL comes from the parameter, while the request body is built from this.e.
			string serviceUrl = parameter.ov(bDh.O);
			try
			{
				// Built inside the try, so any non-rs exception thrown here is replaced by the
				// bgM.T result named CoreException.
				string soapMessage = this.BuildRequest(this.e);
				channel.AW(serviceUrl + "/XRMServices/2011/Organization.svc", soapMessage);
			}
			catch (rs e)
			{
				throw e;
			}
			catch (System.Exception e)
			{
				throw bgM.T("CoreException", bIq.q(e));
			}
		}
		/// <summary>
		/// Handles the result of the service invoke.
		/// </summary>
		/// <param name="retObj">object returned by service invoke</param>
		public void tb(object retObj)
		{
		}
		protected internal virtual bnC CreateChannelInfo()
		{
			bnC channelInfo = bnC.q(this);
			return channelInfo;
		}
		protected internal virtual bnV CreateChannel()
		{
			bnV wtv = bnV.U(this.e, this.CreateChannelInfo());
			return wtv;
		}
		protected internal virtual string BuildRequest(bCy options)
		{
			// Cr.I is given 0 as the fallback for both values. With a count of 0 the loop is
			// skipped and bpM.B receives an empty string.
			int count = Cr.I(options.oE("entitycount"), 0);
			int start = Cr.I(options.oE("entityStartIndex"), 0);
			int end = start + count;
			string text = "";
			// Indices run from start up to start plus count, excluding the end; start 2 and count
			// 3 read entries 2, 3 and 4. A negative count runs no iterations.
			for (int i = start; i < end; i++)
			{
				// Each entity's values are read by index through AK, and the entity XML passes
				// through bpM.M before use.
				string entityXml = bpM.M(options.AK(bDh.G, i));
				string entitySet = options.AK(bDh.E, i);
				string attributes = options.AK(bDh.T, i);
				string keyAttributes = options.AK(bDh.hN, i);
				// Template slots are {0} entity set, {1} attributes, {2} entity XML, {3} and {4}
				// the fixed UpsertRequest and Upsert names, and {5} key attributes.
				string template = bpM.bvm;
				string[] values = new string[6];
				values[0] = entitySet;
				values[1] = attributes;
				values[2] = entityXml;
				values[3] = "UpsertRequest";
				values[4] = "Upsert";
				values[5] = keyAttributes;
				string item = Cr.Wo(template, values);
				text += item;
			}
			// The per-entity pieces are joined in index order, and bpM.B wraps the whole text
			// once.
			return bpM.B(text);
		}
	}
}
