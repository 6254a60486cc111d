/*
 * Runs an Amazon item search and describes the inputs it accepts. Run stores the context in the
 * inherited search state and registers seven pairs of input names and request names. It sets a
 * table path and a category, calls Connect, and then hands fixed and user-supplied request
 * parameters to connectionBuilder before ApplyConfigValues runs. Describe returns the matching
 * rsb:info definition, built from literal input tags plus fragments shared through
 * AmazonItemSearch. The 'amzparameters' input listed there is the comma list that Run turns into
 * key and value pairs.
 */
using System;

namespace DynamoDbConnector
{
	internal class AmazonItemSearch2 : AmazonItemSearch, IConnector
	{
		public void Run(ConnectorContext scriptContainer)
		{
			ConnectionSettings = scriptContainer;

			ReleaseResources();
			WildcardPattern = "amz";

			// Each call pairs an input name used in Describe (left) with a request name (right).
			// For example, 'page' goes with 'ItemPage' and 'category' goes with 'SearchIndex'.
			this.SettingNames.q("keywords", "Keywords");
			this.SettingNames.q("associatesid", "AssociateTag");
			this.SettingNames.q("page", "ItemPage");
			this.SettingNames.q("category", "SearchIndex");
			this.SettingNames.q("title", "Title");
			this.SettingNames.q("minprice", "MinimumPrice");
			this.SettingNames.q("maxprice", "MaximumPrice");

			// The table path names the Item elements under /ItemSearchResponse/Items. The category
			// is read from the 'category' input, whose default in Describe is
			// AmazonItemSearch.CategoryAll.
			CurrentTable = "/ItemSearchResponse/Items/Item";
			CurrentCategory = scriptContainer.Qc("category");
			Connect();
			// These fixed values are set after Connect and before the user's amzparameters. A user
			// pair with the same key, such as Condition=New, therefore reaches connectionBuilder.M
			// after Condition=All.
			connectionBuilder.k(10);
			connectionBuilder.M("ResponseGroup", "Large");
			connectionBuilder.M("Availability", "Available");
			connectionBuilder.M("Condition", "All");
			// Any exception raised while reading or applying amzparameters is caught and
			// discarded. Pairs applied before the failure stay in place, and Run still reaches
			// ApplyConfigValues.
			try
			{
				string parameterlist = scriptContainer.Qc("amzparameters");
				string[] parse = StringUtil.P(parameterlist, ",");

				for (int i = 0; i < parse.Length; i++)
				{
					string p = parse[i];
					// The loop takes s[0] as the key and s[1] as the value. A piece whose '='
					// result has fewer than two entries is skipped, and any entries past the
					// second are ignored.
					string[] s = StringUtil.P(p, "=");
					if (s.Length < 2)
						continue;
					string key = s[0];
					string value = s[1];
					connectionBuilder.M(key, value);
				}
			}
			catch (Exception)
			{
			}
			// Runs last, after both the fixed parameters and any amzparameters pairs have been
			// handed to connectionBuilder.M.
			ApplyConfigValues();
		}

		public string Describe()
		{
			// The definition is a single string of concatenated tags. Besides the literal inputs,
			// it takes the fragments named AssociatesIdInput, PageInput, ReviewInput, LocaleInput
			// and OutputDefinitions from AmazonItemSearch.
			string filestr = "<rsb:info desc='Searches Amazon for general merchandise based on title or keywords.'>" + AmazonItemSearch.NamespaceDeclaration;
			filestr += "<input name='keywords' desc='Space separated list of keywords to search for.' />";
			filestr += "<input name='title' desc='A title to search for.' />";
			filestr += "<input name='amzparameters' desc='Comma separated list of Amazon ItemSearch request parameters to include in the search (e.g. Artist=John,MusicLabel=Alpha).' />";
			// Prices are whole pennies, so 2500 stands for $25. In Run these two inputs are paired
			// with MinimumPrice and MaximumPrice.
			filestr += "<input name=minprice desc='The minimum price for results, must be specified in pennies (i.e. 100 for $1).' />";
			filestr += "<input name=maxprice desc='The maximum price for results, must be specified in pennies (i.e. 100 for $1).' />";
			filestr += "<input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/>";
			filestr += "<input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/>";
			filestr += "<input name=authtoken           desc='The access token id for Google web application.'/>";
			filestr += AmazonItemSearch.AssociatesIdInput;
			filestr += AmazonItemSearch.PageInput;
			filestr += AmazonItemSearch.ReviewInput;
			filestr += AmazonItemSearch.LocaleInput;
			filestr += "<input name=category desc='Amazon category, to search under.'values='" + AmazonItemSearch.AllCategories + "' default='" + AmazonItemSearch.CategoryAll + "'/>";
			filestr += "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />";
			filestr += "<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />";
			filestr += "<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />";
			filestr += "<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />";
			filestr += "<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />";
			filestr += "<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />";
			filestr += "<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />";
			filestr += "<input name='proxy_authtoken'   desc='The proxy authentication token.' />";
			filestr += "<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>";
			filestr += "<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />";
			filestr += "<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />";
			filestr += "<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />";
			filestr += "<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />";
			filestr += "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>";
			filestr += "<input name=internalconfig#     desc='Sets a configuration setting on component.'/>";
			filestr += AmazonItemSearch.OutputDefinitions;
			// The wildcard output stands for fields that vary with the chosen category, beyond
			// those declared in OutputDefinitions.
			filestr += "<output name='*'                desc='Other output dependent on the search category.'/>";
			filestr += "</rsb:info>";
			return filestr;
		}
	}
}
