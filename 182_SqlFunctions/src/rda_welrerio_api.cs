/*
 * Manages an OAuth token lifecycle through a connection's property bag, keeps a name-to-type table
 * of SQL function implementations, picks the reader factory for query sources, and builds column
 * metadata for a parsed query. OAuthManager reads and writes tokens as connection properties and
 * mirrors each fetched value under a "_persist_" key, which is written to and read back from an
 * OAuthSettings.txt file. Authenticate is the entry point and runs load, token check, fetch and
 * save in that order. ColumnLoader fetches the schema of the main and joined tables once in its
 * constructor, then maps each selected argument to a ColumnInfo. ColumnInfo wraps a ColumnInfo2
 * schema row and supplies defaults when attributes are missing, and ColumnHelper builds and
 * converts those rows.
 */
namespace SqlFunctions {
  using System;
  using System.Data;
  using System.Data.Common;
  using System.Text;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.IO;
  using System.Security.Cryptography;
  using System.Net.Sockets;
  using System.Xml;
  using System.Windows.Forms;
  using System.Transactions;
  
  
  internal partial class OAuthManager {
    /// <summary>
    /// The connection whose properties are both read and written here; every token, secret,
    /// timestamp and expiry value lives in its property bag, not in fields of this class.
    /// </summary>
    private CacheConnection connection;
    /// <summary>
    /// Set only by LoadSettings; SaveSettings writes nothing while it is null or empty, so
    /// LoadSettings must run first, as Authenticate does.
    /// </summary>
    private string settingsLocation = null;
    /// <summary>
    /// Stays true unless LoadSettings falls back to the product-name location; when false, read and
    /// write errors on the settings file are swallowed instead of raised as OauthException.
    /// </summary>
    private bool isCustomLocation = true;
    public OAuthManager(CacheConnection connection) {
      this.connection = connection;
    }
    /// <summary>Trả về giá trị xác định có cần khởi tạo OAuth hay không, dựa trên thuộc tính 'UseOAuth' và thuộc tính kết nối 'InitiateOAuth'</summary>
    public bool ShouldInitiateOAuth() {
      // A value of "*" turns OAuth on for every schema; otherwise the value is a comma list of
      // schema names compared case-insensitively, so "sales,HR" with schema "hr" enables it.
      string useOAuth = ConnectorSetup.ConnectionSettings.GetString("useoauth");
      bool enabled = "*".Equals(useOAuth);
      string schema = GetProperty("schema");
      // An empty schema skips the list check, so only "*" can enable OAuth when no schema property
      // is set.
      if ((!enabled && schema.Length > 0)) {
        schema = schema.ToLower();
        string[] schemas = CoreHelpers.SplitByString(useOAuth, ",");
        for (int index = 0; (index < schemas.Length); index++) {
          string item = schemas[index];
          if (item.ToLower().Equals(schema)) {
            enabled = true;
            break;
          }
        }
      }
      bool result;
      if (!enabled) {
        result = false;
      }
      else {
        // Defaults to false, so an enabled schema still needs InitiateOAuth to be set and to parse
        // as true; an empty value or a ScriptException from parsing leaves the result false.
        bool initiate = false;
        try {
          string value = GetProperty("initiateoauth");
          if (value.Length > 0) {
            initiate = BoolParser.Parse(value);
          }
        }
        catch (ScriptException) {
        }
        result = initiate;
      }
      return result;
    }
    /// <summary>Đọc tệp OAuthSettings để khởi tạo giá trị OAuth được resume</summary>
    private void LoadSettings() {
      // Falls back to the product name as the folder when OAuthSettingsLocation is empty; that
      // fallback is flagged as not custom so file errors there are ignored.
      this.settingsLocation = this.GetSettingsLocation();
      if (this.settingsLocation.Length <= 0) {
        this.settingsLocation = DataTypeHelper.GetProductName();
        this.isCustomLocation = false;
      }
      if ((this.settingsLocation.Length > 0)) {
        string path;
        FileHandle file;
        // A missing file is not an error; the connection properties simply keep their current
        // values.
        path = CoreHelpers.CombinePath(this.settingsLocation, "OAuthSettings.txt");
        file = new FileHandle(path);
        if (file.Exists()) {
          System.IO.StreamReader reader = null;
          try {
            {
              string line;
              reader = new System.IO.StreamReader(path);
              line = null;
              // Each line is read as key=value and copied into the connection properties, so
              // persisted keys such as _persist_oauthaccesstoken become readable through
              // GetProperty; a line that splits into fewer than two parts is skipped.
              while (((line = reader.ReadLine()) != null)) {
                string[] parts = CoreHelpers.SplitAndTrim(line.Trim(), true, "=");
                if ((parts.Length > 1)) {
                  this.connection.SetConnectionProperty(parts[0], parts[1]);
                }
              }
            }
          }
          catch (System.Exception ex) {
            {
              // Only a user-chosen location reports the failure; for the fallback location a read
              // error leaves in place whatever lines were already applied.
              if (this.isCustomLocation) {
                throw CacheErrors.Create("OauthException", "An error was encountered when reading the OAuthSettings: [{0}]", new object[] { CoreHelpers.GetExceptionMessage(ex) });
              }
            }
          }
          finally {
            // Closing happens in finally whether reading succeeded or failed, and a failure while
            // closing is discarded so it cannot replace the exception already being handled.
            if (reader != null) {
              try {
                reader.Close();
              }
              catch (System.Exception) {
              }
            }
          }
        }
      }
    }
    /// <summary>Ghi tệp OAuthSettings xuống đĩa trong thuộc tính 'OAuthSettingsLocation'</summary>
    private void SaveSettings() {
      // Nothing is written until LoadSettings has chosen a location.
      if (!CoreHelpers.IsNullOrEmpty(this.settingsLocation)) {
        System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(this.settingsLocation);
        if ((directory.Exists == false)) {
          directory.Create();
        }
        string path = CoreHelpers.CombinePath(this.settingsLocation, "OAuthSettings.txt");
        FileHandle file = new FileHandle(path);
        // The old file is removed first and the new content is then handed to
        // CoreHelpers.AppendLine, so the file holds only this save's keys. Directory creation and
        // this delete sit outside the try, so their exceptions are not filtered by
        // isCustomLocation.
        if (file.Exists()) {
          file.Delete();
        }
        try {
          {
            TextBuilder builder = new TextBuilder();
            string newLine = System.Environment.NewLine;
            // Writes one key=value line per non-empty persisted property, in the format
            // LoadSettings parses; empty properties are left out, so a token with no secret
            // produces no _persist_oauthaccesstokensecret line.
            if (!CoreHelpers.IsNullOrEmpty(this.GetProperty("_persist_token_timestamp"))) {
              builder.Append("_persist_token_timestamp").Append("=").Append(this.GetProperty("_persist_token_timestamp")).Append(newLine);
            }
            if (!CoreHelpers.IsNullOrEmpty(this.GetProperty("_persist_oauthexpiresin"))) {
              builder.Append("_persist_oauthexpiresin").Append("=").Append(this.GetProperty("_persist_oauthexpiresin")).Append(newLine);
            }
            if (!CoreHelpers.IsNullOrEmpty(this.GetProperty("_persist_oauthaccesstoken"))) {
              builder.Append("_persist_oauthaccesstoken").Append("=").Append(this.GetProperty("_persist_oauthaccesstoken")).Append(newLine);
            }
            if (!CoreHelpers.IsNullOrEmpty(this.GetProperty("_persist_oauthrefreshtoken"))) {
              builder.Append("_persist_oauthrefreshtoken").Append("=").Append(this.GetProperty("_persist_oauthrefreshtoken")).Append(newLine);
            }
            if (!CoreHelpers.IsNullOrEmpty(this.GetProperty("_persist_oauthaccesstokensecret"))) {
              builder.Append("_persist_oauthaccesstokensecret").Append("=").Append(this.GetProperty("_persist_oauthaccesstokensecret")).Append(newLine);
            }
            if (!CoreHelpers.IsNullOrEmpty(this.GetProperty("_persist_oauthserverurl"))) {
              // The last entry gets no trailing newline; ReadLine on the load side still returns
              // it as a full line.
              builder.Append("_persist_oauthserverurl").Append("=").Append(this.GetProperty("_persist_oauthserverurl"));
            }
            CoreHelpers.AppendLine(builder.ToString(), path);
          }
        }
        catch (System.Exception ex) {
          {
            if (this.isCustomLocation) {
              throw CacheErrors.Create("OauthException", "An error was encountered when writing the OAuthSettings to disk: [{0}]", new object[] { CoreHelpers.GetExceptionMessage(ex) });
            }
          }
        }
      }
    }
    /// <summary>Khởi tạo quá trình ủy thác OAuth</summary>
    public void Authenticate() {
      // OAuth runs only when at least one property listed in XAuthProperties has a value;
      // otherwise the method returns without touching any token.
      if (this.HasXAuthValues()) {
        // Loading first lets persisted tokens and timestamps from the settings file fill the
        // connection properties before they are inspected, and it sets the location that
        // SaveSettings later writes to.
        this.LoadSettings();
        string clientId = this.GetProperty("oauthclientid");
        string clientSecret = this.GetProperty("oauthclientsecret");
        bool hasEmbeddedToken = ConnectorSetup.ConnectionSettings.IsSet("HasEmbeddedOAuthToken");
        // Token handling needs either both client credentials or the connection setting that marks
        // an embedded token.
        if ((!(clientId.Length > 0 && clientSecret.Length > 0) && !hasEmbeddedToken)) {
          if (!this.HasXAuthProperties()) {
            throw CacheErrors.Create("OauthException", "'OAuthClientId' and 'OAuthClientSecret' are needed to initiate OAuth.", new object[0]);
          }
        }
        else {
          // Three cases: no token at all requests a new one; an expiring token is refreshed when a
          // refresh token exists and is otherwise replaced by a new request; a valid token, or one
          // whose state is Unknown, is used as is.
          string accessToken = this.GetAccessToken();
          if (accessToken.Length <= 0) {
            this.RequestAccessToken();
          }
          else if ((this.GetTokenState() == OAuthManager.TokenState.Expiring)) {
            string refreshToken = this.GetRefreshToken();
            if ((refreshToken.Length > 0)) {
              this.RefreshAccessToken();
            }
            else {
              this.RequestAccessToken();
            }
            // Re-read because FetchAccessToken stores the new token in the properties rather than
            // returning it.
            accessToken = this.GetAccessToken();
          }
          if ((accessToken.Length > 0)) {
            this.connection.SetConnectionProperty("oauthaccesstoken", accessToken);
          }
          // The persisted secret and server URL are copied into the live property names, so later
          // reads of oauthaccesstokensecret and oauthserverurl see the values restored from the
          // file.
          string tokenSecret = this.GetProperty("_persist_oauthaccesstokensecret");
          if ((tokenSecret.Length > 0)) {
            this.connection.SetConnectionProperty("oauthaccesstokensecret", tokenSecret);
          }
          string serverUrl = this.GetProperty("_persist_oauthserverurl");
          if ((serverUrl.Length > 0)) {
            this.connection.SetConnectionProperty("oauthserverurl", serverUrl);
          }
          // Saved after every pass through this branch, so the file reflects any token fetched or
          // refreshed above.
          this.SaveSettings();
        }
      }
    }
    /// <summary>Trả về thuộc tính kết nối 'OAuthSettingsLocation'</summary>
    private string GetSettingsLocation() {
      // Returns "" rather than null when the property is unset, which LoadSettings treats as a
      // request for the fallback location.
      string location = GetProperty("OAuthSettingsLocation");
      return location;
    }
    /// <summary>Trả về thuộc tính kết nối 'OAuthAccessToken'</summary>
    private string GetAccessToken() {
      // The live property wins; the persisted copy loaded from the settings file is the fallback,
      // and "" comes back when neither is set.
      string value = GetProperty("oauthaccesstoken");
      if ((value.Length <= 0)) {
        value = GetProperty("_persist_oauthaccesstoken");
      }
      string result = value;
      return result;
    }
    /// <summary>Trả về thuộc tính kết nối 'ExpiresIn'</summary>
    private string GetExpiresIn() {
      string value = GetProperty("expiresin");
      if ((value.Length <= 0)) {
        // Unlike GetAccessToken, this also writes the persisted value back into the live expiresin
        // property, even when that value is empty.
        value = GetProperty("_persist_oauthexpiresin");
        this.connection.SetConnectionProperty("expiresin", value);
      }
      string result = value;
      return result;
    }
    /// <summary>Trả về thuộc tính kết nối 'OAuthRefreshToken'</summary>
    private string GetRefreshToken() {
      string value = GetProperty("oauthrefreshtoken");
      if ((value.Length <= 0)) {
        value = GetProperty("_persist_oauthrefreshtoken");
        // As in GetExpiresIn, the fallback value is written into the live property, so the refresh
        // request and later reads see it.
        this.connection.SetConnectionProperty("oauthrefreshtoken", value);
      }
      string result = value;
      return result;
    }
    private string GetProperty(string name) {
      // Normalises a missing property to "", so every caller in this class can test Length without
      // a null check.
      string value = this.connection.GetConnectionProperty(name);
      string result = (value != null ? value : "");
      return result;
    }
    /// <summary>Trả về True nếu thuộc tính 'XAuthProperties' có bất kỳ giá trị nào</summary>
    private bool HasXAuthProperties() {
      // True as soon as the XAuthProperties setting is non-empty, whether or not any of the listed
      // properties has a value.
      string properties = ConnectorSetup.ConnectionSettings.GetString("xauthproperties");
      bool result = properties.Length > 0;
      return result;
    }
    /// <summary>Trả về True nếu bất kỳ thuộc tính kết nối nào được liệt kê trong 'XAuthProperties' có giá trị</summary>
    private bool HasXAuthValues() {
      string properties = ConnectorSetup.ConnectionSettings.GetString("xauthproperties");
      if ((properties.Length > 0)) {
        // The setting is a comma list of property names; the first name whose connection property
        // is non-empty ends the search with true.
        string[] names = CoreHelpers.SplitAndTrim(properties, true, ",");
        for (int index = 0; (index < names.Length); index++) {
          string name = names[index];
          if ((GetProperty(name).Length > 0)) {
            return true;
          }
        }
      }
      return false;
    }
    /// <summary>Lấy mã truy cập OAuth mới</summary>
    private void RequestAccessToken() {
      // Mode 1 asks the connection for a brand-new token.
      this.FetchAccessToken(1);
    }
    /// <summary>Làm mới mã truy cập OAuth bằng mã Refresh OAuth</summary>
    private void RefreshAccessToken() {
      // Mode 0 exchanges the current refresh token for a new access token.
      this.FetchAccessToken(0);
    }
    /// <summary>Lấy mã truy cập OAuth và lưu các giá trị trả về vào thuộc tính kết nối</summary>
    /// <param name="mode">1 để tạo Token Truy cập OAuth mới, 0 để phục hồi bằng cách sử dụng mã Refresh OAuth</param>
    private void FetchAccessToken(int mode) {
      NameTable parameters = new NameTable();
      ObjectList results = null;
      // The timestamp is taken before the request, so token age in GetTokenState is counted from
      // when the call started; it is stored in milliseconds to match
      // SystemHelper.CurrentUnixMillis there.
      this.connection.SetConnectionProperty("_persist_token_timestamp", "" + SystemHelper.CurrentUnixMillis());
      switch (mode) {
        case 1:
          {
            // The new-token script receives authmode APP; the refresh script instead receives the
            // refresh token returned by GetRefreshToken.
            parameters.Put("authmode", "APP");
            results = this.connection.ExecuteCore("GetOAuthAccessToken.rsb", parameters, 0, CallMode.Execute);
            break;
          }
        case 0:
          {
            parameters.Put("oauthrefreshtoken", this.GetRefreshToken());
            results = this.connection.ExecuteCore("RefreshOAuthAccessToken.rsb", parameters, 0, CallMode.Execute);
            break;
          }
      }
      // Only the first result row is read. Each non-empty attribute is stored twice, under the
      // live name and under the _persist_ name that SaveSettings writes out. An attribute missing
      // from the response leaves both earlier values in place, so a refresh reply without a new
      // refresh token keeps the old one.
      if (results.ItemCount() > 0) {
        ColumnInfo2 row = (ColumnInfo2) results.GetItem(0);
        string value = row.GetAttribute("oauthaccesstoken");
        if (!CoreHelpers.IsNullOrEmpty(value)) {
          this.connection.SetConnectionProperty("oauthaccesstoken", value);
          this.connection.SetConnectionProperty("_persist_oauthaccesstoken", value);
        }
        value = row.GetAttribute("oauthaccesstokensecret");
        if (!CoreHelpers.IsNullOrEmpty(value)) {
          this.connection.SetConnectionProperty("oauthaccesstokensecret", value);
          this.connection.SetConnectionProperty("_persist_oauthaccesstokensecret", value);
        }
        value = row.GetAttribute("oauthrefreshtoken");
        if (!CoreHelpers.IsNullOrEmpty(value)) {
          this.connection.SetConnectionProperty("oauthrefreshtoken", value);
          this.connection.SetConnectionProperty("_persist_oauthrefreshtoken", value);
        }
        value = row.GetAttribute("expiresin");
        if (!CoreHelpers.IsNullOrEmpty(value)) {
          this.connection.SetConnectionProperty("expiresin", value);
          this.connection.SetConnectionProperty("_persist_oauthexpiresin", value);
        }
      }
    }
    /// <summary>Trả về giá trị enum xác định có hiệu lực của mã token hiện hành không</summary>
    private OAuthManager.TokenState GetTokenState() {
      // Unknown is returned when either the expiry or the fetch timestamp is missing; Authenticate
      // then keeps the current token.
      string expiresIn = this.GetExpiresIn();
      string timestamp = this.GetProperty("_persist_token_timestamp");
      if (expiresIn.Length <= 0 || timestamp.Length <= 0) {
        return OAuthManager.TokenState.Unknown;
      }
      else {
        long expires = long.Parse(expiresIn);
        // An expiry of -1 is treated as a token that never expires.
        if ((expires == -1)) {
          return OAuthManager.TokenState.NoExpiring;
        }
        else {
          // The token counts as expiring once 90% of its lifetime has passed. For example,
          // expiresin 3600 gives a lifetime of 3,600,000 ms and a cut-off of 3,240,000 ms; a token
          // fetched 3,300,000 ms ago is Expiring, and one fetched 3,000,000 ms ago is NoExpiring.
          long issuedAt = long.Parse(timestamp);
          long now = SystemHelper.CurrentUnixMillis();
          long elapsed = (now - issuedAt);
          long lifetime = (expires * 1000);
          return (elapsed <= (lifetime * 0.9)) ? OAuthManager.TokenState.NoExpiring : OAuthManager.TokenState.Expiring;
        }
      }
    }
  }
  
  
  /// <summary>
  /// Maps function names to the types that implement them; the static constructor fills the table
  /// once, first with every entry of FormatterRegistry2.FormatterTypes and then with the explicit
  /// entries below.
  /// </summary>
  internal class FormatterRegistry {
    /// <summary>
    /// Public and static, so every caller in the process shares this one table.
    /// </summary>
    public static EntryMap<string, System.Type> Formatters;
    
    static FormatterRegistry() {
      FormatterRegistry.Formatters = new EntryMap<string, System.Type>();
      // Entries from FormatterRegistry2 go in first; an explicit Put below with the same key runs
      // after them.
      ArrayListEnumerator keys = FormatterRegistry2.FormatterTypes.KeyIterator();
      while (keys.HasMore()) {
        string key = ((string) (keys.NextItem()));
        System.Type type = FormatterRegistry2.FormatterTypes.Get(key);
        FormatterRegistry.Formatters.Put(key, type);
      }
      // Keys are upper-case and prefixed with MELMETRO.FORMATTERS.; a lookup must use exactly this
      // spelling.
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.ABS2", typeof(AbsFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.ACOS", typeof(AcosFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.ASCII", typeof(AsciiFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.ASIN", typeof(AsinFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.ATAN", typeof(AtanFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.ATN2", typeof(Atan2Function));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.CEILING2", typeof(CeilingFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.CHAR2", typeof(CharFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.CHARINDEX", typeof(CharIndexFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.CONCAT", typeof(ConcatFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.COS", typeof(CosFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.COT", typeof(CotFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.CURRENT_DATE", typeof(CurrentDateFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.CURRENT_TIMESTAMP", typeof(CurrentTimestampFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.DATEADD2", typeof(DateAddFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.DATEDIFF2", typeof(DateDiffFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.DATEFROMPARTS", typeof(DateFromPartsFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.DATENAME", typeof(DateNameFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.DATEPART", typeof(DatePartFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.DATETIME2FROMPARTS", typeof(DateTime2FromPartsFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.DATETIMEFROMPARTS", typeof(DateTimeFromPartsFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.DAY2", typeof(DayFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.DEGREES", typeof(DegreesFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.EOMONTH", typeof(EomonthFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.EXP", typeof(ExpFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.EXPR2", typeof(ExprFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.FLOOR2", typeof(FloorFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.FORMAT", typeof(FormatFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.GETDATE", typeof(GetDateFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.GETUTCDATE", typeof(GetUtcDateFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.ISDATE", typeof(IsDateFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.ISNULL", typeof(IsNullFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.JSON_EXTRACT", typeof(JsonExtractFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.LEFT", typeof(LeftFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.LEN", typeof(LenFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.LOG", typeof(LogFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.LOG10", typeof(Log10Function));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.LOWER", typeof(LowerFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.LTRIM", typeof(LtrimFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.MONTH2", typeof(MonthFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.NCHAR", typeof(NcharFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.PATINDEX", typeof(PatIndexFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.PI", typeof(PiFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.POWER", typeof(PowerFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.QUOTENAME", typeof(QuoteNameFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.RADIANS", typeof(RadiansFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.RAND2", typeof(RandFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.REPLACE2", typeof(ReplaceFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.REPLICATE", typeof(ReplicateFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.REVERSE", typeof(ReverseFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.RIGHT", typeof(RightFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.ROUND2", typeof(RoundFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.RTRIM", typeof(RtrimFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.SIGN", typeof(SignFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.SIN", typeof(SinFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.SMALLDATETIMEFROMPARTS", typeof(SmallDateTimeFromPartsFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.SOUNDEX", typeof(SoundexFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.SPACE", typeof(SpaceFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.SQRT2", typeof(SqrtFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.SQUARE", typeof(SquareFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.STR", typeof(StrFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.STUFF", typeof(StuffFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.SUBSTRING2", typeof(SubstringFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.SYSDATETIME", typeof(SysDateTimeFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.SYSUTCDATETIME", typeof(SysUtcDateTimeFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.TAN", typeof(TanFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.TIMEFROMPARTS", typeof(TimeFromPartsFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.UNICODE", typeof(UnicodeFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.UPPER", typeof(UpperFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.XML_EXTRACT", typeof(XmlExtractFunction));
      FormatterRegistry.Formatters.Put("MELMETRO.FORMATTERS.YEAR2", typeof(YearFunction));
    }
  }
  
  
  /// <summary>
  /// Abstract source of the ConditionValidator used to read query sources; SourceFactoryRegistry
  /// decides which implementation is current.
  /// </summary>
  internal abstract class SourceFactory {
    public abstract ConditionValidator CreateReader();
  }
  
  
  internal sealed class DefaultSourceFactory : SourceFactory {
    public override ConditionValidator CreateReader() {
      // A fresh SqlFragmentBuilder is returned on every call, so callers do not share reader
      // state.
      ConditionValidator reader = new SqlFragmentBuilder();
      return reader;
    }
  }
  
  
  /// <summary>
  /// Keeps registered factories in a static list in which the most recently registered type takes
  /// precedence; DefaultSourceFactory is used while nothing is registered.
  /// </summary>
  internal sealed class SourceFactoryRegistry {
    private static ItemList<SourceFactory> factories = new ItemList<SourceFactory>();
    private static DefaultSourceFactory defaultFactory = new DefaultSourceFactory();
    
    public static void Register(SourceFactory factory) {
      // Duplicates are detected by exact runtime type. A second instance of an already registered
      // class is ignored and the first instance stays in place, while a subclass counts as a new
      // type.
      EntryEnumerator<SourceFactory> iterator = factories.Iterator();
      try {
        while (iterator.MoveNext()) {
          SourceFactory existing = iterator.Current;
          if ((factory.GetType().Equals(existing.GetType()) == true)) {
            return;
          }
        }
      }
      finally {
        if ((iterator != null)) {
          ((IDisposable)(iterator)).Dispose();
        }
      }
      // Inserting at index 0 makes GetCurrent return the latest registration; registering A and
      // then B makes B current.
      SourceFactoryRegistry.factories.Insert(0, factory);
    }
    
    public static SourceFactory GetCurrent() {
      SourceFactory result;
      // With an empty list the shared default instance is returned.
      if ((SourceFactoryRegistry.factories.Size() > 0)) {
        result = SourceFactoryRegistry.factories.Get(0);
      }
      else {
        result = defaultFactory;
      }
      return result;
    }
  }
  
  
  /// <summary>
  /// Builds the column metadata for one parsed statement. The constructor runs Initialize, which
  /// fetches the schema of the main table and of each joined table from the connection and fills
  /// columns with one ColumnInfo per output column.
  /// </summary>
  internal class ColumnLoader {
    private CacheConnection connection;
    private QueryDefinition query;
    private ResolveContext statement;
    /// <summary>
    /// Set by Initialize; true when the statement is a SelectQuery accepted by
    /// MetadataBuilder.ValidateStarColumn, in which case every column of every loaded table is
    /// output.
    /// </summary>
    public bool isSimpleSource;
    /// <summary>từ điển tên bảng cho cột</summary>
    private EntryMap<string, ItemList<ColumnInfo>> tableColumns = new EntryMap<string, ItemList<ColumnInfo>>();
    /// <summary>
    /// Lower-cased alias to the table name as written in the statement; ResolveColumn uses it to
    /// turn "o.id" into a lookup in the aliased table.
    /// </summary>
    private EntryMap<string, string> aliases = new EntryMap<string, string>();
    /// <summary>
    /// Output columns in statement order, filled once by Initialize.
    /// </summary>
    public ItemList<ColumnInfo> columns = new ItemList<ColumnInfo>();
    public ColumnLoader(QueryDefinition query, CacheConnection connection) {
      this.query = query;
      this.statement = query.Statement;
      this.connection = connection;
      this.Initialize();
    }
    /// <summary>Nhận cột cho một bảng</summary>
    public ItemList<ColumnInfo> GetColumnsForTable(string table) {
      // LoadTable lower-cases the keys in tableColumns, so this lookup ignores case; an unknown
      // table gives a new empty list rather than null.
      table = table.ToLower();
      if ((this.tableColumns.ContainsKey(table) == true)) {
        return this.tableColumns.Get(table);
      }
      else {
        return new ItemList<ColumnInfo>();
      }
    }
    public ItemList<ColumnInfo> GetColumns() {
      // Returns the main table's full schema list, not the computed columns field.
      ItemList<ColumnInfo> result = this.GetColumnsForTable(this.GetTableName());
      return result;
    }
    public string GetTableName() {
      string result = this.statement.TableName;
      return result;
    }
    public QueryDefinition GetProvider() {
      return this.query;
    }
    private void Initialize() {
      // Aliases are recorded before any column is resolved because ResolveColumn depends on them;
      // entries with an empty table or alias are skipped.
      ArrayListEnumerator aliasKeys = this.statement.Aliases.KeyIterator();
      while (aliasKeys.HasMore()) {
        string table = ((string) (aliasKeys.NextItem()));
        string alias = this.statement.Aliases.Get(table);
        if ((CoreHelpers.IsNullOrEmpty(table) == false) && (CoreHelpers.IsNullOrEmpty(alias) == false)) {
          // Stored as lower-cased alias to table name.
          this.aliases.Put(alias.ToLower(), table);
        }
      }
      // The main table is loaded first, then each join with a non-empty table name; a table named
      // twice is fetched again and its list replaced under the same lower-cased key.
      this.LoadTable(this.statement.TableName);
      if ((this.statement.Joins.Size() > 0)) {
        EntryEnumerator<JoinItem> joins = this.statement.Joins.Iterator();
        try {
          while (joins.MoveNext()) {
            JoinItem join = joins.Current;
            if ((join.TableName != null && join.TableName.Length > 0)) {
              this.LoadTable(join.TableName);
            }
          }
        }
        finally {
          if ((joins != null)) {
            ((IDisposable)(joins)).Dispose();
          }
        }
      }
      this.isSimpleSource = (this.statement is SelectQuery) && MetadataBuilder.ValidateStarColumn((SelectQuery) this.statement);
      bool isDeleted = this.statement is GetDeletedStatement;
      // For a simple select or a deleted-rows statement, columns come from every loaded table in
      // the map's key order; in the deleted case only columns whose IsNullable returns true are
      // kept.
      if ((this.isSimpleSource || isDeleted)) {
        ArrayListEnumerator tables = this.tableColumns.KeyIterator();
        while (tables.HasMore()) {
          string table = ((string) (tables.NextItem()));
          EntryEnumerator<ColumnInfo> tableIterator = this.tableColumns.Get(table).Iterator();
          try {
            while (tableIterator.MoveNext()) {
              ColumnInfo column = tableIterator.Current;
              if ((isDeleted && column.IsNullable() == false)) {
                continue;
              }
              this.columns.Add(column);
            }
          }
          finally {
            if ((tableIterator != null)) {
              ((IDisposable)(tableIterator)).Dispose();
            }
          }
        }
      }
      else {
        // Counts every select argument, including ones that produce no column, so each generated
        // row keeps the argument's ordinal position.
        int index = 0;
        EntryEnumerator<SqlArgument> arguments = this.statement.Columns.Iterator();
        try {
          while (arguments.MoveNext()) {
            SqlArgument argument = arguments.Current;
            ColumnInfo column = null;
            if (argument.Kind == ItemKind.Function) {
              // A function argument becomes a column only when the connection has a rule for its
              // text; with no rule nothing is added for it.
              FunctionInvocation invocation = this.connection.GetColumnRule(argument.Text);
              if ((invocation != null)) {
                FunctionDefinition definition = invocation.GetDefinition();
                // These are the defaults for a generated column, replaced only by a CAST that
                // carries its own values. Precision 10 and scale 2 give size "10" and scale "2",
                // while precision 0 keeps "2000" and a negative scale keeps "6".
                string size = "2000";
                string scale = "6";
                bool nullable = false;
                if ((definition is CastFunction == true)) {
                  CastFunction cast = (CastFunction) definition;
                  if ((cast.Precision > 0)) {
                    size = "" + cast.Precision;
                  }
                  if ((cast.Scale >= 0)) {
                    scale = "" + cast.Scale;
                  }
                  // Nullability is copied from the column the cast wraps; ResolveColumn throws
                  // QueryException if that first argument names no known column.
                  ColumnInfo source = this.ResolveColumn(invocation.Call.GetArguments().Get(0));
                  nullable = source.IsNullable();
                }
                ColumnInfo2 row = MetadataBuilder.BuildColumnRow(this.statement.TableName, argument.Name, size, index, definition.DataType, nullable, false, (string) null, "This column is automatically generated and maps to the formula " + definition.Name, (string) null, scale, false, (string) null, false);
                column = new ColumnInfo(row);
              }
            }
            else if (argument.Kind == ItemKind.Constant) {
              SqlToken token = argument.Value;
              // The type is inferred from the token. A number that parses as int is "int", any
              // other number such as "4.5" or "3000000000" is "double", a boolean is "bool", and
              // everything else is "string".
              string type = "string";
              if ((token.Kind == ValueKind.Number)) {
                try {
                  int.Parse(token.Text);
                  type = "int";
                }
                catch (System.Exception) {
                  type = "double";
                }
              }
              else if ((token.Kind == ValueKind.Boolean)) {
                type = "bool";
              }
              ColumnInfo2 row = MetadataBuilder.CreateColumnRowWithDefault(this.statement.TableName, argument.Name, index, type, false, false, "This column ia automatically generated and maps to a constant.");
              column = new ColumnInfo(row);
            }
            else {
              // Plain column references are looked up by name and throw QueryException when not
              // found.
              column = this.ResolveColumn(argument);
            }
            if ((column != null)) {
              // Attaching the argument lets GetDisplayName return the argument's text instead of
              // the schema name; because FindColumn returns a clone, this does not change the
              // cached schema entry.
              column.columnDef = argument;
              this.columns.Add(column);
            }
            index++;
          }
        }
        finally {
          if ((arguments != null)) {
            ((IDisposable)(arguments)).Dispose();
          }
        }
      }
    }
    private void LoadTable(string table) {
      // Replaces any earlier list stored under the same lower-cased table name.
      ItemList<ColumnInfo2> rows = this.connection.GetColumnSchema(table);
      this.tableColumns.Put(table.ToLower(), ColumnLoader.ToColumns(rows));
    }
    /// <summary>
    /// Wraps each schema row in its own ColumnInfo, keeping the row order.
    /// </summary>
    private static ItemList<ColumnInfo> ToColumns(ItemList<ColumnInfo2> rows) {
      ItemList<ColumnInfo> result = new ItemList<ColumnInfo>();
      EntryEnumerator<ColumnInfo2> iterator = rows.Iterator();
      try {
        while (iterator.MoveNext()) {
          ColumnInfo2 dataRow = iterator.Current;
          ColumnInfo column = new ColumnInfo(dataRow);
          result.Add(column);
        }
      }
      finally {
        if ((iterator != null)) {
          ((IDisposable)(iterator)).Dispose();
        }
      }
      return result;
    }
    /// <summary>Phương pháp tìm cột</summary>
    private ColumnInfo FindColumn(string name, ItemList<ColumnInfo> candidates) {
      EntryEnumerator<ColumnInfo> iterator = candidates.Iterator();
      try {
        while (iterator.MoveNext()) {
          ColumnInfo column = iterator.Current;
          // Matching ignores case and the first match wins; the clone shares the same schema row
          // but has its own columnDef.
          if ((StringUtil.EqualsIgnoreCase(name, column.GetColumnName()) == true)) {
            return column.Clone();
          }
        }
      }
      finally {
        if ((iterator != null)) {
          ((IDisposable)(iterator)).Dispose();
        }
      }
      return null;
    }
    /// <summary>Chuyển tên thành cột truy vấn</summary>
    private ColumnInfo ResolveColumn(SqlArgument argument) {
      // A qualified name is split at the first dot. The prefix is lower-cased and, if it is an
      // alias, replaced by its table, so "O.Id" with alias o for Orders searches orders for "Id".
      string name = argument.Name;
      int dot = name.IndexOf(".");
      if ((dot > -1)) {
        string table = StringUtil.Substring(name, 0, dot).ToLower();
        string columnName = StringUtil.Substring(name, dot + 1);
        if ((this.aliases.ContainsKey(table.ToLower()) == true)) {
          table = this.aliases.Get(table).ToLower();
        }
        if ((this.tableColumns.ContainsKey(table) == true)) {
          ColumnInfo found = this.FindColumn(columnName, this.tableColumns.Get(table));
          if ((found != null)) {
            return found;
          }
        }
      }
      {
        // This is the fallback for unqualified names, or for qualified ones not found in their
        // table. Every loaded table is searched with the whole name, including any prefix, and the
        // first table in key order that has it wins.
        ArrayListEnumerator tables = this.tableColumns.KeyIterator();
        while (tables.HasMore()) {
          string key = ((string) (tables.NextItem())).ToLower();
          {
            if ((this.tableColumns.ContainsKey(key) == true)) {
              {
                ColumnInfo found = this.FindColumn(name, this.tableColumns.Get(key));
                {
                  if ((found != null)) {
                    return found;
                  }
                }
              }
            }
          }
        }
      }
      // Reached only when no loaded table has a matching column.
      string errorCode = "QueryException";
      string message = "The column [{0}] does not exist";
      throw CacheErrors.Create(errorCode, message, new object[] { name });
    }
  }
  
  
  /// <summary>
  /// Cột truy vấn
  /// </summary>
  internal class ColumnInfo {
    /// <summary>
    /// The wrapped schema row, shared with clones; the accessors below read its attributes and fall
    /// back to fixed defaults when reading fails.
    /// </summary>
    private ColumnInfo2 column;
    /// <summary>
    /// The select argument this column was produced from, or null for columns taken straight from
    /// the schema.
    /// </summary>
    internal SqlArgument columnDef;
    public ColumnInfo(ColumnInfo2 column) {
      this.column = column;
    }
    public string GetColumnName() {
      string name = "";
      // A ScriptException leaves the name as "".
      try {
        name = MetadataBuilder.GetColumnName(this.column);
      }
      catch (ScriptException) {
      }
      return name;
    }
    public string GetDisplayName() {
      string name;
      // The argument's text wins when present, so a column built from an argument reports that
      // text rather than the schema name.
      if (this.columnDef == null || CoreHelpers.IsNullOrEmpty(this.columnDef.Text)) {
        name = this.GetColumnName();
      }
      else {
        name = this.columnDef.Text;
      }
      return name;
    }
    public bool IsNullable() {
      bool result = false;
      try {
        result = MetadataBuilder.GetIsKey(this.column);
      }
      catch (ScriptException) {
      }
      return result;
    }
    public string GetDataType() {
      string type = "string";
      try {
        // SystemDataType is preferred and TYPE_NAME is read when it is null or empty; "string" is
        // kept only if reading throws a ScriptException.
        type = this.column.GetAttribute("SystemDataType");
        if (CoreHelpers.IsNullOrEmpty(type)) {
          type = this.column.GetAttribute("TYPE_NAME");
        }
      }
      catch (ScriptException) {
      }
      return type;
    }
    public string GetColumnSize() {
      string size = "2000";
      try {
        // "2000" survives only when reading throws; a null or empty attribute is returned as is.
        size = this.column.GetAttribute("ColumnSize");
      }
      catch (ScriptException) {
      }
      return size;
    }
    public string GetPrecision() {
      // Any exception is caught here, not only ScriptException, and a null or empty attribute
      // becomes "38".
      string precision = null;
      try {
        precision = this.column.GetAttribute("NumericPrecision");
      }
      catch (System.Exception) {
      }
      if (!(precision != null && precision.Length > 0)) {
        precision = "38";
      }
      return precision;
    }
    public string GetScale() {
      string scale = null;
      try {
        scale = this.column.GetAttribute("NumericScale");
      }
      catch (ScriptException) {
      }
      // A null or empty attribute becomes "6", the same scale default that ColumnLoader uses for
      // generated function columns.
      if (!(scale != null && scale.Length > 0)) {
        scale = "6";
      }
      return scale;
    }
    public ColumnInfo Clone() {
      // Shares the schema row and the columnDef reference; only the wrapper is new, so setting
      // columnDef on the copy leaves the original untouched.
      ColumnInfo copy = new ColumnInfo(this.column);
      copy.columnDef = this.columnDef;
      ColumnInfo result = copy;
      return result;
    }
  }
  
  
  internal class ColumnHelper {
    /// <summary>
    /// Builds a row with no attributes and marks its adapter writable, so callers can set
    /// attributes on it.
    /// </summary>
    public static ColumnInfo2 CreateEmptyRow() {
      DataItem item = new DataItem();
      RsbItemAdapter adapter = new RsbItemAdapter(item);
      adapter.SetWritable(true);
      ColumnInfo2 row = adapter;
      return row;
    }
    public static ItemList<ColumnInfo2> ToRowList(ObjectList items) {
      ItemList<ColumnInfo2> rows = new ItemList<ColumnInfo2>();
      // Each item is cast to ColumnInfo2, so an item of another type throws InvalidCastException;
      // the same objects are kept in the same order.
      for (int index = 0; (index < items.ItemCount()); index++) {
        rows.Add(((ColumnInfo2) items.GetItem(index)));
      }
      ItemList<ColumnInfo2> result = rows;
      return result;
    }
  }
} ////end of package SqlFunctions;
