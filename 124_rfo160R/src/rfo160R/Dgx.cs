/*
 * Operation handlers for schema and metadata changes, deletes, file downloads and session setup.
 * Most of them fill a parameter set (bgv, or a fresh one from Context.bn) and pass themselves as
 * the Pe argument of a nested Context.yv call, and nj collects the rows it returns. DgX writes a
 * .rsd schema file either from a SOQL probe or from an existing table's columns. Dga and Dgm send
 * create and delete metadata SOAP bodies, and DgQ deletes by id. Dgu and DgT page through
 * attachment or document queries and write each body to a file, and Dgz keeps session values
 * returned by a Dwo call.
 */
using System;
namespace rfo160R {
  /// <summary>
  /// columnNames is filled by nj during the probe query in CreateTableSchemaFromSOQL and read right
  /// after that call returns.
  /// </summary>
  class DgX : Dgc, DS, Pe {
    public void h(DDX Context) {
      G(Context);
      string DSTableName               = Context.by("TableName");
      string DSSOQL                    = Context.by("SOQL");
      string DSSchemaDirectory     = bgx.GetConnectionProperty("Location");
      
      // DBQ.H() is appended only when Location does not already end with it, so a folder given
      // with or without the trailing separator yields one separator before TableName.rsd.
      if (!DSSchemaDirectory.EndsWith(DBQ.H()))
        DSSchemaDirectory += DBQ.H();
      
      DSSchemaDirectory += DSTableName + ".rsd";


      // Without SOQL the schema is copied from the table's existing columns, and any failure there
      // is rewrapped as iB 'CreateSchema'. Errors from the SOQL path pass through unwrapped.
      if (DSSOQL == null || DSSOQL.Equals("")) {
        try {
          InferSchemaFromResults(Context, DSSchemaDirectory, DSTableName);
        } catch (Exception theException) {
          throw new iB("CreateSchema", iu.Fl(theException));
        }
      } else {
        CreateTableSchemaFromSOQL(Context, DSTableName, DSSOQL, DSSchemaDirectory);
      }
    }

    void CreateTableSchemaFromSOQL(DDX Context, string Table, string SOQL, string fullPath){
      if (iu.Up(fullPath)){
        throw new ie("Please set the Location connection string property. The Location is the folder where schema files are created; it must be specified to define new schemas.");
      }

      // A single row is enough to learn the column names, so a trailing LIMIT is cut and LIMIT 1
      // appended. For example, 'SELECT a FROM t LIMIT 50' becomes 'SELECT a FROM t  LIMIT 1'. An
      // idx of 0, meaning the query starts with 'limit', is treated like no match.
      var idx = SOQL.ToLower().LastIndexOf("limit");
      var soql = idx>0 ? SOQL.Substring(0,idx) + " LIMIT 1" : SOQL+" LIMIT 1";

      bgv.gd("query", soql);
      bgu.Clear();

      ((DDa)(object)Context).yv((DS)new DwX(), bgv, (Pe)this);
      
      // An empty result leaves no column names to write, so the call fails with iB '500' before
      // any file is touched.
      if (columnNames.W() < 1){
        throw new iB("500", "No results returned. Cannot build schema file.");
      }

      string desc  = Context.by("TableDescription");
      if (desc == null || desc.Equals("")){
        desc = "A view for a predefined SOQL query.";
      }
    
      DHJ buffer = new DHJ();
      buffer.wt("");
              
      buffer.wt("  <rsb:info title='"  + Table + "' desc='" + desc + "'>\n");
      buffer.wt("    <!-- You can modify the name, type, and column size here.  The name must match the values in the rsb:script block below -->\n");


      // Every column is declared as a string of size 2000; the generated schema keeps names only,
      // not types.
      for (int i = 0; i < columnNames.W(); i++) {
        string s = columnNames.q(i);

        // rows@next is dropped here and added once below as an input, so it appears exactly once
        // whether or not the probe returned it.
        if (!s.ToLower().Equals("rows@next"))
          buffer.wt("    <attr name='"+ s + "' xs:type='string' columnsize='2000' />\n");
      }
      buffer.wt("\n    <input name='rows@next' xs:type='string' desc='This is a system column used to page through the results in Salesforce.'/>\n");
      
      buffer.wt("  </rsb:info>\n\n");
      
      buffer.wt("  <rsb:set attr='BatchSize' value='500'/>\n");
      // The caller's own SOQL, with any LIMIT it had, is stored through iu.Uq, not the LIMIT 1
      // probe.
      buffer.wt("  <rsb:set attr='Query' value='" + iu.Uq(SOQL) + "'/>\n\n");
            
      buffer.wt("</rsb:script>");
      
      iu.H(Context, buffer.ToString(), fullPath, false);

      Context.nA("result", "success");
      Context.nA("schemafile", fullPath);

      Context.nS("Schema: " + Table + ".rsd", "The schema " + fullPath + " was created.");
    }

    /// <summary>
    /// Copies each column of the existing table with its extra info, except keys starting with
    /// 'rss:' (ignoring case). Kept keys are stored again under an 'OTHER:' prefix, so 'label'
    /// becomes 'OTHER:label'.
    /// </summary>
    void InferSchemaFromResults(DDX Context, string fullPath, string Table){
      EvdeFen.Sql.IDataConnection conn = (EvdeFen.Sql.IDataConnection) Context.bb("connection");

      EvdeFen.Sql.TableInfo ti = Ho.x(Context, Table, false);
      EvdeFen.Sql.ColumnInfo[] sch = Ho.o(conn, Table);
      // cis has the same length as sch and is filled in the same order, with i advancing once per
      // column.
      EvdeFen.Sql.ColumnInfo[] cis = new EvdeFen.Sql.ColumnInfo[sch.Length];
      
      int i = 0;
      foreach (EvdeFen.Sql.ColumnInfo ci in sch) {
        DHi other = new DHi();
        DHv en = ci.GetExtraInfo().N();
        while (en.bZ()) {
          string key = (string)en.bI();
          if (!key.ToLower().StartsWith("rss:"))
            other.i("OTHER:" + key, ci.GetExtraInfo().H(key));
        }

        cis[i] = new EvdeFen.Sql.ColumnInfo(ci, other);
        i++;
      }
      
      string buffer = Ho.D(ti, cis, null, null, null, null, null, false);
      iu.H(Context, buffer, fullPath, false);

      Context.nA("result", "success");
      Context.nA("schemafile", fullPath);

      Context.nS("Schema: " + Table + ".rsd", "The schema " + fullPath + " was created.");
    }

    public string j() {
      DHJ buffer = new DHJ();
    
      buffer.wt("<rsb:info title='CreateTableSchema' desc='Creates a schema file for the specified SOQL query.'>");

      buffer.wt("<input name='TableName'       desc='The name of the table for which to create a schema.' required='True'/>");
      buffer.wt("<input name='SOQL'             desc='The SOQL query to issue to Salesforce.'/>");
      buffer.wt("<input name='TableDescription' desc='An optional description of the table.'/>");
      
      buffer.wt("<output name='Result'          desc='Returns Success or Failure.'/>");
      buffer.wt("<output name='SchemaFile'      desc='The generated schema file.'/>");
      buffer.wt("</rsb:info>");

      string text = buffer.ToString();
      return text;
    }

    /// <summary>
    /// Column names come from the keys of each returned row, skipping keys ending in querylocator,
    /// totalrecords, done or _size. A '_records_' segment collapses to one underscore: for
    /// 'Parent_records_Name', i is 6, which keeps 'Parent_' and appends 'Name'.
    /// </summary>
    public void nj(Diu data) {
      var row = ((DiT)(object)data).N();
      var cols = row.k();
      var en = iu.Fd(cols);
      while(en.bZ()) {
        string s = en.bI().ToString();

        if (!s.EndsWith("querylocator") && !s.EndsWith("totalrecords") && !s.EndsWith("done") && !s.EndsWith("_size")) {
          if (s.ToLower().Contains("_records_")) {
            int i = s.IndexOf("_records_");

            columnNames.Add(s.Substring(0, i + 1) + s.Substring(i + ("_records_".Length)));  

          } else {
            columnNames.Add(s);    
          }          
        }        
      }
    }

    DBT<string> columnNames = new DBT<string>();

  }

  /// <summary>
  /// Creates a custom object, then, if the statement declares columns, sends a second create whose
  /// body M returns and an update whose body is a(Links). Links is passed to M before a reads it.
  /// </summary>
  class Dga : Dgc, DS, Pe {  
    public void h(DDX Context) {      
      G(Context);
      
      DHJ sb = new DHJ();
      EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlColumnDefinition> cols = R.z();
      // The object name is lowercased and gets '__c', so table 'Invoice' gives 'invoice__c'. The
      // label and plural label keep the original case, giving 'Invoice' and 'Invoices'.
      string tableName = bgw.GetStatement().GetTableName().ToLower() + "__c";


      sb.wt("<createMetadata xmlns=\"http://soap.melvefen.com/2006/04/metadata\">");
      sb.wt("<metadata xsi:type=\"CustomObject\">");
      sb.wt("<fullName>" + tableName + "</fullName>");
      sb.wt("<label>" + bgw.GetStatement().GetTableName() + "</label>");
      sb.wt("<pluralLabel>" + bgw.GetStatement().GetTableName() + "s</pluralLabel>");
      sb.wt("<deploymentStatus>Deployed</deploymentStatus>");
      sb.wt("<sharingModel>ReadWrite</sharingModel>");
      sb.wt("<enableActivities>true</enableActivities>");
      sb.wt("<nameField>");
      sb.wt("<fullName>" + tableName + "</fullName>");
      sb.wt("<label>Name</label>");
      sb.wt("<type>Text</type>");
      sb.wt("</nameField>");
      sb.wt("</metadata>");
      sb.wt("</createMetadata>");

      bgv.gd("soapbody", sb.ToString());
      bgv.gd("method", "create");

      Context.yv((DS)new DwR(), bgv, (Pe)this);
      // With no declared columns, only the object itself is created and the second create and the
      // update are not sent.
      if (cols.Size() > 0) {
        var Links = new Qo<string>();
        string sbresult = M(cols, tableName, Links);


        bgv.gd("method", "create");
        bgv.gd("soapbody", sbresult);
        Context.yv((DS)new DwR(), bgv, (Pe)this);

        sbresult = a(Links);
        bgv.gd("method", "update");
        bgv.gd("soapbody", sbresult);
        Context.yv((DS)new DwR(), bgv, (Pe)this);
      }

    }

    public void nj(Diu data) {}    
    public string j(){
      string text = "";
      return text;
    }
  }

  class DgQ : Dgc, DS, Pe {
    public void h(DDX Context) {
      G(Context);

      bool bSoap = false, bRest = false;
      bgv.gd("objectname", bgw.GetStatement().GetTableName());
      
      // usebulkapi decides which attempt comes first: base.e(this) when true, otherwise N with
      // 'salesforceDeleteRow'. The id-based DJm request below runs only if that attempt returns
      // false.
      bool useBulkApi = iu.H(bgx.GetConnectionProperty("usebulkapi"), false);
      if (useBulkApi) {
        bSoap = base.e(this);
      } else {
        bRest = N("salesforceDeleteRow", this);
      }

      if (!bSoap && !bRest) {
        // The id input is split on commas, and each part is passed to bgv.gd under 'id#' in order,
        // so 'a,b' makes two calls. No ids at all is an error.
        string[] ids = iu.Rx(y.by("id"), ",");
        if (ids == null || ids.Length == 0) {
          throw new iB("sf:delete", "The ID of the record must be specified to delete it.");
        }
         
        for (int i = 0; i < ids.Length; i++) {
          bgv.gd("id#", ids[i]);
        }
        bgv.gd("connectionobject", C);
        bgu.Clear();

        ((DDa)(object)Context).yv((DS)new DJm(), bgv, (Pe)this);
      }

      // N reports the rows that nj gathered into bgu when the non-bulk path handled the delete; e
      // reports them in every other case.
      if (bRest) {
        N(bgu);
      } else {
        this.e(bgu);
      }
    }

    public string j(){
      DHJ text = new DHJ();
      text.wt("<rsb:info                     desc='Executes a delete.'>");
      text.wt("<input name='*'               desc='Inputs may vary for various operations.' />");
      text.wt("<output name='id'             desc='Id of the deleted entity.' />");
      text.wt("<output name='*'              desc='Entities may be returned with additional values.' />");
      text.wt("</rsb:info>");
      
      var s = text.ToString();
      return s;
    }
    
    public void nj(Diu data)    {
      Dfl row = ((DiT)(object)data).N();
      bgu.Add(row);
    }
    
    /// <summary>
    /// Only the first status row is reported, copying its id and sf:success values; an empty result
    /// produces no output row.
    /// </summary>
    void e(DBu Results) {
      if (Results.L() > 0) {
        Dfl status = (Dfl)Results.e(0);
        y.nA("id",      status.i("id"));
        y.nA("successs", status.i("sf:success"));

        y.bg();
      }
    }
  }

  /// <summary>
  /// Downloads attachments of one parent record into files. Each pass runs one query, writes every
  /// row that has both a body and a name, and repeats while the querylocator of the last written
  /// row is non-empty.
  /// </summary>
  class Dgu : DS, Pe {
    public void h(DDX Context) {
      string querylocator = "";
      Diu q = Context.bn();
      iu.va(Context.bj(), q, false);
      Dgw.J(Context, q);

      // ObjectId is required up front, even though the Id lookup does not use it.
      if (iu.Up(Context.by("ObjectId")))        throw new ie("The ObjectId field must be specified to retrieve attachments.");
                        
      string localpath = "";
      // Without localpath, new DBQ(".").W() supplies the base folder that ResolveLocalFile checks
      // against.
      if (iu.Up(Context.by("localpath")))      localpath = new DBQ(".").W();
      else                                      localpath = Context.by("localpath");
        
      // Queries are tried in this order: Id, then Name within ObjectId, then all attachments of
      // ObjectId, and on later passes the stored querylocator through DwQ.
      do {
        if (iu.Up(Context.by("Id")) == false) {
          q.gd("query", "SELECT Name,Body FROM Attachment WHERE Id = '" + iu.UB(Context.by("Id")) + "'");
          ((DDa)(object)Context).yv((DS)new DwX(), q, (Pe)this);

        } else if (iu.Up(Context.by("Name")) == false) {          
          q.gd("query", "SELECT Name,Body FROM Attachment WHERE Name = '" + iu.UB(Context.by("Name")) 
                    + "' And ParentId='" + iu.UB(Context.by("ObjectId")) + "'");
          ((DDa)(object)Context).yv((DS)new DwX(), q, (Pe)this);

        } else if (iu.Up(querylocator)) {
          q.gd("query", "SELECT Name,Body FROM Attachment WHERE ParentId = '" + iu.UB(Context.by("ObjectId")) + "'");
          ((DDa)(object)Context).yv((DS)new DwX(), q, (Pe)this);

        } else {
          q.gd("querylocator", querylocator);
          ((DDa)(object)Context).yv((DS)new DwQ(), q, (Pe)this);
        }

        for (int i = 0; i < compositeResultSet.L(); i++) {
          Dfl drow = (Dfl)compositeResultSet.H(i);
          // Rows missing a body or a name write no file and leave querylocator unchanged.
          if (!(iu.Up(drow.i("body")) || iu.Up(drow.i("name")))) {
            string filename = ResolveLocalFile(localpath, drow.i("name"));
            string body = drow.i("body");

            iu.a(Context, iu.UC(body), filename);

            Context.nA("filename", drow.i("name"));
            Context.nA("fullpath", filename);

            // querylocator is taken from each written row, so the last written row of a pass
            // decides whether another pass runs.
            querylocator = drow.i("querylocator");

            Context.bg();
          }
        }
        
        // Clearing here keeps one pass's rows from being written again on the next pass.
        compositeResultSet.Clear();
      } while(iu.Up(querylocator) == false);
    }

    public void nj(Diu data){
      Dfl row = ((DiT)(object)data).N();
      compositeResultSet.Add(row);
    }

    public string j() {
      DHJ text = new DHJ();
      text.wt("<rsb:info                     desc='Perform a SalesforceOps operation.'>");
      text.wt("<input name='*'               desc='Inputs may vary for various operations.' />");
      text.wt("<output name='id'             desc='Id of the returned entity.' />");
      text.wt("<output name='*'              desc='Entities may be returned with many values.' />");
      text.wt("</rsb:info>");
      
      var result = text.ToString();
      return result;
    }

    /// <summary>
    /// Joins the name with a backslash, then throws ie if the full path leaves the base folder.
    /// With base 'C:\out', name '..\x' resolves to 'C:\x', which lacks 'C:\out\' and throws. The
    /// added trailing separator stops 'C:\out2' from counting as inside 'C:\out', and case is
    /// ignored.
    /// </summary>
    private static string ResolveLocalFile(string localpath, string name) {
      string filename = localpath + "\\" + name;
      string baseDir = System.IO.Path.GetFullPath(localpath);
      if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        baseDir += System.IO.Path.DirectorySeparatorChar;
      if (!System.IO.Path.GetFullPath(filename).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        throw new ie("The file name " + name + " resolves to a location outside the local path.");
      return filename;
    }

    DBu compositeResultSet = new DBu();
  }

  /// <summary>
  /// Same download loop as the attachment handler, but for Document rows. It uses an Id, a Name
  /// (optionally within Folderid), a Folderid or an unfiltered query, and pages through rows@next.
  /// </summary>
  class DgT : DS, Pe {
    public void h(DDX Context) {
      string querylocator = "";
      string localpath = "";

      Diu q = Context.bn();
      iu.va(Context.bj(), q, false);
      Dgw.J(Context, q);
      // timeout is set to '0' for every query this handler makes.
      q.gd("timeout", "0");

      if (iu.Up(Context.by("localpath")))      localpath = new DBQ(".").W();
      else                                              localpath = Context.by("localpath");
                  
      do {
        if (iu.Up(Context.by("Id")) == false) {
          q.gd("query", "SELECT Name,Body FROM Document WHERE Id = '" + iu.UB(Context.by("Id")) + "'");
          ((DDa)(object)Context).yv((DS)new DwX(), q, (Pe)this);

        } else if (iu.Up(Context.by("Name")) == false) {
          string folderid = "";

          // A Folderid narrows a Name lookup when both are given; on its own it selects the whole
          // folder.
          if (iu.Up(Context.by("Folderid")) == false) {
            folderid = " AND Folderid = '" + iu.UB(Context.by("Folderid")) + "'";
          }
          q.gd("query", "SELECT Name,Body FROM Document WHERE Name = '" + iu.UB(Context.by("Name")) + "' " + folderid);
          ((DDa)(object)Context).yv((DS)new DwX(), q, (Pe)this);

        } else if (iu.Up(Context.by("Folderid")) == false) {
          q.gd("query", "SELECT Name,Body FROM Document WHERE Folderid = '" +  iu.UB(Context.by("Folderid")) + "'");
          ((DDa)(object)Context).yv((DS)new DwX(), q, (Pe)this);

        } else if (iu.Up(querylocator)) {
          // With no filter at all, the first pass asks for every document.
          q.gd("query", "SELECT Name,Body FROM Document");
          ((DDa)(object)Context).yv((DS)new DwX(), q, (Pe)this);

        } else {
          q.gd("querylocator", querylocator);
          ((DDa)(object)Context).yv((DS)new DwQ(), q, (Pe)this);
        }

        for (int i = 0; i < compositeResultSet.L(); i++) {
          Dfl drow = (Dfl)compositeResultSet.H(i);
          if (!(iu.Up(drow.i("body")) || iu.Up(drow.i("name")))) {
            string filename = ResolveLocalFile(localpath, drow.i("name"));
            string body = drow.i("body");

            iu.a(Context, iu.UC(body), filename);

            Context.nA("filename", drow.i("name"));
            Context.nA("fullpath", filename);

            // Paging here follows rows@next rather than querylocator.
            querylocator = drow.i("rows@next");

            Context.bg();
          }
        }
        
        compositeResultSet.Clear();
      } while(iu.Up(querylocator) == false);
    }

    public void nj(Diu data) {
      Dfl row = ((DiT)(object)data).N();
      compositeResultSet.Add(row);
    }

    public string j(){
      DHJ text = new DHJ();
      text.wt("<rsb:info                     desc='Perform a SalesforceOps operation.'>");
      text.wt("<input name='*'               desc='Inputs may vary for various operations.' />");
      text.wt("<output name='id'             desc='Id of the returned entity.' />");
      text.wt("<output name='*'              desc='Entities may be returned with many values.' />");
      text.wt("</rsb:info>");
      
      var result = text.ToString();
      return result;
    }

    private static string ResolveLocalFile(string localpath, string name) {
      string filename = localpath + "\\" + name;
      string baseDir = System.IO.Path.GetFullPath(localpath);
      if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        baseDir += System.IO.Path.DirectorySeparatorChar;
      if (!System.IO.Path.GetFullPath(filename).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        throw new ie("The file name " + name + " resolves to a location outside the local path.");
      return filename;
    }
   
    DBu compositeResultSet = new DBu();
  }

  /// <summary>
  /// Deletes a custom object named by the lowercased statement table. Unlike the create handler, no
  /// '__c' is appended.
  /// </summary>
  class Dgm : Dgc, DS, Pe {
    public void h(DDX Context) {      
      G(Context);

      DHJ sb = new DHJ();
      string tableName = bgw.GetStatement().GetTableName().ToLower();


      sb.wt("<deleteMetadata xmlns=\"http://soap.melvefen.com/2006/04/metadata\">");
      sb.wt("<type>CustomObject</type>");
      sb.wt("<fullName>" + tableName + "</fullName>");
      sb.wt("</deleteMetadata>");
      
      bgv.gd("soapbody", sb.ToString());
      bgv.gd("method", "delete");

      Context.yv((DS)new DwR(), bgv, (Pe)this);      
    }

    public void nj(Diu data) {}
    public string j(){
      string text = "";
      return text;
    }
  }

  /// <summary>
  /// B runs Dwo with hiderequestfromlogfile set only for that call. It then copies sessionid,
  /// serverurl and metadataserverurl from the first row nj collected into D, a and bgz, and sets J
  /// to a tick value.
  /// </summary>
  class Dgz : Pe {
    public string D = "";
    public string a = "";
    public string bgz = "";
    public string J = "";

    public Dgz() {}

    
    public void B(DDX Context, Diu Arguments, int TimeoutMinutes) {
      // The flag is set just around the call and then passed null, so it does not stay on
      // Arguments for later requests.
      Arguments.gd("hiderequestfromlogfile", "true");
      Context.yv((DS)new Dwo(), Arguments, (Pe)this);
      Arguments.gd("hiderequestfromlogfile", null);
      
      // With no rows, D, a, bgz and J keep whatever they held before.
      if (data.L() > 0) {
        Dfl row = (Dfl)data.e(0);

        this.D  = row.i("sessionid");
        this.a  = row.i("serverurl");
        bgz = row.i("metadataserverurl");

        // 600000000 ticks of 100 ns make one minute, so J is now plus TimeoutMinutes minutes; 30
        // adds 18000000000 ticks. Zero or negative leaves J at the current ticks.
        if (TimeoutMinutes > 0) {
          this.J = "" + (DateTime.Now.Ticks + (600000000L * TimeoutMinutes));
        } else {
          this.J = "" + DateTime.Now.Ticks;
        }
      }

      // data is cleared so that a later B call reads only its own rows.
      data.Clear();
    }

    public void nj(Diu data) {
      Dfl row = ((DiT)(object)data).N();
      this.data.Add(row);
    }

    DBu data = new DBu();
  }
}
