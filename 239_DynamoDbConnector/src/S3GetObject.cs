/*
 * Downloads one S3 object into a local file or URI target. Describe lists the inputs and the
 * bucket, object and localfile outputs. Run copies the optional encryption password, byte range
 * and bearer token onto an S3Client2 that receives this instance, and throws when the platform
 * HTTP client check reports unsupported. It then applies connection settings, opens the target
 * stream through ApiHelper.x, and hands that stream to the client before the object is requested.
 * The inherited WriteLog is called with the context once the transfer returns, before the outputs
 * are written.
 */
using System;
using System.IO;

namespace DynamoDbConnector
{
	internal class S3GetObject: ConnectionEventLogger, IConnector
	{
		///<summary>
		///  Get script definition
		///</summary>
		public string Describe()
		{
			//Script Info
			string sb = "<rsb:info desc='Gets the specified object and stores its content to the specified file.'>" + AmazonItemSearch.NamespaceDeclaration;
			// The credential, proxy and firewall inputs are not read by name in Run. The whole
			// context goes to RequestConfigurator.ApplyConnectionSettings.
			sb += "<input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/>";
			sb += "<input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/>";
			sb += "<input name=authtoken           desc='The access token id for Google web application.'/>";
			sb += "<input  name=bucket      desc='The name of the bucket.' required=true source='s3_defaultbucket'/>";
			sb += "<input  name=projectid      desc='The project id for Google web application.'/>";
			sb += "<input  name=timeout     desc='The timeout, in seconds, before the connector will stop execution.  The default (0) will wait indefinitely.'  source='s3_timeout' default='0' />";
			sb += "<input name=localhost    desc='Local interface to bind to for outgoing connections.'/>";
			sb += "<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />";
			sb += "<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />";
			sb += "<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />";
			sb += "<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />";
			sb += "<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />";
			sb += "<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />";
			sb += "<input name='proxy_authtoken'   desc='The proxy authentication token.' />";
			sb += "<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>";
			sb += "<input name=internalconfig#     desc='Sets a configuration setting on component.'/>";
			sb += "<input  name=proxy_auth  desc='Authorization header sent to the proxy server.' />";
			sb += "<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />";
			sb += "<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />";
			sb += "<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />";
			sb += "<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />";
			sb += "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>";
			sb += "<input name=object      desc='The name of the object to return.' required=true />";
			// Localfile is required and is used twice in Run: once to open the destination stream,
			// and again, unchanged, as the localfile output.
			sb += "<input name=localfile        desc='The path, or URI, to the file that will receive the data of the object.' required=true />";
			sb += "<input name=encryptionpassword   desc='The password to use when encrypting the object.' />";
			// The range is passed through as text; '0-499' covers the first 500 bytes. Run hands
			// it on only when it is non-empty.
			sb += "<input name=range   desc='This property tells the server to only send a certain range of bytes.(e.g. 0-499)'/>";
			sb += "<input name='usevirtualhosting' desc='If set to true, the style of request URL like: http://yourbucket.s3.amazonaws.com/yourobject. If false (default), the path-style request like: http://s3.amazonaws.com/yourbucket/yourobject . This must be set to true when locationconstraint is true. value(true,false)' default='false'/>";
			sb += "<input name='usessl'  desc='Use this property to determine whether the bean uses SSL to connect with Amazon S3 servers.' default='False'/>";
			sb += "<input name='sslservercert' desc='This field only needs to be set if the S3 server certificate is not already trusted in your system store. Use \"*\" to accept any certificate presented by the server. '/>";
			sb += "<input name=url desc='If set, the default URL will be overridden by this value.'/>";
			sb += "<input name=region desc='The region setting of Amazon S3.' values='NORTHERNVIRGINIA,OREGON,NORTHERNCALIFORNIA,IRELAND,SINGAPORE,SYDNEY,TOKYO,SAOPAULO' default='NORTHERNVIRGINIA'/>";
			sb += "<input name='forcefipscompliance' desc='This option will restrict the use of signing and encryption algorithms to FIPS 140-2 compliant algorithms.' default='false'/>";
			sb += "<output name=bucket      desc='The name of the bucket.'/>";
			sb += "<output name=object      desc='The name of the object.'/>";
			sb += "<output name=localfile   desc='The path, or URI, to the file that received the object&apos;s data.' />";
			sb += "</rsb:info>";
			return sb;
		}
		
		///<summary>
		///  Implement script logic here
		///</summary>
		public void Run(ConnectorContext scriptContainer)
		{
			// All inputs are read up front. Encryptionpassword, range and authtoken are optional
			// and reach the client below only when they are non-empty.
			string bucket=scriptContainer.Qc("bucket");
			string objectName=scriptContainer.Qc("object");
			string localFile=scriptContainer.Qc("localfile");
			string encryptionPassword=scriptContainer.Qc("encryptionpassword");
			string objectRange=scriptContainer.Qc("range");
			// The client receives this instance, the ConnectionEventLogger whose WriteLog is
			// called after the download.
			S3Client2 s3=new S3Client2(this);
			
			
			System.IO.Stream os;
			
			if(!ApiHelper.IsNullOrEmpty(encryptionPassword))
			{
				s3.A(encryptionPassword);
			}
			if(!ApiHelper.IsNullOrEmpty(objectRange))
			{
				s3.Wh(objectRange);
			}
			// The token is sent as a 'GSAuthorization=Bearer <token>' string; token abc gives
			// 'GSAuthorization=Bearer abc'. Qc("authtoken") is read a second time to build it.
			if(!ApiHelper.IsNullOrEmpty(scriptContainer.Qc("authtoken")))
			{
				s3.Wk("GSAuthorization=Bearer "+scriptContainer.Qc("authtoken"));
			}
			// The other S3 connectors switch to the platform HTTP client in this case, but this
			// one throws. The check comes after the client settings above and before the try, so
			// no request is made and the finally cleanup is not reached.
			if(ApiHelper.IsPlatformHttpClientUnsupported())
			{
				throw ExceptionFactory.j("S3GetObjectException","This operation is not supported for the GAE platform.");
			}
			try
			{
			// The steps run in this order: bucket, connection settings, destination stream, WV
			// with that stream, and finally WM with the object name.
			s3.x(bucket);
			RequestConfigurator.ApplyConnectionSettings(scriptContainer,s3);   

			os=null;
            // Opening the destination happens inside the try, so the cleanup in finally still runs
            // if it fails.
            os=ApiHelper.x(scriptContainer,localFile);
			LogWriter.Lh("Client: Start to get object "+objectName+"...\r\n");
			// The stream is handed over before WM is called. The 'received successfully' log line
			// below is written only if WM returns without throwing.
			s3.WV(os);
			s3.WM(objectName);
			LogWriter.Lh("Client: Object "+objectName+" received successfully.\r\n");
			
			// WriteLog comes from ConnectionEventLogger. It is called before the outputs are set,
			// so it runs only after a completed transfer.
			WriteLog(scriptContainer);
			scriptContainer.QT("bucket", bucket);
			scriptContainer.QT("object", objectName);
			scriptContainer.QT("localfile", localFile);
			// The message embeds both names, for example 'Object a.txt was retrieved to the file
			// /tmp/a.txt'.
			scriptContainer.Qh("Object "+objectName+" was retrieved to the file "+localFile, null);
			}
			finally
			{
        		// R(false) runs only when s3 is non-null and s3.O() returns true, whether the
        		// download succeeded or threw.
        		if(s3!=null && s3.O())
        		{
        			s3.R(false);
        		}
			}
		}
	}
}
