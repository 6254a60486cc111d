/*
 * Creates an SQS queue and reports the result. Execute reads queue and vtimeout and builds a
 * client. It sets the platform HTTP flag when required, applies the shared connection settings and
 * sets the visibility timeout when one is given. It then passes the queue name to kI. The string
 * kI returns is written to the queue output with success=true. GetDescriptor returns the metadata
 * that lists these inputs and outputs.
 */
using System.Collections;
using System.Data.Common;

namespace DynamoDbConnector {
	/// <summary>
	/// Represents the CreateQueue API of Amazon SQS
	/// </summary>
	internal class CreateQueueOperation : ConnectorBase {
		/// <summary>
		/// Replaced by a new client on each Execute call, so it holds the client from the latest
		/// call only.
		/// </summary>
		internal SqsClient sqsClient = null;

		
		/// <summary>
		/// Entry point of the component 
		/// </summary>
		public void Execute(RequestContext context) {
			// Read before the client exists; queue is later reused as an output name and gets a
			// different value there.
			string s_queue = context.Qc("queue");
			string s_vtimeout = context.Qc("vtimeout");

			//Create SQS client with the given access and secret keys and various 
			//connection settings
			this.sqsClient = new SqsClient();
			// The platform flag is set before ApplyConnectionSettings, so those settings and any
			// internalconfig entries reach kG after it.
			if (ConnectorUtils.IsPlatformHttpClientUnsupported()) {
				ConnectorUtils.ApplyPlatformHttpClient(context,null);
				sqsClient.kG("UsePlatformHTTPClient=true");
				}
			ConnectionConfigurer.ApplyConnectionSettings(context, sqsClient);

			//Call API method accordingly with the input.
			if (s_vtimeout != null) sqsClient.kw(NumberParser.ParseIntOrDefault(s_vtimeout));

			// The visibility timeout on the line above is set only when vtimeout is not null; kI
			// runs after it, and the string it returns replaces the queue name in the queue
			// output.
			string queueurl = sqsClient.kI(s_queue);

			context.QT("queue", queueurl);
			// Reached only if nothing above threw, so a failed call writes none of these outputs.
			context.QT("success", "true");
			context.Qh("Queue created", queueurl);
		}
		
		/// <summary>
		/// Aws.createQueue function 
		/// </summary>
		public string GetDescriptor() {
			// Input names here must match those read by Execute and ApplyConnectionSettings;
			// vtimeout defaults to 30 and timeout to 60.
			string description = "<rsb:info desc='Creates a new queue in the specified SQS account.'>" + AmazonItemSearch.NamespaceDeclaration + "<input name='accesskey' desc='The Access Key Id for the Amazon Web Services account.' default='' required=true source=aws_accesskey /><input name='secretkey' desc='The Secret Access Key for the Amazon Web Services account.' default='' required=true source=aws_secretkey style='password' /><input name='queue' desc='A name for the new queue.' required='true'/><input name='vtimeout' desc='A visibility timeout for the queue.  This value is the number of seconds for which messages will not be exposed after it is retrieved with ReceiveMessages.' default='30' /><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name='queue' desc='The id of the newly created queue.' /><output name='success' desc='True if the queue was successfully created. Otherwise, false.' /></rsb:info>";

			return description;
		}
	} 
}
