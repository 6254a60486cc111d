/*
 * Seven action classes each pair r, which returns a fixed descriptor string naming the action's
 * inputs and outputs, with m, which runs the action against an AF input. Every m starts the same
 * way: build an SRR; if DA.K() is true, hand the input to DA.rC and give the request the option
 * string UsePlatformHTTPClient=true through gA; then call SYx.h(input, request); then make the
 * operation-specific request calls. SYC, SYJ, SYR and SYO make their request calls in straight
 * order, then write success=true and call eb once. SYD, SYE and SYi pass themselves to the SRR
 * constructor and implement SYt. Their callbacks share instance fields with m, holding one domain,
 * item or flag between calls, and m handles whatever is still held after its request call returns.
 */
using System;

namespace lorviro150Y
{
	// SimpleDB DeleteAttributes Action Class
	internal class SYC : mG
	{
		/// <summary>
		/// Holds the AF passed to the latest m call.
		/// </summary>
		private AF actionFields;

		// METHODS

		// return the RSAPI XML that defines this action.
		public string r()
		{
			string returnString;
			// Three fixed literals are joined with SYZ.s right after the opening info tag and
			// SYx.V after the credential and domain inputs. The itemname, attrs#, domain,
			// meta:itemname and success names here are the same keys m reads and writes.
			returnString = "<rsb:info desc='Deletes the specified attributes from a SimpleDb Domain.'>" + SYZ.s + "<input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey /><input name=domain desc='The name of the Amazon SimpleDb domain.' required=true source=simpledb_domain />" + SYx.V + "<input name=itemname        desc='A unique item name for the row.' required=true /><input name=attrs#          desc='The names from the attributes to delete.' required=true /><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name=domain         desc='The affected domain.' /><output name=meta:itemname  desc='The affected item.' /><output name=attrs#         desc='The attributes deleted.' /><output name=success        desc='A boolean value indicating whether or not the attribute deletion was successful.' /></rsb:info>";
			return returnString;
		}

		// SimpleDB DeleteAttributes method
		public void m(AF input)
		{
			actionFields = input;

			SRR request = new SRR();
			int i;

			// This preamble is identical in every m in this file. The gA option is added before
			// SYx.h(input, request) runs, so the request already carries it at that point.
			if (DA.K()) {
				DA.rC(input, null);
				request.gA("UsePlatformHTTPClient=true");
			}

			// Runs after the optional gA call and before any domain, item or attribute call on the
			// request, the same position it takes in every action here.
			SYx.h(input, request);

			request.d(input.ef("domain"));
			// en("attrs") gives the loop bound and eQ("attrs", i) gives each value. With a bound
			// of 2, j receives eQ("attrs", 0) and then eQ("attrs", 1). With a bound of 0, neither
			// loop runs and gg is reached with no j calls.
			for (i = 0; i < input.en("attrs"); i++) {
				request.j(input.eQ("attrs", i));
			}
			// gg with the item name comes after every j call and after d has been given the
			// domain.
			request.gg(input.ef("itemname"));

			// Set metas
			input.ek("domain", input.ef("domain"));
			input.ek("meta:itemname", input.ef("itemname"));

			// Repeats the same values given to j under the single key attrs#, once per index and
			// in the same order.
			for (i = 0; i < input.en("attrs"); i++) {
				input.ek("attrs#", input.eQ("attrs", i));
			}
			// Reached only if no request call above threw, since nothing in this method catches.
			// This method never writes success as false.
			input.ek("success", "true");

			// eb is called once per m, with the item name folded into the first argument and null
			// as the second.
			input.eb("Attributes successfully deleted for itemname " + input.ef("itemname"), null);
		}
	}

	// SimpleDB DeleteDomain Action Class
	internal class SYJ : mG
	{
		// METHODS

		// return the RSAPI XML that defines this action.
		public string r()
		{
			string returnString;
			// This descriptor declares only success as output and has no item or attribute inputs,
			// so m reads nothing but domain and the shared settings.
			returnString = "<rsb:info desc='Deletes a SimpleDb Domain. Note that calling this operation on a domain that does not exist will not result in an error response.'>" + SYZ.s + "<input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey /><input name=domain desc='The name of the Amazon SimpleDb domain.' required=true source=simpledb_domain />" + SYx.V + "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name=success desc='A boolean value indicating whether or not the domain deletion was a success.' /></rsb:info>";
			return returnString;
		}

		// SimpleDB DeleteDomain method
		public void m(AF input)
		{
			SRR request = new SRR();

			if (DA.K()) {
				DA.rC(input, null);
				request.gA("UsePlatformHTTPClient=true");
			}

			SYx.h(input, request);
			// The one-argument d receives the domain, as in every domain-scoped action here, and
			// then the parameterless d is the only other operation call.
			request.d(input.ef("domain"));
			request.d();
			// Written only after both d calls return; an exception from either skips it and the eb
			// call.
			input.ek("success", "true");

			// Unlike SYC, the domain goes in eb's second argument instead of being folded into the
			// message text.
			input.eb("Domain deleted", input.ef("domain"));
		}
	}

	// SimpleDB DeleteItem Action Class
	internal class SYR : mG
	{
		// METHODS

		// return the RSAPI XML that defines this action.
		public string r()
		{
			string returnString;
			returnString = "<rsb:info desc='Deletes an entire item from a SimpleDb Domain.'>" + SYZ.s + "<input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey /><input name=domain desc='The name of the Amazon SimpleDb domain.' required=true source=simpledb_domain />" + SYx.V + "<input name=itemname    desc='A unique item name for the row.' required=true /><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name=success    desc='A boolean value indicating whether or not the delete was successful.' /></rsb:info>";
			return returnString;
		}

		// SimpleDB DeleteItem method
		public void m(AF input)
		{
			SRR request = new SRR();

			if (DA.K()) {
				DA.rC(input, null);
				request.gA("UsePlatformHTTPClient=true");
			}

			SYx.h(input, request);
			// Same order as SYC without the attribute list: d with the domain, then gg with the
			// item name, with no j calls before gg.
			request.d(input.ef("domain"));
			request.gg(input.ef("itemname"));
			input.ek("success", "true");

			input.eb("Item deleted", input.ef("itemname"));
		}
	}

	// SimpleDB GetAttributes Action Class
	internal class SYD : mG, SYt
	{
		/// <summary>
		/// Shared between m and the SYt callback U; m assigns it before building the request
		/// because U dereferences it.
		/// </summary>
		private AF fields;
		/// <summary>
		/// Set to true only in U and never reset, so once true it stays true for later m calls on
		/// the same instance.
		/// </summary>
		private bool foundAttributes = false;

		// METHODS

		// return the RSAPI XML that defines this action.
		public string r()
		{
			string returnString;
			// Declares output * because the keys U writes are built from whatever attribute names
			// it is called with.
			returnString = "<rsb:info desc='Retrieves a single item, and all of it&apos;s attributes from a SimpleDB Domain.'>" + SYZ.s + "<input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey /><input name=domain desc='The name of the Amazon SimpleDb domain.' required=true source=simpledb_domain />" + SYx.V + "<input name=itemname        desc='The name of the item to retrieve.' required=true /><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name=meta:itemname  desc='The name of the item.' /><output name=*              desc='Output varies depending on item attributes.' /></rsb:info>";
			return returnString;
		}

		// SimpleDB GetAttributes method
		public void m(AF input)
		{
			fields = input;
			// The request is built with this, the SYt implementation whose U writes into fields.
			SRR request = new SRR(this);

			if (DA.K()) {
				DA.rC(input, null);
				request.gA("UsePlatformHTTPClient=true");
			}

			SYx.h(input, request);
			request.d(fields.ef("domain"));
			// gm receives the item name after d has the domain. The check below depends on U
			// having been called on this instance by the time gm returns.
			request.gm(input.ef("itemname"));
			// If U was never called, no meta:itemname is written and eb is not called, so an item
			// with no attributes produces nothing.
			if (foundAttributes) {
				// meta:itemname is added after any keys U wrote, then eb is called once for the
				// whole item.
				fields.ek("meta:itemname", input.ef("itemname"));
				fields.eb("Item " + input.ef("itemname"), null);
			}
		}

		// Begin SimpleStore Interface
		public void Ib(int code, string text)
		{
		}

		/// <summary>
		/// Ia, Ib, Ic, Ig, Iw and V have empty bodies here; of the SYt callbacks, only U has an
		/// effect in this class.
		/// </summary>
		public void Ia(string name, string value)
		{
		}

		/// <summary>
		/// Each attribute becomes two keys. With X = DA.Sh("Size") and value "10", the calls are
		/// ek(X + "#", "10") and ek("map:" + X, "Size").
		/// </summary>
		public void U(string itemName, string attrName, string attrValue)
		{
			try {
				// Flagged before DA.Sh runs, so an attribute whose mapping throws Ah still counts
				// as found even though its two keys are skipped.
				foundAttributes = true;
				string mappedName = DA.Sh(attrName);
				fields.ek(mappedName + "#", attrValue);
				fields.ek("map:" + mappedName, attrName);
			} catch (Ah) {
			}
		}

		public void Ic(string domain)
		{
		}

		public void Ig(string itemName)
		{
		}

		public void Iw(string text)
		{
		}

		public void V(byte[] data, string first, string second, string third, bool[] flags)
		{
		}
		// End SimpleStore Interface
	}

	// SimpleDB ListDomains Action Class
	internal class SYE : mG, SYt
	{
		/// <summary>
		/// Shared with the callbacks; m assigns it before the request call so Ic can write into it.
		/// </summary>
		private AF fields;
		/// <summary>
		/// A field rather than a local because Ic reads request.v() and needs the same request m
		/// built.
		/// </summary>
		private SRR request = null;
		/// <summary>
		/// Holds the newest domain passed to Ic that has not been written yet. Each domain is
		/// written one step late, so the last one can be given the token check in m.
		/// </summary>
		private string pendingDomain = null;

		// METHODS

		// return the RSAPI XML that defines this action.
		public string r()
		{
			string returnString;
			// The maxdomains and nexttoken inputs feed the MaxNumberOfDomains option and the u
			// call in m.
			returnString = "<rsb:info desc='Lists the available SimpleDb Domains.'>" + SYZ.s + "<input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey />" + SYx.V + "<input name=maxdomains  desc='The maximum number of domains you want returned. The range of this value is 1 to 100.' default='100'/><input name=nexttoken   desc='String that tells Amazon SimpleDB where to start the list of domain names. This value would come from a previous call to &apos;amazonDbListDomains&apos;.' /><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name=domain     desc='The name of the domain.' /><output name=nexttoken  desc='The next token for the list of domains. Returned only in the last item if the number of domains exceeds &apos;maxdomains&apos;. Can be passed into subsequents calls to &apos;amazonDbListDomains&apos; to retrieve more results.' /></rsb:info>";
			return returnString;
		}

		// SimpleDB ListDomains method
		public void m(AF input)
		{
			fields = input;
			// Built with this, so the SYt callbacks belong to the object whose pendingDomain and
			// fields m reads after M().
			request = new SRR(this);
			string maxDomains, nextToken;

			if (DA.K()) {
				DA.rC(input, null);
				request.gA("UsePlatformHTTPClient=true");
			}

			SYx.h(input, request);
			maxDomains = input.ef("maxdomains");
			// When DA.Sq(maxDomains) is false, the option is "MaxNumberOfDomains=" plus the raw
			// value. For example, "25" gives "MaxNumberOfDomains=25"; no range check happens here.
			if (!DA.Sq(maxDomains)) {
				request.gA("MaxNumberOfDomains=" + maxDomains);
			}
			nextToken = input.ef("nexttoken");
			if (!DA.Sq(nextToken)) {
				request.u(nextToken);
			} else {
				// Set to an empty string when unused so the ToLower comparison after M() always
				// has a non-null left-hand token to compare against.
				nextToken = "";
			}

			// M is the only operation call. Afterwards, pendingDomain holds the last domain Ic
			// received that has not been written.
			request.M();

			if (pendingDomain != null) {
				fields.ek("domain", pendingDomain);

				// Compared case-insensitively. With input token "AbC" and v() returning "abc",
				// nexttoken is written as "". If v() returns "xyz", "xyz" is written.
				if (!request.v().ToLower().Equals(nextToken.ToLower())) {
					fields.ek("nexttoken", request.v());
				} else {
					fields.ek("nexttoken", "");
				}
				// eb is called once for the final held domain, after its domain and nexttoken
				// keys.
				fields.eb("Domain " + pendingDomain, null);
			}
		}

		// Begin SimpleStore Interface
		public void Ib(int code, string text)
		{
		}

		/// <summary>
		/// Only Ic does anything in this class; the other SYt callbacks are empty.
		/// </summary>
		public void Ia(string name, string value)
		{
		}

		public void U(string itemName, string attrName, string attrValue)
		{
		}

		/// <summary>
		/// Writes the previously held domain before holding the new one. If domains A, B and C
		/// arrive in turn, A is written when B arrives, B when C arrives, and C is left for m.
		/// </summary>
		public void Ic(string domain)
		{
			if (pendingDomain != null) {
				// Any exception while writing the held domain is swallowed, and pendingDomain is
				// still replaced below.
				try {
					fields.ek("domain", pendingDomain);
					// Domains written here get request.v() as nexttoken directly, without the
					// comparison m applies to the last one.
					fields.ek("nexttoken", request.v());
					fields.eb("Domain " + pendingDomain, null);
				} catch (System.Exception) {}
			}
			pendingDomain = domain;
		}

		public void Ig(string itemName)
		{
		}

		public void Iw(string text)
		{
		}

		public void V(byte[] data, string first, string second, string third, bool[] flags)
		{
		}
		// End SimpleStore Interface
	}

	// SimpleDB PutAttributes Action Class
	internal class SYO : mG
	{
		// METHODS

		// return the RSAPI XML that defines this action.
		public string r()
		{
			string returnString;
			returnString = "<rsb:info desc='Puts attributes on a SimpleDb Domain.'>" + SYZ.s + "<input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey /><input name=domain desc='The name of the Amazon SimpleDb domain.' required=true source=simpledb_domain />" + SYx.V + "<input name=itemname        desc='A unique item name for the row.' required=true /><input name=attrs:*         desc='The name/value pairs to add to the row.' required=true /><input name=map:*           desc='The map for the attributes.' /><input name=replace#        desc='A list of attributes that are to be replaced.' /><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name=success        desc='A boolean value indicating whether or not the put was successful.' /></rsb:info>";
			return returnString;
		}

		// SimpleDB PutAttributes method
		public void m(AF input)
		{
			SRR request = new SRR();
			int i;

			if (DA.K()) {
				DA.rC(input, null);
				request.gA("UsePlatformHTTPClient=true");
			}

			SYx.h(input, request);
			request.d(input.ef("domain"));

			string[] attrNames;
			// The entries are used as keys: each has its attrs: text stripped to form the field
			// name, and each is also passed to ef for its value.
			attrNames = input.IS().IS("attrs:*");

			string[] mapNames;
			mapNames = input.IS().IS("map:*");

			// Create replace list
			string[] replaceNames;
			// Each replace# entry is passed through ef below, and the result is compared with the
			// stripped attribute names.
			replaceNames = input.IS().IS("replace#");

			// A null array is treated as empty by this guard; then no t calls happen, but gj still
			// runs.
			for (i = 0; attrNames != null && i < attrNames.Length; i++) {
				bool replace = false;
				// Replace removes every "attrs:" occurrence, so "attrs:Color" becomes "Color".
				string fieldname = attrNames[i].Replace("attrs:", "");

				// The loop does not stop at the first match, but one match is enough. If an
				// entry's ef value is "color", it matches fieldname "Color", so replace is true.
				for (int j = 0; replaceNames != null && j < replaceNames.Length; j++) {
					if (input.ef(replaceNames[j]).ToLower().Equals(fieldname.ToLower())) {
						replace = true;
					}
				}

				// The name given to t is what SYx.D returns for the stripped name and the map:
				// entries. The value still comes from the unstripped attrs: key.
				request.t(SYx.D(fieldname, mapNames, input), input.ef(attrNames[i]), replace);
			}

			// gj with the item name follows every t call.
			request.gj(input.ef("itemname"));
			input.ek("success", "true");

			input.eb("Attributes successfully put with ItemName " + input.ef("itemname"), null);
		}
	}

	// SimpleDB Search Action Class
	internal class SYi : mG, SYt
	{
		/// <summary>
		/// Shared with U and Ig, which write attribute keys and finish items into it while m holds
		/// the request.
		/// </summary>
		private AF fields;
		/// <summary>
		/// The item whose attributes are being gathered. Ig finishes it when a different name
		/// arrives, and m finishes the last one.
		/// </summary>
		private string currentItem = null;

		// METHODS

		// return the RSAPI XML that defines this action.
		public string r()
		{
			string returnString;
			// Adds a meta namespace declaration that the other descriptors lack, matching the
			// meta:itemname and meta:nexttoken outputs.
			returnString = "<rsb:info desc='Retrieve items, and attributes, from a SimpleDB domain.'>" + SYZ.s + "<ns prefix='meta' name='http://www.melmetro.com/ns?meta/' /><input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey />" + SYx.V + "<input name=query             desc='The query statement to be executed. See the Amazon SimpleDB documentation for syntax.' required='true' /><input name=nexttoken           desc='String that tells Amazon SimpleDB where to start the in the list of results. This value would come from a previous call to &apos;amazonDbQuery&apos;.' /><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name=meta:itemname      desc='The name of the item.' /><output name=meta:nexttoken     desc='The next token for the query.  Returned only in the last item if the query results exceed the limits imposed by Amazon.' /><output name=*                  desc='Output varies depending on the &apos;query&apos; and the atttributes in the items retrieved.' /></rsb:info>";
			return returnString;
		}

		// SimpleDB Search method
		public void m(AF input)
		{
			this.fields = input;

			SRR request = new SRR(this);
			string query, nexttoken, maxitems;
			int i;

			if (DA.K()) {
				DA.rC(input, null);
				request.gA("UsePlatformHTTPClient=true");
			}

			SYx.h(input, request);
			query = input.ef("query");
			nexttoken = input.ef("nexttoken");
			maxitems = input.ef("maxitems");
			// The option and the u call are added only when DA.Sq returns false for the value, as
			// in SYE.
			if (!DA.Sq(maxitems)) {
				request.gA("MaxNumberOfItems=" + maxitems);
			}
			if (!DA.Sq(nexttoken)) {
				request.u(nexttoken);
			}
			// gT with the query is the only operation call. After it returns, currentItem names
			// the last item Ig accepted, if any.
			request.gT(query);

			// Set the id column and nextoken
			if (!DA.Sq(currentItem)) {
				// When II("id") is above 1, each index whose Ip("id", i) passes DA.Sq writes the
				// map:id/id# pair again. With 3 entries of which 2 pass, the pair is written
				// twice. Otherwise a single Ie("id") check decides.
				if (this.fields.Ip().II("id") > 1) {
					for (i = 0; i < this.fields.Ip().II("id"); i++) {
						if (DA.Sq(this.fields.Ip().Ip("id", i))) {
							this.fields.ek("map:id", "id");
							this.fields.ek("id#", currentItem);
						}
					}
				} else {
					if (DA.Sq(this.fields.Ip().Ie("id"))) {
						this.fields.ek("map:id", "id");
						this.fields.ek("id#", currentItem);
					}
				}

				// Unlike items finished in Ig, the last item gets meta:nexttoken from request.v(),
				// so only the final row carries the token.
				this.fields.ek("meta:itemname", currentItem);
				this.fields.ek("meta:nexttoken", request.v());

				this.fields.eb("Item " + currentItem, null);
			}
		}

		// Begin SimpleStore Interface
		public void Ib(int code, string text)
		{
		}

		public void Ia(string name, string value)
		{
		}

		/// <summary>
		/// Uses the same two-key mapping as SYD.U, but map: is written first. An Ah from DA.Sh or
		/// either ek skips only this attribute.
		/// </summary>
		public void U(string itemName, string attrName, string attrValue)
		{
			try {
				string mappedName = DA.Sh(attrName);

				this.fields.ek("map:" + mappedName, attrName);
				this.fields.ek(mappedName + "#", attrValue);
			} catch (Ah) {
			}
		}

		public void Ic(string domain)
		{
		}

		public void Ig(string itemName)
		{
			try {
				// With currentItem "X", a call with "X" writes nothing and keeps X. A call with
				// "Y" finishes X and then holds Y.
				if (DA.Sq(currentItem) || itemName.Equals(currentItem)) {
				} else {
					// This id block repeats the one in m; any change to how id is filled must be
					// made in both places.
					if (this.fields.Ip().II("id") > 1) {
						for (int i = 0; i < this.fields.Ip().II("id"); i++) {
							if (DA.Sq(this.fields.Ip().Ip("id", i))) {
								this.fields.ek("map:id", "id");
								this.fields.ek("id#", currentItem);
							}
						}
					} else {
						if (DA.Sq(this.fields.Ip().Ie("id"))) {
							this.fields.ek("map:id", "id");
							this.fields.ek("id#", currentItem);
						}
					}

					this.fields.ek("meta:itemname", currentItem);
					// Items finished here always get an empty meta:nexttoken; only m supplies a
					// token.
					this.fields.ek("meta:nexttoken", "");

					this.fields.eb("Item " + currentItem, null);
				}
				// Runs whether or not a row was finished. If an Ah is thrown above, it is skipped
				// and currentItem keeps the old name.
				currentItem = itemName;
			} catch (Ah) {
			}
		}

		public void Iw(string text)
		{
		}

		public void V(byte[] data, string first, string second, string third, bool[] flags)
		{
		}
		// End SimpleStore Interface
	}
}
