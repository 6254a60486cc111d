/*
 * Deletes one value from a Dynamics CRM option set by sending a DeleteOptionValue organization
 * request. Oz applies IHN.V to the value key and to one name key, then builds the request body and
 * posts it to the Organization service. BuildRequest targets a global option set when the input
 * has no entity name, and an entity attribute otherwise. IG then writes a success flag, or an
 * error code and message, for each DeleteOptionValue result it receives.
 */
using System;
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHF : ItA, RY, ItN
{
	public string Fl()
	{
		string result = "";
		return result;
	}
	public void Oz(MxH input)
	{
		rms220i.IHN.V(rms220i.IHN.lJ, input.tt());
		// The key checked here follows the same rule BuildRequest uses: the option set name when
		// the entity key is empty, otherwise the attribute name.
		if (AC.OJ(input.th(rms220i.IHN.e)))
		{
			rms220i.IHN.V(rms220i.IHN.Vb, input.tt());
		}
		else
		{
			rms220i.IHN.V(rms220i.IHN.Vc, input.tt());
		}
		base.T(input);
		try
		{
			IDe client = this.rD();
			string requestBody = this.BuildRequest(input);
			client.nJ(base.v.tq(rms220i.IHN.Q) + "/XRMServices/2011/Organization.svc", requestBody);
		}
		catch (Exception ex)
		{
			throw IMv.H("CoreException", MqD.w(ex), new object[0]);
		}
	}
	protected internal virtual IDe rD()
	{
		IDe result = IDe.w(base.v, this.j(), base.M);
		return result;
	}
	protected internal virtual IIK j()
	{
		IIK result = IIK.a(this);
		return result;
	}
	private string BuildRequest(MxH input)
	{
		string entityName = input.th(rms220i.IHN.e);
		string result;
		// An empty entity name selects the global option set form. The request then carries only
		// OptionSetName and Value.
		if (AC.OJ(entityName))
		{
			string optionSetName = input.th(rms220i.IHN.Vb);
			string optionValue = input.th(rms220i.IHN.lJ);
			// {0} is the option set name and {1} the integer value, matching the order of the
			// array passed to AC.kL below.
			string template = "<c:OrganizationRequest i:type=\"a:DeleteOptionValueRequest\">\n                <a:Parameters>\n                  <a:KeyValuePairOfstringanyType>\n                    <b:key>Value</b:key>\n                    <b:value i:type=\"d:int\" xmlns:d=\"http://www.w3.org/2001/XMLSchema\">{1}</b:value>\n                  </a:KeyValuePairOfstringanyType>\n                  <a:KeyValuePairOfstringanyType>\n                    <b:key>OptionSetName</b:key>\n                    <b:value i:type=\"d:string\" xmlns:d=\"http://www.w3.org/2001/XMLSchema\">{0}</b:value>\n                  </a:KeyValuePairOfstringanyType>\n                </a:Parameters>\n                <a:RequestId i:nil=\"true\" />\n                <a:RequestName>DeleteOptionValue</a:RequestName>\n              </c:OrganizationRequest>\n";
			string request = AC.kL(template, new string[]
			{
				optionSetName,
				optionValue
			});
			// The shared ItA.U envelope receives the target name, the inner request, and the
			// marker "optionset" in places 0 to 2.
			string envelope = ItA.U;
			string[] args = new string[3];
			args[0] = optionSetName;
			args[1] = request;
			args[2] = "optionset";
			result = AC.kL(envelope, args);
		}
		else
		{
			string attributeName = input.th(rms220i.IHN.Vc);
			string optionValue2 = input.th(rms220i.IHN.lJ);
			// {0} is the entity, {1} the attribute and {2} the value. The array below must keep
			// that order, or the names and the integer value end up in the wrong elements.
			string template2 = "<c:OrganizationRequest i:type=\"a:DeleteOptionValueRequest\">\n                <a:Parameters>\n                  <a:KeyValuePairOfstringanyType>\n                    <b:key>Value</b:key>\n                    <b:value i:type=\"d:int\" xmlns:d=\"http://www.w3.org/2001/XMLSchema\">{2}</b:value>\n                  </a:KeyValuePairOfstringanyType>\n                  <a:KeyValuePairOfstringanyType>\n                    <b:key>EntityLogicalName</b:key>\n                    <b:value i:type=\"d:string\" xmlns:d=\"http://www.w3.org/2001/XMLSchema\">{0}</b:value>\n                  </a:KeyValuePairOfstringanyType>\n                  <a:KeyValuePairOfstringanyType>\n                    <b:key>AttributeLogicalName</b:key>\n                    <b:value i:type=\"d:string\" xmlns:d=\"http://www.w3.org/2001/XMLSchema\">{1}</b:value>\n                  </a:KeyValuePairOfstringanyType>\n                </a:Parameters>\n                <a:RequestId i:nil=\"true\" />\n                <a:RequestName>DeleteOptionValue</a:RequestName>\n              </c:OrganizationRequest>\n";
			string request2 = AC.kL(template2, new string[]
			{
				entityName,
				attributeName,
				optionValue2
			});
			string envelope2 = ItA.U;
			string[] args2 = new string[3];
			args2[0] = entityName;
			args2[1] = request2;
			// The marker "entity" replaces "optionset" in the envelope for the attribute form.
			args2[2] = "entity";
			result = AC.kL(envelope2, args2);
		}
		return result;
	}
	public void IG(object response)
	{
		HNz<IIv> results = (HNz<IIv>)response;
		// Only results named DeleteOptionValue produce output. Each one gets its own te call, so a
		// list of several matching results yields several output records.
		for (int index = 0; index < results.br(); index++)
		{
			IIv item = results.hC(index);
			if (AC.tx(item.T, "DeleteOptionValue"))
			{
				if (item.a)
				{
					base.i.hr("success", "true");
				}
				else
				{
					base.i.hr("success", "false");
					base.i.hr("errorcode", item.p);
					base.i.hr("errormessage", item.x);
				}
				base.i.te();
			}
		}
	}
}
}
