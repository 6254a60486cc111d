/*
 * Builds a SOAP Assign request that gives a Target record to an Assignee user or team, and posts
 * it to the organization service. Oz drives the call in a fixed order: T, two IHN.V calls, V
 * filling the template, rX choosing the transport, then nJ sending. IG reports the outcome,
 * reusing the entity id that V stored in Q.
 */
using System;
using System.Security;

namespace rms220i
{
	internal class ItR : ItA, RY, ItN
	{
		public string Fl()
		{
			string result = "";
			return result;
		}
		protected internal string Q = "";
		protected internal string c = "";
		protected internal string N = "";
		protected internal string t = "";
		/// <summary>
		/// {0} and {1} fill the Target Id and LogicalName; {2} and {3} fill the Assignee Id and
		/// LogicalName. V supplies the values in that order.
		/// </summary>
		private static string AssignRequestTemplate = "\n  <soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" \n        xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"b:AssignRequest\"\n        xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\"\n        xmlns:b=\"http://schemas.microsoft.com/crm/2011/Contracts\">\n      <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n        <a:KeyValuePairOfstringanyType>\n          <c:key>Target</c:key>\n          <c:value i:type=\"a:EntityReference\">\n            <a:Id>{0}</a:Id>\n            <a:LogicalName>{1}</a:LogicalName>\n            <a:Name i:nil=\"true\" />\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n        <a:KeyValuePairOfstringanyType>\n          <c:key>Assignee</c:key>\n          <c:value i:type=\"a:EntityReference\">\n            <a:Id>{2}</a:Id>\n            <a:LogicalName>{3}</a:LogicalName>\n            <a:Name i:nil=\"true\" />\n          </c:value>\n        </a:KeyValuePairOfstringanyType>\n      </a:Parameters>\n      <a:RequestId i:nil=\"true\" />\n      <a:RequestName>Assign</a:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>";
		public void Oz(MxH a)
		{
			this.T(a);
			IHN.V(IHN.Q, this.v);
			IHN.V("_persist_serverversion", this.v);
			string text = this.V();
			IDe transport = this.rX();
			try
			{
				// The endpoint is the value read for IHN.Q with the 2011 Organization.svc path
				// appended.
				transport.nJ(this.v.tq(IHN.Q) + "/XRMServices/2011/Organization.svc", text);
			}
			catch (DY ex)
			{
				throw;
			}
			catch (global::System.Exception ex2)
			{
				throw IMv.H("CoreException", MqD.w(ex2), new object[0]);
			}
		}
		public void IG(object a)
		{
			// Q is set only by V, so a successful result reports a meaningful Id only if V ran
			// earlier on this instance, as it does inside Oz.
			IIv response = (IIv)a;
			if (response.a)
			{
				this.i.hr("success", "true");
				this.i.hr("Id", this.Q);
			}
			else
			{
				this.i.hr("success", "false");
				this.i.hr("errormessage", response.x);
			}
			this.i.te();
		}
		protected internal virtual string V()
		{
			// The four inputs are read and checked one after another. The first missing input
			// stops the method with a CoreException that names it.
			this.Q = this.v.tq(IHN.AU);
			if (AC.OJ(this.Q))
			{
				throw IMv.H("CoreException", "The EntityId is null or empty.", new object[0]);
			}
			this.c = this.v.tq(IHN.e);
			if (AC.OJ(this.c))
			{
				throw IMv.H("CoreException", "The EntitySet attribute is null or empty", new object[0]);
			}
			this.N = this.v.tq(IHN.Am);
			if (AC.OJ(this.N))
			{
				throw IMv.H("CoreException", "AssigneeId is null or empty.", new object[0]);
			}
			this.t = this.v.tq(IHN.AO);
			if (AC.OJ(this.t))
			{
				throw IMv.H("CoreException", "The assignee type attribute is null or empty", new object[0]);
			}
			// The assignee type becomes the Assignee LogicalName: user maps to systemuser, team
			// stays team, and anything else throws. Because {3} can only hold one of those two
			// fixed values, it is the only argument passed without Escape.
			if (AC.tx(this.t, "user"))
			{
				this.t = "systemuser";
			}
			else
			{
				if (AC.tx(this.t, "team"))
				{
					this.t = "team";
				}
				else
				{
					throw IMv.H("CoreException", "Input a value of User or Team for the assignee type.", new object[0]);
				}
			}
			return AC.kL(ItR.AssignRequestTemplate, new string[]
			{
				SecurityElement.Escape(this.Q),
				SecurityElement.Escape(this.c),
				SecurityElement.Escape(this.N),
				this.t
			});
		}
		protected internal virtual IDe rX()
		{
			return IDe.w(this.v, this.H(), this.M);
		}
		protected internal virtual IIK H()
		{
			return IIK.B(this);
		}
	}
}
