/*
 * Holds the state and SOAP templates shared by entity operations. w must run first: it stores the
 * request item in bvl, takes e from it, reads the logfile and verbosity inputs, and may set the
 * pricing precision for the whole process. The static templates are filled by Cr.Wo with
 * positional values. M checks the record id placed into them, and B wraps a batch of request
 * fragments into an ExecuteMultiple body.
 */
using System.Data;
using System.Runtime.CompilerServices;

namespace alreza
{
	internal class bpM
	{
		/// <summary>
		/// Log file path; it stays null unless Cr.KY reports the logfile input as false.
		/// </summary>
		protected internal string W = null;

		/// <summary>
		/// Verbosity that w reads from the verbosity input through Cr.I, with 2 passed as the
		/// second argument.
		/// </summary>
		protected internal int a = 0;

		protected internal bau bvl;

		protected internal bCy e;

		/// <summary>
		/// One OrganizationRequest fragment with an Entity Target: {0} logical name, {1} attribute
		/// XML inserted as given, {2} id, {3} request type, {4} request name.
		/// </summary>
		protected internal static string l = "\n  <c:OrganizationRequest i:type=\"a:{3}\">\n    <a:Parameters>\n      <a:KeyValuePairOfstringanyType>\n        <b:key>Target</b:key>\n        <b:value i:type=\"a:Entity\">\n          <a:Attributes xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n{1}\n          </a:Attributes>\n          <a:EntityState i:nil=\"true\"/>\n          <a:FormattedValues xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n          <a:Id>{2}</a:Id>\n          <a:LogicalName>{0}</a:LogicalName>\n          <a:RelatedEntities xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n        </b:value>\n      </a:KeyValuePairOfstringanyType>\n    </a:Parameters>\n    <a:RequestId i:nil=\"true\" />\n    <a:RequestName>{4}</a:RequestName>\n  </c:OrganizationRequest>";

		/// <summary>
		/// The same fragment as l plus a {5} slot between Id and LogicalName for an extra element,
		/// so callers must supply six values.
		/// </summary>
		protected internal static string bvm = "\n  <c:OrganizationRequest i:type=\"a:{3}\">\n    <a:Parameters>\n      <a:KeyValuePairOfstringanyType>\n        <b:key>Target</b:key>\n        <b:value i:type=\"a:Entity\">\n          <a:Attributes xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n{1}\n          </a:Attributes>\n          <a:EntityState i:nil=\"true\"/>\n          <a:FormattedValues xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n          <a:Id>{2}</a:Id>\n          {5}\n          <a:LogicalName>{0}</a:LogicalName>\n          <a:RelatedEntities xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"/>\n        </b:value>\n      </a:KeyValuePairOfstringanyType>\n    </a:Parameters>\n    <a:RequestId i:nil=\"true\" />\n    <a:RequestName>{4}</a:RequestName>\n  </c:OrganizationRequest>";

		/// <summary>
		/// ExecuteMultiple body taking the joined request fragments as {0}, with ContinueOnError
		/// false and ReturnResponses true. It starts at soap:Body yet closes soap:Envelope, so it
		/// has to follow an envelope opening.
		/// </summary>
		protected internal static string r = "\n <soap:Body>\n   <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n     <request i:type=\"a:ExecuteMultipleRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n       <a:Parameters xmlns:b=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n         <a:KeyValuePairOfstringanyType>\n           <b:key>Requests</b:key>\n           <b:value i:type=\"c:OrganizationRequestCollection\" xmlns:c=\"http://schemas.microsoft.com/xrm/2012/Contracts\">{0}\n           </b:value>\n         </a:KeyValuePairOfstringanyType>\n         <a:KeyValuePairOfstringanyType>\n           <b:key>Settings</b:key>\n           <b:value i:type=\"c:ExecuteMultipleSettings\" xmlns:c=\"http://schemas.microsoft.com/xrm/2012/Contracts\">\n             <c:ContinueOnError>false</c:ContinueOnError>\n             <c:ReturnResponses>true</c:ReturnResponses>\n           </b:value>\n         </a:KeyValuePairOfstringanyType>\n       </a:Parameters>\n       <a:RequestId i:nil=\"true\"/>\n       <a:RequestName>ExecuteMultiple</a:RequestName>\n     </request>\n   </Execute>\n </soap:Body>\n</soap:Envelope>";

		public bpM()
		{
		}

		/// <summary>
		/// Call this before anything reads bvl or e; bpX.J calls it first.
		/// </summary>
		protected internal void w(bau b)
		{
			this.bvl = b;
			this.e = b.oP();
			Cr.F(b.oh(), this.e, false);
			if (!Cr.KY(this.bvl.ov("logfile")))
			{
				this.W = this.bvl.ov("logfile");
			}
			// Cr.I receives 2 alongside the raw verbosity input.
			this.a = Cr.I(this.bvl.ov("verbosity"), 2);
			string precision = this.e.oE("pricingdecimalprecision");
			if (!Cr.KY(precision))
			{
				// bDJ.v is static, so the precision read here affects every later user of bDJ in
				// the process, not only this instance.
				bDJ.v = Cr.I(precision, 0);
			}
		}

		/// <summary>
		/// Returns guid unchanged when it has the 8-4-4-4-12 dash layout, or the all-zero GUID when
		/// Cr.KY(guid) is true. Only the part count and part lengths are checked, not which
		/// characters they hold. Example: "ab-cd" splits into 2 parts and throws CoreException.
		/// </summary>
		protected internal static string M(string guid)
		{
			string[] parts;
			string result;
			if (!Cr.KY(guid))
			{
				parts = Cr.Wg(guid, "-");
				if (parts.Length != 5 || parts[0].Length != 8 || parts[1].Length != 4 || parts[2].Length != 4 || parts[3].Length != 4 || parts[4].Length != 12)
				{
					throw bgM.T("CoreException", "The new GUID {0} is illegal.", new object[] { guid });
				}
				result = guid;
			}
			else
			{
				result = "00000000-0000-0000-0000-000000000000";
			}
			return result;
		}

		/// <summary>
		/// Fills r's single {0} slot with the concatenated request fragments, such as several
		/// filled l or bvm templates.
		/// </summary>
		protected internal static string B(string requests)
		{
			string[] values = new string[] { requests };
			string body = Cr.Wo(bpM.r, values);
			return body;
		}
	}
}
