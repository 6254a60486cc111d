/*
 * Runs an arbitrary named CRM request. J reads "requestname" and "requestbody", makes sure the
 * name ends in "Request", wraps the body in a SOAP Execute envelope through e, and posts it with
 * bnV.AW to Organization.svc under the server URL. tb then receives a bnn response. On success it
 * writes a success flag and every returned key/value pair; on failure it writes the error code and
 * message. It calls oA in both cases. The service comes from the virtual ti, which bDo and bDp
 * override.
 */
using System;
using System.Net.Security;
using System.Security;
using System.Xml.XPath;

namespace alreza
{
	internal class bDF : bpM, by, bps
	{
		public string h()
		{
			string info = null;
			return info;
		}

		public void J(bau input)
		{
			this.w(input);
			string soapBody = input.ov("soapbody");
			string requestName = input.ov("requestname");

			try
			{
				// When Cr.KY holds for requestname, no request is sent and J returns without
				// writing any output.
				if (!Cr.KY(requestName))
				{
					// Appending the suffix lets e rely on the name ending in "Request": "WhoAmI"
					// becomes "WhoAmIRequest", and e later cuts those seven characters back off
					// for the RequestName element.
					if (!requestName.EndsWith("Request"))
					{
						requestName += "Request";
					}

					string serverUrl = base.e.oE(bDh.O);
					bnC variables = bnC.B(this);
					bnV service = this.ti(variables);
					service.AW(serverUrl + "/XRMServices/2011/Organization.svc", this.e(input, requestName));
				}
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

		public void tb(object result)
		{
			bnn response = (bnn)result;

			// When response.i is false, only the success flag and the two error fields are
			// written. No pairs from response.j are copied.
			if (response.i)
			{
				this.bvl.Pi("success", "true");

				if (0 < response.j.d())
				{
					buX keys = response.j.j();

					while (keys.oZ())
					{
						string key = (string)keys.oy();
						string value = (string)response.j.H(key);
						this.bvl.Pi(key, value);
					}
				}
			}
			else
			{
				this.bvl.Pi("success", "false");
				this.bvl.Pi("errorcode", response.C);
				this.bvl.Pi("errormessage", response.M);
			}

			this.bvl.oA();
		}

		/// <summary>
		/// Virtual so that subclasses can build the service with bnV.X instead of bnV.U.
		/// </summary>
		protected internal virtual bnV ti(bnC variables)
		{
			bnV service = bnV.U(base.e, variables);
			return service;
		}

		protected internal virtual string e(bau input, string requestType)
		{
			string requestBody = input.ov("requestbody");
			// J always passes a name ending in "Request", so length minus 7 drops exactly that
			// suffix. For example, "ExecuteWorkflowRequest" gives "ExecuteWorkflow".
			string requestName = buq.k(requestType, 0, requestType.Length - 7);
			string body;

			// The two templates differ only in the type attribute on the request element. Workflow
			// requests use r:type and declare the extra r namespace; all others use i:type.
			if (Cr.Wv(requestType, "ExecuteWorkflowRequest"))
			{
				string template = "\n  <soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request r:type=\"b:{0}\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:r=\"http://schemas.microsoft.com/crm/2011/Contracts\">          {1}\n        <b:RequestId i:nil=\"true\" />\n        <b:RequestName>{2}</b:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";

				string[] args = new string[3];
				args[0] = SecurityElement.Escape(requestType);
				// requestbody goes in without escaping so it can carry XML child elements. The
				// type and name are escaped with SecurityElement.Escape.
				args[1] = requestBody;
				args[2] = SecurityElement.Escape(requestName);
				body = Cr.Wo(template, args);
			}
			else
			{
				string template = "\n  <soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"b:{0}\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">          {1}\n        <b:RequestId i:nil=\"true\" />\n        <b:RequestName>{2}</b:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";

				string[] args = new string[3];
				args[0] = SecurityElement.Escape(requestType);
				args[1] = requestBody;
				args[2] = SecurityElement.Escape(requestName);
				body = Cr.Wo(template, args);
			}

			return body;
		}
	}
}
