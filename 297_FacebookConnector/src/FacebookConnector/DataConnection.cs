using System;
using System.Text;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

using FacebookConnector;

namespace FacebookConnector
{
  internal class DataConnection : BaseConnection, IConnection
  {

    internal CacheDatabase PrimaryCache;
    internal CacheDatabase SessionCache;
    internal CacheDatabase DesignCache;
    internal CacheDatabase TempCache;
    private TextWriter changeLog;
    internal QueryResultCache QueryCache;
    private string cacheFileName;
    internal PagingState pendingPage;
    private RequestFactory requestFactory;
    internal HttpRequestContext httpRequest;
    private bool isOpen;
    private int reservedCount;
    private bool logging;
    private bool usesDefaultCacheLocation;
    private IDataRow lastResultRow;
    private string connectionKey;
    private RequestState activeRequest;
    private KeyValueMap<string, string> connectionProperties;
    private ReadOnlyList<IDataRow> lastResults;
    internal CacheStore defaultCache;
    public string LastQueryKey;
    public RequestAuthorizer AuthFilter;
    public RequestFilter RequestFilter;
    public ResponseFilter ResponseFilter;
    public int RowLimit;
    public bool ResultTruncated;
    private string changeSetStamp;
    private string reservedText;
    private ReadOnlyList<string> ignoredTypes;
    private int maxPrecision;
    private string reservedName;
    private string userConnection;
    private KeyValueMap<string, TableSchema> tableSchemas;
    private KeyValueMap<string, FilterValue> procedureSchemas;
    private LookupHolder schemaProvider;
    internal FunctionRegistry FunctionRegistry;
    internal ValueMode EmptyValueMode;
    internal ValueMode NullValueMode;
    internal string InstanceKey;
    internal OAuthManager oauthManager;
    private string loggerKey;
    private bool cacheSchema;
    internal int QueryCacheLimit;
    internal int SchemaCacheSeconds;
    internal bool WasDisposed;

    public int GetTimeout()
    {

      // Assume the default timeout of 15 seconds.
      int ldb_Timeout = 15;

      try
      {
        // Attempt to read the timeout from the connection string.
        ldb_Timeout = BoolParser.CO(this.GetConnectionProperty("timeout"));
      }
      catch (Exception)
      {
      }

      // Return the timeout in seconds.
      return ldb_Timeout;

    }

    private string GetUserConnection()
    {

      // Read the user connection identifier once.
      if (this.userConnection == null)
      {
        this.userConnection = this.GetConnectionProperty(UserConnectionSetting);
      }

      return this.userConnection;

    }

    /// <summary>
    /// Determines whether a property takes part in the cache key.
    /// </summary>
    private bool IsCacheKeyProperty(string p_Property)
    {

      bool lb_Result = false;

      // Read the list of cache key properties.
      string ls_KeyProperties = OperationRegistry.ConnectionSettings.V("CacheKeyProperties");

      if (ConnectorHelpers.HM(ls_KeyProperties) == false)
      {
        // Only the listed properties are used.
        if (ls_KeyProperties.IndexOf(p_Property.ToLower()) != -1)
        {
          lb_Result = true;
        }
      }
      else
      {
        // All the properties but the excluded ones are used.
        if ("schemacacheduration;other".IndexOf(p_Property.ToLower()) == -1)
        {
          lb_Result = true;
        }
      }

      return lb_Result;

    }

    /// <summary>
    /// Keeps the scale of floating point columns below their precision.
    /// </summary>
    private string NormalizeScale(string p_Size, string p_Scale, string p_Type)
    {

      // Only sized values carry a scale.
      if (p_Scale == null || p_Scale.Equals("") || p_Size == null || p_Size.Equals(""))
      {
        return null;
      }

      // Only floating point types carry a scale.
      p_Type = p_Type.ToLower();
      if (!p_Type.Equals("decimal") && !p_Type.Equals("double") && !p_Type.Equals("float"))
      {
        return null;
      }

      try
      {

        int li_Scale = BoolParser.CO(p_Scale);
        int li_Size = BoolParser.CO(p_Size);

        // The scale must be smaller than the precision.
        if (li_Scale > li_Size)
        {
          return Convert.ToString(li_Size - 1);
        }

        return p_Scale;

      }
      catch (Exception)
      {
        throw ResourceText.p("InvalidConnectionProperty", "Invalid schema configuration: The scale and size (precision) must be numeric.", new object[0]);
      }

    }

    /// <summary>
    /// Applies the default column size and the maximum precision.
    /// </summary>
    private string NormalizeColumnSize(string p_Size, string p_Type)
    {

      string ls_Size = p_Size;

      try
      {

        int li_Size = 0;
        if (p_Size != null && p_Size.Length > 0)
        {
          li_Size = int.Parse(ls_Size);
        }

        // Strings without a size get the default column size.
        if (li_Size <= 0 && StringUtil.Es(p_Type, "string"))
        {
          ls_Size = Convert.ToString(this.GetDefaultColumnSize());
        }

      }
      catch (Exception)
      {
      }

      // Read the maximum precision once.
      if (this.maxPrecision == -1)
      {

        string ls_MaxPrecision = this.GetConnectionProperty("maxprecision");
        this.maxPrecision = 0;

        if (ls_MaxPrecision != null && ls_MaxPrecision.Equals("") == false)
        {
          try
          {
            this.maxPrecision = BoolParser.CO(ls_MaxPrecision);
          }
          catch (Exception)
          {
            throw ResourceText.p("InvalidConnectionProperty", "Incorrect value for the connection property Max Precision. It requires an integer. The following value was provided: {0}.", new object[] { ls_MaxPrecision });
          }
        }

      }

      // Apply the maximum precision to floating point types.
      if (this.maxPrecision > 0)
      {
        p_Type = p_Type.ToLower();
        if (p_Type.Equals("decimal") || p_Type.Equals("double") || p_Type.Equals("float"))
        {
          ls_Size = Convert.ToString(this.maxPrecision);
        }
      }

      return ls_Size;

    }

    /// <summary>
    /// Reports ignored types as strings.
    /// </summary>
    private string NormalizeDataType(string p_Type)
    {

      string ls_Type = p_Type;

      // Read the ignored types once.
      if (this.ignoredTypes == null)
      {

        this.ignoredTypes = new ReadOnlyList<string>();

        string ls_IgnoreTypes = this.GetConnectionProperty("ignoretypes");
        if (ls_IgnoreTypes != null && ls_IgnoreTypes.Equals("") == false)
        {

          ls_IgnoreTypes = ls_IgnoreTypes.ToLower();

          try
          {
            string[] lsa_Types = ConnectorHelpers.EO(ls_IgnoreTypes, ",");
            for (int li_Index = 0; li_Index < lsa_Types.Length; li_Index++)
            {
              this.ignoredTypes.Add(lsa_Types[li_Index]);
            }
          }
          catch (Exception)
          {
            throw ResourceText.p("InvalidConnectionProperty", "Incorrect value for the connection property Ignore Types. It must be a comma-separated string of types. The following value was provided: [{0}].", new object[] { ls_IgnoreTypes });
          }

        }

      }

      // Replace the ignored types.
      if (this.ignoredTypes.Ef() > 0 && this.ignoredTypes.Contains(p_Type.ToLower()))
      {
        ls_Type = "string";
      }

      return ls_Type;

    }

    /// <summary>
    /// Returns the shared cache store for the given key.
    /// </summary>
    private static CacheStore GetCacheStore(string p_Key)
    {

      string ls_Key = p_Key.ToLower();

      lock (DataConnection.SyncRoot)
      {

        CacheStore lo_Store = DataConnection.ConnectionCaches.EC(ls_Key);
        if (lo_Store == null)
        {
          lo_Store = new CacheStore();
          DataConnection.ConnectionCaches.Eb(ls_Key, lo_Store);
        }

        return lo_Store;

      }

    }

    /// <summary>
    /// Expires the cached entries that are older than the given seconds.
    /// </summary>
    private void ExpireCaches(int p_Seconds)
    {

      lock (DataConnection.SyncRoot)
      {

        if (p_Seconds > 0)
        {
          foreach (string ls_Key in DataConnection.ConnectionCaches.El())
          {
            DataConnection.ConnectionCaches.EC(ls_Key).J(p_Seconds);
          }
        }

        this.defaultCache.J(120);

      }

    }

    private ReadOnlyList<IDataRow> GetCachedColumns(string p_Key, string p_Table, int p_Seconds)
    {

      ReadOnlyList<IDataRow> lo_Columns = null;

      // Read from the shared cache or from the default one.
      if (p_Seconds != 0)
      {
        lo_Columns = DataConnection.GetCacheStore(p_Key).E(p_Table.ToUpper(), p_Seconds);
      }
      else
      {
        lo_Columns = this.defaultCache.E(p_Table.ToUpper(), 120);
      }

      if (lo_Columns != null)
      {
        lo_Columns = FieldNames.Js(lo_Columns);
        this.LogMessage("Retreived " + lo_Columns.Ef() + " cached columns of the table " + p_Table + " from the key [" + p_Key + "]", 5);
      }

      return lo_Columns;

    }

    private IDataRow GetCachedTable(string p_Key, string p_Table, T p_Kind, int p_Seconds)
    {

      if (p_Table == null || p_Table.Length <= 0)
      {
        return null;
      }

      IDataRow lo_Table = null;

      if (p_Kind == T.TABLES)
      {
        if (p_Seconds != 0)
        {
          lo_Table = DataConnection.GetCacheStore(p_Key).I(p_Table.ToUpper(), p_Seconds);
        }
        else
        {
          lo_Table = this.defaultCache.I(p_Table.ToUpper(), 120);
        }
      }
      else if (p_Kind == T.VIEWS)
      {
        if (p_Seconds != 0)
        {
          lo_Table = DataConnection.GetCacheStore(p_Key).V(p_Table, p_Seconds);
        }
        else
        {
          lo_Table = this.defaultCache.V(p_Table.ToUpper(), 120);
        }
      }

      // Return a copy of the cached row.
      if (lo_Table != null)
      {
        lo_Table = new IRecordSource(IValueRecord.EH(((IRecordSource)lo_Table).EX(), false));
      }

      return lo_Table;

    }

    private void CacheColumns(string p_Key, string p_Table, ReadOnlyList<IDataRow> p_Columns, int p_Seconds)
    {

      if (p_Columns == null || p_Columns.Ef() == 0 || p_Table == null || p_Table.Length == 0)
      {
        return;
      }

      CacheStore lo_Store = DataConnection.GetCacheStore(p_Key);
      lo_Store.H(p_Table.ToUpper(), p_Columns);

      if (p_Seconds == 0)
      {
        this.defaultCache.H(p_Table.ToUpper(), p_Columns);
      }

      this.LogMessage("Caching " + p_Columns.Ef() + " columns of the table " + p_Table + " with the key [" + p_Key + "]", 5);

    }

    private void CacheTable(string p_Key, string p_Table, IDataRow p_Row, T p_Kind, int p_Seconds)
    {

      if (p_Row == null || p_Table.Length == 0)
      {
        return;
      }

      CacheStore lo_Store = DataConnection.GetCacheStore(p_Key);

      if (p_Kind == T.TABLES)
      {
        lo_Store.M(p_Table.ToUpper(), p_Row);
        if (p_Seconds == 0)
        {
          this.defaultCache.M(p_Table.ToUpper(), p_Row);
        }
      }
      else if (p_Kind == T.VIEWS)
      {
        lo_Store.N(p_Table.ToUpper(), p_Row);
        if (p_Seconds == 0)
        {
          this.defaultCache.N(p_Table.ToUpper(), p_Row);
        }
      }

    }

    public void SetTimeout(int p_Timeout)
    {

      // Set the timeout on the connection string.
      this.StoreConnectionProperty("timeout", Convert.ToString(p_Timeout));

    }

    public string GetLocation()
    {

      string ls_Location = this.GetConnectionProperty("location");
      ls_Location = this.ResolveLocation(ls_Location);

      return ls_Location != null ? ls_Location : "";

    }

    public string GetFullLocation()
    {

      // Get the database type.
      string ls_Database = this.GetServiceName();

      // Work out the location considering the database requested.
      if ( StringUtil.Es(ls_Database, "Facebook") )
      {

        // The default schema uses the location as it is.
        return this.GetLocation();

      }
      else
      {

        // This will go to the folder that is specified by the user, plus the appropiate name associated
        //    with the schema requested.
        return ConnectorHelpers.EX(this.GetLocation(), ls_Database);

      }

    }

    public string GetLogFile()
    {

      // Read the logfile.
      string ls_File = this.GetConnectionProperty("logfile");
      ls_File = this.ResolveLocation(ls_File);

      // Return the logfile.
      return ls_File != null ? ls_File : "";

    }

    public string GetPseudoColumns()
    {
      // Read the pseudo column list.
      string columnList = this.GetConnectionProperty("PseudoColumns");
      return columnList;

    }

    private string MapWebPath(string p_DataPath)
    {

      try
      {

        // Retrieve the tokens from the bound assembly.
        Assembly la_Assembly = Assembly.LoadWithPartialName("System.Web");
                      
        byte[] lb_Token = la_Assembly.GetName().GetPublicKeyToken();
        StringBuilder lsb_Token = new StringBuilder();

        for (int li_Index = 0; li_Index < lb_Token.Length; li_Index++)
        {
          lsb_Token.Append(lb_Token[li_Index].ToString("x2"));
        }

        string ls_Type = "System.Web.HttpContext, System.Web, Version=" + Environment.Version.Major + "." + Environment.Version.Minor + ".0.0, Culture=neutral, PublicKeyToken=" + lsb_Token.ToString();

        // Get the HTTP context type.
        Type lt_HTTPContext = Type.GetType(ls_Type);

        if (lt_HTTPContext == null)
        {
          return p_DataPath;
        }

        // Get the HTTP context.
        PropertyInfo lpi_Current = lt_HTTPContext.GetProperty("Current");

        object lo_HTTPContext = lpi_Current.GetValue(null, null);

        if (lo_HTTPContext == null)
        {
          return null;
        }

        // Get the real type of the HTTP context.
        Type lt_Real = lo_HTTPContext.GetType();

        if (lt_Real == null)
        {
          return null;
        }

        // Get the current server.
        PropertyInfo lpi_Server = lt_Real.GetProperty("Server");

        if (lpi_Server == null)
        {
          return null;
        }

        object lo_Server = lpi_Server.GetValue(lo_HTTPContext, null);

        if (lo_Server == null)
        {
          return null;
        }

        // Get the real type of the server.
        lt_Real = lo_Server.GetType();

        // Get the mapping method.
        MethodInfo lmi_MapPath = lt_Real.GetMethod("MapPath");

        // Map the path.
        if (!p_DataPath.Contains("/") && !p_DataPath.Contains(@"\"))
        {
          p_DataPath = "~/app_data/" + p_DataPath;
        }

        try
        {
          return (lmi_MapPath.Invoke(lo_Server, new object[] { p_DataPath }) as string);
        }
        catch ( Exception le_Exception)
        {

          if (le_Exception.InnerException != null)
          {
            throw le_Exception.InnerException;
          }
          else
          {
            throw le_Exception;
          }
        }
      }
      catch (Exception)
      {
      }

      return null;

    }

    private string ResolveLocation(string p_Location)
    {

      // Skip invalid locations.
      if (p_Location == null || p_Location.Length <= 0)
      {
        return p_Location;
      }

      // Check if the location begins with ~.
      if (p_Location[0] == '~')
      {

        // Retrieve the path above the application path.
        string ls_Root = this.MapWebPath(p_Location);

        // Ignore null roots.
        if (ls_Root != null)
        {
          p_Location = ls_Root;
        }

      }

      return p_Location;

    }

    internal string GetBaseDirectory()
    {

      // Get a location.
      string ls_Location = this.GetLocation();
      if (ls_Location != null)
      {
        return ls_Location;
      }

      // Always fallback to current environment.
      ls_Location = Directory.GetCurrentDirectory();

      // Return the location.
      return ls_Location;

    }

    internal string GetFilePath(string p_Value, bool p_Retry)
    {

      string ls_Value;

      try
      {

        // Ignore empty values.
        if (ConnectorHelpers.HM(p_Value) == true)
        {
          return p_Value;
        }

        bool lb_IsRooted = ConnectorHelpers.ET(p_Value);
        if (lb_IsRooted == true)
        {
          return p_Value;
        }

        // Attempt to retrieve a data path first.
        string ls_DataPath = this.MapWebPath(p_Value);
        if (ls_DataPath != null)
        {
          return ls_DataPath;
        }

        // Check if the path is relative.
        string ls_Relative = ConnectorHelpers.EX(Directory.GetCurrentDirectory(), p_Value);
        if (p_Retry == true && ConnectorHelpers.Ey(ls_Relative) == true)
        {
          return ls_Relative;
        }

        // Also check if the relative path is a folder.
        if (ConnectorHelpers.Ef(ls_Relative) == true)
        {
          return ls_Relative;
        }

        // If it isn't relative, attempt to find the file in the assembly location's parent.
        ls_Value = Path.Combine( Directory.GetParent(Assembly.GetExecutingAssembly().Location).ToString(), p_Value);

      }
      catch (Exception)
      {
        ls_Value = null;
      }

      return ls_Value;

    }

    /// <summary>
    /// Unifies connection string properties.
    /// </summary>
    private cG BuildCacheOptions()
    {
      
      cG lr_Properties = new cG();
      string ls_Uppercase = "";

      // Retrieve the value for StoresUppercaseIdentifiers
      ls_Uppercase = this.GetStoresUppercase();
      if (ls_Uppercase != null && ls_Uppercase.Length > 0)
      {
        lr_Properties.R( ParseBool ( ls_Uppercase ) );
      }

      // Retrieve the value for StoresLowercaseIdentifiers
      ls_Uppercase = this.GetStoresLowercase();
      if (ls_Uppercase != null && ls_Uppercase.Length > 0)
      {
        lr_Properties.l( ParseBool( ls_Uppercase ) );
      }

      // Retrieve the value for CacheTransactionSize
      ls_Uppercase = this.GetTransactionSize();
      if (ls_Uppercase != null && ls_Uppercase.Length > 0)
      {
        lr_Properties.JJ( this.ParseInt( ls_Uppercase, 0 ) );
      }

      // Retrieve the value for EnforcePrimaryKeys
      ls_Uppercase = this.GetEnforcePrimaryKeys();
      if (ls_Uppercase != null && ls_Uppercase.Length > 0)
      {
        lr_Properties.z( ParseBool( ls_Uppercase ) );
      }
      else
      {
        ls_Uppercase = OperationRegistry.ConnectionSettings.V("EnforcePrimaryKeys");
        if (ls_Uppercase != null && ls_Uppercase.Length > 0)
        {
          lr_Properties.z(ParseBool(ls_Uppercase));
        }
      }

      // Check for CacheOptions.
      String lsCacheOptions = this.connectionProperties.EC("cacheoptions");

      // Parse it if it isn't empty.
      if (lsCacheOptions != null && lsCacheOptions.Length > 0)
      {

        // Remove spaces.
        lsCacheOptions = ConnectorHelpers.T(lsCacheOptions, "\\s+", "");

        // Split by ,
        string[] lsArray = StringUtil.Eb(lsCacheOptions, ",");
        foreach ( string option in lsArray ) {

          if (StringUtil.Es(option, "AutoCommit")) {
            lr_Properties.Q(true);
          } else if(StringUtil.Es(option, "AlterSchema")) {
            lr_Properties.f(true);
          } else if(StringUtil.Es(option, "WithTruncate")) {
            lr_Properties.a(true);
          } else if(StringUtil.Es(option, "DropExisting")) {
            lr_Properties.T(true);
          } else if(StringUtil.Es(option, "EnforcePrimaryKeys")) {
            lr_Properties.z(true);
          } else if(StringUtil.Es(option, "ReplaceInvalidDatesWithNull")) {
            lr_Properties.O(true);
          } else if(StringUtil.Es(option, "StoresUppercaseIdentifiers")) {
            lr_Properties.R(true);
          } else if(StringUtil.Es(option, "StoresLowercaseIdentifiers")) {
            lr_Properties.l(true);
          } else if(StringUtil.Es(option, "ContinueOnError")) {
            lr_Properties.Jp(true);
          }

        }

      }      

      // Return the generated options.
      return lr_Properties;

    }

    public void SetConnectionProperty(string p_Property, string p_Value)
    {
      this.StoreConnectionProperty(p_Property, p_Value);
    }

    public void StoreConnectionProperty(string p_Property, string p_Value)
    {

      string ls_Property = p_Property.ToLower();

      // Clean the name of the property.
      ls_Property = ConnectorHelpers.T(ls_Property, "\\s+", "");

      // Ensure a valid hashtable for properties.
      if (this.connectionProperties == null)
      {
        this.connectionProperties = new KeyValueMap<string, string>(); 
      }

      // Hash the property and its value.
      if (p_Value != null)
      {

        this.connectionProperties.Eb(ls_Property, p_Value);

        if (p_Property.Equals("uid"))
        {
          this.connectionProperties.Eb("user", p_Value);
        }

        if (p_Property.Equals("pwd"))
        {
          this.connectionProperties.Eb("password", p_Value);
        }
      }

      // Refresh the connection key once it has been built.
      if (!ConnectorHelpers.HM(this.connectionKey))
      {
        this.connectionKey = this.BuildConnectionString(true);
      }

    }

    public string GetConnectionProperty(string p_Property)
    {

      // Return the value for the aforementioned property.
      string ls_Value = this.connectionProperties.EC(p_Property.ToLower());

      return ls_Value;

    }

    public void ApplyDefaultSettings()
    {

      // Read options from the specified 'other' connection property, if defined.
      if (this.connectionProperties.ContainsKey("other") == true)
      {
        this.ApplySettingsString(this.connectionProperties.EC("other"));
      }

      // Read the application settings.
      if (this.connectionProperties.ContainsKey(ApplicationSettingsKey) == true)
      {
        this.ApplySettingsString(this.connectionProperties.EC(ApplicationSettingsKey));
      }

      // Read the profile settings.
      if (this.connectionProperties.ContainsKey(ProfileSettingsKey) == true)
      {
        this.ApplySettingsString(this.connectionProperties.EC(ProfileSettingsKey));
      }

    }

    public void ApplySettingsString(string p_Settings)
    {

      // Read all the settings.

      ParamCollection lo_Settings = FieldResolver.C(p_Settings);
      IParamEnumerator lo_Enumerator = lo_Settings.ER();
      while (lo_Enumerator.Ew())
      {
        string ls_Attribute = (string)lo_Enumerator.Ed();
        this.StoreConnectionProperty(ls_Attribute, (string)lo_Settings.EC(ls_Attribute));
      }
      
    }

    public void LoadRuntimeSettings()
    {

      // Get the runtime settings.
      string ls_Settings = this.connectionProperties.EC("runtimesettings");

      // Skip empty settings.
      if (ls_Settings == null || ls_Settings.Length <= 0)
      {
        return;
      }

      // Check that the settings file exists.
      PathHelper lfo_File = new PathHelper(ls_Settings);
      if (lfo_File.Ey() == false)
      {
        throw ResourceText.p("ConnectionException", "Loading runtime settings failed. The file specified does not exist. File: {0}.", new object[] { ls_Settings });
      }

      // Read the settings.
      string ls_Trimmed = ConnectorHelpers.Ew(ls_Settings);

      // Go through the text and find the first real letter.
      int li_Index = 0;
      while (li_Index < ls_Trimmed.Length)
      {

        // Skip the current character.
        char lc_Char = ls_Trimmed[li_Index];
        if (char.IsWhiteSpace(lc_Char) == false)
        {
          break;
        }

        // Move to the next character.
        li_Index++;

      }

      // Trim the right white spaces.
      int li_Last = ls_Trimmed.Length - 1;
      while (li_Last > li_Index)
      {
        
        // Skip the current character.
        char lc_Char = ls_Trimmed[li_Last];
        if (char.IsWhiteSpace(lc_Char) == false)
        {
          break;
        }

        // Move to the next character.
        li_Last--;

      }

      // Replace all newlines for semicolons.
      ls_Trimmed = StringUtil.R(ls_Trimmed, li_Index, li_Last + 1).Replace("\r\n", ";").Replace("\n", ";");

      // Assume that the settings are a connection string.
      ParamCollection lsb_Settings = FieldResolver.C(ls_Trimmed);
      IParamEnumerator lo_Enumerator = lsb_Settings.ER();
      while (lo_Enumerator.Ew())
      {
        string ls_Attribute = (string)lo_Enumerator.Ed();
        this.SetConnectionProperty(ls_Attribute, (string)lsb_Settings.EC(ls_Attribute));
      }

    }

    public void LoadInfoProperties()
    {

      // Skip non dynamic connections.
      if (OperationRegistry.ConnectionSettings.I("HasDynamicProperty") == false)
      {
        return;
      }

      // Read the dynamic properties from the query processor definition.
      ReadOnlyList<IDataRow> lo_Properties = this.GetInputParameters();
      foreach (IDataRow lsb_Table in lo_Properties)
      {

        // Read the property name.
        string ls_Name = lsb_Table.Jz("info:name");
        if (ls_Name != null)
        {

          // Clean the name of the property.
          ls_Name = ConnectorHelpers.T(ls_Name.ToLower(), "\\s+", "");

          // Add the property only if it hasn't been specified already.
          if (this.connectionProperties.ContainsKey(ls_Name) == false)
          {
            string ls_Default = lsb_Table.Jz("info:default");
            this.connectionProperties.Eb(ls_Name, (ls_Default == null ? "" : ls_Default));
          }

        }

      }
    }

    public ReadOnlyList<IDataRow> GetInputParameters()
    {

      // Create a new table for storing the properties.
      ReadOnlyList<IDataRow> lsb_Properties = new ReadOnlyList<IDataRow>();

      // Build the filepath to the input descriptor.
      string ls_Input = string.Concat(FieldNames.Hl, ".", FieldNames.IE);

      // Check if the connection has the definition of the properties.
      if (ConnectorHelpers.Ey(ConnectorHelpers.EX(this.GetFullLocation(), ls_Input)) || this.GetSchemaProvider().Cz(ls_Input))
      {

        // Compile the input descriptor.
        ReadOnlyList<IDataRow> lo_Input = this.GetInfoResults(FieldNames.Hl, true);

        // Filter all the compiled fields keeping only data from the input definition.
        foreach (IDataRow lsi_Column in lo_Input)
        {

          string ls_Type = lsi_Column.Jz("info:type");
          if (ls_Type != null && StringUtil.Es(ls_Type, "input") == true)
          {
            lsb_Properties.Add(lsi_Column);
          }

        }

      }

      // Return the discovered properties.
      return lsb_Properties;

    }


    /// <summary>
    /// Returns the cache provider, falling back to the default one.
    /// </summary>
    public string GetCacheProvider()
    {
      String cacheProvider = null;

      cacheProvider = this.GetConnectionProperty("cacheprovider");
      return (( cacheProvider != null ) && (cacheProvider.Length > 0)) ? cacheProvider : DefaultCacheProvider;

    }


    public string GetCacheConnectionString()
    {

      string ls_Connection = this.GetConnectionProperty("cacheconnection");
      if (ConnectorHelpers.HM(ls_Connection) == true && this.GetCacheProvider().ToLower().Equals(DefaultCacheProvider.ToLower()))
      {

        // Calculate the cache location.
        ls_Connection = this.GetCacheLocation();
        if (ConnectorHelpers.HM(ls_Connection) == true)
        {
          this.usesDefaultCacheLocation = true;
          ls_Connection = this.ResolveCacheFilePath();
          this.StoreConnectionProperty("cachelocation", ls_Connection);
        }

        // Add the path separator.
        if (Directory.Exists(ls_Connection) == true)
        {
          ls_Connection += @"\" + this.cacheFileName;
        }

        // Build the connection string for sqlite.
        ls_Connection = "data source=file:" + ls_Connection;

      }

      return ls_Connection;

    }


    /// <summary>
    /// Checks that the file or folder provided exist.
    /// </summary>
    private void ValidateLocation()
    {

      // Get the value for the location property.
      string ls_Location = this.GetLocation();

      // If the location is empty, there's nothing to check...
      if (ConnectorHelpers.HM(ls_Location) == true)
      {
        return;
      }

      // Get the absolute path for the location property.
      string ls_Output = ConnectorHelpers.EQ(ls_Location);

      // Check if the file or folder exists.
      if (ConnectorHelpers.Ey(ls_Output) == false)
      {
        throw ResourceText.p("ConnectionException", "The file or the folder provided in the connection string does not exist. Location: {0}", new object[] { ls_Location });
      }

    }


    internal string ResolveCacheFilePath()
    {

      // Check that the file or folder exist.
      this.ValidateLocation();

      string ls_Output = "";

      // Get the value for the location property.
      string ls_Location = this.GetLocation();

      // Get the absolute path for the location.
      string ls_Absolute = ConnectorHelpers.EQ(ls_Location);

      // Assume writing access to the current output directory.
      string ls_Folder = this.GetFilePath(this.GetLocation(), false);

      string ls_Directory;

      if (ConnectorHelpers.HM(ls_Absolute) == false)
      {

        // Determine the location of the file.
        ls_Output = ConnectorHelpers.EX(ls_Absolute, this.cacheFileName);

      }
      else
      {

        if (ConnectorHelpers.HM(ls_Folder) == false)
        {
          ConnectorHelpers.EX(ls_Folder, this.cacheFileName);
        }

        // try to create and open a file in current assembly location, this gives write permission
        ls_Directory = "cache.db";
        FileStream lf_SourceStream = null;
        bool lb_FileOpened = false;
        try
        {
          Assembly currentAssem = Assembly.GetExecutingAssembly();
          ls_Directory   = currentAssem.GetName().Name + ".db";

          // skip if the DLL is installed in the GAC.
          if (currentAssem.GlobalAssemblyCache == false)
          {
            ls_Output = this.GetFilePath(ls_Directory, true);
            lf_SourceStream = File.Open(ls_Output,FileMode.OpenOrCreate,FileAccess.ReadWrite);
            lb_FileOpened = true;
          }
        }
        catch (Exception)
        {
          // unable to do operations in current folder
        }
        finally
        {
          if (lf_SourceStream != null)
          {
            lf_SourceStream.Close();

            // Delete it before continuing as we will try to open it later using the URL formated path.
            try
            {
              File.Delete(ls_Output);
            }
            catch { // it doesn't matter if we couldn't delete the file... we'll continue testing other locations
            }
          }
        }

        if (!lb_FileOpened)
        {
          // at this point the assembly directory didn't give us permission... try now at ApplicationData level
          try 
          {
            String lsTempFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelmeTro");
            ls_Output = Path.Combine( lsTempFolder, ls_Directory );

            if (!Directory.Exists(lsTempFolder))
            {
              Directory.CreateDirectory(lsTempFolder);
            }

          }
          catch (Exception)
          {
            ls_Output = "";
          }
        }
      }

      // Return the output.
      return ls_Output;

    }

    public string GetCacheLocation()
    {

      // Read the path to the cache database.
      string ls_Location = this.GetConnectionProperty("cachelocation");
      ls_Location = this.ResolveLocation(ls_Location);

      string ls_Output = ls_Location;

      // Return the output.
      return ls_Output;
    }

    private bool ParseBool(string p_Value)
    {

      bool bb = false;

      try
      {
        // Parse the value.
        bb = BoolParser.up(p_Value);
      }
      catch (Exception)
      {
      }

      return bb;
    }

    private int ParseInt(string p_Value, int p_British)
    {

      int li_British = p_British;

      try
      {
        // Parse the value.
        li_British = int.Parse(p_Value);
      }
      catch (Exception)
      {
      }

      return li_British;

    }

    /// <summary>
    /// Specifies whether the connection caches metadata.
    /// </summary>
    public bool ShouldCacheMetadata()
    {
      bool lb_Value = this.GetBoolProperty(CacheMetadataSetting, false);
      return lb_Value;
    }


    /// <summary>
    /// Specifies whether the connection will replace invalid dates with null.
    /// </summary>
    public bool ShouldReplaceInvalidDates()
    {
      try { 
        this.GetBoolProperty(ReplaceInvalidDatesSetting, false);
      } catch(Exception) {
        // Ignore invalid values.
      }

      return false;
    }

    /// <summary>
    /// Specifies whether multiple syncs are allowed.
    /// </summary>
    public bool AllowsMultipleSyncs()
    {

      // Read the value from the connection string.
      string ls_Value = this.GetConnectionProperty(EnableMultipleSyncsSetting);

      // Report true as default.
      bool lb_Value = true;

      // Check if the value has been set.
      if (ls_Value != null && ls_Value.Length > 0)
      {
        lb_Value = this.ParseBool(ls_Value);
      }

      return lb_Value;

    }

    /// <summary>
    /// Returns the StoresUppercaseIdentifiers setting.
    /// </summary>
    public string GetStoresUppercase()
    {
      
      // Read the property.
      string ls_Value = this.connectionProperties.EC(StoresUppercaseSetting);

      // Return the value.
      return ls_Value;

    }

    /// <summary>
    /// Returns the StoresLowercaseIdentifiers setting.
    /// </summary>
    public string GetStoresLowercase()
    {

      // Read the property.
      string ls_Value = this.connectionProperties.EC(StoresLowercaseSetting);

      // Return the value.
      return ls_Value;

    }


    public string GetEnforcePrimaryKeys()
    {

      // Read the property.
      string ls_Value = this.connectionProperties.EC(EnforcePrimaryKeysSetting);

      // Return the value.
      return ls_Value;

    }


    public string GetTransactionSize()
    {

      // Read the property.
      string ls_Value = this.connectionProperties.EC(CacheTransactionSizeSetting);

      // Return the value.
      return ls_Value;

    }


    public int GetDefaultColumnSize()
    {
      // Read the property.
      string schemaSize = this.connectionProperties.EC(DefaultColumnSizeSetting);

      // Check if the size is null.
      if ( schemaSize == null || schemaSize.Length <= 0 ) {
        schemaSize = FieldNames.I != null ? FieldNames.I : "";
      }

      // Return the value.
      return FieldResolver.s(schemaSize);
    }

    public bool IsOffline()
    {
      return this.ParseBool(this.GetConnectionProperty("offline"));
    }

    internal ReadOnlyList<IDataRow> GetTableSchema(string p_CommandText)
    {

      return this.GetColumnsForTable(p_CommandText);

    }

    public string GetServiceName()
    {

      // Read the schema.
      String ls_Value = this.GetSchemaName();
      if ( ls_Value == null || ls_Value.Length <= 0 ) {
        ls_Value = "Facebook";
      }

      return ls_Value;

    }

    /// <summary>
    /// Checks boundary conditions before retrieving the value that is required.
    /// </summary>
    private string GetSchemaName()
    {

      // Check if the Schema property is supported.
      if (OperationRegistry.ConnectionSettings.I("AllowMultipleSchemas") == false)
      {
        return "";
      }

      // Return value.
      string ls_Value;

      // Read the schema, then the profile.
      ls_Value = this.GetConnectionProperty(SchemaSetting);
      if ( ls_Value == null || ls_Value.Length <= 0 ) {
        ls_Value = this.GetConnectionProperty(ProfileSetting);
      }

      // Return it.
      return ls_Value;

    }

    public LookupHolder GetSchemaProvider()
    {

      // Initialize the DB instance once.
      if (this.schemaProvider == null)
      {
        this.schemaProvider = LookupHolder.up(this.GetServiceName());
      }

      // Return the db instance.
      return this.schemaProvider;

    }

    public int GetVerbosity()
    {

      // Assume default verbosity.
      int li_Verbosity = 1;

      try
      {
        // Read the verbosity.
        string ls_Value = this.GetConnectionProperty("verbosity");
        if (ls_Value != null && ls_Value.Equals("") == false)
        {
          li_Verbosity = ConnectorHelpers.Ey(this.GetConnectionProperty("verbosity"), 1);
        }
      }
      catch (JsonError)
      {
        li_Verbosity = 1;
      }

      return li_Verbosity;

    }

    public string GetMaxLogFileSize()
    {

      // Return the log file boundary.
      string ls_Maximum = this.GetConnectionProperty(MaxLogFileSizeSetting);
      return ls_Maximum;

    }

    #region [Constructors]

    public DataConnection()
    {

      // Initialize all the components and set all properties to their default values.

      this.PrimaryCache = null;
      this.SessionCache = null;
      this.DesignCache = null;
      this.TempCache = null;
      this.changeLog = null;
      this.qg = null;
      this.QueryCache = null;

      this.cacheFileName = "cache.db";
      this.pendingPage = null;
      this.requestFactory = null;
      this.isOpen = false;
      this.reservedCount = 0;
      this.logging = false;
      this.usesDefaultCacheLocation = false;

      this.lastResultRow = null;
      this.connectionKey = "";

      this.activeRequest = null;
      this.connectionProperties = new KeyValueMap<string, string>();

      this.lastResults = null;
      this.defaultCache = new CacheStore();
      this.LastQueryKey = null;

      this.RowLimit = -1;
      this.ResultTruncated = false;
      this.changeSetStamp = "";
      this.reservedText = null;

      this.ignoredTypes = null;
      this.maxPrecision = -1;

      this.reservedName = null;
      this.userConnection = null;

      this.tableSchemas = new KeyValueMap<string, TableSchema>();
      this.procedureSchemas = new KeyValueMap<string, FilterValue>();
      this.FunctionRegistry = null;

      this.EmptyValueMode = ValueMode.we;
      this.NullValueMode = ValueMode.vz;
      this.InstanceKey = Gm.s();

      this.oauthManager = null;

      this.loggerKey = null;

      this.cacheSchema = false;
      this.QueryCacheLimit = -1;
      this.SchemaCacheSeconds = (3600) /* 1 hour. */;
      this.WasDisposed = false;

      this.SetConnectionProperty(UserConnectionSetting, Convert.ToString(this.GetHashCode()));

    }

    #endregion

    #region [Capabilities management]

    /// <summary>
    /// Returns a lock object for the given command.
    /// </summary>
    private object GetCommandLock(string L)
    {

      lock (DataConnection.SyncRoot)
      {

        string ls_Key = L.ToUpper();

        if (DataConnection.CommandLocks.Contains(ls_Key) == true)
        {
          return DataConnection.CommandLocks.EC(ls_Key);
        }

        object lo_Object = new object();
        DataConnection.CommandLocks.Eb(ls_Key, lo_Object);

        return lo_Object;

      }

    }

    /// <summary>
    /// Returns the columns of a table, keeping the pseudo columns.
    /// </summary>
    public ReadOnlyList<IDataRow> GetTableMetadata(string p_NormalizeName)
    {

      // Execute the provided queries.
      ReadOnlyList<IDataRow> lo_Tables = this.GetTableColumnsWithPattern(p_NormalizeName, GetPseudoColumns() );

      return lo_Tables;

    }

    /// <summary>
    /// Returns the columns of a table that match the given pattern.
    /// </summary>
    public ReadOnlyList<IDataRow> GetTableColumnsWithPattern(string p_TableType, string p_DatabaseName)
    {

      // Fetch the definition of the table.
      ReadOnlyList<IDataRow> lo_ResultTables = this.GetInfoResults(p_TableType, true);

      // Keep the relevant columns only.
      ReadOnlyList<IDataRow> lo_FilteredTables = this.FilterParameters(p_TableType, lo_ResultTables, p_DatabaseName);

      return lo_FilteredTables;

    }

    /// <summary>
    /// Filters the provided definition rows.
    /// </summary>
    public ReadOnlyList<IDataRow> FilterParameters(string p_NormalizeName, ReadOnlyList<IDataRow> p_ResultTables, string p_DatabaseName)
    {

      // Compile the filter.
      ReadOnlyList<Pv> lo_Filter = FieldNames.C(p_DatabaseName, p_NormalizeName);

      // Create a new list of filtered result tables.
      ReadOnlyList<IDataRow> lsb_FilteredTables = new ReadOnlyList<IDataRow>();
      ReadOnlyList<IDataRow> lsb_ResultTables = new ReadOnlyList<IDataRow>();

      // Tune up real result tables.
      int li_Ordinal = 0;
      int li_Index = 0;
      while (li_Index < p_ResultTables.Ef())
      {

        // Concede the next input.
        string ls_Tunable = "false";
        IDataRow lfsb_Column = p_ResultTables.EC(li_Index);

        // Read the columns type.
        string ls_Type = lfsb_Column.Jz("info:type").ToUpper();

        // Keep output and data columns, and the inputs that match the filter.
        if (!(ls_Type.Equals("OUTPUT") || ls_Type.Equals("DATA")) && !(ls_Type.Equals("INPUT") && FieldNames.G(lo_Filter, lfsb_Column) == true))
        {
          li_Index++;
          continue;
        }

        // Skip wildcard names that didn't match the filter.
        string ls_Column = lfsb_Column.Jz("info:name");
        if (ls_Column.Contains("*") == true && ("*=*".Equals(p_DatabaseName) == false))
        {
          li_Index++;
          continue;
        }

        // Handle wildcard names that matched.
        if (ls_Column.EndsWith("#") == true)
        {
          ls_Column = StringUtil.R(ls_Column, 0, ls_Column.Length - 1);
          ls_Tunable = "true";
        }

        // Overrided the default data type.
        string ls_DataType = lfsb_Column.Jz("info:datatype");
        if (ls_DataType == null || ls_DataType.Equals("") == true)
        {
          ls_DataType = "string";
        }

        // Normalize the data type.
        ls_DataType = this.NormalizeDataType(ls_DataType);

        // Get other column definition properties.
        bool lb_IsKey = ConnectorHelpers.El(lfsb_Column.Jz("info:iskey"), false);
        bool lb_IsReadOnly = ConnectorHelpers.El(lfsb_Column.Jz("info:isreadonly"), false);
        string ls_IsNullable = lfsb_Column.Jz("info:isnullable");
        string ls_Description = lfsb_Column.Jz("info:description");
        if (ls_Description == null || ls_Description.Length <= 0)
        {
          ls_Description = ls_Column;
        }

        // Read the properties.
        string ls_Properties = lfsb_Column.Jz("info:properties");

        // Get the column size.
        string ls_PrecisionString = lfsb_Column.Jz("info:columnsize");
        ls_PrecisionString = this.NormalizeColumnSize(ls_PrecisionString, ls_DataType);

        // Normalize the scale.
        string ls_ScaleString = lfsb_Column.Jz("info:scale");
        ls_ScaleString = this.NormalizeScale(ls_PrecisionString, ls_ScaleString, ls_DataType);

        string ls_KeyType = lfsb_Column.Jz(FieldNames.Jw);
        bool lb_IsAutoIncrement = ConnectorHelpers.El(lfsb_Column.Jz(FieldNames.Jz), false);

        // Add the column to the result tables.
        IDataRow lsb_NextColumn = FieldNames.p(p_NormalizeName, ls_Column, ls_PrecisionString, li_Ordinal++, ls_DataType, lb_IsKey, lb_IsReadOnly, ls_IsNullable, ls_Description, ls_Properties, ls_ScaleString, false, ls_KeyType, lb_IsAutoIncrement);
        lsb_NextColumn.EM("islist", ls_Tunable);
        lsb_NextColumn.EM("info:type", ls_Type);

        // Store keys for sorting.
        if (lb_IsKey == true)
        {
          lsb_ResultTables.Add(lsb_NextColumn);
        }

        // Details a parameter.
        string ls_Other = lfsb_Column.Jz("info:other");
        if (ls_Other != null)
        {
          lsb_NextColumn.EM("other", ls_Other);
        }

        // Details an alias.
        string ls_Alias = lfsb_Column.Jz("info:alias");
        if (ls_Alias != null)
        {
          lsb_NextColumn.EM("alias", ls_Alias);
        }
        // Details a required column.
        string ls_Required = lfsb_Column.Jz("info:required");
        if (ls_Required != null)
        {
          lsb_NextColumn.EM("required", ls_Required);
        }
        // Details the references of the column.
        string ls_References = lfsb_Column.Jz("info:references");
        if (ls_References != null)
        {
          lsb_NextColumn.EM("references", ls_References);
        }

        // Read all the other properties in the table.
        string[] ls_Metadata = lfsb_Column.EJ("other:*");

        // Process them all.
        for (int li_Position = 0; li_Position < ls_Metadata.Length; li_Position++)
        {

          // Copy the next metadata property.
          lsb_NextColumn.EM(ls_Metadata[li_Position], lfsb_Column.Jz(ls_Metadata[li_Position]));

        }

        // Concede the processed column.
        lsb_FilteredTables.Add(lsb_NextColumn);

        // Move to the next definition.
        li_Index++;

      }

      // Workaround: Mark multiple PKs as non readonly for enabling PK generation to be performed by design time components.
      if (lsb_ResultTables.Ef() > 1)

      {
        foreach (IDataRow lfsi_Column in lsb_ResultTables)
        {
          lfsi_Column.EM(FieldNames.EH, "false");
        }
      }



      return lsb_FilteredTables;

    }

    public ReadOnlyList<IDataRow> GetTableList()
    {

      // Execute the provided queries.
      ReadOnlyList<IDataRow> lo_Tables = this.GetTableSchemaByType(T.PROCEDURES);

      return lo_Tables;

    }

    public ReadOnlyList<IDataRow> GetInfoResults(string p_NormalizeName, bool p_ExecuteDefinitionQuery)
    {

      // Build a list of information properties.
      ParamCollection lo_Information = new ParamCollection();

      // Write all the info properties.
      lo_Information.Eb("@info", "1");

      // Build the path to the definition.
      string ls_ExactName = this.BuildInfoPath(p_NormalizeName, p_ExecuteDefinitionQuery);

      // Fetch the information result.
      ReadOnlyList<IDataRow> lo_Tables = PR.V(this.ExecuteRequest(ls_ExactName, lo_Information, 1, Y.process_sp));

      // Return the response.
      return lo_Tables;

    }

    public ReadOnlyList<IDataRow> GetInfoResultsByName(string p_ExactName)
    {

      // Build a list of information properties.
      ParamCollection lo_Information = new ParamCollection();

      // Write all the info properties.
      lo_Information.Eb("@info", "1");

      // Fetch the information result.
      ReadOnlyList<IDataRow> lo_Tables = PR.V(this.ExecuteRequest(p_ExactName, lo_Information, 1, Y.process_sp));

      // Return the response.
      return lo_Tables;

    }


    public string ResolveInfoPath(string p_NormalizeName, bool p_ExecuteDefinitionQuery, bool[] r_NeedsUsingTableName)
    {

      // Ensure path to input descriptor.
      string ls_Relative = p_NormalizeName + "." + FieldNames.IE;
      string ls_Absolute = ConnectorHelpers.EX(this.GetFullLocation(), ls_Relative);

      // Get the response.
      bool lb_Success = new PathHelper(ls_Absolute).Ey() || this.GetSchemaProvider().Cz(ls_Relative);

      string ls_Path;

      // Use a different definition or not.
      if (lb_Success == false && p_ExecuteDefinitionQuery == true && FieldNames.s(this.GetFullLocation(), this.GetSchemaProvider()) == true)
      {

        // The input does not exist, so the generic definition is used with the table name.
        r_NeedsUsingTableName[0] = true;
        ls_Path = ConnectorHelpers.EX(this.GetFullLocation(), FieldNames.Hz + "." + FieldNames.IE);

      }
      else
      {
        r_NeedsUsingTableName[0] = false;

        // Build the path to the definition.
        ls_Path = this.BuildInfoPath(p_NormalizeName, p_ExecuteDefinitionQuery);
      }

      // Return the path.
      return ls_Path;

    }


    public void CacheSchemaSources(SD p_Body)
    {

      // Clear the endpoint definition cache.
      this.tableSchemas.Clear();
      this.procedureSchemas.Clear();

      // Read the definitions.
      ReadOnlyList<FilterCondition> lsb_Definitions = null;
      String ls_Field = "";

      // Work out the current listing.
      if (p_Body.z() != null)
      {
        lsb_Definitions = p_Body.z().aet;
        ls_Field = p_Body.z().aev;
      }
      else if (p_Body.JI() != null && p_Body.JI().afk != null)
      {
        lsb_Definitions = p_Body.JI().afk.aet;
        ls_Field = p_Body.JI().afk.aev;
      }

      // Eliminate empty lists...
      if (lsb_Definitions != null)
      {
        foreach (FilterCondition lsfp_Definition in lsb_Definitions)
        {

          // Cache the table definitions.
          if (lsfp_Definition is CompositeCondition)
          {
            tableSchemas.Eb(lsfp_Definition.E.ToUpper(), TableSchema.J((CompositeCondition)lsfp_Definition, this.FunctionRegistry, ls_Field));
            continue;
          }

          // Add the procedure definition to the cache.
          if (lsfp_Definition.p == ConditionKind.Procedure)
          {
            procedureSchemas.Eb(lsfp_Definition.E.ToUpper(), lsfp_Definition.afo);
            continue;
          }

        }
      }

    }

    public TableSchema FindTableSchema(string p_Name)
    {

      // Normalize the provided name.
      string ls_Normalized = p_Name.ToUpper();

      // Check if we have the endpoint.
      if (this.tableSchemas.ContainsKey(ls_Normalized) == true)
      {
        return tableSchemas.EC(ls_Normalized);
      }

      // Nothing...
      return null;

    }

    public FilterValue FindProcedureSchema(string p_Name)
    {

      // Normalize the provided name.
      string ls_Normalized = p_Name.ToUpper();

      // Check if we have the endpoint.
      if (this.procedureSchemas.ContainsKey(ls_Normalized) == true)
      {
        return procedureSchemas.EC(ls_Normalized);
      }

      // Nothing...
      return null;

    }

    public string BuildInfoPath(string p_NormalizeName, bool p_ExecuteDefinitionQuery)
    {

      string ls_Response;

      int index = p_NormalizeName.IndexOf('.');

      if (index >= 0)
      {
        ls_Response = CombinePath(this.GetFullLocation(), p_NormalizeName);
      }
      else
      {
        ls_Response = CombinePath(this.GetFullLocation(), p_NormalizeName) + ( p_ExecuteDefinitionQuery == true ? ".rsd" : ".rsb" );
      }

      return ls_Response;

    }

    /// <summary>
    /// Handles how UNC paths are built.
    /// </summary>
    public static string CombinePath(string p_Folder, string p_File)
    {

      String buildPath;

      if (p_Folder.EndsWith("/"))
      {
        p_Folder = StringUtil.R((string)p_Folder, 0, p_Folder.Length - 1);
      }

      if (p_Folder.EndsWith("db.rsc"))
      {
        p_Folder = StringUtil.R((string)p_Folder, 0, p_Folder.Length - "db.rsc".Length);
      }

      if (p_File.StartsWith("/"))
      {
        buildPath = p_Folder + p_File;
      }
      else
      {
        if (ConnectorHelpers.HM(p_Folder) == false)
        {
          buildPath = p_Folder + "/" + p_File;
        }
        else
        {
          buildPath = p_File;
        }
      }

      return buildPath;
    }


    /// <summary>
    /// Determines and sets the default path to scripts.
    /// </summary>
    internal void CreateRequestContext()
    {

      // Get the parent directory.
      string ls_Folder = null;
      try
      {

        // Get the parent directory.
        string ls_Parent = ConnectorHelpers.EQ(this.GetLocation());
        if (ConnectorHelpers.HM(ls_Parent) == false)
        {

          // Get the location of the scripts.
          string ls_Path = ConnectorHelpers.EX(ls_Parent, "bin");

          // Check if the provided path has any dll.
          if (ConnectorHelpers.Ed(ls_Parent, "*.dll").Length > 0)
          {
            ls_Folder = ls_Parent;
          }
          else
          {

            // Check if the path exists.
            if (ConnectorHelpers.Ef(ls_Path) == true && ConnectorHelpers.Ed(ls_Path, "*.dll").Length > 0)
            {
              ls_Folder = ls_Path;
            }

          }

        }
      }
      catch (Exception)
      {
        // Ignore exceptions.
      }

      this.httpRequest = new HttpRequestContext(null, ls_Folder, DataConnection.GetOperationTypes());

    }

    internal string GetResultSetting(ConfigRequest p_Descriptor)
    {

      // Value that is being returned.
      string ls_Value = "";

      if (p_Descriptor.EX("Timeout") == true)
      {

        // Check if the timeout is being read.
        if (p_Descriptor.Ey() == true)
        {
          ls_Value = ConnectorHelpers.HE(GetTimeout());
        }
        else
        {
          SetTimeout(p_Descriptor.Ea()); // Set the new timeout.
        }

      }
      else if (p_Descriptor.EX("FlatProcedureResults") == true)
      {

        // Check the status output.
        if (p_Descriptor.Ey() == true)
        {
          ls_Value = this.IsLogging() == true ? "True" : "False";
        }
        else
        {
          this.SetLogging( p_Descriptor.EQ() ); // Record the new value.
        }

      }

      // Return the value.
      return ls_Value;

    }


    /// <summary>
    /// Fires at the beginning of every change set, thus allowing log rotation strategies.
    /// </summary>
    public void BeginChangeSet(string p_LogName, PK p_Type, bool p_IncludeRepliedChanges)
    {
      // Skip when the replication log folder is not set.
      if (!this.IsReplicationLogEnabled()) { return; }

      this.changeSetStamp = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fff");

      String logDir = this.GetStringProperty(ReplicationLogFolderSetting, "");
      PathHelper folderFile = new PathHelper(logDir);
      folderFile.Hp();
      String fileLogTmp = ConnectorHelpers.EX(logDir, changeSetStamp + ".log.tmp");
      try
      {
        this.changeLog = new StreamWriter(fileLogTmp, true);
      }
      catch (Exception e)
      {
        throw new JsonError("fireBeginChangeSet", ConnectorHelpers.IJ(e));
      }
    }

    /// <summary>
    /// Fires at the ending of every change set, thus allowing log rotation strategies.
    /// </summary>
    public void EndChangeSet(string p_LogName, bool p_ReplicationCommitted)
    {
      // Skip when the replication log folder is not set.
      if (!this.IsReplicationLogEnabled()) { return; }

      if (this.changeLog != null)
      {

        try
        {
          changeLog.Close();
          string fileLogTmp = ConnectorHelpers.EX(GetStringProperty(ReplicationLogFolderSetting, ""), changeSetStamp + ".log.tmp");
          string fileLogFinal = ConnectorHelpers.EX(GetStringProperty(ReplicationLogFolderSetting, ""), changeSetStamp + ".log");
          if (p_ReplicationCommitted)
          {
            System.IO.File.Move(fileLogTmp, fileLogFinal);
          }
          else
          {
            ConnectorHelpers.El(fileLogTmp);
          }
        }
        catch (Exception e)
        {
          LogMessage("FireEndChangeSet: " + ConnectorHelpers.IJ(e), 1);
        }
        finally
        {
          changeLog = null;
        }

      }

    }

    /// <summary>
    /// Fires when a row must be inserted or updated.
    /// We always only insert, since cache service is accumulative .
    /// </summary>
    public void FireInsert(string p_TableName, v p_Row)
    {
      WriteInsertOrReplace(p_TableName, p_Row);
    }

    /// <summary>
    /// Fires when a row must be inserted or updated. Since cache service is accumulative, insert or replace are the same.
    /// </summary>
    public void FireUpdate(string p_TableName, v p_Row)
    {
      WriteInsertOrReplace(p_TableName, p_Row);
    }

    private void WriteInsertOrReplace(string p_TableName, v p_Row)
    {
      // Skip when the replication log folder is not set.
      if (!this.IsReplicationLogEnabled()) { return; }

      if (changeLog != null)
      {
        StringBuilder lsb_ColumnListAsKeys = new StringBuilder();
        StringBuilder lsb_ColumnListAsValues = new StringBuilder();
        System.Data.DataTable lsb_Table = p_Row.E();
        for (int i = 0; i < lsb_Table.Rows.Count; i++)
        {
          if (i > 0)
          {
            lsb_ColumnListAsValues.Append(",");
            lsb_ColumnListAsKeys.Append(",");
          }
          System.Data.DataRow lfo_Row = lsb_Table.Rows[i];
          lsb_ColumnListAsKeys.Append(lfo_Row[FieldNames.act] as String);
          string l_NormalizedValue = this.FormatLogValue(p_Row.p(i), FieldResolver.I( lfo_Row[ FieldNames.JQ ] as Type ));
          lsb_ColumnListAsValues.Append(l_NormalizedValue);
        }

        try
        {
          this.changeLog.Write("INSERT OR REPLACE INTO [" + p_TableName + "]" + " (" + lsb_ColumnListAsKeys.ToString() + ") VALUES (" + lsb_ColumnListAsValues.ToString() + ");" + ConnectorHelpers.csl);
        }
        catch (Exception e)
        {
          throw new JsonError("fireInsertOrUpdate", ConnectorHelpers.IJ(e));

        }
      }
    }

    /// <summary>
    /// Fires on delete operations
    /// </summary>
    public void WriteDelete(string p_TableName, v p_Row)
    {
      // Skip when the replication log folder is not set.
      if (!this.IsReplicationLogEnabled()) { return; }

      if (changeLog != null)
      {
        String l_ColumnName = null;
        String l_KeyValue = null;
        System.Data.DataRow lfo_Row = p_Row.E().Rows[0];
        l_ColumnName = (lfo_Row[FieldNames.act] as String);
        l_KeyValue = this.FormatLogValue(p_Row.p(0), FieldResolver.I( lfo_Row[ FieldNames.JQ ] as Type ));
        try
        {
          this.changeLog.Write("DELETE FROM [" + p_TableName + "]" + " WHERE " + l_ColumnName + "=" + l_KeyValue + ";" + ConnectorHelpers.csl);
        }
        catch (Exception e)
        {
          throw new JsonError("fireDelete", ConnectorHelpers.IJ(e));
        }

      }

    }

    /// <summary>
    /// Fires on most events, logs errors, information, etc.
    /// </summary>
    public void WriteInfo(int p_ResultCount, string p_Message)
    {

      // Validate conditions.
      if (p_ResultCount == 3 && this.changeLog != null && this.IsReplicationLogEnabled() == true)
      {
        try
        {
          this.changeLog.Write(p_Message + ";" + ConnectorHelpers.csl);
        }
        catch (Exception e)
        {
          throw new JsonError("fireInfo", ConnectorHelpers.IJ(e));
        }
      }

    }

    private string FormatLogValue(Object p_Object, string p_TypeAsString)
    {

      string ls_ParamValue = "";

      // Prepare the value.
      if (p_Object == null)
      {
        ls_ParamValue = "NULL";
      }
      else
      {
        ls_ParamValue = p_Object.ToString();
      }

      if (ConnectorHelpers.HM(ls_ParamValue) == false && StringUtil.Es(ls_ParamValue, "NULL") == false)
      {
        if (ConnectorHelpers.HM(p_TypeAsString) == true)
        {

          p_TypeAsString = "string";

        }
        else
        {

          p_TypeAsString = p_TypeAsString.ToLower();


        }

        if (p_TypeAsString.Equals("boolean"))
        {

          if (ls_ParamValue.ToLower().Equals("true"))
          {
            ls_ParamValue = "1";
          }
          else if (ls_ParamValue.ToLower().Equals("false"))
          {
            ls_ParamValue = "0";
          }

        }
        else if (p_TypeAsString.Equals("datetime"))
        {
          try
          {
            bool lb_GMT = false;
            if (ls_ParamValue.EndsWith("Z"))
            {
              lb_GMT = true;
            }

            ls_ParamValue = this.QuoteLiteral(RD.l(ls_ParamValue, lb_GMT, true).EO(""));

          }
          catch (Exception le_Exception)
          {
            throw new JsonError("normalizeValue", ConnectorHelpers.IJ(le_Exception));
          }
        }
        else if (p_TypeAsString.Equals("string"))
        {
          ls_ParamValue = this.QuoteLiteral((String)ls_ParamValue);
        }

      }

      return ls_ParamValue;
    }

    private string QuoteLiteral(string p_StringValue)
    {

      string ls_Sentence = "||";
      string ls_TextValue = "";
      bool lb_IsLiteral = false;

      for (int li_Index = 0; li_Index < p_StringValue.Length; li_Index++)
      {

        char lc_Character = p_StringValue[li_Index];

        switch (lc_Character)
        {

          case '\t':
          case '\r':
          case '\n': // Control characters are written as hex literals.
          case '\'': // The delimiter is written as a hex literal.
          case ';': // The command delimiter is written as a hex literal.
            if (lb_IsLiteral == true) { ls_TextValue += "' "; lb_IsLiteral = false; }
            if (ls_TextValue.Length > 0) { ls_TextValue += ls_Sentence + " "; }
            ls_TextValue += ToHexLiteral(lc_Character) + " ";
            break;

          default:
            if (lb_IsLiteral == false)
            {
              if (ls_TextValue.Length > 0) { ls_TextValue += ls_Sentence + " "; }
              ls_TextValue += "'";
              lb_IsLiteral = true;
            }
            ls_TextValue += lc_Character;
            break;
        }

      }

      if (lb_IsLiteral == true)
      {
        // Close the open literal.
        ls_TextValue += "'";
      }

      return ls_TextValue;
    }

    private string ToHexLiteral(char p_Character)
    {
      // Uses a dictionary...
      return "x'" + DataConnection.HexDigits[p_Character >> 4 & 0x0F] + DataConnection.HexDigits[(p_Character & 0x0F)] + "'";
    }
    #endregion

    #region [Connection management]

    public void ResetConnection()
    {
      
      // Execute the close function.
      this.CloseConnection();

    }
 
    protected internal bool IsRsdFile(string p_NormalizeName)
    {

      // Check that the filepath ends in rsd.
      bool lb_Value = this.GetLowerExtension(p_NormalizeName).Equals(".rsd");
      return lb_Value;

    }

    public ReadOnlyList<IDataRow> GetFunctions(string p_TablePattern)
    {

      // Get the table collection.
      ReadOnlyList<IDataRow> lo_Tables = this.QueryTables(T.VIEWS, p_TablePattern, false, false);

      return lo_Tables;

    }

    public ReadOnlyList<IDataRow> GetTables(string p_TablePattern)
    {

      // Get the table collection.
      ReadOnlyList<IDataRow> lo_Tables = this.QueryTables(T.TABLES, p_TablePattern, false, false);

      return lo_Tables;

    }

    public void TestConnection()
    {

      // Skip further testing...
      if (this.qg != null)
      {
        return;
      }

      // Premature test.
      string ls_Test = string.Concat(FieldNames.Hl, ".", FieldNames.IE);
      if (ConnectorHelpers.Ey(ConnectorHelpers.EX(this.GetFullLocation(), ls_Test)) || this.GetSchemaProvider().Cz(ls_Test))
      {

        // Calculate the name of the test.
        string ls_Path = ConnectorHelpers.EX(this.GetFullLocation(), ls_Test);

        // Retrieve the bypass result, if any.
        IApiCommand lo_Bypass = null;
        if (OperationRegistry.FallbackOperationTypes != null && OperationRegistry.FallbackOperationTypes.ContainsKey(ls_Path) == true)
        {
          lo_Bypass = (IApiCommand)AB.Ek(OperationRegistry.FallbackOperationTypes.EC(ls_Path));
        }

        // Run the test.
        if (lo_Bypass == null)
        {
          this.ExecuteRequest(ls_Path, null, 0, Y.passthrough);
        }
        else
        {
          this.ExecuteResource(lo_Bypass, null, 0, Y.passthrough);
        }

      }
      else
      {
        throw ResourceText.p("ConnectionException", "This provider does not support testing connections.", new object[0]);
      }

    }

    private string GetLowerExtension(string p_CommandText)
    {

      // Extract the filepath.
      string ls_Filepath = null;
      ls_Filepath = this.GetExtension(p_CommandText);
      string ls_Lowercase = ls_Filepath != null ? ls_Filepath.ToLower() : ls_Filepath;

      return ls_Lowercase;

    }

    private string GetExtension(string p_CommandText)
    {

      if (p_CommandText == null)
      {
        return null;
      }

      int li_Index = p_CommandText.LastIndexOf(".");
      if (li_Index == -1)
      {
        return "";
      }

      return StringUtil.R(p_CommandText, li_Index, p_CommandText.Length);

    }

    private bool IsReplicationLogEnabled()
    {


      bool lb_Result = false;

      try
      {
        lb_Result = ConnectorHelpers.HM(this.GetStringProperty(ReplicationLogFolderSetting, "")) == false;
      }
      catch (Exception) { }

      return lb_Result;

    }

    #region [Property accessors]

    public bool GetBoolProperty(string p_PropertyName, bool p_Default)
    {

      try
      {

        // Get the property by its name.
        string ls_Value = this.connectionProperties.EC(p_PropertyName.ToLower());
        return ls_Value == null || ls_Value.Length <= 0 ? p_Default : BoolParser.up(ls_Value);

      }
      catch (Exception)
      {
        return p_Default;
      }

    }

    public string GetStringProperty(string p_PropertyName, string p_Default)
    {

      // Get the property by its name.
      String ls_Value = this.connectionProperties.EC(p_PropertyName.ToLower());

      return ls_Value != null ? ls_Value : p_Default;

    }

    public ReadOnlyList<String> GetPropertyNames()
    {
      ReadOnlyList<String> transientPropertyTable = new ReadOnlyList<String>();

      IParamEnumerator enumerator = this.connectionProperties.ER();
      while (enumerator.Ew())
      {
        String sPropertyName = (String)enumerator.Ed();
        transientPropertyTable.Add(sPropertyName);
      }

      return transientPropertyTable;
    }

    #endregion

    #endregion

    #region [Command execution, logging, and notifications]

    public ItemList ExecuteRequest(string p_Body, ParamCollection p_Properties, int p_Verb, Y p_Purpose)
    {

      // Refresh the OAuth state when required.
      this.RefreshOAuth(p_Purpose);

      // Refresh connection info management, when necessary.
      if (this.AuthFilter != null)
      {
        this.AuthFilter.H(p_Properties);
      }

      // Invoke the overload.
      ItemList lsa_RecordSet = this.ExecuteCore(p_Body, p_Properties, p_Verb, p_Purpose);

      return lsa_RecordSet;
    }

    public ItemList ExecuteResource(IApiCommand p_Descriptor, ParamCollection p_Properties, int p_Verb, Y p_Purpose)
    {

      // Refresh the OAuth state when required.
      this.RefreshOAuth(p_Purpose);

      // Refresh connection info management, when necessary.
      if (this.AuthFilter != null)
      {
        this.AuthFilter.H(p_Properties);
      }

      // Invoke the overload.
      ItemList lsa_RecordSet = this.ExecuteCore(p_Descriptor, p_Properties, p_Verb, p_Purpose);

      return lsa_RecordSet;
    }

    /// <summary>
    /// Determines whether to use OAuth or not.
    /// </summary>
    private void RefreshOAuth(Y p_Purpose)
    {

      // Check if it is feasible to use OAuth or not.
      Boolean lb_UseOAuth = OperationRegistry.ConnectionSettings.I("UseOAuthForSchemaQuery");

      // Check if this is a schema query.
      Boolean lb_IsSchemaQuery = p_Purpose == Y.from_schema;
      Boolean lb_IsInfoQuery = p_Purpose == Y.process_sp;

      // Determine whether to use OAuth or not.
      Boolean lb_UsingOAuth = this.oauthManager != null && this.oauthManager.d() && !(lb_IsInfoQuery || (lb_IsSchemaQuery && !lb_UseOAuth));
      if (lb_UsingOAuth == true)
      {
        this.oauthManager.R();
      }

    }

    internal ItemList ExecuteCore(object p_Body, ParamCollection p_Properties, int p_Verb, Y p_Purpose)
    {

      if (p_Properties == null)
      {
        p_Properties = new ParamCollection();
      }

      // Make sure we refresh the cache service object state before processing any queries
      if (this.httpRequest == null)
      {
        this.OpenConnectionCore();
      }

      // refresh passthrough values
      this.httpRequest.Ef();

      // Apply object quoting style settings, if available.
      ((IOperationHost)this.httpRequest.EQ()).EV().avq.akv = true;
      ((IOperationHost)this.httpRequest.EQ()).EV().avq.akw = true;

      // Info requests are flagged for the cache service.
      bool lb_RetryQuery = false;

      if (p_Properties.Contains("@info") == true)
      {
        lb_RetryQuery = true;
      }

      // Attach cache service to the internal cache service processor instance.
      GP lc_CacheService = new GP(this.httpRequest.EQ(), lb_RetryQuery);
      this.httpRequest.Ew(lc_CacheService);

      // Send properties.
      if (this.connectionProperties != null)
      {

        // Determine the type of passthrough we are using.
        if (p_Purpose == Y.passthrough)
        {

          // Copy the current values.
          IDataRow ldi_Beacon = this.httpRequest.ET();
          ldi_Beacon.EH(this.httpRequest.Ea());

          // Copy the connection properties.
          IParamEnumerator lo_Properties = this.connectionProperties.ER();
          while (lo_Properties.Ew())
          {
            String ls_Name = (String)lo_Properties.Ed();
            p_Properties.Eb(ls_Name, this.connectionProperties.EC(ls_Name));
          }
        }

        // Build an array of passthroughs.
        GS[] lsa_Passthroughs = null;
        int li_Passthroughs = 1;

        // Check the authorization filter.
        if (this.AuthFilter != null)
        {

          // Check if the definition asks for schema caching.
          SD lcb_Body = this.AuthFilter.s();
          if (lcb_Body.Ju() != null)
          {
            // Apply the change.
            this.cacheSchema = true;
          }

          // Update the amount of passthroughs.
          li_Passthroughs++;

        }

        // Check the request filter.
        if (this.RequestFilter != null)
        {

          // Update the amount of passthroughs.
          li_Passthroughs++;

        }

        // Check the response filter.
        if (this.ResponseFilter != null)
        {

          // Update the amount of passthroughs.
          li_Passthroughs++;

        }

        // Prepare the passthroughs.
        lsa_Passthroughs = new GS[li_Passthroughs];

        // Work out the passthrough list.
        li_Passthroughs = 0;
        lsa_Passthroughs[li_Passthroughs++] = new GU(this);

        // Work out additional passthrough.
        if (this.AuthFilter != null)
        {
          lsa_Passthroughs[li_Passthroughs++] = this.AuthFilter;
        }

        // Check the request filter.
        if (this.RequestFilter != null)
        {
          lsa_Passthroughs[li_Passthroughs++] = this.RequestFilter;
        }

        // Check the response filter.
        if (this.ResponseFilter != null)
        {
          lsa_Passthroughs[li_Passthroughs++] = this.ResponseFilter;
        }

        this.httpRequest.Ey(lsa_Passthroughs);
      }

      // Map the verb to the HTTP method.
      switch (p_Verb)
      {

        case 0:
          p_Properties.Eb("@x-http-method", "GET");
          break;

        case 1:
          p_Properties.Eb("@x-http-method", "POST");
          break;

        case 2:
          p_Properties.Eb("@x-http-method", "MERGE");
          break;

        case 3:
          p_Properties.Eb("@x-http-method", "DELETE");
          break;

        case 4:
          p_Properties.Eb("@x-http-method", "GETDELETED");
          break;
      }

      // Configure the query.
      this.httpRequest.Ed(p_Properties);

      // Send connection string properties.
      IParamEnumerator lo_Enumerator = this.connectionProperties.ER();

      // Enable passthrough processing.
      ((IRecordSource)this.httpRequest.Ea()).EC(true);

      while (lo_Enumerator.Ew())
      {
        string ls_Name = (string)lo_Enumerator.Ed();

        // Passthroughs start with Pseudo: at the driver level.
        if (ls_Name.ToLower().StartsWith("pseudo:") == true)
        {
          string ls_Property = StringUtil.Eu(ls_Name, "pseudo:".Length);
          this.httpRequest.Ea().EM(ls_Property, this.connectionProperties.EC(ls_Name));

        }

      }

      // Apply the filter and schema definitions of the table when reading records.
      if (p_Purpose == Y.from_table && this.AuthFilter != null)
      {

        // Read the current definition.
        SD lo_Body = this.AuthFilter.s();
        if (lo_Body.z() != null && lo_Body.z().aew != null)
        {

          Object lo_AccessTokenManagerDefn = lo_Body.z().aew.X(this.FunctionRegistry);
          if ( lo_AccessTokenManagerDefn.Equals(false) )
          {
            return new ItemList();
          }
          else if (lo_AccessTokenManagerDefn.Equals(true))
          {
            lo_Body.z().aew = null;
          }
          else
          {
            lo_Body.z().aew = (FilterNode)lo_AccessTokenManagerDefn;
          }
          
        }

        if ( lo_Body.a() != null ) { 

          // Let passthrough override columns, verbs and names.
          IDataRow lfo_Passthroughs = this.httpRequest.Ea();
          ((IRecordSource)lfo_Passthroughs).EC(true);

          // Pass the schema of every column.
          foreach (SS ls_Column in lo_Body.a().p)
          {
            lfo_Passthroughs.EM("columnname#", ls_Column.afp);
            lfo_Passthroughs.EM("datatype#", ls_Column.E);
            lfo_Passthroughs.EM("rsbdatatype#", ls_Column.l());
            lfo_Passthroughs.EM("iskey#", "" + ls_Column.afr);
            lfo_Passthroughs.EM("columnsize#", ls_Column.J != null ? ls_Column.J : "");
            lfo_Passthroughs.EM("isnullable#", "" + ls_Column.afq);
            lfo_Passthroughs.EM("columndefault#", ls_Column.H != null ? ls_Column.H : "");
            lfo_Passthroughs.EM("autoincrement#", "" + ls_Column.afs);
          }

        }

      }

      // Work out the query type.
      if (p_Body is IApiCommand)
      {
        this.httpRequest.ER((IApiCommand)p_Body);
      }
      else
      {

        // Normalize the query.
        string ls_CommandText = (string)p_Body;

        // Open the script directly when it exists or for comments.
        if (p_Purpose == Y.comment || new PathHelper(ls_CommandText).Ey() == true)
        {
          this.OpenScript(ls_CommandText);
        }
        else
        {

          // Calculate the successful paths.
          string ls_Folder = this.GetFilePath(this.GetFullLocation(), false);
          string ls_File = ConnectorHelpers.Eu(this.httpRequest.EQ(), ls_CommandText);
          string ls_Extension = ConnectorHelpers.Ek(this.httpRequest.EQ(), ls_CommandText);

          string ls_Output = ConnectorHelpers.EX(ls_Folder, ls_File);

          if (ConnectorHelpers.Ey(ls_Output) == true)
          {
            // No changes necessary.
            this.OpenScript(ls_Output);
          }
          else
          {

            // Determine if the path involves a dynamic schema.
            string ls_Conversion = this.GetSchemaProvider().CO(ls_File);

            // Report unknown objects.
            if (ConnectorHelpers.HM(ls_Conversion) == true)
            {

              String ls_Exact = ls_Extension;
              
              // Prefix the schema, if any.
              String asSchema = this.GetSchemaName();
              if (asSchema != null && asSchema.Length > 0) {
                  ls_Exact = asSchema + "." + ls_Exact;
              }

              throw ResourceText.p("ConnectionException", "Invalid object name '{0}'.", new object[] { ls_Exact });

            }

            // Migrate.
            this.ConvertSchema(ls_Conversion, ls_File, ls_Folder);

          }

        }

      }

      // Attach cache service information to the current instance for later use.
      this.lastResultRow = lc_CacheService.s();

      // Execute the connection passthrough.
      ItemList lsa_Results = lc_CacheService.u();

      // Release the local declaration.
      lc_CacheService.C();

      // Close cache service external context.
      this.httpRequest.Ef();

      // Cleanup state variables.
      this.ResultTruncated = false;

      // Flag truncated results when a row limit is set.
      if (this.RowLimit != -1 && lsa_Results.Ed() > this.RowLimit && p_Purpose == Y.from_table)
      {
        this.ResultTruncated = true;
      }

      // Return the result.
      return lsa_Results;
    }


    private void ConvertSchema(string p_Conversion, string p_File, string p_Folder)
    {

      // Convert it.
      IOperationContext io_Args = this.httpRequest.EQ();
      ConnectionScope lo_Conversion = ((IOperationHost)io_Args).EV();
      wj lo_Parser = new wj(null);
      lo_Conversion.HJ().aku = true;
      lo_Conversion.HJ().N = this.GetLocation();
      lo_Parser.p(p_Folder, p_File, p_Conversion, null, null);
      lo_Parser.JO(lo_Conversion);
    }

    private void OpenScript(string p_CommandText)
    {

      // Open the path to the file.
      IOperationContext ln_Args = this.httpRequest.EQ();
      ((IOperationHost)ln_Args).Jf(p_CommandText);

    }

    public void ClearPendingPage()
    {

      // Stop the paging.
      this.pendingPage = null;

    }

    internal string BuildConnectionString(bool p_SkipLocalOnlyAttrs)
    {

      // Normalize the connection string.
      StringBuilder lsb_Normalized = new StringBuilder();

      ItemList li_Keys = new ItemList();

      // Get all the keys.
      IParamEnumerator lo_Enumerator = this.connectionProperties.ER();

      // Fill the list.
      while (lo_Enumerator.Ew())
      {
        string ls_Key = (string)lo_Enumerator.Ed();
        li_Keys.Add(ls_Key);
      }

      // Sort it.
      li_Keys.Sort();

      // Write them all.
      for (int position = 0; position < li_Keys.Ed(); position++)
      {
        string ls_Key = (string)li_Keys.EG(position);
        string ls_Value = this.connectionProperties.EC(ls_Key);

        // Skip empty values and the connection object.
        if (ls_Value.Equals("") == true || ls_Key.Equals(ConnectionObjectSetting))
        {
          continue;
        }

        // Skip local-only properties if requested.
        if (p_SkipLocalOnlyAttrs == true && ls_Key.StartsWith("_"))
        {
          continue;
        }

        // Skip properties that are not part of the cache key if requested.
        if (p_SkipLocalOnlyAttrs == true && this.IsCacheKeyProperty(ls_Key) == false)
        {
          continue;
        }


        // Quote the value.
        ls_Value = "\"" + ls_Value.Replace("\"", "\"\"") + "\"";

        // Append the connection string separator.
        if (lsb_Normalized.Length > 0)
        {
          lsb_Normalized.Append(";");
        }

        // Add the name.
        lsb_Normalized.Append(ConnectorHelpers.HH("{0}={1}", new string[] { ls_Key, ls_Value } ));

      }

      // Convert it to a string.
      string ls_Return = lsb_Normalized.ToString();

      return ls_Return;

    }

    public void SavePagingToken(IDataRow p_Command, ParamCollection r_Properties, string p_CommandText, RequestAuthorizer r_Catalog)
    {

      // Read the token of the next page from the last row.
      String ls_Table = p_Command.Jz(FacebookConnector.E.pt);

      if (ls_Table != null && !ls_Table.Equals("")
          && (this.pendingPage == null || !ls_Table.Equals(this.pendingPage.J)))
      {
        // Store the token for the next request.
        r_Properties.Eb(FacebookConnector.E.pt, ls_Table);

        // Create new information.
        PagingState ln_Result = new PagingState();
        ln_Result.J = ls_Table;
        ln_Result.tw = r_Properties;
        ln_Result.tx = r_Catalog;
        ln_Result.p = p_CommandText;

        // Store the information for fetching the next page.
        this.pendingPage = ln_Result;
      }
      else
      {
        // Cancel the prefetch request.
        this.pendingPage = null;
      }

    }

    public ReadOnlyList<IDataRow> GetTablesByType(T p_SchemaCollection, string p_TablePattern)
    {

      // Get the table collection.
      ReadOnlyList<IDataRow> lo_Tables = this.QueryTables(p_SchemaCollection, p_TablePattern, false, false);

      return lo_Tables;

    }

    public ReadOnlyList<IDataRow> QueryTables(T p_SchemaCollection, string p_TablePattern, bool p_ReturnRawRows, bool p_CollectMetadata)
    {

      // Run the core algorithm.
      ReadOnlyList<IDataRow> lo_Tables = this.QueryTableSchemaCore(p_SchemaCollection, p_TablePattern, p_ReturnRawRows, true, p_CollectMetadata);

      return lo_Tables;
    }

    /// <summary>
    /// Returns the tables of the given type, reading the script files, the embedded scripts and the schema queries.
    /// </summary>
    public ReadOnlyList<IDataRow> QueryTableSchemaCore(T p_SchemaCollection, string p_TablePattern, bool p_ReturnRawRows, bool p_LogQuery, bool p_CollectMetadata)
    {

      // Lock this operation for its execution.
      lock (DataConnection.SyncRoot)
      {

        // Execute the provided queries.
        LineBuilder lo_Message = new LineBuilder();

        lo_Message.EC("Executed table schema query: Table Pattern: [" + p_TablePattern + "], ");

        long ln_Start = jv.Ed();

        // Check whether a table pattern was provided.
        bool lb_HasPattern = ConnectorHelpers.HM(p_TablePattern) == false;

        // Return collections.
        ReadOnlyList<IDataRow> lsb_Output = new ReadOnlyList<IDataRow>();

        // Perform data definition queries.
        try
        {

          ParamCollection lo_Properties = new ParamCollection();
          ReadOnlyList<IDataRow> lsb_Results = new ReadOnlyList<IDataRow>();
          List<string> lsb_Names = new List<string>();

          // Fetch from the cache the information returned by a previous execution of this query.
          IDataRow lo_Catalog = this.GetCachedTable(connectionKey, p_TablePattern, p_SchemaCollection, SchemaCacheSeconds);
          if (lo_Catalog != null)
          {

            // Read the dynamic flag.
            bool lb_Dynamic = BoolParser.up(lo_Catalog.Jz(FieldNames.HI));
            if (lb_Dynamic == false || p_CollectMetadata == true)
            {

              // Store the results on the cache collection.
              lsb_Results.Add(lo_Catalog);

              // Store the name in the table.
              lsb_Names.Add(p_TablePattern.ToUpper());
            }
          }

          // Query the definitions when nothing was cached.
          if (lsb_Results.Ef() <= 0)
          {

            // Build the schema queries.
            string ls_SPQuery = "";
            string ls_SCQuery = "";

            // Pick the query for the requested type.
            T lo_Schema = p_SchemaCollection;
            switch (lo_Schema)
            {

              case T.VIEWS:
                ls_SPQuery = FieldNames.HO + "." + FieldNames.IE;
                ls_SCQuery = FieldNames.HO;
                break;
              case T.TABLES:
              default:
                ls_SPQuery = FieldNames.HQ + "." + FieldNames.IE;
                ls_SCQuery = FieldNames.HQ;
                break;

            }

            bool lb_Exit = false;

            // Read the script based definitions.
            ReadOnlyList<IDataRow> lsb_AKQResult = QuerySchemaRows(p_SchemaCollection, p_TablePattern);

            // Fetch the information results.
            foreach (IDataRow lfsi_Table in lsb_AKQResult)
            {

              // Fetch the table name.
              string ls_Table = lfsi_Table.Jz(FieldNames.Hp);

              // Read the dynamic flag.
              bool lb_Dynamic = BoolParser.up(lfsi_Table.Jz(FieldNames.HI));

              // Store on cache for later.
              this.CacheTable(connectionKey, ls_Table, lfsi_Table, p_SchemaCollection, SchemaCacheSeconds);

              // Skip the dynamic results.
              if (lb_Dynamic == true && p_CollectMetadata == false)
              {
                continue;
              }

              // Store the maching table.
              if (ls_Table != null && ls_Table.Length > 0)
              {
                lsb_Results.Add(lfsi_Table);
                lsb_Names.Add(ls_Table.ToUpper());
              }

            }

            // Stop when the requested table was found.
            if (lb_HasPattern == true)
            {
              lb_Exit = lsb_Names.Count > 0;
            }

            // Execute the schema query, if any.
            if (lb_Exit == false && (ConnectorHelpers.Ey(ConnectorHelpers.EX(this.GetFullLocation(), ls_SPQuery)) || this.GetSchemaProvider().Cz(ls_SPQuery)))
            {

              // Calculate the operation descriptor path.
              string ls_Path = ConnectorHelpers.EX(this.GetFullLocation(), ls_SPQuery);

              // Pass the table name when a pattern was provided.
              if (lb_HasPattern == true)
              {
                lo_Properties.Eb("TableName", p_TablePattern);
              }

              // Prepare the cache files.
              ReadOnlyList<IDataRow> lo_Output = null;
              UY ldi_Cache = null;

              try
              {

                // Read the results from the metadata cache, when enabled.
                if (this.ShouldCacheMetadata() == true)
                {
                  ldi_Cache = this.OpenCacheConnection(GetCacheProvider(), GetCacheConnectionString());
                  try
                  {
                    lo_Output = this.ReadTableRows(ldi_Cache, ls_SCQuery, p_TablePattern);
                  }
                  catch (Exception)
                  {
                    lo_Output = null;
                  }
                }

                // Execute the query when nothing was cached.
                if (lo_Output == null || lo_Output.Ef() < 1)
                {

                  // Fetch the information results.
                  IApiCommand lo_Bypass = null;
                  if (OperationRegistry.FallbackOperationTypes != null && OperationRegistry.FallbackOperationTypes.ContainsKey(ls_Path) == true)
                  {
                    lo_Bypass = (IApiCommand)AB.Ek(OperationRegistry.FallbackOperationTypes.EC(ls_Path));
                  }

                  // Retrieve the results.
                  ItemList lo_Items = null;
                  if (lo_Bypass == null)
                  {
                    lo_Items = this.ExecuteRequest(ls_Path, lo_Properties, 0, Y.from_schema);
                  }
                  else
                  {
                    lo_Items = this.ExecuteResource(lo_Bypass, lo_Properties, 0, Y.from_schema);
                  }

                  lo_Output = PR.V(lo_Items);

                  // Store on cache.
                  if (this.ShouldCacheMetadata() == true)
                  {
                    try
                    {
                      InsertTableRows(ldi_Cache, ls_SCQuery, lo_Output);
                    }
                    catch (Exception)
                    {
                      // Internal failure... continue.
                    }
                  }
                }

              }
              finally
              {
                CloseCacheConnection(ldi_Cache);
              }

              // Copy the results.
              foreach (IDataRow lfsi_Table in lo_Output)
              {

                // Fetch the table name.
                string ls_Table = lfsi_Table.Jz(FieldNames.Hp);

                // Ignore picked names.
                if (ls_Table == null || ls_Table.Length <= 0 || lsb_Names.Contains(ls_Table.ToUpper()) == true)
                {
                  continue;
                }

                // Read the dynamic flag.
                bool lb_Dynamic = BoolParser.up(lfsi_Table.Jz(FieldNames.HI));

                // Store on cache for later.
                this.CacheTable(connectionKey, ls_Table, lfsi_Table, p_SchemaCollection, SchemaCacheSeconds);

                // Skip dynamic results unless all the metadata is collected.
                if (lb_Dynamic == true && p_CollectMetadata == false)
                {
                  continue;
                }

                // Store the maching table.
                lsb_Names.Add(ls_Table);
                lsb_Results.Add(lfsi_Table);

              }
            }
          }


          // Sort the instances.
          if (lsb_Names.Count > 1)
          {
            lsb_Names.Sort();
          }

          // Search for exact names.
          string ls_Alias = FieldNames.Hp;
          foreach (string ls_Name in lsb_Names)
          {

            // Compile the instances.
            foreach (IDataRow lsi_Result in lsb_Results)
            {

              // Skip invalid values.
              string ls_Result = lsi_Result.Jz(ls_Alias);
              if (NameComparer.ER(ls_Result, ls_Name) == false)
              {
                continue;
              }

              // Ignore names that don't match the pattern.
              if (lb_HasPattern == true && NameComparer.ER(ls_Result, p_TablePattern) == false)
              {
                continue;
              }

              // Add the next instance to the results.
              if (p_ReturnRawRows == true)
              {
                lsb_Output.Add(lsi_Result);
              }
              else
              {

                // Compile the matched database name.
                string ls_Database = null;
                if (OperationRegistry.ConnectionSettings.b("SupportSchemaName", false) == true)
                {
                  ls_Database = lsi_Result.Jz(FieldNames.HJ) /* DBNAME */;
                }

                // Compile the matched result.
                IDataRow lfsi_Output = FieldNames.E(ls_Database, ls_Result, p_SchemaCollection, lsi_Result.Jz(FieldNames.EO) /* PROPS */);
                lsb_Output.Add(lfsi_Output);

              }

              // Quit processing for the given name.
              break;

            }

            // Get out when quering for exact names.
            if (lb_HasPattern == true && lsb_Output.Ef() > 0)
            {
              break;
            }

          }

        }
        catch (Exception le_Exception)
        {

          // Log this exception.
          lo_Message.EC("Error: " + ConnectorHelpers.IJ(le_Exception));

          if (p_LogQuery == true)
          {
            LogMessage(lo_Message.El(), 1);
          }

          // Throw further.
          throw le_Exception;

        }

        // Calculate ellapsed time.
        long ln_Stop = jv.Ed();

        // Log this task if required.
        lo_Message.EC("Success: " + lsb_Output.Ef() + " results (" + ( ln_Stop - ln_Start ) + " ms)");

        if (p_LogQuery == true)
        {
          LogMessage(lo_Message.El(), 1);
        }

        // Return the collection.
        return lsb_Output;
      }
    }

    public ReadOnlyList<IDataRow> GetTableSchemaByType(T p_SchemaCollection)
    {

      // Execute the provided queries.
      ReadOnlyList<IDataRow> lo_Tables = this.QuerySchemaRows(p_SchemaCollection, (string)null);

      return lo_Tables;

    }

    public ReadOnlyList<IDataRow> QuerySchemaRows(T p_SchemaCollection, string p_TablePattern)
    {

      // Retrieve important information for later conditionals.
      bool lb_Dynamic = !(p_SchemaCollection == T.PROCEDURES);

      // Skip further processing when the start flag is false.
      ReadOnlyList<string> lsb_Tables = new ReadOnlyList<string>();
      ReadOnlyList<IDataRow> lsb_Output = new ReadOnlyList<IDataRow>();

      // The script files of the location.
      ReadOnlyList<IDataRow> lsb_Trash = new ReadOnlyList<IDataRow>();

      // List the script files when a location is set.
      if (GetLocation() != null && GetLocation() != "")
      {
        lsb_Trash = ListScriptFiles();
      }

      // Tune up real result tables.
      bool lb_Done = false;
      bool lb_Search = !ConnectorHelpers.HM(p_TablePattern);
      for (int li_Index = 0; li_Index < lsb_Trash.Ef(); li_Index++)
      {

        // Read the next file.
        IDataRow next = lsb_Trash.EC(li_Index);

        // Read the name of the file.
        string ls_Name = this.RemoveExtension(next.Jz("rsb:filename"));

        // Skip the files that don't match the requested name.
        if (lb_Search && (ls_Name.ToLower().Equals(p_TablePattern.ToLower()) == false))
        {
          continue;
        }

        // Determine whether the file is a table definition.
        bool lb_Executable = IsRsdFile(next.Jz("rsb:filename"));

        // Put only tables when wanted.
        if (lb_Dynamic && lb_Executable)
        {

          // Read the content.
          T lo_Methods = this.ParseMethods(next.Jz("rsb:methods"));

          // Discriminate by the supported methods.
          if (p_SchemaCollection == lo_Methods)
          {
            lsb_Tables.Add(ls_Name.ToUpper());  // Work around all case issues.
            IDataRow lsb_Table = PR.w();
            lsb_Table.EM(FieldNames.Hp, ls_Name);
            lsb_Table.EM(FieldNames.EO, next.Jz("rsb:properties"));
            lsb_Output.Add(lsb_Table);
          }


        }
        else if (lb_Dynamic == false && lb_Executable == false) {

          IDataRow lfsi_Table = PR.w();

          // Copy the name and the schema configuration.
          lsb_Tables.Add(ls_Name.ToUpper());  // Work around all case issues.
          lfsi_Table.EM(FieldNames.Hp, ls_Name);
          lfsi_Table.EM(FieldNames.EO, next.Jz("rsb:properties"));
          lsb_Output.Add(lfsi_Table);

        }

        // Break the loop once the name is found.
        if (lb_Search)
        {
          lb_Done = true;
          break;
        }

      }

      // Fetch the embedded definitions if not done.
      if (lb_Done == false)
      {

        // Fetch the embedded scripts.
        ReadOnlyList<IDataRow> lfsb_Procedures = this.GetEmbeddedScripts(p_TablePattern);

        for (int li_Index = 0; li_Index < lfsb_Procedures.Ef(); li_Index++)
        {

          // Skip known tables.
          string ls_Table = lfsb_Procedures.EC(li_Index).Jz("embeddedname");
          if (lsb_Tables.Contains(this.RemoveExtension(ls_Table.ToUpper())))
          {
            continue;
          }

          // Skip the system scripts.
          if (ls_Table.ToUpper().StartsWith("SYS_") == true)
          {
            continue;
          }
          else if (lb_Dynamic && ls_Table.EndsWith(".RSD"))
          {
            IDataRow lsb_Table = PR.w();
            T lo_Methods = this.ParseMethods(lfsb_Procedures.EC(li_Index).Jz("info:methods"));

            // Discriminate by the supported methods.
            if (p_SchemaCollection == lo_Methods)
            {
              lsb_Tables.Add(this.RemoveExtension(ls_Table).ToUpper());  // Work around all case issues.
              lsb_Table.EM(FieldNames.Hp, this.RemoveExtension(ls_Table));
              lsb_Table.EM(FieldNames.EO, lfsb_Procedures.EC(li_Index).Jz("info:properties"));
              lsb_Output.Add(lsb_Table);
            }

          }
          else if (lb_Dynamic == false && ls_Table.EndsWith(".RSD") == false)
          {
            IDataRow lsb_Table = PR.w();

            // Copy the name and the schema configuration.
            lsb_Tables.Add(this.RemoveExtension(ls_Table).ToUpper());  // Work around all case issues.
            lsb_Table.EM(FieldNames.Hp, this.RemoveExtension(ls_Table));
            lsb_Table.EM(FieldNames.EO, lfsb_Procedures.EC(li_Index).Jz("info:properties"));
            lsb_Output.Add(lsb_Table);
          }

        }
      }

      return lsb_Output;
    }

    private ReadOnlyList<IDataRow> GetEmbeddedScripts(string p_TableName)
    {

      // Prepare the info request.
      ParamCollection lo_Properties = new ParamCollection();

      // Build the schema list.
      LookupHolder lo_Database = this.GetSchemaProvider();

      // Build a blank list for storing non duplicated tables.
      ReadOnlyList<IDataRow> lo_Output = new ReadOnlyList<IDataRow>();

      // Get the exact schema lists.
      string[] lsa_Schemas = lo_Database.bQ();

      // Fill the information structure as SYS does not requires query parameters.
      lo_Properties.Eb("@info", "1");

      // Check whether a name was requested.
      bool lb_Filter = !ConnectorHelpers.HM(p_TableName);

      // Run an info process on every file.
      foreach (string ls_Schema in lsa_Schemas)
      {

        // Read the name without the extension.
        string ls_Filename = this.RemoveExtension(ls_Schema);

        // Determine whether the file can be picked or not.
        if (lb_Filter && ls_Filename.ToLower().Equals(p_TableName.ToLower()) == false)
        {
          continue;
        }

        IDataRow lsi_Information = null;

        // Run the info operation.
        ItemList lo_Rows = this.ExecuteRequest(ls_Schema, lo_Properties, 1, Y.process_sp);

        // Check the status.
        if (lo_Rows.Ed() > 0)
        {
          lsi_Information = (IDataRow)lo_Rows.EX(0);
        }
        else
        {
          throw ResourceText.p("ConnectionException", "Unable to get the info item.", new object[0]);
        }

        // Rename the table to the file name...
        string ls_NewName = lsi_Information.Jz("info:name");
        ls_NewName = ls_NewName.Replace(" ", "");

        if (ls_Schema.EndsWith(".RSD"))
        {
          ls_NewName += ".RSD";
        }
        else
        {
          ls_NewName += ".RSB";
        }
        lsi_Information.EM("embeddedname", ls_NewName);

        // Store the results on the table.
        lo_Output.Add(lsi_Information);

        // Ignore further results if the name was specified.
        if (lb_Filter)
        {
          break;
        }

      }

      return lo_Output;

    }

    /// <summary>
    /// Removes extension from path.
    /// </summary>

    private string RemoveExtension(string p_FileURL)
    {
      string ls_Filename = System.IO.Path.GetFileNameWithoutExtension(p_FileURL);
      return ls_Filename;
    }


    /// <summary>
    /// Read the method types supported by the endpoint.
    /// </summary>
    private T ParseMethods(string p_Content)
    {

      // Prepare a list of methods.
      ItemList lsb_Methods = new ItemList();

      // Handle empty contents.
      if ( p_Content == null || p_Content == "")
      {
        return T.VIEWS;
      }

      // Handle GET only.
      if ( p_Content.Contains(",") == false ) 
      {
        if ( StringUtil.Es(p_Content, "GET" ) ) { 
          return T.VIEWS;
        } else {
          throw ResourceText.p("ConnectionException", "Invalid method {0} found in the script.", new object[] { p_Content } );
        }
      }

      // Break rows apart.
      String[] lgaMethods = ConnectorHelpers.O(p_Content, true, ", ");
      foreach (string row in lgaMethods)
      {

        // Get the next method and add it to the list.
        lsb_Methods.Add(row.ToUpper());
      }

      if (lsb_Methods.Contains("GET") == true)
      {

        // Tables also support other methods.
        if (lsb_Methods.Ed() > 1)
        {
          return T.TABLES;
        }
        else
        {
          return T.VIEWS;
        }

      }
      else
      {
        throw ResourceText.p("ConnectionException", "Invalid method {0} found in the script.", new object[]{ p_Content } );
      }

    }

    private ReadOnlyList<IDataRow> ListScriptFiles()
    {

      // Prepare to return a finite result.
      string ls_Folder = this.GetSchemaName();
      string ls_Extension = "";

      // Work out the location path.
      if ( ConnectorHelpers.HM(ls_Folder) == false) 
      {
        ls_Extension = ConnectorHelpers.EQ(this.GetFullLocation() );
      } 
      else 
      {
        ls_Extension = ConnectorHelpers.EQ(this.GetLocation());
      }

      // Build the properties.
      ReadOnlyList<IDataRow> lo_Files = new ReadOnlyList<IDataRow>();

      if (ls_Extension != null && ls_Extension.Equals("") == false)
      {

        // Compile all the properties.
        DirectoryInfo lo_Folder = new DirectoryInfo(ls_Extension);
        FileInfo[] lo_Documents = lo_Folder.GetFiles("*.*");

        // Generate matching rows.
        foreach (FileInfo lfo_File in lo_Documents)
        {

          // Read the extension.
          string ls_Document = lfo_File.Name.ToLower();
          if ((ls_Document.EndsWith(".rsb") || ls_Document.EndsWith(".rsd")) && ls_Document.StartsWith(FieldNames.IJ) == false)
          {

            // Build the file row.
            IDataRow lsi_File = PR.w();
            lsi_File.EM("rsb:fullpath", lfo_File.FullName);
            lsi_File.EM("rsb:filename", lfo_File.Name);
            lo_Files.Add(lsi_File);

          }

        }

        // Calculate the method types.
        foreach (IDataRow lfsi_File in lo_Files)
        {

          // Read the next filename.
          string ls_FileURL = lfsi_File.Jz("rsb:fullpath");

          // Build a feature.
          wj lo_File = new wj(ls_FileURL);
          lo_File.Eu();

          fU lfo_Feature = lo_File.atk.EE();
          if (lfo_Feature != null)
          {
            lfsi_File.EM("rsb:methods", lfo_Feature.avc);
            lfsi_File.EM("rsb:properties", lfo_Feature.avd);
          }

        }

      }

      return lo_Files;
    }

    public ReadOnlyList<IDataRow> GetColumnsForTable(string p_CommandText)
    {

      // Execute the provided query.
      ReadOnlyList<IDataRow> lo_ResultSet = this.QueryColumns(p_CommandText, RequestFactory.M.sql );

      return lo_ResultSet;

    }

    public ReadOnlyList<IDataRow> GetColumnsOrPseudo(string p_CommandText)
    {

      // Get the type for the input.
      Pq lw_Type = FieldNames.J(this.GetFullLocation(), this.GetSchemaProvider(), p_CommandText);

      // Build an exclusive result set for the input alone.
      ReadOnlyList<IDataRow> lo_Results = new ReadOnlyList<IDataRow>();

      // Get inputs only.
      if (lw_Type == Pq.MIXED)
      {

        // Execute the typeless query.
        ReadOnlyList<IDataRow> lo_Result = this.GetTableColumnsWithPattern(p_CommandText, "*=*");

        // Keep the inputs.
        foreach (IDataRow lsi_Column in lo_Result)
        {

          string ls_Type = lsi_Column.Jz("info:type");
          if ("INPUT".Equals(ls_Type.ToUpper()) == true)
          {
            lo_Results.Add(lsi_Column);
          }

        }
      }
      // Build from memory when possible.
      else if (lw_Type == Pq.PSEUDOCOLUMN)
      {

        // Get the list of pseudocolumns of the provider.
        string[] lo_PseudoColumns = ConnectorHelpers.O(OperationRegistry.ConnectionSettings.V("PseudoColumns"), true, ",");
        foreach (string ls_Pseudo in lo_PseudoColumns)
        {

          // Build a list of fake results.
          lo_Results.Add(FieldNames.p(p_CommandText, ls_Pseudo, 0, "string", false, false));

        }

      }

      return lo_Results;
    }

    public ReadOnlyList<IDataRow> GetColumnsByMode(string p_CommandText, int p_Type)
    {

      // Resolve the logic parameter.
      RequestFactory.M ln_Type = RequestFactory.M.sql;

      if (p_Type == 0)
      {
        ln_Type = RequestFactory.M.sql;
      }
      else if (p_Type == 1)
      {
        ln_Type = RequestFactory.M.transact_sql;
      } 

      // Execute the provided query.
      ReadOnlyList<IDataRow> lo_ResultSet = this.QueryColumns(p_CommandText, ln_Type);

      return lo_ResultSet;

    }

    public ReadOnlyList<IDataRow> QueryColumns(string p_CommandText, RequestFactory.M p_Engine)
    {

      // Run the engine.
      ReadOnlyList<IDataRow> lo_ResultSet = this.ExecuteColumnQuery(p_CommandText, p_Engine, false, true);

      return lo_ResultSet;

    }

    public ReadOnlyList<IDataRow> ExecuteColumnQuery(string p_CommandText, RequestFactory.M p_Engine, bool p_FetchRealTypes, bool p_LogQuery)
    {

      // Prepare to lock this operation.
      object lo_Lock = this.GetCommandLock(p_CommandText);
      lock (lo_Lock)
      {

        // Collect the initial time.
        LineBuilder lo_Message = new LineBuilder();

        lo_Message.EC("Executed column schema query: [" + p_CommandText + "]. ");

        long ln_Start = jv.Ed();

        ReadOnlyList<IDataRow> lo_Results = null;
        ReadOnlyList<IDataRow> lsa_Parsing = new ReadOnlyList<IDataRow>();
        ReadOnlyList<IDataRow> lsa_Bypass = new ReadOnlyList<IDataRow>();

        // Execute the provided queries.
        try
        {

          // Determine the kind of the command text.
          Pq ln_Type = FieldNames.J(this.GetFullLocation(), this.GetSchemaProvider(), p_CommandText);

          // Expire the old cache entries and read the cached columns.
          this.ExpireCaches(120);
          lsa_Bypass = this.GetCachedColumns(connectionKey, p_CommandText, SchemaCacheSeconds);
          if (lsa_Bypass != null)
          {
            lsa_Parsing = lsa_Bypass;
            // Return exact values on PseudoColumn instead of fields.
            if (ln_Type == Pq.PSEUDOCOLUMN)
            {
              lsa_Parsing = this.BuildColumnMetadata(p_CommandText, lsa_Bypass, p_FetchRealTypes);
            }
          }
          else
          {
            // Return exact values on PseudoColumn instead of fields.
            if (ln_Type == Pq.PSEUDOCOLUMN)
            {
              lsa_Bypass = this.GetTableInfo(p_CommandText);
              lsa_Parsing = this.BuildColumnMetadata(p_CommandText, lsa_Bypass, p_FetchRealTypes);
            }
            else if ( ln_Type == Pq.MIXED ) { 
              lsa_Bypass = this.GetTableMetadata(p_CommandText);
              lsa_Parsing = lsa_Bypass;
            }
            
            this.CacheColumns(connectionKey, p_CommandText, lsa_Bypass, SchemaCacheSeconds);

          }

          // The transact sql engine uses the raw columns.
          if (p_Engine == RequestFactory.M.transact_sql)
          {
            lo_Results = lsa_Bypass;
          }
          else
          {
            lo_Results = lsa_Parsing;
          }

          // Add them to the result cache.
          if (this.AuthFilter != null)
          {
            this.AuthFilter.uv.Eb(p_CommandText.ToLower(), lsa_Bypass);
          }

          // Validate the existance of a successful query.
          if (lo_Results.Ef() <= 0)
          {
            throw ResourceText.p("ConnectionException", "Unable to retrieve columns for table [{0}].", new object[] { p_CommandText });
          }

        }
        catch (Exception le_Exception)
        {

          // Log this exception.
          lo_Message.EC("Error: " + ConnectorHelpers.IJ(le_Exception));

          if (p_LogQuery == true)
          {
            LogMessage(lo_Message.El(), 1);
          }

          // Throw further.
          throw le_Exception;

        }

        // Calculate ellapsed time.
        long ln_Stop = jv.Ed();

        // Log this task if required.
        lo_Message.EC("Success: " + lo_Results.Ef() + " results (" + (ln_Stop - ln_Start) + " ms)");

        if (p_LogQuery == true)
        {
          LogMessage(lo_Message.El(), 1);
        }

        // Return the catalog.
        return lo_Results;
      }
    }

    /// <summary>
    /// Returns the columns from a query.
    /// </summary>
    public ReadOnlyList<IDataRow> GetReferences(string p_CommandText, RequestFactory.M p_Engine)
    {

      // Fetch a result set.
      ReadOnlyList<IDataRow> lo_ResultSet = this.QueryColumns(p_CommandText, p_Engine);

      // Filter it for references.
      ReadOnlyList<IDataRow> lsb_ResultSet = new ReadOnlyList<IDataRow>();

      int li_Index = 0;

      // Get only output columns.
      while (li_Index < lo_ResultSet.Ef())
      {

        // Read the next column.
        IDataRow lfsi_Column = lo_ResultSet.EC(li_Index);

        // Read impact-related data. A column can only be edited if it is a raw value that belongs to the stem table.
        bool lb_CanBeEdited = ConnectorHelpers.El(lfsi_Column.Jz(FieldNames.Jl), false);
        string ls_Reference = lfsi_Column.Jz(FieldNames.Eu);

        // Check that the reference holds the table and the column.
        bool lb_IsAlias = !ConnectorHelpers.HM(ls_Reference);
        if (lb_IsAlias && ls_Reference.IndexOf(".") == -1)
        {
          throw ResourceText.p("ConnectionException", "Reference [{0}] does not contain table name and column name.", new object[] { ls_Reference});
        }

        // Skip processing if necessary.
        if (lb_CanBeEdited == true || lb_IsAlias == true)
        {

          // Adds only relevant properties.
          IDataRow lsb_Column = PR.w();
          lsb_Column.EM(FieldNames.acz, lfsi_Column.Jz(FieldNames.acz)); // LABEL
          lsb_Column.EM(FieldNames.acy, lfsi_Column.Jz(FieldNames.acy)); // DOCS
          lsb_Column.EM(FieldNames.acw, lfsi_Column.Jz(FieldNames.acw)); // NAME
          lsb_Column.EM(FieldNames.act, lfsi_Column.Jz(FieldNames.act)); // HANDLER
          lsb_Column.EM(FieldNames.Jl, lfsi_Column.Jz(FieldNames.Jl)); // READONLY

          // Store the table name and the column name as hidden parameters.
          if (lb_IsAlias == true)
          {
            lsb_Column.EM(FieldNames.Es, "True");
            lsb_Column.EM(FieldNames.EG, ConnectorHelpers.EO(ls_Reference, ".")[0]);
            lsb_Column.EM(FieldNames.EX, ConnectorHelpers.EO(ls_Reference, ".")[1]);
          }

          // Add the column.
          lsb_ResultSet.Add(lsb_Column);

        }

        li_Index++;

      }

      return lsb_ResultSet;
    }

    public ReadOnlyList<IDataRow> BuildColumnMetadata(string p_CommandText, ReadOnlyList<IDataRow> p_Results, bool p_FetchRealTypes)
    {

      // Convert all the fields into pseudocolumns.
      ReadOnlyList<IDataRow> lsb_Results = new ReadOnlyList<IDataRow>();

      // Create an index to work raw with output fields.
      int ln_Inex = 0;

      // Check if the results include the schema.
      bool lb_RealResults = OperationRegistry.ConnectionSettings.I("ResultsIncludeSchema");

      for (int li_Inex = 0; li_Inex < p_Results.Ef(); li_Inex++)
      {

        // Read the current column.
        IDataRow lfsi_Column = p_Results.EC(li_Inex);

        // Adjust the type.
        string ls_Type = lfsi_Column.Jz(FieldNames.JQ);
        ls_Type = this.NormalizeDataType(ls_Type);

        // Read the scale.
        string ls_Precision = lfsi_Column.Jz(FieldNames.aca);
        if (ls_Precision == null)
        {
          ls_Precision = lfsi_Column.Jz(FieldNames.EN);
        }
        if (ls_Precision == null)
        {
          ls_Precision = lfsi_Column.Jz("scale");
        }

        string ls_Size = lfsi_Column.Jz(FieldNames.Jy);
        ls_Size = this.NormalizeColumnSize(ls_Size, ls_Type);
        ls_Precision = this.NormalizeScale(ls_Size, ls_Precision, ls_Type);

        // Read the reference.
        string ls_Reference = lfsi_Column.Jz(FieldNames.JT);
        if (ls_Reference == null)
        {
          ls_Reference = lfsi_Column.Jz(FieldNames.acl);
        }

        string ls_Name;
        if (lb_RealResults == true)
        {
          ls_Name = lfsi_Column.Jz(FieldNames.acw);
        }
        else
        {
          ls_Name = p_CommandText;
        }

        // Read the key type.
        string ls_None = lfsi_Column.Jz(FieldNames.Jw);

        // Read the flag of the column.
        bool lb_IsOutput = ConnectorHelpers.El(lfsi_Column.Jz(FieldNames.Jz), false);

        if (p_FetchRealTypes == false && lb_IsOutput == true)
        {
          continue;
        }

        // Work out the output column.
        IDataRow lfoi_NextColumn = FieldNames.p
        (
          ls_Name,
          lfsi_Column.Jz(FieldNames.act),
          ls_Size,
          ln_Inex++,
          ls_Type,
          ConnectorHelpers.El(lfsi_Column.Jz(FieldNames.Jl), false),
          ConnectorHelpers.El(lfsi_Column.Jz(FieldNames.Ep), false),
          ls_Reference,
          lfsi_Column.Jz(FieldNames.EJ),
          lfsi_Column.Jz(FieldNames.EC),
          ls_Precision,
          ConnectorHelpers.El(lfsi_Column.Jz(FieldNames.Jd), false),
          ls_None,
          lb_IsOutput
        );

        // Include the schema information if there was schema from the server.
        if (lb_RealResults == true)
        {
          lfoi_NextColumn.EM(FieldNames.acw, lfsi_Column.Jz(FieldNames.acw));
          lfoi_NextColumn.EM(FieldNames.adb, lfsi_Column.Jz(FieldNames.adb));
          lfoi_NextColumn.EM(FieldNames.acz, lfsi_Column.Jz(FieldNames.acz));
          lfoi_NextColumn.EM(FieldNames.acy, lfsi_Column.Jz(FieldNames.acy));
          lfoi_NextColumn.EM(FieldNames.ada, lfsi_Column.Jz(FieldNames.ada));

        }

        // Copy the information for processing.
        lfoi_NextColumn.EM(FieldNames.Eu, lfsi_Column.Jz(FieldNames.Eu));

        // Add the column.
        lsb_Results.Add(lfoi_NextColumn);

      }

      return lsb_Results;

    }

    /// <summary>
    /// Returns the columns of a table from the column definition query.
    /// </summary>
    public ReadOnlyList<IDataRow> GetTableInfo(string p_CommandText)
    {

      // Model a table result.
      ReadOnlyList<IDataRow> lsb_Results = new ReadOnlyList<IDataRow>();

      // Calculate the path.
      string ls_Path = ConnectorHelpers.EX(this.GetFullLocation(), string.Concat(FieldNames.HR, ".", FieldNames.IE));

      // Calculate the extra arguments.
      ParamCollection lo_Properties = new ParamCollection();

      // Copy the values to query.
      lo_Properties.Eb("TableName", p_CommandText);

      // Declare caches.
      UY lo_Output = null;

      try
      {
        if (this.ShouldCacheMetadata() == true) {
          lo_Output = this.OpenCacheConnection(GetCacheProvider(), GetCacheConnectionString());
          try {
            lsb_Results = this.ReadTableRows(lo_Output, FieldNames.HR, p_CommandText); 
          }
          catch (Exception) {/* No data in the cache. */}
        }

        // Execute the query when nothing was cached and the connection is online.
        if ((lsb_Results == null || lsb_Results.Ef() == 0) && this.IsOffline() == false)
        {

          IApiCommand lo_Bypass = null;
          if (OperationRegistry.FallbackOperationTypes != null && OperationRegistry.FallbackOperationTypes.ContainsKey(ls_Path) == true)
          {
            lo_Bypass = (IApiCommand)AB.Ek(OperationRegistry.FallbackOperationTypes.EC(ls_Path));
          }

          ItemList lo_Items;

          // Retrieve the results.
          if (lo_Bypass == null)
          {
            lo_Items = this.ExecuteRequest(ls_Path, lo_Properties, 0, Y.from_schema);
          }
          else
          {
            lo_Items = this.ExecuteResource(lo_Bypass, lo_Properties, 0, Y.from_schema);
          }

          lsb_Results = PR.V(lo_Items);

          // Store on cache only when enabled.
          if (this.ShouldCacheMetadata() == true)
          {
            foreach (IDataRow lsa_Column in lsb_Results)
            {

              // Store the table name.
              lsa_Column.EM("tablename", p_CommandText);

            }

            // Store on cache results.
            try
            {
              this.ReplaceTableRows(lo_Output, FieldNames.HR, lsb_Results, p_CommandText);
            }
            catch (Exception)
            {
              /* Internal failure on cache file, let normal process go on without any exception. */
            }
          }

        }

      }
      finally {
        // Always dispose these resources.
        CloseCacheConnection(lo_Output);
      }

      return lsb_Results;

    }

    private void Disconnect()
    {

      // Collect the initial time.
      LineBuilder lo_Message = new LineBuilder();

      // Log the start date.
      lo_Message.EC("Executed sys_disconnect: ");

      long ln_Start = jv.Ed();

      // Run sys_disconnect.
      string ls_Path = FieldNames.Hf + "." + FieldNames.IE;

      LookupHolder lo_CatalogService = this.GetSchemaProvider();
      if (ConnectorHelpers.Ey(ConnectorHelpers.EX(this.GetFullLocation(), ls_Path)) || lo_CatalogService.Cz(ls_Path))
      {

        // Get the file path.
        string ls_Filepath = ConnectorHelpers.EX(this.GetFullLocation(), ls_Path);

        // Create a new hashtable for query arguments.
        ParamCollection lo_Args = new ParamCollection();

        // Call it.
        IApiCommand lo_Bypass = null;
        if (OperationRegistry.FallbackOperationTypes != null && OperationRegistry.FallbackOperationTypes.ContainsKey(ls_Filepath) == true)
        {
          lo_Bypass = (IApiCommand)AB.Ek(OperationRegistry.FallbackOperationTypes.EC(ls_Filepath));
        }

        try
        {

          if (lo_Bypass == null)
          {
            this.ExecuteRequest(ls_Filepath, lo_Args, 0, Y.from_updatetable);
          }
          else
          {
            this.ExecuteResource(lo_Bypass, lo_Args, 0, Y.from_updatetable);
          }

        }
        catch (Exception e)
        {

          // Log this exception.
          lo_Message.EC(" Error: " + ConnectorHelpers.IJ(e));
          LogMessage(lo_Message.El(), 1);

          return;

        }
      }

      // Calculate ellapsed time.
      long ln_Stop = jv.Ed();

      // Log this task if required.
      lo_Message.EC("Success: (" + (ln_Stop - ln_Start) + " ms)");
      LogMessage(lo_Message.El(), 4);

    }

    private void CloseCacheConnection(UY db)
    {
      if (db != null)
      {
        db.Ja();
      }
    }

    protected internal bool ReplaceTableRows(UY p_Connection, string p_TableName, ReadOnlyList<IDataRow> p_ColumnCollection, string p_TablePattern)
    {

      // Default response.
      bool lb_Success = false;

      // Validate conditions.
      if (p_Connection == null || p_ColumnCollection == null || p_ColumnCollection.Ef() == 0 || p_TableName == null || p_TableName.Equals(""))
      {

        return lb_Success;

      }

      // Normalize if necessary.
      if (this.GetBoolProperty(StoresUppercaseSetting, false) == true)
      {
        p_TablePattern = p_TablePattern.ToUpper();
      }
      if (this.GetBoolProperty(StoresLowercaseSetting, false) == true)
      {
        p_TablePattern = p_TablePattern.ToLower();
      }

      try
      {

        // Check if the database has the table.
        if (UB.R(p_Connection, p_TableName) == true)
        {

          // Delete the previous rows if a pattern is specified.
          if (p_TablePattern != null && p_TablePattern.Length > 0)
          {
            p_TablePattern = "tablename" + " = '" + p_TablePattern.Replace("'", "''") + "'";
          }

          // Delete all entries.
          string ls_DeleteCommandText = string.Format("DELETE FROM {0} WHERE ({1})", p_Connection.JJ(p_TableName), p_TablePattern);
          UB.f(p_Connection, ls_DeleteCommandText);

        }

        // Check if the response succeed or not.
        lb_Success = this.InsertTableRows(p_Connection, p_TableName, p_ColumnCollection);

      }
      catch (Exception)
      {
        lb_Success = false;
      }

      return lb_Success;
    }

    private bool InsertTableRows(UY p_Connection, string p_TableName, ReadOnlyList<IDataRow> p_ColumnCollection)
    {

      // Normalize the table name.
      if (this.GetBoolProperty(StoresUppercaseSetting, false) == true)
      {
        p_TableName = p_TableName.ToUpper();
      }
      else if (this.GetBoolProperty(StoresLowercaseSetting, false) == true)
      {
        p_TableName = p_TableName.ToLower();
      }

      // Default resposne.
      bool lb_Success = false;

      // Prepare a parameter position.
      string ls_ParameterBase = p_Connection.EN();
      int li_ParameterOffset = 1;

      // Validate conditions.
      if (p_Connection == null || p_ColumnCollection == null || p_ColumnCollection.Ef() == 0 || p_TableName == null || p_TableName.Equals(""))
      {

        return lb_Success;

      }

      // Perform the necessary validations.
      try
      {

        // Queries.
        string ls_ColumnListAsKeys = "";
        string ls_ColumnListAsValues = "";
        string ls_ValueListAsUse = "";

        // Instruction tags.
        ItemList lcb_ColumnList = new ItemList();

        // Generate the specification for the table.
        foreach (string column in p_ColumnCollection.EC(0).EC())
        {

          // Create the next dataset as usual.
          if (ls_ColumnListAsKeys.Equals("") == false)
          {
            ls_ColumnListAsKeys += ",";
            ls_ColumnListAsValues += ",";
            ls_ValueListAsUse += ",";
          }

          // Track the column position.
          lcb_ColumnList.Add(column);

          // Declare all the columns as strings.
          ls_ColumnListAsKeys = ls_ColumnListAsKeys + p_Connection.JJ(column) + " " + p_Connection.f("string" /* create all strings */, 2000 /* a good point to start */);
          ls_ColumnListAsValues += p_Connection.JJ(column);
          ls_ValueListAsUse += ls_ParameterBase + "p" + (li_ParameterOffset++);

        }

        // Generate the queries.
        String ls_InsertCommand = "INSERT INTO " + p_Connection.JJ(p_TableName) + " (" + ls_ColumnListAsValues + ") VALUES (" + ls_ValueListAsUse + ")";
        String ls_CreateCommand = "CREATE TABLE " + p_Connection.JJ(p_TableName) + " (" + ls_ColumnListAsKeys + ")";

        // Create the table.
        if (UB.R(p_Connection, p_TableName) == false)
        {
          UB.f(p_Connection, ls_CreateCommand);
        }

        // Insert all the values.
        foreach (IDataRow lfsi_Result in p_ColumnCollection)
        {

          // Prepare local parameters.
          ItemList lcsi_ParameterList = new ItemList();
          for (int li_Index = 0; li_Index < lcb_ColumnList.Ed(); li_Index++)
          {

            // Fetch the next property.
            string ls_ColumnName = (string)lcb_ColumnList.EX(li_Index);
            string ls_ColumnValue = lfsi_Result.Jz(ls_ColumnName);
            lcsi_ParameterList.Add(ls_ColumnValue);

          }

          UB.E(p_Connection, ls_InsertCommand, lcsi_ParameterList);

        }

        // Let the result be known upon success.
        lb_Success = true;

      }
      catch (Exception)
      {

        // Revert the operation on failure.
        if (p_Connection != null)
        {
          UB.l(p_Connection, p_TableName);
        }

      }

      return lb_Success;
    }


    private ReadOnlyList<IDataRow> ReadTableRows(UY p_Connection, string p_TableName, string p_TablePattern)
    {

      // Default response.
      ReadOnlyList<IDataRow> lsb_Collection = new ReadOnlyList<IDataRow>();

      // Validate conditions.
      if (p_TableName == null || p_TableName.Length == 0 || p_Connection == null)
      {
        return null;
      }

      // Fix argument.
      if (p_TablePattern == null)
      {
        p_TablePattern = "";
      }

      // Normalize if necessary.
      if (this.GetBoolProperty(StoresUppercaseSetting, false) == true)
      {

        p_TableName = p_TableName.ToUpper();
        p_TablePattern = p_TablePattern.ToUpper();

      }
      else if (this.GetBoolProperty(StoresLowercaseSetting, false) == true)
      {

        p_TableName = p_TableName.ToLower();
        p_TablePattern = p_TablePattern.ToLower();
      }

      try
      {

        // Check if the database has the table.
        if (UB.R(p_Connection, p_TableName) == true)
        {

          // Filter the rows if a pattern is specified.
          if (p_TablePattern != null && p_TablePattern.Length > 0)
          {
            p_TablePattern = p_Connection.JJ("tablename") + "= '" + p_TablePattern.Replace("'", "''") + "'";
          }

          string lo_DataTable = null;

          // Get all entries.
          lo_DataTable = UB.J(p_Connection, p_TableName, p_TablePattern);

          p_Connection.y(lo_DataTable, false);

          p_Connection.Ep();
          while (p_Connection.EI())
          {

            IValueRecord lo_RowLiteral = new IValueRecord();
            IRecordSource lo_Response = new IRecordSource(lo_RowLiteral);
            lo_Response.EC(true);
            IDataRow lsi_Row = lo_Response;

            int ln_FieldCount = p_Connection.EE();
            for (int position = 0; position < ln_FieldCount; position++)
            {

              Object lo_Value = p_Connection.Jp(position);

              if (lo_Value == null || lo_Value == System.DBNull.Value)
              {
                lo_Value = "";
              }

              lsi_Row.EM(p_Connection.z(position), lo_Value.ToString());

            }

            // Store the next row.
            lsb_Collection.Add(lsi_Row);

          }
        }
      }
      catch (Exception)
      {

        // The context takes care of disposing unfinished queries through its entries. We got a result anyway.
        lsb_Collection.Clear();

        // Revert the operation on failure.
        try
        {
          UB.l(p_Connection, p_TableName);
        }
        catch (Exception)
        {
        }

      }


      // Return a list of columns for the table name requested.
      return lsb_Collection;
    }

    private UY OpenCacheConnection(string p_DBName, string p_Folder)
    {

      // Query the target database anyway.
      UY lo_Connection = null;

      try
      {
        // Retrieve the data in the desired folder.
        lo_Connection = UB.y(p_DBName, p_Folder);
      }
      catch (Exception)
      {
        lo_Connection = null;
      }

      // Return the schema connection.
      return lo_Connection;

    }
    #endregion

    #region [Call to real connections]

    /// <summary>
    /// Opens the connection.
    /// </summary>
    public void OpenConnection()
    {

      try
      {
        // Execute the core opening procedures.
        this.OpenConnectionCore();
      }
      catch (Exception le_Exception)
      {
        LogMessage("Failed to open Facebook connection. Version: [2.0.5450.0].", 1);
        throw le_Exception;
      }

      LogMessage("Opened Facebook connection. Version: [2.0.5450.0].", 1);

    }


    /// <summary>
    /// Performs the connection opening procedures.
    /// </summary>
    public void OpenConnectionCore()
    {

      // Always validate the location property.
      this.ValidateLocation();

      

      // Build connection information management.
      this.requestFactory = new RequestFactory(this);

      // Create the OAuth manager.
      this.oauthManager = new OAuthManager(this);

      // Read connection string properties in the connection object.
      this.ApplyDefaultSettings();

      // Begin logging if necessary.
      this.InitializeLogger();

      // And those also, in the runtime settings.
      this.LoadRuntimeSettings();

      // Determine the parent directory... store it for later detection.
      this.CreateRequestContext();

      // Load the dynamic properties.
      this.LoadInfoProperties();

      // Read the cache settings.
      String lgsCachedProvider = this.GetCacheProvider();
      String lsaCacheDBConnectString = this.GetCacheConnectionString();

      // Check properties.
      if (StringUtil.Es(lgsCachedProvider, DefaultCacheProvider) == false && ConnectorHelpers.HM(lsaCacheDBConnectString) == true )
      {
        throw ResourceText.p("ConnectionException", "The Cache Connection property was not set.", new object[0]);
      }

      // Create the cache when a cache connection is available.
      if (ConnectorHelpers.HM(lsaCacheDBConnectString) == false)
      {

        // Enable sqlite managed caches.
        PrimaryCache = this.CreateSessionCache();
      }

      // Build the connection key.
      this.connectionKey = this.BuildConnectionString(/* Local only attributes do not matter here*/true);

      // Load the query processor when one is defined.
      String lsEndPoint = OperationRegistry.ConnectionSettings.V("QueryProcessor");
      if (lsEndPoint.Equals("") == false)
      {

        // Create the driver.
        this.qg = cL.Jd().y(this.connectionProperties);
        this.qg.y(this);

        // Ensure the driver is able to read query results.
        this.qg.aib = this;

        // Validate the driver.
        this.qg.Jy();

      }

      // Run the test when connection pooling is used.
      if (OperationRegistry.ConnectionSettings.I("UseConnectionPooling") == true)
      {
        this.RefreshDesignMetadata();
      }

      // Get querycache from the connection string.
      String lsQueryCacheSize = this.GetConnectionProperty("querycache");
      if (lsQueryCacheSize != null && lsQueryCacheSize.Length > 0)
      {

        this.QueryCacheLimit = 0;
        try
        {
          this.QueryCacheLimit = Int32.Parse(lsQueryCacheSize);
        }
        catch (Exception)
        {
          throw ResourceText.p("ConnectionException", "The QueryCache property requires a numeric value.", new object[0]);
        }

        if (this.QueryCacheLimit > 0)
        {
          // Create a new cache for this connection string.
          QueryCache = QueryResultCache.H(this.connectionKey);

          // if a cache exist, don't create new one
          if (QueryCache == null)
          {
            QueryCache = QueryResultCache.I(this.connectionKey);
          }
        }
      }

      // Check if we have a different schema cache lifetime...
      lsQueryCacheSize = this.GetConnectionProperty("schemacacheduration");
      if (lsQueryCacheSize != null && lsQueryCacheSize.Length > 0)
      {

        this.SchemaCacheSeconds = 0;
        try
        {
          this.SchemaCacheSeconds = Int32.Parse(lsQueryCacheSize);
        }
        catch (Exception)
        {
          throw ResourceText.p("ConnectionException", "The SchemaCacheDuration property requires an integer value.", new object[0]);
        }

      }

      // Check if there was another mode for empty values.
      if (this.connectionProperties.ContainsKey("emptyvaluemode") == true)
      {
        this.EmptyValueMode = ValueMode.H(this.connectionProperties.EC("emptyvaluemode"));
      }

      // Check if there was another mode for null values.
      if (this.connectionProperties.ContainsKey("nullvaluemode") == true)
      {
        this.NullValueMode = ValueMode.I(this.connectionProperties.EC("nullvaluemode"));
      }

      // Check if we have a maximum connections value.
      string lsMaxConnections = this.connectionProperties.EC("maxconnections");
      if (lsMaxConnections != null && lsMaxConnections.Length > 0)
      {
        try
        {
          // Convert and store it.
          int ln_MaxConnections = Int32.Parse(lsMaxConnections);
          GH.I(ln_MaxConnections);
        }
        catch (Exception)
        {
          throw ResourceText.p("ConnectionException", "The MaxConnections property requires an integer value.", new object[0]);
        }
      }

      // Parse the query only when necessary.
      if (OperationRegistry.ConnectionSettings.b("ParseSql", true) == true)
      {
        this.RegisterFunctions();
      }

      // Refresh the OAuth state when schema queries use OAuth.
      Boolean lb_UseOAuth = OperationRegistry.ConnectionSettings.I("UseOAuthForSchemaQuery");
      Boolean lb_UsingOAuth = this.oauthManager != null && this.oauthManager.d() && lb_UseOAuth;
      if (lb_UsingOAuth == true)
      {
        this.oauthManager.R();
      }

      // Register the connection instance.
      GH.s().b(this.InstanceKey, this);

      // Enable the connection functionality.
      this.isOpen = true;

    }

    private Um GetCacheDbType()
    {

      // Determine the cache DB type.
      string ls_Value = this.connectionProperties.EC("cachedbtype");
      Um lo_Type = Um.Generic;

      if (ls_Value != null && ls_Value.Length > 0)
      {

        if (StringUtil.Es(ls_Value, "MySQL"))
        {
          return Um.MySQL;
        }
        else if (StringUtil.Es(ls_Value, "SQLServer"))
        {
          return Um.Sqlserver;
        }
        else if (StringUtil.Es(ls_Value, "Oracle"))
        {
          return Um.Oracle;
        }
        else if (StringUtil.Es(ls_Value, "PostgreSQL"))
        {
          return Um.Postgres;
        }
        else if (StringUtil.Es(ls_Value, "Generic"))
        {
          return Um.Generic;
        }
        else
        {
          throw ResourceText.p("ConnectionException", "The value for Cache DB Type was not recognized: [{0}]. Possible values are 'MySQL', 'SQLServer', 'Oracle' and 'Generic'.", new object[] { ls_Value } );
        }

      }

      return lo_Type;

    }

    internal CacheDatabase CreateTempDatabase()
    {

      CacheDatabase lo_Connection;

      // Local databases can be backed by memory or files.
      string ls_Location = this.GetConnectionProperty("");
      try
      {

        // Use memory if necessary.
        if (ls_Location == null || ls_Location.Length <= 0)
        {
          ls_Location = ":memory:";
        }

        // Compile the connection string on the temporal cache.
        TempCache = new CacheDatabase(Uj.p, "data source=file:" + ls_Location);

        // Properties must be set before loading drivers.
        TempCache.y(this.BuildCacheOptions());

        // Load the drivers.
        TempCache.Jy();

      }
      catch (Exception e)
      {
        string ls_Exception = "Temp database creation failed. Error: " + ConnectorHelpers.IJ(e);
        LogMessage(ls_Exception, 3);
        throw ResourceText.p("ConnectionException", "Temp database creation failed. Error: {0}", new object[] { ConnectorHelpers.IJ( e ) } );

      }
      LogMessage("Temp database created successfully.", 3);

      lo_Connection = TempCache;

      // Return the connection.
      return lo_Connection;

    }

    /// <summary>
    /// Creates the function registry.
    /// </summary>
    private void RegisterFunctions()
    {

      this.FunctionRegistry = new FunctionRegistry(this);

      // Register SCOPE_IDENTITY for retrieving the last inserted row.
      this.FunctionRegistry.b("SCOPE_IDENTITY", new Go(this));

      bool lb_Active = this.IsEnhancedSql();
      if (lb_Active == true)
      {

        // Enable the enhanced SQL functions.
        this.FunctionRegistry.s();

      }
    }

    public void ReleaseConnection()
    {

      try
      { 
        // Close internals.
        this.schemaProvider = null;
        this.ClearState();

        // Mark this connection as closed.
        this.isOpen = false;
      }
      finally
      {
        GH.s().H(this.InstanceKey);
      }

    }
    public void CloseConnection()
    {

      try
      {

        if (this.isOpen == true)
        {
          // Reset connection information.
          this.Disconnect();

          // kill variables.
          this.ReleaseConnection();
        }

      }
      catch (Exception le_Exception)
      {
        this.LogMessage("Failed to close Facebook connection. " + ConnectorHelpers.IJ(le_Exception), 1);
        throw (le_Exception);
      }

      this.LogMessage("Closed Facebook connection.", 1);

      // Execute the closing procedures.
      Rq.Ek(this.loggerKey);
      this.loggerKey = null;
    }

    protected internal virtual void ClearState()
    {

      // Close connection information service.
      this.DisposeResources();

      // Deallocate results.
      if (qg != null)
      {
        qg.Jl();
      }

      this.connectionProperties = new KeyValueMap<string, string>();

    }

    protected internal void DisposeResources()
    {

      if (this.activeRequest != null)
      {
        this.activeRequest.M();
        this.activeRequest = null;
      }

      if (this.SessionCache != null)
      {
        this.SessionCache.Jl();
      }

      // Deallocate caches.
      if (this.PrimaryCache != null)
      {
        this.PrimaryCache.JR();
      }

      // Close the temp database.
      if (this.TempCache != null)
      {
        try
        {
          this.TempCache.Jl();
        }
        catch (Exception e)
        {
          string ls_ExceptionMessage = "Temp database failed to close. Error: " + ConnectorHelpers.IJ(e);
          LogMessage(ls_ExceptionMessage, 3);
          throw new Exception(ResourceText.J("Temp database creation failed. Error: {0}", new object[] { ConnectorHelpers.IJ( e ) }));
        }

        LogMessage("Temp database closed successfully.", 3);
      }
    }


    /// <summary>
    /// Stores the active request.
    /// </summary>
    public void SetActiveRequest(RequestState p_Connection)
    {

      // Store the request instance.
      this.activeRequest = p_Connection;

    }

    /// <summary>
    /// Returns the last results, logging them when required.
    /// </summary>
    public ReadOnlyList<IDataRow> GetLastResultsLog(string p_RequestedCommandText)
    {

      // Attach a type variable.
      ReadOnlyList<IDataRow> lo_Commands;

      // Check that a query was stored.
      if (ConnectorHelpers.HM(this.LastQueryKey) == false)
      {
        if (p_RequestedCommandText == null || p_RequestedCommandText.Equals("") || StringUtil.Es(p_RequestedCommandText, this.LastQueryKey))
        {
          if (this.GetVerbosity() >= 5)
          {
            if (ConnectorHelpers.HM(this.GetLogFile()) == false)
            {
              try
              {
                string ls_Logs = "";
                IDataRow lo_Reponse = this.lastResults.EC(this.lastResults.Ef() - 1);
                string[] ls_Keys = lo_Reponse.EC();
                for (int li_Index = 0; li_Index < ls_Keys.Length; li_Index++)
                {

                  // Separate entries.
                  if (ls_Logs.Length > 0)
                  {
                    ls_Logs += " ; ";
                  }

                  // Add the next value.
                  ls_Logs = ls_Logs + ls_Keys[li_Index] + " : " + lo_Reponse.EI(ls_Keys[li_Index], 0);

                }

                // Log the last results.
                this.LogMessage("[LastResults] " + ls_Logs + "\r\n", 5);

              }
              catch (JsonError)
              {

              }
            }
          }
        }

        lo_Commands = this.lastResults;

      }
      else
      {

        // Return nothing.
        lo_Commands = new ReadOnlyList<IDataRow>();

      }

      return lo_Commands;



    }

    /// <summary>
    /// Returns the last results of this provider.
    /// </summary>
    public ReadOnlyList<IDataRow> GetLastResults()
    {

      // Attach a type variable.
      ReadOnlyList<IDataRow> lo_Commands = this.lastResults;

      return lo_Commands;
    }


    /// <summary>
    /// Stores the last query and its results.
    /// </summary>
    public void SetLastQuery(string p_CommandText, ReadOnlyList<IDataRow> p_Response)
    {

      // Store the values.
      this.LastQueryKey = p_CommandText;
      this.lastResults = p_Response;

    }

    public ReadOnlyList<IDataRow> ExecuteNextPage(RequestState p_ExecutionProcess)
    {

      // Create an empty result
      ReadOnlyList<IDataRow> lsa_Results = new ReadOnlyList<IDataRow>();

      // Determine if the task must be ignored.
      if (p_ExecutionProcess.mr == null)
      {
        return lsa_Results;
      }

      // Reset the partial fetch process.
      this.pendingPage = p_ExecutionProcess.mr;
      this.AuthFilter = this.pendingPage.tx;

      // Collect the initial time.
      LineBuilder lo_Message = new LineBuilder();

      // Log the start date.
      lo_Message.EC("Executed query [" + this.AuthFilter.s().Q() + "]. NextToken: [" + this.pendingPage.J + "]. ");

      long ln_Start = jv.Ed();

      ItemList lo_Results = null;
      try
      {

        // Fetch the next page.
        lo_Results = this.ExecuteRequest(this.pendingPage.p, this.pendingPage.tw, 0, Y.from_table);

        // Update the paging information when required.
        if (lo_Results.Ed() > 0)
        {
          IDataRow lfo_Lastres = (IDataRow)lo_Results.EX(lo_Results.Ed() - 1);
          this.SavePagingToken(lfo_Lastres, this.pendingPage.tw, this.pendingPage.p, this.pendingPage.tx);
        }
        else
        {
          // Nothing else to read, stop paging.
          this.ClearPendingPage();
        }

        // update execution directive.
        p_ExecutionProcess.mr = this.pendingPage;

      }
      catch (Exception le_Exception)
      {

        // Log this exception.
        lo_Message.EC("Error: " + ConnectorHelpers.IJ(le_Exception));
        LogMessage(lo_Message.El(), 1);

        // Throw further.
        throw le_Exception;

      }

      // Calculate ellapsed time.
      long ln_Stop = jv.Ed();

      // Log this task if required.
      lo_Message.EC("Success: " + lo_Results.Ed() + " results (" + (ln_Stop - ln_Start) + " ms)");

      LogMessage(lo_Message.El(), 1);

      return PR.V(lo_Results);
    }


    #endregion

    #region [Test]

    /// <summary>
    /// Creates a request for the given definition.
    /// </summary>
    internal RequestState CreateRequest(SD p_Connection, ReadOnlyList<FilterParameter> p_CommandText)
    {

      // Compile the request.
      RequestState lo_ExecutionProcess = this.requestFactory.u(p_Connection, p_CommandText);

      return lo_ExecutionProcess;

    }

    internal void EnsureMetadataFolder()
    {

      string ls_CacheFolder = FieldResolver.C();

      DirectoryInfo lDirInfo = new DirectoryInfo(ls_CacheFolder);

      // Ensure cache folder is created
      if (!lDirInfo.Exists)
      {

        try
        {
          lDirInfo.Create();
        }
        catch (System.Exception caughtException)
        {
          throw ResourceText.p("CacheException", "The metadata used for additional design-time integration could not be loaded. Details: {0}", new object[] { caughtException.Message });
        }

      }

      string ls_Filename = System.IO.Path.Combine(ls_CacheFolder, "cache" + ".db");

      System.IO.FileInfo lo_FileInfo = new System.IO.FileInfo(ls_Filename);

      // Recreate the cache when it has not been accessed for 30 minutes.
      bool lb_ForceToCreateNew = lo_FileInfo.Exists == true && ((System.DateTime.Now.Subtract(lo_FileInfo.LastAccessTime).TotalMinutes) > 30);

      if (lb_ForceToCreateNew == true)
      {

        // close old connection...
        if (this.DesignCache != null)
        {
          this.DesignCache.Jl();
          this.DesignCache = null;
        }

        // delete db file
        try
        {
          lo_FileInfo.Delete();
        }
        catch (System.Exception caughtException)
        {
          throw ResourceText.p("CacheException", "The metadata used for additional design-time integration could not be loaded. Details: {0}", new object[] { caughtException.Message });
        }

      }

      // Create it.
      if (this.DesignCache == null)
      {

        this.DesignCache = new CacheDatabase(Uq.ags.Jd(), "data source=file:" + ls_Filename);

      }

      // update last access time
      lo_FileInfo = new System.IO.FileInfo(ls_Filename);
      if (lo_FileInfo.Exists == true)
      {
        lo_FileInfo.LastAccessTime = System.DateTime.Now;
      }
    }
    internal void SyncDesignMetadata()
    {
      if (DesignCache != null && !DesignCache.Jz())
      {
        DesignCache.Ep();
        ReadOnlyList<String> ltBackOfficeTables = new ReadOnlyList<String>();
        foreach (IDataRow loColumn in GetTables((String)null))
        {
            ltBackOfficeTables.Add(FieldNames.w(loColumn));
        }
        // save main operation tables
        foreach (String tableName in ltBackOfficeTables)
        {
          ReadOnlyList<IDataRow> loSchemaDef = this.GetTableSchema(tableName);
          DesignCache.C(tableName, false, loSchemaDef);
        }

        // save the other tables
        ReadOnlyList<String> ltBackOfficeProc = new ReadOnlyList<String>();
        foreach (IDataRow loColumn in GetFunctions((String)null))
        {
          ltBackOfficeProc.Add(FieldNames.w(loColumn));
        }
        foreach (String tableName in ltBackOfficeProc)
        {
          ReadOnlyList<IDataRow> loSchemaDef = this.GetTableSchema(tableName);
          DesignCache.C(tableName, true, loSchemaDef);
        }

        // functions definitions
        ReadOnlyList<IDataRow> loFuncDefs = this.GetTableList();
        foreach (IDataRow funcDef in loFuncDefs)
        {
          String tableName = funcDef.Jz(FieldNames.Hp);
          ReadOnlyList<IDataRow> loSchemaDef = this.BuildProcedureParameters(tableName);
          DesignCache.JJ(tableName, loSchemaDef);
        }
      }

    }
    #endregion

    public void SetLogging(bool p_Answer)
    {
      this.logging = p_Answer;
    }

    public bool IsLogging()
    {
      return this.logging;
    }

    public ReadOnlyList<IDataRow> GetMatchingTables(string p_FirstArg)
    {

      // Contains the columns output.
      ReadOnlyList<IDataRow> li_Columns = new ReadOnlyList<IDataRow>();

      // Execute the provided queries.
      ReadOnlyList<IDataRow> lo_Procedures = this.GetTableSchemaByType(T.PROCEDURES);

      // Validate.
      for (int li_Position = 0; li_Position < lo_Procedures.Ef(); li_Position++)
      {

        // Read the string.
        string wy_StoredProcedure = lo_Procedures.EC(li_Position).Jz(FieldNames.Hp);

        // Compare.
        if (ConnectorHelpers.HM(p_FirstArg) == true || StringUtil.Es(p_FirstArg, wy_StoredProcedure))
        {

          // Add the matching procedure.
          IDataRow wfy_NextColumn = FieldNames.V(wy_StoredProcedure);
          li_Columns.Add(wfy_NextColumn);
        }
      }

      // Concede the output.
      return li_Columns;
    }

    public ReadOnlyList<IDataRow> BuildProcedureParameters(string p_SchemaCollection)
    {

      // Make a local response.
      ReadOnlyList<IDataRow> lsb_Output = new ReadOnlyList<IDataRow>();

      // Create a placeholder for schema information.
      ReadOnlyList<IDataRow> lsb_Tables = null;

      // Retrieve the procedure definition.
      lsb_Tables = this.GetProcedureSchema(p_SchemaCollection);

      int ln_CacheHits = 0;
      int li_Index = 0;

      // Go through the definition.
      while (li_Index < lsb_Tables.Ef())
      {

        // Read the next row.
        IDataRow lo_Next = lsb_Tables.EC(li_Index);
        string ls_Next = lo_Next.Jz("info:type").ToUpper();

        // Ignore other column types.
        if (ls_Next.Equals("INPUT") == false)
        {
          li_Index++;
          continue;
        }

        // Get the column name.
        string ls_ColumnName = lo_Next.Jz("info:name");
        if (ls_ColumnName != null && ls_ColumnName.Contains("*") == true)
        {
          li_Index++;
          continue;
        }

        // Fall back to the parameter name.
        if (ls_ColumnName == null)
        {
          ls_ColumnName = lo_Next.Jz(FieldNames.Hs);
        }

        // Get the information key.
        string ls_ColumnType = lo_Next.Jz("xs:type");

        // Generate the column information.
        if (ls_ColumnName != null)
        {

          // Compile the result.
          IDataRow lo_Parameter = PR.w();
          lo_Parameter.EM(FieldNames.HC /* LABEL */, "[" + p_SchemaCollection + "]" + "[@" + ls_ColumnName + "]");
          lo_Parameter.EM(FieldNames.Hu /* FILENAME */, p_SchemaCollection);
          lo_Parameter.EM(FieldNames.Hs /* NAME */, "@" + ls_ColumnName);
          lo_Parameter.EM(FieldNames.HX /* HANDLER */, ls_ColumnType == null || ls_ColumnType.Equals("") ? "string" : ls_ColumnType );
          lo_Parameter.EM(FieldNames.JQ /* TYPENAME */, ls_ColumnType == null || ls_ColumnType.Equals("") ? "string" : ls_ColumnType );
          lo_Parameter.EM(FieldNames.Hd /* DOCS */, lo_Next.Jz("info:description") );
          lo_Parameter.EM(FieldNames.Hw /* USAGE */, FieldNames.IH );
          lo_Parameter.EM(FieldNames.HG /* ORDINAL */, "" + (ln_CacheHits++));
          lo_Parameter.EM(FieldNames.Hy /* USAGEHANDLER*/, "" + FieldNames.Ju(lo_Parameter));

          lsb_Output.Add(lo_Parameter);

        }

        li_Index++;

      }
      return lsb_Output;
    }

    /// <summary>
    /// Returns the input definition of a procedure.
    /// </summary>
    public ReadOnlyList<IDataRow> GetProcedureSchema(string p_ExactName)
    {

      // Build the sample parameter.
      string ls_Sample = FieldNames.HT + "." + FieldNames.IE;

      // Get the input columns based on the type.
      if (ConnectorHelpers.Ey(ConnectorHelpers.EX(this.GetFullLocation(), ls_Sample)) == true || this.GetSchemaProvider().Cz(ls_Sample) == true)
      {

        // Create an empty hashtable.
        ParamCollection lo_Parameters = new ParamCollection();

        // Calculate the path.
        string ls_Path = ConnectorHelpers.EX(this.GetFullLocation(), ls_Sample);

        // Put them as the only parameter.
        lo_Parameters.Eb("sp", p_ExactName);

        // Get the results.
        IApiCommand lo_Bypass = null;
        if (OperationRegistry.FallbackOperationTypes != null && OperationRegistry.FallbackOperationTypes.ContainsKey(ls_Path) == true)
        {
          lo_Bypass = (IApiCommand)AB.Ek(OperationRegistry.FallbackOperationTypes.EC(ls_Path));
        }

        if (lo_Bypass == null)
        {
          return PR.V(this.ExecuteRequest(ls_Path, lo_Parameters, 0, Y.from_table));
        }

        return PR.V(this.ExecuteResource(lo_Bypass, lo_Parameters, 0, Y.from_table));
      }

      // Get the list of procedures.
      ReadOnlyList<IDataRow> lsb_Collection = this.GetTableSchemaByType(T.PROCEDURES);
      ReadOnlyList<String> lss_Elements = new ReadOnlyList<String>();
      for (int li_Index = 0; li_Index < lsb_Collection.Ef(); li_Index++)
      {
        lss_Elements.Add(lsb_Collection.EC(li_Index).Jz(FieldNames.Hp).ToUpper());
      }

      // Check whether the name is a known procedure.
      if (lss_Elements.Contains(p_ExactName.ToUpper()))
      {

        // Return the definition of the procedure.
        return this.GetInfoResults(p_ExactName, false);
      }

      // Read the definition by its name.
      return this.GetInfoResultsByName(p_ExactName);
    }

    public bool ShouldNormalize()
    {

      // Read the flag.
      bool lb_DoubleQueries = this.ParseBool(this.GetConnectionProperty(""));

      return lb_DoubleQueries;
    }

    public bool ShouldNormalizeQuery()
    {

      // Get the connection property.
      String ls_NormalizeQuery = this.GetConnectionProperty("NormalizeQuery");

      // Default is to return false.
      if (ls_NormalizeQuery == null || ls_NormalizeQuery.Length <= 0)
      {
        return false;
      }

      // Compute the boolean.
      return this.ParseBool(ls_NormalizeQuery);

    }

    public System.Globalization.CultureInfo GetCulture()
    {
      string cultureString = this.GetConnectionProperty(CultureSetting);
      System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
      if (!String.IsNullOrEmpty(cultureString) && !(cultureString.ToLowerInvariant().Equals("invariant")))
      {
        culture = System.Globalization.CultureInfo.GetCultureInfo(cultureString);
      }

      return culture;
    }

    public bool ShouldAutoCache()
    {

      // Determine if the connection should automatically cache the last results retrieved by the query implicitly.
      bool lb_AutoCache = this.ParseBool(this.GetConnectionProperty("AutoCache"));

      return lb_AutoCache;

    }

    /// <summary>
    /// Checks whether super set of T-SQL is supported or not.
    /// </summary>
    public bool IsEnhancedSql()
    {

      bool lb_Value;

      try
      {
        // Read the setting.
        lb_Value = this.GetBoolProperty(SupportEnhancedSqlSetting, false);
      }
      catch (Exception)
      {
        lb_Value = false;
      }

      return lb_Value;
    }

    /// <summary>
    /// Returns path to preload.
    /// </summary>
    public string GetPreloadLocation()
    {

      // Get the preload path.
      string ls_Value = this.GetConnectionProperty(PreloadLocationSetting);
      return ls_Value;

    }

    /// <summary>
    /// Determines whether a connection is open or not.
    /// </summary>
    public bool IsOpen()
    {
      // Return the result.
      return this.isOpen;
    }

    public void LogMessage(string p_Message, int p_Severity)
    {

      // Skip undefined log instances.
      if (this.loggerKey != null)
      {

        // Always catch trace exceptions.
        try
        {

          // Get the logger and write the message.
          Rq.EX(this.loggerKey).f(p_Severity, "[Connection: {0}]\t{1}", new string[] { this.GetUserConnection(), p_Message });

        }
        catch (Exception) { }
      }
    }
    private void InitializeLogger()
    {

      // Open the connection to the log.
      try
      {

        // Create a path to the log.
        string ls_LogPath = this.ResolveLogPath();
        if (ls_LogPath != null && ls_LogPath.Length > 0)
        {

          // Get the singleton for the given log file.
          Rq lo_Logger = Rq.l(ls_LogPath, this.GetVerbosity(), this.GetMaxLogFileSize());
          this.loggerKey = lo_Logger.El();

        }
      }
      catch (Exception) { }
    }


    /// <summary>
    /// Resolves the path to log.
    /// </summary>
    private string ResolveLogPath()
    {

      // Determine if the Logfile property has been set properly.
      string ls_Path = this.GetLogFile();
      if (ls_Path != null && ls_Path.Length > 0)
      {

        // Check if the file is relative.
        string ls_Absolute = this.GetBaseDirectory();
        if (System.IO.Path.IsPathRooted(ls_Path) == false)
        {
          ls_Path = ConnectorHelpers.EX(ls_Absolute, ls_Path);
        }

      }
      
      return ls_Path;

    }

    internal CacheDatabase CreateSessionCache()
    {

      CacheDatabase lo_Connection = new CacheDatabase(this.GetCacheProvider(), this.GetCacheConnectionString(), this.GetCacheDbType());

      // Properties must be set before loading drivers using the "load driver" interface method.
      cG lc_Properties = this.BuildCacheOptions();
      lo_Connection.y(lc_Properties);
      lo_Connection.aib = this; // Allow the configurator to read the driver instance.

      CacheDatabase loResCacheConn = lo_Connection;
      return loResCacheConn;
    }

    internal void RefreshDesignMetadata()
    {

      // Premature test.
      string ls_Test = FieldNames.Hl + "." + FieldNames.IE;
      if (ConnectorHelpers.Ey(ConnectorHelpers.EX(this.GetFullLocation(), ls_Test)) || this.GetSchemaProvider().Cz(ls_Test))
      {

        // Calculate the name of the test.
        string ls_Path = ConnectorHelpers.EX(this.GetFullLocation(), ls_Test);

        // Retrieve the bypass result, if any.
        IApiCommand lo_Bypass = null;
        if (OperationRegistry.FallbackOperationTypes != null && OperationRegistry.FallbackOperationTypes.ContainsKey(ls_Path) == true)
        {
          lo_Bypass = (IApiCommand)AB.Ek(OperationRegistry.FallbackOperationTypes.EC(ls_Path));
        }

        // Run the test.
        if (lo_Bypass == null)
        {
          this.ExecuteRequest(ls_Path, null, 0, Y.passthrough);
        }
        else
        {
          this.ExecuteResource(lo_Bypass, null, 0, Y.passthrough);
        }
      }
    }


    private static KeyValueMap<string, System.Type> GetOperationTypes()
    {

      // Declare a table.
      if (DataConnection.operationTypes == null)
      {

        // Create a new table.
        DataConnection.operationTypes = new KeyValueMap<string, System.Type>();

        // Add the registered operations.
        if (Pw.p != null)
        {
          IParamEnumerator lo_Enumerator = Pw.p.ER();
          while (lo_Enumerator.Ew())
          {
            string key = (string)lo_Enumerator.Ed();
            DataConnection.operationTypes.Eb(key, Pw.p.EC(key));
          }
        }

        // Add the operations of the provider.
        if (OperationRegistry.OperationTypes != null)
        {
          IParamEnumerator lo_Enumerator = OperationRegistry.OperationTypes.ER();
          while (lo_Enumerator.Ew())
          {
            string key = (string)lo_Enumerator.Ed();
            DataConnection.operationTypes.Eb(key, OperationRegistry.OperationTypes.EC(key));
          }
        }
      }

      return DataConnection.operationTypes;
    }


    #region [Result set not supported actions]

    public void SetIsolationLevel(int p_IsolationLevel)
    {

      // Associate this request to the server.
      ParamCollection lo_Copy = new ParamCollection();

      // Verb
      lo_Copy.Eb("Verb", "SETISOLATIONLEVEL");

      int ln_Isolation = p_IsolationLevel;

      // Associate a new isolation level for future T-SQL statements.
      switch (ln_Isolation)
      {

        case (int)IsolationLevel.ReadUncommitted:
          lo_Copy.Eb("IsolationLevel", "READ UNCOMMITTED");
          break;

        case (int)IsolationLevel.ReadCommitted:
          lo_Copy.Eb("IsolationLevel", "READ COMMITTED");
          break;

        case (int)IsolationLevel.Unspecified:
        case (int)IsolationLevel.RepeatableRead:
          lo_Copy.Eb("IsolationLevel", "REPEATABLE READ");
          break;

        case (int)IsolationLevel.Serializable:
          lo_Copy.Eb("IsolationLevel", "SERIALIZABLE");
          break;

        default:
          throw new System.Exception(ResourceText.J("Feature is not supported.", new object[] { "" }));
      }

      // Execute the query.
      this.ExecuteVerb(FieldNames.Ip, lo_Copy, 0, Y.comment);

    }

    public void BeginTransaction()
    {

      // Associate this request to the server.
      ParamCollection lo_Copy = new ParamCollection();

      // Verb
      lo_Copy.Eb("Verb", "BEGIN");

      // Execute the query.
      this.ExecuteVerb(FieldNames.Ip, lo_Copy, 0, Y.comment);

    }

    public void CommitTransaction()
    {

      // Associate this request to the server.
      ParamCollection lo_Copy = new ParamCollection();

      // Verb
      lo_Copy.Eb("Verb", "COMMIT");

      // Execute the query.
      this.ExecuteVerb(FieldNames.Ip, lo_Copy, 0, Y.comment);

    }

    public void RollbackTransaction()
    {

      // Associate this request to the server.
      ParamCollection lo_Copy = new ParamCollection();

      // Verb
      lo_Copy.Eb("Verb", "ROLLBACK");

      // Execute the query.
      this.ExecuteVerb(FieldNames.Ip, lo_Copy, 0, Y.comment);

    }

    /// <summary>
    /// Executes a verb against the service, when the script for it exists.
    /// </summary>
    private ItemList ExecuteVerb(string p_Name, ParamCollection p_Copy, int p_Verb, Y p_Purpose)
    {

      // Create a path for it.
      string ls_Path = p_Name + "." + FieldNames.IE;

      // Check that the script exists.
      if (ConnectorHelpers.Ey(ConnectorHelpers.EX(this.GetFullLocation(), ls_Path)) || this.GetSchemaProvider().Cz(ls_Path))
      {

        // Calculate the name of the script.
        string ls_Filepath = ConnectorHelpers.EX(this.GetFullLocation(), ls_Path);

        // Retrieve the bypass result, if any.
        IApiCommand lo_Bypass = null;
        if (OperationRegistry.FallbackOperationTypes != null && OperationRegistry.FallbackOperationTypes.ContainsKey(ls_Filepath) == true)
        {
          lo_Bypass = (IApiCommand)AB.Ek(OperationRegistry.FallbackOperationTypes.EC(ls_Filepath));
        }

        // Run the operation.
        if (lo_Bypass == null)
        {
          return this.ExecuteRequest(ls_Filepath, p_Copy, p_Verb, p_Purpose);
        }

        return this.ExecuteResource(lo_Bypass, p_Copy, p_Verb, p_Purpose);

      }

      // Succeed silently...
      return null;

    }
    #endregion

    /// <summary>
    /// Default cache provider.
    /// </summary>
    public static string DefaultCacheProvider = Uj.p;

    // Used for query processor management.
    private static object SyncRoot = new object();
    private static KeyValueMap<string, object> CommandLocks = new KeyValueMap<string, object>();

    // Connection property names.
    public static string FeedSetting = "feed";
    public static string RsbFolderSetting = "rsbfolder";
    public static string RsbScriptSetting = "rsbscript";
    public static string CachePartialSetting = "cachepartial";
    public static string CacheMetadataSetting = "cachemetadata";
    public static string AllowCustomFunctionsSetting = "allowcustomfunctions";
    public static string StoresUppercaseSetting = "storesuppercaseidentifiers";
    public static string StoresLowercaseSetting = "storeslowercaseidentifiers";
    public static string EnforcePrimaryKeysSetting = "enforceprimarykeys";
    public static string CacheAutoCommitSetting = "cacheautocommit";
    public static string CacheTransactionSizeSetting = "cachetransactionsize";
    public static string ReplaceInvalidDatesSetting = "replaceinvaliddateswithnull";
    public static string EnableMultipleSyncsSetting = "enablemultiplesyncs";
    public static string SupportEnhancedSqlSetting = "supportenhancedsql";
    public static string PreloadLocationSetting = "preloaddatalocation";
    public static string ReplicationLogFolderSetting = "replicationlogfolder";
    public static string DefaultColumnSizeSetting = "defaultcolumnsize";
    public static string ReportInvalidTypeSetting = "reportinvalidtypeasnull";
    public static string SchemaSetting = "schema";
    public static string ProfileSetting = "profile";
    public static string AllowUpdateReadOnlySetting = "allowupdatereadonlycolumns";
    public static string ApplicationSettingsKey = "applicationsettings";
    public static string ProfileSettingsKey = "profilesettings";
    public static string MaxLogFileSizeSetting = "maxlogfilesize";
    public static string UserConnectionSetting = "_userconnection";
    public static string CultureSetting = "culture";

    // Special connection strings.
    internal static KeyValueMap<string, CacheStore> ConnectionCaches = new KeyValueMap<string, CacheStore>();
    public static string ConnectionObjectSetting = "connectionobject";
    public static string ConnectionUidSetting = "connectionuid";

    // Operation types by name.
    private static KeyValueMap<string, Type> operationTypes = null;

    // Used for converting nibbles to hex characters.
    private static char[] HexDigits = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };



  }

}
