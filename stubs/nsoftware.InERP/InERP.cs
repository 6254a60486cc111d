// Stand-in for /n software's SAP components (nsoftware.InERP: ESapClient, ESapQuery,
// ESapABAPCode). SAP is an outside server and is not rebuilt: this is a plain stand-in. The
// components keep their settings and connection properties and the request the caller builds
// (function, import values, table rows, query selections); connecting fails with InERPException,
// reported first through the events' FireError, as when no SAP system answers. So no function is
// called, no query runs and every result is empty.
using System;
using System.Collections.Generic;
using System.Text;

namespace nsoftware.InERP
{
    public class InERPException : Exception
    {
        public InERPException(int code, string message) : base(message) { Code = code; }
        public int Code { get; }
    }

    public interface IESapEvents
    {
        void FireError(int errorCode, string description);
        void FireStatus(string message);
        void FireTableRow(string tableName, byte[] rowData);
        void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept);
        void FireSSLStatus(string message);
    }

    public interface IESapClientEvents : IESapEvents { }
    public interface IESapQueryEvents : IESapEvents { }
    public interface IESapABAPCodeEvents : IESapEvents { }

    /// <summary>Settings and connection properties shared by the SAP components.</summary>
    public abstract class ESapComponent
    {
        private readonly Dictionary<string, string> mSettings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly IESapEvents mEvents;

        protected ESapComponent(IESapEvents events) { mEvents = events; }

        public string Host { get; private set; }
        public string RfcUrl { get; private set; }
        public string Client { get; private set; }
        public string User { get; private set; }
        public string Password { get; private set; }
        public string Destination { get; private set; }
        public string Language { get; private set; }
        public string GatewayHost { get; private set; }
        public string GatewayService { get; private set; }
        public string BundlePath { get; private set; }
        public int SystemNumber { get; private set; }
        public int ConnectionType { get; private set; }

        /// <summary>"Name=Value" sets a setting and returns ""; "Name" returns its value; no argument, "".</summary>
        public string config(string configurationString = null)
        {
            if (string.IsNullOrEmpty(configurationString)) return "";
            int eq = configurationString.IndexOf('=');
            if (eq < 0) return mSettings.TryGetValue(configurationString.Trim(), out var value) ? value : "";
            mSettings[configurationString.Substring(0, eq).Trim()] = configurationString.Substring(eq + 1).Trim().Trim('"');
            return "";
        }

        public string set(string configurationString) => config(configurationString);

        public void setHost(string value) => Host = value;
        public void setRfcUrl(string value) => RfcUrl = value;
        public void setClient(string value) => Client = value;
        public void setUser(string value) => User = value;
        public void setPassword(string value) => Password = value;
        public void setDestination(string value) => Destination = value;
        public void setLanguage(string value) => Language = value;
        public void setGatewayHost(string value) => GatewayHost = value;
        public void setGatewayService(string value) => GatewayService = value;
        public void setBundlePath(string value) => BundlePath = value;
        public void setSystemNumber(int value) => SystemNumber = value;

        public bool isConnected() => false;

        public void connect() => Unanswered();

        public void connect(int connectionType)
        {
            ConnectionType = connectionType;
            Unanswered();
        }

        public void close() { }
        public void releaseResources() { }

        /// <summary>Every request to the SAP system: none answers.</summary>
        protected void Unanswered()
        {
            string target = !string.IsNullOrEmpty(RfcUrl) ? RfcUrl : !string.IsNullOrEmpty(Host) ? Host
                : !string.IsNullOrEmpty(Destination) ? Destination : config("MessageServer");
            var error = new InERPException(601, "No SAP system answered at '" + target + "'.");
            mEvents?.FireError(error.Code, error.Message);
            throw error;
        }
    }

    /// <summary>Remote function calls: the function, its import values and tables.</summary>
    public class ESapClient : ESapComponent
    {
        private readonly Dictionary<string, string> mImports = new Dictionary<string, string>();
        private readonly List<string[]> mRows = new List<string[]>();
        private int mRowIndex;
        private string[] mRow = new string[0];

        public ESapClient(IESapClientEvents events = null) : base(events) { }

        public string Function { get; private set; }

        public void setFunction(string name) => Function = name;
        public void selectFunction(string name) => Function = name;
        public void setImportValue(string name, string value) => mImports[name] = value;

        public void create() => Unanswered();
        public void call() => Unanswered();
        public void callFunction() => Unanswered();
        public void executeFunction() => Unanswered();

        // The request's table rows: a row of values is sized, filled and added.
        public void setTable(int index) { }
        public void setTableIndex(int index) { }
        public void setRowSize(int size) => mRow = new string[size];
        public void setValue(int index, string value) => mRow[index] = value;
        public void setValue(string name, string value) => mImports[name] = value;
        public void setTableValue(int index, string value) => mRow[index] = value;
        public void addRow(int rowNumber) { mRows.Add(mRow); mRow = new string[mRow.Length]; }
        public void setRowIndex(int index) => mRowIndex = index;

        // Results: no call has been answered, so there are none.
        public int getResponseCount() => 0;
        public int getParameterCount() => 0;
        public int getExportCount() => 0;
        public int getTableCount() => 0;
        public int getRowCount() => 0;
        public int getRowSize() => 0;
        public int getColumnCount() => 0;
        public string getCurrentTable() => "";
        public string getTableName() => "";
        public string getTableName(int index) => throw NoResult(index);
        public int getTableLength(int index) => throw NoResult(index);
        public string getParameterName(int index) => throw NoResult(index);
        public int getParameterType(int index) => throw NoResult(index);
        public int getParameterLength(int index) => throw NoResult(index);
        public string getExportName(int index) => throw NoResult(index);
        public byte[] getExportValue(int index) => throw NoResult(index);
        public string getColumnName(int index) => throw NoResult(index);
        public int getColumnType(int index) => throw NoResult(index);
        public int getColumnLength(int index) => throw NoResult(index);
        public byte[] getTableValue(int index) => throw NoResult(index);
        public byte[] getValue(int index) => throw NoResult(index);
        public string getValueKey(int index) => throw NoResult(index);
        public int getValueSize(int index) => throw NoResult(index);

        internal static InERPException NoResult(int index) => new InERPException(602, "No result at index " + index + ": no call has been answered.");
    }

    /// <summary>SAP queries (SQ01): the query, its selections and result rows.</summary>
    public class ESapQuery : ESapComponent
    {
        public ESapQuery(IESapQueryEvents events = null) : base(events) { }

        public string QueryName { get; private set; }
        public string UserGroup { get; private set; }
        public string NameSqop { get; private set; }
        public bool Variant { get; private set; }
        public int WorkSpace { get; private set; }
        public int Limit { get; private set; }
        private int mSelIndex, mRowIndex;

        public void setQueryName(string name) => QueryName = name;
        public void setUserGroup(string userGroup) => UserGroup = userGroup;
        public void setNameSqop(string name) => NameSqop = name;
        public void setVariant(bool variant) => Variant = variant;
        public void setWorkSpace(int workSpace) => WorkSpace = workSpace;
        public void setWorkspace(int workSpace) => WorkSpace = workSpace;
        public void setLimit(int limit) => Limit = limit;
        public void setSelIndex(int index) => mSelIndex = index;
        public void setRowIndex(int index) => mRowIndex = index;
        public void setRange(string high, string low, int option, int sign) => throw ESapClient.NoResult(mSelIndex);

        public void execute() => Unanswered();
        public void getQueryResults() => Unanswered();
        public void getSqopInfo() => Unanswered();

        public string getWorkSpace() => throw ESapClient.NoResult(mSelIndex);
        public int getParameterCount() => 0;
        public int getFieldCount() => 0;
        public int getRowCount() => 0;
        public int getColCount() => 0;
        public string getParameterName() => throw ESapClient.NoResult(mSelIndex);
        public string getInput() => throw ESapClient.NoResult(mSelIndex);
        public string getHigh() => throw ESapClient.NoResult(mSelIndex);
        public int getOption() => throw ESapClient.NoResult(mSelIndex);
        public int getLength() => throw ESapClient.NoResult(mSelIndex);
        public string getFieldName(int index) => throw ESapClient.NoResult(index);
        public string getFieldDescription(int index) => throw ESapClient.NoResult(index);
        public int getDecimals(int index) => throw ESapClient.NoResult(index);
        public int getLength(int index) => throw ESapClient.NoResult(index);
        public int getType(int index) => throw ESapClient.NoResult(index);
        public string getName(int index) => throw ESapClient.NoResult(index);
        public string getUserGroup(int index) => throw ESapClient.NoResult(index);
        public string getVariant(int index) => throw ESapClient.NoResult(index);
        public string getColName(int index) => throw ESapClient.NoResult(index);
        public byte[] getValue(int index) => throw ESapClient.NoResult(mRowIndex);
    }

    /// <summary>ABAP code run on the SAP system.</summary>
    public class ESapABAPCode : ESapComponent
    {
        private readonly StringBuilder mResult = new StringBuilder();

        public ESapABAPCode(IESapABAPCodeEvents events = null) : base(events) { }

        public string AbapCode { get; private set; }

        public void setAbapCode(string code) => AbapCode = code;
        public void eval() => Unanswered();
        public string getServerResult() => mResult.ToString();
        public void reset() { AbapCode = null; mResult.Clear(); }
    }
}
