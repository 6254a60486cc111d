/*
 * Runs remote function calls over one of two transports, chosen per call by GetTransactionMode:
 * when it returns true, calls are encoded as SOAP requests on a shared TracingSoapRequest, and
 * otherwise each override defers to the RfcConnection base. A SOAP call runs through
 * ExecuteSoapCall, which checks list sizes, prepares the request, encodes parameters and tables,
 * sends it, and decodes the response back into the same lists. GetImportParams requires GetTimeout
 * to have loaded the current function's definition first, unless OverrideInfoCheck is set. Small
 * holders for field metadata, logon data and selection criteria follow.
 */
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
namespace Lookups
{
    /// <summary>
    /// This class performs RFC and BAPI operations natively or over SOAP.
    /// </summary>
    internal class RfcConnection2 : RfcConnection
    {
        /// <summary>
        /// Set true only by GetTimeout after the definition loads, and cleared by SetFunctionName
        /// and InitializeState, so any change of function name forces the definition to be loaded
        /// again before GetImportParams will run.
        /// </summary>
        private bool functionInfoLoaded = false;
        /// <summary>
        /// Written and read through the OverrideInfoCheck setting in GetConfigValue; while true,
        /// GetImportParams skips the loaded-definition check. InitializeState puts it back to
        /// false.
        /// </summary>
        private bool overrideInfoCheck = false;
        /// <summary>
        /// Stays null unless the constructor's owner is a ConnectionHandle; every forwarding method
        /// below checks for null and then does nothing.
        /// </summary>
        private ConnectionHandle handle = null;
        /// <summary>
        /// Holds the current function name; GetConnectionParams returns it, and GetImportParams and
        /// GetTimeout pass it on as the function to call or describe.
        /// </summary>
        private TextBuilder functionName = new TextBuilder();
        /// <summary>
        /// One request object is reused for every SOAP call; PrepareSoapRequest calls Jk on it
        /// again before each call.
        /// </summary>
        private TracingSoapRequest soapRequest;
        /// <summary>
        /// This method initializes a new instance of the RfcConnection2 class.
        /// </summary>
        public RfcConnection2(object owner, object settings) : base(owner, settings)
        {
            // Any other owner type leaves handle null, so trace data, errors, language and
            // payloads sent to the forwarding methods are dropped without error.
            if (owner is ConnectionHandle)
            {
                this.handle = (ConnectionHandle)owner;
            }
            // The request must exist before InitializeState runs, because that method calls Jk, j
            // and rW on it; reversing these two lines would fail on a null reference.
            soapRequest = new TracingSoapRequest(this, settings);
            this.InitializeState();
        }
        /// <summary>
        /// This method passes trace data on to the owning handle.
        /// </summary>
        public override void OnTrace(string name, byte[] data)
        {
            if (this.handle != null)
            {
                this.handle.WI(name, data);
            }
        }
        public override void DeleteAttachment(string name)
        {
            if (this.handle != null)
            {
                this.handle.JD(name);
            }
        }
        /// <summary>
        /// This method passes an error on to the owning handle.
        /// </summary>
        public override void ReportError(int code, string message)
        {
            if (this.handle != null)
            {
                // SendSoapRequest and ExecuteSoapCall report through here; with no handle the
                // report is lost, but SendSoapRequest still throws afterwards.
                this.handle.Wk(code, message);
            }
        }
        public virtual void SetClientLanguage(string text)
        {
            if (this.handle != null)
            {
                this.handle.ru(text);
            }
        }
        public virtual void SendRequestPayload(byte[] payload, string first, string second, string third, bool[] flags)
        {
            if (this.handle != null)
            {
                this.handle.N(payload, first, second, third, flags);
            }
        }
        /// <summary>
        /// This method gets the name of the function being used.
        /// </summary>
        public string GetConnectionParams()
        {
            string result;
            result = functionName.bu();
            return result;
        }
        /// <summary>
        /// This method sets the name of the function being used.
        /// </summary>
        public int SetFunctionName(string name)
        {
            int result;
            // Clearing the flag before the new name is stored means GetImportParams throws until
            // GetTimeout runs for this name, unless OverrideInfoCheck is set.
            functionInfoLoaded = false;
            result = functionName.yh(name);
            return result;
        }
        public override void SetResultLimit(int value)
        {
            // In SOAP mode the value goes to soapRequest.rW, the same call InitializeState feeds
            // with the base timeout; otherwise it is passed to SetTimeout with false.
            if (this.GetTransactionMode())
            {
                soapRequest.rW(value);
            }
            else
            {
                this.SetTimeout(value, false);
            }
        }
        /// <summary>
        /// This method reads the system information when the SOAP transport is used.
        /// </summary>
        public override int GetConnectionAttributes()
        {
            int result;
            // The SOAP branch fills ConnectionAttributesData by calling the remote system-info
            // function and always yields 0; the other branch uses the base implementation.
            result = this.GetTransactionMode() ? this.LoadSystemInfo() : base.GetConnectionAttributes();
            return result;
        }
        public override void ReleaseResources()
        {
            if (this.GetTransactionMode())
            {
                soapRequest.rE();
            }
            else
            {
                base.ReleaseResources();
            }
        }
        /// <summary>
        /// This method pings the system when the SOAP transport is used.
        /// </summary>
        public override void Connect()
        {
            ParameterList requestParameters;
            ParameterList responseParameters;
            ParameterList tables;
            // In SOAP mode, connecting is a single RFC_PING call with three empty lists and table
            // tracing off; a failure surfaces as the exception thrown by SendSoapRequest.
            if (this.GetTransactionMode())
            {
                requestParameters = new ParameterList();
                responseParameters = new ParameterList();
                tables = new ParameterList();
                this.ExecuteSoapCall("RFC_PING", requestParameters, responseParameters, tables, false);
            }
            else
            {
                base.Connect();
            }
        }
        /// <summary>
        /// This method does nothing when the SOAP transport is used.
        /// </summary>
        public override void Disconnect()
        {
            if (this.GetTransactionMode() == false)
            {
                base.Disconnect();
            }
        }
        /// <summary>
        /// This method does nothing when the SOAP transport is used.
        /// </summary>
        public override void Abort(string reason)
        {
            if (this.GetTransactionMode() == false)
            {
                base.Abort(reason);
            }
        }
        /// <summary>
        /// This method calls the invoked function with the current request information.
        /// </summary>
        public int GetImportParams()
        {
            int result;
            // Both flags must be false to throw: either GetTimeout has loaded the definition since
            // the last SetFunctionName or Reset, or the OverrideInfoCheck setting bypasses the
            // check.
            if (this.overrideInfoCheck == false && functionInfoLoaded == false)
            {
                throw new RfcException(-1, "Retrieve the function's definition and structure with the GetFunctionInfo method before attempting this operation.");
            }
            // The stored function name is called with false as the flag; in SOAP mode that flag is
            // not used.
            result = this.InvokeFunction(this.GetConnectionParams(), false);
            return result;
        }
        /// <summary>
        /// This method calls the specified RFC.
        /// </summary>
        public override int InvokeFunction(string name, bool flag)
        {
            // ApplyConnectionType runs on every call, before the transport is chosen.
            this.ApplyConnectionType();
            int result;
            if (this.GetTransactionMode() == true)
            {
                // The SOAP path sends ImportParameters, ExportParameters and Tables and
                // repositions the table cursor afterwards.
                result = this.InvokeSoapFunction(name);
            }
            else
            {
                result = base.InvokeFunction(name, flag);
            }
            return result;
        }
        /// <summary>
        /// This method clears all request and response properties.
        /// </summary>
        public override int Reset()
        {
            int result;
            result = this.InitializeState();
            return result;
        }
        private int InitializeState()
        {
            int result = 0;
            // TransactionMode and both flags are cleared first, so after Reset the function
            // definition must be loaded again before GetImportParams.
            TransactionMode = 0;
            functionInfoLoaded = false;
            this.overrideInfoCheck = false;
            functionName.by();
            ((IRfcSession)soapRequest).Jk();
            // The request is re-initialised with Jk and given the whitespace option again, because
            // Jk is called on the same object before each SOAP call.
            soapRequest.j("PreserveWhitespace=True");
            base.Reset();
            // This must follow base.Reset so the SOAP request takes the timeout as it stands after
            // the reset; base.GetTimeout is named explicitly because this class's own GetTimeout
            // loads a function definition instead.
            soapRequest.rW(base.GetTimeout());
            return result;
        }
        /// <summary>
        /// This method retrieves the definition of the current function.
        /// </summary>
        public int GetTimeout()
        {
            int result = 0;
            // ApplyConnectionType runs before the transport flag is read, as in InvokeFunction,
            // and the result is always 0.
            this.ApplyConnectionType();
            this.LoadFunctionInterface(this.GetConnectionParams(), this.GetTransactionMode());
            // The flag is set only after LoadFunctionInterface returns; if that call throws, the
            // flag keeps its earlier value.
            functionInfoLoaded = true;
            return result;
        }
        /// <summary>
        /// This method sets the value for the parameter with the specified name.
        /// </summary>
        public int SetParameterValue(string name, string value)
        {
            int index = 0;
            // Linear search of ImportParameters; with duplicate names only the first parameter for
            // which Wt returns 0 receives the value.
            for (index = 0; index < ImportParameters.Jc(); ++index)
            {
                QueryParameter parameter = (QueryParameter)ImportParameters.JN(index);
                if (this.Wt(parameter.GetName(), name) == 0)
                {
                    // Returns whatever SetBufferText returns for the matched parameter.
                    int result = parameter.SetBufferText(value);
                    return result;
                }
            }
            TextBuilder message = new TextBuilder();
            message.yh("Parameter '");
            message.bG(name);
            message.bG("' not found in the RequestParameters collection.");
            // Reaching here means no parameter matched; the error code 432 carries a message that
            // quotes the requested name.
            throw new RfcException(432, message.bu());
        }
        protected internal override string GetConfigValue(ConfigReader setting)
        {
            // Each recognised setting has a read path, taken when uc() is true, which returns the
            // value as "True"/"False" or text, and a write path, which stores the value and falls
            // through to the final return.
            if (setting.uy("OverrideInfoCheck"))
            {
                if (setting.uc())
                {
                    return this.overrideInfoCheck ? "True" : "False";
                }
                // Writing true lets GetImportParams run without a prior GetTimeout.
                this.overrideInfoCheck = setting.uI();
            }
            else if (setting.uy("ProxyAutoDetect"))
            {
                if (setting.uc())
                {
                    return ((IRfcSession)soapRequest).JZ().uE() ? "True" : "False";
                }
                ((IRfcSession)soapRequest).JZ().uQ(setting.uI());
            }
            else if (setting.uy("ProxyAuthorization")
                || setting.uy("ProxyAuthScheme")
                || setting.uy("ProxyPassword")
                || setting.uy("ProxyPort")
                || setting.uy("ProxyServer")
                || setting.uy("ProxyUser")
                || setting.uy("FirewallAutoDetect")
                || setting.uy("FirewallHost")
                || setting.uy("FirewallPassword")
                || setting.uy("FirewallPort")
                || setting.uy("FirewallUser")
                || setting.uy("FirewallType")
                || setting.uy("RaiseProxyReadErrors"))
            {
                // These proxy and firewall settings are handed to the SOAP request's own GetOption
                // for both reading and writing.
                return soapRequest.GetOption(setting);
            }
            else if (setting.uy("LocalHost"))
            {
                if (setting.uc())
                {
                    return soapRequest.JN();
                }
                soapRequest.rX(setting.ut());
            }
            else
            {
                // Unrecognised settings go to the base class unchanged.
                return base.GetConfigValue(setting);
            }
            // Every write branch ends here, returning FieldType.dcm instead of a value.
            return FieldType.dcm;
        }

        protected internal bool GetTransactionMode()
        {
            // Every transport-dependent override in this class branches on this check: true, when
            // Jv() returns 3, selects the SOAP path.
            bool result = (ConnectionInfoParams.Jv() == 3);
            return result;
        }

        private int LoadSystemInfo()
        {
            int result = 0;
            // Three attributes are set locally before the call, taking the last two from
            // ConnectionInfoParams; they stay set even if the response has no export element.
            ConnectionAttributesData.JJ("Example RFC Client");
            ConnectionAttributesData.rb(ConnectionInfoParams.Jp());
            ConnectionAttributesData.rp(ConnectionInfoParams.JG());
            // The system-info function is prepared and sent directly, without ExecuteSoapCall,
            // because the response is read by XML path instead of through parameter lists.
            this.PrepareSoapRequest("RFC_GET_SYSTEM_INFO");
            this.SendSoapRequest();
            TextBuilder path = new TextBuilder();
            path.yh("/Envelope/Body/[1]/RFCSI_EXPORT");
            // When the export element is missing, the loop is skipped and the method still returns
            // 0.
            if (soapRequest.HasPath(path.bu()))
            {
                soapRequest.SelectPath(path.bu());
                // The path length is recorded here so that each pass can rebuild the child path
                // from the same export-element prefix.
                int baseLength = path.bN();
                int count = soapRequest.GetResultCount();
                // Child positions are 1-based, running from 1 to GetResultCount inclusive; with
                // three children, positions 1, 2 and 3 are selected in turn.
                for (int index = 1; index <= count; index++)
                {
                    path.ys(baseLength);
                    path.bG("/[");
                    path.bm(index);
                    path.yW(']');
                    soapRequest.SelectPath(path.bu());
                    // Only six element names are copied into ConnectionAttributesData; any other
                    // child is selected and then ignored.
                    if (this.Wk(soapRequest.GetElementName(), "RFCCHARTYP") == 0)
                    {
                        ConnectionAttributesData.rv(soapRequest.GetContent());
                    }
                    else if (this.Wk(soapRequest.GetElementName(), "RFCDEST") == 0)
                    {
                        ConnectionAttributesData.ry(soapRequest.GetContent());
                    }
                    else if (this.Wk(soapRequest.GetElementName(), "RFCKERNRL") == 0)
                    {
                        ConnectionAttributesData.JD(soapRequest.GetContent());
                    }
                    else if (this.Wk(soapRequest.GetElementName(), "RFCIPADDR") == 0)
                    {
                        ConnectionAttributesData.rs(soapRequest.GetContent());
                    }
                    else if (this.Wk(soapRequest.GetElementName(), "RFCSYSID") == 0)
                    {
                        ConnectionAttributesData.ro(soapRequest.GetContent());
                    }
                    else if (this.Wk(soapRequest.GetElementName(), "RFCSAPRL") == 0)
                    {
                        ConnectionAttributesData.Jh(soapRequest.GetContent());
                    }
                }
            }
            return result;
        }
        protected internal override int AddTableDescriptor(string name, string structure, int size)
        {
            int result;
            // Outside SOAP mode the base builds the descriptor; in SOAP mode it is fetched from
            // the remote system with two calls.
            if (!this.GetTransactionMode())
            {
                result = base.AddTableDescriptor(name, structure, size);
            }
            else
            {
                result = this.AddUnicodeTableDescriptor(name, structure, size);
            }
            return result;
        }

        /// <summary>
        /// Asks the remote system for the structure definition and, when the first returned row's
        /// EXID yields 'L' from yN(0), writes that row's FIELDNAME into tableName and returns true.
        /// </summary>
        private bool ResolveTableName(string structure, TextBuilder tableName)
        {
            ParameterList requestParameters = new ParameterList();
            ParameterList responseParameters = new ParameterList();
            ParameterList tables = new ParameterList();
            QueryParameter nameParameter = new QueryParameter();
            QueryParameter lengthParameter = new QueryParameter();
            RfcTable fields = new RfcTable();
            // Setting TableCount to 1 makes ExecuteSoapCall encode and read back only the first
            // table, the FIELDS table added below.
            this.TableCount = 1;
            fields.Jp(this.IntType);
            nameParameter.SetName("TABNAME");
            nameParameter.SetBufferText(structure);
            nameParameter.SetKind(0);
            lengthParameter.SetName("TABLENGTH");
            lengthParameter.SetBufferText("4");
            lengthParameter.SetKind(8);
            fields.JD(false);
            fields.JA("FIELDS");
            // Each numeric argument pair runs on from the previous one: 0+30 gives 30, 30+30 gives
            // 60, then 64, 68, 72 and 76, the last column one unit wide.
            fields.b("TABNAME", 0, 30, 'C');
            fields.b("FIELDNAME", 30, 30, 'C');
            fields.b("POSITION", 60, 4, 'I');
            fields.b("OFFSET", 64, 4, 'I');
            fields.b("INTLENGTH", 68, 4, 'I');
            fields.b("DECIMALS", 72, 4, 'I');
            fields.b("EXID", 76, 1, 'C');
            requestParameters.Jb(nameParameter);
            responseParameters.Jb(lengthParameter);
            tables.Jb(fields);
            // Tracing is off, so returned FIELDS rows are not passed to OnTrace.
            this.ExecuteSoapCall("RFC_GET_STRUCTURE_DEFINITION", requestParameters, responseParameters, tables, false);
            RfcTable fieldTable = (RfcTable)tables.JN(0);
            TextBuilder type = new TextBuilder();
            // Only row 0 is examined; the other rows of the definition do not affect the result.
            RfcRow row = fieldTable.Jt(0);
            type.yh(row.Jb("EXID"));
            bool found;
            if (type.yN(0) != 'L')
            {
                // On this branch tableName is left as the caller passed it in.
                found = false;
            }
            else
            {
                tableName.yh(row.Jb("FIELDNAME"));
                tableName.bs();
                found = true;
            }
            return found;
        }
        private int AddUnicodeTableDescriptor(string name, string structure, int size)
        {
            int result = 0;
            TextBuilder tableName = new TextBuilder();
            tableName.yh(structure);
            // The return value is ignored: tableName was preset to structure, so when resolution
            // does not apply, the structure name itself is sent as TABNAME.
            this.ResolveTableName(structure, tableName);
            ParameterList requestParameters = new ParameterList();
            ParameterList responseParameters = new ParameterList();
            ParameterList tables = new ParameterList();
            QueryParameter nameParameter = new QueryParameter();
            QueryParameter lengthParameter = new QueryParameter();
            RfcTable fields = new RfcTable();
            this.TableCount = 1;
            fields.JD(false);
            fields.Jp(this.IntType);
            nameParameter.SetName("TABNAME");
            nameParameter.SetBufferText(tableName.bu());
            nameParameter.SetKind(0);
            // The declared length is read back from this response parameter after the call and
            // becomes the new table's size argument.
            lengthParameter.SetName("B1_TABLENGTH");
            lengthParameter.SetBufferText("4");
            lengthParameter.SetKind(8);
            fields.JA("FIELDS");
            fields.b("TABNAME", 0, 30, 'C');
            fields.b("FIELDNAME", 30, 30, 'C');
            fields.b("POSITION", 60, 4, 'I');
            fields.b("EXID", 64, 1, 'C');
            fields.b("DECIMALS", 68, 4, 'I');
            // The arguments continue on from DECIMALS at 68, four units apart, through 92; only
            // the B1 offset and length columns are read back below.
            fields.b("OFFSET_B1", 72, 4, 'I');
            fields.b("LENGTH_B1", 76, 4, 'I');
            fields.b("OFFSET_B2", 80, 4, 'I');
            fields.b("LENGTH_B2", 84, 4, 'I');
            fields.b("OFFSET_B4", 88, 4, 'I');
            fields.b("LENGTH_B4", 92, 4, 'I');
            requestParameters.Jb(nameParameter);
            responseParameters.Jb(lengthParameter);
            tables.Jb(fields);
            // As in ResolveTableName, TableCount was set to 1, so only FIELDS is sent and read.
            this.ExecuteSoapCall("RFC_GET_UNICODE_STRUCTURE", requestParameters, responseParameters, tables, false);
            RfcTable table = new RfcTable();
            QueryParameter lengthResult = (QueryParameter)responseParameters.JN(0);
            RfcTable fieldTable = (RfcTable)tables.JN(0);
            table.JD(false);
            table.Jp(this.IntType);
            // The B1 length returned by the call, converted by V, is passed to JW; the table keeps
            // the caller's name and the original structure name, not the resolved one.
            table.JW(V(lengthResult.GetBufferText()));
            table.JA(name);
            table.Jr(structure);
            TextBuilder fieldName = new TextBuilder();
            TextBuilder offset = new TextBuilder();
            TextBuilder length = new TextBuilder();
            TextBuilder decimals = new TextBuilder();
            TextBuilder type = new TextBuilder();
            int index = 0;
            // One field per returned row: FIELDNAME, OFFSET_B1, LENGTH_B1 and DECIMALS converted
            // by V, and the type character taken from EXID by yN(0); the B2 and B4 columns are not
            // used.
            for (index = 0; index < fieldTable.JG(); ++index)
            {
                RfcRow row = fieldTable.Jt(index);
                fieldName.yh(row.Jb("FIELDNAME"));
                offset.yh(row.Jb("OFFSET_B1"));
                length.yh(row.Jb("LENGTH_B1"));
                decimals.yh(row.Jb("DECIMALS"));
                type.yh(row.Jb("EXID"));
                table.r(fieldName.bu(), V(offset.bu()), V(length.bu()), V(decimals.bu()), type.yN(0), FieldType.dcm);
            }
            // The finished descriptor is appended to the connection's Tables list, where later
            // calls encode and read it.
            Tables.Jb(table);
            return result;
        }
        private int InvokeSoapFunction(string name)
        {
            int result = 0;
            // Uses the connection's own lists with table tracing on, so each returned row of every
            // named table within the TableCount cap goes to OnTrace.
            result = this.ExecuteSoapCall(name, ImportParameters, ExportParameters, Tables, true);
            if (Tables.Jc() == 0)
            {
                // With no tables, both the table index and the row index are -1.
                ActiveTableIndex = -1;
                CurrentRow = -1;
            }
            else
            {
                ActiveTableIndex = 0;
                // The first table becomes active, with row 0 current only when GetCurrentRowCount
                // reports rows; an empty first table gives -1.
                CurrentRow = (this.GetCurrentRowCount() > 0) ? 0 : -1;
            }
            return result;
        }
        private int ExecuteSoapCall(string name, ParameterList requestParameters, ParameterList responseParameters, ParameterList tables, bool traceTables)
        {
            int result = 0;
            TextBuilder message = new TextBuilder();
            TextBuilder buffer = new TextBuilder();
            // Each list may hold at most 255 entries: a count of 256 or more throws 804 before any
            // request is prepared, so nothing is sent.
            if (requestParameters.Jc() >= 256)
            {
                throw new RfcException(804, "Maximum number of allowable parameters exceeded.");
            }
            if (responseParameters.Jc() >= 256)
            {
                throw new RfcException(804, "Maximum number of allowable parameters exceeded.");
            }
            if (tables.Jc() >= 256)
            {
                message.yh("Maximum number of tables exceeded (");
                message.bm(256);
                message.bG(").");
                throw new RfcException(804, message.bu());
            }
            // The request is prepared first because PrepareSoapRequest calls Jk on the shared
            // request; parameters added before it would not survive that call.
            this.PrepareSoapRequest(name);
            for (int index = 0; index < requestParameters.Jc(); index++)
            {
                QueryParameter parameter = (QueryParameter)requestParameters.JN(index);
                // Parameters for which n gives 0 on the name are skipped, in requests and
                // responses alike.
                if (0 == n(parameter.GetName()))
                {
                    continue;
                }
                // Kind 5 is allowed only when its buffer length is zero, in which case it is
                // skipped; a non-empty kind 5 parameter aborts the call with 810, naming the
                // parameter and its index.
                if (5 == parameter.GetKind() && 0 == parameter.GetBufferLength())
                {
                    continue;
                }
                if (5 == parameter.GetKind())
                {
                    message.yh("Table type parameters are not supported. (Request parameter ");
                    message.bG(parameter.GetName());
                    message.bG(" at index ");
                    message.bm(index);
                    message.bG(").");
                    throw new RfcException(810, message.bu());
                }
                // buffer is reused for every parameter, so by is called on it before each one is
                // encoded.
                buffer.by();
                if (17 == parameter.GetKind())
                {
                    // For kind 17, GetPrecision gives the index of the table in the tables list to
                    // serialise with Z; if that entry is null, whatever buffer holds after by is
                    // sent.
                    int tableIndex = parameter.GetPrecision();
                    RfcTable table = (RfcTable)tables.JN(tableIndex);
                    if (table != null)
                    {
                        table.Z(buffer, true, this);
                    }
                }
                else if (4 == parameter.GetKind())
                {
                    // Kind 4 sends the parameter's raw bytes, GetBufferLength of them, instead of
                    // its text.
                    buffer.rX(parameter.GetBytes(), parameter.GetBufferLength());
                }
                else
                {
                    buffer.yh(parameter.GetBufferText());
                    // Every other kind sends its text after RfcTable.Jv has processed the buffer.
                    RfcTable.Jv(buffer);
                }
                soapRequest.AddParameter(parameter.GetName(), buffer.bu());
            }
            int tableCount = tables.Jc();
            if (this.TableCount < tableCount)
            {
                // Tables sent are capped at TableCount: with three tables in the list and
                // TableCount 1, only the table at index 0 is sent and later read back.
                tableCount = this.TableCount;
            }
            for (int index = 0; index < tableCount; index++)
            {
                RfcTable table = (RfcTable)tables.JN(index);
                // Null tables and tables for which n of Jc() gives 0 are skipped; Jc() also
                // supplies the name under which the table is sent.
                if (table == null || 0 == n(table.Jc()))
                {
                    continue;
                }
                // SetOutputMode(1) is applied before each table is written with WE into the
                // message builder, which is then sent under the table's name.
                soapRequest.SetOutputMode(1);
                message.by();
                table.WE(message, this);
                soapRequest.AddParameter(table.Jc(), message.bu());
            }
            // A failed send throws from here, so no response parameter or table is updated.
            this.SendSoapRequest();
            for (int index = 0; index < responseParameters.Jc(); index++)
            {
                QueryParameter parameter = (QueryParameter)responseParameters.JN(index);
                if (0 == n(parameter.GetName()))
                {
                    continue;
                }
                // Unlike a request parameter, a kind 5 response parameter is not fatal: it is
                // reported through ReportError with 810 and left unchanged.
                if (5 == parameter.GetKind())
                {
                    message.yh("Table type response paramater has been ignored (Response parameter ");
                    message.bG(parameter.GetName());
                    message.bG(" at index ");
                    message.bm(index);
                    message.bG(").");
                    this.ReportError(810, message.bu());
                    continue;
                }
                int count = soapRequest.GetParameterCount();
                // Response values are matched by name with Wk; the first match is decoded and ends
                // the search, and a parameter with no match keeps its earlier value.
                for (int position = 0; position < count; position++)
                {
                    RfcNamedValue value = (RfcNamedValue)soapRequest.GetParameters().JN(position);
                    if (0 != this.Wk(parameter.GetName(), value.uQ()))
                    {
                        continue;
                    }
                    buffer.yh(value.ut());
                    if (17 == parameter.GetKind())
                    {
                        int tableIndex = parameter.GetPrecision();
                        RfcTable table = (RfcTable)tables.JN(tableIndex);
                        if (table != null)
                        {
                            // For kind 17 the fetched text is not used; the referenced table reads
                            // itself from the SOAP request through Wv.
                            table.Wv(soapRequest, true);
                        }
                    }
                    else if (4 == parameter.GetKind())
                    {
                        // Kind 4 processes the text with bp, then fills the parameter's bytes from
                        // the buffer with FillFromBytes.
                        buffer.bp();
                        parameter.FillFromBytes(buffer.bb(), buffer.bN());
                    }
                    else if (1 == parameter.GetKind())
                    {
                        // Kinds 1 and 3 pass the text through RfcTable.JE and RfcTable.Jm
                        // respectively before storing it; all other kinds store it unchanged.
                        RfcTable.JE(buffer);
                        parameter.SetBufferText(buffer.bu());
                    }
                    else if (3 == parameter.GetKind())
                    {
                        RfcTable.Jm(buffer);
                        parameter.SetBufferText(buffer.bu());
                    }
                    else
                    {
                        parameter.SetBufferText(buffer.bu());
                    }
                    break;
                }
            }
            // The same capped count and the same skip rule as on the sending side decide which
            // tables are read back through JG.
            for (int index = 0; index < tableCount; index++)
            {
                RfcTable table = (RfcTable)tables.JN(index);
                if (table == null || 0 == n(table.Jc()))
                {
                    continue;
                }
                table.JG((SoapRequest)soapRequest);
                // Rows are traced only when traceTables is true and JG() reports at least one row;
                // each row is traced under the table's name.
                if (true == traceTables && 0 < table.JG())
                {
                    for (int row = 0; row < table.JG(); row++)
                    {
                        this.OnTrace(table.Jc(), table.Wk(row, this));
                    }
                }
            }
            // Always returns 0; every failure reaches the caller as an exception.
            return result;
        }

        private int PrepareSoapRequest(string name)
        {
            int result = 0;
            // The call is refused with code -1 before anything else when n gives 0 for the
            // configured SOAP URL value.
            if (0 == n(ConnectionInfoParams.Jm()))
            {
                throw new RfcException(-1, "SoapURL not specified.");
            }
            TextBuilder text = new TextBuilder();
            ((IRfcSession)soapRequest).Jk();
            // The SOAP action is a fixed prefix followed by the function name, and the method name
            // and namespace are set to match.
            text.yh("http://www.sap.com/");
            text.bG(name);
            soapRequest.SetSoapAction(text.bu());
            soapRequest.SetMethodNamespace("urn:sap-com:document:sap:rfc:functions");
            soapRequest.SetMethodName(name);
            text.yh(ConnectionInfoParams.Jm());
            text.bo();
            // The client query parameter is added only when a client value is configured and yF
            // finds no existing "sap-client" text in the URL; it is joined with '&' when yu('?')
            // is positive, otherwise with '?'.
            if (0 < n(ConnectionInfoParams.Jp()) && text.yF("sap-client") < 0)
            {
                text.yW(text.yu('?') > 0 ? '&' : '?');
                text.bG("sap-client=");
                text.bG(ConnectionInfoParams.Jp());
            }
            soapRequest.Fr(text.bu());
            // These credential-like values are applied only when at least one of JG() and Jk() is
            // non-empty; rk(0) is set first in that case.
            if (0 < n(ConnectionInfoParams.JG()) || 0 < n(ConnectionInfoParams.Jk()))
            {
                soapRequest.rk(0);
                soapRequest.Fs(ConnectionInfoParams.JG());
                soapRequest.Fo(ConnectionInfoParams.Jk());
            }
            return result;
        }
        private int SendSoapRequest()
        {
            int result = 0;
            try
            {
                soapRequest.BuildRequest();
                long elapsed = 0;
                // Timing runs only while JA() is true: the difference between two
                // ConnectionData.JD() readings taken before and after Invoke is logged with the
                // method name.
                if (((ConnectionData)this).JA())
                {
                    elapsed = ConnectionData.JD();
                }
                soapRequest.Invoke();
                if (((ConnectionData)this).JA())
                {
                    elapsed = ConnectionData.JD() - elapsed;
                    ((ConnectionData)this).I("Send SOAP request ", soapRequest.GetMethodName(), elapsed);
                }
            }
            catch (RfcException ex)
            {
                result = ex.uX();
                TextBuilder message = new TextBuilder();
                // Code 173 builds the message as fault code, a colon, then fault string from the
                // SOAP response; any other code keeps the exception's own message.
                if (result == 173)
                {
                    message.yh(soapRequest.GetFaultCode());
                    message.yW(':');
                    message.bG(soapRequest.GetFaultString());
                }
                else
                {
                    message.yh(ex.uc());
                }
                this.ReportError(result, message.bu());
                // The error is reported to the handle first and then thrown again with the same
                // code and the rebuilt message, so callers see the fault text and no result is
                // returned.
                throw new RfcException(ex.uX(), message.bu());
            }
            return result;
        }
    }
    /// <summary>
    /// Holds one field's name, data type, byte length, decimal count and description; the
    /// constructor runs Clear so every numeric value starts at 0.
    /// </summary>
    internal sealed class RfcFieldInfo : DataValueBase
    {
        private TextBuilder fieldName = new TextBuilder();
        private int dataType = 0;
        private TextBuilder description = new TextBuilder();
        private int byteLength = 0;
        private int decimalCount = 0;
        public RfcFieldInfo()
        {
            this.Clear();
        }
        private void Clear()
        {
            this.dataType = 0;
            this.byteLength = 0;
            this.decimalCount = 0;
            description.by();
            fieldName.by();
        }
        public int GetDataType()
        {
            int result;
            result = this.dataType;
            return result;
        }
        public void SetDataType(int value)
        {
            this.dataType = value;
        }
        public string GetFieldName()
        {
            string result;
            result = fieldName.bu();
            return result;
        }
        public void SetFieldName(string value)
        {
            fieldName.yh(value);
        }
        public int GetByteLength()
        {
            int result;
            result = this.byteLength;
            return result;
        }
        public void SetByteLength(int value)
        {
            this.byteLength = value;
        }
        public string GetDescription()
        {
            string result;
            result = description.bu();
            return result;
        }
        public int GetDecimalCount()
        {
            int result;
            result = this.decimalCount;
            return result;
        }
        public void SetDecimalCount(int value)
        {
            this.decimalCount = value;
        }
        public void SetDescription(string value)
        {
            description.yh(value);
        }
    }
    /// <summary>
    /// Holds host name, client number and language code text, set to their initial state by Clear
    /// in the constructor.
    /// </summary>
    internal sealed class RfcLogonData : DataValueBase
    {
        private TextBuilder hostName = new TextBuilder();
        private TextBuilder clientNumber = new TextBuilder();
        private TextBuilder languageCode = new TextBuilder();
        public RfcLogonData()
        {
            this.Clear();
        }
        private void Clear()
        {
            this.hostName.by();
            this.clientNumber.by();
            this.languageCode.by();
        }
        public string GetHostName()
        {
            string result;
            result = this.hostName.bu();
            return result;
        }
        public void SetHostName(string value)
        {
            this.hostName.yh(value);
        }
        public string GetClientNumber()
        {
            string result;
            result = this.clientNumber.bu();
            return result;
        }
        public void SetClientNumber(string value)
        {
            this.clientNumber.yh(value);
        }
        public string GetLanguageCode()
        {
            string result;
            result = this.languageCode.bu();
            return result;
        }
        public void SetLanguageCode(string value)
        {
            this.languageCode.yh(value);
        }
    }
    /// <summary>
    /// Holds one selection criterion: low and high values plus integer sign and option codes, which
    /// the static helpers below turn into their short text forms.
    /// </summary>
    internal sealed class SelectionOption : DataValueBase
    {
        private TextBuilder lowValue = new TextBuilder();
        private TextBuilder highValue = new TextBuilder();
        private int sign = 0;
        private int option = 0;
        /// <summary>
        /// This constant represents an EQuals comparison operator.
        /// </summary>
        public static string Equal = "EQ";

        /// <summary>
        /// This constant represents a NotEquals comparison operator.
        /// </summary>
        public static string NotEqual = "NE";

        /// <summary>
        /// This constant represents an GreaterThan comparison operator.
        /// </summary>
        public static string GreaterThan = "GT";

        /// <summary>
        /// This constant represents an LessThan comparison operator.
        /// </summary>
        public static string LessThan = "LT";

        /// <summary>
        /// This constant represents an GreaterThanOrEquals comparison operator.
        /// </summary>
        public static string GreaterOrEqual = "GE";

        /// <summary>
        /// This constant represents an LessThanOrEquals comparison operator.
        /// </summary>
        public static string LessOrEqual = "LE";

        /// <summary>
        /// This constant represents an BetWeen_Including_Low_And_High comparison operator.
        /// </summary>
        public static string Between = "BT";

        /// <summary>
        /// This constant represents an NOT_BetWeen_Including_Low_And_High comparison operator.
        /// </summary>
        public static string NotBetween = "NB";

        /// <summary>
        /// This constant represents an CoNTaining_Pattern comparison operator.
        /// </summary>
        public static string Contains = "CP";

        /// <summary>
        /// This constant represents an NOT_CoNTaining_Pattern comparison operator.
        /// </summary>
        public static string NotContains = "NP";
        /// <summary>
        /// This method initializes a new instance of the SelectionOption class.
        /// </summary>
        public SelectionOption()
        {
            this.Clear();
        }
        /// <summary>
        /// This method initializes a new instance of the SelectionOption class.
        /// </summary>
        public SelectionOption(string low, string high, int signValue, int optionValue)
        {
            // Clear runs first, so the constructor's assignments start from a known empty state.
            this.Clear();
            sign = signValue;
            option = optionValue;
            lowValue.yh(low);
            highValue.yh(high);
        }
        public static int AppendSign(int value, TextBuilder text)
        {
            // Only 0 and 1 are valid: 1 writes "E", 0 writes "I", and any other value throws 831
            // before text is touched.
            if (value != 0 && value != 1)
            {
                throw new RfcException(831, "Invalid sign value.");
            }
            int result;
            if (value == 1)
            {
                result = text.yh("E");
            }
            else
            {
                result = text.yh("I");
            }
            return result;
        }
        public static int AppendOption(int value, TextBuilder text)
        {
            int result;
            // The code indexes the list of operators: 0 gives "EQ", 6 gives "BT", 9 gives "NP";
            // negative values or values above 9 throw 832.
            switch (value)
            {
                case 0:
                    result = text.yh(SelectionOption.Equal);
                    break;
                case 1:
                    result = text.yh(SelectionOption.NotEqual);
                    break;
                case 2:
                    result = text.yh(GreaterThan);
                    break;
                case 3:
                    result = text.yh(LessThan);
                    break;
                case 4:
                    result = text.yh(GreaterOrEqual);
                    break;
                case 5:
                    result = text.yh(LessOrEqual);
                    break;
                case 6:
                    result = text.yh(Between);
                    break;
                case 7:
                    result = text.yh(NotBetween);
                    break;
                case 8:
                    result = text.yh(Contains);
                    break;
                case 9:
                    result = text.yh(NotContains);
                    break;
                default:
                    throw new RfcException(832, "Invalid option value.");
            }
            return result;
        }
        private void Clear()
        {
            sign = 0;
            option = 0;
            lowValue.by();
            highValue.by();
        }
        /// <summary>
        /// This method returns the property value for the low value of the object.
        /// </summary>
        public string GetLowValue()
        {
            string result;
            result = lowValue.bu();
            return result;
        }
        /// <summary>
        /// This method returns the property value for the high value of the object.
        /// </summary>
        public string GetHighValue()
        {
            string result;
            result = highValue.bu();
            return result;
        }
        /// <summary>
        /// This method returns the property value for the sign of the object.
        /// </summary>
        public int GetSign()
        {
            int result;
            result = sign;
            return result;
        }
        /// <summary>
        /// This method returns the property value for the operation of the object.
        /// </summary>
        public int GetOption()
        {
            int result;
            result = option;
            return result;
        }
    }
    /// <summary>
    /// Describes one selection parameter: field and table names, position, offset, length, value
    /// text and a list of entries.
    /// </summary>
    internal sealed class SelectionParameter : DataValueBase
    {
        private int position = 0;
        private TextBuilder fieldName = new TextBuilder();
        private TextBuilder tableName = new TextBuilder();
        private int offset = 0;
        private int length = 0;
        private ParameterList entries = new ParameterList();
        private TextBuilder valueText = new TextBuilder();
        public SelectionParameter()
        {
            this.Clear();
        }
        public static int AppendSelectionType(int value, TextBuilder text)
        {
            // Only 0 and 1 are valid: 0 writes "S", 1 writes "P", and any other value throws 830.
            if (value != 0 && value != 1)
            {
                throw new RfcException(830, "Invalid selection parameter type.");
            }
            int result;
            if (value == 0)
            {
                result = text.yh("S");
            }
            else
            {
                result = text.yh("P");
            }
            return result;
        }
        private void Clear()
        {
            this.position = 0;
            length = 0;
            offset = 0;
            this.fieldName.by();
            this.tableName.by();
            valueText.by();
            // Clear also empties the entries list, so a new instance starts with none.
            entries.Clear();
        }
        /// <summary>
        /// This method sets the property value for the FieldName of the object.
        /// </summary>
        public void SetFieldName(string value)
        {
            this.fieldName.yh(value);
        }
        /// <summary>
        /// This method returns the property value for the FieldName of the object.
        /// </summary>
        public string GetFieldName()
        {
            string result;
            result = this.fieldName.bu();
            return result;
        }
        /// <summary>
        /// This method sets the property value for the TableName of the object.
        /// </summary>
        public void SetTableName(string value)
        {
            this.tableName.yh(value);
        }
        /// <summary>
        /// This method returns the property value for the TableName of the object.
        /// </summary>
        public string GetTableName()
        {
            string result;
            result = this.tableName.bu();
            return result;
        }
        /// <summary>
        /// This method sets the property value for the position of the object.
        /// </summary>
        public void SetPosition(int value)
        {
            this.position = value;
        }
        /// <summary>
        /// This method returns the property value for the position of the object.
        /// </summary>
        public int GetPosition()
        {
            int result;
            result = this.position;
            return result;
        }
        /// <summary>
        /// This method sets the property value for the length of the object.
        /// </summary>
        public void SetLength(int value)
        {
            length = value;
        }
        /// <summary>
        /// This method returns the property value for the length of the object.
        /// </summary>
        public int GetLength()
        {
            int result;
            result = length;
            return result;
        }
        /// <summary>
        /// This method sets the property value for the offset of the object.
        /// </summary>
        public void SetOffset(int value)
        {
            offset = value;
        }
        /// <summary>
        /// This method returns the property value for the offset of the object.
        /// </summary>
        public int GetOffset()
        {
            int result;
            result = offset;
            return result;
        }
        /// <summary>
        /// This method sets the property value for the value text of the object.
        /// </summary>
        public void AppendValueText(string value)
        {
            valueText.yh(value);
        }
        /// <summary>
        /// This method returns the property value for the value text of the object.
        /// </summary>
        public string GetValueText()
        {
            string result;
            result = valueText.bu();
            return result;
        }
        /// <summary>
        /// This method returns the entries of the object.
        /// </summary>
        public ParameterList GetEntries()
        {
            ParameterList result;
            // The list itself is returned, not a copy, so changes a caller makes to it also change
            // this object's entries.
            result = entries;
            return result;
        }
    }
}
