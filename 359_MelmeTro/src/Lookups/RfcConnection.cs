/*
 * Runs remote function calls over one session: it connects, loads a function's interface into
 * ImportParameters, ExportParameters and Tables, sends their values and reads the results back
 * into the same objects. ApplyConnectionType sets the inherited ddj and ddi flags, and many
 * operations branch on ddj. One side uses the handle-based NetWeaver methods; the other is the
 * Classic path, which marshals everything into the shared slot arrays NativeImports, NativeExports
 * and NativeTables. The Build methods fill those arrays, the native call reads them,
 * UpdateExportParams and ReadOutputTables copy results out, and ClearParamArray and
 * DeleteInternalTables free them. The expected order is configure, Connect, LoadFunctionInterface,
 * set values, InvokeFunction, then read results.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lookups
{
    /// <summary>
    /// Derives from ConnectionData. ddj, ddi and ddl are not declared here, so they are inherited;
    /// this class reads all three and also assigns ddj and ddi.
    /// </summary>
    internal class RfcConnection : ConnectionData
    {
        /// <summary>
        /// Row cursor inside the active table. -1 means no single row is chosen, so GetCurrentRows
        /// builds a DataValue list from the whole active table instead of reading one row.
        /// SelectTable, ReadOutputTables and FetchFunctionParams set it to 0 when the active table
        /// has rows and to -1 otherwise.
        /// </summary>
        protected internal int CurrentRow;
        /// <summary>
        /// When false, ReadOutputTables still copies each returned row and passes it to RaiseTrace,
        /// but does not hand it to RfcTable.Wt. It is read and written through the ParseTables key
        /// in GetConfigValue, and ResetState sets it back to true.
        /// </summary>
        private bool parseTables = true;
        /// <summary>
        /// Index into Tables of the table that the row members work on; -1 means none.
        /// GetCurrentTable does no range check, so the members that use it go through
        /// EnsureTableSelected or ValidateTableIndex first.
        /// </summary>
        protected internal int ActiveTableIndex = -1;
        /// <summary>
        /// Session timeout in seconds. SetTimeout multiplies it by 1000 before passing it to Ju,
        /// and ConnectClassic reapplies the stored value before each Classic connect. ResetState
        /// restores 60.
        /// </summary>
        private int timeout = 60;
        /// <summary>
        /// Set only while ConnectClassic runs its probe calls. When a call fails,
        /// InvokeClassicFunction reads it and skips its Disconnect/Connect step, which would
        /// otherwise re-enter ConnectClassic from inside ConnectClassic.
        /// </summary>
        private bool probingServer;
        /// <summary>
        /// Logon settings read by Connect, ApplyConnectionType and both connect methods;
        /// GetConfigValue reads and writes several of them by key.
        /// </summary>
        protected internal ConnectionParameters ConnectionInfoParams = new ConnectionParameters();
        /// <summary>
        /// Receives connection attributes. GetClassicAttributes and GetNetWeaverAttributes clear it
        /// and refill it from the native attribute record on each call.
        /// </summary>
        protected internal RequestParameters ConnectionAttributesData = new RequestParameters();
        /// <summary>
        /// Table parameters of the loaded function. The first TableCount entries are the function's
        /// own tables. Entries after them are tables made for structure and table-type parameters,
        /// and each is reached through its parameter's Precision index.
        /// </summary>
        protected internal ParameterList Tables = new ParameterList();
        protected internal ParameterList ImportParameters = new ParameterList();
        protected internal ParameterList ExportParameters = new ParameterList();
        /// <summary>
        /// 0 for plain calls and 1 for transactional calls; SetTransactionMode rejects any other
        /// value. The Classic path ignores it when a call is made with direct set, and
        /// ConnectClassic forces it to 0 around its probes.
        /// </summary>
        protected internal int TransactionMode = 0;
        /// <summary>
        /// Transaction id text. The invoke methods accept it when it is empty, in which case
        /// CreateTransactionId fills it, or when it is exactly 25 characters long. Any other length
        /// raises 812 before the call.
        /// </summary>
        protected internal TextBuilder TransactionId = new TextBuilder();
        /// <summary>
        /// -1 until known. The IntType key accepts only 0 or 1. When the value is neither,
        /// ConnectClassic asks the server through TREX_GET_ENDIAN and stores 0 or 1. New tables and
        /// RetrieveTableStructure pass it along when they read integers.
        /// </summary>
        protected internal int IntType = -1;
        /// <summary>
        /// Number of leading Tables entries that are sent and received as table parameters.
        /// BuildInternalTables, ReadOutputTables, BindFunctionParams and FetchFunctionParams loop
        /// only up to this count, so structure tables appended later are not sent as tables of
        /// their own.
        /// </summary>
        protected internal int TableCount = 0;
        public IntPtr ConnectionHandle = NullHandle;
        /// <summary>
        /// Slot arrays for native import and export parameters. Loops over them stop at the first
        /// slot whose BaseAddress is zero. BuildImportParams and BuildExportParams reject 256 or
        /// more parameters after clearing all 257 slots, so a zero slot follows the last one they
        /// fill.
        /// </summary>
        protected NativeMethods.ModuleInfo[] NativeImports = new NativeMethods.ModuleInfo[257];
        protected NativeMethods.ModuleInfo[] NativeExports = new NativeMethods.ModuleInfo[257];
        /// <summary>
        /// Slot array for native tables, where a zero Handle marks the end. BuildInternalTables and
        /// the metadata lookups write that end marker into the slot after their last table, and
        /// DeleteInternalTables frees slots up to it.
        /// </summary>
        protected NativeMethods.FunctionDescriptor[] NativeTables = new NativeMethods.FunctionDescriptor[257];
        /// <summary>
        /// Description handle set by FetchNetWeaverInterface. InvokeNetWeaverFunction refuses to
        /// run while it is zero.
        /// </summary>
        protected IntPtr FunctionDescriptionHandle = IntPtr.Zero;
        /// <summary>
        /// Function handle that ro creates from FunctionDescriptionHandle at the start of each
        /// InvokeNetWeaverFunction call. That method passes it to rL before throwing its own errors
        /// and after the results are read.
        /// </summary>
        protected IntPtr FunctionHandle = IntPtr.Zero;
        /// <summary>
        /// Zero handle used as the starting value of ConnectionHandle.
        /// </summary>
        protected internal static IntPtr NullHandle = IntPtr.Zero;

        /// <summary>
        /// The base constructor runs first, and the field initializers have already created the
        /// lists, so ResetState can clear them. The loop then zeroes the Handle and ModuleHandle of
        /// table slots 0 to 255.
        /// </summary>
        public RfcConnection(object owner, object settings)
            : base(owner, settings)
        {
            // false skips Disconnect, since no handle has been opened yet.
            ResetState(false);

            TransactionMode = 0;
            ConnectionHandle = IntPtr.Zero;
            for (int i = 0; i < 256; ++i)
            {
                NativeTables[i].Handle = IntPtr.Zero;
                NativeTables[i].ModuleHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Frees native state when the object is collected. On the Classic branch it releases the
        /// table slots and both parameter arrays and passes the handle to JJ, the same call
        /// Disconnect makes on that branch. When ddj is set the handle goes to ry with a fresh
        /// ServiceInfo, as in Disconnect.
        /// </summary>
        ~RfcConnection()
        {
            NativeMethods.ServiceInfo errorInfo;

            if (!ddj)
            {

                DeleteInternalTables();
                ClearParamArray(ref NativeExports);
                ClearParamArray(ref NativeImports);

                if (ConnectionHandle != IntPtr.Zero)
                {
                    JJ(ConnectionHandle);
                }
                ConnectionHandle = IntPtr.Zero;

            }
            else
            {
                errorInfo = new NativeMethods.ServiceInfo();
                if (ConnectionHandle != IntPtr.Zero)
                {
                    ry(ConnectionHandle, ref errorInfo);
                }
                ConnectionHandle = IntPtr.Zero;
            }
        }
        public ConnectionParameters GetConnectionParams()
        {
            ConnectionParameters l_VAL = ConnectionInfoParams;
            return l_VAL;
        }

        public ParameterList GetImportParams()
        {
            ParameterList l_VAL = ImportParameters;
            return l_VAL;
        }

        public ParameterList GetExportParams()
        {
            ParameterList l_VAL = ExportParameters;
            return l_VAL;
        }


        /// <summary>
        /// Stores a timeout in seconds and, on the Classic branch, pushes it to the native layer.
        /// The condition reduces to force or IsConnected(), so without force an unconnected session
        /// only records the value. ConnectClassic passes force so that the value is applied before
        /// a handle exists.
        /// </summary>
        public void SetTimeout(int seconds, bool force)
        {
            RfcResult result;

            if (!ddj)
            {
                if (force || !force && this.IsConnected())
                {
                    base.JJ();
                    // The argument is seconds times 1000, so the default 60 passes 60000. A
                    // nonzero result becomes RfcException 802, and the new value is then not
                    // stored.
                    result = Ju(seconds * (1000));
                    if (result != 0)
                    {
                        RfcException x = BuildRfcException(802, "Failed to set the timeout on the RFC system.");
                        throw x;
                    }
                }
            }
            // Also reached on the ddj branch, where nothing is pushed; the stored value is used by
            // the next Classic connect.
            timeout = seconds;
        }

        public int GetTimeout()
        {
            int l_VAL = timeout;
            return l_VAL;
        }
        /// <summary>
        /// Only 0 and 1 are accepted. Anything else raises 804 and leaves TransactionMode
        /// unchanged. The return value is always 0.
        /// </summary>
        public int SetTransactionMode(int mode)
        {
            int l_VAL;

            if (mode != 0 && mode != 1)
            {
                throw new RfcException(804, "Invalid TransactionMode.");
            }
            TransactionMode = mode;
            l_VAL = 0;
            return l_VAL;
        }

        public int GetTransactionMode()
        {
            int l_VAL = TransactionMode;
            return l_VAL;
        }

        /// <summary>
        /// Accepts an empty string, which lets the next transactional call generate an id, or a
        /// string of exactly 25 characters; other lengths raise 812. A null id throws from the
        /// Equals call. Returns the result of TransactionId.yh.
        /// </summary>
        public int SetTransactionId(string id)
        {
            int l_VAL;
            if (id.Equals("") || id.Length == 25)
            {
                l_VAL = TransactionId.yh(id);
                return l_VAL;
            }
            else
            {
                throw new RfcException(812, "Invalid transaction id, the length of transaction id must be " + 25 + ".");
            }
        }


        /// <summary>
        /// Does no range check. ActiveTableIndex must already have passed ValidateTableIndex, as it
        /// does in EnsureTableSelected.
        /// </summary>
        protected internal RfcTable GetCurrentTable()
        {
            RfcTable l_VAL = (RfcTable)Tables.Js(ActiveTableIndex);
            return l_VAL;
        }

        /// <summary>
        /// Checks ActiveTableIndex. With quiet true, a missing table gives false; with quiet false
        /// it throws 432.
        /// </summary>
        protected internal bool EnsureTableSelected(bool quiet)
        {
            bool l_VAL = ValidateTableIndex(ActiveTableIndex, quiet);
            return l_VAL;
        }
        /// <summary>
        /// The valid range is 0 to Tables.Jc() - 1. For example, with 3 tables an index of 3 or -1
        /// fails: with quiet it returns false, otherwise RfcException 432 is thrown.
        /// </summary>
        protected internal bool ValidateTableIndex(int index, bool quiet)
        {
            bool l_VAL;
            if (index < 0 || index >= Tables.Jc())
            {
                if (!quiet)
                {
                    throw new RfcException(432, "Invalid Table Index (out of bounds).");
                }
                else
                {
                    l_VAL = false;
                    return l_VAL;
                }
            }
            l_VAL = true;
            return l_VAL;
        }

        public int GetTableCount()
        {
            int l_VAL = Tables.Jc();
            return l_VAL;
        }

        /// <summary>
        /// Returns an empty string instead of throwing when no table is active.
        /// </summary>
        public string GetCurrentTableName()
        {
            string l_VAL;
            if (EnsureTableSelected(true))
            {
                l_VAL = GetCurrentTable().Jc();
            }
            else
            {
                l_VAL = "";
            }
            return l_VAL;
        }

        /// <summary>
        /// Uses the same bounds rule as ValidateTableIndex but always throws on failure.
        /// MarshalParameter, UnmarshalParameter, FillParameter and ExtractParameter use it to reach
        /// the table that a parameter's Precision points to.
        /// </summary>
        public RfcTable GetTable(int index)
        {
            RfcTable l_VAL;
            if (index < 0 || index >= GetTableCount())
            {
                throw new RfcException(432, "Invalid Table Index (out of bounds).");
            }
            l_VAL = (RfcTable)Tables.JN(index);
            return l_VAL;
        }

        public void SetTableCount(int count)
        {
            GrowTables(count, false);
        }
        /// <summary>
        /// When count is not above Tables.Jc(), Tables.Ju(count) is called and nothing is added.
        /// Otherwise new tables are appended until the list holds count entries, each set up with
        /// ddi, IntType and flag like other new tables.
        /// </summary>
        protected internal void GrowTables(int count, bool flag)
        {
            int i;
            if (count <= Tables.Jc())
            {
                Tables.Ju(count);
                return;
            }
            else
            {
                // The loop runs count - Tables.Jc() times: asking for 5 with 2 present starts i at
                // 3 and appends three tables.
                for (i = count - Tables.Jc(); i-- > 0; )
                {
                    RfcTable table = new RfcTable();
                    table.JX(ddi);
                    table.Jp(IntType);
                    table.JD(flag);
                    Tables.Jb(table);
                }
            }
        }

        /// <summary>
        /// An invalid index throws 432 before anything changes. ActiveTableIndex is assigned before
        /// GetCurrentRowCount is called, because that count is read from the active table.
        /// </summary>
        public void SelectTable(int index)
        {
            ValidateTableIndex(index, false);
            ActiveTableIndex = index;
            // The row cursor goes to the first row when the table has rows, otherwise to -1.
            CurrentRow = GetCurrentRowCount() > 0 ? 0 : -1;
        }


        /// <summary>
        /// Throws 432 when no table is active, then passes rows to GetCurrentTable().Jc.
        /// </summary>
        public void SetCurrentTableRows(int rows)
        {
            EnsureTableSelected(false);
            GetCurrentTable().Jc(rows);
        }

        /// <summary>
        /// Same guard as SetCurrentTableRows; the flag goes to GetCurrentTable().JL.
        /// </summary>
        public void SetCurrentTableFlag(int flag)
        {
            EnsureTableSelected(false);
            GetCurrentTable().JL(flag);
        }


        /// <summary>
        /// -1 only records whole-table mode for GetCurrentRows. Any other row goes through
        /// SetCurrentTableRows first, so when no table is active the 432 exception leaves
        /// CurrentRow unchanged.
        /// </summary>
        public void SetCurrentRowIndex(int row)
        {
            if (row != -1)
            {
                SetCurrentTableRows(row);
            }
            CurrentRow = row;
        }



        /// <summary>
        /// Returns 0 when no table is active, so callers can use it without a guard.
        /// </summary>
        public int GetCurrentRowCount()
        {
            int l_VAL;
            if (EnsureTableSelected(true))
            {
                l_VAL = GetCurrentTable().JG();
            }
            else
            {
                l_VAL = 0;
            }

            return l_VAL;
        }

        /// <summary>
        /// Works in two modes keyed on CurrentRow. At -1 it builds a fresh list with one DataValue
        /// per index below j.Jk() of the active table, each carrying IntType and ddi; the list
        /// comes back empty when no table is active. Otherwise it calls SetCurrentTableRows with
        /// the cursor and returns the JX() result of row CurrentRow.
        /// </summary>
        public ParameterList GetCurrentRows()
        {
            ParameterList l_VAL;
            if (CurrentRow == -1)
            {
                l_VAL = new ParameterList();
                if (EnsureTableSelected(true))
                {
                    RfcTable j = GetCurrentTable();
                    for (int n = 0; n < j.Jk(); ++n)
                    {
                        l_VAL.Add(new DataValue(j.JF(n),
                            j.Jb(n),
                            j.Jy(n),
                            IntType,
                            j.JN(n),
                            j.Ju(n),
                            ddi));
                    }
                }
                return l_VAL;
            }
            else
            {
                // In this branch a missing table throws 432 instead of giving an empty list.
                SetCurrentTableRows(CurrentRow);
                l_VAL = GetCurrentTable().Jt(CurrentRow).JX();
                return l_VAL;
            }
        }

        /// <summary>
        /// ReadOutputTables calls this for every row copied out of a native table, before any
        /// parsing. An OnTrace override therefore sees the raw bytes even when parseTables is
        /// false.
        /// </summary>
        private void RaiseTrace(string tableName, byte[] data, int length)
        {
            OnTrace(tableName, data);
        }

        /// <summary>
        /// Empty hook for subclasses; it receives the table name and one raw row.
        /// </summary>
        public virtual void OnTrace(string fieldName, byte[] ret_temp)
        {
        }

        /// <summary>
        /// On the Classic branch, a nonzero handle is checked with rW, and the session counts as
        /// connected when rW returns 0. When ddj is set, no remote call is made and a nonzero
        /// handle alone counts as connected.
        /// </summary>
        public bool IsConnected()
        {
            bool l_VAL;
            if (!ddj)
            {
                NativeMethods.CommandRecord record;
                if (ConnectionHandle == IntPtr.Zero)
                {
                    l_VAL = false;
                    return l_VAL;
                }
                record = new NativeMethods.CommandRecord();
                record.Arguments = null;
                record.Output = null;
                record.Info = default(NativeMethods.RfcExceptionInfo);
                // The ternary and the comparison reduce to rW(...) == 0.
                l_VAL = (rW(ConnectionHandle, ref record) == 0 ? 1 : 0) != 0;
            }
            else
            {
                if (ConnectionHandle == IntPtr.Zero)
                {
                    l_VAL = false;
                    return l_VAL;
                }
                else
                {
                    l_VAL = true;
                }
            }
            return l_VAL;
        }

        /// <summary>
        /// ApplyConnectionType runs first so that ddj and ddi match the current connection type
        /// before any branch is taken. Type 4 is rejected with code -1.
        /// </summary>
        public virtual void Connect()
        {
            int connectionType;

            ApplyConnectionType();

            connectionType = ConnectionInfoParams.GetConnectionType();
            if (connectionType == 4)
            {
                throw new RfcException(-1, "Invalid connection type. Java Connector is not supported in this edition.");
            }

            if (ddj)
            {
                ConnectNetWeaver();
            }
            else
            {
                ConnectClassic();
            }
        }

        /// <summary>
        /// With no handle, Wb is called with 807 and the method returns. Otherwise base.JJ() runs
        /// first, then the handle goes to ry (ddj) or JJ (Classic) and is zeroed, so a second
        /// Disconnect takes the Wb branch.
        /// </summary>
        public virtual void Disconnect()
        {
            if (ConnectionHandle == IntPtr.Zero)
            {
                Wb(807, "Not connected.");
                return;
            }
            else
            {
                base.JJ();
                if (ddj)
                {
                    NativeMethods.ServiceInfo errorInfo = new NativeMethods.ServiceInfo();
                    ry(ConnectionHandle, ref errorInfo);
                    ConnectionHandle = IntPtr.Zero;
                }
                else
                {
                    JJ(ConnectionHandle);
                    ConnectionHandle = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Classic only: hands the reason text to rA and drops the handle without the base.JJ()
        /// step that Disconnect performs. When ddj is set, Wb is called with 815 and the handle is
        /// kept.
        /// </summary>
        public virtual void Abort(string reason)
        {
            if (!ddj)
            {
                if (ConnectionHandle == IntPtr.Zero)
                {
                    Wb(807, "Not connected.");
                    return;
                }
                else
                {
                    rA(ConnectionHandle, reason);
                    ConnectionHandle = IntPtr.Zero;
                }
            }
            else
            {
                Wb(815, "This function can only be used with the Classic RFC SDK.");
            }
        }
        public virtual int GetConnectionAttributes()
        {
            int l_VAL;
            if (ddj)
            {
                l_VAL = GetNetWeaverAttributes();
            }
            else
            {
                l_VAL = GetClassicAttributes();
            }
            return (l_VAL);
        }

        /// <summary>
        /// Unlike the constructor, passes true so that the session is disconnected before state is
        /// cleared.
        /// </summary>
        public virtual int Reset()
        {
            int l_VAL = ResetState(true);
            return l_VAL;

        }

        /// <summary>
        /// Disconnect runs first, while the handle is still known. Then every list, index and
        /// native slot is cleared, and parseTables and timeout get their defaults. IntType and
        /// TransactionMode are not touched, so they survive a Reset. The return value is always 0.
        /// </summary>
        private int ResetState(bool disconnect)
        {
            int l_VAL;

            if (disconnect)
            {
                Disconnect();
            }


            ConnectionInfoParams.Reset();
            ConnectionAttributesData.ClearAll();
            Tables.Clear();
            ExportParameters.Clear();
            ImportParameters.Clear();
            ActiveTableIndex = -1;
            CurrentRow = -1;
            TransactionId.by();
            // Native imports, exports and tables are freed here too; DeleteInternalTables stops at
            // the first zero handle.
            ClearParamArray(ref NativeImports);
            ClearParamArray(ref NativeExports);
            DeleteInternalTables();

            parseTables = true;

            timeout = 60;
            TableCount = 0;
            l_VAL = 0;
            return l_VAL;
        }

        public override void ReleaseResources()
        {
        }

        /// <summary>
        /// Appends a parameter built with the three-argument QueryParameter constructor.
        /// FetchFunctionInterface uses it for the FUNCNAME and NONE_UNICODE_LENGTH inputs of
        /// RFC_GET_FUNCTION_INTERFACE.
        /// </summary>
        protected internal void AddImportSimpleParameter(string name, string value, int kind)
        {
            ImportParameters.Jb(new QueryParameter(name, value, kind));
        }

        /// <summary>
        /// These helpers append at the end, so the new parameter's position is Jc() - 1.
        /// FetchFunctionInterface and LoadFunctionInterface record that position for structure
        /// parameters.
        /// </summary>
        protected internal void AddImportParameter(string name, string value, string tableName, int kind, int decimals, int length, string description)
        {
            ImportParameters.Jb(new QueryParameter(name, value, tableName, kind, decimals, length, description));
        }

        protected internal void AddExportParameter(string name, string value, string tableName, int kind, int decimals, int length, string description)
        {
            ExportParameters.Jb(new QueryParameter(name, value, tableName, kind, decimals, length, description));
        }

        /// <summary>
        /// Loads a function's interface into ImportParameters, ExportParameters and Tables. The
        /// Classic branch, or any call with direct set, calls RFC_GET_FUNCTION_INTERFACE through
        /// FetchFunctionInterface with callerView true. Otherwise FetchNetWeaverInterface reads the
        /// description handle, which InvokeNetWeaverFunction needs later.
        /// </summary>
        public void LoadFunctionInterface(string functionName, bool direct)
        {
            if (!ddj || direct)
            {
                FetchFunctionInterface(functionName, true, direct);
            }
            else
            {
                FetchNetWeaverInterface(functionName);
            }
        }
        /// <summary>
        /// direct is passed on only to InvokeClassicFunction, where it skips transactional
        /// handling; the ddj branch does not take it.
        /// </summary>
        public virtual int InvokeFunction(string functionName, bool direct)
        {
            int l_VAL;
            if (ddj)
            {
                l_VAL = InvokeNetWeaverFunction(functionName);
            }
            else
            {
                l_VAL = InvokeClassicFunction(functionName, direct);
            }
            return l_VAL;
        }

        /// <summary>
        /// Handles connection-specific keys. Each branch is chosen by config.uy with the key name.
        /// When config.uc() is false the current value is returned as text; otherwise the new value
        /// is read from config and FieldType.dcm is returned. Unknown keys fall through to the base
        /// implementation.
        /// </summary>
        protected internal override string GetConfigValue(ConfigReader config)
        {
            int value;
            QueryParameter param;
            string l_VAL;

            if (config.uy("ParseTables"))
            {
                if (!config.uc())
                {
                    // Literal text, so the result is exactly True or False.
                    l_VAL = parseTables ? "True" : "False";
                }
                else
                {
                    parseTables = config.uI();
                    l_VAL = FieldType.dcm;
                }
            }
            else if (config.uy("IntType"))
            {
                if (!config.uc())
                {
                    l_VAL = "" + IntType;
                }
                else
                {
                    // A value other than 0 or 1 raises 816 and keeps the previous IntType, so -1
                    // cannot be set back through this key.
                    value = config.uG();
                    if ((value != 0) && (value != 1))
                    {
                        throw new RfcException(816, "Invalid int type value.");
                    }
                    IntType = value;
                    l_VAL = FieldType.dcm;
                }
            }
            else if (config.uy("MessageServer"))
            {
                if (!config.uc())
                {
                    l_VAL = ConnectionInfoParams.GetMessageServerHost();
                }
                else
                {
                    ConnectionInfoParams.SetMessageServerHost(config.ut());
                    l_VAL = FieldType.dcm;
                }
            }
            else if (config.uy("SystemID"))
            {
                if (!config.uc())
                {
                    l_VAL = ConnectionInfoParams.GetSystemName();
                }
                else
                {
                    ConnectionInfoParams.SetSystemName(config.ut());
                    l_VAL = FieldType.dcm;
                }
            }
            else if (config.uy("Group"))
            {
                if (!config.uc())
                {
                    l_VAL = ConnectionInfoParams.GetLogonGroup();
                }
                else
                {
                    ConnectionInfoParams.SetLogonGroup(config.ut());
                    l_VAL = FieldType.dcm;
                }
            }
            else if (config.uy("SncName"))
            {
                if (!config.uc())
                {
                    l_VAL = ConnectionInfoParams.GetSncMyName();
                }
                else
                {
                    ConnectionInfoParams.SetSncMyName(config.ut());
                    l_VAL = FieldType.dcm;
                }
            }
            else if (config.uy("SncQop"))
            {
                if (!config.uc())
                {
                    // Concatenation gives the decimal text. -1 is the value ConnectNetWeaver
                    // treats as leaving snc_qop out.
                    l_VAL = "" + ConnectionInfoParams.GetSncQop();
                }
                else
                {
                    ConnectionInfoParams.SetSncQop(config.uG());
                    l_VAL = FieldType.dcm;
                }
            }
            else if (config.uy("SncMode"))
            {
                if (!config.uc())
                {
                    // Concatenation converts the bool, giving True or False.
                    l_VAL = "" + ConnectionInfoParams.IsSncEnabled();
                }
                else
                {
                    ConnectionInfoParams.SetSncEnabled(config.uI());
                    l_VAL = FieldType.dcm;
                }
            }
            else if (config.uy("SncPartnerName"))
            {
                if (!config.uc())
                {
                    // A null partner name is returned as an empty string; ConnectNetWeaver does
                    // the same when it builds snc_partnername.
                    l_VAL = ConnectionInfoParams.GetSncPartnerName() == null ? "" : ConnectionInfoParams.GetSncPartnerName();
                }
                else
                {
                    ConnectionInfoParams.SetSncPartnerName(config.ut());
                    l_VAL = FieldType.dcm;
                }
            }
            else if (config.uy("SncLibPath"))
            {
                if (!config.uc())
                {
                    l_VAL = ConnectionInfoParams.GetSncLibrary();
                }
                else
                {
                    ConnectionInfoParams.SetSncLibrary(config.ut());
                    l_VAL = FieldType.dcm;
                }
            }
            else if (config.uy("RequestParamText"))
            {
                // The index comes from config.uX(). Reading past the end of ImportParameters gives
                // FieldType.dcm instead of an exception; writing is accepted but changes nothing.
                value = config.uX();
                if (!config.uc())
                {
                    if (value >= ImportParameters.Jc())
                    {
                        l_VAL = FieldType.dcm;
                    }
                    else
                    {
                        param = (QueryParameter)ImportParameters.Js(value);
                        l_VAL = param.GetGlobalStructureName();
                    }
                }
                else
                {
                    l_VAL = FieldType.dcm;
                }
            }
            else if (config.uy("ResponseParamText"))
            {
                // Same rule as RequestParamText, applied to ExportParameters.
                value = config.uX();
                if (!config.uc())
                {
                    if (value >= ExportParameters.Jc())
                    {
                        l_VAL = FieldType.dcm;
                    }
                    else
                    {
                        param = (QueryParameter)ExportParameters.Js(value);
                        l_VAL = param.GetGlobalStructureName();
                    }
                }
                else
                {
                    l_VAL = FieldType.dcm;
                }
            }
            else
            {
                l_VAL = base.GetConfigValue(config);
            }
            return l_VAL;
        }

        /// <summary>
        /// Maps the connection type to flags: 1 clears both, 2 sets only ddi, 0 sets only ddj. Any
        /// other type, including 3, leaves both flags as they were.
        /// </summary>
        protected internal void ApplyConnectionType()
        {
            int connectionType;

            connectionType = ConnectionInfoParams.GetConnectionType();

            if (connectionType == 1)
            {
                ddj = false;
                ddi = false;
            }
            else
                if (connectionType == 2)
                {
                    ddj = false;
                    ddi = true;
                }
            else
                    if (connectionType == 0)
                    {
                        ddj = true;
                        ddi = false;
                    }
        }

        /// <summary>
        /// Requires an open handle, otherwise 807. A 25-character buffer is filled by rF on the
        /// Classic branch or by Wh when ddj is set. A nonzero return, or on the ddj branch a
        /// nonzero errorInfo.Header, raises 802. The buffer is then stored in TransactionId with
        /// length 25. Returns 0.
        /// </summary>
        protected internal int CreateTransactionId()
        {
            char[] ei;
            RfcResult classicResult;
            int C;
            NativeMethods.ServiceInfo errorInfo;
            ConnectionHeader l_NN;

            if (ConnectionHandle == IntPtr.Zero)
            {
                throw new RfcException(807, "Not connected to SAP system.");
            }

            ei = new char[25];
            if (!ddj)
            {
                classicResult = rF(ConnectionHandle, ref ei);
                if (classicResult != 0)
                {
                    throw BuildRfcException(802, "Error in creating transaction id.");
                }
            }
            else
            {
                errorInfo = new NativeMethods.ServiceInfo();
                l_NN = Wh(ConnectionHandle, ei, ref errorInfo);
                if (l_NN != 0 || errorInfo.Header != 0)
                {
                    throw BuildErrorFromResult(802, "Error in creating transaction id.", ref errorInfo);
                }
            }

            TransactionId.ro(new string(ei), 25);
            C = 0;
            return C;
        }

        /// <summary>
        /// Delegates to RfcTable.Jh. ParseFieldInfo treats a result of -1 as a type it must work
        /// out from the type name.
        /// </summary>
        internal int GetIntTypeFromChar(char type)
        {
            int l_VAL = RfcTable.Jh(type);
            return l_VAL;
        }

        protected internal void FetchFunctionInterface(string functionName, bool callerView, bool directMode)
        {
            int index = 0;
            int j;
            RfcTable paramsTable;

            // The lists are cleared first because the metadata call itself is made through
            // ImportParameters and Tables.
            ExportParameters.Clear();
            ImportParameters.Clear();
            Tables.Clear();

            // Kind 0 inputs for the metadata call; they are removed again once its result has been
            // read.
            AddImportSimpleParameter("FUNCNAME", functionName, 0);
            AddImportSimpleParameter("NONE_UNICODE_LENGTH", "X", 0);

            paramsTable = new RfcTable();
            paramsTable.JD(false);
            paramsTable.JX(ddi);
            paramsTable.Jp(IntType);
            paramsTable.JA("PARAMS");


            // Two row layouts for PARAMS, chosen by ddi. The second doubles every character field
            // and keeps the 4-byte integer fields. For example, PARAMETER grows from width 30 at
            // offset 1 to width 60 at offset 2, and every later offset shifts accordingly.
            if (!ddi)
            {
                paramsTable.JW(212);
                paramsTable.b("PARAMCLASS", 0, 1, 'C');
                paramsTable.b("PARAMETER", 1, 30, 'C');
                paramsTable.b("TABNAME", 31, 30, 'C');
                paramsTable.b("FIELDNAME", 61, 30, 'C');
                paramsTable.b("EXID", 91, 1, 'C');
                paramsTable.b("POSITION", 92, 4, 'I');
                paramsTable.b("OFFSET", 96, 4, 'I');
                paramsTable.b("INTLENGTH", 100, 4, 'I');
                paramsTable.b("DECIMALS", 104, 4, 'I');
                paramsTable.b("DEFAULT", 108, 21, 'C');
                paramsTable.b("PARAMTEXT", 129, 79, 'C');
            }
            else
            {
                paramsTable.JW(404);
                paramsTable.b("PARAMCLASS", 0, 2, 'C');
                paramsTable.b("PARAMETER", 2, 60, 'C');
                paramsTable.b("TABNAME", 62, 60, 'C');
                paramsTable.b("FIELDNAME", 122, 60, 'C');
                paramsTable.b("EXID", 182, 2, 'C');
                paramsTable.b("POSITION", 184, 4, 'I');
                paramsTable.b("OFFSET", 188, 4, 'I');
                paramsTable.b("INTLENGTH", 192, 4, 'I');
                paramsTable.b("DECIMALS", 196, 4, 'I');
                paramsTable.b("DEFAULT", 200, 42, 'C');
                paramsTable.b("PARAMTEXT", 242, 158, 'C');
            }

            // TableCount 1 makes BuildInternalTables send PARAMS and ReadOutputTables fill it.
            TableCount = 1;

            Tables.Jb(paramsTable);

            SelectTable(0);

            try
            {
                // direct true keeps the metadata call out of transactional mode on the Classic
                // branch. A failure is rethrown with the function name added, keeping the code of
                // the original exception taken from ex.uX().
                InvokeFunction("RFC_GET_FUNCTION_INTERFACE", true);
            }
            catch (RfcException ex)
            {
                throw new RfcException(ex.uX(), "Error retrieving function interface: " + functionName + ". (" + ex.uc() + ").");
            }

            // Tables entry 0 is PARAMS, which now holds the rows that ReadOutputTables added.
            RfcTable ps = (RfcTable)Tables.JN(0);
            if (ps == null)
            {
                throw new RfcException(508, "Error retrieving function interface.");
            }

            // get all the function info.
            ExportParameters.Clear();
            // Removes FUNCNAME and NONE_UNICODE_LENGTH before the function's real parameters are
            // added.
            ImportParameters.Clear();

            // tableName and tableType collect the T rows. idxsTableType keeps positions in
            // ExportParameters, and idxsParamType positions in ImportParameters, of parameters
            // that need their own table.
            ParameterList tableName = new ParameterList();
            ParameterList tableType = new ParameterList();
            CodeLineList idxsParamType = new CodeLineList();
            CodeLineList idxsTableType = new CodeLineList();

            for (index = 0; index < ps.JG(); ++index)
            {
                RfcRow ps_row = ps.Jt(index);
                if (ps_row == null)
                {
                    throw new RfcException(508, "Error extracting rows from table.");
                }

                // First character of the class field; rows after the first X row are not read.
                char paramClass = ps_row.Jb("PARAMCLASS")[0];
                if (paramClass == 'X')
                {
                    break;
                }

                // EXID decides the parameter kind through GetIntTypeFromChar. The kinds 17 and 5
                // checked below are the structure and table-type cases named in the inline
                // comments.
                int exid = GetIntTypeFromChar(ps_row.Jb("EXID")[0]);
                string paramName = ps_row.Jb("PARAMETER").Trim();
                string tableName2 = ps_row.Jb("TABNAME").Trim();
                // DECIMALS and INTLENGTH text go through V; PARAMETER, TABNAME and PARAMTEXT are
                // trimmed of spaces.
                int decimal_ = V(ps_row.Jb("DECIMALS"));
                int intLength = V(ps_row.Jb("INTLENGTH"));
                string format = ps_row.Jb("PARAMTEXT").Trim();
                switch (paramClass)
                {
                    // With callerView true an E row is an export, otherwise an import. Each
                    // recorded index is the parameter's position right after it was appended.
                    case 'E':
                        // export parameter
                        if (callerView)
                        {
                            AddExportParameter(paramName, "", tableName2, exid, decimal_, intLength, format);
                            if (exid == 17 || (exid == 5 && !directMode))
                            {// structure type parameter or complex table type parameter
                                idxsTableType.bE(ExportParameters.Jc() - 1);
                            }
                        }
                        else
                        {
                            AddImportParameter(paramName, "", tableName2, exid, decimal_, intLength, format);
                            if (exid == 17 || (exid == 5 && !directMode))
                            {// structure type parameter or complex table type parameter
                                idxsParamType.bE(ImportParameters.Jc() - 1);
                            }
                        }
                        break;
                    case 'I':
                        // import parameter
                        if (callerView)
                        {
                            AddImportParameter(paramName, "", tableName2, exid, decimal_, intLength, format);
                            if (exid == 17 || (exid == 5 && !directMode))
                            {// structure type parameter or complex table type parameter
                                idxsParamType.bE(ImportParameters.Jc() - 1);
                            }
                        }
                        else
                        {
                            AddExportParameter(paramName, "", tableName2, exid, decimal_, intLength, format);
                            if (exid == 17 || (exid == 5 && !directMode))
                            {// structure type parameter or complex table type parameter
                                idxsTableType.bE(ExportParameters.Jc() - 1);
                            }
                        }
                        break;
                    // T rows only record name and type here. Their tables are built after the scan
                    // so that they take the first positions.
                    case 'T':
                        tableName.Jb(paramName);
                        tableType.Jb(tableName2);
                        break;
                    default:
                        break;
                }
            }

            // SetTableCount(0) reaches Tables.Ju(0) through GrowTables before any descriptor is
            // appended. TableCount below assumes the T tables then sit at positions 0 to
            // tableName.Jc() - 1.
            SetTableCount(0);
            for (j = 0; j < tableName.Jc(); ++j)
            {
                // Index -1 makes AddTableDescriptor create and append a new table, looking up its
                // structure by the TABNAME type.
                AddTableDescriptor((string)tableName.JN(j), (string)tableType.JN(j), -1);
            }

            // For each recorded export parameter, a table named after the parameter is appended
            // with cmd.GetDescription() as its type, and its position is written to cmd.Precision.
            // For example, with two T tables the first structure parameter gets the table at
            // position 2 and Precision 2. Kind 17 tables also get JL(1).
            for (index = 0; index < idxsTableType.bu(); ++index)
            {
                QueryParameter cmd = (QueryParameter)ExportParameters.JN(idxsTableType.bv(index));
                if (cmd.GetKind() == 17 || cmd.GetKind() == 5)
                {// n: structure type parameter or complex table type parameter
                    AddTableDescriptor(cmd.GetName(), cmd.GetDescription(), -1);
                    int cnt = Tables.Jc() - 1;
                    RfcTable tmpGj = (RfcTable)Tables.JN(cnt);
                    if (cmd.GetKind() == 17)
                    {// table type parameter
                        tmpGj.JL(1);
                    }
                    cmd.Precision = cnt;
                }
            }

            // Same as above for import parameters; their tables come after the export ones.
            for (index = 0; index < idxsParamType.bu(); ++index)
            {
                QueryParameter cmd = (QueryParameter)ImportParameters.JN(idxsParamType.bv(index));
                if (cmd.GetKind() == 17 || cmd.GetKind() == 5)
                {// n: structure type parameter or complex table type parameter
                    AddTableDescriptor(cmd.GetName(), cmd.GetDescription(), -1);
                    int cnt = Tables.Jc() - 1;
                    RfcTable tmpGj = (RfcTable)Tables.JN(cnt);
                    if (cmd.GetKind() == 17)
                    {// table type parameter
                        tmpGj.JL(1);
                    }
                    cmd.Precision = cnt;
                }
            }

            // Counts only T rows, so the appended structure tables stay outside the range sent as
            // table parameters.
            TableCount = tableName.Jc();

            // Selects the first table when there is one; CurrentRow is not changed here.
            if (GetTableCount() == 0)
            {
                ActiveTableIndex = -1;
            }
            else
            {
                ActiveTableIndex = 0;
            }
        }

        /// <summary>
        /// Sets up a table's name, type and fields from the remote dictionary. Index -1 makes a new
        /// table that is appended at the end once its structure is known. Any other index reuses
        /// the table already at that position and first requires an active table. Returns 0.
        /// </summary>
        protected internal virtual int AddTableDescriptor(string tableName, string typeName, int index)
        {
            RfcTable t;
            TextBuilder s;
            int retCode = 0;

            if (index != -1)
            {
                EnsureTableSelected(false);
            }

            t = null;
            if (index == -1)
            {
                t = new RfcTable();
            }
            else
            {
                t = (RfcTable)Tables.JN(index);
            }

            t.JD(false);
            t.JX(ddi);
            t.Jp(IntType);
            t.JA(tableName);
            t.Jr(typeName);

            // s starts as typeName. CheckLineType is given s, and when the type's first FIELDS row
            // is marked L it passes the decoded line type name to s.yh. The lookups below use
            // s.bu().
            s = new TextBuilder();
            s.yh(typeName);

            CheckLineType(typeName, s);

            try
            {
                RetrieveTableStructure(s.bu(), t);
            }
            catch (RfcException ex)
            {
                // If the lookup fails with code 802, the DDIF_FIELDINFO_GET lookup is tried
                // instead. Any other code is rethrown.
                if (ex.uX() == 802)
                {
                    RetrieveTableStructureEx(s.bu(), t);
                }
                else
                {
                    throw;
                }
            }

            // A new table is appended only after its structure was read, so a failed lookup leaves
            // Tables unchanged.
            if (index == -1)
            {
                Tables.Jb(t);
            }

            return retCode;
        }

        /// <summary>
        /// Frees BaseAddress, Reserved05 and Reserved06 of every slot and zeroes the slot's fields,
        /// so a second call on the same array frees nothing.
        /// </summary>
        protected internal void ClearParamArray(ref NativeMethods.ModuleInfo[] items)
        {

            for (int i = 0; i < items.Length; ++i)
            {
                if (items[i].BaseAddress != IntPtr.Zero)
                {
                    FreeMemory(items[i].BaseAddress);
                }
                if (items[i].Reserved05 != IntPtr.Zero)
                {
                    FreeMemory(items[i].Reserved05);
                }
                if (items[i].Reserved06 != IntPtr.Zero)
                {
                    FreeMemory(items[i].Reserved06);
                }
                items[i].BaseAddress = IntPtr.Zero;
                items[i].ModuleSize = 0;
                items[i].Reserved05 = IntPtr.Zero;
                items[i].Reserved06 = IntPtr.Zero;
                items[i].Reserved04 = 0;
                items[i].EntryOffset = 0;
            }
        }

        /// <summary>
        /// Refuses 256 or more parameters with 804, frees the previous slots, then marshals each
        /// named parameter with fillValueMode false so that its current value is written out.
        /// Parameters with an empty name are skipped and the slot index advances only for written
        /// ones, so the slots stay packed.
        /// </summary>
        protected internal void BuildImportParams()
        {
            int j, i;
            QueryParameter ps;

            if (ImportParameters.Jc() >= 256)
            {
                throw new RfcException(804, "Maximum number of allowable parameters exceeded.");
            }

            ClearParamArray(ref NativeImports);

            i = 0;
            for (j = 0; j < ImportParameters.Jc(); ++j)
            {
                ps = (QueryParameter)ImportParameters.JN(j);
                if (ps.GetName().Length == 0)
                {
                    continue;
                }
                MarshalParameter(ps, ref NativeImports[i++], false, ddi);
            }
        }

        /// <summary>
        /// Same as BuildImportParams but with fillValueMode true, which only allocates receive
        /// space for each named export. UpdateExportParams later walks the list with the same skip
        /// rule to pair parameters with slots.
        /// </summary>
        protected internal void BuildExportParams()
        {
            int j, i;
            QueryParameter ps;

            if (ExportParameters.Jc() >= 256)
            {
                throw new RfcException(804, "Maximum number of allowable parameters exceeded.");
            }
            ClearParamArray(ref NativeExports);

            i = 0;
            for (j = 0; j < ExportParameters.Jc(); ++j)
            {
                ps = (QueryParameter)ExportParameters.JN(j);
                if (ps.GetName().Length == 0)
                {
                    continue;
                }

                MarshalParameter(ps, ref NativeExports[i++], true, ddi);
            }
        }

        /// <summary>
        /// Creates one native table for each named table among the first TableCount entries, copies
        /// every row into it and records it in the next NativeTables slot. On failure, the table
        /// being built is passed to Jy before throwing, because it is not yet in NativeTables where
        /// DeleteInternalTables would find it.
        /// </summary>
        protected internal void BuildInternalTables()
        {
            uint tableIndex;
            int j;
            RfcTable tb;
            int rowLength = 0;
            IntPtr tableHandle;
            int cnt = 0;
            byte[] ptr;
            IntPtr Addr;

            // Fewer than 256 tables leaves room for the end marker written after the last filled
            // slot.
            if (Tables.Jc() >= 256)
            {
                throw new RfcException(804, "Maximum number of tables exceeded ("
                        + 256 + ").");
            }

            // Releases the tables from any earlier call before the slots are reused.
            DeleteInternalTables();
            tableIndex = 0;

            for (j = 0; j < TableCount; ++j)
            {
                tb = (RfcTable)Tables.JN(j);
                if (tb == null)
                {
                    continue;
                }
                // Tables without a name are skipped and tableIndex does not advance, so the slots
                // stay packed. ReadOutputTables pairs slot i with Tables entry i and checks the
                // names.
                if (tb.Jc().Length == 0)
                {
                    // if no tablename is specified in function definition, skip
                    // it.
                    continue;
                }

                rowLength = tb.JX();
                // DG gets the table name, the row length from tb.JX() and the current row count.
                tableHandle = DG(tb.Jc(), (uint)rowLength, (uint)tb.JG());
                if (tableHandle == IntPtr.Zero)
                {
                    throw BuildRfcException(809, "Unable to create internal table");
                }
                for (cnt = 0; cnt < tb.JG(); ++cnt)
                {
                    int ret = 0;
                    // Each row serialized by tb.Wk must be exactly rowLength bytes; a mismatch
                    // frees the native table and raises 508.
                    ptr = tb.Wk(cnt, this);
                    if (ptr.Length != rowLength)
                    {
                        Jy(tableHandle);
                        throw new RfcException(508, "Error creating row when loading internal tables.");
                    }

                    // The row is staged in unmanaged memory and freed right after DE returns,
                    // before its result is checked, so the staging block is released on both
                    // outcomes.
                    Addr = Marshal.AllocCoTaskMem(ptr.Length);
                    Marshal.Copy(ptr, 0, Addr, ptr.Length);

                    Jb(tableHandle);
                    // Native row positions are 1-based, so row 0 is inserted at position 1.
                    ret = DE(tableHandle, (uint)(cnt + 1), Addr);

                    Marshal.FreeCoTaskMem(Addr);
                    Addr = IntPtr.Zero;

                    if (ret != 0)
                    {
                        RfcException addError = BuildRfcException(809, "Unable to add lines to internal table");
                        Jy(tableHandle);
                        throw addError;
                    }
                }

                // The slot keeps the table name in unmanaged memory, its character count in
                // Reserved01 and the row length in Reserved03; ReadOutputTables and TraceTables
                // read these back. The next slot's Handle is zeroed as the end marker.
                NativeTables[tableIndex].Handle = MarshalConverter.AllocStringPointer(tb.Jc(), ddi);
                NativeTables[tableIndex].Reserved01 = (uint)tb.Jc().Length;
                NativeTables[tableIndex].Reserved02 = 0;
                NativeTables[tableIndex].Reserved03 = (uint)rowLength;
                NativeTables[tableIndex].ModuleHandle = tableHandle;
                NativeTables[tableIndex].Info = default(NativeMethods.RfcFieldInfo);
                NativeTables[tableIndex].Status = 0;
                NativeTables[tableIndex + 1].Handle = IntPtr.Zero;

                ++tableIndex;
            }

        }

        /// <summary>
        /// Walks the slots until the first zero Handle and passes each native table to Jy. An
        /// RfcException from Jy is replaced by an 809 exception passed to e. The finally block
        /// frees the name memory and zeroes the slot, so a later call stops at this slot.
        /// </summary>
        protected internal void DeleteInternalTables()
        {
            for (int i = 0; i < 256; ++i)
            {
                if (NativeTables[i].Handle == IntPtr.Zero)
                {
                    break;
                }
                try
                {
                    Jy(NativeTables[i].ModuleHandle);
                }
                catch (RfcException)
                {
                    e(BuildRfcException(809, "Error deleting internal table handle at index " + i));
                }
                finally
                {
                    NativeTables[i].ModuleHandle = IntPtr.Zero;
                    if (NativeTables[i].Handle != IntPtr.Zero)
                    {
                        FreeMemory(NativeTables[i].Handle);
                    }
                    NativeTables[i].Handle = IntPtr.Zero;
                    NativeTables[i].Reserved01 = 0;
                    NativeTables[i].Reserved03 = 0;
                    NativeTables[i].Reserved02 = 0;
                    NativeTables[i].Status = 0;
                    NativeTables[i].Info = default(NativeMethods.RfcFieldInfo);
                    NativeTables[i].Reserved03 = 0;
                }

            }
        }

        /// <summary>
        /// Copies the rows of the returned native tables into the matching RfcTable objects, then
        /// frees the native tables. Slot i is paired with Tables entry i for the first TableCount
        /// entries, and the loop ends at the first empty slot or missing table.
        /// </summary>
        protected internal void ReadOutputTables()
        {
            int index, row;
            RfcTable t;
            string tableName;
            uint dataLength;
            IntPtr dataPtr;
            byte[] dataByte;

            rr(1);
            for (index = 0; index < TableCount; ++index)
            {
                if (NativeTables[index].Handle == IntPtr.Zero)
                {
                    break;
                }
                t = (RfcTable)Tables.JN(index);
                if (t == null)
                {
                    break;
                }
                tableName = MarshalConverter.ReadStringFromPointer(NativeTables[index].Handle, (int)NativeTables[index].Reserved01, ddi);
                dataLength = NativeTables[index].Reserved03;

                // The slot's name must equal the table's name. Otherwise 508 is thrown and the
                // native tables stay in place until the next DeleteInternalTables.
                if (!t.Jc().Equals(tableName))
                {
                    throw new RfcException(508, "Internal table mapping error.");
                }
                // JL(0) is applied before rows are fed to Wt, the same order UnmarshalParameter
                // uses for structure parameters.
                t.JL(0);

                // Rows are 1-based and are read until rb returns a zero pointer; each is copied
                // into a fresh array of the slot's row length.
                for (row = 1;; ++row)
                {
                    dataPtr = rb(NativeTables[index].ModuleHandle, (uint)(row));
                    if (dataPtr == IntPtr.Zero)
                    {
                        break;
                    }
                    dataByte = new byte[dataLength];
                    Marshal.Copy(dataPtr, dataByte, 0, dataByte.Length);
                    RaiseTrace(tableName, dataByte, (int)dataLength);
                    if (parseTables)
                    {
                        t.Wt(dataByte, this);
                    }
                }
            }

            // Once all tables are read, the first table becomes active, or none when the list is
            // empty.
            if (GetTableCount() == 0)
            {
                ActiveTableIndex = -1;
                CurrentRow = -1;
            }
            else
            {
                ActiveTableIndex = 0;
                // if any entry in the current table has been selected, we reset the
                // selection to the first entry.
                CurrentRow = GetCurrentRowCount() > 0 ? 0 : -1;
            }
            // The native tables are freed only after all rows have been copied.
            DeleteInternalTables();
        }

        /// <summary>
        /// Fills a fresh CommandRecord through JF and turns it into an RfcException with
        /// BuildErrorFromDetail. It does not throw; callers do.
        /// </summary>
        protected internal RfcException BuildRfcException(int code, string message)
        {
            NativeMethods.CommandRecord record;
            record = new NativeMethods.CommandRecord();

            record.Info = default(NativeMethods.RfcExceptionInfo);
            record.Arguments = null;
            record.Output = null;
            int l_VAL1 = JF(ref record);
            RfcException l_VAL = BuildErrorFromDetail(code, message, ref record);
            return l_VAL;
        }


        protected internal void UpdateExportParams()
        {
            int j;
            int i = 0;
            QueryParameter ps;

            // Native slots are read in order and the loop stops at the first empty one. Parameters
            // with an empty name are skipped, as in BuildExportParams, so each slot lines up.
            for (j = 0; j < ExportParameters.Jc(); ++j)
            {
                ps = (QueryParameter)ExportParameters.JN(j);
                if (ps.GetName().Length == 0)
                {
                    continue;
                }
                if (NativeExports[i].BaseAddress == IntPtr.Zero)
                {
                    break;
                }
                // UnmarshalParameter frees the slot's BaseAddress and Reserved05 and zeroes them.
                // Reserved06 is freed later, by ClearParamArray(NativeExports) in
                // InvokeClassicFunction.
                UnmarshalParameter(ps, ref NativeExports[i++], ddi);
            }
        }

        /// <summary>
        /// Writes trace lines only when ddl is set, covering import slots, export slots and then
        /// native tables. Callers trace with direction 0 before a native call and 1 after it, while
        /// the slots and tables still hold the data.
        /// </summary>
        protected internal void TraceCall(string functionName, string parameterName, int direction)
        {

            if (!ddl)
            {
                return;
            }
            TraceImportParams(functionName, parameterName, direction);
            TraceExportParams(functionName, parameterName, direction);
            TraceTables(functionName, parameterName, direction);
        }

        /// <summary>
        /// Stops at the first slot whose BaseAddress is zero.
        /// </summary>
        protected internal void TraceImportParams(string functionName, string parameterName, int direction)
        {
            for (int j = 0; j < NativeImports.Length; ++j)
            {
                NativeMethods.ModuleInfo xe = NativeImports[j];
                if (xe.BaseAddress == IntPtr.Zero)
                {
                    break;
                }
                TraceParameter(functionName, parameterName, direction, true, ref xe);
            }
        }

        protected internal void TraceExportParams(string functionName, string parameterName, int direction)
        {
            for (int j = 0; j < NativeExports.Length; ++j)
            {
                NativeMethods.ModuleInfo xe = NativeExports[j];
                if (xe.BaseAddress == IntPtr.Zero)
                {
                    break;
                }
                TraceParameter(functionName, parameterName, direction, false, ref xe);
            }
        }

        /// <summary>
        /// For each table slot up to the first zero Handle, reads the name back and traces rows 1,
        /// 2, 3 and so on until TraceTableRow reports that rb returned no row.
        /// </summary>
        protected internal void TraceTables(string functionName, string parameterName, int direction)
        {
            for (int j = 0; j < NativeTables.Length; j++)
            {

                NativeMethods.FunctionDescriptor xf = NativeTables[j];
                if (xf.Handle == IntPtr.Zero)
                {
                    break;
                }
                string name = MarshalConverter.ReadStringFromPointer(xf.Handle, (int)xf.Reserved01, ddi);
                int hdrLength = (int)xf.Reserved03;
                int lnum = 1;
                while (TraceTableRow(functionName, parameterName, direction, ref xf, name, hdrLength, lnum))
                {
                    ++lnum;
                }
            }


        }
        /// <summary>
        /// Classic invoke. It checks the handle and the transaction id and marshals imports,
        /// exports and tables into the slot arrays. It then makes either a plain call through b or
        /// a transactional call through DW followed by ru. On success it copies exports and table
        /// rows back before freeing the native memory and returns 0; failures are thrown.
        /// </summary>
        private int InvokeClassicFunction(string functionName, bool direct)
        {
            int result = 0;
            TextBuilder errorText;

            string sapException;
            RfcResult returnCode;
            long begin;
            char[] extId;
            TextBuilder Message;

            RfcException error;

            // An unopened session raises 807 before any native memory is allocated.
            if (ConnectionHandle == (System.IntPtr)0)
            {
                throw new RfcException(807, "Not connected to SAP system.");
            }

            // Transaction id check. The condition reduces to not direct, TransactionMode 1 and an
            // id that is not 25 characters long. An empty id is generated; any other length, for
            // example 10, raises 812.
            if (!direct && TransactionMode != 0
					&& TransactionId.bN() != 25 && TransactionMode == 1)
            {
                if (TransactionId.bN() == 0)
                {
                    CreateTransactionId();
                }
                else
                {
                    Message = new TextBuilder();
                    Message.bG("Invalid transaction id, the length of transaction id must be ");
                    Message.bm(25);
                    Message.bG(".");
                    throw (new RfcException(812, Message.bu()));
                }
            }

            // Imports get their values, exports get receive buffers and tables get their rows, in
            // that order; the call receives all three arrays.
            BuildImportParams();
            BuildExportParams();
            BuildInternalTables();
            sapException = null;
            returnCode = 0;

            // A direct call, or TransactionMode 0, uses b with imports, exports and tables.
            // sapException may come back set, and it is added to the error text below.
            if (direct || TransactionMode == 0)
            {
                TraceCall("CallFunction", functionName, 0);
                begin = 0;
                // When base.JA() is true, the difference between ConnectionData.JD() before and
                // after the call is passed to base.I with the function name.
                if (base.JA())
                    begin = ConnectionData.JD();
                returnCode = this.b(ConnectionHandle, functionName, ref NativeImports, ref NativeExports, ref NativeTables,
                        ref sapException);

                if (base.JA())
                {
                    begin = ConnectionData.JD() - begin;
                    base.I("Classic RFC Invoke Function ", functionName, begin);
                }

                TraceCall("CallFunction", functionName, 1);
            }
            else
            {//transactional mode
                // Transactional branch: DW receives imports, tables and the id but no exports. ru
                // runs with the same id only when DW returned 0.
                extId = TransactionId.bu().ToCharArray();

                TraceCall("IndirectCallFunction", functionName, 0);

                begin = 0;
                if (base.JA())
                    begin = ConnectionData.JD();
                returnCode = this.DW(ConnectionHandle, functionName, ref NativeImports, ref NativeTables, ref extId);
                if (returnCode == 0)
                    returnCode = ru(ConnectionHandle, ref extId);

                if (base.JA())
                {
                    begin = ConnectionData.JD() - begin;
                    base.I("Classic RFC Invoke Function ", functionName, begin);
                }
            }
            // The error text names the function and, when set, sapException. The exception is
            // built first, then native memory is released, then the session may be reset, and only
            // then is the exception thrown.
            if (returnCode != 0)
            {
                errorText = new TextBuilder();
                errorText.yh("Error calling function '");
                errorText.bG(functionName);
                errorText.bG("'");

                if (sapException != null)
                {
                    errorText.bG(" (SAP exception: ");
                    errorText.bG(sapException);
                    errorText.bG(")");
                }

                error = BuildRfcException(802, errorText.bu());

                ClearParamArray(ref NativeImports);
                ClearParamArray(ref NativeExports);
                DeleteInternalTables();

                // Connection type 3 is not reconnected after a failure. Every other type
                // reconnects, except during the connect probes, so the next call starts on a
                // fresh session.
                if (ConnectionInfoParams.GetConnectionType() != 3 && !probingServer)
                {
                    Disconnect();
                    Connect();
                }
                throw (error);
            }

            // On success the import slots are no longer needed. Exports are read by
            // UpdateExportParams before their slots are freed, and ReadOutputTables copies and
            // then deletes the native tables.
            ClearParamArray(ref NativeImports);
            UpdateExportParams();
            ReadOutputTables();

            ClearParamArray(ref NativeExports);

            return result;
        }

        /// <summary>
        /// Invoke on the ddj branch. It needs a session and the description handle from
        /// FetchNetWeaverInterface. It creates a fresh function handle with ro and binds the
        /// parameter values. It then runs either a plain call through DZ or, for TransactionMode 1,
        /// a transaction created by Dp and run through WD, rN and rs. FetchFunctionParams reads the
        /// results back. The function handle goes to rL before binding, transaction and call errors
        /// are thrown, and after the results are read.
        /// </summary>
        protected internal int InvokeNetWeaverFunction(string functionName)
        {
            NativeMethods.ServiceInfo errorInfo;
            TextBuilder Message;
            long begin;
            int result;
            ConnectionHeader rfcCode = 0;
            RfcException error;
            IntPtr txnHandle;

            errorInfo = new NativeMethods.ServiceInfo();

            if (ConnectionHandle == (System.IntPtr)0)
            {
                throw BuildErrorFromResult(807, "Not connected to SAP system.", ref errorInfo);
            }

            if (FunctionDescriptionHandle == IntPtr.Zero)
            {
                // FetchNetWeaverInterface must have run first to set FunctionDescriptionHandle.
                throw BuildErrorFromResult(808, "Null function description handler, please invoke GetFunctionInfo first.", ref errorInfo);
            }

            FunctionHandle = ro(FunctionDescriptionHandle, ref errorInfo);

            if (errorInfo.Header != 0 || FunctionHandle == IntPtr.Zero)
            {
                throw BuildErrorFromResult(808, "Error creating function.", ref errorInfo);
            }

            try
            {
                // clearExports true makes FillParameter only reset export buffers; imports and
                // tables are written to the function handle.
                BindFunctionParams(functionName, FunctionHandle, true);
            }
            catch (Exception)
            {
                // The function handle is passed to rL, then throw; rethrows the original exception
                // with its stack trace.
                rL(FunctionHandle, ref errorInfo);
                throw;
            }


            // Transactional branch: an empty id is generated, and a length other than 25 raises
            // 812.
            if (TransactionMode == 1)
            {
                if (TransactionId.bN() == 0)
                {
                    CreateTransactionId();
                }
                else if (TransactionId.bN() != 25)
                {
                    Message = new TextBuilder();
                    Message.bG("Invalid transaction id, the length of transaction id must be ");
                    Message.bm(25);
                    Message.bG(".");
                    rL(FunctionHandle, ref errorInfo);
                    throw (new RfcException(812, Message.bu()));
                }

                string transid = null;
                begin = 0;
                if (base.JA())
                    begin = ConnectionData.JD();
                // Dp receives the id characters and must return a nonzero transaction handle with
                // a zero errorInfo.Header. The later steps WD, rN and rs use that handle. If WD or
                // rN fails, the handle goes to rs and the function handle to rL before the error
                // is thrown; if rs itself fails, only the function handle goes to rL.
                txnHandle = Dp(ConnectionHandle, TransactionId.bu().ToCharArray(), ref transid, ref errorInfo);
                if (errorInfo.Header != 0 || txnHandle == IntPtr.Zero)
                {
                    error = BuildErrorFromResult(808, "Error creating transaction handler.", ref errorInfo);
                    rL(FunctionHandle, ref errorInfo);

                    throw error;
                }

                rfcCode = WD(txnHandle, FunctionHandle, ref errorInfo);
                if (rfcCode != 0 || errorInfo.Header != 0)
                {
                    error = BuildErrorFromResult(802, "Error invoking transaction function.", ref errorInfo);
                    rs(txnHandle, ref errorInfo);
                    rL(FunctionHandle, ref errorInfo);
                    throw (error);
                }

                rfcCode = rN(txnHandle, ref errorInfo);
                if (rfcCode != 0 || errorInfo.Header != 0)
                {
                    error = BuildErrorFromResult(802, "Error confirming transaction.", ref errorInfo);
                    rs(txnHandle, ref errorInfo);
                    rL(FunctionHandle, ref errorInfo);
                    throw (error);
                }

                rfcCode = rs(txnHandle, ref errorInfo);
                if (rfcCode != 0 || errorInfo.Header != 0)
                {
                    error = BuildErrorFromResult(802, "Destroying transaction handle failed.", ref errorInfo);
                    rL(FunctionHandle, ref errorInfo);
                    throw (error);
                }

                if (base.JA())
                {
                    begin = ConnectionData.JD() - begin;
                    base.I("NetWeaver RFC Invoke Function ", functionName, begin);
                }

            }
            else
            {
                begin = 0;
                if (base.JA())
                    begin = ConnectionData.JD();
                rfcCode = DZ(ConnectionHandle, FunctionHandle, ref errorInfo);

                if (base.JA())
                {
                    begin = ConnectionData.JD() - begin;
                    base.I("NetWeaver RFC Invoke Function ", functionName, begin);
                }
            }

            // For the plain branch this checks the DZ result; after the transactional branch,
            // rfcCode holds the successful rs result. Before reconnecting, no connection type or
            // probe state is consulted here.
            if (rfcCode != 0 || errorInfo.Header != 0)
            {
                error = BuildErrorFromResult(802, "Error calling function " + functionName + ".", ref errorInfo);
                rL(FunctionHandle, ref errorInfo);
                Disconnect();
                Connect();
                throw error;
            }

            // Results are read before the function handle is passed to rL. A nonzero result from
            // rL raises 802 even though the call itself succeeded.
            FetchFunctionParams(functionName, FunctionHandle);

            rfcCode = rL(FunctionHandle, ref errorInfo);
            if (rfcCode != 0 || errorInfo.Header != 0)
            {
                throw BuildErrorFromResult(802, "Error destroying function " + functionName + ".", ref errorInfo);
            }
            result = 0;
            return result;
        }

        /// <summary>
        /// Pairs with Marshal.AllocCoTaskMem.
        /// </summary>
        private static void FreeMemory(IntPtr memory)
        {
            Marshal.FreeCoTaskMem(memory);
        }

        /// <summary>
        /// Formats an error from a CommandRecord. When the first element of both Arguments and
        /// Output is 0, the message only gets a trailing period if it lacks one. Otherwise it
        /// becomes message: [Info] Output (Arguments). with trailing NULs removed from both texts.
        /// </summary>
        public RfcException BuildErrorFromDetail(int code, string message, ref NativeMethods.CommandRecord detail)
        {
            string text = message;
            if (detail.Arguments[0] == 0 && detail.Output[0] == 0)
            {
                if (!text.EndsWith("."))
                {
                    text += ".";
                }
            }
            else
            {
                text = text + ": [" + detail.Info + "] " + new String(detail.Output).TrimEnd('\0') + " ("
                        + new String(detail.Arguments).TrimEnd('\0') + ").";
            }
            RfcException exception = new RfcException(code, text);
            return exception;
        }

        /// <summary>
        /// Same format built from a ServiceInfo, using Descriptor, Payload and Text in place of
        /// Info, Output and Arguments.
        /// </summary>
        public RfcException BuildErrorFromResult(int code, string message, ref NativeMethods.ServiceInfo result)
        {
            string text = message;
            if (result.Text[0] == 0 && result.Payload[0] == 0)
            {
                if (!text.EndsWith("."))
                {
                    text += ".";
                }
            }
            else
            {
                text = text + ": [" + result.Descriptor + "] " + new String(result.Payload).TrimEnd('\0') + " ("
                        + new String(result.Text).TrimEnd('\0') + ").";
            }
            RfcException exception = new RfcException(code, text);
            return exception;
        }

        /// <summary>
        /// Nulls nine of the buffers before GetClassicAttributes passes the record to rr.
        /// </summary>
        protected void ClearClassicAttributes(ref NativeMethods.CharBuffers attributes)
        {
            attributes.Buffer06 = null;

            attributes.Buffer01 = null;

            attributes.Buffer02 = null;

            attributes.Buffer03 = null;

            attributes.Buffer05 = null;

            attributes.Buffer04 = null;

            attributes.Buffer07 = null;

            attributes.Buffer20 = null;

            attributes.Buffer08 = null;
        }

        /// <summary>
        /// Traces one row of a native table. rb with the 1-based rowNumber returns zero past the
        /// last row, which ends the loop in TraceTables. Otherwise a tab-separated line with Send
        /// or Receive, the parameter name, the table name and each row byte followed by a space is
        /// passed to rJ.
        /// </summary>
        private bool TraceTableRow(string functionName, string parameterName, int direction, ref NativeMethods.FunctionDescriptor table, string tableName, int rowLength, int rowNumber)
        {
            IntPtr rowPtr = rb(table.ModuleHandle, (uint)rowNumber);
            TextBuilder sb;

            byte[] rowBytes;
            int i;

            if (rowPtr == (System.IntPtr)0)
            {
                return false;
            }

            sb = new TextBuilder();
            sb.bG(functionName); // function name
            if (direction == 0)
            {
                sb.bG("\tSend\t");
            }
            else
            {
                sb.bG("\tReceive\t");
            }
            sb.bG(parameterName);// parameter name
            sb.bG("\tTable Parameter\t");
            sb.bG(tableName);
            sb.bG("\t");// tablename

            rowBytes = new byte[rowLength];
            Marshal.Copy(rowPtr, rowBytes, 0, rowBytes.Length);
            for (i = 0; i < rowBytes.Length; ++i)
            {
                sb.bv(rowBytes[i]);
                sb.yW(' ');
            }
            rJ(sb.bu());
            return true;
        }

        /// <summary>
        /// Builds a tab-separated trace line: function, Send or Receive, parameter name and label.
        /// It then adds the slot's own name read from BaseAddress over ModuleSize characters, that
        /// length, the type code, the value length and the value from AppendParameterValue.
        /// </summary>
        private void TraceParameter(string functionName, string parameterName, int direction, bool isExport, ref NativeMethods.ModuleInfo native)
        {
            TextBuilder R6;
            string R7;

            R6 = new TextBuilder();
            R6.bG(functionName); // function name 

            if (direction == 0)
            {
                R6.bG("\tSend\t");
            }
            else
            {
                R6.bG("\tReceive\t");
            }
            R6.bG(parameterName);// parameter name
            if (isExport)
            {
                R6.bG("\tExport Parameter\t");
            }
            else
            {
                R6.bG("\tImport Parameter\t");
            }

            R7 = MarshalConverter.ReadStringFromPointer(native.BaseAddress, (int)native.ModuleSize, ddi);
            R6.bG("name : " + R7 + "\t");// parameter name
            R6.bG("nlen : " + (int)native.ModuleSize + "\t");
            R6.bG("type : " + (int)native.EntryOffset + "\t");
            R6.bG("leng : " + (int)native.Reserved04 + "\t");
            R6.bG("addr : ");
            AppendParameterValue(R6, ref native);

            rJ(R6.bu());

        }


        private void AppendParameterValue(TextBuilder text, ref NativeMethods.ModuleInfo native)
        {
            // this function is used for internal debug only!!
            byte[] Ei;
            int C;
            short h;
            int i;
            double[] @as;
            int j;

            // EntryOffset holds the type code written by MarshalParameter. Codes 8, 9, 10 and 7
            // are read as numbers; any other code dumps Reserved04 bytes from Reserved05, each
            // followed by a space.
            switch (native.EntryOffset)
            {
                case 8:
                    // RFCTYPE_INT
                    C = Marshal.ReadInt32(native.Reserved05);
                    text.bm(C);
                    break;
                case 9:
                    // RFCTYPE_INT2
                    h = Marshal.ReadInt16(native.Reserved05);
                    text.bm(h);
                    break;
                case 10:
                    // RFCTYPE_INT1
                    i = Marshal.ReadByte(native.Reserved05);
                    text.bm(i);
                    break;
                case 7:
                    // RFCTYPE_FLOAT
                    @as = new double[1];
                    Marshal.Copy(native.Reserved05, @as, 0, 1);
                    text.bG(@as[0] + "");
                    break;
                default:
                    Ei = new byte[native.Reserved04];
                    Marshal.Copy(native.Reserved05, Ei, 0, (int)native.Reserved04);
                    for (j = 0; j < Ei.Length; ++j)
                    {
                        text.bv(Ei[j]);
                        text.yW(' ');
                    }
                    break;
            }
        }

        /// <summary>
        /// Asks RFC_GET_STRUCTURE_DEFINITION about typeName and checks whether its first FIELDS row
        /// is marked L at a fixed offset, 136 with ddi set and 76 without. If so, the name stored
        /// at offset base.rb(30), base.rb(30) bytes long, is decoded into lineType and true is
        /// returned. No row, or any other mark, returns false. Slot 0 of each array is written
        /// directly and cleared in the finally block, so the arrays must be clear on entry, as they
        /// are after a finished invoke.
        /// </summary>
        private bool CheckLineType(string typeName, TextBuilder lineType)
        {
            bool l_VAL = false;
            IntPtr tableHandle;
            RfcResult returnCode;

            IntPtr rowPtr;
            int pos;
            int offset;
            byte[] nameBytes;
            int nameLength;

            bool flag;
            string sapException;
            TextBuilder Message;

            try
            {
                NativeImports[0].BaseAddress = MarshalConverter.AllocStringPointer("TABNAME", ddi);
                NativeImports[0].ModuleSize = (uint)"TABNAME".Length;
                NativeImports[0].EntryOffset = 0;
                NativeImports[0].Reserved05 = MarshalConverter.AllocStringPointer(typeName, ddi);
                NativeImports[0].Reserved04 = (uint)MarshalConverter.GetStringLength(typeName, ddi);

                // A zero BaseAddress in slot 1 ends the import list after one entry; slot 1 of
                // exports and tables is zeroed the same way.
                NativeImports[1].BaseAddress = IntPtr.Zero;

                NativeExports[0].BaseAddress = MarshalConverter.AllocStringPointer("TABLENGTH", ddi);
                NativeExports[0].ModuleSize = (uint)"TABLENGTH".Length;
                // EntryOffset 8 is the same code MarshalParameter writes for kind 8, here with a
                // 4-byte receive buffer.
                NativeExports[0].EntryOffset = 8;
                NativeExports[0].Reserved05 = Marshal.AllocCoTaskMem(4);
                NativeExports[0].Reserved04 = 4;

                NativeExports[1].BaseAddress = IntPtr.Zero;

                tableHandle = DG("FIELDS", (uint)base.rb(80), 0);
                if (tableHandle == IntPtr.Zero)
                {
                    throw BuildRfcException(809, "Unable to create internal table");
                }
                NativeTables[0].Handle = MarshalConverter.AllocStringPointer("FIELDS", ddi);
                NativeTables[0].Reserved01 = (uint)"FIELDS".Length;
                NativeTables[0].Reserved02 = 0;
                NativeTables[0].Reserved03 = (uint)base.rb(80);
                NativeTables[0].ModuleHandle = tableHandle;
                NativeTables[0].Info = default(NativeMethods.RfcFieldInfo);
                NativeTables[0].Status = 0;
                NativeTables[1].Handle = IntPtr.Zero;

                sapException = null;
                TraceCall("CheckTableStructureIsLineType", "RFC_GET_STRUCTURE_DEFINITION", 0);

                long begin = 0;
                if (base.JA())
                    begin = ConnectionData.JD();
                returnCode = this.b(ConnectionHandle,
                        "RFC_GET_STRUCTURE_DEFINITION", ref NativeImports, ref NativeExports,
                        ref NativeTables, ref sapException);

                if (base.JA())
                {
                    begin = ConnectionData.JD() - begin;
                    base.I("Classic RFC Invoke Function ", "RFC_GET_STRUCTURE_DEFINITION", begin);
                }

                TraceCall("CheckTableStructureIsLineType", "RFC_GET_STRUCTURE_DEFINITION", 1);

                // A failed call raises 802 with the returned exception name appended; the finally
                // block still frees the slots.
                if (returnCode != 0)
                {

                    Message = new TextBuilder();

                    Message.yh("Error retrieving table structure: ");
                    Message.bG(sapException);
                    throw BuildRfcException(802, Message.bu());
                }

                // Only row 1 is examined; no row means the type is not treated as a line type.
                rowPtr = rb(NativeTables[0].ModuleHandle, 1);
                if (rowPtr == IntPtr.Zero)
                {
                    flag = false;
                    return flag;
                }

                if (ddi)
                {
                    pos = (int)MarshalConverter.ReadCharFromPointer(rowPtr, 136, false);
                }
                else
                {
                    pos = (int)MarshalConverter.ReadCharFromPointer(rowPtr, 76, false);
                }

                if (pos != 'L')
                {
                    flag = false;
                    return flag;
                }
                offset = base.rb(30);
                nameLength = base.rb(30);
                nameBytes = new byte[nameLength];
                for (pos = 0; pos < nameLength; ++pos)
                {
                    nameBytes[pos] = Marshal.ReadByte(rowPtr, pos + offset);
                }

                lineType.yh(MarshalConverter.DecodeString(nameBytes, 0, nameBytes.Length, ddi));
                lineType.bs();

                l_VAL = true;
                return l_VAL;
            }
            finally
            {
                // Runs on every exit, including the early returns and exceptions. It frees the two
                // blocks in each slot 0 and the FIELDS table and zeroes them, so later loops see
                // empty arrays.
                if (NativeImports[0].Reserved05 != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(NativeImports[0].Reserved05);
                }
                if (NativeImports[0].BaseAddress != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(NativeImports[0].BaseAddress);
                }
                if (NativeExports[0].Reserved05 != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(NativeExports[0].Reserved05);
                }
                if (NativeExports[0].BaseAddress != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(NativeExports[0].BaseAddress);
                }
                NativeExports[0].Reserved05 = IntPtr.Zero;
                NativeExports[0].BaseAddress = IntPtr.Zero;
                NativeImports[0].Reserved05 = IntPtr.Zero;
                NativeImports[0].BaseAddress = IntPtr.Zero;
                Jy(NativeTables[0].ModuleHandle);
                NativeTables[0].ModuleHandle = IntPtr.Zero;
                Marshal.FreeCoTaskMem(NativeTables[0].Handle);
                NativeTables[0].Handle = IntPtr.Zero;
            }

        }

        /// <summary>
        /// Opens a Classic session. base.Jr() and base.JJ() run first, then the stored timeout is
        /// applied with force, and an existing handle raises 806. The logon string from
        /// ConnectionInfoParams goes to rJ, and a zero handle raises 805 with the error detail.
        /// After that, up to two probe calls run: a Unicode check when ddi is set, and an
        /// integer-type check when IntType is still unset.
        /// </summary>
        private void ConnectClassic()
        {
            TextBuilder logon;
            int savedMode;
            NativeMethods.CommandRecord lastError;
            bool check;
            QueryParameter xe;
            Exception failure;

            logon = new TextBuilder();

            base.Jr();

            base.JJ();

            SetTimeout(timeout, true);


            if (ConnectionHandle != IntPtr.Zero)
            {
                throw new RfcException(806, "Already connected.");
            }
            ConnectionInfoParams.BuildLogonString(logon);

            lastError = new NativeMethods.CommandRecord();
            lastError.Arguments = null;
            lastError.Output = null;
            lastError.Info = default(NativeMethods.RfcExceptionInfo);
            ConnectionHandle = rJ(logon.bu(), ref lastError);

            if (ConnectionHandle == (System.IntPtr)0)
            {
                throw BuildErrorFromDetail(805, "Unable to connect to SAP system", ref lastError);
            }

            // Probes run with TransactionMode forced to 0 so that InvokeFunction takes the plain
            // call; the caller's mode is restored after each probe.
            savedMode = GetTransactionMode();

            if (ddi)
            {
                check = false;
                try
                {
                    // probingServer keeps a failing probe from triggering InvokeClassicFunction's
                    // own Disconnect and Connect. The finally block resets it on every outcome.
                    probingServer = true;
                    // Loading the probe's interface replaces ImportParameters, ExportParameters
                    // and Tables. They are cleared again below when the probe returned exports.
                    LoadFunctionInterface("SLDAG_CHECK_FOR_UNICODE", false);

                    if (ExportParameters.Jc() > 0)
                    {
                        xe = (QueryParameter)ExportParameters.JN(0);
                        // The first export gets column index 1 before the call.
                        xe.SetColumnIndex(1);
                    }
                    SetTransactionMode(0);
                    InvokeFunction("SLDAG_CHECK_FOR_UNICODE", false);
                }
                catch (Exception ex)
                {
                    // Any probe failure closes the new session and rethrows the same exception
                    // object.
                    failure = ex;
                    Disconnect();
                    throw failure;
                }
                finally
                {
                    probingServer = false;
                }
                SetTransactionMode(savedMode);

                if (ExportParameters.Jc() > 0)
                {
                    xe = (QueryParameter)ExportParameters.JN(0);
                    // Buffer text equal to 1 sets check. Any other text leads to Disconnect and
                    // 813.
                    if (xe.Buffer.bu().Equals("1"))
                    {
                        check = true;
                    }
                    else
                    {
                        check = false;
                    }
                    ExportParameters.Clear();
                    ImportParameters.Clear();
                    Tables.Clear();
                    if (!check && ddi)
                    {

                        Disconnect();
                        throw new RfcException(
                                813,
                                "The target server does not support Unicode, please use a non-Unicode library instead.");
                    }
                }
            }

            // Runs only when IntType is neither 0 nor 1, so a value set through the IntType key
            // skips this probe.
            if ((IntType != 0) && (IntType != 1))
            {
                try
                {
                    probingServer = true;
                    LoadFunctionInterface("TREX_GET_ENDIAN", false);

                    if (ExportParameters.Jc() > 0)
                    {
                        xe = (QueryParameter)ExportParameters.JN(0);
                        xe.SetColumnIndex(1);
                    }
                    SetTransactionMode(0);
                    InvokeFunction("TREX_GET_ENDIAN", false);
                }
                catch (Exception ex)
                {
                    // Any failure here becomes 816, asking for IntType to be set by configuration;
                    // the original exception is not kept.
                    failure = ex;
                    Disconnect();
                    throw new RfcException(816,
                            "Can't get the target server int type, please set the IntType config manually.");
                }
                finally
                {
                    probingServer = false;
                }

                SetTransactionMode(savedMode);

                if (ExportParameters.Jc() > 0)
                {
                    xe = (QueryParameter)ExportParameters.JN(0);
                    // IntType becomes 0 when xe.Buffer.yA with L gives anything but -1, and 1
                    // otherwise. A result with no export at all closes the session and raises 816.
                    if (xe.Buffer.yA("L") != -1)
                    {
                        IntType = 0;
                    }
                    else
                    {
                        IntType = 1;
                    }
                }
                else
                {
                    Disconnect();
                    throw new RfcException(816,
                            "Can't get the target server int type, please set the IntType config manually.");
                }

                ExportParameters.Clear();
                ImportParameters.Clear();
                Tables.Clear();
            }
        }

        /// <summary>
        /// Fills ConnectionAttributesData from a CharBuffers record returned by rr. Each text field
        /// has trailing NULs removed, and the count and offset fields go through V. The return code
        /// of rr is checked only after all fields are copied, and a nonzero code raises 802.
        /// </summary>
        private int GetClassicAttributes()
        {
            NativeMethods.CharBuffers attributes;
            int rfcCode;
            char[] FZ;
            int l_VAL;

            if (ConnectionHandle == (System.IntPtr)0)
            {
                throw new RfcException(807, "Not connected to SAP system.");
            }

            ConnectionAttributesData.ClearAll();

            attributes = new NativeMethods.CharBuffers();
            ClearClassicAttributes(ref attributes);

            rfcCode = rr(ConnectionHandle, ref attributes);

            FZ = new char[] { '\0' };

            ConnectionAttributesData.AddName(new string(attributes.Buffer06).TrimEnd(FZ));

            ConnectionAttributesData.AddType(new string(attributes.Buffer01).TrimEnd(FZ));

            ConnectionAttributesData.AddValue(new string(attributes.Buffer02).TrimEnd(FZ));

            ConnectionAttributesData.AddLength(new string(attributes.Buffer03).TrimEnd(FZ));

            ConnectionAttributesData.AddFlag(new string(attributes.Buffer05).TrimEnd(FZ));

            ConnectionAttributesData.SetCount(V(new string(attributes.Buffer04).TrimEnd(FZ)));

            ConnectionAttributesData.AddTable(new string(attributes.Buffer07).TrimEnd(FZ));

            // Active when Flag01 is X or 1.
            ConnectionAttributesData.SetActive(((attributes.Flag01 == 'X') || (attributes.Flag01 == '1')) ? true : false);

            ConnectionAttributesData.AddOption(new string(attributes.Buffer08).TrimEnd(FZ));

            ConnectionAttributesData.AddLabel(new string(attributes.Buffer09).TrimEnd(FZ));

            ConnectionAttributesData.AddKey(new string(attributes.Buffer10).TrimEnd(FZ));

            ConnectionAttributesData.AddPath(new string(attributes.Buffer11).TrimEnd(FZ));

            ConnectionAttributesData.AddSource(new string(attributes.Buffer12).TrimEnd(FZ));

            ConnectionAttributesData.AddTarget(new string(attributes.Buffer13).TrimEnd(FZ));

            ConnectionAttributesData.AddFilter(new string(attributes.Buffer14).TrimEnd(FZ));

            ConnectionAttributesData.AddMode(new string(attributes.Buffer15).TrimEnd(FZ));

            ConnectionAttributesData.AddPrefix(new string(attributes.Buffer16).TrimEnd(FZ));

            ConnectionAttributesData.SetOffset(V(new string(attributes.Buffer17).TrimEnd(FZ)));

            ConnectionAttributesData.AddSuffix(new string(attributes.Buffer18).TrimEnd(FZ));

            ConnectionAttributesData.AddCode(new string(attributes.Buffer19).TrimEnd(FZ));

            ConnectionAttributesData.AddHost(new string(attributes.Buffer20).TrimEnd(FZ));

            // Character codes map to small numbers. Flag02: C gives width 1, S gives 2, anything
            // else 0. Flag03 and Flag04: 2, 3, E, R, F give 1 through 5, anything else 0. Flag05:
            // O, M, N give 1, 2, 3, and a space or anything else gives 0.
            switch (attributes.Flag02)
            {
                case 'C':
                    ConnectionAttributesData.SetWidth(1);
                    break;
                case 'S':
                    ConnectionAttributesData.SetWidth(2);
                    break;
                default:
                    ConnectionAttributesData.SetWidth(0);
                    break;
            }

            switch (attributes.Flag03)
            {
                case '2':
                    ConnectionAttributesData.SetDepth(1);
                    break;
                case '3':
                    ConnectionAttributesData.SetDepth(2);
                    break;
                case 'E':
                    ConnectionAttributesData.SetDepth(3);
                    break;
                case 'R':
                    ConnectionAttributesData.SetDepth(4);
                    break;
                case 'F':
                    ConnectionAttributesData.SetDepth(5);
                    break;
                default:
                    ConnectionAttributesData.SetDepth(0);
                    break;
            }

            switch (attributes.Flag04)
            {
                case '2':
                    ConnectionAttributesData.SetIndex(1);
                    break;
                case '3':
                    ConnectionAttributesData.SetIndex(2);
                    break;
                case 'E':
                    ConnectionAttributesData.SetIndex(3);
                    break;
                case 'R':
                    ConnectionAttributesData.SetIndex(4);
                    break;
                case 'F':
                    ConnectionAttributesData.SetIndex(5);
                    break;
                default:
                    ConnectionAttributesData.SetIndex(0);
                    break;
            }

            switch (attributes.Flag05)
            {
                case 'O':
                    ConnectionAttributesData.SetLimit(1);
                    break;
                case 'M':
                    ConnectionAttributesData.SetLimit(2);
                    break;
                case 'N':
                    ConnectionAttributesData.SetLimit(3);
                    break;
                case ' ':
                default:
                    ConnectionAttributesData.SetLimit(0);
                    break;
            }

            if (rfcCode != 0)
            {
                throw BuildRfcException(802, "Error retrieving attributes");
            }
            l_VAL = 0;

            return l_VAL;

        }

        /// <summary>
        /// Writes values to the function handle on the ddj branch: exports first, then imports,
        /// then the first TableCount tables through RfcTable.h. With clearExports true,
        /// FillParameter only resets export buffers. Structure tables beyond TableCount are written
        /// through their parameters in FillParameter.
        /// </summary>
        protected void BindFunctionParams(string functionName, IntPtr functionHandle, bool clearExports)
        {
            int i;

            for (i = 0; i < ExportParameters.Jc(); ++i)
            {
                QueryParameter t = (QueryParameter)ExportParameters.JN(i);
                FillParameter(t, functionName, "Export", functionHandle, clearExports);
            }

            for (i = 0; i < ImportParameters.Jc(); ++i)
            {
                QueryParameter t = (QueryParameter)ImportParameters.JN(i);
                FillParameter(t, functionName, "Import", functionHandle, false);
            }

            for (i = 0; i < TableCount; ++i)
            {
                RfcTable t = (RfcTable)Tables.JN(i);
                t.h(functionName, "Table", this, functionHandle, false, null, true);
            }
        }

        /// <summary>
        /// Reads results from the function handle: exports, then imports, then the first TableCount
        /// tables through RfcTable.F. Each table whose Jt() is nonzero then gets JJ(IntPtr.Zero).
        /// Finally the first table becomes active, with its cursor on row 0 when it has rows.
        /// </summary>
        protected void FetchFunctionParams(string functionName, IntPtr functionHandle)
        {
            int i;

            for (i = 0; i < ExportParameters.Jc(); ++i)
            {
                QueryParameter t = (QueryParameter)ExportParameters.JN(i);
                ExtractParameter(t, functionName, "Export", functionHandle, true);
            }

            for (i = 0; i < ImportParameters.Jc(); ++i)
            {
                QueryParameter t = (QueryParameter)ImportParameters.JN(i);
                ExtractParameter(t, functionName, "Import", functionHandle, false);
            }

            for (i = 0; i < TableCount; ++i)
            {
                RfcTable t = (RfcTable)Tables.JN(i);
                t.F(functionName, "Table", this, functionHandle, false, true);
            }

            for (i = 0; i < TableCount; ++i)
            {
                RfcTable t = (RfcTable)Tables.JN(i);
                if (t.Jt() != System.IntPtr.Zero)
                {
                    t.JJ(System.IntPtr.Zero);
                }
            }
            if (GetTableCount() > 0)
            {
                ActiveTableIndex = 0;
                CurrentRow = GetCurrentRowCount() > 0 ? 0 : -1;
            }
            else
            {
                ActiveTableIndex = -1;
                CurrentRow = -1;
            }
        }

        /// <summary>
        /// Builds the logon name/value pairs and opens a session with Dm. The first 13 pairs are
        /// always sent. SNC adds four more, and a quality level other than -1 adds a fifth, so SNC
        /// with level 3 sends 18 pairs ending in snc_qop 3. The already-connected check comes after
        /// the array is built, and a nonzero errorInfo.Header raises 805.
        /// </summary>
        private void ConnectNetWeaver()
        {
            int paramCount;
            NativeMethods.StringPair[] logonParams;
            NativeMethods.ServiceInfo errorInfo;

            base.Jr();
            base.JJ();

            paramCount = 13;

            if (ConnectionInfoParams.IsSncEnabled())
            {
                paramCount = 17;
                if (ConnectionInfoParams.GetSncQop() != -1)
                {
                    paramCount = 18;
                }
            }

            logonParams = new NativeMethods.StringPair[paramCount];

            // type is fixed at 3, whatever the configured connection type.
            logonParams[0].First = "type";
            logonParams[0].Second = "3";
            logonParams[1].First = "client";
            logonParams[1].Second = ConnectionInfoParams.GetClient();
            logonParams[2].First = "user";
            logonParams[2].Second = ConnectionInfoParams.GetUser();
            logonParams[3].First = "passwd";
            logonParams[3].Second = ConnectionInfoParams.GetPassword();
            logonParams[4].First = "lang";
            logonParams[4].Second = ConnectionInfoParams.GetLanguage();
            logonParams[5].First = "dest";
            logonParams[5].Second = ConnectionInfoParams.GetDestination();
            logonParams[6].First = "gwhost";
            logonParams[6].Second = ConnectionInfoParams.GetGatewayHost();
            logonParams[7].First = "gwserv";
            logonParams[7].Second = ConnectionInfoParams.GetGatewayService();
            logonParams[8].First = "ashost";
            logonParams[8].Second = ConnectionInfoParams.GetAppServerHost();
            logonParams[9].First = "sysnr";
            logonParams[9].Second = ConnectionInfoParams.GetSystemNumber().ToString();
            logonParams[10].First = "mshost";
            logonParams[10].Second = ConnectionInfoParams.GetMessageServerHost().ToString();
            logonParams[11].First = "r3name";
            logonParams[11].Second = ConnectionInfoParams.GetSystemName().ToString();
            logonParams[12].First = "group";
            logonParams[12].Second = ConnectionInfoParams.GetLogonGroup().ToString();

            if (ConnectionInfoParams.IsSncEnabled())
            {
                logonParams[13].First = "snc_mode";
                logonParams[13].Second = "1";
                logonParams[14].First = "snc_myname";
                logonParams[14].Second = ConnectionInfoParams.GetSncMyName().ToString();
                logonParams[15].First = "snc_partnername";
                logonParams[15].Second = ConnectionInfoParams.GetSncPartnerName() == null ? "" : ConnectionInfoParams.GetSncPartnerName();
                logonParams[16].First = "snc_lib";
                logonParams[16].Second = ConnectionInfoParams.GetSncLibrary().ToString();
                if (ConnectionInfoParams.GetSncQop() != -1)
                {
                    logonParams[17].First = "snc_qop";
                    logonParams[17].Second = ConnectionInfoParams.GetSncQop() + "";
                }
            }
            if (ConnectionHandle != IntPtr.Zero)
            {
                throw new RfcException(806, "Already connected.");
            }
            errorInfo = new NativeMethods.ServiceInfo();
            ConnectionHandle = Dm(ref logonParams, (uint)paramCount, ref errorInfo);
            if (errorInfo.Header != 0)
            {
                throw BuildErrorFromResult(805, "Unable to connect to SAP system", ref errorInfo);
            }
        }

        /// <summary>
        /// Fetches the function description handle by name through WW, timing the call when
        /// base.JA() is true. It then parses the handle with the IntPtr overload of
        /// LoadFunctionInterface. The handle is stored before errorInfo is checked.
        /// </summary>
        private void FetchNetWeaverInterface(string functionName)
        {
            NativeMethods.ServiceInfo errorInfo;
            long T;

            if (ConnectionHandle == (System.IntPtr)0)
            {
                throw new RfcException(807, "Not connected to SAP system.");
            }
            errorInfo = new NativeMethods.ServiceInfo();

            T = 0;
            if (base.JA())
                T = ConnectionData.JD();
            FunctionDescriptionHandle = WW(ConnectionHandle, functionName, ref errorInfo);
            if (base.JA())
            {
                T = ConnectionData.JD() - T;
                base.I("NetWeaver RFC Get Function Info ", functionName, T);
            }

            if (errorInfo.Header != 0)
            {
                throw BuildErrorFromResult(802, "Error retrieving function interface.", ref errorInfo);
            }

            LoadFunctionInterface(FunctionDescriptionHandle);

        }

        /// <summary>
        /// Rebuilds the parameter and table lists from a description handle. WJ gives the number of
        /// entries, and DG fills a ThreadEntry for each. RFCTYPE_TABLE entries become table
        /// parameters right away; RFCTYPE_CHAR entries become imports and RFCTYPE_BCD entries
        /// exports. RFCTYPE_TIME is refused and anything else is an error. Entries whose Usage
        /// marks a nested type are remembered and get their tables after the loop, so table
        /// parameters occupy the first TableCount positions.
        /// </summary>
        protected void LoadFunctionInterface(IntPtr descriptionHandle)
        {
            NativeMethods.ThreadEntry fd;
            ConnectionHeader returnCode = 0;
            string name;
            string description;
            uint parameterCount;
            uint j;
            NativeMethods.ServiceInfo errorInfo;
            uint dataLength = 0;

            System.Collections.Generic.Dictionary<int, uint> TBL_T_LST;
            System.Collections.Generic.Dictionary<int, uint> TBL_S_LST;
            System.Collections.Generic.Dictionary<int, uint> STRU_T_LST;
            System.Collections.Generic.Dictionary<int, uint> STRU_S_LST;

            ImportParameters.Clear();
            ExportParameters.Clear();
            Tables.Clear();
            TableCount = 0;

            errorInfo = new NativeMethods.ServiceInfo();

            returnCode = WJ(descriptionHandle, ref dataLength, ref errorInfo);
            if (returnCode != 0 || errorInfo.Header != 0)
            {
                throw BuildErrorFromResult(802, "Error retrieving function interface.", ref errorInfo);
            }

            // Each dictionary maps a position in ImportParameters or ExportParameters to the
            // entry's index in the description, which BindNestedTypes passes back to DG.
            TBL_T_LST = new System.Collections.Generic.Dictionary<int, uint>();
            TBL_S_LST = new System.Collections.Generic.Dictionary<int, uint>();
            STRU_T_LST = new System.Collections.Generic.Dictionary<int, uint>();
            STRU_S_LST = new System.Collections.Generic.Dictionary<int, uint>();

            parameterCount = 0;
            for (j = 0; j < dataLength; ++j)
            {
                fd = new NativeMethods.ThreadEntry();
                returnCode = DG(descriptionHandle, j, ref fd, ref errorInfo);
                if (returnCode != 0 || errorInfo.Header != 0)
                {
                    throw BuildErrorFromResult(802, "Error retrieving function interface.", ref errorInfo);
                }
                name = new string(fd.ModuleName).Trim(new char[] { '\0' });
                description = new string(fd.Description).Trim(new char[] { '\0' });
                // Decimals, length and kind come from the entry's Priority, ProcessId and Usage
                // fields.
                int decimals = (int)(fd.Priority);
                int intLength = (int)(fd.ProcessId);
                int exid = (int)(fd.Usage);

                if (fd.Info == NativeMethods.RfcParameterInfo.RFCTYPE_TABLE)
                {
                    AddTableFromDescription(fd, true);
                    // TableCount counts only these entries.
                    ++TableCount;
                }
                else
                {
                    if (fd.Info == NativeMethods.RfcParameterInfo.RFCTYPE_CHAR)
                    {
                        AddImportParameter(name, "", "", exid, decimals, intLength, description);
                    }
                    else if (fd.Info == NativeMethods.RfcParameterInfo.RFCTYPE_BCD)
                    {
                        AddExportParameter(name, "", "", exid, decimals, intLength, description);
                    }
                    else if (fd.Info == NativeMethods.RfcParameterInfo.RFCTYPE_TIME)
                    {
                        throw new RfcException(-1, "Changing parameter is not supported.");
                    }
                    else
                    {
                        throw new RfcException(-1, "Got a non-table type parameter in the table parameter.");
                    }

                    if (fd.Usage == NativeMethods.RfcMetadata.RSS_EXTENDED_TTYP)
                    {
                        // if parameter is a nested table, we save its parameter id
                        // and param index
                        if (fd.Info == NativeMethods.RfcParameterInfo.RFCTYPE_CHAR)
                        {
                            // The key is the parameter's position just after it was appended, Jc()
                            // - 1.
                            STRU_T_LST.Add(ImportParameters.Jc() - 1, parameterCount);
                        }
                        else if (fd.Info == NativeMethods.RfcParameterInfo.RFCTYPE_BCD)
                        {
                            STRU_S_LST.Add(ExportParameters.Jc() - 1, parameterCount);
                        }
                        else if (fd.Info == NativeMethods.RfcParameterInfo.RFCTYPE_TIME)
                        {
                            throw new RfcException(-1, "Changing parameter is not supported.");
                        }
                        else
                        {
                            throw new RfcException(-1, "Got a structure type parameter in the table parameter.");
                        }
                    }
                    else if (fd.Usage == NativeMethods.RfcMetadata.RSS_EXTENDED_STRU)
                    {
                        // if parameter is a structure, we save its parameter id and param index
                        if (fd.Info == NativeMethods.RfcParameterInfo.RFCTYPE_CHAR)
                        {
                            TBL_T_LST.Add(ImportParameters.Jc() - 1, parameterCount);
                        }
                        else if (fd.Info == NativeMethods.RfcParameterInfo.RFCTYPE_BCD)
                        {
                            TBL_S_LST.Add(ExportParameters.Jc() - 1, parameterCount);
                        }
                        else if (fd.Info == NativeMethods.RfcParameterInfo.RFCTYPE_TIME)
                        {
                            throw new RfcException(-1, "Changing parameter is not supported.");
                        }
                        else
                        {
                            throw new RfcException(-1, "Table type parameter parsing error.");
                        }
                    }
                }
                // parameterCount advances for every entry, tables included, so it always equals j.
                ++parameterCount;
            }

            // This order decides table positions: the export and then import entries of the STRU
            // lists, followed by the export and then import entries of the TBL lists. The STRU
            // lists pass false, so their tables get JL(1) in AddTableType.
            BindNestedTypes(descriptionHandle, STRU_S_LST, ExportParameters, false);
            BindNestedTypes(descriptionHandle, STRU_T_LST, ImportParameters, false);
            BindNestedTypes(descriptionHandle, TBL_S_LST, ExportParameters, true);
            BindNestedTypes(descriptionHandle, TBL_T_LST, ImportParameters, true);
        }

        /// <summary>
        /// For each remembered parameter, DG re-reads its description entry and a table is appended
        /// from it. The parameter then gets the new table's position as its precision and the
        /// table's JQ() as its description.
        /// </summary>
        private void BindNestedTypes(IntPtr handle, System.Collections.Generic.Dictionary<int, uint> StrucSet, ParameterList paraSet, bool flag)
        {
            NativeMethods.ThreadEntry fd;
            ConnectionHeader returnCode;
            NativeMethods.ServiceInfo errorInfo;
            errorInfo = new NativeMethods.ServiceInfo();

            foreach (System.Collections.Generic.KeyValuePair<int, uint> entry in StrucSet)
            {
                int framIndex = entry.Key;
                uint paramIndex = entry.Value;
                fd = new NativeMethods.ThreadEntry();
                returnCode = DG(handle, paramIndex, ref fd, ref errorInfo);
                if (returnCode != 0 || errorInfo.Header != 0)
                {
                    throw BuildErrorFromResult(802, "Error retrieving function interface.", ref errorInfo);
                }
                AddTableFromDescription(fd, flag);
                int paraIndex = Tables.Jc() - 1;
                QueryParameter currentGw = (QueryParameter)paraSet.JN(framIndex);
                RfcTable currentGj = (RfcTable)Tables.JN(paraIndex);
                currentGw.SetPrecision(paraIndex);
                currentGw.SetDescription(currentGj.JQ());
            }
        }

        /// <summary>
        /// The table name comes from ModuleName with NULs trimmed, the row length from ProcessId
        /// and the type handle from Context.
        /// </summary>
        private void AddTableFromDescription(NativeMethods.ThreadEntry fd, bool isTable)
        {
            char[] nullChars = new char[1] { '\0' };
            AddTableType(new String(fd.ModuleName).Trim(nullChars), (int)fd.ProcessId, fd.Context, isTable);
        }

        /// <summary>
        /// Creates a table with rowLength and with the type name that Wr writes into a 31-character
        /// NUL-filled string. It adds the fields from the type handle and appends the table.
        /// isTable false gets JL(1), as structure parameters do elsewhere.
        /// </summary>
        public void AddTableType(string tableName, int rowLength, IntPtr typeHandle, bool isTable)
        {
            RfcTable table;

            table = new RfcTable();

            table.JD(false);
            table.JA(tableName);// table name

            table.JW(rowLength);

            string typeName = new string(new char[31]);
            NativeMethods.ServiceInfo errorInfo;
            errorInfo = new NativeMethods.ServiceInfo();
            ConnectionHeader returnCode = Wr(typeHandle, typeName, ref errorInfo);
            if (returnCode != 0 || errorInfo.Header != 0)
            {
                throw BuildErrorFromResult(802, "Error retrieving table type name.", ref errorInfo);
            }

            table.Jr(typeName.Trim(new char[] { '\0' }));

            AddTableFields(table, typeHandle);

            if (!isTable)
            {
                table.JL(1);
            }

            Tables.Jb(table);

        }

        /// <summary>
        /// WA gives the field count, and Dt fills one ProcessEntry per field. Each entry is read as
        /// name from ExeName, offset from Usage, decimals from ThreadCount, internal length from
        /// ProcessId and length from ParentId, and becomes a field through table.J.
        /// </summary>
        private void AddTableFields(RfcTable table, IntPtr typeHandle)
        {
            uint i;
            uint dataLength;
            NativeMethods.ServiceInfo errorInfo;

            ConnectionHeader l_NN;

            dataLength = 0;
            errorInfo = new NativeMethods.ServiceInfo();

            l_NN = WA(typeHandle, ref dataLength, ref errorInfo);

            if (l_NN != 0 || errorInfo.Header != 0)
            {
                throw BuildErrorFromResult(802, "Error retrieving table field count.", ref errorInfo);
            }

            for (i = 0; i < dataLength; ++i)
            {
                NativeMethods.ProcessEntry xx = new NativeMethods.ProcessEntry();
                l_NN = Dt(typeHandle, i, ref xx, ref errorInfo);
                if (l_NN != 0 || errorInfo.Header != 0)
                {
                    throw BuildErrorFromResult(802, "Error retrieving function interface.", ref errorInfo);
                }
                string name = new string(xx.ExeName).Trim(new char[] { '\0' });
                int offset = (int)xx.Usage;
                int decimal_ = (int)xx.ThreadCount;
                int intLength = (int)xx.ProcessId;
                int length = (int)xx.ParentId;

                table.J(name, length, decimal_, intLength, offset, FieldType.dcm);

            }
        }

        /// <summary>
        /// Fills ConnectionAttributesData from a FixedCharRecord returned by Dv. The error is
        /// checked before any field is copied, so a failure leaves the data cleared. The character
        /// codes map as in GetClassicAttributes. SetActive is false only when Code05 starts with 0,
        /// and the limit is always 0.
        /// </summary>
        private int GetNetWeaverAttributes()
        {
            NativeMethods.FixedCharRecord attributes;
            ConnectionHeader l_NN;
            NativeMethods.ServiceInfo errorInfo;
            char[] FZ;

            if (ConnectionHandle == (System.IntPtr)0)
            {
                throw new RfcException(807, "Not connected to SAP system.");
            }

            ConnectionAttributesData.ClearAll();

            attributes = new NativeMethods.FixedCharRecord();

            errorInfo = new NativeMethods.ServiceInfo();
            l_NN = 0;
            l_NN = Dv(ConnectionHandle, ref attributes, ref errorInfo);


            if (l_NN != 0 || errorInfo.Header != 0)
            {
                throw BuildErrorFromResult(802, "Error retrieving attributes.", ref errorInfo);
            }

            FZ = new char[] { '\0' };

            ConnectionAttributesData.AddName(new string(attributes.Code03).TrimEnd(FZ));

            ConnectionAttributesData.AddType(new string(attributes.Name01).TrimEnd(FZ));

            ConnectionAttributesData.AddValue(new string(attributes.Name02).TrimEnd(FZ));

            ConnectionAttributesData.AddLength(new string(attributes.Name03).TrimEnd(FZ));

            ConnectionAttributesData.AddFlag(new string(attributes.Code02).TrimEnd(FZ));

            ConnectionAttributesData.SetCount(V(new string(attributes.Code01).TrimEnd(FZ)));

            ConnectionAttributesData.AddTable(new string(attributes.Text01).TrimEnd(FZ));

            ConnectionAttributesData.SetActive((attributes.Code05[0] == '0') ? false : true);

            ConnectionAttributesData.AddOption(new string(attributes.Code04).TrimEnd(FZ));

            ConnectionAttributesData.AddLabel(new string(attributes.Code06).TrimEnd(FZ));

            ConnectionAttributesData.AddKey(new string(attributes.Text02).TrimEnd(FZ));

            ConnectionAttributesData.AddPath(new string(attributes.Text03).TrimEnd(FZ));

            ConnectionAttributesData.AddSource(new string(attributes.Text04).TrimEnd(FZ));

            ConnectionAttributesData.AddTarget(new string(attributes.Text05).TrimEnd(FZ));

            ConnectionAttributesData.AddFilter(new string(attributes.Text06).TrimEnd(FZ));

            ConnectionAttributesData.AddMode(new string(attributes.Text07).TrimEnd(FZ));

            ConnectionAttributesData.AddCode(new string(attributes.Text08).TrimEnd(FZ));

            ConnectionAttributesData.AddHost(new string(attributes.Text09).TrimEnd(FZ));


            switch (attributes.Code07[0])
            {
                case 'C':
                    ConnectionAttributesData.SetWidth(1);
                    break;
                case 'S':
                    ConnectionAttributesData.SetWidth(2);
                    break;
                default:
                    ConnectionAttributesData.SetWidth(0);
                    break;
            }

            switch (attributes.Code08[0])
            {
                case '2':
                    ConnectionAttributesData.SetDepth(1);
                    break;
                case '3':
                    ConnectionAttributesData.SetDepth(2);
                    break;
                case 'E':
                    ConnectionAttributesData.SetDepth(3);
                    break;
                case 'R':
                    ConnectionAttributesData.SetDepth(4);
                    break;
                case 'F':
                    ConnectionAttributesData.SetDepth(5);
                    break;
                default:
                    ConnectionAttributesData.SetDepth(0);
                    break;
            }

            switch (attributes.Code09[0])
            {
                case '2':
                    ConnectionAttributesData.SetIndex(1);
                    break;
                case '3':
                    ConnectionAttributesData.SetIndex(2);
                    break;
                case 'E':
                    ConnectionAttributesData.SetIndex(3);
                    break;
                case 'R':
                    ConnectionAttributesData.SetIndex(4);
                    break;
                case 'F':
                    ConnectionAttributesData.SetIndex(5);
                    break;
                default:
                    ConnectionAttributesData.SetIndex(0);
                    break;
            }
            ConnectionAttributesData.SetLimit(0);

            return 0;
        }

        /// <summary>
        /// Writes one parameter into a native slot. Any old BaseAddress and Reserved05 are freed
        /// first. The name goes to BaseAddress and the type code to EntryOffset, which is the kind
        /// except 4 for kind 17 and 28 for kind 5. With fillValueMode true only receive space is
        /// prepared; otherwise the current value is converted and copied. Kinds 28, 29 and 5 keep
        /// their data at Reserved06 and put a pointer-sized cell holding that address in
        /// Reserved05, the layout UnmarshalParameter reads back.
        /// </summary>
        public void MarshalParameter(QueryParameter parameter, ref NativeMethods.ModuleInfo native, bool fillValueMode, bool charMode)
        {
            if (native.BaseAddress != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(native.BaseAddress);
            }
            if (native.Reserved05 != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(native.Reserved05);
            }

            native.BaseAddress = MarshalConverter.AllocStringPointer(parameter.Name, charMode);
            native.ModuleSize = (uint)parameter.Name.Length;
            if (parameter.Kind == 17)
            {
                native.EntryOffset = 4;
            }
            else
            {
                native.EntryOffset = (uint)parameter.Kind;
            }

            if (fillValueMode)
            {
                // Receive mode: the parameter buffer is reset, and i holds the allocation size,
                // 1024 unless a case below changes it.
                parameter.Buffer.by();
                int i = 1024;

                switch (parameter.Kind)
                {
                    case 8:
                        native.Reserved04 = 4;
                        break;
                    case 1:
                        native.Reserved04 = 8;
                        break;
                    case 3:
                        native.Reserved04 = 6;
                        break;
                    case 9:
                        native.Reserved04 = 2;
                        break;
                    case 10:
                        native.Reserved04 = 1;
                        break;
                    case 7:
                        native.Reserved04 = 8;
                        break;
                    case 2:
                        native.Reserved04 = 16;
                        break;
                    // These kinds use ColumnIndex as the length, doubled when charMode is set:
                    // ColumnIndex 10 gives 20 bytes with charMode and 10 without.
                    case 0:
                    case 6:
                    case 17:
                        // N, P SDK doesn't support.
                        int j = charMode ? parameter.ColumnIndex * 2 : parameter.ColumnIndex;
                        native.Reserved04 = (uint)j;
                        i = j;
                        break;
                    // Pointer kinds get a pointer-sized cell holding zero and a length of 0, and
                    // they skip the allocation after the switch.
                    case 5:
                    case 28:
                    case 29:
                        if (parameter.Kind == 5)
                        {
                            native.EntryOffset = 28;
                        }
                        native.Reserved04 = 0;

                        native.Reserved06 = IntPtr.Zero;
                        native.Reserved05 = Marshal.AllocCoTaskMem(IntPtr.Size);
                        Marshal.WriteIntPtr(native.Reserved05, native.Reserved06);
                        break;
                    default:
                        // Other kinds get 1024 bytes, or ColumnIndex bytes when that is larger.
                        if (parameter.ColumnIndex > 1024)
                        {
                            native.Reserved04 = (uint)parameter.ColumnIndex;
                            i = parameter.ColumnIndex;
                        }
                        else
                        {
                            native.Reserved04 = 1024;
                        }

                        break;
                }
                if (parameter.Kind != 29 && parameter.Kind != 28 && parameter.Kind != 5)
                {
                    native.Reserved05 = Marshal
                            .AllocCoTaskMem(i);
                }
                return;
            }
            else
            {
                // Send mode: for kinds 1, 3 and 2, a buffer longer than 8, 6 or 16 goes through
                // Buffer.yb with that limit before conversion.
                if ((parameter.Kind == 1) && (parameter.Buffer.bN() > 8))
                {
                    parameter.Buffer.yb(8);
                }
                if ((parameter.Kind == 3) && (parameter.Buffer.bN() > 6))
                {
                    parameter.Buffer.yb(6);
                }
                if ((parameter.Kind == 2) && (parameter.Buffer.bN() > 16))
                {
                    parameter.Buffer.yb(16);
                }

                switch (parameter.Kind)
                {
                    case 9:
                        native.Reserved05 = Marshal.AllocCoTaskMem(2);
                        Marshal.WriteInt16(native.Reserved05, (short)parameter.Buffer.bo());
                        native.Reserved04 = 2;
                        break;
                    case 10:
                        native.Reserved05 = Marshal.AllocCoTaskMem(1);
                        Marshal.WriteByte(native.Reserved05, (byte)parameter.Buffer.bo());
                        native.Reserved04 = 1;
                        break;
                    case 8:
                        native.Reserved05 = Marshal.AllocCoTaskMem(4);
                        Marshal.WriteInt32(native.Reserved05, parameter.Buffer.bo());
                        native.Reserved04 = 4;
                        break;
                    // double.Parse uses the current culture; text that does not parse is sent as
                    // 0.
                    case 7:
                        native.Reserved05 = Marshal.AllocCoTaskMem(8);
                        double[] ai = new double[1];
                        try
                        {
                            ai[0] = double.Parse(parameter.Buffer.bu());
                        }
                        catch (Exception)
                        {
                            ai[0] = (double)0;
                        }
                        Marshal.Copy(ai, 0, native.Reserved05, 1);
                        native.Reserved04 = 8;
                        break;
                    // An empty buffer is sent as 0. DD is given the text bytes and parameter.Flags
                    // by ref and fills a 16-byte array, which is copied into a new 16-byte block.
                    case 2:
                        if (parameter.Buffer.bN() == 0)
                        {
                            parameter.Buffer.bm("0");
                        }
                        byte[] bcdBytes = new byte[16];

                        byte[] ai2 = MarshalConverter.GetStringBytes(parameter.Buffer.bu(), charMode);
                        DD(ai2, ai2.Length, ref parameter.Flags, bcdBytes, 16);

                        native.Reserved05 = Marshal.AllocCoTaskMem(16);
                        native.Reserved04 = 16;
                        Marshal.Copy(bcdBytes, 0, native.Reserved05, 16);
                        break;
                    // The buffer goes through AbapStrings.uZ and is encoded with charMode. For
                    // kinds 28 and 29, the encoded block moves to Reserved06 and Reserved05
                    // becomes a cell holding its address.
                    case 0:
                    case 28:
                    case 29:
                        String s = AbapStrings.uZ(parameter.Buffer.bb());
                        byte[] byteValue = MarshalConverter.GetStringBytes(s, charMode);
                        native.Reserved05 = Marshal.AllocCoTaskMem(byteValue.Length);
                        Marshal.Copy(byteValue, 0, native.Reserved05, byteValue.Length);
                        native.Reserved04 = (uint)byteValue.Length;
                        if (parameter.Kind == 29 || parameter.Kind == 28)
                        {
                            native.Reserved06 = native.Reserved05;
                            native.Reserved05 = Marshal.AllocCoTaskMem(IntPtr.Size);
                            Marshal.WriteIntPtr(native.Reserved05, native.Reserved06);
                        }
                        break;
                    // Left-padded with 0 to ColumnIndex characters, or cut from the left when
                    // longer. With ColumnIndex 5, 42 becomes 00042 and 1234567 becomes 34567.
                    case 6:
                        String str = AbapStrings.uZ(parameter.Buffer.bb());
                        int padding = parameter.ColumnIndex - str.Length;
                        if (padding < 0)
                        {
                            str = str.Substring(-padding);
                        }
                        else
                        {
                            for (int j_ = 0; j_ < padding; ++j_)
                            {
                                str = "0" + str;
                            }
                        }

                        byte[] arrayOfByte = MarshalConverter.GetStringBytes(str, charMode);
                        native.Reserved05 = Marshal.AllocCoTaskMem(arrayOfByte.Length);
                        Marshal.Copy(arrayOfByte, 0, native.Reserved05, arrayOfByte.Length);
                        native.Reserved04 = (uint)arrayOfByte.Length;
                        break;
                    // Precision -1 means there is no linked table, and the raw buffer bytes are
                    // sent. Otherwise the table at Precision is serialized through structure.v,
                    // starting at row 0.
                    case 17:
                        byte[] value;
                        if (parameter.Precision == -1)
                        {
                            // no sub structure
                            value = parameter.Buffer.bb();
                            native.Reserved05 = Marshal.AllocCoTaskMem(value.Length);
                            Marshal.Copy(value, 0, native.Reserved05, value.Length);
                            native.Reserved04 = (uint)value.Length;
                            break;
                        }
                        RfcTable structure = GetTable(parameter.Precision);
                        TextBuilder sb = new TextBuilder();
                        structure.v(0, sb, this);
                        value = sb.bb();
                        native.Reserved05 = Marshal.AllocCoTaskMem(value.Length);
                        Marshal.Copy(value, 0, native.Reserved05, value.Length);
                        native.Reserved04 = (uint)value.Length;
                        break;
                    // The table at GetPrecision() is serialized through tb.WG and GetRecordBytes
                    // into Reserved06. Reserved04 is set to its byte length, and Reserved05 points
                    // to a cell holding that address.
                    case 5:
                        native.EntryOffset = 28;
                        RfcTable tb = GetTable(parameter.GetPrecision());
                        TextBuilder records = new TextBuilder();
                        tb.WG(records, this);
                        byte[] recordBytes = MarshalConverter.GetRecordBytes(records);
                        native.Reserved06 = Marshal.AllocCoTaskMem(recordBytes.Length);
                        Marshal.Copy(recordBytes, 0, native.Reserved06, recordBytes.Length);
                        native.Reserved04 = (uint)recordBytes.Length;
                        native.Reserved05 = Marshal.AllocCoTaskMem(IntPtr.Size);
                        Marshal.WriteIntPtr(native.Reserved05, native.Reserved06);
                        break;
                    default:
                        byte[] rawBytes = parameter.Buffer.bb();
                        native.Reserved05 = Marshal.AllocCoTaskMem(rawBytes.Length);
                        Marshal.Copy(rawBytes, 0, native.Reserved05, rawBytes.Length);
                        native.Reserved04 = (uint)rawBytes.Length;
                        break;
                }
            }
        }

        /// <summary>
        /// Copies a returned slot back into the parameter. A slot with zero BaseAddress is ignored,
        /// and one with zero Reserved05 raises -1. The buffer is reset and filled according to the
        /// kind, then BaseAddress and Reserved05 are freed and zeroed. Reserved06 is left for
        /// ClearParamArray.
        /// </summary>
        public void UnmarshalParameter(QueryParameter parameter, ref NativeMethods.ModuleInfo native, bool charMode)
        {
            if (native.BaseAddress == IntPtr.Zero)
            {
                return;
            }

            if (native.Reserved05 == IntPtr.Zero)
            {
                throw new RfcException(-1, "Parameter update error. Null value returned from DLL call.");
            }
            parameter.Buffer.by();

            byte[] ab;
            int i;
            double[] ps;
            IntPtr ptrD;
            string s;
            string decimalValue;
            RfcTable structure;

            switch (parameter.Kind)
            {
                case 8:

                    i = Marshal.ReadInt32(native.Reserved05);
                    parameter.Buffer.bE(i);
                    break;
                case 9:

                    short j = Marshal.ReadInt16(native.Reserved05);
                    parameter.Buffer.bE((int)j);
                    break;
                case 10:
                    int n = (int)Marshal.ReadByte(native.Reserved05);
                    parameter.Buffer.bE(n);
                    break;
                case 7:

                    ps = new double[1];
                    Marshal.Copy(native.Reserved05, ps, 0, 1);
                    parameter.Buffer.bm(ps[0] + "");
                    break;
                // Text kinds are decoded over Reserved04 bytes. TrimEnd with an empty array
                // removes trailing white space before AbapStrings.bW.
                case 0:
                case 1:
                case 3:
                    ab = new byte[native.Reserved04];
                    Marshal.Copy(native.Reserved05, ab, 0, (int)native.Reserved04);

                    s = MarshalConverter.DecodeString(ab, 0, (int)native.Reserved04, charMode);
                    parameter.Buffer.bv(AbapStrings.bW(s.TrimEnd(new char[0])));
                    break;
                // Dh is given the returned bytes and parameter.Flags and fills a 128-byte array,
                // which is decoded over its full length and then passed through Buffer.bs.
                case 2:
                    ab = new byte[native.Reserved04];
                    Marshal.Copy(native.Reserved05, ab, 0, (int)native.Reserved04);
                    byte[] abyte2 = new byte[128];
                    Dh(ab, ab.Length, parameter.Flags, abyte2, 128);
                    decimalValue = MarshalConverter.DecodeString(abyte2, 0, 128, charMode);
                    parameter.Buffer.bm(decimalValue);
                    parameter.Buffer.bs();
                    break;
                // A zero length gives 0. Otherwise leading zeros are removed while more than one
                // character remains, so 00042 becomes 42 and 000 becomes 0.
                case 6:
                    if (native.Reserved04 == 0)
                    {
                        parameter.Buffer.bm("0");
                    }
                    else
                    {
                        ab = new byte[native.Reserved04];
                        Marshal.Copy(native.Reserved05, ab, 0, (int)native.Reserved04);
                        string str2 = MarshalConverter.DecodeString(ab, 0, (int)native.Reserved04, charMode);
                        while (str2.StartsWith("0") && str2.Length > 1)
                        {
                            str2 = str2.Substring(1);
                        }
                        parameter.Buffer.bm(str2);
                    }
                    break;
                // Without a linked table the raw bytes are kept. Otherwise the table at Precision
                // gets JL(0) and then the bytes through Wt.
                case 17:
                    if (parameter.Precision == -1)
                    {
                        // no sub structure
                        ab = new byte[native.Reserved04];
                        Marshal.Copy(native.Reserved05, ab, 0, (int)native.Reserved04);
                        parameter.Buffer.bv(ab);
                        break;
                    }
                    structure = GetTable(parameter.Precision);
                    ab = new byte[native.Reserved04];
                    Marshal.Copy(native.Reserved05, ab, 0, (int)native.Reserved04);
                    structure.JL(0);
                    structure.Wt(ab, this);
                    break;
                // For these kinds and for kind 5, Reserved05 holds a cell with the data address,
                // so the data is reached through ReadIntPtr.
                case 28:
                case 29:

                    ab = new byte[native.Reserved04];
                    ptrD = Marshal.ReadIntPtr(native.Reserved05);
                    Marshal.Copy(ptrD, ab, 0, (int)native.Reserved04);
                    decimalValue = MarshalConverter.DecodeTrimmedString(ab, 0, (int)native.Reserved04, charMode);
                    parameter.Buffer.bv(AbapStrings.bW(decimalValue.TrimEnd(new char[0])));
                    break;
                // The table data is decoded up to its first NUL and handed to the linked table
                // through Jk.
                case 5:
                    ab = new byte[native.Reserved04];
                    ptrD = Marshal.ReadIntPtr(native.Reserved05);
                    Marshal.Copy(ptrD, ab, 0, (int)native.Reserved04);
                    TextBuilder text = new TextBuilder();
                    text.yh(MarshalConverter.DecodeNullTerminated(ab));
                    structure = GetTable(parameter.GetPrecision());
                    structure.Jk(text);
                    break;
                default:
                    ab = new byte[native.Reserved04];
                    Marshal.Copy(native.Reserved05, ab, 0, (int)native.Reserved04);
                    parameter.Buffer.bv(ab);
                    break;

            }

            Marshal.FreeCoTaskMem(native.BaseAddress);
            Marshal.FreeCoTaskMem(native.Reserved05);
            native.BaseAddress = IntPtr.Zero;
            native.Reserved05 = IntPtr.Zero;
        }

        /// <summary>
        /// Writes one parameter value to a function handle on the ddj branch. With clearOnly, only
        /// the buffer is reset; BindFunctionParams uses this for exports. Otherwise the call chosen
        /// by kind receives the value, and a nonzero return or errorInfo.Header raises 802 naming
        /// the parameter. Kinds 5 and 17 write their linked table instead, and kind 14 writes
        /// nothing.
        /// </summary>
        public void FillParameter(QueryParameter parameter, string functionName, string direction, IntPtr functionHandle, bool clearOnly)
        {
            NativeMethods.ServiceInfo errorInfo;
            ConnectionHeader returnCode;
            double number;
            RfcTable table;
            if (clearOnly == true)
            {
                parameter.Buffer.by();
            }
            else
            {
                errorInfo = new NativeMethods.ServiceInfo();
                returnCode = 0;
                switch (parameter.Kind)
                {
                    case 9:
                        returnCode = Q(functionName, direction, functionHandle, parameter.Name, (short)parameter.Buffer.bo(), ref errorInfo);
                        if (returnCode != 0 || errorInfo.Header != 0)
                        {
                            throw BuildErrorFromResult(802, "Fill type ptInt2 parameter value error, parameter name: "
                                + parameter.Name + ".", ref errorInfo);
                        }
                        break;
                    case 10:
                        returnCode = c(functionName, direction, functionHandle, parameter.Name, (byte)parameter.Buffer.bo(), ref errorInfo);
                        if (returnCode != 0 || errorInfo.Header != 0)
                        {
                            throw BuildErrorFromResult(802, "Fill type ptInt1 parameter value error, parameter name: "
                                    + parameter.Name + ".", ref errorInfo);
                        }
                        break;
                    case 8:
                        returnCode = X(functionName, direction, functionHandle, parameter.Name, parameter.Buffer.bo(), ref errorInfo);
                        if (returnCode != 0 || errorInfo.Header != 0)
                        {
                            throw BuildErrorFromResult(802, "Fill type ptInt parameter value error, parameter name: "
                                    + parameter.Name + ".", ref errorInfo);
                        }
                        break;
                    // Kinds 2 and 7 are both sent as a double parsed from the buffer text, or 0.0
                    // when parsing fails.
                    case 2:
                    case 7:
                        number = 0.0;
                        try
                        {
                            number = double.Parse(parameter.Buffer.bu());
                        }
                        catch (Exception)
                        {
                            number = 0.0;
                        }
                        returnCode = t(functionName, direction, functionHandle, parameter.Name, number, ref errorInfo);
                        if (returnCode != 0 || errorInfo.Header != 0)
                        {
                            throw BuildErrorFromResult(802, "Fill parameter value error, parameter name: "
                                    + parameter.Name + ".", ref errorInfo);
                        }
                        break;
                    case 23:
                        returnCode = k(functionName, direction, functionHandle, parameter.Name, parameter.Buffer.bb(), ref errorInfo);
                        if (returnCode != 0 || errorInfo.Header != 0)
                        {
                            throw BuildErrorFromResult(802, "Fill type ptDecF16 parameter value error, parameter name: "
                                    + parameter.Name + ".", ref errorInfo);
                        }
                        break;
                    case 24:
                        returnCode = I(functionName, direction, functionHandle, parameter.Name, parameter.Buffer.bb(), ref errorInfo);
                        if (returnCode != 0 || errorInfo.Header != 0)
                        {
                            throw BuildErrorFromResult(802, "Fill type ptDecF34 parameter value error, parameter name: "
                                    + parameter.Name + ".", ref errorInfo);
                        }
                        break;
                    case 5:
                        if (parameter.Precision != -1)
                        {
                            table = GetTable(parameter.Precision);
                            table.h(functionName, direction, this, functionHandle, false, null, true);
                        }
                        break;
                    case 17:
                        if (parameter.Precision != -1)
                        {
                            table = GetTable(parameter.Precision);
                            table.h(functionName, direction, this, functionHandle, false, null, false);
                        }
                        break;
                    case 14:

                        break;
                    // Character kinds are sent as the buffer text together with its character
                    // count.
                    case 0:
                    case 1:
                    case 3:
                    case 6:
                    case 29:
                    case 30:
                        char[] charData = parameter.Buffer.bu().ToCharArray();
                        returnCode = W(functionName, direction, functionHandle, parameter.Name, charData, (uint)charData.Length, ref errorInfo);
                        if (returnCode != 0 || errorInfo.Header != 0)
                        {
                            throw BuildErrorFromResult(802, "Fill parameter value error, parameter name: "
                                + parameter.Name + ".", ref errorInfo);
                        }
                        break;
                    default:
                        returnCode = A(functionName, direction, functionHandle, parameter.Name, parameter.Buffer.bb(), (uint)parameter.Buffer.bN(), ref errorInfo);
                        if (returnCode != 0 || errorInfo.Header != 0)
                        {
                            throw BuildErrorFromResult(802, "Fill parameter value error, parameter name: "
                                + parameter.Name + ".", ref errorInfo);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Reads one parameter value from a function handle after the call. The buffer is reset
        /// first. Each kind uses its own getter, and a nonzero return or errorInfo.Header raises
        /// 802 naming the parameter. Kinds 5 and 17 read into their linked table, and kind 14 reads
        /// nothing.
        /// </summary>
        public void ExtractParameter(QueryParameter parameter, string functionName, string direction, IntPtr functionHandle, bool isExport)
        {
            int i;
            RfcTable table;
            NativeMethods.ServiceInfo errorInfo = new NativeMethods.ServiceInfo();
            ConnectionHeader l_NN = 0;
            parameter.Buffer.by();
            switch (parameter.Kind)
            {
                case 8:
                    i = 0;
                    l_NN = y(functionName, direction, functionHandle, parameter.Name, ref i, ref errorInfo);
                    if (l_NN != 0 || errorInfo.Header != 0)
                    {
                        throw BuildErrorFromResult(802, "Get type ptInt parameter value error, parameter name: "
                            + parameter.Name + ".", ref errorInfo);
                    }
                    parameter.Buffer.bE(i);
                    break;
                case 9:
                    short i2 = 0;
                    l_NN = s(functionName, direction, functionHandle, parameter.Name, ref i2, ref errorInfo);
                    if (l_NN != 0 || errorInfo.Header != 0)
                    {
                        throw BuildErrorFromResult(802, "Get type ptInt2 parameter value error, parameter name: "
                            + parameter.Name + ".", ref errorInfo);
                    }
                    parameter.Buffer.bE((int)i2);
                    break;
                case 10:
                    byte i3 = 0;
                    l_NN = N(functionName, direction, functionHandle, parameter.Name, ref i3, ref errorInfo);
                    if (l_NN != 0 || errorInfo.Header != 0)
                    {
                        throw BuildErrorFromResult(802, "Get type ptInt1 parameter value error, parameter name: "
                            + parameter.Name + ".", ref errorInfo);
                    }
                    parameter.Buffer.bE((int)i3);
                    break;
                case 2:
                case 7:
                    double number = 0.0;
                    l_NN = o(functionName, direction, functionHandle, parameter.Name, ref number, ref errorInfo);
                    if (l_NN != 0 || errorInfo.Header != 0)
                    {
                        throw BuildErrorFromResult(802, "Get parameter value error, parameter name: "
                            + parameter.Name + ".", ref errorInfo);
                    }
                    parameter.Buffer.bm(number + "");
                    break;
                case 23:
                    byte[] bytes8 = new byte[8];
                    l_NN = L(functionName, direction, functionHandle, parameter.Name, bytes8, ref errorInfo);
                    if (l_NN != 0 || errorInfo.Header != 0)
                    {
                        throw BuildErrorFromResult(802, "Get parameter value error, parameter name: "
                            + parameter.Name + ".", ref errorInfo);
                    }
                    parameter.Buffer.bv(bytes8);
                    break;
                case 24:
                    byte[] bytes16 = new byte[16];
                    l_NN = p(functionName, direction, functionHandle, parameter.Name, bytes16, ref errorInfo);
                    if (l_NN != 0 || errorInfo.Header != 0)
                    {
                        throw BuildErrorFromResult(802, "Get parameter value error, parameter name: "
                            + parameter.Name + ".", ref errorInfo);
                    }
                    parameter.Buffer.bv(bytes16);
                    break;
                case 5:
                    if (parameter.Precision != -1)
                    {
                        table = GetTable(parameter.Precision);
                        table.F(functionName, direction, this, functionHandle, false, true);
                    }
                    break;
                case 17:
                    if (parameter.Precision != -1)
                    {
                        table = GetTable(parameter.Precision);
                        table.F(functionName, direction, this, functionHandle, false, false);
                    }
                    break;
                case 14:

                    break;
                case 0:
                case 1:
                case 3:
                case 6:
                case 29:
                case 30:
                    // Receive space is ColumnIndex * 2 + 1 characters, 21 for ColumnIndex 10. h
                    // reports in textLength how much was written, and that count is passed with
                    // the text to Buffer.rs.
                    String sc = new String(new char[(parameter.ColumnIndex * 2 + 1)]);
                    uint textLength = 0;
                    l_NN = h(functionName, direction, functionHandle, parameter.Name, sc, (uint)sc.Length, ref textLength, ref errorInfo);
                    if (l_NN != 0 || errorInfo.Header != 0)
                    {
                        throw BuildErrorFromResult(802, "Get parameter value error, parameter name: "
                            + parameter.Name + ".", ref errorInfo);
                    }
                    parameter.Buffer.rs(sc, (int)textLength);
                    if (parameter.Kind == 6)
                    {
                        while (parameter.Buffer.yu(0) == '0' && parameter.Buffer.bN() > 1)
                        {
                            parameter.Buffer.yh(1);
                        }
                    }
                    break;
                default:
                    // Other kinds read up to ColumnIndex raw bytes; rawLength gives the count
                    // kept.
                    byte[] raw = new byte[parameter.ColumnIndex];
                    uint rawLength = 0;
                    l_NN = D(functionName, direction, functionHandle, parameter.Name, raw, (uint)parameter.ColumnIndex, ref rawLength, ref errorInfo);
                    if (l_NN != 0 || errorInfo.Header != 0)
                    {
                        throw BuildErrorFromResult(802, "Get parameter value error, parameter name: "
                            + parameter.Name + ".", ref errorInfo);
                    }
                    parameter.Buffer.ro(raw, (int)rawLength);
                    break;
            }
        }

        /// <summary>
        /// Reads the field layout of typeName from RFC_GET_UNICODE_STRUCTURE into table. It sends
        /// TABNAME and SKIP_UCS_4_INFO X, receives two 4-byte integers, B1_TABLENGTH and
        /// B2_TABLENGTH, and gets one FIELDS row per field. A failed call raises 802, which
        /// AddTableDescriptor answers by trying RetrieveTableStructureEx. A failure to create
        /// FIELDS raises 809, which is not retried. The finally block clears both slot arrays and
        /// the native tables.
        /// </summary>
        private void RetrieveTableStructure(string typeName, RfcTable table)
        {
            try
            {
                NativeImports[0].BaseAddress = MarshalConverter.AllocStringPointer("TABNAME", ddi);
                NativeImports[0].ModuleSize = (uint)"TABNAME".Length;
                NativeImports[0].EntryOffset = 0;
                NativeImports[0].Reserved05 = MarshalConverter.AllocStringPointer(typeName, ddi);
                NativeImports[0].Reserved04 = (uint)MarshalConverter.GetStringLength(typeName, ddi);

                NativeImports[1].BaseAddress = MarshalConverter.AllocStringPointer("SKIP_UCS_4_INFO", ddi);
                NativeImports[1].ModuleSize = (uint)"SKIP_UCS_4_INFO".Length;
                NativeImports[1].EntryOffset = 0;
                NativeImports[1].Reserved05 = MarshalConverter.AllocStringPointer("X", ddi);
                NativeImports[1].Reserved04 = (uint)MarshalConverter.GetStringLength("X", ddi);

                NativeImports[2].BaseAddress = IntPtr.Zero;


                NativeExports[0].BaseAddress = MarshalConverter.AllocStringPointer("B1_TABLENGTH", ddi);
                NativeExports[0].ModuleSize = (uint)"B1_TABLENGTH".Length;
                NativeExports[0].EntryOffset = 8;
                NativeExports[0].Reserved05 = Marshal.AllocCoTaskMem(4);
                NativeExports[0].Reserved04 = 4;

                NativeExports[1].BaseAddress = MarshalConverter.AllocStringPointer("B2_TABLENGTH", ddi);
                NativeExports[1].ModuleSize = (uint)"B2_TABLENGTH".Length;
                NativeExports[1].EntryOffset = 8;
                NativeExports[1].Reserved05 = Marshal.AllocCoTaskMem(4);
                NativeExports[1].Reserved04 = 4;

                NativeExports[2].BaseAddress = IntPtr.Zero;

                IntPtr tableHandle = DG("FIELDS", (uint)base.rb(96), 0);
                if (tableHandle == IntPtr.Zero)
                {
                    throw BuildRfcException(809, "Unable to create internal table");
                }
                NativeTables[0].Handle = MarshalConverter.AllocStringPointer("FIELDS", ddi);
                NativeTables[0].Reserved01 = (uint)"FIELDS".Length;
                NativeTables[0].Reserved02 = 0;
                NativeTables[0].Reserved03 = (uint)base.rb(96);
                NativeTables[0].ModuleHandle = tableHandle;
                NativeTables[0].Info = default(NativeMethods.RfcFieldInfo);
                NativeTables[0].Status = 0;
                NativeTables[1].Handle = IntPtr.Zero;


                string f = null;
                TraceCall("RetrieveTableStructure", "RFC_GET_UNICODE_STRUCTURE", 0);

                long begin = 0;
                if (base.JA())
                    begin = ConnectionData.JD();
                RfcResult res = this.b(ConnectionHandle,
                        "RFC_GET_UNICODE_STRUCTURE", ref NativeImports, ref NativeExports,
                        ref NativeTables, ref f);

                if (base.JA())
                {
                    begin = ConnectionData.JD() - begin;
                    base.I("Classic RFC Invoke Function ", "RFC_GET_UNICODE_STRUCTURE", begin);
                }

                TraceCall("RetrieveTableStructure", "RFC_GET_UNICODE_STRUCTURE", 1);



                if (res != 0)
                {
                    TextBuilder message = new TextBuilder();
                    message.yh("Error retrieving table structure: ");
                    message.bG(f);
                    throw BuildRfcException(802, message.bu());
                }

                // B2_TABLENGTH is used as the row length when ddi is set, B1_TABLENGTH otherwise.
                int LENGTH = Marshal.ReadInt32(NativeExports[0].Reserved05);
                if (ddi)
                {
                    LENGTH = Marshal.ReadInt32(NativeExports[1].Reserved05);
                }
                table.JW(LENGTH);

                uint rowIndex;

                rowIndex = 1;
                // Rows are read from 1 until rb gives zero. Field name, offset, length, decimals
                // and type are read at fixed offsets that differ with ddi, and integers are read
                // using IntType.
                for (; ; ++rowIndex)
                {
                    IntPtr rowPtr;
                    rowPtr = rb(NativeTables[0].ModuleHandle, rowIndex);
                    if (rowPtr == IntPtr.Zero)
                    {
                        break;
                    }
                    TextBuilder fieldName = new TextBuilder();
                    fieldName.yh(MarshalConverter
                            .ReadPointerString(rowPtr, base.rb(30), base.rb(30), ddi));
                    fieldName.bs();
                    int offset;
                    int length;
                    int dec;
                    char type;
                    if (!ddi)
                    {
                        offset = MarshalConverter.ReadIntFromPointer(rowPtr, 72, IntType, false);
                        length = MarshalConverter.ReadIntFromPointer(rowPtr, 76, IntType, false);
                        dec = MarshalConverter.ReadIntFromPointer(rowPtr, 68, IntType, false);
                        type = MarshalConverter.ReadCharFromPointer(rowPtr, 64, false);
                    }
                    else
                    {
                        offset = MarshalConverter.ReadIntFromPointer(rowPtr, 140, IntType, false);
                        length = MarshalConverter.ReadIntFromPointer(rowPtr, 144, IntType, false);
                        dec = MarshalConverter.ReadIntFromPointer(rowPtr, 128, IntType, false);
                        type = MarshalConverter.ReadCharFromPointer(rowPtr, 124, false);
                    }
                    table.r(fieldName.bu(), offset, length, dec, type, FieldType.dcm);

                }

            }
            finally
            {
                ClearParamArray(ref NativeExports);
                ClearParamArray(ref NativeImports);
                DeleteInternalTables();

            }

        }

        /// <summary>
        /// Fallback structure lookup through DDIF_FIELDINFO_GET. It sends TABNAME, ALL_TYPES X and
        /// a one-byte UCLEN chosen by ddi. It receives three fixed-size buffers, a pointer cell for
        /// LINES_DESCR and two tables, DFIES_TAB and FIXED_VALUES. The row length is read from
        /// X030L_WA, and ParseFieldInfo parses the field rows; when DFIES_TAB is empty, the
        /// DFIES_WA buffer is parsed as a single field. The finally block frees every slot and
        /// native table, so parsing happens inside the try.
        /// </summary>
        private void RetrieveTableStructureEx(string typeName, RfcTable table)
        {
            try
            {
                NativeImports[0].BaseAddress = MarshalConverter.AllocStringPointer("TABNAME", ddi);
                NativeImports[0].ModuleSize = (uint)"TABNAME".Length;
                NativeImports[0].EntryOffset = 0;
                NativeImports[0].Reserved05 = MarshalConverter.AllocStringPointer(typeName, ddi);
                NativeImports[0].Reserved04 = (uint)MarshalConverter.GetStringLength(typeName, ddi);

                NativeImports[1].BaseAddress = MarshalConverter.AllocStringPointer("ALL_TYPES", ddi);
                NativeImports[1].ModuleSize = (uint)"ALL_TYPES".Length;
                NativeImports[1].EntryOffset = 0;
                NativeImports[1].Reserved05 = MarshalConverter.AllocStringPointer("X", ddi);
                NativeImports[1].Reserved04 = (uint)MarshalConverter.GetStringLength("X", ddi);

                if (ddi)
                {
                    NativeImports[2].BaseAddress = MarshalConverter.AllocStringPointer("UCLEN", ddi);
                    NativeImports[2].ModuleSize = (uint)"UCLEN".Length;
                    NativeImports[2].EntryOffset = 4;
                    NativeImports[2].Reserved05 = MarshalConverter.AllocStringPointer("\x0002", false);
                    NativeImports[2].Reserved04 = 1;
                }
                else
                {
                    NativeImports[2].BaseAddress = MarshalConverter.AllocStringPointer("UCLEN", ddi);
                    NativeImports[2].ModuleSize = (uint)"UCLEN".Length;
                    NativeImports[2].EntryOffset = 4;
                    NativeImports[2].Reserved05 = MarshalConverter.AllocStringPointer("\x0001", false);
                    NativeImports[2].Reserved04 = 1;
                }

                NativeImports[3].BaseAddress = IntPtr.Zero;

                NativeExports[0].BaseAddress = MarshalConverter.AllocStringPointer("X030L_WA", ddi);
                NativeExports[0].ModuleSize = (uint)"X030L_WA".Length;
                NativeExports[0].EntryOffset = 0;
                NativeExports[0].Reserved05 = Marshal.AllocCoTaskMem(base.rb(147));
                NativeExports[0].Reserved04 = (uint)base.rb(147);

                NativeExports[1].BaseAddress = MarshalConverter.AllocStringPointer("DDOBJTYPE", ddi);
                NativeExports[1].ModuleSize = (uint)"DDOBJTYPE".Length;
                NativeExports[1].EntryOffset = 0;
                NativeExports[1].Reserved05 = Marshal.AllocCoTaskMem(base.rb(31));
                NativeExports[1].Reserved04 = (uint)base.rb(31);

                NativeExports[2].BaseAddress = MarshalConverter.AllocStringPointer("DFIES_WA", ddi);
                NativeExports[2].ModuleSize = (uint)"DFIES_WA".Length;
                NativeExports[2].EntryOffset = 0;
                NativeExports[2].Reserved05 = Marshal.AllocCoTaskMem(base.rb(671));
                NativeExports[2].Reserved04 = (uint)base.rb(671);

                NativeExports[3].BaseAddress = MarshalConverter.AllocStringPointer("LINES_DESCR", ddi);
                NativeExports[3].ModuleSize = (uint)"LINES_DESCR".Length;
                // EntryOffset 28 with a pointer-sized cell holding zero is the same receive layout
                // MarshalParameter prepares for kind 5.
                NativeExports[3].EntryOffset = 28;
                IntPtr ptr = IntPtr.Zero;
                NativeExports[3].Reserved05 = Marshal.AllocCoTaskMem(IntPtr.Size);
                Marshal.WriteIntPtr(NativeExports[3].Reserved05, ptr);
                NativeExports[3].Reserved04 = 0;

                NativeExports[4].BaseAddress = IntPtr.Zero;

                IntPtr tableHandle = DG("DFIES_TAB", (uint)base.rb(671), 0);
                if (tableHandle == IntPtr.Zero)
                {
                    throw BuildRfcException(809, "Unable to create internal table");
                }
                NativeTables[0].Handle = MarshalConverter.AllocStringPointer("DFIES_TAB", ddi);
                NativeTables[0].Reserved01 = (uint)"DFIES_TAB".Length;
                NativeTables[0].Reserved02 = 0;
                NativeTables[0].Reserved03 = (uint)base.rb(671);
                NativeTables[0].ModuleHandle = tableHandle;
                NativeTables[0].Info = default(NativeMethods.RfcFieldInfo);
                NativeTables[0].Status = 0;

                tableHandle = DG("FIXED_VALUES", (uint)base.rb(83), 0);
                if (tableHandle == IntPtr.Zero)
                {
                    throw BuildRfcException(809, "Unable to create internal table");
                }
                NativeTables[1].Handle = MarshalConverter.AllocStringPointer("FIXED_VALUES", ddi);
                NativeTables[1].Reserved01 = (uint)"FIXED_VALUES".Length;
                NativeTables[1].Reserved02 = 0;
                NativeTables[1].Reserved03 = (uint)base.rb(83);
                NativeTables[1].ModuleHandle = tableHandle;
                NativeTables[1].Info = default(NativeMethods.RfcFieldInfo);
                NativeTables[1].Status = 0;
                NativeTables[2].Handle = IntPtr.Zero;


                string f = null;
                TraceCall("RetrieveTableStructureEx", "DDIF_FIELDINFO_GET", 0);

                long begin = 0;
                if (base.JA())
                    begin = ConnectionData.JD();
                RfcResult res = this.b(ConnectionHandle,
                        "DDIF_FIELDINFO_GET", ref NativeImports, ref NativeExports,
                        ref NativeTables, ref f);

                if (base.JA())
                {
                    begin = ConnectionData.JD() - begin;
                    base.I("Classic RFC Invoke Function ", "DDIF_FIELDINFO_GET", begin);
                }

                TraceCall("RetrieveTableStructureEx", "DDIF_FIELDINFO_GET", 1);

                if (res != 0)
                {
                    TextBuilder message = new TextBuilder();
                    message.yh("Error retrieving table structure: ");
                    message.bG(f);
                    throw BuildRfcException(802, message.bu());
                }

                // SAPTABLES
                System.Collections.Generic.List<IntPtr> fields = new System.Collections.Generic.List<System.IntPtr>();
                System.Collections.Generic.List<IntPtr> fixedValues = new System.Collections.Generic.List<IntPtr>();

                int skip = 0;
                int skipFixed = 0;
                // The row length is read at offset 164 with ddi set and 91 otherwise, and integer
                // type 1 is passed regardless of IntType.
                int LENGTH = MarshalConverter.ReadIntFromPointer(NativeExports[0].Reserved05, (ddi) ? 164 : 91, 1, false);

                table.JW(LENGTH);
                uint rowIndex;
                rowIndex = 1;
                for (; ; ++rowIndex)
                {
                    IntPtr rowPtr;
                    rowPtr = rb(NativeTables[0].ModuleHandle, rowIndex);
                    if (rowPtr == IntPtr.Zero)
                    {
                        break;
                    }
                    fields.Add(rowPtr);

                }
                // Both calls start at field 0, with no parent name, level 0 and depth 1.
                if (fields.Count > 0)
                {
                    ParseFieldInfo(fields, skip, fixedValues, skipFixed, table,
                            null, 0, 1);
                }
                else
                {
                    fields.Add(NativeExports[2].Reserved05);
                    ParseFieldInfo(fields, skip, fixedValues, skipFixed, table,
                            null, 0, 1);

                }

            }
            finally
            {
                ClearParamArray(ref NativeExports);
                ClearParamArray(ref NativeImports);
                DeleteInternalTables();
            }

        }

        /// <summary>
        /// Adds one field to table for each pointer from index i on. Offsets into each row are
        /// fixed and doubled when ddi is set, for example 378 instead of 189 for the type
        /// character. A type character that GetIntTypeFromChar does not know is resolved from a
        /// type name: STRU gives u and kind 17, TTYP gives h and kind 5. A kind 17 header row
        /// marked S is not added itself; it sets the prefix and structEnd for the fields that
        /// follow it.
        /// </summary>
        private void ParseFieldInfo(System.Collections.Generic.List<IntPtr> fields, int i, System.Collections.Generic.List<IntPtr> fixedValues, int skipFixed, RfcTable table, string parentName,
            int level, int depth)
        {
            // Nothing is done for an empty list or a start index past its end.
            if ((fields.Count <= 0) || (i >= fields.Count))
            {
                return;
            }

            TextBuilder prefix;
            int structEnd;
            IntPtr fieldPtr;
            TextBuilder fieldName;
            char type;
            int typeCode;
            TextBuilder number;
            int offset, length, intLength, decimals;

            prefix = new TextBuilder();
            structEnd = 0;

            do
            {
                fieldPtr = fields[i];

                fieldName = new TextBuilder();
                fieldName.yh(MarshalConverter.ReadPointerString(fieldPtr, (ddi) ? 60 : 30, base.rb(30), ddi));
                fieldName.bs();

                char fieldType;

                fieldType = MarshalConverter.ReadCharFromPointer(fieldPtr, (ddi) ? 1072 : 536, false);
                type = MarshalConverter.ReadCharFromPointer(fieldPtr, (ddi) ? 378 : 189, false); // datatype
                typeCode = GetIntTypeFromChar(type);
                if (typeCode == -1)
                {
                    TextBuilder dataType = new TextBuilder();
                    dataType.yh(MarshalConverter.ReadPointerString(fieldPtr, (ddi) ? 370 : 185, base.rb(4), ddi));
                    dataType.bs();
                    if (dataType.yr("STRU"))
                    {
                        type = 'u';
                        typeCode = 17;
                    }
                    else if (dataType.yr("TTYP"))
                    {
                        type = 'h';
                        typeCode = 5;
                    }
                }

                number = new TextBuilder();
                number.yh(MarshalConverter.ReadPointerString(fieldPtr, (ddi) ? 130 : 65, base.rb(6), ddi));
                number.bs();
                // Offset, length, internal length and decimals are stored as text and go through
                // AbapStrings.um; number is reused for all four.
                offset = (int)AbapStrings.um(number.bu());

                number.yh(MarshalConverter.ReadPointerString(fieldPtr, (ddi) ? 322 : 161, base.rb(6), ddi));
                number.bs();
                length = (int)AbapStrings.um(number.bu());

                number.yh(MarshalConverter.ReadPointerString(fieldPtr, (ddi) ? 334 : 167, base.rb(6), ddi));
                number.bs();
                intLength = (int)AbapStrings.um(number.bu());


                number.yh(MarshalConverter.ReadPointerString(fieldPtr, (ddi) ? 358 : 179, base.rb(6), ddi));
                number.bs();
                decimals = (int)AbapStrings.um(number.bu());

                // For a kind 17 header marked S, prefix.yb gets its name and structEnd becomes
                // offset + intLength. continue inside a do-while still runs the ++i condition, so
                // the next field is read.
                if (typeCode == 17)
                {
                    // struct/union
                    if (fieldType == 'S')
                    {
                        prefix.yb(fieldName);
                        structEnd = offset + intLength;
                        continue;
                    }
                }
                else if (typeCode != 5)
                {
                    // char /byte /num
                    if (ddi)
                    {
                        // With ddi set, plain fields use their internal length as their length.
                        length = intLength;
                    }
                }

                // prefix.by() runs once a field starts at or past structEnd. For example, a header
                // at offset 10 with internal length 20 gives structEnd 30: fields at offsets 10 to
                // 29 are added before prefix.by() runs, and the field at offset 30 triggers it
                // first.
                if (offset >= structEnd)
                {
                    prefix.by();
                }
                table.r(fieldName.bu(), offset, length, decimals, type, prefix.bu());
            } while (++i < fields.Count);
        }
    }
}
