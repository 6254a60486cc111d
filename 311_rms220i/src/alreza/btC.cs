/*
 * Sets the state and status of a record through an Execute request. J checks the parameter with w,
 * builds the body in BuildRequest and sends it through the channel's AW call to the organization
 * service URL formed from the bDh.O option. tb then writes success, or the error code and message.
 * BuildRequest reads its values from the e options and stores them in the instance fields. It then
 * chooses between a close request for opportunity, incident or quote records and a generic
 * SetState request, using templates composed once in the static constructor.
 */
using alreza;
using System;
namespace alreza
{
	/// <summary>
	/// CommandProcessorSetStatusAndState
	/// </summary>
	internal class btC:bpM,by,bps{

		/// <summary>
		/// Parameters block of the SetState request, with placeholders {0} logical name, {1} id,
		/// {2} state and {3} status.
		/// </summary>
		private static string setStateParameters;
		private static string setStateRequest;
		/// <summary>
		/// closeParameters has eight placeholders, {0} to {7}: created entity key, reference
		/// attribute, id, referenced entity, subject, created entity logical name, status and
		/// request name.
		/// </summary>
		private static string closeParameters;
		private static string closeRequest;
		/// <summary>
		/// Each close template is closeRequest with the entity parts fixed and new markers {0} id,
		/// {1} subject, {2} status and, for opportunity only, {3} request name.
		/// </summary>
		private static string opportunityCloseRequest;
		private static string incidentCloseRequest;
		private static string quoteCloseRequest;

		#region Command Implementation
		/// <summary>
		/// Returns the description of the command's inputs and outputs as one string appended piece
		/// by piece; bDu.G and bDu.y are appended as they are.
		/// </summary>
		public string h()
		{
			bIa buf = new bIa();
			buf.tx("<rsb:info                    desc='State entity' statue and state.'>");
			buf.tx(bDu.G);
			buf.tx(bDu.y);
			buf.tx("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
			buf.tx("<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>");
			buf.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			buf.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			buf.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			buf.tx("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			buf.tx("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");

			// These four required inputs are checked again, in a fixed order, in BuildRequest.
			buf.tx("<input name='id'             desc='The guid of the item that is being set statue and state' required='true' />");
			buf.tx("<input name='entityset'      desc='The entity set to add to.' required='true' />");
			buf.tx("<input name='statuscode'     desc='statuecode' required='true'/>");
			buf.tx("<input name='statecode'      desc='statecode'  required='true'/>");

			buf.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			buf.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			buf.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			buf.tx("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			buf.tx("");
			buf.tx("<output name='id'            desc='Id of the entity.' />");
			buf.tx("</rsb:info>");
			string result = buf.ToString();
			return result;
		}
		public void J(bau parameter)
		{
			// w is called with the parameter before the channel and the request are built.
			this.w(parameter);
			try
			{
				bnV channel = this.CreateChannel();
                // The service path is appended to the bDh.O option value with no separator
                // handling.
                string serviceUrl = this.e.oE(bDh.O) + "/XRMServices/2011/Organization.svc";
				// BuildRequest runs inside the try, so its exceptions pass through the two catch
				// blocks. rs exceptions are rethrown; any other exception is replaced by the bgM.T
				// result named CoreException.
				channel.AW(serviceUrl, this.BuildRequest());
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
			// retObj must be a bnh, or the cast throws InvalidCastException. On failure, errorcode
			// and errormessage come from O and K, and bvl.oA is called in both cases.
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

        #endregion Command Implementation
        /// <summary>
        /// CreateChannel passes e and the bnC from CreateChannelInfo to bnV.U; both methods are
        /// virtual, so a subclass can replace either step.
        /// </summary>
        protected internal virtual bnC CreateChannelInfo()
		{
			bnC wse = bnC.C(this);
			return wse;
		}
		protected internal virtual bnV CreateChannel()
		{
			bnV wtv = bnV.U(this.e, this.CreateChannelInfo());
			return wtv;
		}
		/// <summary>
		/// BuildRequest sets these on every call, so they hold the values of the last request
		/// built.
		/// </summary>
		protected internal string entitySet = "";
		protected internal string entityId = "";
		protected internal string statusCode = "";
		protected internal string stateCode = "";
		protected internal string subject = "";
		protected internal string BuildRequest()
		{
			// Checks run in the order entity set, id, state code, status code, and the first empty
			// one stops the build with a CoreException. Subject is optional.
			this.entitySet = this.e.oE(bDh.E);
			if (Cr.KY(this.entitySet))
			{
				throw bgM.T("CoreException", "The EntitySet attribute is null or empty");
			}
			this.entityId = this.e.oE(bDh.hj);
			if (Cr.KY(this.entityId))
			{
				throw bgM.T("CoreException", "The Id attribute is null or empty");
			}
            this.stateCode = this.e.oE(bDh.jO);
            if (Cr.KY(this.stateCode))
            {
                throw bgM.T("CoreException", "The StateCode is null or empty.");
            }
            this.statusCode = this.e.oE(bDh.jf);
            if (Cr.KY(this.statusCode))
            {
                throw bgM.T("CoreException", "The StatusCode is null or empty.");
            }

			this.subject = this.e.oE(bDh.jY);
			// entitySet and stateCode are compared as exact, case-sensitive strings, so
			// "Opportunity" or state "01" fall through to the generic SetState request.
			if (this.entitySet.Equals("opportunity"))
			{
				// Example: opportunity with state 1 and status 3 fills escaped id, escaped
				// subject, "3" and "WinOpportunity". This gives an OpportunityClose entity and an
				// Execute named WinOpportunity with Status 3.
				if (this.stateCode.Equals("1"))
				{
					string template = btC.opportunityCloseRequest;
					string[] values = new string[4];
					// Id and subject are XML-escaped with SecurityElement.Escape; the status code
					// goes in as read.
					values[0] = System.Security.SecurityElement.Escape(this.entityId);
					values[1] = System.Security.SecurityElement.Escape(this.subject);
					values[2] = this.statusCode;
                    values[3] = "WinOpportunity";
					return Cr.Wo(template, values);
				}
				// State 2 uses the same template with LoseOpportunity as the request name. Any
				// other opportunity state reaches the SetState path.
				if (this.stateCode.Equals("2"))
				{
					string template = btC.opportunityCloseRequest;
					string[] values = new string[4];
					values[0] = System.Security.SecurityElement.Escape(this.entityId);
					values[1] = System.Security.SecurityElement.Escape(this.subject);
					values[2] = this.statusCode;
                    values[3] = "LoseOpportunity";
                    return Cr.Wo(template, values);
				}
			}
			else if (this.entitySet.Equals("incident"))
			{
				// The incident and quote templates already fix the request name, so three values
				// suffice. Only state 1 for incident and state 3 for quote take these paths.
				if (this.stateCode.Equals("1"))
				{
					string template = btC.incidentCloseRequest;
					string[] values = new string[3];
					values[0] = System.Security.SecurityElement.Escape(this.entityId);
					values[1] = System.Security.SecurityElement.Escape(this.subject);
					values[2] = this.statusCode;
					return Cr.Wo(template, values);
				}
			}
			else if (this.entitySet.Equals("quote"))
			{
				if (this.stateCode.Equals("3"))
				{
					string template = btC.quoteCloseRequest;
					string[] values = new string[3];
					values[0] = System.Security.SecurityElement.Escape(this.entityId);
					values[1] = System.Security.SecurityElement.Escape(this.subject);
					values[2] = this.statusCode;
					return Cr.Wo(template, values);
				}
			}
			// Generic path: the entity set goes in unescaped as the logical name, then the escaped
			// id, then state and status, matching placeholders {0} to {3}.
			string setStateTemplate = btC.setStateRequest;
			string[] setStateValues = new string[4];
			setStateValues[0] = this.entitySet;
			setStateValues[1] = System.Security.SecurityElement.Escape(this.entityId);
			setStateValues[2] = this.stateCode;
			setStateValues[3] = this.statusCode;
			return Cr.Wo(setStateTemplate, setStateValues);
		}
		static btC()
		{
            // setStateRequest and closeRequest start at soap:Body and end with the closing
            // soap:Envelope tag, so the opening of the envelope is not part of these strings.
            btC.setStateParameters = "\n      <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n        <a:KeyValuePairOfstringanyType>\n          <c:key>EntityMoniker</c:key>\n          <c:value i:type=\"a:EntityReference\">\n            <a:Id>{1}</a:Id>\n            <a:LogicalName>{0}</a:LogicalName>\n            <a:Name i:nil=\"true\" />\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n        <a:KeyValuePairOfstringanyType>\n          <c:key>State</c:key>\n          <c:value i:type=\"a:OptionSetValue\">\n            <a:Value>{2}</a:Value>\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n        <a:KeyValuePairOfstringanyType>\n          <c:key>Status</c:key>\n          <c:value i:type=\"a:OptionSetValue\">\n            <a:Value>{3}</a:Value>\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n      </a:Parameters>\n      <a:RequestId i:nil=\"true\" />\n      <a:RequestName>SetState</a:RequestName>";
            btC.setStateRequest = "\n<soap:Body>\n  <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n    <request xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">" + btC.setStateParameters + "\n    </request>\n  </Execute>\n</soap:Body>\n</soap:Envelope>";
            btC.closeParameters = "\n      <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n        <a:KeyValuePairOfstringanyType>\n          <c:key>{0}</c:key>\n          <c:value i:type=\"a:Entity\">\n            <a:Attributes>\n              <a:KeyValuePairOfstringanyType>\n                <c:key>{1}</c:key>\n                <c:value i:type=\"a:EntityReference\">\n                  <a:Id>{2}</a:Id>\n                  <a:LogicalName>{3}</a:LogicalName>\n                  <a:Name i:nil=\"true\" />\n                </c:value>\n              </a:KeyValuePairOfstringanyType>\n              <a:KeyValuePairOfstringanyType>\n                <c:key>subject</c:key>\n                <c:value i:type=\"d:string\" xmlns:d=\"http://www.w3.org/2001/XMLSchema\">{4}</c:value>\n              </a:KeyValuePairOfstringanyType>\n            </a:Attributes>\n            <a:EntityState i:nil=\"true\" />\n            <a:FormattedValues />\n            <a:Id>00000000-0000-0000-0000-000000000000</a:Id>\n            <a:LogicalName>{5}</a:LogicalName>\n            <a:RelatedEntities />\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n        <a:KeyValuePairOfstringanyType>\n          <c:key>Status</c:key>\n          <c:value i:type=\"a:OptionSetValue\">\n            <a:Value>{6}</a:Value>\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n      </a:Parameters>\n      <a:RequestId i:nil=\"true\" />\n      <a:RequestName>{7}</a:RequestName>";
            btC.closeRequest = "\n<soap:Body>\n  <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n    <request xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">" + btC.closeParameters + "\n    </request>\n  </Execute>\n</soap:Body>\n</soap:Envelope>";
            // Formatting closeRequest here replaces its eight placeholders with entity-specific
            // text. It passes "{0}", "{1}", "{2}" and "{3}" as values so those markers remain for
            // the per-request fill in BuildRequest.
            btC.opportunityCloseRequest = Cr.Wo(btC.closeRequest, new string[]
			{
				"OpportunityClose",
				"opportunityid",
				"{0}",
				"opportunity",
				"{1}",
				"opportunityclose",
				"{2}",
				"{3}"
			});
            // Incident fixes CloseIncident as its request name, so its template keeps only markers
            // {0} to {2}.
            btC.incidentCloseRequest = Cr.Wo(btC.closeRequest, new string[]
			{
				"IncidentResolution",
				"incidentid",
				"{0}",
				"incident",
				"{1}",
				"incidentresolution",
				"{2}",
				"CloseIncident"
			});
            // Quote likewise fixes CloseQuote, leaving id, subject and status to be filled.
            btC.quoteCloseRequest = Cr.Wo(btC.closeRequest, new string[]
			{
				"QuoteClose",
				"quoteid",
				"{0}",
				"quote",
				"{1}",
				"quoteclose",
				"{2}",
				"CloseQuote"
			});
		}
	}
}
