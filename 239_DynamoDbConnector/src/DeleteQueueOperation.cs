/*
 * Deletes the SQS queue named by the queue input. Execute builds a client and adds the platform
 * HTTP flag where required. It applies the shared connection settings, then passes the queue name
 * to ko. The same name is echoed to the queue output with success=true.
 */
using System.Collections;
using System.Data.Common;

namespace DynamoDbConnector {
	/// <summary>
	/// Represents the DeleteQueue API of Amazon SQS
	/// </summary>
	internal class DeleteQueueOperation : ConnectorBase {
		/// <summary>
		/// Holds the client from the latest Execute call; a new one is created every time.
		/// </summary>
		internal SqsClient sqsClient = null;
		internal static byte[] buffer;

		
		/// <summary>
		/// Entry point of the component 
		/// </summary>
		public void Execute(RequestContext context) {
			// The queue name is passed unchanged both to ko and to the queue output.
			string s_queue = context.Qc("queue");

			//Create SQS client with the given access, secret keys and various 
			//connection settings
			this.sqsClient = new SqsClient();
			// The flag is added before ApplyConnectionSettings, so the shared settings and
			// internalconfig entries follow it.
			if (ConnectorUtils.IsPlatformHttpClientUnsupported()) {
				ConnectorUtils.ApplyPlatformHttpClient(context,null);
				sqsClient.kG("UsePlatformHTTPClient=true");
				}
			ConnectionConfigurer.ApplyConnectionSettings(context, sqsClient);

			//Call API method accordingly with the input.
			sqsClient.ko(s_queue);
			
			// Set only when ko returns normally; if it throws, no outputs are written.
			context.QT("queue", s_queue);
			context.QT("success", "true");
			context.Qh("Queue deleted", s_queue);
		}
		
		/// <summary>
		/// Aws.deleteQueue function 
		/// </summary>
		public string GetDescriptor() {
			// The names declared here must match what Execute and ApplyConnectionSettings read;
			// timeout defaults to 60 and firewall_type to NONE.
			string description = "<rsb:info desc='Deletes a queue from the specified SQS account.'>" + AmazonItemSearch.NamespaceDeclaration + "<input name='accesskey' desc='The Access Key Id for the Amazon Web Services account.' default='' required=true source=aws_accesskey /><input name='secretkey' desc='The Secret Access Key for the Amazon Web Services account.' default='' required=true source=aws_secretkey style='password' /><input name='queue' desc='The name of the queue to delete.' required='true'/><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/></rsb:info>";

			return description;
		}
	} 
}
