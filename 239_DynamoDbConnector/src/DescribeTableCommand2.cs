/*
 * Asks DynamoDB to describe the table named by the tablename input and turns the JSON reply into
 * named output values. Execute configures the request through the inherited configurator and posts
 * a string-built body holding only TableName. On a send error it prefers the reason
 * SendJsonMessage finds in the reply over the exception text. Parsing runs with this object as its
 * IJsonHandler: the two path handlers keep pathBuffer matching the parse position, StoreResponse
 * records values under /json/Table, and LF is called on the context whenever stored values are
 * closed off. Any handler error waits in pendingException until Execute raises it as a
 * ServiceException.
 */
using System;

namespace DynamoDbConnector
{
    //API Describe Table
    internal class DescribeTableCommand2 : DynamoDbConfigurator, IConnector, IDataCallbacks, IJsonHandler
    {
#region Private Members

        /// <summary>
        /// Assigned at the start of Execute and used by the handlers for stored values and LF
        /// calls, so they rely on Execute running first.
        /// </summary>
        private ConnectorContext api;
        /// <summary>
        /// Each nonempty segment is passed to Lh with a leading '/'; RemoveLastPathSegment takes
        /// the last one back.
        /// </summary>
        private JsonBuffer pathBuffer = new JsonBuffer();

        /// <summary>
        /// Only positions beyond this path are stored. The flush needs the full path to equal it
        /// while resultName is the segment just appended.
        /// </summary>
        private string resultPath = "/json/Table";
        private string resultName = "Table";
        /// <summary>
        /// True once a value is stored and false again after each flush; Execute's closing LF call
        /// depends on it.
        /// </summary>
        private bool hasData = false;
        /// <summary>
        /// The first handler error. It stops further storing and ends Execute with a
        /// ServiceException.
        /// </summary>
        internal System.Exception pendingException = null;

#endregion

#region Public Members
        /// <summary>
        /// Returns the rsb:info descriptor of inputs and outputs; of these inputs, Execute reads
        /// tablename directly.
        /// </summary>
        public string GetDescription()
        {
            return "<rsb:info desc='Describes a table in DynamoDB.'>" +
                                    AmazonItemSearch.NamespaceDeclaration +
                                    "<ns prefix='meta' name='http://www.melmetro.com/ns?meta/' /><input name=secretkey desc='The Amazon Web Services access key.' " +
                                    "required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' " +
                                    "required=true source=aws_accesskey />" +
                                    ConnectorInfo.L + ConnectorInfo.r +
                                    "<input name=tablename           desc='The name of the table to describe.' required='true'/>" +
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
                                    //--start metafields--
                                    "<output name=meta:itemname      desc='The name of the item.' />" +
                                    "<output name=meta:nexttoken     desc='The next token for the query.  Returned only in the last item if the query results exceed the limits imposed by Amazon.' />" +
                                    "<output name=*                  desc='Output varies depending on the &apos;query&apos; and the atttributes in the items retrieved.' />" +
                                    //--end metafields--
                                    "</rsb:info>";
        }

        /// <summary>
        /// Order matters: the body is sent before parsing, and the parse reads the text of req.b()
        /// only after rT returns.
        /// </summary>
        public void Execute(ConnectorContext pi)
        {
            api=pi;

            HttpClientRequest req = new HttpClientRequest();
            req.A(this);

            // Taken only when the helper reports the platform HTTP client unsupported; the request
            // then gets the UsePlatformHTTPClient=true setting.
            if (ApiHelper.IsPlatformHttpClientUnsupported())
            {
                ApiHelper.ApplyPlatformHttpClient(pi, null);
                req.rw("UsePlatformHTTPClient=true");
            }

            ConfigureRequest(pi, req);
            // The x-amz-target header tells DynamoDB's JSON API which operation to run,
            // DescribeTable here.
            req.l("x-amz-target: DynamoDB_20120810.DescribeTable\r\n");

            // Built as a plain string: an object whose one member, TableName, is the tablename
            // input passed through yL.
            string bufJSON="{\r\n";
            bufJSON=bufJSON+"  \"TableName\": "+ApiHelper.yL(pi.Qc("tablename"))+"\r\n";
            bufJSON+="}";

            LogRequest(pi,"Describing a table at "+url,"",logFile);
            // At verbosity 3 or higher, both the request and the response bodies are logged in
            // full.
            if ( verbosity >= 3 )
            {
                LogRequest(pi,"REQUEST","\r\n"+bufJSON,logFile);
            }

            req.d(bufJSON);
            try
            {
                req.rT(url);
            }
            catch (System.Exception e)
            {
                // On a send failure, the text of the request's current body goes to
                // SendJsonMessage. A non-empty reason becomes the message; otherwise
                // ApiHelper.tn's text for the caught exception is used.
                String reason = SendJsonMessage(ApiHelper.tI(req.b()));
                if (!ApiHelper.IsNullOrEmpty(reason))
                {
                    throw new ServiceException(reason);
                }
                else
                {
                    throw new ServiceException(ApiHelper.tn(e));
                }
            }

            byte[] body = req.b();
            string strBody=ApiHelper.tI(body);

            if ( verbosity >= 3 )
            {
                LogRequest(pi,"RESPONSE","\r\n"+strBody,logFile);
            }

            // Passing this object as the IJsonHandler lets the handler methods below track the
            // position and store values during the parse.
            ResponseParser jp = new ResponseParser((IJsonHandler)this);
            jp.R((IJsonHandler)this);
            jp.v(false);
            jp.W(strBody);

            // Emits the final row if values are still pending after parsing. A callback error in
            // this flush is recorded and rethrown below.
            if (pendingException == null && hasData)
            {
                try
                {
                    api.LF();
                }
                catch (CallbackException e)
                {
                    pendingException=e;
                }
            }
            // Raises both errors parked during parsing and a CallbackException caught from the
            // closing LF call above.
            if (pendingException!=null)
            {
                throw new ServiceException(ApiHelper.tn(pendingException));
            }
        }

#endregion

#region Event Handlers
        /// <summary>
        /// Reverses one AppendPathSegment: d gets k() minus the segment length and its '/', e.g.
        /// k() minus 6 for Table. An empty segment was never appended, so it returns early.
        /// </summary>
        public void RemoveLastPathSegment(string path)
        {
            if (path.Equals(""))
            {
                return;
            }

            int i = pathBuffer.k() - (path.Length + 1);
            pathBuffer.d(i);
        }

        /// <summary>
        /// Appends the segment, then checks whether the result object is complete: full path equal
        /// to resultPath, new segment equal to resultName, and values pending. LF is then called
        /// and a CallbackException is parked instead of propagating. hasData is cleared either way
        /// so the closing call in Execute does not repeat it.
        /// </summary>
        public void AppendPathSegment(string path)
        {
            if (!path.Equals(""))
            {
                pathBuffer.Lh("/"+path);
            }

            if (StringUtil.R(pathBuffer,0).Equals(resultPath)
                && path.Equals(resultName) && hasData)
            {
                try
                {
                    api.LF();
                }
                catch (CallbackException e)
                {
                    pendingException=e;
                }

                hasData=false;
            }
        }

        /// <summary>
        /// Ignores data once an error is parked. Otherwise a value is stored only when H finds
        /// resultPath and k() is above resultPath.Length; it is named GetOutputPath plus '#' and
        /// its text goes through StripQuotes and yU. Exceptions are parked, not thrown.
        /// </summary>
        public void StoreResponse(Byte[] data)
        {
            if (pendingException != null)
            {
                return;
            }

            try
            {
                if (pathBuffer.H(resultPath) > -1 && pathBuffer.k() > resultPath.Length)
                {
                    String strData=ApiHelper.tI(data);

                    String strPath=GetOutputPath();
                    api.QT(strPath+"#", ApiHelper.yU(StripQuotes(strData)));
                    hasData=true;
                }
            }
            catch (System.Exception e)
            {
                pendingException=e;
            }
        }

        /// <summary>
        /// Turns the text after resultPath and its slash into a name by joining its '/'-separated
        /// pieces with '_': KeySchema/AttributeName becomes KeySchema_AttributeName. When k() is
        /// not above resultPath.Length, the name is empty.
        /// </summary>
        private String GetOutputPath()
        {
            String strPath="";

            if (pathBuffer.k() > resultPath.Length)
            {
                strPath = StringUtil.R(pathBuffer, resultPath.Length+1);

                if (strPath.IndexOf('/') >=0 )
                {
                    String[] tmpPath = StringUtil.P(strPath,"/");
                    strPath = tmpPath[0];
                    for (int i = 1; i < tmpPath.Length; i++)
                    {
                        strPath = strPath + "_" + tmpPath[i];
                    }
                }
            }

            return strPath;
        }

#endregion

#region Empty Event Handlers
        /// <summary>
        /// Left empty; these callbacks have no effect on the output.
        /// </summary>
        public void OnBeginObject(string path)
        {
        }
        public void OnIntegerValue(int type, string data)
        {
        }
        public void OnNamedInteger(string path, int type, string data)
        {
        }
        public void OnIndexedString(int type, string data)
        {
        }
        public void OnFieldDetails(String path, String type, String id, bool isStart)
        {
        }
        public void OnEndArray(string path)
        {
        }
        public void OnArrayItem(int type, string data)
        {
        }
        public void OnStringList(string path, string[] data)
        {
        }
        public void OnNameValue(string name, string data)
        {
        }
        public void OnEndObject(string path)
        {
        }
        public void OnPropertyName(string path)
        {
        }
        public void OnTextValue(string data)
        {
        }
        public void OnBooleanList(string path, bool[] nulls)
        {
        }
        public void OnBinaryData(byte[] data, string path, string tableType, string tableid, bool[] nulls)
        {
        }
        public void OnNullValue(string path)
        {
        }
        public void OnMetadata(string path, string type, string typeid, string id, string data, bool isNull)
        {
        }
        public void OnKeyValue(string name, string data)
        {
        }
        public void OnFlagged(String path, String type, String data, bool b)
        {
        }
        public void OnPairText(string name, string data)
        {
        }
        public void OnCountedText(string path, int type, string data)
        {
        }
#endregion
    }
}
