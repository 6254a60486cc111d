/*
 * Receives messages from an SQS queue and outputs one row per message. Execute reads queue, max
 * and vtimeout and creates a client with itself as listener. It applies the platform flag and
 * shared settings, sets the visibility timeout and the count, then calls kn with the queue name.
 * Next it loops while i is below sqs.H(). Each pass writes nbrmsgs, body, id, handle and md5 from
 * the client's indexed getters, then calls LF. Of the listener methods, only OnFlagsPayload has a
 * body.
 */
using System;
using System.Data.Common;

namespace DynamoDbConnector {
	/// <summary>
	/// Represents the ReceiveMessage API of Amazon SQS
	/// </summary>
	internal class ReceiveMessageOperation : ConnectorBase, IQueueListener {
		/// <summary>
		/// Set at the start of Execute, before the client that holds this object as listener is
		/// created.
		/// </summary>
		internal RequestContext context;

		
		/// <summary>
		/// Entry point of the component 
		/// </summary>
		public void Execute(RequestContext context) {
			this.context = context;
			string s_queue = context.Qc("queue");
			string s_max = context.Qc("max");
			string s_vtimeout = context.Qc("vtimeout");

			//Create the SQS client that receives the messages.
			SqsClient sqs = new SqsClient(this);

			// The platform flag goes in before ApplyConnectionSettings, so the shared settings and
			// internalconfig entries come after it.
			if (ConnectorUtils.IsPlatformHttpClientUnsupported()) {
				ConnectorUtils.ApplyPlatformHttpClient(context,null);
				sqs.kG("UsePlatformHTTPClient=true");
			}
			ConnectionConfigurer.ApplyConnectionSettings(context, sqs);

			//Call API method accordingly with the input.
			sqs.kw(NumberParser.ParseIntOrDefault(s_vtimeout));
			// Both vtimeout on the line above and max go through ParseIntOrDefault with no null
			// check; the create and send operations instead skip vtimeout when it is null.
			sqs.j(NumberParser.ParseIntOrDefault(s_max));
			// kn runs last, once the timeout and count are in place.
			sqs.kn(s_queue);

			// H() is called on every pass and again for nbrmsgs, so every row carries the same
			// total: if H returns 3, three rows each show nbrmsgs 3.
			for(int i = 0; i < sqs.H(); i++) {
				context.QT("nbrmsgs", "" + (sqs.H()));
				context.QT("body", sqs.q(i));
				context.QT("id", sqs.x(i));
				context.QT("handle", sqs.Z(i));
				context.QT("md5", sqs.d(i));
				// LF closes each row after all five outputs are set; no row is written when the
				// loop bound is zero.
				context.LF();
			}
			
		}
		
		/// <summary>
		/// Aws.receiveMessage function 
		/// </summary>
		public string GetDescriptor() {
			// max is documented as 1 to 10 with a default of 1; the output names match those
			// written in the loop.
			string description = "<rsb:info desc='Receive one or more of messages from the specified SQS account queue. See Amazon SQS documentation for details on the distributed nature of the service.'>" + AmazonItemSearch.NamespaceDeclaration + "<input name='accesskey' desc='The Access Key Id for the Amazon Web Services account.' default='' required=true source=aws_accesskey /><input name='secretkey' desc='The Secret Access Key for the Amazon Web Services account.' default='' required=true source=aws_secretkey style='password' /><input name='queue'         desc='The name of the queue to retrieve messages from.' required='true' /><input name='max'           desc='The number of messages to retrieve, between 1 and 10.' default='1' /><input name='vtimeout'      desc='A visibility timeout for the queue.  This value is the number of seconds for which messages will not be exposed after it is retrieved with ReceiveMessages.' /><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name='nbrmsgs'      desc='The number of messages received.'/><output name='body'         desc='The message's contents (not URL encoded).'/><output name='md5'          desc='An MD5 digest of the non-URL-encoded message body String.'/><output name='id'           desc='The message's SQS-assigned ID.'/><output name='handle'       desc='A String associated with a specific instance of receiving the message.'/></rsb:info>";

			return description;
		}
		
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
			// Sets the first element of flags, so a null or empty array throws here.
			flags[0] = true;
		}
		
		public void OnQuadText(string first, string second, string third, string fourth) {
		}
		
		public void OnQueueUrlReceived(string queue, string queueUrl) {
		}
	} 
}
