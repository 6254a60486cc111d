/*
 * Updates one record. J checks the parameter with w, builds an Update body from the id, entity set
 * and attributes carried by the parameter, and makes a channel from the bnC returned by bnC.a. It
 * then sends through the channel's Ay call to the organization service URL read with bvl.ov. tb
 * writes success, or the error code and message, to bvl. Unlike btC, the body is built from the
 * parameter, and before the try block.
 */
using alreza;
using System;
namespace alreza
{
	internal class btI:bpM,by,bps
	{
		#region Implement Command
		/// <summary>
		/// Describes the inputs and outputs; entityset, id and requestattributes are marked
		/// required.
		/// </summary>
		public string h()
		{
			bIa buf = new bIa();
			buf.tx("<rsb:info                    desc='Updates a given entity in MSCRM.'>");
			buf.tx(bDu.y);
			buf.tx(bDu.G);
			buf.tx("<input name='entityset'      desc='The entity set to add to.' required='true' />");
			buf.tx("<input name='id'             desc='Id or guid of the item that is being updated.' required='true' />");
            buf.tx("<input name='requestattributes'             desc='Attribute of the item that is being updated.' required='true' />");
            buf.tx("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
			buf.tx("<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>");
			buf.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			buf.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			buf.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			buf.tx("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			buf.tx("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");
			
			buf.tx("");
			buf.tx("<output name='id'            desc='Id of the entity.' />");
			buf.tx("</rsb:info>");
			string result = buf.ToString();
			return result;
		}
		public void J(bau parameter)
		{
			this.w(parameter);
			// Built before the try, so any exception thrown here escapes without the CoreException
			// wrapping applied below.
			string soapParameter = this.BuildRequest(parameter);
			bnC wse = this.CreateChannelInfo();
			bnV channel = this.CreateChannel(wse);
            
			try
			{
				//Invoke Web Method
                string serviceUrl = bvl.ov(bDh.O);
				// Update uses the channel's Ay action, and the service path is appended to the URL
				// value with no separator handling.
				channel.Ay(serviceUrl + "/XRMServices/2011/Organization.svc", soapParameter);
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
		/// Writes the result of the service invoke.
		/// </summary>
		/// <param name="retObj">object returned by service invoke</param>
		public void tb(object retObj)
		{
			// A non-bnh result makes this cast throw. Success writes only the success flag,
			// failure adds the code and message, and bvl.oA follows either way.
			bnh retValue = (bnh)retObj;
			if (retValue.Q)
			{
				bvl.Pi("success", "true");
			}else
			{
				bvl.Pi("success", "false");
				bvl.Pi("errorcode", retValue.O);
				bvl.Pi("errormessage", retValue.K);
			}
			bvl.oA();
		}
		#endregion Implement Command
		/// <summary>
		/// Placeholders are {0} entity set as the logical name, {1} attributes placed verbatim
		/// inside b:Attributes, and {2} id. None of the three is XML-escaped here. Example: entity
		/// set account, id g and attributes text a give LogicalName account, Id g, and a between
		/// the Attributes tags.
		/// </summary>
		protected internal string BuildRequest(bau parameter)
		{
			string id = parameter.ov(bDh.hj);
			string entitySet = parameter.ov(bDh.E);
            string attributes = parameter.ov(bDh.T);

			string result = Cr.Wo("\n  <soap:Body>\n      <Update xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n         <entity xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <b:Attributes xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n{1}\n            </b:Attributes>\n            <b:EntityState i:nil=\"true\"/>\n            <b:FormattedValues xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n            <b:Id>{2}</b:Id>\n            <b:LogicalName>{0}</b:LogicalName>\n            <b:RelatedEntities xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n         </entity>\n      </Update>\n   </soap:Body>\n</soap:Envelope>", new string[]
			{
				entitySet,
				attributes,
				id
			});
			return result;
		}
		/// <summary>
		/// This method is not virtual, unlike CreateChannel, which takes the bnC so that J can pass
		/// in the instance it made.
		/// </summary>
		protected internal bnC CreateChannelInfo()
		{
			bnC wse = bnC.a(this);
			return wse;
		}
		protected internal virtual bnV CreateChannel(bnC channelInfo)
		{
			bnV wtv = bnV.U(base.e, channelInfo);
			return wtv;
		}
	}
}
