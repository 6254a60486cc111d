/*
 * Looks up the organization record for a Dynamics CRM connection using two SOAP calls. Oz first
 * sends a RetrieveOrganizations request to the Discovery service. It then sends a Retrieve of the
 * organization entity to the Organization service, using the id held in W. Finally it writes R and
 * V to the input under the IHN.N and languageCode keys. IG handles each response list, filling M
 * and W from an OrganizationIdResp or R and V from a PricingDecimalPrecisionResp, so the second
 * request and the output both depend on IG having stored those fields.
 */
using System;
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHC : ItA, RY, ItN
{
	protected internal string V = "";
	protected internal string W = "";
	protected internal string M = "";
	protected internal string R = "";
	/// <summary>
	/// Request body for the Discovery call; it has no placeholders and i returns it unchanged.
	/// </summary>
	private static string DiscoveryEnvelope = "\n  <soap:Body>\n      <dis:Execute xmlns:dis=\"http://schemas.microsoft.com/xrm/2011/Contracts/Discovery\">\n         <dis:request xsi:type=\"dis:RetrieveOrganizationsRequest\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <dis:AccessType>Default</dis:AccessType>\n            <dis:Release>Current</dis:Release>\n         </dis:request>\n      </dis:Execute>\n   </soap:Body>\n</soap:Envelope>";
	/// <summary>
	/// {0} takes the entity name and {1} the record id, and every column is requested.
	/// </summary>
	private static string RetrieveEnvelope = "\n   <soap:Body>\n     <Retrieve xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n         <entityName>{0}</entityName>\n         <id>{1}</id>\n         <columnSet xmlns:con=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n            <con:AllColumns>true</con:AllColumns>\n         </columnSet>\n      </Retrieve>\n   </soap:Body>\n</soap:Envelope>";
	public string Fl()
	{
		string result = "";
		return result;
	}
	public void Oz(MxH input)
	{
		base.T(input);
		rms220i.IHN.V(rms220i.IHN.Q, this.v);
		rms220i.IHN.V("_persist_serverversion", this.v);
		string serviceUrl = this.v.tq(rms220i.IHN.Q);
		IDe client = this.rl();
		try
		{
			client.nh(serviceUrl + "/XRMServices/2011/Discovery.svc", this.i(rms220i.IHN.k));
			// W is set only by IG on an OrganizationIdResp. An empty W here means the discovery
			// response did not supply it, so the Organization call is never attempted.
			if (AC.OJ(this.W))
			{
				throw IMv.H("Describe Organization", "Specify the organization name for Dynamics CRM Online or Dynamics CRM 2011 with claim-based authentication.", new object[0]);
			}
			client.nO(serviceUrl + "/XRMServices/2011/Organization.svc", this.i(rms220i.IHN.N));
			input.hr(rms220i.IHN.N, this.R);
			input.hr("languageCode", this.V);
			input.te();
		}
		catch (DY ex)
		{
			// DY exceptions pass through unchanged, which is why this catch must stay ahead of the
			// general one that wraps everything else as a CoreException.
			throw;
		}
		catch (Exception ex)
		{
			throw IMv.H("CoreException", MqD.w(ex), new object[0]);
		}
	}
	/// <summary>
	/// Chooses the body by service type: IHN.k gives the discovery envelope, IHN.N gives a Retrieve
	/// of the organization entity with W as the id, and any other value throws.
	/// </summary>
	protected internal virtual string i(string serviceType)
	{
		string result;
		if (AC.tx(serviceType, rms220i.IHN.k))
		{
			result = rms220i.IHC.DiscoveryEnvelope;
		}
		else
		{
			if (!AC.tx(serviceType, rms220i.IHN.N))
			{
				throw IMv.H("Describe Organization", "Unknown service type", new object[0]);
			}
			string template = rms220i.IHC.RetrieveEnvelope;
			string[] args = new string[2];
			args[0] = "organization";
			args[1] = this.W;
			result = AC.kL(template, args);
		}
		return result;
	}
	protected internal virtual string Y(string url, string organization)
	{
		string text = "";
		if (url.ToLower().StartsWith("http://"))
		{
			text = MCp.Y(url, 7);
		}
		else
		{
			if (url.ToLower().StartsWith("https://"))
			{
				text = MCp.Y(url, 8);
			}
		}
		string text2 = "";
		string[] array = MCp.w(text, "/");
		if (array.Length >= 2)
		{
			text2 = array[1];
		}
		// A segment is returned only when organization is empty; a non-empty organization, or an
		// empty second segment, yields an empty string.
		return (!AC.OJ(organization)) ? "" : (AC.OJ(text2) ? "" : text2);
	}
	protected internal virtual IDe rl()
	{
		IDe result = IDe.w(this.v, new IDD(this), base.M);
		return result;
	}
	public void IG(object response)
	{
		string str = "";
		HNz<string> values = (HNz<string>)response;
		if (values.br() > 0)
		{
			str = values.hC(0);
		}
		// An OrganizationIdResp is read at positions 1 and 2, and a PricingDecimalPrecisionResp at
		// positions 1 and 3. Any other tag, or an empty list, leaves the fields as they were.
		if (AC.tx(str, "OrganizationIdResp"))
		{
			this.M = values.hC(1);
			this.W = values.hC(2);
			return;
		}
		if (AC.tx(str, "PricingDecimalPrecisionResp"))
		{
			this.R = values.hC(1);
			this.V = values.hC(3);
		}
	}
}
}
