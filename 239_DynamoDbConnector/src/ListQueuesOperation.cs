/*
 * Lists SQS queues and turns each reported queue into a result row. Execute keeps the context and
 * creates a client with this object as its IQueueListener. It applies the platform flag and
 * connection settings, sets the prefix when one is given and calls C. Rows come only from
 * OnQueueUrlReceived, which writes queue and queueurl and then calls LF. All other listener
 * methods have empty bodies.
 */
using System.Data.Common;

namespace DynamoDbConnector {
	/// <summary>
	/// Represents the ListQueues API of Amazon SQS
	/// </summary>
	internal class ListQueuesOperation : ConnectorBase, IQueueListener {
		/// <summary>
		/// Stored by Execute so the listener callback writes rows to the same request.
		/// </summary>
		internal RequestContext context;
		internal SqsClient sqsClient = null;
		/// <summary>
		/// Receives a ConfigException raised while a row is written, instead of letting it leave
		/// the callback.
		/// </summary>
		internal ConfigException error = null;



		/// <summary>
		/// Entry point of the component 
		/// </summary>
		public void Execute(RequestContext context) {
			// Must be set before C is called, because OnQueueUrlReceived writes through this
			// field.
			this.context = context;
			string prefix = context.Qc("prefix");

			//Create SQS client with the given access and secret keys and various 
			//connection settings
			this.sqsClient = new SqsClient(this);
			if (ConnectorUtils.IsPlatformHttpClientUnsupported()) {
				ConnectorUtils.ApplyPlatformHttpClient(context,null);
				sqsClient.kG("UsePlatformHTTPClient=true");
			}
			ConnectionConfigurer.ApplyConnectionSettings(context, sqsClient);


			//Call API method accordingly with the input.
			if (prefix != null) sqsClient.ka(prefix);
			// C runs after the prefix is applied; when prefix is null, ka is never called.
			sqsClient.C();
		}
		
		/// <summary>
		/// Aws.listQueues function 
		/// </summary>
		public string GetDescriptor() {
			// The queue and queueurl outputs declared here are the names OnQueueUrlReceived
			// writes.
			string description = "<rsb:info desc='Lists all queues in the specified SQS account.'>" + AmazonItemSearch.NamespaceDeclaration + "<input name='accesskey' desc='The Access Key Id for the Amazon Web Services account.' default='' required=true source=aws_accesskey /><input name='secretkey' desc='The Secret Access Key for the Amazon Web Services account.' default='' required=true source=aws_secretkey style='password' /><input name='prefix' desc='Only show queues with names starting with the prefix specified.'/><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name='queue' desc='The name of the queue.'/><output name='queueurl' desc='The queue URL for a queue.'/></rsb:info>";

			return description;
		}
		
		/// <summary>
		/// Required by IQueueListener; left empty, like every handler here except
		/// OnQueueUrlReceived.
		/// </summary>
		public void OnIndexedText(int index, string text) {
			
		}
		
		public void OnIndexedName(int index, string name) {
			
		}
		
		public void OnNamedValue(string name, string value) {
		}
		
		public void OnBinaryPayload(int id, long status, int length, byte[] data) {
		}
		
		public void OnIndexedLabel(int index, string label) {
		}
		
		public void OnIndexOnly(int index) {
		}
		
		public void OnCountOnly(int count) {
		}
		
		public void OnNamedIndexedText(string name, int index, string text) {
		}
		
		public void OnSingleText(string text) {
		}
		
		public void OnFlagsPayload(byte[] data, string first, string second, string third, bool[] flags) {
		}
		
		public void OnQuadText(string first, string second, string third, string fourth) {
		}
		
		/// <summary>
		/// Outputs the name and URL of a listed queue as a result row.
		/// </summary>
		/// <param name="queue">The name of the queue.</param>
		/// <param name="queueUrl">The URL of the queue.</param>
		public void OnQueueUrlReceived(string queue, string queueUrl) {
			// Both outputs are set before LF so they land in one row; a ConfigException at any
			// step is kept in error and the rest of that row is skipped.
			try {
				this.context.QT("queue", queue);
				this.context.QT("queueurl", queueUrl);
				this.context.LF();
			} catch (ConfigException ex) {
				this.error = ex;
			}
		}
	} 
}
