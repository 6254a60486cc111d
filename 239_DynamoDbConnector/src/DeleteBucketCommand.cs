/*
 * Handles a bucket-deletion request. GetInfoXml returns the descriptor of accepted inputs and the
 * bucket output. Execute creates an S3Client with the parameterless constructor, adds the
 * platform-HTTP and bearer-token strings, then calls x(bucket),
 * RequestConfigurator.ApplyConnectionSettings and the parameterless x() in that order. Unlike the
 * create-bucket and delete-object commands, this class implements no listener interface and
 * applies no access policy. On success it writes the bucket name, success="true" and a "Bucket
 * Deleted" message; the finally block calls R(false) when O() returns true.
 */
using System;

namespace DynamoDbConnector
{
    internal class DeleteBucketCommand : ConnectorBase
    {
        /// <summary>
        /// Returns a constant descriptor string; the region, url and SSL inputs it lists are the
        /// ones RequestConfigurator.ApplyConnectionSettings looks up by name.
        /// </summary>
        public string GetInfoXml()
        {
            string info = "<rsb:info desc='Deletes the specified S3 bucket.'>" + AmazonItemSearch.NamespaceDeclaration + "<input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/><input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/><input name=authtoken           desc='The access token id for Google web application.'/><input  name=bucket      desc='The name of the bucket.' required=true source='s3_defaultbucket'/><input  name=projectid      desc='The project id for Google web application.'/><input  name=timeout     desc='The timeout, in seconds, before the connector will stop execution.  The default (0) will wait indefinitely.'  source='s3_timeout' default='0' /><input name=localhost    desc='Local interface to bind to for outgoing connections.'/><input name='usevirtualhosting' desc='If set to true, the style of request URL like: http://yourbucket.s3.amazonaws.com/yourobject. If false (default), the path-style request like: http://s3.amazonaws.com/yourbucket/yourobject . This must be set to true when locationconstraint is true. value(true,false)' default='false'/><input name='usessl'  desc='Use this property to determine whether the bean uses SSL to connect with Amazon S3 servers.' default='False'/><input name='sslservercert' desc='This field only needs to be set if the S3 server certificate is not already trusted in your system store. Use \"*\" to accept any certificate presented by the server. '/><input name=url desc='If set, the default URL will be overridden by this value.'/><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><input  name=proxy_auth  desc='Authorization header sent to the proxy server.' /><input name=region desc='The region setting of Amazon S3.' values='NORTHERNVIRGINIA,OREGON,NORTHERNCALIFORNIA,IRELAND,SINGAPORE,SYDNEY,TOKYO,SAOPAULO' default='NORTHERNVIRGINIA'/><input name='forcefipscompliance' desc='This option will restrict the use of signing and encryption algorithms to FIPS 140-2 compliant algorithms.' default='false'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><output name=bucket     desc='The name of the bucket.'/></rsb:info>";

            return info;
        }

        public void Execute(RequestContext context)
        {
            String bucket = context.Qc("bucket");
            // No listener is passed here, and this class has no callbacks, so the only failure
            // signal Execute can see is an exception thrown by a client call.
            S3Client client = new S3Client();
            // Same platform check as the other commands: the context is adjusted, and the Wk
            // string sent, only when the check returns true.
            if (ConnectorUtils.IsPlatformHttpClientUnsupported())
            {
                ConnectorUtils.ApplyPlatformHttpClient(context, null);
                client.Wk("UsePlatformHTTPClient=true");
            }
            // The bearer string is built only for a non-empty authtoken value.
            if (!ConnectorUtils.IsNullOrEmpty(context.Qc("authtoken")))
            {
                client.Wk("GSAuthorization=Bearer " + context.Qc("authtoken"));
            }
            try
            {
                // x is called twice: first with the bucket name, before the connection settings,
                // and then with no arguments once the settings are applied; swapping them would
                // put the request call ahead of the credentials and URL.
                client.x(bucket);
                RequestConfigurator.ApplyConnectionSettings(context, client);
                client.x();
                // The three outputs are written only after x() returns, so an exception leaves the
                // context with no bucket, no success flag and no message.
                context.QT("bucket", bucket);
                // success is the literal string "true"; no "false" value is ever written, because
                // failure takes the exception path instead.
                context.QT("success", "true");
                context.Qh("Bucket Deleted", "Bucket " + bucket + " deleted.");
            }
            finally
            {
                // Cleanup is the same as in the other commands: R(false) only when O() returns
                // true, whether or not the try block threw.
                if (client != null && client.O())
                {
                    client.R(false);
                }
            }
        }
    }
}
