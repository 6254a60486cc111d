/*
 * Base for operations against the remote service. Y unpacks the execution context into fields and
 * fills the request property bag m with connection, URL and authentication settings, so it must
 * run before any other instance method. X and w log in and keep the security results in the shared
 * u cache, keyed by url;user;password. While logging in they briefly swap the caller's read lock
 * for a write lock. The remaining helpers map type names, check or reverse picklist and lookup
 * values, write LastResultInfo rows to the connection cache, bound the batch size, load pricing
 * precision and pick output columns.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Threading;

using EvdeFen.Sql;

namespace alreza {
internal class bFV {

    public static string y = "#";
    public static string buz = "|";
    /// <summary>
    /// Static, so the cache behind u.H and u.C and the lock calls below are shared by every
    /// instance rather than held per operation.
    /// </summary>
    protected internal static sr u = sr.I();

		protected internal bau bva = null;
		protected internal int P = 0;
		protected internal bCy m = null;
		protected internal string b = null;
		protected internal boC o = null;
		protected internal boM q = null;

    protected internal hL e;
    protected internal EvdeFen.Sql.SqlParser G;
    protected internal La<EvdeFen.Sql.QueryParameter> x;
    protected internal boo s;
    protected internal bos S; // Authscheme
    protected internal bool bvb; // InternetFacingDeployment
    protected internal bool bvc; // UseNameForPicklistValue

    /// <summary>
    /// Casts the context entries "connection", "query", "parameters" and "behavior" straight to
    /// their types, so a missing or mistyped entry fails here with an exception before any settings
    /// are copied.
    /// </summary>
    protected internal void Y(bau context) {
      bva = context;
      e = (hL) context.ot("connection");
      G = (EvdeFen.Sql.SqlParser) context.ot("query");
      x = (La<EvdeFen.Sql.QueryParameter>) context.ot("parameters");
      P = (int) context.ot("behavior");

      b = e.GetConnectionProperty("logfile");
      o = bpy.I(e);
      m = context.oP();
      this.s = new boo(e);

      // Copy Basic Settings
      boa.C(bva, e, m);

      // Allow the iterator key to come from outside.
      bool flag = Cr.KY(bva.ov("iterator@key"));
      if (!flag) {
        m.Ab("iterator@key", bva.ov("iterator@key"));
      }
      m.Ab(bDh.C, e.GetConnectionProperty(bDh.C));
      m.Ab("crmUrl", o.ty());
      m.Ab(bDh.h, e.GetConnectionProperty("UseNameForPicklistValue"));

      // No need to condition these; just always populate them
      bvb = e.C("InternetFacingDeployment", false);
      S = bpy.d(e);
      flag = bvb;
      if (!flag) {
        bvb = bpy.B(e);
      }

      // Picking an authentication type. This may also have been explicitly included.
      flag = Cr.KY(context.ov("authscheme"));
      if (!flag) {
        m.Ab("authscheme", context.ov("authscheme"));
      }
      else {
        m.Ab("authscheme", "basic");
      }
      flag = !S.Equals(bos.T) && !S.Equals(bos.C);
      if (!flag) {
        m.Ab("authscheme", "basic");
      }
      // Y can run more than once per operation: bFZ calls it in J and again from the default tK. q
      // is built only on the first call, so later calls keep the same instance.
      flag = !(q == null);
      if (!flag) {
        q = new boM(e);
      }
      // Parsed with true as the fallback value.
      bvc = Cr.z(e.GetConnectionProperty(bDh.h), true);
    }

    // Lock and Unlock methods for the reader-writer lock
    protected internal void p() {
      u.V();
      bool noLog = Cr.KY(b);
      if (!noLog) {
        aq.d(b).R(2, "[Connection: {0}] Acquired read lock", m.oE("connectionid"));
      }
    }

    protected internal void j() {
      u.X();
      bool noLog = Cr.KY(b);
      if (!noLog) {
        aq.d(b).R(2, "[Connection: {0}] Released read lock", m.oE("connectionid"));
      }
    }

		// Login method with argument causes forced re-login. Anything other than true -> currently logged-in.
    protected internal void w() {
      this.X(false);
    }
    
    /// <summary>
    /// Reuses the cached security state unless forceLogin is true or o.AJ rejects it. boC.AJ
    /// subtracts expiredoffsettime minutes from the stored _expiredtime and compares the two
    /// timestamps as strings, so an expiry of 12:00Z with offset 5 counts as expired from 11:55Z.
    /// The caller must already hold the read lock, because the login path releases it first and
    /// takes it back before returning.
    /// </summary>
    protected internal void X(bool forceLogin) {
      string user = e.GetConnectionProperty("user");

      string url = e.GetConnectionProperty("url");
      string password = e.GetConnectionProperty("password");
      bCy cached;
      if (!forceLogin) {
        cached = u.H(url + ";" + user + ";" + password);
      }
      else {
        cached = null;
      }
      bool valid = cached != null && o.AJ(cached, e.GetConnectionProperty("expiredoffsettime"));
      if (!valid) {
        boe loginResult = new boe();
        
        // Discovery runs only for bos.T or an internet-facing deployment. When both hold, bos.T
        // wins and bgb is used. Its F and E results overwrite bDh.X and set bDh.v in m ahead of
        // the login.
        if (S.Equals(bos.T) || bvb) {
          bpJ discovery = new bpJ();
          m.Ab(bDh.X, e.GetConnectionProperty(bDh.X));
          if (S.Equals(bos.T)) {
            discovery.V(bva, m, new bgb());
          }
          else if (bvb) {
            discovery.V(bva, m, new bgJ());
          }
          m.Ab(bDh.X, discovery.F);
          m.Ab(bDh.v, discovery.E);
        }
  
        bool noLog;
        // Per the log lines, the read lock is dropped before the write lock is requested. The
        // finally block takes the read lock back before releasing the write lock, so the caller
        // still holds a read lock on return even when login throws.
        try {
          u.X();
          noLog = Cr.KY(b);
          if (!noLog) {
            aq.d(b).R(2, "[Connection: {0}] Released read lock for login", m.oE("connectionid"));
          }
          u.H();
          noLog = Cr.KY(b);
          if (!noLog) {
            aq.d(b).R(2, "[Connection: {0}] Acquired write lock for login", m.oE("connectionid"));
          }
          ((baI) bva).fh(o.tv(), m, loginResult);
          // The five login values go into m for this request. The same values plus the server
          // version are then saved to the shared cache, so later logins with the same url, user
          // and password can reuse them.
          m.Ab("securitydata", loginResult.X.oE("securitydata"));
          m.Ab("assertionid", loginResult.X.oE("assertionid"));
          m.Ab("crmticket", loginResult.X.oE("crmticket"));
          m.Ab("expiredtime", loginResult.X.oE("expiredtime"));
          m.Ab("prooftoken", loginResult.X.oE("prooftoken"));
  
          // Fetched while the write lock is still held, using m, which now carries the new login
          // values.
          string serverVersion = GetServerVersion(o, bva, m);
          this.SaveSecurityContext(loginResult.X, serverVersion);
        }
        finally {
          u.V();
          noLog = Cr.KY(b);
          if (!noLog) {
            aq.d(b).R(2, "[Connection: {0}] Acquired read lock for login", m.oE("connectionid"));
          }
          u.d();
          noLog = Cr.KY(b);
          if (!noLog) {
            aq.d(b).R(2, "[Connection: {0}] Released write lock for login", m.oE("connectionid"));
          }
        }
      }
    
      // Runs on both paths, so m is always filled from the cache entry, whether that entry was
      // just saved or reused.
      LoadSecurityContext(m);
    
      LoadPricingPrecision(o, bva, m);
    }

    /// <summary>
    /// Stored keys get a leading underscore. boC.AJ reads _expiredtime and boI.AJ reads
    /// _securitydata from this entry, so renaming them would make every cached login look invalid.
    /// </summary>
    private void SaveSecurityContext(bCy security, string serverVersion) {
      bCy state = sa.H();
      state.Ab("_securitydata", security.oE("securitydata"));
      state.Ab("_assertionid", security.oE("assertionid"));
      state.Ab("_crmticket", security.oE("crmticket"));
      state.Ab("_expiredtime", security.oE("expiredtime"));
      state.Ab("_prooftoken", security.oE("prooftoken"));
      state.Ab("_serverVersion", serverVersion);

      string user = e.GetConnectionProperty("user");
      string url = e.GetConnectionProperty("url");
      string password = e.GetConnectionProperty("password");
      u.C(url + ";" + user + ";" + password, state);
    }

    /// <summary>
    /// Copies the underscore keys back under plain names; _serverVersion lands as lowercase
    /// serverversion.
    /// </summary>
    private void LoadSecurityContext(bCy target) {
      string user = e.GetConnectionProperty("user");

      string url = e.GetConnectionProperty("url");
      string password = e.GetConnectionProperty("password");
      bCy state = u.H(url + ";" + user + ";" + password);
      string securityData = state.oE("_securitydata");
      string assertionId = state.oE("_assertionid");
      string crmTicket = state.oE("_crmticket");
      string expiredTime = state.oE("_expiredtime");
      string proofToken = state.oE("_prooftoken");
      string serverVersion = state.oE("_serverVersion");

      target.Ab("securitydata", securityData);
      target.Ab("assertionid", assertionId);
      target.Ab("crmticket", crmTicket);
      target.Ab("expiredtime", expiredTime);
      target.Ab("prooftoken", proofToken);
      target.Ab("serverversion", serverVersion);
    }
    
    // Translates the incoming EvdeFen type ( string ), into the desired output type.
    protected internal string M(string typeName) {
      string lowerType = typeName.ToLower();
      string result;
      if (lowerType.Equals("uniqueidentifier")) {
        result = "string";
      }
      else if (lowerType.Equals("picklist")) {
        result = "string";
      }
      else if (lowerType.Equals("primarykey")) {
        result = "string";
      }
      else if (lowerType.Equals("bigint")) {
        result = "long";
      }
      else if (lowerType.Equals("money")) {
        result = "decimal";
      }
      else if (lowerType.Equals("memo")) {
        result = "string";
      }
      else if (lowerType.Equals("virtual")) {
        result = "string";
      }
      else if (lowerType.Equals("decimal")) {
        result = "decimal";
      }
      else if (lowerType.Equals("float")) {
        result = "double";
      }
      else if (lowerType.Equals("boolean")) {
        result = "bool";
      }
      else if (lowerType.Equals("string")) {
        result = "string";
      }
      else if (lowerType.Equals("lookup")) {
        result = "string";
      }
      else if (lowerType.Equals("entityname")) {
        result = "string";
      }
      else if (lowerType.Equals("state")) {
        result = "string";
      }
      else if (lowerType.Equals("datetime")) {
        result = "datetime";
      }
      else if (lowerType.Equals("integer")) {
        result = "int";
      }
      else if (lowerType.Equals("owner")) {
        result = "string";
      }
      else if (lowerType.Equals("status")) {
        result = "string";
      }
      else if (lowerType.Equals("managedproperty")) {
        result = "string";
      }
      else if (lowerType.Equals("customer")) {
        result = "string";
      }
      else if (lowerType.Equals("partylist")) {
        result = "string";
      }
      else if (lowerType.Equals("double")) {
        result = "double";
      }
      else {
        throw bgM.T("ADOCoreException", "The type {0} could not be resolved.", typeName);
      }
      return result;
    }
    
    // Validate that the input is one of the options for the given column in the given table.
    public static string L(string name, string type, string value, string list, string filter) {
      string result = value;
      if (Cr.KY(list) || Cr.KY(value)) {
        return result;
      }

      string[] options = buq.M(list, "\n");
      if (options != null && options.Length > 0) {
        string lowerType = type.ToLower();
        // Lookup-style types compare the lowercased value with each option as stored, so only
        // options already in lower case can match. The matching option itself is returned.
        if (lowerType.Equals("lookup") || lowerType.Equals("owner") || lowerType.Equals("customer")) {
          bool found = false;
          for (int index = 0; index < options.Length; index++) {
            if (value.ToLower().Equals(options[index])) {
              found = true;
              result = options[index];
              break;
            }
          }
          if (!found) {
            throw bgM.T("ADOCoreException", "The value of {0} must be one of the values present in the following list: {1}", name, list.Replace('\n', ','));
          }
          return result;
        }
        // Each option line is tab-separated into label, value and an optional filter. The label is
        // matched ignoring case and the second field is returned, so the line "Active\t0" turns
        // "active" into "0". A three-field line is checked against filter only when filter is
        // non-null, and filter is compared as given with the lowercased third field. When filter
        // is set, lines with any other field count are skipped.
        if (lowerType.Equals("picklist") || lowerType.Equals("status") || lowerType.Equals("state")) {
          bool matched = false;
          // Collects every checked label, each followed by a comma, for the error message.
          string names = "";
          for (int index = 0; index < options.Length; index++) {
            if (!Cr.KY(options[index])) {
              string option = options[index];
              char[] separators = new char[1] { '\t' };
              string[] fields = option.Split(separators);
              if (fields.Length == 2 || filter == null) {
                names += fields[0] + ",";
                if (value.ToLower().Equals(fields[0].ToLower())) {
                  matched = true;
                  result = fields[1];
                  break;
                }
              }
              else if (fields.Length == 3) {
                names += fields[0] + ",";
                if (value.ToLower().Equals(fields[0].ToLower()) && filter.Equals(fields[2].ToLower())) {
                  matched = true;
                  result = fields[1];
                  break;
                }
              }
            }
          }
          if (!matched) {
            throw bgM.T("ADOCoreException", "The value of {0} must be one of the values present in the following list: {1}", name, buq.k(names, 0, names.Length - 1));
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Reverses L for picklist, status and state: a value matching the second tab field, ignoring
    /// case, is replaced by the label, so "0" becomes "Active" for the line "Active\t0". No match,
    /// an empty list or any other type returns value unchanged without error.
    /// </summary>
    public static string X(string type, string value, string list) {
      string result = value;
      if (Cr.KY(list)) {
        return result;
      }
      string[] options = buq.M(list, "\n");
      if (options != null && options.Length > 0) {
        string lowerType = type.ToLower();
        if (lowerType.Equals("picklist") || lowerType.Equals("status") || lowerType.Equals("state")) {
          for (int index = 0; index < options.Length; index++) {
            if (!Cr.KY(options[index])) {
              string[] fields = options[index].Split('\t');
              if (fields.Length == 2 || fields.Length == 3) {
                if (value.ToLower().Equals(fields[1].ToLower())) {
                  result = fields[0];
                  break;
                }
              }
            }
          }
          return result;
        }
      }
      return result;
    }

    /// <summary>
    /// Adds one result row to LastResultInfo in the connection cache. Error fields are set only on
    /// failure, with an empty code written as "0" and an empty message as "". Any cache failure is
    /// rethrown as rs.
    /// </summary>
    protected internal void N(bau context, string id, bool success, string errorCode, string errorMessage) {
      bCy row = context.oP();
      uZ cache = e.M();
      row.Ab("Id", id);
      row.Ab("Success", success ? "true" : "false");
      bool succeeded = success;
      if (!succeeded) {
        row.Ab("ErrorStatusCode", Cr.KY(errorCode) ? "0" : errorCode);
        row.Ab("ErrorMessage", Cr.KY(errorMessage) ? "" : errorMessage);
        row.Ab("ErrorDescription", "");
      }
      try {
        cache.C("LastResultInfo", row);
      }
      catch (Exception ex) {
        throw new rs("", bIq.q(ex));
      }
    }
    
    // Get batch size, make sure it is within bounds.
    protected internal int U() {
      int batchSize = 100;
      string configured = e.GetConnectionProperty("batchsize");
      if (!Cr.KY(configured)) {
        int parsed = Cr.KD(configured);
        if (parsed > 0 && parsed < 100) {
          batchSize = parsed;
        }
      }
      return batchSize;
    }

    /// <summary>
    /// Reads the rows of tableName from the connection's cache and wraps any failure in rs.
    /// </summary>
    protected internal bCy[] C(string tableName) {
      uZ cache = e.M();
      try {
        return cache.d(tableName);
      }
      catch (Exception ex) {
        throw new rs("", bIq.q(ex));
      }
    }
    
    /// <summary>
    /// Removes tableName from the connection's cache; failures are wrapped in rs like the other
    /// cache calls.
    /// </summary>
    protected internal void H(string tableName) {
      uZ cache = e.M();
      try {
        cache.V(tableName);
      }
      catch (Exception ex) {
        throw new rs("", bIq.q(ex));
      }
    }
    
    /// <summary>
    /// Rebuilds LastResultInfo from results in a fixed order: drop the old table, define a single
    /// Id column, then write one row per result through N.
    /// </summary>
    protected internal void g(buy results) {
      uZ cache = e.M();
      
      // Ensure that every time we reset column info, we destroy any old table first.
      try {
        cache.V("LastResultInfo");
      }
      catch (Exception ex) {
        throw new rs("", bIq.q(ex));
      }
      
      // New table.
      EvdeFen.Sql.ColumnInfo[] columns = new EvdeFen.Sql.ColumnInfo[] { new EvdeFen.Sql.ColumnInfo("Id", 16, 36) };
      try {
        cache.j(columns);
      }
      catch (Exception ex) {
        throw new rs("", bIq.q(ex));
      }
      
      // Save each row.
      for (int index = 0; index < results.X(); index++) {
        bap row = (bap) results.V(index);
        string errorCode = "";
        string errorMessage = "";
        // Success is parsed with a false fallback, so a row without a usable success value is
        // recorded as a failure along with its errorcode and errormessage.
        bool success = Cr.z(row.N("success"), false);
        if (!success) {
          errorCode = row.N("errorcode");
          errorMessage = row.N("errormessage");
        }
        N(bva, "Id", success, errorCode, errorMessage);
      }
    }

    /// <summary>
    /// Calls buq.k with start 1 only when value has both an opening and a closing brace. value must
    /// not be null, since StartsWith is called on it.
    /// </summary>
    protected internal string d(string value) {
      if (value.StartsWith("{") && value.EndsWith("}")) {
        value = buq.k(value, 1, value.Length - 1);
      }
      return value;
    }

    /// <summary>
    /// Looks for _defaultprecision, then defaultprecision, and otherwise uses "2". For "auto" it
    /// queries the organization through tW and takes pricingdecimalprecision, with "2" as the Cr.WW
    /// fallback. The result is stored in _defaultprecision, so later logins on the same connection
    /// skip the query.
    /// </summary>
    private void LoadPricingPrecision(boC crm, bau context, bCy target) {
      string precision = e.GetConnectionProperty("_defaultprecision");
      if (Cr.KY(precision)) {
        precision = e.GetConnectionProperty("defaultprecision");
        if (Cr.KY(precision)) {
          precision = "2";
        }
      }

      if (precision.ToLower().Equals("auto")) {
        bCy[] organization = ((baI) context).Pu(crm.tW(), target);
        if (organization != null) {
          precision = Cr.WW(organization[0].oE("pricingdecimalprecision"), "2");
        }
        target.Ab("pricingdecimalprecision", precision);
        e.SetConnectionProperty("_defaultprecision", precision);
        return;
      }
      else {
        target.Ab("pricingdecimalprecision", precision);
      }
    }
    
    /// <summary>
    /// Acts only when columns holds bDh.P in lower case. The column is evaluated directly if it can
    /// be, else through its value expression, and a non-empty result is stored in m under bDh.P.
    /// Evaluation failures are rethrown as rs.
    /// </summary>
    protected internal void B(buo columns) {
      if (columns.ContainsKey(bDh.P.ToLower())) {
        string value = "";
        EvdeFen.Sql.SqlColumn column = (EvdeFen.Sql.SqlColumn) columns.H(bDh.P.ToLower());
        try {
          if (column.IsEvaluatable()) {
            value = column.Evaluate().GetValueAsString("");
          }
          else if (column.GetValueExpr() != null) {
            value = column.GetValueExpr().Evaluate().GetValueAsString("");
          }
          if (!Cr.KY(value)) {
            m.Ab(bDh.P, value);
          }
        }
        catch (Exception ex) {
          throw new rs("", bIq.q(ex));
        }
      }
    }

    /// <summary>
    /// Sends the tS handler with target and returns the i field of the result object; X calls this
    /// after login.
    /// </summary>
    private string GetServerVersion(boC crm, bau context, bCy target) {
      boy versionResult = new boy();
      ((baI) context).fh(crm.tS(), target, versionResult);
      return versionResult.i;
    }

    // Given a query, figure out the output columns.
    protected internal string[] T(eI table, buo columns) {
      buX iterator = columns.r();
      La<string> names = new La<string>();
      while (iterator.oZ()) {
        EvdeFen.Sql.SqlColumn column = (EvdeFen.Sql.SqlColumn) iterator.oy();
        EvdeFen.Sql.ColumnInfo info = table.I(column.GetColumnName());
        bool unmapped = Cr.KY(info.GetExtraInfo("MappingAttribute"));
        if (!unmapped) {
          names.Add(column.GetColumnName().ToLower());
        }
      }
      string[] result = names.F();
      return result;
    }
    

    public bFV() {
    }
}
}
