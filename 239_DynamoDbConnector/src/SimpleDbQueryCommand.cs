/*
 * Runs a SimpleDB query through a QueryBuilder created with this instance and writes each item's
 * attributes to the context. The handlers keep currentItem between calls: MapOutputColumn writes
 * attribute columns, OnRow finishes the previous item when a different item name arrives, and
 * Execute finishes the last item after kn returns. Finishing an item writes the id column when
 * requested, meta:itemname and meta:nexttoken, then passes "Item <name>" to context.Qh. Execute
 * assigns context first because every handler that writes output uses it.
 */
using System.Data.SqlTypes;
using System.Data.Common;
using System;


namespace DynamoDbConnector
{
	internal class SimpleDbQueryCommand:IConnector,ISimpleDbCommandHandler
	{
		// Method used to provide XML description to query processor.
		public string GetDescription()
		{
		    return "<rsb:info desc='Retrieve items, and attributes, from a SimpleDB domain.'>" + 
				   AmazonItemSearch.NamespaceDeclaration +
				   "<ns prefix='meta' name='http://www.melmetro.com/ns?meta/' />" +
				   "<input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey />" +
				   ConnectorInfo.L +
				   "<input name=query             desc='The query statement to be executed. See the Amazon SimpleDB documentation for syntax.' required='true' />" +
				   "<input name=nexttoken           desc='String that tells Amazon SimpleDB where to start the in the list of results. This value would come from a previous call to &apos;amazonDbQuery&apos;.' />" +
				   "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />" +
				   "<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />" +
			       "<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
				   "<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />" +
				   "<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />" +
				   "<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />" +
				   "<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
				   "<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
				   "<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>" +
				   "<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />" +
				   "<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />" +
				   "<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />" +
				   "<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />" +
				   "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>" +
				   "<input name=internalconfig#     desc='Sets a configuration setting on component.'/>" +
				   "<output name=meta:itemname      desc='The name of the item.' />" +
				   "<output name=meta:nexttoken     desc='The next token for the query.  Returned only in the last item if the query results exceed the limits imposed by Amazon.' />" +
				   "<output name=*                  desc='Output varies depending on the &apos;query&apos; and the atttributes in the items retrieved.' />" +
				   "</rsb:info>"; 
		}

        public void Execute(ConnectorContext ctx)
        {
            // Keep the context for the callbacks.
            context = ctx;

		    bool flag;

			QueryBuilder builder = new QueryBuilder(this);

			// The block runs only when ApiHelper.P() returns true, setting UsePlatformHTTPClient
			// on the builder before ConnectorInfo.b is called with ctx and the builder.
			flag = !ApiHelper.P();
			if (!flag)
			{
				ApiHelper.Vq(ctx, null);
				builder.ks("UsePlatformHTTPClient=true");
			}
			ConnectorInfo.b(ctx,builder);
		    string query = ctx.Qc("query");
			string nexttoken = ctx.Qc("nexttoken");
			string maxitems = ctx.Qc("maxitems");
			// maxitems and nexttoken are passed only when yP returns false for them; the query
			// goes to kn after both.
			flag = ApiHelper.yP(maxitems);
			if (!flag){
				builder.ks("MaxNumberOfItems=" + maxitems);
			}
			flag = ApiHelper.yP(nexttoken);
			if (!flag){
				builder.g(nexttoken);
			}
			builder.kn(query); 
			
			// currentItem now holds the last item name seen, if any; this is the only place
			// meta:nexttoken gets builder.u(), so only the last item carries the token.
			flag = ApiHelper.yP(currentItem);
			if (!flag)
			{
				// With more than one id value, the loop writes the same map:id and id# pair once
				// for each index for which yP returns true; with one or none, the single LQ("id")
				// value decides. In both cases id# receives the item name.
				flag = context.Lo().LL("id") <= 1;
				if (!flag) {
					for (int i=0; i<context.Lo().LL("id"); i++) {
						flag = !ApiHelper.yP(context.Lo().Lo("id",i));
						if (!flag){
							context.QT("map:id","id");
							context.QT("id#", currentItem);
						}
					}
				}else {
					flag = !ApiHelper.yP(context.Lo().LQ("id"));
					if (!flag){
						context.QT("map:id","id");
						context.QT("id#", currentItem);
					}
				}
				context.QT("meta:itemname",currentItem);
				context.QT("meta:nexttoken",builder.u());
				context.Qh("Item " + currentItem, null);
			}
			
		}

		/// <summary>
		/// LogInfo, LogWarning, OnBegin, OnEnd and OnBinary have empty bodies; among the handlers
		/// only OnRow and MapOutputColumn write output.
		/// </summary>
		public void LogInfo(int code, string message)
		{
		}

		public void LogWarning(string name, string message)
		{
		}

		/// <summary>
		/// The column name comes from yh(attributeName); map:&lt;col&gt; records the original
		/// attribute name and &lt;col&gt;# the value. A CallbackException from the context is
		/// ignored here.
		/// </summary>
		public void MapOutputColumn(string itemName, string attributeName, string value)
		{
			try
			{
                string col = ApiHelper.yh(attributeName);
				context.QT("map:"+col,attributeName);
				context.QT(col+"#",value);
			}
			catch (CallbackException){}
		}

		public void OnBegin(string itemName)
		{
		}

		/// <summary>
		/// Finishes the previous item only when yP returns false for currentItem and itemName
		/// differs from it, so repeated calls for the same item add nothing. Items finished here
		/// get an empty meta:nexttoken. currentItem then becomes itemName, unless a
		/// CallbackException skips that assignment and leaves the old name in place.
		/// </summary>
		public void OnRow(string itemName)
		{
		    try
			{
				bool flag;

				flag = ApiHelper.yP(currentItem) || itemName.Equals(currentItem);
				if (!flag)
				{
					flag = context.Lo().LL("id") <= 1;
					if (!flag) {
						for (int i=0; i<context.Lo().LL("id"); i++) {
							flag = !ApiHelper.yP(context.Lo().Lo("id",i));
							if (!flag){
								context.QT("map:id","id");
								context.QT("id#", currentItem);
							}
						}
					}else {
                        flag = !ApiHelper.yP(context.Lo().LQ("id"));
                        if (!flag)
                        {
                            context.QT("map:id", "id");
                            context.QT("id#", currentItem);
                        }
                    }
					context.QT("meta:itemname",currentItem);
					context.QT("meta:nexttoken","");
					context.Qh("Item " + currentItem, null);
				}
				currentItem = itemName;
			}
			catch (CallbackException){}
		}

		public void OnEnd(string itemName)
		{
		}

		public void OnBinary(byte[] data, string name, string type, string text, bool[] flags)
		{
		}

		/// <summary>
		/// Assigned at the start of Execute; every handler that writes output uses it.
		/// </summary>
		ConnectorContext context;
		/// <summary>
		/// Name of the item whose columns are being gathered; null until the first OnRow that
		/// changes it.
		/// </summary>
		string currentItem = null;
	}
}
