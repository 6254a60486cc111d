using System;
using rsbUtils150S;

namespace Xero.Scripts
{
    /// <summary>
    /// Performs the send command on an Xero resource.
    /// </summary>
    internal class XeroSendDataOperation : kkM, DY
    {
        /// <summary>
        /// Provides additional information about this MelmeTro resource. 
        /// </summary>
        /// <returns>Returns an xml string.</returns>
        public string GetDescription()
        {
            // Builds the self-description XML. Each input element documents one parameter that
            // Execute reads from its target.
            GD sb = new GD();
			sb.xm("<rsb:info                            desc='Performs an INSERT (put) on the desired Xero object.' >");
			sb.xm(kkM.C);
			sb.xm(kkM.D);
			sb.xm("<input name='Resource'               desc='The API resource of Xero, used in the URL.' required=true />");
			sb.xm("<input name='xmlRequestPath#'        desc='Collection of XML request paths to be renamed, each path must have an xmlRequestPathValue matching it.' />");
			sb.xm("<input name='xmlRequestPathValue#'   desc='Collection of XML request path values (the attribute value of the xmlRequestPath), each value must have an xmlRequestPath matching it.' />");
			sb.xm("<input name='Operation'              desc='The type of operation you wish to perform when submitting the Xero data.' values='INSERT,UPDATE' required=true />");
			sb.xm("<input name='XeroAppAuthentication'  desc='The type of application authentication to be used when connecting to Xero.' values='PUBLIC,PRIVATE,PARTNER' default='PUBLIC' />");
			sb.xm(kkM.T);
			sb.xm("<output name='*'                     desc='Entities may be returned with many values.' />");
			sb.xm("</rsb:info>");
            return sb.ToString();
		}

        /// <summary>
        /// Posts XML via the api.
        /// </summary>
		/// <inputs>
		/// <input name='Resouce' type='string' required='true'>The Xero resource to be updated.</input>
		/// <input name='xmlRequestPath' type='string' required='' hasMultipleValues='true'>
		/// Collection of paths to be renamed, each path must have an 
		/// xmlRequestPathValue matching it.
		/// </input>
		/// <input name='xmlRequestPathValue' type='string' required='' hasMultipleValues='true'>
		/// Collection of values (the attribute value of the xmlRequestPath),
		/// each value must have an xmlRequestPath matching it.
		/// </input>
		/// <input name='Operation' type='string' required='true'>
		/// The type of operation you wish to perform when submitting the
		/// Xero data.
		/// </input>
		/// <input name='XeroAppAuthentication' type='string' required='' default='PUBLIC'>
		/// The type of application authentication used when connecting
		/// to Xero.
		/// 	© PUBLIC     = Data Is Available for Any Application.
		/// 	© PRIVATE    = Data Can Only Be Accessed By Private Applications.
		/// 	© PARTNER    = Data Is Available for Partner Applications.
		/// </input>
		/// </inputs>
		/// <returns>
		/// <output name='AccountId'      type='string'>The id of this entity.</output>
		/// <output name='This'           type='Anything'>Entities may be returned.</output>
		/// </returns>
        public void Execute(qb target)
        {
			// Resource is required because it is both the URL suffix and the prefix removed from
			// every request path.
			this.l = target;
			this.L = Ps.Gw(l.BO("Resource"), "");
			if (Ps.lP(this.L))
			{
				throw new qs("XeroOpsSendData", "Resource must be set.");
			}

			// The endpoint is the base from kkM.g with the resource name appended.
			string url = kkM.g + L;

			//Pull in the required bits.
			kTf sd = new kTf();
			sd.n(false);
			// Paths and values are paired by index, so the two lists must have the same length
			// before the loop reads them.
			if (target.BQ("xmlRequestPath") != target.BQ("xmlRequestPathValue"))
			{
				throw new qs("XeroOpsSendData", "You must specify an xmlRequestPath for each xmlRequestPathValue, and vice versa.");
			}
			for (int i = 0; i < target.BQ("xmlRequestPath"); i++)
			{
				string path = target.BH("xmlRequestPath", i);
				// Paths may arrive absolute under the response root. Removing "/Response/" plus
				// the resource makes them relative, so "/Response/Invoices/Invoice/Date" becomes
				// "/Invoice/Date" for resource Invoices.
				string removal = "/Response/" + L;
				if (path.StartsWith(removal))
				{
					path = NY.xm(path, removal.Length);
				}
				sd.xN(path, target.BH("xmlRequestPathValue", i));
			}
			string xml = sd.ToString();
			kTb http = new kTb(target.xI());
			http.U(url);
			http.X("application/xml");
			http.s("UTF-8");
			// The body is trimmed before encoding, so leading or trailing whitespace from the
			// builder is never sent.
			http.j(kDi.U(xml.Trim()));

			string response = "";
			string operation = target.BO("Operation");
			try
			{
				// INSERT is sent as PUT and UPDATE as POST. Any other value throws inside the try,
				// so it goes through the same catch and cleanup.
				if (NY.xY(operation, "INSERT"))
				{
					http.w(a(url, "PUT"));
					response = http.V();
				}
				else if (NY.xY(operation, "UPDATE"))
				{
					http.w(a(url, "POST"));
					response = http.j();
				}
				else
				{
					throw new qs("XeroOpsSendData", "Invalid operation type specified.");
				}
			}
			catch(qs se)
			{
				// Service errors are handed to f along with the value from http.e(), instead of
				// leaving this method as a raw exception.
				f(target, se.j(), http.e());
			}
			finally
			{
				// Cleanup runs on every path, including after a thrown qs, unless http.i() reports
				// it is not needed.
				if (!http.i())
				{
					http.r();
				}
			}
			target.BD("success", "true");
			target.BD("responseXml", response);

			target.xS();
		}
    }
}
