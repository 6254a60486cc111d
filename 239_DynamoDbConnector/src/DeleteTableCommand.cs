/*
 * Sends a DynamoDB DeleteTable request for the tablename input and turns the JSON reply into named
 * output values. Execute sets up the request through the inherited configurator and posts a body
 * holding only TableName. If the send fails, it prefers the message SendJsonMessage finds in the
 * reply over the exception text. The reply is parsed with this object as its IJsonHandler: the two
 * path handlers keep pathBuffer in step with the parse, StoreResponse records values under
 * resultPath, and LF is called on the context each time stored values are closed off. Handler
 * errors wait in pendingException until Execute raises them as a ServiceException.
 */
using System;

namespace DynamoDbConnector
{
    //API Delete Table
    internal class DeleteTableCommand : DynamoDbConfigurator, IConnector, IDataCallbacks, IJsonHandler
    {
#region Private Members

        /// <summary>
        /// Assigned first thing in Execute. The handlers write values and make their LF calls
        /// through it, so they depend on Execute having run.
        /// </summary>
        private ConnectorContext api;
        /// <summary>
        /// Parse position. AppendPathSegment passes each nonempty segment to Lh with a leading '/',
        /// and RemoveLastPathSegment takes one such segment back.
        /// </summary>
        private JsonBuffer pathBuffer = new JsonBuffer();

        /// <summary>
        /// Values are stored only at positions past this path. The flush in AppendPathSegment needs
        /// the whole path to equal it, with resultName as the segment just appended.
        /// </summary>
        private string resultPath="/json/TableDescription";
        private string resultName="TableDescription";
        /// <summary>
        /// Set by StoreResponse and cleared after each flush, so Execute's closing LF call runs
        /// only for values stored since the last flush.
        /// </summary>
        private bool hasData=false;
        /// <summary>
        /// First error caught by a handler. Once it is set, StoreResponse ignores further values
        /// and Execute raises it as a ServiceException.
        /// </summary>
        internal System.Exception pendingException=null;

#endregion

#region Public Members
        /// <summary>
        /// Builds the rsb:info descriptor of inputs and outputs; tablename is the only input
        /// specific to this command that Execute reads directly.
        /// </summary>
        public string GetDescription()
        {
            return "<rsb:info desc='Deletes a table and its indexes.'>" +
                    AmazonItemSearch.NamespaceDeclaration +
                    "<ns prefix='meta' name='http://www.melmetro.com/ns?meta/' /><input name=secretkey desc='The Amazon Web Services access key.' " +
                    "required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' " +
                    "required=true source=aws_accesskey />" +
                    ConnectorInfo.L + ConnectorInfo.r +
                    "<input name=tablename      desc='The name of the table to delete. A minimum of 3 characters and maximum of 255 characters are allowed.' required='true' />" +
                    "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />"+
                    "<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />"+
                    "<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />"+
                    "<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />"+
                    "<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />"+
                    "<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />"+
                    "<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />"+
                    "<input name='proxy_authtoken'   desc='The proxy authentication token.' />"+
                    "<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>"+
                    "<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />"+
                    "<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />"+
                    "<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />"+
                    "<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />"+
                    "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>"+
                    "<input name=internalconfig#     desc='Sets a configuration setting on component.'/>"+
                    //--start metafields--
                    "<output name=meta:itemname      desc='The name of the item.' />"+
                    "<output name=meta:nexttoken     desc='The next token for the query.  Returned only in the last item if the query results exceed the limits imposed by Amazon.' />"+
                    "<output name=*                  desc='Output varies depending on the &apos;query&apos; and the atttributes in the items retrieved.' />"+
                    //--end metafields--
                    "</rsb:info>";
        }

        /// <summary>
        /// Steps run in a fixed order: setup, body, send, parse, final flush. Parsing uses the text
        /// of req.b(), which is taken only after rT returns.
        /// </summary>
        public void Execute(ConnectorContext pi)
        {
            api=pi;

            HttpClientRequest req = new HttpClientRequest();
            req.A(this);

            // ApplyPlatformHttpClient and the UsePlatformHTTPClient=true setting are used only
            // when the helper reports the platform HTTP client unsupported.
            if (ApiHelper.IsPlatformHttpClientUnsupported())
            {
                ApiHelper.ApplyPlatformHttpClient(pi, null);
                req.rw("UsePlatformHTTPClient=true");
            }

            ConfigureRequest(pi, req);
            // DynamoDB's JSON API selects the operation from the x-amz-target header, here
            // DeleteTable of the 20120810 API.
            req.l("x-amz-target: DynamoDB_20120810.DeleteTable\r\n");

            JsonBuffer bufJSON = new JsonBuffer();
            bufJSON.Lh("{\r\n");
            bufJSON.Lh("  \"TableName\": "+ApiHelper.yL(pi.Qc("tablename"))+"\r\n");
            bufJSON.Lh("}");

            // The first log line just names the url; full request and response bodies are logged
            // only at verbosity 3 or higher.
            LogRequest(pi, "Deleting a table from " + url, "", logFile);
            if ( verbosity >= 3 )
            {
                LogRequest(pi,"REQUEST","\r\n"+bufJSON.ToString(),logFile);
            }

            req.d(bufJSON.ToString());
            try
            {
                req.rT(url);
            }
            catch (System.Exception e)
            {
                // When sending throws, SendJsonMessage reads the text of whatever body the request
                // holds. A non-empty reason becomes the ServiceException message; otherwise the
                // text ApiHelper.tn gives for the caught exception is used.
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

            // Passing this object as the IJsonHandler is how AppendPathSegment,
            // RemoveLastPathSegment and StoreResponse update pathBuffer, hasData and
            // pendingException during the parse.
            ResponseParser jp = new ResponseParser((IJsonHandler)this);
            jp.R((IJsonHandler)this);
            jp.v(false);
            jp.W(strBody);

            // The last row may still hold values that no closing segment has flushed, so it is
            // emitted here. A callback failure at this point is rethrown to the caller.
            if (pendingException == null && hasData)
            {
                try
                {
                    api.LF();
                }
                catch (CallbackException e)
                {
                    pendingException=e;
                    throw new ServiceException(ApiHelper.tn(pendingException));
                }
            }
            else if (pendingException!=null)
            {
                // Reached when a handler parked an error during parsing; the closing LF call is
                // skipped in that case.
                throw new ServiceException(ApiHelper.tn(pendingException));
            }
        }

#endregion

#region Event Handlers
        /// <summary>
        /// Undoes one AppendPathSegment: the offset given to d is k() less the segment length, plus
        /// one for its '/', e.g. k() minus 17 for TableDescription. Empty segments return early
        /// because nothing was appended for them.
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
        /// Extends the path, then closes off a result object: when the whole path equals
        /// resultPath, the new segment is resultName and values are stored, LF is called. A
        /// CallbackException is parked rather than thrown, and hasData is cleared even then, so
        /// Execute does not repeat the call.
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

        public void StoreResponse(Byte[] data)
        {
            if ( pendingException != null)
            {
                return;
            }

            try
            {
                // Stores only positions where H finds resultPath and k() is above
                // resultPath.Length. The name is GetOutputPath plus '#', and the value is
                // StripQuotes then yU of the text. Any exception is parked instead of propagating,
                // and later values are then skipped by the check above.
                if ( pathBuffer.H(resultPath) > -1 &&
                    pathBuffer.k() > resultPath.Length )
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
        /// Builds the output name from the text after resultPath and its slash, joining
        /// '/'-separated pieces with '_': ProvisionedThroughput/ReadCapacityUnits gives
        /// ProvisionedThroughput_ReadCapacityUnits. The result is an empty string when k() is not
        /// above resultPath.Length.
        /// </summary>
        private String GetOutputPath()
        {
            String strPath="";

            if ( pathBuffer.k() > resultPath.Length )
            {
                strPath = StringUtil.R(pathBuffer,resultPath.Length+1);

                if (strPath.IndexOf('/') >= 0)
                {
                    string[] tmpPath=StringUtil.P(strPath,"/");
                    strPath= tmpPath[0];
                    for( int i=1; i<tmpPath.Length; i++)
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
        /// These callbacks are left empty; only the path and value handlers above shape the output.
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
