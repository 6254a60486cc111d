/*
 * Lists the keys in one S3 bucket and emits each matching key as a result. Run stores the context
 * and the bucket, folder, mask and limit inputs in fields, and reshapes the folder into a prefix
 * ending in '/'. It passes MaxObjects to the client only when no folder or mask is set, then calls
 * v on an S3Client2 that receives this instance. OnObjectListed sets the per-object outputs and
 * filters each key by folder prefix and file mask. PushObject enforces the maxobject limit by
 * counting emitted keys in pushedCount. These fields carry state from Run into the callbacks.
 */
using System;
using System.Windows.Forms;
namespace DynamoDbConnector
{
    internal class S3ListObjects : IConnector, ClientEventBase
    {
        /// <summary>
        /// Holds the last CallbackException caught in OnObjectListed. Run never clears it.
        /// </summary>
        internal System.Exception LastError=null;
        /// <summary>
        /// Filled in Run and read by OnObjectListed and PushObject. bucketName is written to every
        /// object's output, folderPrefix is the reshaped prefix, maxObjects is the raw limit text
        /// and fileMask is the raw mask.
        /// </summary>
        internal string bucketName, folderPrefix, maxObjects, fileMask;
        internal ConnectorContext Context;
        /// <summary>
        /// Number of keys passed to Context.Qh in the current run. Run resets it to zero, and
        /// PushObject compares it with the limit.
        /// </summary>
        private int pushedCount;
		///<summary>
		///  Get script definition
		///</summary>
        public string Describe()
        {
            //Script Info
            string sb = "<rsb:info desc='Lists the object keys in an S3 bucket.'>"+ AmazonItemSearch.NamespaceDeclaration;
            // Run reads bucket, folder, filemask, maxobject and authtoken by name. The other
            // inputs reach the client only through RequestConfigurator.ApplyConnectionSettings.
            sb += "<input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/>";
            sb += "<input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/>";
            sb += "<input name=authtoken           desc='The access token id for Google web application.'/>";
            sb += "<input  name=bucket      desc='The name of the bucket.' required=true source='s3_defaultbucket'/>";
            sb += "<input  name=projectid      desc='The project id for Google web application.'/>";
            sb += "<input  name=timeout     desc='The timeout, in seconds, before the connector will stop execution.  The default (0) will wait indefinitely.'  source='s3_timeout' default='0' />";
            sb += "<input name=folder          desc='The folder name is used in the list function.'/>";
            sb += "<input name=filemask        desc='The file mask for the list function.'/>";
            // Any value that does not parse to a positive integer, including the default -1, makes
            // PushObject apply no limit.
            sb += "<input name=maxobject       desc='The maximum number of objects to be returned, set this as -1 will return all object.' default='-1'/>";
            sb += "<input name='usevirtualhosting' desc='If set to true, the style of request URL like: http://yourbucket.s3.amazonaws.com/yourobject. If false (default), the path-style request like: http://s3.amazonaws.com/yourbucket/yourobject . This must be set to true when locationconstraint is true. value(true,false)' default='false'/>";
            sb += "<input name='usessl'  desc='Use this property to determine whether the bean uses SSL to connect with Amazon S3 servers.' default='False'/>";
            sb += "<input name='sslservercert' desc='This field only needs to be set if the S3 server certificate is not already trusted in your system store. Use \"*\" to accept any certificate presented by the server. '/>";
            sb += "<input name=localhost    desc='Local interface to bind to for outgoing connections.'/>";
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
            sb += "<input name=internalconfig#     desc='Sets a configuration setting on component.'/>";
            sb += "<input  name=proxy_auth  desc='Authorization header sent to the proxy server.' />";
            sb += "<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />";
            sb += "<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />";
            sb += "<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />";
            sb += "<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />";
            sb += "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>";
            // These outputs are set in OnObjectListed for each listed object. Size is the length
            // as text, and otherdata is empty when the client passes null.
            sb += "<output name=ownerid     desc='The ID of the owner of the bucket.' source='s3_defaultownerid'/>";
            sb += "<output name=ownername   desc='The name of the owner of the bucket.' source='s3_defaultownername'/>";
            sb += "<output name=bucket      desc='The name of the bucket.'/>";
            sb += "<output name=object      desc='The name of the object.'/>";
            sb += "<output name=lastmod        desc='The time the object was last placed into S3.'/>";
            sb += "<output name=etag           desc='The objects entity tag. This is the hash of the object that can be used to do conditional gets.'/>"; 
            sb += "<output name=size           desc='The size of the object data in bytes.'/>";
            sb += "<output name=otherdata      desc='Other data stored with the object. Reserved for future use. Refer to the Amazon S3 documentation for further details.'/>";			
            sb += "</rsb:info>";
            return sb;
        }

        ///<summary>
        ///  Implement script logic here
        ///</summary>
        public void Run(ConnectorContext scriptContainer)
        {
            // Assigned before the client is created, because OnObjectListed and PushObject both
            // write through Context.
            Context = scriptContainer;
            S3Client2 s3 = new S3Client2(this);
            // Same platform HTTP client handling as the bucket listing; it runs before the try
            // block.
            if(ApiHelper.IsPlatformHttpClientUnsupported())
			{	ApiHelper.ApplyPlatformHttpClient(scriptContainer,null);			
				s3.Wk("UsePlatformHTTPClient=true");
			}
			if(!ApiHelper.IsNullOrEmpty(scriptContainer.Qc("authtoken")))
			{
				s3.Wk("GSAuthorization=Bearer "+scriptContainer.Qc("authtoken"));
			}

            	try
			{
            // Inputs are copied into fields so OnObjectListed and PushObject can read them later.
            bucketName = scriptContainer.Qc("bucket");
            folderPrefix = scriptContainer.Qc("folder");
           	// A non-empty folder is made to end in '/', so 'docs' becomes 'docs/' and 'docs/' is
           	// kept as is. The trailing slash stops the StartsWith test in OnObjectListed from also
           	// taking keys such as 'docs2/a.txt'.
           	if(!ApiHelper.IsNullOrEmpty(folderPrefix))
		    { 
		        if(folderPrefix.StartsWith("/"))
		        {
		    	    folderPrefix=StringUtil.P(folderPrefix,1,folderPrefix.Length);
		        }
		        if(!folderPrefix.EndsWith("/"))
                {
                    folderPrefix += "/";
                }
            }
        
            maxObjects = scriptContainer.Qc("maxobject");
            // Reset for each run, so a reused instance starts counting from zero.
            pushedCount = 0;
            // The limit is passed on only when given and no folder or file mask filters the
            // listing; otherwise it is applied to matching objects in OnObjectListed. The input
            // description gives -1 as its default.
            if (!ApiHelper.IsNullOrEmpty(maxObjects) && ApiHelper.IsNullOrEmpty(folderPrefix) && ApiHelper.IsNullOrEmpty(scriptContainer.Qc("filemask")))
            {
                s3.Wk("MaxObjects=" + maxObjects);
            }
            // fileMask is stored after the MaxObjects decision, which reads the filemask input
            // directly through Qc.
            fileMask = scriptContainer.Qc("filemask");
            // The bucket is handed to the client before connection settings are applied and before
            // v is called.
            s3.x(bucketName);
            RequestConfigurator.ApplyConnectionSettings(scriptContainer,s3);         
            s3.v();
			}
			finally
			{
        		// R(false) runs only when s3 is non-null and s3.O() returns true, whether the
        		// listing succeeded or threw.
        		if(s3!=null && s3.O())
        		{
        			s3.R(false);
        		}
			}
        }

        #region Event handlers for s3
	    ///<param name="port">port.</param>
	    ///<param name="message">message.</param>
        public void OnStatus(int port, string message) { }
        ///<param name="port">port.</param>
        ///<param name="message">message.</param>
        public void OnProgress(int port, string message) { }
        ///<param name="parameter">parameter.</param>
        ///<param name="value">value.</param>
        public void OnHeader(string parameter, string value) { }
        ///<param name="direction">direction.</param>
        ///<param name="connectionId">connectionId.</param>
        ///<param name="dlen">dlen.</param>
        ///<param name="data">data.</param>
        public void OnData(int direction, long connectionId, int dlen, byte[] data) { }
		///<param name="port">port.</param>
		///<param name="cmd">cmd.</param>
        public void OnWarning(int port, string cmd) { }
        ///<param name="httpVersion">httpVersion.</param>
        public void OnStart(int httpVersion) { }
        ///<param name="httpStatusCode">httpStatusCode.</param>
        public void OnEnd(int httpStatusCode) { }
        ///<param name="name">name.</param>
        ///<param name="value">value.</param>
        ///<param name="expires">expires.</param>
        public void OnRedirect(string name, int value, string expires) { }
        
	    ///<param name="id">id.</param>
	    ///<param name="lastModified">last modified date.</param>
	    ///<param name="length">length of the item.</param>
	    ///<param name="etag">etag.</param>
	    ///<param name="owner">owner.</param>
	    ///<param name="ownerName">ownerName.</param>
	    ///<param name="storageClass">storageClass.</param>
	    ///<param name="otherData">otherData</param>
        public void OnObjectListed(string id, string lastModified, long length, string etag, string owner, string ownerName, string storageClass, string otherData)
        {
            // The outputs are assigned for every listed object before the filter runs, including
            // keys that are then not passed to PushObject.
            try
            {
                Context.QT("ownerid", owner);
                Context.QT("ownername", ownerName);
                Context.QT("object", id);
                Context.QT("bucket", bucketName);
                Context.QT("lastmod", lastModified);
                Context.QT("etag", etag);
                // Size is the long length turned into text, so 1024 becomes '1024'. A null
                // otherData is written as an empty string.
                Context.QT("size", length + "");
                Context.QT("otherdata", otherData == null ? "" : otherData);
                // Without a folder every key is a candidate; with a folder, only keys starting
                // with folderPrefix are. In both branches an empty mask passes the key, while a
                // set mask needs a true PatternMatcher.j result on the full key and rejects keys
                // ending in '/'. With folder 'docs/' and a mask, 'docs/' is rejected by the
                // trailing-slash test and 'img/a.png' by the prefix test.
                if (ApiHelper.IsNullOrEmpty(folderPrefix))
				{
					if(ApiHelper.IsNullOrEmpty(fileMask))
					{
						PushObject(id);
					}
					else if(PatternMatcher.j(id,fileMask)&&!id.EndsWith("/"))
					{
					    PushObject(id);
					}
				}
				else if(id.StartsWith(folderPrefix))
				{
				    if(ApiHelper.IsNullOrEmpty(fileMask))
					{
						PushObject(id);
					}
					else if(PatternMatcher.j(id,fileMask)&&!id.EndsWith("/"))
					{
						PushObject(id);
					}
				}
            }
            catch (CallbackException e)
            {
                // A CallbackException, including one from Context.Qh inside PushObject, is kept in
                // LastError instead of leaving the handler. In that case pushedCount is not
                // incremented for the key.
                LastError = e;
            }
        }

        /// <summary>
        /// Emits one key unless the limit has been reached. The limit applies only when maxObjects
        /// parses to an integer above zero; empty, non-numeric, 0 and -1 impose none. With
        /// maxobject '2', the first two keys are emitted as pushedCount goes from 0 to 1 to 2, and
        /// the third call returns at once because 2 &gt;= 2.
        /// </summary>
        private void PushObject(string id)
        {
            int limit;
            if (!ApiHelper.IsNullOrEmpty(maxObjects) && int.TryParse(maxObjects, out limit) && limit > 0 && pushedCount >= limit)
            {
                return;
            }
            // The key is the first argument and a message naming the key and bucket is the second,
            // for example 'Object docs/a.txt in bucket files'. The count is raised only after this
            // call returns.
            Context.Qh(id, "Object "+id+" in bucket "+bucketName);
            pushedCount++;
        }
		///<param name="name">name.</param>
		///<param name="created">created.</param>
		///<param name="ownerID">ownerID.</param>
		///<param name="ownerName">ownerName.</param>
        ///<param name="region">region.</param>
        public void OnOwner(string name, string created, string ownerID, string ownerName, string region) { }
        ///<param name="line">line.</param>
        ///<param name="message">message.</param>
        public void OnMetadata(string line, string message) { }
        /// <summary>
        /// These handlers are empty, like every handler in this region except OnObjectListed.
        /// OnOwner also does nothing, so no bucket-level output is produced.
        /// </summary>
        public void OnBegin(string status) { }
        public void OnAcl(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) { }
        public void OnCountListed(int code, string description, string name, int count, string value1, string value2, string value3) { }
        #endregion
    }
}
