/*
 * Sends a DynamoDB GetItem request built from the tablename, key, attribute and read-option
 * inputs, and turns the JSON reply into named output values. Execute checks the key inputs while
 * writing the body by hand, then sends it through the request set up by the inherited
 * configurator. On a send error it prefers the reason SendJsonMessage finds in the reply. The
 * reply is parsed with this object as its IJsonHandler: the path handlers keep pathBuffer matching
 * the parse position, StoreResponse records values below /json, and LF is called on the context
 * whenever stored values are closed off. Handler errors wait in pendingException until Execute
 * raises them as ServiceException.
 */
using System;

namespace DynamoDbConnector
{
    //API Get Item
    internal class GetItemCommand : DynamoDbConfigurator, IConnector, IDataCallbacks, IJsonHandler
    {
#region Private Members

        /// <summary>
        /// Assigned at the start of Execute; the handlers store values and make LF calls through
        /// it.
        /// </summary>
        private ConnectorContext api;
        private JsonBuffer pathBuffer = new JsonBuffer();

        /// <summary>
        /// The root itself, so values anywhere below /json qualify for storing. A flush needs the
        /// whole path to be /json with json as the new segment.
        /// </summary>
        private string resultPath="/json";
        private string resultName="json";
        /// <summary>
        /// Marks values stored since the last flush; Execute's closing LF call runs only while it
        /// is set.
        /// </summary>
        private bool hasData=false;
        /// <summary>
        /// First handler error. Once it is set, no more values are stored and Execute ends with a
        /// ServiceException.
        /// </summary>
        internal System.Exception pendingException=null;

#endregion

#region Public Members
        /// <summary>
        /// Returns the rsb:info descriptor; the tablename, attributestoget#, consistentread and
        /// key_* inputs it lists are read by Execute into the body.
        /// </summary>
        public string GetDescription()
        {
            return "<rsb:info desc='Gets an item into a table.'>" +
                    AmazonItemSearch.NamespaceDeclaration +
                    "<ns prefix='meta' name='http://www.melmetro.com/ns?meta/' /><input name=secretkey desc='The Amazon Web Services access key.' " +
                    "required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' " +
                    "required=true source=aws_accesskey />" +
                    ConnectorInfo.L + ConnectorInfo.r +
                    "<input name=tablename           desc='The name of the table to get items from. A minimum of 3 characters and maximum of 255 characters are allowed.' required='true' />" +
                    "<input name=attributestoget#    desc='The attributes to return.' />" +
                    "<input name=consistentread      desc='If set to true, then the operation uses strongly consistent reads; otherwise, eventually consistent reads are used. False by default.' />" +
                    "<input name=key_name#           desc='The name of the primary key or keys to match against when retrieving the item.' />" +
                    "<input name=key_value#          desc='The value of the primary key.' />" +
                    "<input name=key_valuetype#      desc='The type of the primary key. Required if expected_value is specified. Available values are: B, BS, N, NS, S, SS.' />" +
                    "<input name=returnconsumedcapacity          desc='If set to TOTAL, the response includes ConsumedCapacity data for tables and indexes. If set to INDEXES, the response includes ConsumedCapacity for indexes. If set to NONE (the default), ConsumedCapacity is not included in the response.' values='INDEXES,TOTAL,NONE' />" +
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
        /// The request is configured before the body is built, and the body is fully built, key
        /// checks included, before anything is sent.
        /// </summary>
        public void Execute(ConnectorContext pi)
        {
            api=pi;

            HttpClientRequest req = new HttpClientRequest();
            req.A(this);

            // ApplyPlatformHttpClient and the UsePlatformHTTPClient=true setting are applied only
            // when the helper reports the platform HTTP client unsupported.
            if (ApiHelper.IsPlatformHttpClientUnsupported())
            {
                ApiHelper.ApplyPlatformHttpClient(pi, null);
                req.rw("UsePlatformHTTPClient=true");
            }

            ConfigureRequest(pi, req);
            // DynamoDB's JSON API selects the operation from this header, GetItem here.
            req.l("x-amz-target: DynamoDB_20120810.GetItem\r\n");

            JsonBuffer bufJSON = new JsonBuffer();
            bufJSON.Lh("{\r\n");
            // AttributesToGet is written only if attributestoget has entries. The opening line
            // comes with the first entry, and a ",\r\n" separator goes before each later one, e.g.
            // two entries give two yL-wrapped names separated by one comma.
            for (int i = 0; i < pi.QJ("attributestoget"); i++)
            {
                if ( i == 0 )
                {
                    bufJSON.Lh("  \"AttributesToGet\": [\r\n");
                }
                else
                {
                    bufJSON.Lh(",\r\n");
                }

                bufJSON.Lh("    "+ApiHelper.yL(pi.QY("attributestoget",i)));
            }

            // Closed with '],' because more members always follow; TableName comes last without a
            // comma.
            if (pi.QJ("attributestoget") > 0 )
            {
                bufJSON.Lh("\r\n  ],\r\n");
            }

            // ConsistentRead is written only when the input is non-empty, and it is passed through
            // yL as given.
            if (ApiHelper.IsNullOrEmpty(pi.Qc("consistentread")) == false)
            {
                bufJSON.Lh("  \"ConsistentRead\": "+ApiHelper.yL(pi.Qc("consistentread"))+",\r\n");
            }

            // Rejects the call before sending when no key_name is given or the key_name, key_value
            // and key_valuetype counts differ; e.g. two names with one value type throws.
            if  (pi.QJ("key_name") == 0 ||
                pi.QJ("key_name")!=pi.QJ("key_value")  || pi.QJ("key_name") != pi.QJ("key_valuetype"))
            {
                throw ExceptionFactory.j("GetItemException", "At least one attribute must be specified. A value and value type must be specified for each input attribute.");
            }

            // Each key becomes a member named by key_name holding one type-to-value entry; entries
            // after the first are preceded by ",\r\n".
            for (int i = 0; i < pi.QJ("key_name"); i++)
            {
                if ( i == 0 )
                {
                    bufJSON.Lh("  \"Key\": {\r\n");
                }
                else
                {
                    bufJSON.Lh(",\r\n");
                }

                bufJSON.Lh("    "+ApiHelper.yL(pi.QY("key_name",i))+": {\r\n");
                // Upper-casing lets lower-case types match, e.g. "s" takes the B/S branch.
                String tmpKeyType=pi.QY("key_valuetype",i).ToUpper();
                // Set types write the key_value text unchanged between brackets, so the caller
                // supplies the list items in the form they should appear in the body.
                if (tmpKeyType.Equals("BS") || tmpKeyType.Equals("NS") || tmpKeyType.Equals("SS"))
                {
                    bufJSON.Lh("      "+ApiHelper.yL(tmpKeyType)+": [\r\n");
                    bufJSON.Lh("        "+pi.QY("key_value",i)+"\r\n");
                    bufJSON.Lh("      ]\r\n");
                }
                else if ( tmpKeyType.Equals("B") || tmpKeyType.Equals("S"))
                {
                    // B and S values go through yL, while N below writes the value as given.
                    bufJSON.Lh("      "+ApiHelper.yL(tmpKeyType)+": "+ApiHelper.yL(pi.QY("key_value",i))+"\r\n");
                }
                else if ( tmpKeyType.Equals("N"))
                {
                    bufJSON.Lh("      "+ApiHelper.yL(tmpKeyType)+": "+pi.QY("key_value",i)+"\r\n");
                }
                else
                {
                    // Any other type throws before sending and names the bad type.
                    throw ExceptionFactory.j("GetItemException","The input value type of {0} is invalid. Only the value types of B, BS, S, SS, N, and NS are available.",pi.QY("key_valuetype",i));
                }
                // Closes this key's member; the separator for the next key is written at the top
                // of the loop.
                bufJSON.Lh("    }");
            }

            // Always true here, since a zero count threw above. The ',' is needed because
            // TableName follows.
            if (pi.QJ("key_name") > 0)
            {
                bufJSON.Lh("\r\n  },\r\n");
            }

            // Read under the name ReturnConsumedCapacity and written only when non-empty.
            if (ApiHelper.IsNullOrEmpty(pi.Qc("ReturnConsumedCapacity")) == false)
            {
                bufJSON.Lh("  \"ReturnConsumedCapacity\": "+ApiHelper.yL(pi.Qc("ReturnConsumedCapacity"))+",\r\n");
            }

            // TableName is the last member, so it carries no trailing comma.
            bufJSON.Lh("  \"TableName\": "+ApiHelper.yL(pi.Qc("tablename"))+"\r\n");
            bufJSON.Lh("}");

            // Both bodies are logged in full only at verbosity 3 or higher.
            LogRequest(pi,"Getting an item from "+url,"",logFile);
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
                // On a send failure, SendJsonMessage gets the text of the request's current body.
                // A non-empty reason becomes the message; otherwise ApiHelper.tn's text for the
                // exception is used.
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

            // Passing this object as the IJsonHandler lets the handler methods below follow the
            // parse and store values.
            ResponseParser jp = new ResponseParser((IJsonHandler)this);
            jp.R((IJsonHandler)this);
            jp.v(false);
            jp.W(strBody);

            // Flushes the last row if values are still pending after parsing. Failures in this
            // flush are recorded and then rethrown below.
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
            // Raises an error parked during parsing or one caught from the closing LF call above.
            if (pendingException!=null)
            {
                throw new ServiceException(ApiHelper.tn(pendingException));
            }
        }

#endregion

#region Private Methods
        /// <summary>
        /// Names a value from the text after /json and its slash, joining '/'-separated pieces with
        /// '_': Item/Id/S becomes Item_Id_S. The name is empty when k() is not above
        /// resultPath.Length.
        /// </summary>
        private string GetOutputPath()
        {
            String tmpName = "";
            if ( pathBuffer.k() > resultPath.Length )
            {
                tmpName = StringUtil.R(pathBuffer, resultPath.Length+1);

                if (tmpName.IndexOf('/') >= 0)
                {
                    String[] tmpPath=StringUtil.P(tmpName,"/");
                    tmpName = tmpPath[0];
                    for( int i=1; i<tmpPath.Length; i++)
                    {
                        tmpName = tmpName + "_" + tmpPath[i];
                    }
                }
            }

            return tmpName;
        }

#endregion

#region Event Handlers
        /// <summary>
        /// Reverses one AppendPathSegment: d receives k() minus the segment length and its '/',
        /// e.g. k() minus 5 for Item. Empty segments return early since none was appended.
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
        /// Adds the segment, then flushes when the whole path equals /json, the new segment is json
        /// and values are pending. A CallbackException from LF is parked, not thrown. hasData is
        /// cleared either way so Execute's closing call does not repeat it.
        /// </summary>
        public void AppendPathSegment(string path)
        {
            if (!path.Equals(""))
            {
                pathBuffer.Lh("/"+path);
            }

            if ( StringUtil.R(pathBuffer,0).Equals(resultPath)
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
        /// Skips all data once an error is parked.
        /// </summary>
        public void StoreResponse(Byte[] data)
        {
            if (pendingException != null)
            {
                return;
            }

            try
            {
                // Stored only where H finds resultPath and k() is above resultPath.Length. The
                // name is GetOutputPath plus '#', and the value is StripQuotes then yU of the
                // text.
                if ( pathBuffer.H(resultPath) > -1 && 
                    pathBuffer.k() > resultPath.Length )
                {
                    String strData=ApiHelper.tI(data);

                    String strPath="";

                    strPath=GetOutputPath();
                    api.QT(strPath+"#", ApiHelper.yU(StripQuotes(strData)));
                    hasData=true;
                }
            }
            catch (System.Exception e)
            {
                // Parked rather than thrown, so the parse runs on and Execute reports the error
                // afterwards.
                pendingException=e;
            }
        }
#endregion

#region Empty Event Handlers
        /// <summary>
        /// Left empty; these callbacks do not affect the output.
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
