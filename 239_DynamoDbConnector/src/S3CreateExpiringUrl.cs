/*
 * Produces a time-limited URL for one object in a bucket. Describe declares the accepted inputs
 * and the single 'url' output. Run reads bucket, object and expires from the context, prepares an
 * S3Client2, and hands it the bucket and the shared connection settings. It then asks the client
 * for the URL and writes that value back to the context. The client cleanup sits in a finally
 * block, so it is reached whether the request succeeds or throws.
 */
namespace DynamoDbConnector
{
	internal class S3CreateExpiringUrl: IConnector
	{
		///<summary>
		///  Get script definition
		///</summary>
		public string Describe()
		{
			//Script Info
			string sb = "<rsb:info desc='Creates an expiring URL for a specific object.'>" + AmazonItemSearch.NamespaceDeclaration;
			// Run reads none of these credential, proxy or firewall inputs by name. The whole
			// context is handed to RequestConfigurator.ApplyConnectionSettings instead.
			sb += "<input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/>";
			sb += "<input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/>";
			sb += "<input name=authtoken           desc='The access token id for Google web application.'/>";
			sb += "<input  name=bucket      desc='The name of the bucket.' required=true source='s3_defaultbucket'/>";
			sb += "<input  name=timeout     desc='The timeout, in seconds, before the connector will stop execution.  The default (0) will wait indefinitely.'  source='s3_timeout' default='0' />";
			sb += "<input name=localhost    desc='Local interface to bind to for outgoing connections.'/>";
			sb += "<input name='usevirtualhosting' desc='If set to true, the style of request URL like: http://yourbucket.s3.amazonaws.com/yourobject. If false (default), the path-style request like: http://s3.amazonaws.com/yourbucket/yourobject . This must be set to true when locationconstraint is true. value(true,false)' default='false'/>";
			sb += "<input name='usessl'  desc='Use this property to determine whether the bean uses SSL to connect with Amazon S3 servers.' default='False'/>";
			sb += "<input name='sslservercert' desc='This field only needs to be set if the S3 server certificate is not already trusted in your system store. Use \"*\" to accept any certificate presented by the server. '/>";
			sb += "<input name=url desc='If set, the default URL will be overridden by this value.'/>";
			sb += "<input name=region desc='The region setting of Amazon S3.' values='NORTHERNVIRGINIA,OREGON,NORTHERNCALIFORNIA,IRELAND,SINGAPORE,SYDNEY,TOKYO,SAOPAULO' default='NORTHERNVIRGINIA'/>";
			sb += "<input name='forcefipscompliance' desc='This option will restrict the use of signing and encryption algorithms to FIPS 140-2 compliant algorithms.' default='false'/>";
			sb += "<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />";
			sb += "<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />";
			sb += "<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />";
			sb += "<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />";
			sb += "<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />";
			sb += "<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />";
			sb += "<input name='proxy_authtoken'   desc='The proxy authentication token.' />";
			sb += "<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>";
			sb += "<input  name=proxy_auth  desc='Authorization header sent to the proxy server.' />";
			sb += "<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />";
			sb += "<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />";
			sb += "<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />";
			sb += "<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />";
			sb += "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>";
			sb += "<input name=internalconfig#     desc='Sets a configuration setting on component.'/>";
			// Both object and expires are required. Expires is a count of seconds, so 3600 gives a
			// URL that stays valid for one hour.
			sb += "<input name=object    desc='The name of the object.' required='true'/>";
			sb += "<input name=expires   desc='The number of seconds the URL will remain valid.' required='true'/>";
			sb += "<output name=url      desc='A temporary URL for the object.'/>";
			sb += "</rsb:info>";
			return sb;
		}
		
		///<summary>
		///  Implement script logic here
		///</summary>
		public void Run(ConnectorContext scriptContainer)
		{

			// All three inputs are read as text before the client exists. Expires stays a string
			// until it is converted at the v call.
			string bucket=scriptContainer.Qc("bucket");
			string objectName=scriptContainer.Qc("object");
			string expires=scriptContainer.Qc("expires");
			// The client is created with no event receiver, unlike the download and listing
			// connectors. The result comes back as the return value of v rather than through
			// callbacks.
			S3Client2 s3=new S3Client2();
			string url;
			// This check runs before the try block. The platform HTTP setup is done first, and a
			// failure here skips the finally cleanup.
			if(ApiHelper.IsPlatformHttpClientUnsupported())
			{	ApiHelper.ApplyPlatformHttpClient(scriptContainer,null);			
				s3.Wk("UsePlatformHTTPClient=true");
			} 
			try
			{
			// The bucket is handed over first, then the context's connection settings, and only
			// then is the URL requested for objectName.
			s3.x(bucket);
			RequestConfigurator.ApplyConnectionSettings(scriptContainer,s3);         
			// The 'expires' text, for example '3600', is converted to an int by
			// IntParser.ParseIntOrDefault before it reaches v together with the object name.
			url=s3.v(objectName,IntParser.ParseIntOrDefault(expires));
			// The same URL string is written to the 'url' output declared in Describe and then
			// passed as the first argument of Qh.
			scriptContainer.QT("url", url);
			scriptContainer.Qh(url, null);
			}
			finally
			{
        		// The finally block runs on success or failure. R(false) is called only while both
        		// s3 != null and s3.O() hold.
        		if(s3!=null && s3.O())
        		{
        			s3.R(false);
        		}
			}
		}
	}
}
