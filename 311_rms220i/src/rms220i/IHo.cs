/*
 * Executes a named Dynamics CRM organization request through the Execute operation. Oz reads
 * requestname and adds the suffix "Request" if it is missing, then posts a body from w with the
 * caller's requestbody XML to the Organization service. An empty requestname sends nothing. IG
 * writes a success flag with every returned name and value, or an error code and message, and then
 * calls te once.
 */
using System;
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHo : ItA, RY, ItN
{
	public string Fl()
	{
		string result = null;
		return result;
	}
	public void Oz(MxH input)
	{
		base.T(input);
		string requestName = input.th("requestname");
		try
		{
			if (!AC.OJ(requestName))
			{
				if (!requestName.EndsWith("Request"))
				{
					requestName += "Request";
				}
				string serviceUrl = this.v.tq(rms220i.IHN.Q);
				IIK key = IIK.f(this);
				IDe client = this.It(key);
				// The key comes from IIK.f and the client from the overridable It, so subclasses
				// change only how the client is built.
				client.nJ(serviceUrl + "/XRMServices/2011/Organization.svc", this.w(input, requestName));
			}
		}
		catch (DY ex)
		{
			// DY exceptions are rethrown as they are; all other exceptions become a CoreException.
			throw;
		}
		catch (Exception ex)
		{
			throw IMv.H("CoreException", MqD.w(ex), new object[0]);
		}
	}
	protected internal virtual IDe It(IIK key)
	{
		IDe result = IDe.w(this.v, key, base.M);
		return result;
	}
	protected internal virtual string w(MxH input, string requestName)
	{
		string requestBody = input.th("requestbody");
		// Removes the last 7 characters, the length of "Request", so "WhoAmIRequest" gives
		// "WhoAmI". This relies on Oz having ensured the suffix.
		string shortName = MCp.j(requestName, 0, requestName.Length - 7);
		// ExecuteWorkflowRequest takes its type attribute through the r: prefix and a crm/2011
		// namespace; every other request uses i:type.
		if (AC.tx(requestName, "ExecuteWorkflowRequest"))
		{
			string workflowTemplate = "\n  <soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request r:type=\"b:{0}\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:r=\"http://schemas.microsoft.com/crm/2011/Contracts\">          {1}\n        <b:RequestId i:nil=\"true\" />\n        <b:RequestName>{2}</b:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";
			return AC.kL(workflowTemplate, new string[]
			{
				requestName,
				requestBody,
				shortName
			});
		}
		string template = "\n  <soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"b:{0}\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">          {1}\n        <b:RequestId i:nil=\"true\" />\n        <b:RequestName>{2}</b:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";
		return AC.kL(template, new string[]
		{
			requestName,
			requestBody,
			shortName
		});
	}
	public void IG(object response)
	{
		rms220i.IDs result = (rms220i.IDs)response;
		if (result.A)
		{
			base.i.hr("success", "true");
			// On success, each entry of the result's H map is written as its own output key next
			// to success.
			if (result.H.T() > 0)
			{
				MsR enumerator = result.H.B();
				while (enumerator.kA())
				{
					string name = (string)enumerator.kG();
					string value = (string)result.H.i(name);
					base.i.hr(name, value);
				}
			}
		}
		else
		{
			base.i.hr("success", "false");
			base.i.hr("errorcode", result.D);
			base.i.hr("errormessage", result.U);
		}
		base.i.te();
	}
}
}
